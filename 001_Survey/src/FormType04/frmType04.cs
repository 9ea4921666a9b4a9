/*
 * Shows the current survey question as a Windows Forms screen and saves the answers typed into up
 * to five boxes. The constructor reads the shared Data.Units.Data state: the question row
 * RQuestions and its choice rows from TChoices. It puts each choice into slot 1 to 5 by its
 * Sequence, stores the choice's RecId in FormType04.Units.FormType04.RecId and shows that box.
 * Enter closes the form. The Closing handler then checks the boxes with IsValidAnswer, writes
 * TResponses rows from the shown boxes and the stored RecId slots, and calls MoveQuestion(1); an
 * invalid answer cancels the close.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;

namespace FormType04
{
    /// <summary>
    /// Question screen for up to five free-text answers, one labelled box per choice Sequence from
    /// 1 to 5. Each box takes any text up to the 50 characters of Responses.Answer.
    /// </summary>
    [Borland.Delphi.TUnitName("FormType04")]
    public class frmType04 : Form
    {
        /// <summary>
        /// Dispose calls Components.Dispose only when this field is non-null.
        /// </summary>
        private Container Components = null;
        private Label txtQuestion;
        private Label txtChoice1;
        private TextBox edtChoice1;
        private Label txtChoice2;
        private TextBox edtChoice2;
        private Label txtChoice3;
        private TextBox edtChoice3;
        private Label txtChoice4;
        private TextBox edtChoice4;
        private Label txtChoice5;
        private TextBox edtChoice5;
        /// <summary>
        /// Slot i of txtChoices and edtChoices holds choice Sequence i + 1. InitializeComponent
        /// builds these arrays, so the constructor, IsValidAnswer and the Closing handler can only
        /// run after it.
        /// </summary>
        private Label[] txtChoices;
        private TextBox[] edtChoices;

        /// <summary>
        /// Row i sits at y = 110 + 35 * i, so the fifth row (i = 4) is at y = 250 and its 20-pixel
        /// box ends at 270, inside the client height of 286. The sample texts "Opcao" and "Valor"
        /// are cleared again by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtQuestion = new Label();
            this.txtChoice1 = new Label();
            this.edtChoice1 = new TextBox();
            this.txtChoice2 = new Label();
            this.edtChoice2 = new TextBox();
            this.txtChoice3 = new Label();
            this.edtChoice3 = new TextBox();
            this.txtChoice4 = new Label();
            this.edtChoice4 = new TextBox();
            this.txtChoice5 = new Label();
            this.edtChoice5 = new TextBox();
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
            // txtChoice1 .. txtChoice5 and edtChoice1 .. edtChoice5
            // 
            this.txtChoices = new Label[] { this.txtChoice1, this.txtChoice2, this.txtChoice3, this.txtChoice4, this.txtChoice5 };
            this.edtChoices = new TextBox[] { this.edtChoice1, this.edtChoice2, this.edtChoice3, this.edtChoice4, this.edtChoice5 };
            for (int i = 0; i < 5; i++)
            {
                this.txtChoices[i].Location = new Point(5, 110 + 35 * i);
                this.txtChoices[i].Name = "txtChoice" + (i + 1);
                this.txtChoices[i].Size = new Size(80, 23);
                this.txtChoices[i].TabIndex = 3 + 2 * i;
                this.txtChoices[i].Text = "Opcao" + (i + 1);
                this.edtChoices[i].Location = new Point(90, 110 + 35 * i);
                this.edtChoices[i].MaxLength = 50;
                this.edtChoices[i].Name = "edtChoice" + (i + 1);
                this.edtChoices[i].Size = new Size(135, 20);
                this.edtChoices[i].TabIndex = 4 + 2 * i;
                this.edtChoices[i].Text = "Valor" + (i + 1);
                this.edtChoices[i].KeyDown += new KeyEventHandler(this.frmType04_KeyDown);
            }
            // 
            // frmType04
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(232, 286);
            this.Controls.Add(this.edtChoice5);
            this.Controls.Add(this.edtChoice4);
            this.Controls.Add(this.edtChoice3);
            this.Controls.Add(this.edtChoice2);
            this.Controls.Add(this.edtChoice1);
            this.Controls.Add(this.txtChoice5);
            this.Controls.Add(this.txtChoice4);
            this.Controls.Add(this.txtChoice3);
            this.Controls.Add(this.txtChoice2);
            this.Controls.Add(this.txtChoice1);
            this.Controls.Add(this.txtQuestion);
            this.MinimizeBox = false;
            this.Name = "frmType04";
            this.Text = "frmType04";
            this.KeyDown += new KeyEventHandler(this.frmType04_KeyDown);
            this.Closing += new CancelEventHandler(this.frmType04_Closing);
            this.Load += new EventHandler(this.frmType04_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This runs on every close, including the one from Enter; setting e.Cancel keeps the form
        /// open.
        /// </summary>
        private void frmType04_Closing(object sender, CancelEventArgs e)
        {
            // As on frmType05: a valid answer is saved and the survey moves on; an invalid one
            // shows a message and keeps the screen open.
            if (IsValidAnswer())
            {
                if (Data.Units.Data.RegisterOk)
                {
                    // One row per shown box, empty answers included; hidden boxes get no row.
                    for (int i = 1; i <= 5; i++)
                    {
                        // The constructor makes a box visible only when it also fills that slot's
                        // RecId, so hidden slots are skipped here. When RQuestions is null, every
                        // box stays hidden and no row is written.
                        if (this.edtChoices[i - 1].Visible)
                        {
                            Data.Units.Data.RResponses = Data.Units.Data.TResponses.NewRow();
                            if (Data.Units.Data.RResponses != null)
                            {
                                Data.Units.Data.RResponses["Respondent"] = Data.Units.Data.Respondent;
                                if (Data.Units.Data.RQuestions != null)
                                {
                                    Data.Units.Data.RResponses["Question"] = Data.Units.Data.RQuestions["RecId"].ToString();
                                }
                                // Slot i - 1 holds the RecId the constructor stored for the choice
                                // whose Sequence is i.
                                Data.Units.Data.RResponses["Choice"] = FormType04.Units.FormType04.RecId[i - 1];
                                Data.Units.Data.RResponses["Answer"] = this.edtChoices[i - 1].Text;
                                Data.Units.Data.TResponses.Rows.Add(Data.Units.Data.RResponses);
                            }
                        }
                    }
                }
                // This runs on any valid answer, whether or not RegisterOk allowed rows to be
                // written.
                Data.Units.Data.MoveQuestion(1);
            }
            else
            {
                Data.Units.Data.MsgCaption = Locale.Units.Locale.GetMessage(1);
                Data.Units.Data.MsgText = Locale.Units.Locale.LANG("Uma resposta é requerida!", "An answer is required!");
                MessageBox.Show(Data.Units.Data.MsgText, Data.Units.Data.MsgCaption);
                e.Cancel = true;
            }
        }

        private void frmType04_Load(object sender, System.EventArgs e)
        {
            if (this.edtChoice1.Visible)
            {
                this.edtChoice1.Focus();
            }
        }

        /// <summary>
        /// Each box and the form itself share this handler, so Enter anywhere raises Closing and
        /// its validation.
        /// </summary>
        private void frmType04_KeyDown(object sender, KeyEventArgs e)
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
        /// Returns true when there is no current question. Each visible box is trimmed in place; an
        /// empty one fails only when the question is Required.
        /// </summary>
        internal bool IsValidAnswer()
        {
            // Once result turns false, the && result test stops trimming the remaining boxes.
            // Example: box 2 is empty and Required parses as true, so result becomes false and
            // boxes 3 to 5 keep their spaces. A Required value that does not parse counts as
            // false, so an empty box then passes.
            bool result = true;
            if (Data.Units.Data.RQuestions != null)
            {
                for (int i = 0; i < 5; i++)
                {
                    TextBox edtChoice = this.edtChoices[i];
                    if (edtChoice.Visible && result)
                    {
                        // The trimmed text stays in the box, and that trimmed text is what the
                        // Closing handler saves.
                        edtChoice.Text = Borland.Vcl.Units.SysUtils.Trim(edtChoice.Text);
                        if (edtChoice.Text == "")
                        {
                            result = !Borland.Vcl.Units.SysUtils.StrToBoolDef(Data.Units.Data.RQuestions["Required"].ToString(), false, false);
                        }
                    }
                }
            }
            return result;
        }

        public frmType04()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // Every label is blanked and every box emptied and hidden; a box is shown again only
            // for a choice found below.
            for (int i = 0; i < 5; i++)
            {
                this.txtChoices[i].Text = "";
                this.edtChoices[i].Text = "";
                this.edtChoices[i].Visible = false;
            }
            this.txtQuestion.Text = "";
            // QChoices is emptied first, so a failed Select below leaves no choices and every box
            // hidden.
            Data.Units.Data.QChoices = new DataRow[0];
            if (Data.Units.Data.RQuestions != null)
            {
                this.txtQuestion.Text = Data.Units.Data.RQuestions["Question"].ToString();
                try
                {
                    Data.Units.Data.QChoices = Data.Units.Data.TChoices.Select("Question = " + Data.Units.Data.RQuestions["RecId"].ToString());
                }
                catch (Exception)
                {
                }
                // When QChoices is null, the bound is 0 - 1, so the loop does not run.
                for (int i = 0; i <= (Data.Units.Data.QChoices != null ? Data.Units.Data.QChoices.Length : 0) - 1; i++)
                {
                    Data.Units.Data.RChoices = Data.Units.Data.QChoices[i];
                    if (Data.Units.Data.RChoices != null)
                    {
                        // A Sequence outside 1 to 5, or one that does not parse (0), is skipped.
                        int nbr = Borland.Vcl.Units.SysUtils.StrToIntDef(Data.Units.Data.RChoices["Sequence"].ToString(), 0);
                        // If two rows share a Sequence, the later row overwrites that slot's RecId
                        // and label.
                        if ((nbr >= 1) && (nbr <= 5))
                        {
                            FormType04.Units.FormType04.RecId[nbr - 1] = Data.Units.Data.RChoices["RecId"].ToString();
                            this.txtChoices[nbr - 1].Text = Data.Units.Data.RChoices["Choice"].ToString();
                            this.edtChoices[nbr - 1].Visible = true;
                        }
                    }
                }
                // Example: question Sequence 3 with 10 rows in TQuestions gives "Q#3 of 10" in
                // English; a Sequence that does not parse shows 0.
                this.Text = Borland.Vcl.Units.SysUtils.Format(Locale.Units.Locale.LANG("Q#%d de %d", "Q#%d of %d"),
                                                               new object[] {
                                                               Borland.Vcl.Units.SysUtils.StrToIntDef(Data.Units.Data.RQuestions["Sequence"].ToString(), 0),
                                                               Data.Units.Data.TQuestions.Rows.Count });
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
