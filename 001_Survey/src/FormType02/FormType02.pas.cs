/*
 * Shows one question with up to ten check boxes and records every checked choice as a response row
 * when the form closes. Each box is tied to a choice row of the shared Data unit by that row's
 * Sequence value. The constructor fills the label and boxes from Data.RQuestions and TChoices, and
 * stores each choice's RecId in FormType02.RecId at index Sequence - 1. Pressing Enter on the form
 * or on any box calls Close, which runs the Closing handler. That handler validates the answer,
 * writes responses when RegisterOk is set and then calls MoveQuestion(1); on failure it shows a
 * message and cancels the close.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Garvezo.WindowsCE;
namespace FormType02
{
	public class frmType02 : Form
	{
		private System.ComponentModel.Container Components;
		private Label txtQuestion;
		/// <summary>
		/// Boxes 1 to 10 match choice Sequence values 1 to 10, and both the constructor and the
		/// Closing handler pick a box by that number, so their two switches must stay in step.
		/// </summary>
		private CheckBox chkChoice1;
		private CheckBox chkChoice2;
		private CheckBox chkChoice3;
		private CheckBox chkChoice4;
		private CheckBox chkChoice5;
		private CheckBox chkChoice6;
		private CheckBox chkChoice7;
		private CheckBox chkChoice8;
		private CheckBox chkChoice9;
		private CheckBox chkChoice10;

		/// <summary>
		/// Boxes are laid out 20 pixels apart from y = 90, so box n sits at y = 70 + 20n (box 10 at
		/// 270), inside the 286-pixel client height; each box forwards KeyDown to the form handler
		/// so Enter works whichever control has focus.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtQuestion = new System.Windows.Forms.Label();
			this.chkChoice1 = new System.Windows.Forms.CheckBox();
			this.chkChoice2 = new System.Windows.Forms.CheckBox();
			this.chkChoice3 = new System.Windows.Forms.CheckBox();
			this.chkChoice4 = new System.Windows.Forms.CheckBox();
			this.chkChoice5 = new System.Windows.Forms.CheckBox();
			this.chkChoice6 = new System.Windows.Forms.CheckBox();
			this.chkChoice7 = new System.Windows.Forms.CheckBox();
			this.chkChoice8 = new System.Windows.Forms.CheckBox();
			this.chkChoice9 = new System.Windows.Forms.CheckBox();
			this.chkChoice10 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			//
			// txtQuestion
			//
			this.txtQuestion.Location = new System.Drawing.Point(5, 5);
			this.txtQuestion.Name = "txtQuestion";
			this.txtQuestion.Size = new System.Drawing.Size(225, 80);
			this.txtQuestion.TabIndex = 1;
			this.txtQuestion.Text = "Pergunta";
			//
			// chkChoice1
			//
			this.chkChoice1.Location = new System.Drawing.Point(5, 90);
			this.chkChoice1.Name = "chkChoice1";
			this.chkChoice1.Size = new System.Drawing.Size(225, 15);
			this.chkChoice1.TabIndex = 2;
			this.chkChoice1.Text = "Opcao1";
			this.chkChoice1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType02_KeyDown);
			//
			// chkChoice2
			//
			this.chkChoice2.Location = new System.Drawing.Point(5, 110);
			this.chkChoice2.Name = "chkChoice2";
			this.chkChoice2.Size = new System.Drawing.Size(225, 15);
			this.chkChoice2.TabIndex = 3;
			this.chkChoice2.Text = "Opcao2";
			this.chkChoice2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType02_KeyDown);
			//
			// chkChoice3
			//
			this.chkChoice3.Location = new System.Drawing.Point(5, 130);
			this.chkChoice3.Name = "chkChoice3";
			this.chkChoice3.Size = new System.Drawing.Size(225, 15);
			this.chkChoice3.TabIndex = 4;
			this.chkChoice3.Text = "Opcao3";
			this.chkChoice3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType02_KeyDown);
			//
			// chkChoice4
			//
			this.chkChoice4.Location = new System.Drawing.Point(5, 150);
			this.chkChoice4.Name = "chkChoice4";
			this.chkChoice4.Size = new System.Drawing.Size(225, 15);
			this.chkChoice4.TabIndex = 5;
			this.chkChoice4.Text = "Opcao4";
			this.chkChoice4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType02_KeyDown);
			//
			// chkChoice5
			//
			this.chkChoice5.Location = new System.Drawing.Point(5, 170);
			this.chkChoice5.Name = "chkChoice5";
			this.chkChoice5.Size = new System.Drawing.Size(225, 15);
			this.chkChoice5.TabIndex = 6;
			this.chkChoice5.Text = "Opcao5";
			this.chkChoice5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType02_KeyDown);
			//
			// chkChoice6
			//
			this.chkChoice6.Location = new System.Drawing.Point(5, 190);
			this.chkChoice6.Name = "chkChoice6";
			this.chkChoice6.Size = new System.Drawing.Size(225, 15);
			this.chkChoice6.TabIndex = 7;
			this.chkChoice6.Text = "Opcao6";
			this.chkChoice6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType02_KeyDown);
			//
			// chkChoice7
			//
			this.chkChoice7.Location = new System.Drawing.Point(5, 210);
			this.chkChoice7.Name = "chkChoice7";
			this.chkChoice7.Size = new System.Drawing.Size(225, 15);
			this.chkChoice7.TabIndex = 8;
			this.chkChoice7.Text = "Opcao7";
			this.chkChoice7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType02_KeyDown);
			//
			// chkChoice8
			//
			this.chkChoice8.Location = new System.Drawing.Point(5, 230);
			this.chkChoice8.Name = "chkChoice8";
			this.chkChoice8.Size = new System.Drawing.Size(225, 15);
			this.chkChoice8.TabIndex = 9;
			this.chkChoice8.Text = "Opcao8";
			this.chkChoice8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType02_KeyDown);
			//
			// chkChoice9
			//
			this.chkChoice9.Location = new System.Drawing.Point(5, 250);
			this.chkChoice9.Name = "chkChoice9";
			this.chkChoice9.Size = new System.Drawing.Size(225, 15);
			this.chkChoice9.TabIndex = 10;
			this.chkChoice9.Text = "Opcao9";
			this.chkChoice9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType02_KeyDown);
			//
			// chkChoice10
			//
			this.chkChoice10.Location = new System.Drawing.Point(5, 270);
			this.chkChoice10.Name = "chkChoice10";
			this.chkChoice10.Size = new System.Drawing.Size(225, 15);
			this.chkChoice10.TabIndex = 11;
			this.chkChoice10.Text = "Opcao10";
			this.chkChoice10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType02_KeyDown);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			//
			// frmType02
			//
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.chkChoice10);
			this.Controls.Add(this.chkChoice9);
			this.Controls.Add(this.chkChoice8);
			this.Controls.Add(this.chkChoice7);
			this.Controls.Add(this.chkChoice6);
			this.Controls.Add(this.chkChoice5);
			this.Controls.Add(this.chkChoice4);
			this.Controls.Add(this.chkChoice3);
			this.Controls.Add(this.chkChoice2);
			this.Controls.Add(this.chkChoice1);
			this.Controls.Add(this.txtQuestion);
			this.MinimizeBox = false;
			this.Name = "frmType02";
			this.Text = "frmType02";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType02_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmType02_Closing);
			this.Load += new System.EventHandler(this.frmType02_Load);
			this.ResumeLayout(false);
		}

		private void frmType02_Closing(object sender, CancelEventArgs e)
		{
			if (IsValidAnswer())
			{
				if (Data.Units.Data.RegisterOk)
				{
					CheckBox chk = null;
					int i = 1;
					// Visits i = 1 to 10 and stops once i reaches 11, so every pass sets chk
					// through one of the cases before it is read.
					do
					{
						switch (i)
						{
							case 1:
								chk = this.chkChoice1;
								break;
							case 2:
								chk = this.chkChoice2;
								break;
							case 3:
								chk = this.chkChoice3;
								break;
							case 4:
								chk = this.chkChoice4;
								break;
							case 5:
								chk = this.chkChoice5;
								break;
							case 6:
								chk = this.chkChoice6;
								break;
							case 7:
								chk = this.chkChoice7;
								break;
							case 8:
								chk = this.chkChoice8;
								break;
							case 9:
								chk = this.chkChoice9;
								break;
							case 10:
								chk = this.chkChoice10;
								break;
						}
						if (chk.Checked)
						{
							// One response row is added per checked box, so three checked boxes
							// give three rows with the same Respondent and Question.
							Data.Units.Data.RResponses = Data.Units.Data.TResponses.NewRow();
							if (Data.Units.Data.RResponses != null)
							{
								Data.Units.Data.RResponses["Respondent"] = Data.Units.Data.Respondent;
								if (Data.Units.Data.RQuestions != null)
								{
									Data.Units.Data.RResponses["Question"] = Data.Units.Data.RQuestions["RecId"].ToString();
								}
								// RecId[i - 1] holds the choice id that the constructor saved for
								// Sequence i.
								Data.Units.Data.RResponses["Choice"] = FormType02.Units.FormType02.RecId[i - 1];
								Data.Units.Data.TResponses.Rows.Add(Data.Units.Data.RResponses);
							}
						}
						i++;
					} while (!(i == 11));
				}
				// Advances to the next question only after a valid answer; the other branch
				// cancels the close instead.
				Data.Units.Data.MoveQuestion(1);
			}
			else
			{
				Data.Units.Data.MsgCaption = Locale.Units.Locale.GetMessage(1);
				Data.Units.Data.MsgText = Locale.Units.Locale.LANG("Pelo menos uma resposta é requerida!", "At least an answer is required!");
				MessageBox.Show(Data.Units.Data.MsgText, Data.Units.Data.MsgCaption);
				// Cancelling the close keeps the form open so the user can tick a box.
				e.Cancel = true;
			}
		}

		private void frmType02_Load(object sender, EventArgs e)
		{
			// Do nothing
		}

		/// <summary>
		/// Enter triggers Close, which leads to the validation in the Closing handler.
		/// </summary>
		private void frmType02_KeyDown(object sender, KeyEventArgs e)
		{
			int key = (int)e.KeyCode;
			if (key == (int)Keys.Return)
			{
				Close();
			}
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if (Components != null)
				{
					Components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}

		/// <summary>
		/// Returns true unless the current question's Required field parses as true; a missing
		/// question row or an unparsable value counts as not required. For a required question it
		/// counts the checked boxes among the form's controls and needs at least one.
		/// </summary>
		internal bool IsValidAnswer()
		{
			bool result = true;
			int i = 0, j = 0;
			int count = 0;
			if (Data.Units.Data.RQuestions != null && Borland.Vcl.Units.SysUtils.StrToBoolDef(Data.Units.Data.RQuestions["Required"].ToString(), false, false))
			{
				for (i = 0, j = this.Controls.Count - 1; i <= j; i++)
				{
					if (this.Controls[i] is CheckBox && ((CheckBox)this.Controls[i]).Checked)
					{
						count++;
					}
				}
				result = count > 0;
			}
			return result;
		}

		/// <summary>
		/// Resets every box to hidden, unchecked and blank, so only boxes whose Sequence has a
		/// choice row become visible.
		/// </summary>
		public frmType02()
		{
			InitializeComponent();
			int i = 0, j = 0;
			for (i = 0, j = this.Controls.Count - 1; i <= j; i++)
			{
				if (this.Controls[i] is Label)
				{
					((Label)this.Controls[i]).Text = "";
				}
				if (this.Controls[i] is CheckBox)
				{
					CheckBox box = (CheckBox)this.Controls[i];
					box.Checked = false;
					box.Text = "";
					box.Visible = false;
				}
			}
			// Starts QChoices empty so that a failed Select below leaves zero choices rather than
			// the previous question's list.
			Data.Units.Data.QChoices = new DataRow[0];
			if (Data.Units.Data.RQuestions != null)
			{
				txtQuestion.Text = Data.Units.Data.RQuestions["Question"].ToString();
				try
				{
					// The filter uses the question's RecId; any exception is swallowed, and the
					// form then shows no boxes.
					Data.Units.Data.QChoices = Data.Units.Data.TChoices.Select("Question = " + Data.Units.Data.RQuestions["RecId"].ToString());
				}
				catch (Exception)
				{
				}
				CheckBox chk = null;
				for (i = 0, j = (Data.Units.Data.QChoices != null ? Data.Units.Data.QChoices.Length : 0) - 1; i <= j; i++)
				{
					Data.Units.Data.RChoices = Data.Units.Data.QChoices[i];
					if (Data.Units.Data.RChoices != null)
					{
						// A Sequence that is not a number becomes 0 and, like any value outside 1
						// to 10, is skipped by the range check below.
						int sequence = Borland.Vcl.Units.SysUtils.StrToIntDef(Data.Units.Data.RChoices["Sequence"].ToString(), 0);
						switch (sequence)
						{
							case 1:
								chk = chkChoice1;
								break;
							case 2:
								chk = chkChoice2;
								break;
							case 3:
								chk = chkChoice3;
								break;
							case 4:
								chk = chkChoice4;
								break;
							case 5:
								chk = chkChoice5;
								break;
							case 6:
								chk = chkChoice6;
								break;
							case 7:
								chk = chkChoice7;
								break;
							case 8:
								chk = chkChoice8;
								break;
							case 9:
								chk = chkChoice9;
								break;
							case 10:
								chk = chkChoice10;
								break;
						}
						if (sequence >= 1 && sequence <= 10)
						{
							FormType02.Units.FormType02.RecId[sequence - 1] = Data.Units.Data.RChoices["RecId"].ToString();
							chk.Text = Data.Units.Data.RChoices["Choice"].ToString();
							chk.Visible = true;
						}
					}
				}
				// The title shows the question's Sequence against the total question count, for
				// example Sequence 4 with 12 question rows gives "Q#4 of 12" in English.
				Text = Borland.Vcl.Units.SysUtils.Format(Locale.Units.Locale.LANG("Q#%d de %d", "Q#%d of %d"), new object[] { Borland.Vcl.Units.SysUtils.StrToIntDef(Data.Units.Data.RQuestions["Sequence"].ToString(), 0), Data.Units.Data.TQuestions.Rows.Count });
			}
		}

		/// <summary>
		/// Routes the scaling base size through FormHelper, including the assignment made in
		/// InitializeComponent.
		/// </summary>
		public new System.Drawing.Size AutoScaleBaseSize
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
	}
}
