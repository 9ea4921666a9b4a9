/*
 * A survey form takes an answer made only of numeric digits in a single-line box limited to 50
 * characters. It shares its whole flow with the free-text form. The constructor shows the current
 * question and caption from Data.Units.Data, Load clears the box, and Enter closes the form.
 * Closing validates the answer, then appends a response row when RegisterOk is set and advances
 * the question by one. On a failed check it shows a "valid number" message and cancels the close.
 * Validation adds a digits-only check on top of the required-answer check.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Data.Units;
using Tools.Units;
using Locale.Units;

using Borland.Delphi;
using Borland.Vcl;
using System.Drawing;

namespace FormType08
{
	[global::Borland.Delphi.TUnitName("FormType08")]
	public class frmType08 : global::System.Windows.Forms.Form
	{
		#region VCL
		//-------------------------------------------------------------------------
		//--------------------------- VCL INTERNALS -------------------------------
		//-------------------------------------------------------------------------
		private global::System.ComponentModel.Container Components;
		/// <summary>
		/// The designer sets placeholder texts on these controls, and the constructor and Load
		/// handler overwrite them.
		/// </summary>
		private System.Windows.Forms.Label txtQuestion;
		private System.Windows.Forms.Label txtLabel;
		private System.Windows.Forms.TextBox edtAnswer;
		private System.Windows.Forms.Button btnClear;
		
		private void InitializeComponent()
		{
            this.txtQuestion = new System.Windows.Forms.Label();
            this.txtLabel = new System.Windows.Forms.Label();
            this.edtAnswer = new System.Windows.Forms.TextBox();
            this.btnClear = new System.Windows.Forms.Button();
            Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
            // 
            // txtQuestion
            // 
            this.txtQuestion.Location = new System.Drawing.Point(5, 5);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.txtQuestion, "txtQuestion");
            this.txtQuestion.Size = new System.Drawing.Size(225, 80);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtQuestion, 2);
            this.txtQuestion.Text = "Pergunta";
            // 
            // txtLabel
            // 
            this.txtLabel.Location = new System.Drawing.Point(5, 90);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.txtLabel, "txtLabel");
            this.txtLabel.Size = new System.Drawing.Size(225, 15);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtLabel, 4);
            this.txtLabel.Text = "Legenda";
            // 
            // edtAnswer
            // 
            this.edtAnswer.Location = new System.Drawing.Point(5, 110);
            this.edtAnswer.MaxLength = 50;
            Garvezo.WindowsCE.ControlHelper.set_Name(this.edtAnswer, "edtAnswer");
            this.edtAnswer.Size = new System.Drawing.Size(225, 20);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.edtAnswer, 5);
            this.edtAnswer.Text = "Resposta";
            this.edtAnswer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType08_KeyDown);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(90, 260);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.btnClear, "btnClear");
            this.btnClear.Size = new System.Drawing.Size(60, 23);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.btnClear, 6);
            this.btnClear.Text = "Limpar";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // frmType08
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(232, 286);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.edtAnswer);
            this.Controls.Add(this.txtLabel);
            this.Controls.Add(this.txtQuestion);
            this.MinimizeBox = false;
            Garvezo.WindowsCE.ControlHelper.set_Name(this, "frmType08");
            this.Text = "frmType08";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType08_KeyDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmType08_Closing);
            this.Load += new System.EventHandler(this.frmType08_Load);
            Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);

		}
		#endregion VCL
		//-------------------------------------------------------------------------
		//------------------------ USER DEFINED -----------------------------------
		//-------------------------------------------------------------------------
        private void frmType08_Closing(object sender, CancelEventArgs e)
        {
            // All saving depends on this check, so an empty or non-digit answer never reaches the
            // responses table.
            if (IsValidAnswer())
            {
                // If RegisterOk is false the answer is discarded, but the question still advances
                // on a valid answer.
                if (Data.Units.Data.RegisterOk)
                {
                    Data.Units.Data.RResponses = Data.Units.Data.TResponses.NewRow();
                    if (Data.Units.Data.RResponses != null)
                    {
                        Data.Units.Data.RResponses["Respondent"] = Data.Units.Data.Respondent;
                        // Without a current question row, the Question column is left unset.
                        if (Data.Units.Data.RQuestions != null)
                        {
                            Data.Units.Data.RResponses["Question"] = Data.Units.Data.RQuestions["RecId"].ToString();
                        }

                        // This is the trimmed text that passed the digit check, stored as a
                        // string.
                        Data.Units.Data.RResponses["Answer"] = edtAnswer.Text;

                        Data.Units.Data.TResponses.Rows.Add(Data.Units.Data.RResponses);
                    }
                }

                // Moves the shared question position forward by one after any valid answer.
                Data.Units.Data.MoveQuestion(1);
            }
            else
            {
                Data.Units.Data.MsgCaption = Locale.Units.Locale.GetMessage(1);
                Data.Units.Data.MsgText = Locale.Units.Locale.LANG("Informe um número válido!", "Inform a valid number!");

                MessageBox.Show(Data.Units.Data.MsgText, Data.Units.Data.MsgCaption);

                // Leaves the form open for correction.
                e.Cancel = true;
            }
        }

        private void frmType08_Load(object sender, EventArgs e)
        {
            // Clears the placeholder answer and puts the focus in the box when the form first
            // shows.
            btnClear_Click(sender, e);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            edtAnswer.Text = "";
            edtAnswer.Focus();
        }

        private void frmType08_KeyDown(object sender, KeyEventArgs e)
        {
            // Shared by the text box and the form, and only Enter closes.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Enter:
                    this.Close();
                    break;
            }
        }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing && (Components != null))
            {
                Components.Dispose();
            }
            base.Dispose(Disposing);
        }

		#region Implementation
		/// <summary>
		/// Trims edtAnswer in place before checking it. A missing or unparseable Required value is
		/// treated as optional.
		/// </summary>
		internal  bool IsValidAnswer()
		{
		  bool Result;

		  Result = true;

		  edtAnswer.Text = Borland.Vcl.Units.SysUtils.Trim(edtAnswer.Text);

		  if (Data.Units.Data.RQuestions != null)
		  {
		    if (Borland.Vcl.Units.SysUtils.StrToBoolDef(Data.Units.Data.RQuestions["Required"].ToString(), false, false) == true)
		    {
              Result = string.CompareOrdinal(edtAnswer.Text, "") != 0;
          }
		  }

		  // This runs for any non-empty answer and overwrites the required check's result. An
		  // empty optional answer skips it and stays valid.
		  if (string.CompareOrdinal(edtAnswer.Text, "") != 0)
		  {
              // Passes only when OnlyValidChars, given the digit set, returns a string ordinally
              // equal to the trimmed text.
              Result = string.CompareOrdinal(edtAnswer.Text, Tools.Units.Tools.OnlyValidChars(edtAnswer.Text, "0123456789", 0)) == 0;
		  }

		  return Result;
		}
		#endregion

		public frmType08()
		{
			InitializeComponent();

			// Replaces the designer's placeholder label with the localized digits-only hint.
			txtLabel.Text = Locale.Units.Locale.LANG("Entre apenas dígitos numéricos", "Enter only numeric digits");
			edtAnswer.Text = "";
			btnClear.Text = Locale.Units.Locale.LANG("Limpar", "Clear");

			if (Data.Units.Data.RQuestions != null)
			{
				txtQuestion.Text = Data.Units.Data.RQuestions["Question"].ToString();

				// A Sequence of "5" with 12 question rows gives "Q#5 of 12" in English, and a
				// non-numeric Sequence gives 0.
				this.Text = Borland.Vcl.Units.SysUtils.Format (Locale.Units.Locale.LANG("Q#%d de %d", "Q#%d of %d"), new object[] { Borland.Vcl.Units.SysUtils.StrToIntDef(Data.Units.Data.RQuestions["Sequence"].ToString(), 0), Data.Units.Data.TQuestions.Rows.Count });
			}
		}

		public new System.Drawing.Size AutoScaleBaseSize
		{
			get
			{
				// Hiding the base property routes the designer's assignment through the helper.
				return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
			}
			set
			{
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}

		static frmType08()
		{
			// Runs the unit type's class constructor before this form type is first used.
			global::Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::FormType08.Units.FormType08).TypeHandle);
		}
	} /* Class:frmType08 */
} /* Namespace:FormType08 */
