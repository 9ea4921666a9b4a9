/*
 * Shows one question with its choices in a single-selection list and records the selected choice
 * as a response when the form closes. The constructor first clears the FormType03.RecId array. It
 * then places each choice's text at list index Sequence - 1, padding with blank items, and saves
 * the choice's RecId at that same index. Enter on the form or the list calls Close. The Closing
 * handler validates, stores at most one response and calls MoveQuestion(1), or shows a message and
 * cancels.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Garvezo.WindowsCE;
namespace FormType03
{
	public class frmType03 : Form
	{
		private System.ComponentModel.Container Components;
		private Label txtQuestion;
		private ListBox lstChoices;

		private void InitializeComponent()
		{
			this.txtQuestion = new System.Windows.Forms.Label();
			this.lstChoices = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			//
			// txtQuestion
			//
			this.txtQuestion.Location = new System.Drawing.Point(5, 5);
			this.txtQuestion.Name = "txtQuestion";
			this.txtQuestion.Size = new System.Drawing.Size(225, 80);
			this.txtQuestion.TabIndex = 2;
			this.txtQuestion.Text = "Pergunta";
			//
			// lstChoices
			//
			this.lstChoices.Location = new System.Drawing.Point(5, 90);
			this.lstChoices.Name = "lstChoices";
			this.lstChoices.Size = new System.Drawing.Size(225, 186);
			this.lstChoices.TabIndex = 3;
			this.lstChoices.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType03_KeyDown);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			//
			// frmType03
			//
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.lstChoices);
			this.Controls.Add(this.txtQuestion);
			this.MinimizeBox = false;
			this.Name = "frmType03";
			this.Text = "frmType03";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType03_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmType03_Closing);
			this.Load += new System.EventHandler(this.frmType03_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Stores at most one response row, for the selected list index. An optional question with
		/// no selection, or a padded blank item picked, moves on without storing anything.
		/// </summary>
		private void frmType03_Closing(object sender, CancelEventArgs e)
		{
			if (IsValidAnswer())
			{
				// SelectedIndex is used directly as the RecId index, which works because each item
				// sits at Sequence - 1.
				if (Data.Units.Data.RegisterOk && lstChoices.SelectedIndex >= 0 && FormType03.Units.FormType03.RecId[lstChoices.SelectedIndex] != null)
				{
					Data.Units.Data.RResponses = Data.Units.Data.TResponses.NewRow();
					if (Data.Units.Data.RResponses != null)
					{
						Data.Units.Data.RResponses["Respondent"] = Data.Units.Data.Respondent;
						if (Data.Units.Data.RQuestions != null)
						{
							Data.Units.Data.RResponses["Question"] = Data.Units.Data.RQuestions["RecId"].ToString();
						}
						Data.Units.Data.RResponses["Choice"] = FormType03.Units.FormType03.RecId[lstChoices.SelectedIndex];
						Data.Units.Data.TResponses.Rows.Add(Data.Units.Data.RResponses);
					}
				}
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

		private void frmType03_Load(object sender, EventArgs e)
		{
			// Do nothing
		}

		/// <summary>
		/// Enter closes the form, which hands control to the Closing handler's validation.
		/// </summary>
		private void frmType03_KeyDown(object sender, KeyEventArgs e)
		{
			int key = (int)e.KeyCode;
			if (key == (int)Keys.Return)
			{
				Close();
			}
		}

		/// Clean up any resources being used.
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

		internal bool IsValidAnswer()
		{
			bool result = true;
			if (Data.Units.Data.RQuestions != null && Borland.Vcl.Units.SysUtils.StrToBoolDef(Data.Units.Data.RQuestions["Required"].ToString(), false, false))
			{
				// A required question only needs some index selected, so picking a blank padding
				// item also passes.
				result = lstChoices.SelectedIndex >= 0;
			}
			return result;
		}

		public frmType03()
		{
			InitializeComponent();
			txtQuestion.Text = "";
			lstChoices.SelectedIndex = -1;
			lstChoices.Items.Clear();
			// Clearing RecId stops ids from the previous question showing through at indices this
			// question leaves blank.
			System.Array.Clear(FormType03.Units.FormType03.RecId, 0, FormType03.Units.FormType03.RecId.Length);
			Data.Units.Data.QChoices = new DataRow[0];
			if (Data.Units.Data.RQuestions != null)
			{
				txtQuestion.Text = Data.Units.Data.RQuestions["Question"].ToString();
				try
				{
					Data.Units.Data.QChoices = Data.Units.Data.TChoices.Select("Question = " + Data.Units.Data.RQuestions["RecId"].ToString());
				}
				catch (Exception)
				{
				}
				int i = 0;
				int j = 0;
				// Pre-fills one blank item per choice so the assignments below can index by
				// Sequence in any order.
				for (i = 0, j = (Data.Units.Data.QChoices != null ? Data.Units.Data.QChoices.Length : 0) - 1; i <= j; i++)
				{
					lstChoices.Items.Add("");
				}
				for (i = 0, j = (Data.Units.Data.QChoices != null ? Data.Units.Data.QChoices.Length : 0) - 1; i <= j; i++)
				{
					Data.Units.Data.RChoices = Data.Units.Data.QChoices[i];
					if (Data.Units.Data.RChoices != null)
					{
						int n = Borland.Vcl.Units.SysUtils.StrToIntDef(Data.Units.Data.RChoices["Sequence"].ToString(), 0);
						try
						{
							// Grows the list when a Sequence exceeds its length: choices with
							// Sequence 1, 2 and 5 start with 3 blanks and gain 2 more, which
							// leaves items 3 and 4 blank with a null RecId.
							while (n > lstChoices.Items.Count)
							{
								lstChoices.Items.Add("");
							}
							// A Sequence of 0 or below, or one past the end of RecId, throws here,
							// and the catch skips that choice.
							FormType03.Units.FormType03.RecId[n - 1] = Data.Units.Data.RChoices["RecId"].ToString();
							lstChoices.Items[n - 1] = Data.Units.Data.RChoices["Choice"].ToString();
						}
						catch (Exception)
						{
						}
					}
				}
				// The title reads like "Q#4 of 12", built from the question's Sequence and the
				// total question count.
				Text = Borland.Vcl.Units.SysUtils.Format(Locale.Units.Locale.LANG("Q#%d de %d", "Q#%d of %d"), new object[] { Borland.Vcl.Units.SysUtils.StrToIntDef(Data.Units.Data.RQuestions["Sequence"].ToString(), 0), Data.Units.Data.TQuestions.Rows.Count });
			}
		}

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
