/*
 * A survey form shows the current question and takes a free-text answer of up to 50 characters.
 * The constructor fills the labels and caption from the shared current-question row in
 * Data.Units.Data, and Load empties the answer box. Pressing Enter closes the form, and closing
 * runs IsValidAnswer. A valid answer is appended as a new row to the shared responses table when
 * RegisterOk is set, and the question position then moves forward by one. An invalid answer shows
 * a message and cancels the close.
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

namespace FormType07
{
	[global::Borland.Delphi.TUnitName("FormType07")]
	public class frmType07 : global::System.Windows.Forms.Form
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
            this.txtLabel.Location = new System.Drawing.Point(4, 90);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.txtLabel, "txtLabel");
            this.txtLabel.Size = new System.Drawing.Size(225, 15);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtLabel, 4);
            this.txtLabel.Text = "Legenda";
            // 
            // edtAnswer
            // 
            this.edtAnswer.Location = new System.Drawing.Point(5, 110);
            this.edtAnswer.MaxLength = 50;
            this.edtAnswer.Multiline = true;
            Garvezo.WindowsCE.ControlHelper.set_Name(this.edtAnswer, "edtAnswer");
            this.edtAnswer.Size = new System.Drawing.Size(225, 40);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.edtAnswer, 5);
            this.edtAnswer.Text = "Resposta";
            this.edtAnswer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType07_KeyDown);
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
            // frmType07
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(232, 286);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.edtAnswer);
            this.Controls.Add(this.txtLabel);
            this.Controls.Add(this.txtQuestion);
            this.MinimizeBox = false;
            Garvezo.WindowsCE.ControlHelper.set_Name(this, "frmType07");
            this.Text = "frmType07";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType07_KeyDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmType07_Closing);
            this.Load += new System.EventHandler(this.frmType07_Load);
            Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);

		}
		
		
		#endregion VCL
		//-------------------------------------------------------------------------
		//------------------------ USER DEFINED -----------------------------------
		//-------------------------------------------------------------------------
        private void frmType07_Closing(object sender, CancelEventArgs e)
        {
            // Validation and saving happen here rather than in the Enter handler, so closing the
            // form by Enter or by Close both go through this check.
            if (IsValidAnswer())
            {
                // When RegisterOk is false nothing is stored, but a valid answer still advances
                // the question below.
                if (Data.Units.Data.RegisterOk)
                {
                    Data.Units.Data.RResponses = Data.Units.Data.TResponses.NewRow();
                    if (Data.Units.Data.RResponses != null)
                    {
                        Data.Units.Data.RResponses["Respondent"] = Data.Units.Data.Respondent;
                        // With no current question row, the response is still added with
                        // Respondent and Answer but without a Question value.
                        if (Data.Units.Data.RQuestions != null)
                        {
                            Data.Units.Data.RResponses["Question"] = Data.Units.Data.RQuestions["RecId"].ToString();
                        }

                        // The text was already trimmed in place by IsValidAnswer.
                        Data.Units.Data.RResponses["Answer"] = edtAnswer.Text;

                        Data.Units.Data.TResponses.Rows.Add(Data.Units.Data.RResponses);
                    }
                }

                // Runs after any valid answer, whether a row was saved or not.
                Data.Units.Data.MoveQuestion(1);
            }
            else
            {
                Data.Units.Data.MsgCaption = Locale.Units.Locale.GetMessage(1);
                Data.Units.Data.MsgText = Locale.Units.Locale.LANG("Uma resposta é requerida!", "An answer is required!");

                MessageBox.Show (Data.Units.Data.MsgText, Data.Units.Data.MsgCaption);

                // Keeps the form open so the user can enter an answer.
                e.Cancel = true;
            }
        }

        private void frmType07_Load(object sender, EventArgs e)
        {
            // Reuses the Clear handler so the designer's placeholder answer is removed and the
            // focus starts in the box.
            btnClear_Click (sender, e);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            edtAnswer.Text = "";
            edtAnswer.Focus();
        }

        private void frmType07_KeyDown(object sender, KeyEventArgs e)
        {
            // Both the text box and the form are wired to this handler, and only Enter acts on it
            // by starting the close and its validation.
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
		/// Trims edtAnswer in place as a side effect. A missing or unparseable Required value
		/// counts as false, so only a required question rejects an empty answer. For example, "   "
		/// becomes "" and fails when Required is "True" but passes otherwise.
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

		  return Result;
		}
		#endregion

		public frmType07()
		{
			InitializeComponent();

			// Runs after InitializeComponent so the localized texts replace the designer's
			// placeholder texts.
			txtLabel.Text = Locale.Units.Locale.LANG("Entre até 50 caracteres", "Enter up to 50 characters");
			edtAnswer.Text = "";
			btnClear.Text = Locale.Units.Locale.LANG("Limpar", "Clear");

			if (Data.Units.Data.RQuestions != null)
			{
				txtQuestion.Text = Data.Units.Data.RQuestions["Question"].ToString();

				// With Sequence "3" and ten question rows, the English caption is "Q#3 of 10". A
				// non-numeric Sequence shows 0.
				this.Text = Borland.Vcl.Units.SysUtils.Format (Locale.Units.Locale.LANG("Q#%d de %d", "Q#%d of %d"), new object[] { Borland.Vcl.Units.SysUtils.StrToIntDef(Data.Units.Data.RQuestions["Sequence"].ToString(), 0), Data.Units.Data.TQuestions.Rows.Count });
			}
		}

		public new System.Drawing.Size AutoScaleBaseSize
		{
			get
			{
				// Hides the base property, so the designer's assignment in InitializeComponent
				// goes through the helper.
				return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
			}
			set
			{
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}

		static frmType07()
		{
			// Makes the unit type's class constructor run before this form type is first used.
			global::Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::FormType07.Units.FormType07).TypeHandle);
		}
	} /* Class:frmType07 */
} /* Namespace:FormType07 */
