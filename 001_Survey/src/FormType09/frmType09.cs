/*
 * Shows one survey question whose answer is a date, entered through a day list, a month list and a
 * year box, and stores it when the form closes. Load clears the three fields, and the Today button
 * fills them from the current date. Pressing Enter closes the form. The Closing handler then runs
 * IsValidAnswer, which also parses the date into the shared edtDate field. If the answer is valid,
 * a response row may be added and the survey moves to the next question; otherwise the close is
 * cancelled.
 */
namespace FormType09
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Borland.Delphi;
	using Borland.Vcl.Units;
	
	[Borland.Delphi.TUnitName("FormType09")]
	public class frmType09 : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container Components;
		private System.Windows.Forms.Label txtQuestion;
		private System.Windows.Forms.Label txtLabel;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnToday;
		private System.Windows.Forms.NumericUpDown edtYear;
		private System.Windows.Forms.ComboBox selDay;
		private System.Windows.Forms.ComboBox selMonth;
		
		private void  InitializeComponent()
		{
			this.txtQuestion = new System.Windows.Forms.Label();
			this.txtLabel = new System.Windows.Forms.Label();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnToday = new System.Windows.Forms.Button();
			this.edtYear = new System.Windows.Forms.NumericUpDown();
			this.selDay = new System.Windows.Forms.ComboBox();
			this.selMonth = new System.Windows.Forms.ComboBox();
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
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtLabel, 5);
			this.txtLabel.Text = "Legenda";
			//
			// btnClear
			//
			this.btnClear.Location = new System.Drawing.Point(125, 260);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.btnClear, "btnClear");
			this.btnClear.Size = new System.Drawing.Size(60, 23);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.btnClear, 7);
			this.btnClear.Text = "Limpar";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			//
			// btnToday
			//
			this.btnToday.Location = new System.Drawing.Point(55, 260);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.btnToday, "btnToday");
			this.btnToday.Size = new System.Drawing.Size(60, 23);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.btnToday, 8);
			this.btnToday.Text = "Hoje";
			this.btnToday.Click += new System.EventHandler(this.btnToday_Click);
			//
			// edtYear
			//
			this.edtYear.Location = new System.Drawing.Point(115, 110);
			this.edtYear.Maximum = new System.Decimal(new int[] {
			2100,
			0,
			0,
			0});
			Garvezo.WindowsCE.ControlHelper.set_Name(this.edtYear, "edtYear");
			this.edtYear.Size = new System.Drawing.Size(65, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.edtYear, 11);
			this.edtYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType09_KeyDown);
			//
			// selDay
			//
			this.selDay.Location = new System.Drawing.Point(5, 110);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.selDay, "selDay");
			this.selDay.Size = new System.Drawing.Size(50, 21);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.selDay, 12);
			this.selDay.Text = "selDay";
			this.selDay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType09_KeyDown);
			//
			// selMonth
			//
			this.selMonth.Location = new System.Drawing.Point(60, 110);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.selMonth, "selMonth");
			this.selMonth.Size = new System.Drawing.Size(50, 21);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.selMonth, 13);
			this.selMonth.Text = "selMonth";
			this.selMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType09_KeyDown);
			//
			// frmType09
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.selMonth);
			this.Controls.Add(this.selDay);
			this.Controls.Add(this.edtYear);
			this.Controls.Add(this.btnToday);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.txtLabel);
			this.Controls.Add(this.txtQuestion);
			this.MinimizeBox = false;
			Garvezo.WindowsCE.ControlHelper.set_Name(this, "frmType09");
			this.Text = "frmType09";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType09_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmType09_Closing);
			this.Load += new System.EventHandler(this.frmType09_Load);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
		}
		
		/// <summary>
		/// Reuses the Clear handler so each showing of the form starts with blank fields, whatever
		/// the constructor set.
		/// </summary>
		private void  frmType09_Load(Object sender, System.EventArgs e)
		{
			btnClear_Click(sender, e);
		}
		
		private void  btnToday_Click(Object sender, System.EventArgs e)
		{
			TDateTime now = TDateTime.Now();
			this.selDay.Text = Convert.ToString(Tools.Units.Tools.DayOf(now));
			// The month list has a blank entry at index 0, so the selected index equals the month
			// number, for example index 3 for March.
			this.selMonth.SelectedIndex = (int) Tools.Units.Tools.MonthOf(now);
			this.edtYear.Text = Convert.ToString(Tools.Units.Tools.YearOf(now));
			this.selDay.Focus();
		}
		
		/// <summary>
		/// IsValidAnswer must run before the answer is written, because it is the step that fills
		/// edtDate with the parsed date.
		/// </summary>
		private void  frmType09_Closing(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (IsValidAnswer())
			{
				// Register answer
				if (Data.Units.Data.RegisterOk)
				{
					Data.Units.Data.RResponses = Data.Units.Data.TResponses.NewRow();
					if (Data.Units.Data.RResponses != null)
					{
						Data.Units.Data.RResponses["Respondent"] = Data.Units.Data.Respondent;
						if (Data.Units.Data.RQuestions != null) Data.Units.Data.RResponses["Question"] = ((object) Data.Units.Data.RQuestions["RecId"]).ToString();
						// The Answer column is set only when at least one date field is filled, so
						// an optional question left blank still adds a row, just without an
						// answer.
						if (!((System.String.Compare(this.selDay.Text, "") == 0) && (System.String.Compare(this.selMonth.Text, "") == 0) && (System.String.Compare(this.edtYear.Text, "") == 0)))
						{
							string Answer = null;
							SysUtils.DateTimeToString(ref Answer, "yyyy-mm-dd", FormType09.Units.FormType09.edtDate);
							Data.Units.Data.RResponses["Answer"] = Answer;
						}
						Data.Units.Data.TResponses.Rows.Add(Data.Units.Data.RResponses);
					}
				}
				// Move to next question
				Data.Units.Data.MoveQuestion(1);
			}
			else
			{
				Data.Units.Data.MsgCaption = Locale.Units.Locale.GetMessage(1);
				Data.Units.Data.MsgText = Locale.Units.Locale.LANG("Informe uma data válida!", "Inform a valid date!");
				System.Windows.Forms.MessageBox.Show(Data.Units.Data.MsgText, Data.Units.Data.MsgCaption);
				// Cancelling keeps the form open, so the user stays on this question until the
				// date is valid.
				e.Cancel = true;
			}
		}
		
		private void  btnClear_Click(Object sender, System.EventArgs e)
		{
			this.selDay.Text = "";
			this.selMonth.Text = "";
			this.edtYear.Text = "";
		}
		
		/// <summary>
		/// This handler is wired to the form and to all three inputs, so Enter in any of them
		/// closes the form and starts validation.
		/// </summary>
		private void  frmType09_KeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Exit on 'Enter'
			if ((e.KeyCode == Keys.Enter))
			{
				Close();
			}
		}
		
		protected override void  Dispose(bool Disposing)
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
		/// Returns false when a required question has an empty field. Whenever any field is filled,
		/// the result comes from date parsing alone and replaces the required check.
		/// </summary>
		internal bool  IsValidAnswer()
		{
			bool Result = true;
			// Check if answer is required
			if (Data.Units.Data.RQuestions != null)
			{
				if (SysUtils.StrToBoolDef(((object) Data.Units.Data.RQuestions["Required"]).ToString(), false, false))
				{
					Result = !(System.String.Compare(this.selDay.Text, "") == 0 || System.String.Compare(this.selMonth.Text, "") == 0 || System.String.Compare(this.edtYear.Text, "") == 0);
				}
			}
			// Check if it is a valid date
			if (!((System.String.Compare(this.selDay.Text, "") == 0) && (System.String.Compare(this.selMonth.Text, "") == 0) && (System.String.Compare(this.edtYear.Text, "") == 0)))
			{
				// An empty or non-numeric day or year falls back to -1, which casts to 65535 as
				// ushort and so fails to encode. Parsing also rejects impossible dates, such as
				// day 31 with index 2 (February).
				Result = SysUtils.TryEncodeDate((ushort) SysUtils.StrToIntDef(this.edtYear.Text, - 1), (ushort) this.selMonth.SelectedIndex, (ushort) SysUtils.StrToIntDef(this.selDay.Text, - 1), out FormType09.Units.FormType09.edtDate);
			}
			return Result;
		}
		
		public frmType09()
		{
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			this.txtLabel.Text = Locale.Units.Locale.LANG("Informe uma data", "Inform a date");
			this.selDay.Text = "";
			this.selDay.Items.Clear();
			// The blank first entry lets the user clear the day, and it puts day n at index n.
			this.selDay.Items.Add("");
			
			int n = 1;
			
			do 
			{
				this.selDay.Items.Add(Convert.ToString(n));
				n++;
			}
			while (n != 32);
			
			this.selMonth.Text = "";
			this.selMonth.Items.Clear();
			this.selMonth.Items.Add("");
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Jan", "Jan"));
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Fev", "Feb"));
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Mar", "Mar"));
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Abr", "Apr"));
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Mai", "May"));
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Jun", "Jun"));
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Jul", "Jul"));
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Ago", "Aug"));
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Set", "Sep"));
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Out", "Oct"));
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Nov", "Nov"));
			this.selMonth.Items.Add(Locale.Units.Locale.LANG("Dez", "Dec"));
			this.edtYear.Text = "";
			this.btnToday.Text = Locale.Units.Locale.LANG("Hoje", "Today");
			this.btnClear.Text = Locale.Units.Locale.LANG("Limpar", "Clear");
			if (Data.Units.Data.RQuestions != null)
			{
				this.txtQuestion.Text = ((object) Data.Units.Data.RQuestions["Question"]).ToString();
				// The title shows the question's Sequence, or 0 if that value is not numeric, out
				// of the total question rows. For example, Sequence 3 of 10 rows gives "Q#3 of
				// 10".
				this.Text = SysUtils.Format(Locale.Units.Locale.LANG("Q#%d de %d", "Q#%d of %d"), new System.Object[]{SysUtils.StrToIntDef(((object) Data.Units.Data.RQuestions["Sequence"]).ToString(), 0), Data.Units.Data.TQuestions.Rows.Count});
			}
		}
		
		/// <summary>
		/// Reads and writes the scaling size through a helper, not through a base-class property.
		/// </summary>
		public System.Drawing.Size AutoScaleBaseSize
		{
			get
			{
				return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
			}
			
			[param: System.Runtime.InteropServices.In]
			set
			{
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			}
			
		}
		/// <summary>
		/// Runs the static initialisation of the unit that holds edtDate before this form type is
		/// first used.
		/// </summary>
		static frmType09()
		{
			Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(FormType09.Units.FormType09).TypeHandle);
		}
	}
}
