/*
 * Shows one survey question with up to five choices, each paired with a text box for a numeric
 * answer. The constructor reads the current question row from the shared Data unit and picks its
 * choice rows from TChoices. It places each choice by its Sequence number into one of five label
 * and box slots, and records the choice RecId in the shared FormType05.Units.FormType05.RecId
 * array. Pressing Enter closes the form, and the Closing handler then validates the visible boxes.
 * If they pass, it writes one response row per visible box when RegisterOk is set and calls
 * MoveQuestion(1); if they fail, it cancels the close with a message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;

namespace FormType05
{
    /// <summary>
    /// Summary description for frmType05.
    /// </summary>
    [Borland.Delphi.TUnitName("FormType05")]
    public class frmType05 : Form
    {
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
        /// The form and all five boxes route KeyDown to one handler, so Enter anywhere ends the
        /// question.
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
            // txtChoice1
            // 
            this.txtChoice1.Location = new Point(5, 110);
            this.txtChoice1.Name = "txtChoice1";
            this.txtChoice1.Size = new Size(135, 23);
            this.txtChoice1.TabIndex = 3;
            this.txtChoice1.Text = "Opcao1";
            // 
            // edtChoice1
            // 
            this.edtChoice1.Location = new Point(145, 110);
            this.edtChoice1.Name = "edtChoice1";
            this.edtChoice1.Size = new Size(80, 20);
            this.edtChoice1.TabIndex = 4;
            this.edtChoice1.Text = "Valor1";
            this.edtChoice1.KeyDown += new KeyEventHandler(this.frmType05_KeyDown);
            // 
            // txtChoice2
            // 
            this.txtChoice2.Location = new Point(5, 145);
            this.txtChoice2.Name = "txtChoice2";
            this.txtChoice2.Size = new Size(135, 23);
            this.txtChoice2.TabIndex = 5;
            this.txtChoice2.Text = "Opcao2";
            // 
            // edtChoice2
            // 
            this.edtChoice2.Location = new Point(145, 145);
            this.edtChoice2.Name = "edtChoice2";
            this.edtChoice2.Size = new Size(80, 20);
            this.edtChoice2.TabIndex = 6;
            this.edtChoice2.Text = "Valor2";
            this.edtChoice2.KeyDown += new KeyEventHandler(this.frmType05_KeyDown);
            // 
            // txtChoice3
            // 
            this.txtChoice3.Location = new Point(5, 180);
            this.txtChoice3.Name = "txtChoice3";
            this.txtChoice3.Size = new Size(135, 23);
            this.txtChoice3.TabIndex = 7;
            this.txtChoice3.Text = "Opcao3";
            // 
            // edtChoice3
            // 
            this.edtChoice3.Location = new Point(145, 180);
            this.edtChoice3.Name = "edtChoice3";
            this.edtChoice3.Size = new Size(80, 20);
            this.edtChoice3.TabIndex = 8;
            this.edtChoice3.Text = "Valor3";
            this.edtChoice3.KeyDown += new KeyEventHandler(this.frmType05_KeyDown);
            // 
            // txtChoice4
            // 
            this.txtChoice4.Location = new Point(5, 215);
            this.txtChoice4.Name = "txtChoice4";
            this.txtChoice4.Size = new Size(135, 23);
            this.txtChoice4.TabIndex = 9;
            this.txtChoice4.Text = "Opcao4";
            // 
            // edtChoice4
            // 
            this.edtChoice4.Location = new Point(145, 215);
            this.edtChoice4.Name = "edtChoice4";
            this.edtChoice4.Size = new Size(80, 20);
            this.edtChoice4.TabIndex = 10;
            this.edtChoice4.Text = "Valor4";
            this.edtChoice4.KeyDown += new KeyEventHandler(this.frmType05_KeyDown);
            // 
            // txtChoice5
            // 
            this.txtChoice5.Location = new Point(5, 250);
            this.txtChoice5.Name = "txtChoice5";
            this.txtChoice5.Size = new Size(135, 23);
            this.txtChoice5.TabIndex = 11;
            this.txtChoice5.Text = "Opcao5";
            // 
            // edtChoice5
            // 
            this.edtChoice5.Location = new Point(145, 250);
            this.edtChoice5.Name = "edtChoice5";
            this.edtChoice5.Size = new Size(80, 20);
            this.edtChoice5.TabIndex = 12;
            this.edtChoice5.Text = "Valor5";
            this.edtChoice5.KeyDown += new KeyEventHandler(this.frmType05_KeyDown);
            // 
            // frmType05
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
            this.Name = "frmType05";
            this.Text = "frmType05";
            this.KeyDown += new KeyEventHandler(this.frmType05_KeyDown);
            this.Closing += new CancelEventHandler(this.frmType05_Closing);
            this.Load += new EventHandler(this.frmType05_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Answers are saved here rather than from a button, and a close only goes through when
        /// IsValidAnswer passes, so a visible invalid entry keeps the form open.
        /// </summary>
        private void frmType05_Closing(object sender, CancelEventArgs e)
        {
            if (IsValidAnswer())
            {
                if (Data.Units.Data.RegisterOk)
                {
                    // Slots are walked by number so that slot i pairs with RecId[i - 1], the index
                    // the constructor filled for Sequence i; for i from 1 to 5 the default case is
                    // never reached.
                    for (int i = 1; i <= 5; i++)
                    {
                        TextBox edtChoice;
                        switch (i)
                        {
                            case 1:
                                edtChoice = this.edtChoice1;
                                break;
                            case 2:
                                edtChoice = this.edtChoice2;
                                break;
                            case 3:
                                edtChoice = this.edtChoice3;
                                break;
                            case 4:
                                edtChoice = this.edtChoice4;
                                break;
                            case 5:
                                edtChoice = this.edtChoice5;
                                break;
                            default:
                                edtChoice = this.edtChoice1;
                                break;
                        }
                        // Only boxes shown by the constructor get a response row, so slots with no
                        // matching choice write nothing, while an empty answer to a non-required
                        // question is stored as an empty Answer.
                        if (edtChoice.Visible)
                        {
                            Data.Units.Data.RResponses = Data.Units.Data.TResponses.NewRow();
                            if (Data.Units.Data.RResponses != null)
                            {
                                Data.Units.Data.RResponses["Respondent"] = Data.Units.Data.Respondent;
                                if (Data.Units.Data.RQuestions != null)
                                {
                                    Data.Units.Data.RResponses["Question"] = Data.Units.Data.RQuestions["RecId"].ToString();
                                }
                                Data.Units.Data.RResponses["Choice"] = FormType05.Units.FormType05.RecId[i - 1];
                                Data.Units.Data.RResponses["Answer"] = edtChoice.Text;
                                Data.Units.Data.TResponses.Rows.Add(Data.Units.Data.RResponses);
                            }
                        }
                    }
                }
                // Runs after any rows are added and also when RegisterOk is false, so the question
                // flow moves on whether or not responses are recorded.
                Data.Units.Data.MoveQuestion(1);
            }
            else
            {
                Data.Units.Data.MsgCaption = Locale.Units.Locale.GetMessage(1);
                Data.Units.Data.MsgText = Locale.Units.Locale.LANG("Resposta numérica é requerida!", "Numeric answer is required!");
                MessageBox.Show(Data.Units.Data.MsgText, Data.Units.Data.MsgCaption);
                // Cancelling the close leaves the form open so the entry can be corrected.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Focus goes to the first slot only when a choice with Sequence 1 was found.
        /// </summary>
        private void frmType05_Load(object sender, System.EventArgs e)
        {
            if (this.edtChoice1.Visible)
            {
                this.edtChoice1.Focus();
            }
        }

        /// <summary>
        /// Because the form and every box use this handler, Enter from any of them starts the
        /// validation in the Closing handler.
        /// </summary>
        private void frmType05_KeyDown(object sender, KeyEventArgs e)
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
        /// Returns true when no question row is loaded. Otherwise each visible box is trimmed in
        /// place and checked. An empty box passes only when the question's Required field does not
        /// convert to true. A non-empty box passes only when filtering it through OnlyValidChars
        /// with the digits 0 to 9 gives back the same text.
        /// </summary>
        internal bool IsValidAnswer()
        {
            bool result = true;
            if (Data.Units.Data.RQuestions != null)
            {
                // Controls are visited in collection order, not slot order, and once one box fails
                // the result test skips the rest, which are then left untrimmed.
                for (int i = 0; i <= this.Controls.Count - 1; i++)
                {
                    if (this.Controls[i] is TextBox)
                    {
                        TextBox edtChoice = (TextBox)this.Controls[i];
                        if (edtChoice.Visible && result)
                        {
                            edtChoice.Text = Borland.Vcl.Units.SysUtils.Trim(edtChoice.Text);
                            if (edtChoice.Text == "")
                            {
                                result = !Borland.Vcl.Units.SysUtils.StrToBoolDef(Data.Units.Data.RQuestions["Required"].ToString(), false, false);
                            }
                            else
                            {
                                result = edtChoice.Text == Tools.Units.Tools.OnlyValidChars(edtChoice.Text, "0123456789", 0);
                            }
                        }
                    }
                }
            }
            return result;
        }

        public frmType05()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // Clears every label, txtQuestion included, and hides every box, so a slot stays
            // hidden unless a choice with its Sequence is found below.
            for (int i = 0; i <= this.Controls.Count - 1; i++)
            {
                if (this.Controls[i] is Label)
                {
                    Label lbl;
                    lbl = (Label)(this.Controls[i]);
                    lbl.Text = "";
                }
                if (this.Controls[i] is TextBox)
                {
                    TextBox edtChoice;
                    edtChoice = (TextBox)(this.Controls[i]);
                    edtChoice.Text = "";
                    edtChoice.Visible = false;
                }
            }
            // Starts as an empty array so that if the Select below throws and the exception is
            // swallowed, the loop sees zero choices and only the question is shown.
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
                for (int i = 0; i <= (Data.Units.Data.QChoices != null ? Data.Units.Data.QChoices.Length : 0) - 1; i++)
                {
                    Data.Units.Data.RChoices = Data.Units.Data.QChoices[i];
                    if (Data.Units.Data.RChoices != null)
                    {
                        int nbr = Borland.Vcl.Units.SysUtils.StrToIntDef(Data.Units.Data.RChoices["Sequence"].ToString(), 0);
                        Label txtChoice;
                        TextBox edtChoice;
                        switch (nbr)
                        {
                            case 1:
                                txtChoice = this.txtChoice1;
                                edtChoice = this.edtChoice1;
                                break;
                            case 2:
                                txtChoice = this.txtChoice2;
                                edtChoice = this.edtChoice2;
                                break;
                            case 3:
                                txtChoice = this.txtChoice3;
                                edtChoice = this.edtChoice3;
                                break;
                            case 4:
                                txtChoice = this.txtChoice4;
                                edtChoice = this.edtChoice4;
                                break;
                            case 5:
                                txtChoice = this.txtChoice5;
                                edtChoice = this.edtChoice5;
                                break;
                            default:
                                txtChoice = this.txtChoice1;
                                edtChoice = this.edtChoice1;
                                break;
                        }
                        // A Sequence that is not an integer becomes 0. Sequence "2" selects
                        // txtChoice2 and edtChoice2 and stores the choice RecId in RecId[1]. A
                        // Sequence of 0, 6 or text falls to the default case, but this range check
                        // keeps it from touching slot 1, so that choice is not shown.
                        if ((nbr >= 1) && (nbr <= 5))
                        {
                            FormType05.Units.FormType05.RecId[nbr - 1] = Data.Units.Data.RChoices["RecId"].ToString();
                            txtChoice.Text = Data.Units.Data.RChoices["Choice"].ToString();
                            edtChoice.Visible = true;
                        }
                    }
                }
                // The title shows the question's Sequence against the row count of TQuestions;
                // Sequence 3 in a table of 10 rows gives "Q#3 of 10" in English.
                this.Text = Borland.Vcl.Units.SysUtils.Format(Locale.Units.Locale.LANG("Q#%d de %d", "Q#%d of %d"),
                                                               new object[] {
                                                               Borland.Vcl.Units.SysUtils.StrToIntDef(Data.Units.Data.RQuestions["Sequence"].ToString(), 0),
                                                               Data.Units.Data.TQuestions.Rows.Count });
            }
        }

        /// <summary>
        /// Hides the base property with a pass-through, so reading or setting it behaves as on
        /// Form.
        /// </summary>
        public new Size AutoScaleBaseSize
        {
            get { return base.AutoScaleBaseSize; }
            [param: System.Runtime.InteropServices.In]
            set { base.AutoScaleBaseSize = value; }
        }
    }
}
