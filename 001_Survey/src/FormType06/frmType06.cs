/*
 * Shows one survey question with a single free-text answer box, labelled for barcode scanning and
 * filled from the current question row in the shared Data unit. Enter in the box or on the form
 * closes it. The Closing handler then trims and validates the answer. If it passes, the handler
 * stores one response row without a Choice value when RegisterOk is set and calls MoveQuestion(1);
 * if it fails, the form stays open with a message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;

namespace FormType06
{
    /// <summary>
    /// Summary description for frmType06.
    /// </summary>
    [Borland.Delphi.TUnitName("FormType06")]
    public class frmType06 : Form
    {
        private Container Components = null;
        private Label txtQuestion;
        private Label txtLabel;
        private TextBox edtAnswer;
        private Button btnClear;

        private void InitializeComponent()
        {
            this.txtQuestion = new Label();
            this.txtLabel = new Label();
            this.edtAnswer = new TextBox();
            this.btnClear = new Button();
            this.SuspendLayout();
            // 
            // txtQuestion
            // 
            this.txtQuestion.Location = new Point(5, 5);
            this.txtQuestion.Name = "txtQuestion";
            this.txtQuestion.Size = new Size(225, 80);
            this.txtQuestion.TabIndex = 2;
            this.txtQuestion.Text = "Pergunta";
            // 
            // txtLabel
            // 
            this.txtLabel.Location = new Point(5, 90);
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new Size(225, 15);
            this.txtLabel.TabIndex = 3;
            this.txtLabel.Text = "Legenda";
            // 
            // edtAnswer
            // 
            this.edtAnswer.Location = new Point(5, 110);
            this.edtAnswer.MaxLength = 50;
            this.edtAnswer.Name = "edtAnswer";
            this.edtAnswer.Size = new Size(225, 20);
            this.edtAnswer.TabIndex = 4;
            this.edtAnswer.Text = "Resposta";
            this.edtAnswer.KeyDown += new KeyEventHandler(this.frmType06_KeyDown);
            // 
            // btnClear
            // 
            this.btnClear.Location = new Point(90, 260);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(60, 23);
            this.btnClear.TabIndex = 5;
            this.btnClear.Text = "Limpar";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // frmType06
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(232, 286);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.edtAnswer);
            this.Controls.Add(this.txtLabel);
            this.Controls.Add(this.txtQuestion);
            this.MinimizeBox = false;
            this.Name = "frmType06";
            this.Text = "frmType06";
            this.KeyDown += new KeyEventHandler(this.frmType06_KeyDown);
            this.Closing += new CancelEventHandler(this.frmType06_Closing);
            this.Load += new EventHandler(this.frmType06_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Unlike the multiple-choice form, the response row here sets only Respondent, Question
        /// and Answer, leaving Choice unset.
        /// </summary>
        private void frmType06_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (IsValidAnswer())
            {
                if (Data.Units.Data.RegisterOk)
                {
                    Data.Units.Data.RResponses = Data.Units.Data.TResponses.NewRow();
                    if (Data.Units.Data.RResponses != null)
                    {
                        Data.Units.Data.RResponses["Respondent"] = Data.Units.Data.Respondent;
                        if (Data.Units.Data.RQuestions != null)
                        {
                            Data.Units.Data.RResponses["Question"] = Data.Units.Data.RQuestions["RecId"].ToString();
                        }
                        Data.Units.Data.RResponses["Answer"] = edtAnswer.Text;
                        Data.Units.Data.TResponses.Rows.Add(Data.Units.Data.RResponses);
                    }
                }
                // Called even when RegisterOk is false, so the flow moves past this question
                // without recording it.
                Data.Units.Data.MoveQuestion(1);
            }
            else
            {
                Data.Units.Data.MsgCaption = Locale.Units.Locale.GetMessage(1);
                Data.Units.Data.MsgText = Locale.Units.Locale.LANG("Informe um código válido!", "Inform a valid code!");
                MessageBox.Show(Data.Units.Data.MsgText, Data.Units.Data.MsgCaption);
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// Load reuses the Clear handler so the box starts empty and holds focus, ready for a scan.
        /// </summary>
        private void frmType06_Load(object sender, System.EventArgs e)
        {
            btnClear_Click(sender, e);
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            edtAnswer.Text = "";
            edtAnswer.Focus();
        }

        private void frmType06_KeyDown(object sender, KeyEventArgs e)
        {
            if ((Keys)e.KeyCode == Keys.Enter)
                Close();
        }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing && Components != null)
            {
                Components.Dispose();
            }
            base.Dispose(Disposing);
        }

        /// <summary>
        /// Trims the box in place before checking. When the question's Required field converts to
        /// true, the answer only has to be non-empty, and any text within the 50-character
        /// MaxLength passes. When no question row is loaded, or Required is not true, an empty
        /// answer is valid as well.
        /// </summary>
        internal bool IsValidAnswer()
        {
            bool result = true;
            edtAnswer.Text = Borland.Vcl.Units.SysUtils.Trim(edtAnswer.Text);
            if (Data.Units.Data.RQuestions != null && Borland.Vcl.Units.SysUtils.StrToBoolDef(Data.Units.Data.RQuestions["Required"].ToString(), false, false))
            {
                result = edtAnswer.Text != "";
            }
            return result;
        }

        public frmType06()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // Label and button captions are set here in the active language, replacing the
            // designer text.
            this.txtLabel.Text = Locale.Units.Locale.LANG("Leia um código de barras", "Scan a barcode");
            this.edtAnswer.Text = "";
            this.btnClear.Text = Locale.Units.Locale.LANG("Limpar", "Clear");
            if (Data.Units.Data.RQuestions != null)
            {
                txtQuestion.Text = Data.Units.Data.RQuestions["Question"].ToString();
                // Same title format as the multiple-choice form, for example "Q#3 of 10" for
                // Sequence 3 among 10 question rows.
                this.Text = Borland.Vcl.Units.SysUtils.Format(Locale.Units.Locale.LANG("Q#%d de %d", "Q#%d of %d"), new object[] { (Borland.Vcl.Units.SysUtils.StrToIntDef(Data.Units.Data.RQuestions["Sequence"].ToString(), 0)), (Data.Units.Data.TQuestions.Rows.Count) });
            }
        }

        public new Size AutoScaleBaseSize
        {
            get { return base.AutoScaleBaseSize; }
            [param: System.Runtime.InteropServices.In]
            set { base.AutoScaleBaseSize = value; }
        }
    }
}
