/*
 * Shows one survey question and saves the typed answer as a new row of the shared complements
 * table when the form closes. The constructor fills in the question, the label and the title from
 * Data.Units.Data.RQuestions. Pressing Enter in the answer box asks for confirmation before
 * closing, while Enter on the form closes it at once. On closing, a row is added only if the
 * trimmed answer is not empty and RegisterOk is set, so the state in Data.Units.Data must be ready
 * before the form is built and closed.
 */
using Borland.Delphi;
using Borland.Vcl;
using FormComplete;
using System;
using System.Timers;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Locale.Units;

namespace FormComplete
{
	// frmComplete
	[TUnitName("FormComplete")]
	public class frmComplete
		: Form
	{
		/// <summary>
		/// Runs the FormComplete unit's class constructor so the unit is set up before any form is
		/// created.
		/// </summary>
		static frmComplete()
		{
			TRuntimeHelpersHelper.RunClassConstructor(typeof(FormComplete.Units.FormComplete).TypeHandle);
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public class Meta
			: b
		{
			public static Meta Instance;

			public Meta()
			{
				FInstanceTypeHandle = typeof(FormComplete.frmComplete).TypeHandle;
			}
			static Meta()
			{
				Instance = new Meta(); TRuntimeHelpersHelper.RunClassConstructor(typeof(frmComplete).TypeHandle);
			}
		
			public virtual Object __n44d8890f883820620ec58307()
			{
				Object Result = new frmComplete();
				return Result;
			}
		} // Meta
		
		private System.ComponentModel.Container Components;
		#region Designer Generated Code
		/// <summary>
		/// Name, tab index and layout calls go through ControlHelper, whose shown bodies are empty,
		/// so only position, size, text and event wiring take effect here.
		/// </summary>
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
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtQuestion, 0);
			this.txtQuestion.Text = "Pergunta";
			// 
			// txtLabel
			// 
			this.txtLabel.Location = new System.Drawing.Point(5, 90);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.txtLabel, "txtLabel");
			this.txtLabel.Size = new System.Drawing.Size(225, 35);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtLabel, 1);
			this.txtLabel.Text = "Legenda";
			// 
			// edtAnswer
			// 
			this.edtAnswer.Location = new System.Drawing.Point(5, 130);
			this.edtAnswer.MaxLength = 250;
			this.edtAnswer.Multiline = true;
			Garvezo.WindowsCE.ControlHelper.set_Name(this.edtAnswer, "edtAnswer");
			this.edtAnswer.Size = new System.Drawing.Size(225, 125);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.edtAnswer, 2);
			this.edtAnswer.Text = "Resposta";
			this.edtAnswer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtAnswer_KeyDown);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(90, 260);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.btnClear, "btnClear");
			this.btnClear.Size = new System.Drawing.Size(60, 23);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.btnClear, 3);
			this.btnClear.Text = "Limpar";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// AutoScaleBaseSize
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.edtAnswer);
			this.Controls.Add(this.txtLabel);
			this.Controls.Add(this.txtQuestion);
			this.MinimizeBox = false;
			Garvezo.WindowsCE.ControlHelper.set_Name(this, "frmComplete");
			this.Text = "frmComplete";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmComplete_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmComplete_Closing);
			this.Load += new System.EventHandler(this.frmComplete_Load);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
		}
		#endregion
		
		public System.Drawing.Size AutoScaleBaseSize
		{
			get
			{
				var result_ = Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
				return result_;
			}
			set
			{
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}
		
		private Label txtQuestion;
		private Label txtLabel;
		private TextBox edtAnswer;
		private Button btnClear;
		
		private void frmComplete_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// IsValidAnswer trims edtAnswer.Text as a side effect. The close is never cancelled,
			// so an empty answer or an unset RegisterOk simply skips saving.
			if (IsValidAnswer() && Data.Units.Data.RegisterOk)
			{
				Data.Units.Data.RComplements = Data.Units.Data.TComplements.NewRow();
				if ((Data.Units.Data.RComplements != null))
				{
					Data.Units.Data.RComplements["Respondent"] = Data.Units.Data.Respondent;
					if ((Data.Units.Data.RQuestions != null))
					{
						// Without a current question row, the Question column keeps its default
						// value.
						Data.Units.Data.RComplements["Question"] = Data.Units.Data.RQuestions["RecId"].ToString();
					}
					
					Data.Units.Data.RComplements["Answer"] = this.edtAnswer.Text;
					Data.Units.Data.TComplements.Rows.Add(Data.Units.Data.RComplements);
				}
				
			}
			
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			this.edtAnswer.Text = "";
			this.edtAnswer.Focus();
		}

		private void frmComplete_Load(object sender, System.EventArgs e)
		{
			this.edtAnswer.Focus();
		}

		private void frmComplete_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// Keys.Enter
				case Keys.Enter:
					this.Close();
					break;
			} // switch
		}

		private void edtAnswer_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// Keys.Enter
				case Keys.Enter:
					// The No button is the default choice of the prompt, and the form closes only
					// when Yes is chosen.
					Data.Units.Data.MsgCaption = Locale.Units.Locale.GetMessage(2);
					Data.Units.Data.MsgText = Locale.Units.Locale.LANG("Você tem certeza!", "Are you sure!");
					Data.Units.Data.Resp = MessageBox.Show(Data.Units.Data.MsgText, Data.Units.Data.MsgCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
					if (Data.Units.Data.Resp == DialogResult.Yes)
					{
						this.Close();
					}
				break;
			} // switch
		}

		protected override void Dispose(bool Disposing)
		{
			if (((Disposing) && (Components != null)))
			{
				Components.Dispose();
			}
			
			base.Dispose(Disposing);
		}

		internal bool IsValidAnswer()
		{
			this.edtAnswer.Text = SysUtils.Trim(this.edtAnswer.Text);
			bool Result = (this.edtAnswer.Text != "");
			return Result;
		}
		public frmComplete()
			: base()
		{
			InitializeComponent();
			this.edtAnswer.Text = "";
			this.btnClear.Text = Locale.Units.Locale.LANG("Limpar", "Clear");
			if ((Data.Units.Data.RQuestions != null))
			{
				this.txtQuestion.Text = Data.Units.Data.RQuestions["Question"].ToString();
				this.txtLabel.Text = Data.Units.Data.RQuestions["Label"].ToString();
				// A Sequence value that fails to parse becomes 0. For example, Sequence "3" with
				// 10 question rows gives the English title Q#3 of 10.
				this.Text = SysUtils.Format(Locale.Units.Locale.LANG("Q#%d de %d", "Q#%d of %d"), new object[] {SysUtils.StrToIntDef(Data.Units.Data.RQuestions["Sequence"].ToString(), 0), Data.Units.Data.TQuestions.Rows.Count});
			}
			
		}
	} // frmComplete
} // namespace FormComplete
