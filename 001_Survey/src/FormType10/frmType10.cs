/*
 * Asks a question whose answer is a clock time. The answer is picked as an hour from 0 to 23 and a
 * minute from 0 to 59, and each list begins with a blank entry that means no answer. When the form
 * closes, IsValidAnswer checks the input and stores the parsed time in the shared
 * FormType10.Units.FormType10.edtTime. The Closing handler reads that value to write an "hh:nn"
 * answer row and then moves to the next question. An invalid time cancels the close, so the same
 * question stays on screen. Enter in either list or on the form starts this close.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Delphi.Classes;
using Borland.Vcl.Units;

namespace FormType10 {
    #region Interface

    [TUnitName("FormType10")]
    public class frmType10 : System.Windows.Forms.Form {
        #region Class Declarationfs

        #region Instance Fields

        private System.ComponentModel.Container Components = null;
        private System.Windows.Forms.Label txtQuestion = null;
        private System.Windows.Forms.Label txtLabel = null;
        private System.Windows.Forms.Button btnClear = null;
        private System.Windows.Forms.Button btnNow = null;
        private System.Windows.Forms.ComboBox selHour = null;
        private System.Windows.Forms.ComboBox selMinute = null;

        #endregion Instance Fields

        #endregion Class Declarationfs
        #region Class Implementation

        #region Public

        #region Constructors Destructors

        public frmType10() {
            InitializeComponent();
            this.txtLabel.Text = Locale.Units.Locale.LANG("Informe um horário","Inform a clock time");
            this.selHour.Text = "";
            this.selHour.Items.Clear();
            // The leading blank item lets the answer be left empty.
            this.selHour.Items.Add((System.Convert.ToString(""))as System.Object);
            int iHour = 0;
            // Adds "0" through "23" without padding.
            do {
                this.selHour.Items.Add((System.Convert.ToString(iHour))as System.Object);
                iHour		        = iHour+1;
            }
            while (!(iHour == 24));this.selMinute.Text = "";
            this.selMinute.Items.Clear();
            this.selMinute.Items.Add((System.Convert.ToString(""))as System.Object);
            // iHour is reused as the counter for minutes, "0" through "59".
            iHour				= 0;
            do {
                this.selMinute.Items.Add((System.Convert.ToString(iHour))as System.Object);
                iHour		        = iHour+1;
            }
            while (!(iHour == 60));this.btnNow.Text = Locale.Units.Locale.LANG("Agora","Now");
            this.btnClear.Text = Locale.Units.Locale.LANG("Limpar","Clear");
            if(Data.Units.Data.RQuestions != null) {
                this.txtQuestion.Text = Data.Units.Data.RQuestions["Question"].ToString();
                // For example, Sequence 3 among 12 questions gives "Q#3 of 12" in the caption. A
                // non-numeric Sequence shows 0.
                this.Text = SysUtils.Format(Locale.Units.Locale.LANG("Q#%d de %d","Q#%d of %d"),new System.Object[] {((System.Object)(SysUtils.StrToIntDef(Data.Units.Data.RQuestions["Sequence"].ToString(),0))as System.Object),((System.Object)(Data.Units.Data.TQuestions.Rows.Count)as System.Object)});
            }
        }

        #endregion Constructors Destructors

        public new System.Drawing.Size AutoScaleBaseSize {
            get {
                return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
            }
            [param: In()]
            set {
                Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
            }
        }

        #endregion Public

        #region Internal

        /// <summary>
        /// A required question fails if either list is blank. Whenever at least one list has text,
        /// TryEncodeTime decides the result and overwrites the required check. A blank or
        /// non-numeric part becomes -1, which casts to 65535 and is rejected. For example, hour "9"
        /// with a blank minute fails even when the question is optional, while both blank on an
        /// optional question passes with no answer.
        /// </summary>
        internal bool IsValidAnswer() {
            bool result;
            result = true;
            if(Data.Units.Data.RQuestions != null && SysUtils.StrToBoolDef(Data.Units.Data.RQuestions["Required"].ToString(),false,false)) {
                bool blnEmpty;
                if(((System.Object)(this.selHour.Text)as System.IComparable).CompareTo((System.Object)(""))==0||((System.Object)(this.selMinute.Text)as System.IComparable).CompareTo((System.Object)(""))==0) {
                    blnEmpty        = true;
                }
                else {
                    blnEmpty        = false;
                }
                result		        = !blnEmpty;
            }
            if(((System.Object)(this.selHour.Text)as System.IComparable).CompareTo((System.Object)(""))!=0||((System.Object)(this.selMinute.Text)as System.IComparable).CompareTo((System.Object)(""))!=0) {
                // On success, this writes the shared edtTime that frmType10_Closing reads, so it
                // must run before the answer is recorded.
                result		        = SysUtils.TryEncodeTime((ushort)SysUtils.StrToIntDef(this.selHour.Text,-1),(ushort)SysUtils.StrToIntDef(this.selMinute.Text,-1),(ushort)0,(ushort)0,out FormType10.Units.FormType10.edtTime);
            }
            return result;
        }

        #endregion Internal

        #region Private

        #region Event Handlers

        /// <summary>
        /// Replaces the designer placeholder texts with empty selections.
        /// </summary>
        private void frmType10_Load(System.Object sender,System.EventArgs e) {
            this.btnClear_Click(sender,e);
        }

        /// <summary>
        /// Fills both lists from the current time, without leading zeros, so the texts match the
        /// list items; for example, "9" and "5".
        /// </summary>
        private void btnNow_Click(System.Object sender,System.EventArgs e) {
            int iHour;
            int iMinute;
            // Now is read once, so the hour and the minute come from the same moment.
            TDateTime now		= TDateTime.Now();
            iHour				= Tools.Units.Tools.HourOf(now);
            this.selHour.Text	= System.Convert.ToString(iHour);
            iMinute				= Tools.Units.Tools.MinuteOf(now);
            this.selMinute.Text	= System.Convert.ToString(iMinute);
            this.selHour.Focus();
        }

        /// <summary>
        /// On a valid answer, a response row is appended only when RegisterOk is set. The row's
        /// Answer is left unset when both lists are blank. MoveQuestion(1) runs either way, which
        /// advances the question loop in frmControl. An invalid answer shows a message and sets
        /// e.Cancel, which keeps the form open on the same question.
        /// </summary>
        private void frmType10_Closing(System.Object sender,System.ComponentModel.CancelEventArgs e) {
            TDateTime edtTime;
            string strValue = null;
            if(this.IsValidAnswer()) {
                if(Data.Units.Data.RegisterOk) {
                    Data.Units.Data.RResponses		    = Data.Units.Data.TResponses.NewRow();
                    if(Data.Units.Data.RResponses != null) {
                        Data.Units.Data.RResponses["Respondent"]	= Data.Units.Data.Respondent;
                        if(Data.Units.Data.RQuestions != null) {
                            Data.Units.Data.RResponses["Question"]	= Data.Units.Data.RQuestions["RecId"].ToString();
                        }
                        if(((System.Object)(this.selHour.Text)as System.IComparable).CompareTo((System.Object)(""))!=0||((System.Object)(this.selMinute.Text)as System.IComparable).CompareTo((System.Object)(""))!=0) {
                            edtTime             = FormType10.Units.FormType10.edtTime;
                            // "hh:nn" pads both parts to two digits; for example, 9 and 5 give
                            // "09:05".
                            SysUtils.DateTimeToString(ref strValue,"hh:nn",edtTime);
                            Data.Units.Data.RResponses["Answer"]	= strValue;
                        }
                        // The row is added only after all of its fields are set.
                        Data.Units.Data.TResponses.Rows.Add(Data.Units.Data.RResponses);
                    }
                }
                Data.Units.Data.MoveQuestion(1);
            }
            else {
                Data.Units.Data.MsgCaption 	= Locale.Units.Locale.GetMessage(1);
                Data.Units.Data.MsgText		= Locale.Units.Locale.LANG("Informe uma hora válida!","Inform a valid time!");
                System.Windows.Forms.MessageBox.Show(Data.Units.Data.MsgText,Data.Units.Data.MsgCaption);

                e.Cancel		        = true;
            }
        }

        private void btnClear_Click(System.Object sender,System.EventArgs e) {
            this.selHour.Text		= "";
            this.selMinute.Text		= "";
        }

        /// <summary>
        /// Enter closes the form, which runs frmType10_Closing for validation. The handler is wired
        /// on both lists and on the form, so it works while a list has focus.
        /// </summary>
        private void frmType10_KeyDown(System.Object sender,System.Windows.Forms.KeyEventArgs e) {
            System.Windows.Forms.Keys intKey;
            intKey	= e.KeyCode;
            if(intKey==System.Windows.Forms.Keys.Enter) {
                this.Close();
            }
        }

        #endregion Event Handlers

        #endregion Private

        #region Protected

        /// <summary>
        /// Disposes the component container when disposing managed resources, then calls the base
        /// form.
        /// </summary>
        protected override void Dispose(bool Disposing) {
            if(Disposing) {
                if (Components != null) {
                    Components.Dispose();
                }
            }
            base.Dispose(Disposing);
        }
        #endregion Protected

        #region Internal

        #region Designer Code

        /// <summary>
        /// The list placeholder texts set here are cleared on Load. KeyDown, Closing and Load are
        /// all wired here, so the validation and the Enter key depend on this method running in the
        /// constructor.
        /// </summary>
        private void InitializeComponent() {
            this.txtQuestion = new System.Windows.Forms.Label();
            this.txtLabel = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnNow = new System.Windows.Forms.Button();
            this.selHour = new System.Windows.Forms.ComboBox();
            this.selMinute = new System.Windows.Forms.ComboBox();
            Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);

            //
            // txtQuestion
            //
            this.txtQuestion.Location = new System.Drawing.Point(5,5);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.txtQuestion,"txtQuestion");
            this.txtQuestion.Size = new System.Drawing.Size(225,80);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtQuestion,2);
            this.txtQuestion.Text = "Pergunta";
            //
            // txtLabel
            //
            this.txtLabel.Location = new System.Drawing.Point(5,90);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.txtLabel,"txtLabel");
            this.txtLabel.Size = new System.Drawing.Size(225,15);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtLabel,6);
            this.txtLabel.Text = "Legenda";
            //
            // btnClear
            //
            this.btnClear.Location = new System.Drawing.Point(125,260);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.btnClear,"btnClear");
            this.btnClear.Size = new System.Drawing.Size(60,23);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.btnClear,8);
            this.btnClear.Text = "Limpar";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            //
            // btnNow
            //
            this.btnNow.Location = new System.Drawing.Point(55,260);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.btnNow,"btnNow");
            this.btnNow.Size = new System.Drawing.Size(60,23);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.btnNow,9);
            this.btnNow.Text = "Agora";
            this.btnNow.Click += new System.EventHandler(this.btnNow_Click);
            //
            // selHour
            //
            this.selHour.Location = new System.Drawing.Point(5,110);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.selHour,"selHour");
            this.selHour.Size = new System.Drawing.Size(50,21);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.selHour,12);
            this.selHour.Text = "selHour";
            this.selHour.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType10_KeyDown);
            //
            // selMinute
            //
            this.selMinute.Location = new System.Drawing.Point(60,110);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.selMinute,"selMinute");
            this.selMinute.Size = new System.Drawing.Size(50,21);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.selMinute,13);
            this.selMinute.Text = "selMinute";
            this.selMinute.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType10_KeyDown);
            //
            // frmType10
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
            this.ClientSize = new System.Drawing.Size(232,286);
            this.Controls.Add(this.selMinute);
            this.Controls.Add(this.selHour);
            this.Controls.Add(this.btnNow);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtLabel);
            this.Controls.Add(this.txtQuestion);
            this.MinimizeBox = false;
            Garvezo.WindowsCE.ControlHelper.set_Name(this,"frmType10");
            this.Text = "frmType10";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmType10_KeyDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmType10_Closing);
            this.Load += new System.EventHandler(this.frmType10_Load);
            Garvezo.WindowsCE.ControlHelper.ResumeLayout(this,false);

        }

        #endregion Designer Code

        #endregion Internal

        #endregion Class Implementation
    }

    #endregion Interface
}
