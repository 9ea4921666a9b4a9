/*
 * A Windows Forms dialog that shows one survey question with up to ten single-choice answers, all
 * read from shared state in Data.Units.Data. The constructor fills the question text and shows
 * only the options whose Sequence is 1 to 10, recording each option's RecId. Pressing Enter closes
 * the form, and closing is where the answer is validated. A valid answer with exactly one option
 * checked is appended to TResponses. After any valid close, MoveQuestion(1) is called. An invalid
 * close shows a message and keeps the form open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;
namespace FormType01
{
	[TUnitName("FormType01")]
	public class frmType01 : Form
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ab : TFormClass
		{
			public static frmType01.ab dy = new frmType01.ab();
			public ab()
			{
				// Makes this factory produce frmType01 instances; the static constructor below
				// forces frmType01's own static initialization first.
				FInstanceTypeHandle = typeof(frmType01).TypeHandle;
			}
			static ab()
			{
				TRuntimeHelpersHelper.RunClassConstructor(typeof(frmType01).TypeHandle);
			}
			/// <summary>
			/// Creates a fresh form, which runs the population logic in the constructor, and
			/// returns it untyped.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307()
			{
				object result;
				frmType01 form = new frmType01();
				result = form;
				return result;
			}
		}
		private System.ComponentModel.Container Components = null;
		private Label txtQuestion;
		private RadioButton opcChoice1;
		private RadioButton opcChoice2;
		private RadioButton opcChoice3;
		private RadioButton opcChoice4;
		private RadioButton opcChoice5;
		private RadioButton opcChoice6;
		private RadioButton opcChoice7;
		private RadioButton opcChoice8;
		private RadioButton opcChoice9;
		private RadioButton opcChoice10;
		/// <summary>
		/// Options sit 20 pixels apart, from y=90 for choice 1 to y=270 for choice 10. Every option
		/// forwards KeyDown to the form handler so that Enter works whichever option has focus.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtQuestion = new System.Windows.Forms.Label();
			this.opcChoice1 = new System.Windows.Forms.RadioButton();
			this.opcChoice2 = new System.Windows.Forms.RadioButton();
			this.opcChoice3 = new System.Windows.Forms.RadioButton();
			this.opcChoice4 = new System.Windows.Forms.RadioButton();
			this.opcChoice5 = new System.Windows.Forms.RadioButton();
			this.opcChoice6 = new System.Windows.Forms.RadioButton();
			this.opcChoice7 = new System.Windows.Forms.RadioButton();
			this.opcChoice8 = new System.Windows.Forms.RadioButton();
			this.opcChoice9 = new System.Windows.Forms.RadioButton();
			this.opcChoice10 = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			this.txtQuestion.Location = new System.Drawing.Point(5, 5);
			this.txtQuestion.Name = "txtQuestion";
			this.txtQuestion.Size = new System.Drawing.Size(225, 80);
			this.txtQuestion.TabIndex = 0;
			this.txtQuestion.Text = "Pergunta";
			this.opcChoice1.Location = new System.Drawing.Point(5, 90);
			this.opcChoice1.Name = "opcChoice1";
			this.opcChoice1.Size = new System.Drawing.Size(225, 15);
			this.opcChoice1.TabIndex = 1;
			this.opcChoice1.Tag = "";
			this.opcChoice1.Text = "Opcao1";
			this.opcChoice1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType01_KeyDown);
			this.opcChoice2.Location = new System.Drawing.Point(5, 110);
			this.opcChoice2.Name = "opcChoice2";
			this.opcChoice2.Size = new System.Drawing.Size(225, 15);
			this.opcChoice2.TabIndex = 2;
			this.opcChoice2.Text = "Opcao2";
			this.opcChoice2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType01_KeyDown);
			this.opcChoice3.Location = new System.Drawing.Point(5, 130);
			this.opcChoice3.Name = "opcChoice3";
			this.opcChoice3.Size = new System.Drawing.Size(225, 15);
			this.opcChoice3.TabIndex = 3;
			this.opcChoice3.Text = "Opcao3";
			this.opcChoice3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType01_KeyDown);
			this.opcChoice4.Location = new System.Drawing.Point(5, 150);
			this.opcChoice4.Name = "opcChoice4";
			this.opcChoice4.Size = new System.Drawing.Size(225, 15);
			this.opcChoice4.TabIndex = 4;
			this.opcChoice4.Text = "Opcao4";
			this.opcChoice4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType01_KeyDown);
			this.opcChoice5.Location = new System.Drawing.Point(5, 170);
			this.opcChoice5.Name = "opcChoice5";
			this.opcChoice5.Size = new System.Drawing.Size(225, 15);
			this.opcChoice5.TabIndex = 5;
			this.opcChoice5.Text = "Opcao5";
			this.opcChoice5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType01_KeyDown);
			this.opcChoice6.Location = new System.Drawing.Point(5, 190);
			this.opcChoice6.Name = "opcChoice6";
			this.opcChoice6.Size = new System.Drawing.Size(225, 15);
			this.opcChoice6.TabIndex = 6;
			this.opcChoice6.Text = "Opcao6";
			this.opcChoice6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType01_KeyDown);
			this.opcChoice7.Location = new System.Drawing.Point(5, 210);
			this.opcChoice7.Name = "opcChoice7";
			this.opcChoice7.Size = new System.Drawing.Size(225, 15);
			this.opcChoice7.TabIndex = 7;
			this.opcChoice7.Text = "Opcao7";
			this.opcChoice7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType01_KeyDown);
			this.opcChoice8.Location = new System.Drawing.Point(5, 230);
			this.opcChoice8.Name = "opcChoice8";
			this.opcChoice8.Size = new System.Drawing.Size(225, 15);
			this.opcChoice8.TabIndex = 8;
			this.opcChoice8.Text = "Opcao8";
			this.opcChoice8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType01_KeyDown);
			this.opcChoice9.Location = new System.Drawing.Point(5, 250);
			this.opcChoice9.Name = "opcChoice9";
			this.opcChoice9.Size = new System.Drawing.Size(225, 15);
			this.opcChoice9.TabIndex = 9;
			this.opcChoice9.Text = "Opcao9";
			this.opcChoice9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType01_KeyDown);
			this.opcChoice10.Location = new System.Drawing.Point(5, 270);
			this.opcChoice10.Name = "opcChoice10";
			this.opcChoice10.Size = new System.Drawing.Size(225, 15);
			this.opcChoice10.TabIndex = 10;
			this.opcChoice10.Text = "Opcao10";
			this.opcChoice10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType01_KeyDown);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.opcChoice10);
			this.Controls.Add(this.opcChoice9);
			this.Controls.Add(this.opcChoice8);
			this.Controls.Add(this.opcChoice7);
			this.Controls.Add(this.opcChoice6);
			this.Controls.Add(this.opcChoice5);
			this.Controls.Add(this.opcChoice4);
			this.Controls.Add(this.opcChoice3);
			this.Controls.Add(this.opcChoice2);
			this.Controls.Add(this.opcChoice1);
			this.Controls.Add(this.txtQuestion);
			this.MinimizeBox = false;
			this.Name = "frmType01";
			this.Text = "frmType01";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType01_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmType01_Closing);
			this.Load += new System.EventHandler(this.frmType01_Load);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Runs on every close attempt, including the one triggered by Enter.
		/// </summary>
		private void frmType01_Closing(object sender, CancelEventArgs e)
		{
			if (this.IsValidAnswer())
			{
				// IsValidAnswer has just recomputed OptionsChecked. On an optional question with
				// nothing checked, validation passes with a count of 0, so no row is added but the
				// survey still advances.
				if (Data.Units.Data.RegisterOk && FormType01.Units.FormType01.OptionsChecked == 1)
				{
					Data.Units.Data.RResponses = Data.Units.Data.TResponses.NewRow();
					if (Data.Units.Data.RResponses != null)
					{
						Data.Units.Data.RResponses["Respondent"] = Data.Units.Data.Respondent;
						if (Data.Units.Data.RQuestions != null)
						{
							Data.Units.Data.RResponses["Question"] = Data.Units.Data.RQuestions["RecId"].ToString();
						}
						// Button N maps to RecId[N-1], the slot the constructor filled from that
						// choice's Sequence.
						if (this.opcChoice1.Checked)
						{
							Data.Units.Data.RResponses["Choice"] = FormType01.Units.FormType01.RecId[0];
						}
						if (this.opcChoice2.Checked)
						{
							Data.Units.Data.RResponses["Choice"] = FormType01.Units.FormType01.RecId[1];
						}
						if (this.opcChoice3.Checked)
						{
							Data.Units.Data.RResponses["Choice"] = FormType01.Units.FormType01.RecId[2];
						}
						if (this.opcChoice4.Checked)
						{
							Data.Units.Data.RResponses["Choice"] = FormType01.Units.FormType01.RecId[3];
						}
						if (this.opcChoice5.Checked)
						{
							Data.Units.Data.RResponses["Choice"] = FormType01.Units.FormType01.RecId[4];
						}
						if (this.opcChoice6.Checked)
						{
							Data.Units.Data.RResponses["Choice"] = FormType01.Units.FormType01.RecId[5];
						}
						if (this.opcChoice7.Checked)
						{
							Data.Units.Data.RResponses["Choice"] = FormType01.Units.FormType01.RecId[6];
						}
						if (this.opcChoice8.Checked)
						{
							Data.Units.Data.RResponses["Choice"] = FormType01.Units.FormType01.RecId[7];
						}
						if (this.opcChoice9.Checked)
						{
							Data.Units.Data.RResponses["Choice"] = FormType01.Units.FormType01.RecId[8];
						}
						if (this.opcChoice10.Checked)
						{
							Data.Units.Data.RResponses["Choice"] = FormType01.Units.FormType01.RecId[9];
						}
						Data.Units.Data.TResponses.Rows.Add(Data.Units.Data.RResponses);
					}
				}
				// Advances after any valid close, whether or not a response row was stored.
				Data.Units.Data.MoveQuestion(1);
			}
			else
			{
				Data.Units.Data.MsgCaption = Locale.Units.Locale.GetMessage(1);
				Data.Units.Data.MsgText = Locale.Units.Locale.LANG("Uma resposta é requerida!", "An answer is required!");
				MessageBox.Show(Data.Units.Data.MsgText, Data.Units.Data.MsgCaption);
				// Cancelling keeps the dialog open so the user can pick an option.
				e.Cancel = true;
			}
		}
		private void frmType01_Load(object sender, EventArgs e)
		{
			// Starts the form with no options counted.
			FormType01.Units.FormType01.OptionsChecked = 0;
		}
		private void frmType01_KeyDown(object sender, KeyEventArgs e)
		{
			Keys keyCode = e.KeyCode;
			if (keyCode == Keys.Enter)
			{
				base.Close();
			}
		}
		protected override void Dispose(bool Disposing)
		{
			if (Disposing && this.Components != null)
			{
				this.Components.Dispose();
			}
			base.Dispose(Disposing);
		}
		/// <summary>
		/// Counts checked radio buttons into the shared OptionsChecked, which Closing reads right
		/// after this call. A Required value that is missing or unparsable counts as false. With no
		/// current question, the count is not recomputed and the answer is accepted.
		/// </summary>
		internal bool IsValidAnswer()
		{
			bool result = true;
			if (Data.Units.Data.RQuestions != null)
			{
				FormType01.Units.FormType01.OptionsChecked = 0;
				int controlCount = this.Controls.Count;
				for (int index = 0; index < controlCount; index++)
				{
					if (this.Controls[index] is RadioButton)
					{
						RadioButton radioButton = (RadioButton)this.Controls[index];
						if (radioButton.Checked)
						{
							FormType01.Units.FormType01.OptionsChecked++;
						}
					}
				}
				if (SysUtils.StrToBoolDef(Data.Units.Data.RQuestions["Required"].ToString(), false, false))
				{
					result = (FormType01.Units.FormType01.OptionsChecked == 1);
				}
			}
			return result;
		}
		/// <summary>
		/// Blanks every label and hides every option, then shows only the options the current
		/// question's choices map to.
		/// </summary>
		public frmType01()
		{
			this.InitializeComponent();
			int controlCount = this.Controls.Count;
			for (int index = 0; index < controlCount; index++)
			{
				if (this.Controls[index] is Label)
				{
					Label label = (Label)this.Controls[index];
					label.Text = "";
				}
				if (this.Controls[index] is RadioButton)
				{
					RadioButton radioButton = (RadioButton)this.Controls[index];
					radioButton.Checked = false;
					radioButton.Text = "";
					radioButton.Visible = false;
				}
			}
			// Starts with no choices, so a failed Select below leaves every option hidden.
			Data.Units.Data.QChoices = new DataRow[0];
			if (Data.Units.Data.RQuestions != null)
			{
				this.txtQuestion.Text = Data.Units.Data.RQuestions["Question"].ToString();
				try
				{
					// The filter is built by concatenating the question's RecId. Any exception is
					// swallowed and QChoices stays empty.
					Data.Units.Data.QChoices = Data.Units.Data.TChoices.Select("Question = " + Data.Units.Data.RQuestions["RecId"].ToString());
				}
				catch (Exception ex)
				{
					object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
					Borland.Delphi.Units.System.eq = exceptObject;
					Borland.Delphi.Units.System.eq = null;
				}
				RadioButton choiceButton = null;
				int choiceCount = (Data.Units.Data.QChoices != null) ? Data.Units.Data.QChoices.Length : 0;
				for (int index = 0; index < choiceCount; index++)
				{
					Data.Units.Data.RChoices = Data.Units.Data.QChoices[index];
					if (Data.Units.Data.RChoices != null)
					{
						// A non-numeric Sequence becomes 0 and is skipped. For example, Sequence
						// "3" selects opcChoice3 and stores the choice's RecId in RecId[2].
						int sequence = SysUtils.StrToIntDef(Data.Units.Data.RChoices["Sequence"].ToString(), 0);
						switch (sequence)
						{
							case 1:
								choiceButton = this.opcChoice1;
								break;
							case 2:
								choiceButton = this.opcChoice2;
								break;
							case 3:
								choiceButton = this.opcChoice3;
								break;
							case 4:
								choiceButton = this.opcChoice4;
								break;
							case 5:
								choiceButton = this.opcChoice5;
								break;
							case 6:
								choiceButton = this.opcChoice6;
								break;
							case 7:
								choiceButton = this.opcChoice7;
								break;
							case 8:
								choiceButton = this.opcChoice8;
								break;
							case 9:
								choiceButton = this.opcChoice9;
								break;
							case 10:
								choiceButton = this.opcChoice10;
								break;
						}
						// The range check guarantees choiceButton was set by the switch in this
						// same iteration.
						if (sequence >= 1 && sequence <= 10)
						{
							FormType01.Units.FormType01.RecId[sequence - 1] = Data.Units.Data.RChoices["RecId"].ToString();
							choiceButton.Text = Data.Units.Data.RChoices["Choice"].ToString();
							choiceButton.Visible = true;
						}
					}
				}
				// For example, Sequence 4 with 12 question rows gives a title of "Q#4 of 12" in
				// the English text.
				this.Text = SysUtils.Format(Locale.Units.Locale.LANG("Q#%d de %d", "Q#%d of %d"), new object[]
				{
					SysUtils.StrToIntDef(Data.Units.Data.RQuestions["Sequence"].ToString(), 0),
					Data.Units.Data.TQuestions.Rows.Count
				});
			}
		}
		public new Size AutoScaleBaseSize
		{
			get
			{
				return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
			}
			set
			{
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}
		/// <summary>
		/// Forces the FormType01 unit's class constructor to run before any form code touches its
		/// static RecId and OptionsChecked.
		/// </summary>
		static frmType01()
		{
			TRuntimeHelpersHelper.RunClassConstructor(typeof(FormType01.Units.FormType01).TypeHandle);
		}
	}
}
