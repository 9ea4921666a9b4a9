/*
 * Start screen for a survey session. It shows the survey title and introduction, plus the
 * respondent count against the operator's target, and runs one whole interview each time Start is
 * pressed. RefreshView computes iRecs and iTarget into the shared ControlForm.Units.ControlForm
 * state, and btnStart_Click reads them. RefreshView runs on Load and again after every interview,
 * so the next Start sees the new count. An interview opens one modal question form after another,
 * chosen by Data.FTNum. It then saves the responses and shows the closing form.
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

namespace ControlForm {
    #region Interface

    [TUnitName("ControlForm")]
    public class frmControl : System.Windows.Forms.Form {
        #region Class Declarations

        #region Instance Fields

        private System.ComponentModel.Container Components = null;
        private System.Windows.Forms.Label txtTitle = null;
        private System.Windows.Forms.Label txtIntro = null;
        private System.Windows.Forms.Label txtTarget = null;
        private System.Windows.Forms.Button btnClose = null;
        private System.Windows.Forms.Button btnStart = null;

        #endregion Instance Fields

        #endregion Class Declarations
        #region Class Implementation

        #region Public

        #region Constructors Destructors

        /// <summary>
        /// Title and introduction are cleared here and filled by RefreshView when the form loads.
        /// The target label is only a prefix until then.
        /// </summary>
        public frmControl() {
            InitializeComponent();
            this.Text = Data.Units.Data.strProductName;
            this.txtTitle.Text = "";
            this.txtIntro.Text = "";
            this.txtTarget.Text = Locale.Units.Locale.LANG("Meta: ","Target: ");
            this.btnClose.Text = Locale.Units.Locale.LANG("Fechar","Close");
            this.btnStart.Text = Locale.Units.Locale.LANG("Iniciar","Start");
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

        #region Private

        #region Event Handlers

        /// <summary>
        /// Loads the survey texts and the target counts before the form is first shown.
        /// </summary>
        private void frmControl_Load(System.Object sender,System.EventArgs e) {
            this.RefreshView();
        }

        private void btnClose_Click(System.Object sender,System.EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Only one interview runs per click. Every branch that shows a form also disposes and
        /// frees it before moving on.
        /// </summary>
        private void btnStart_Click(System.Object sender,System.EventArgs e) {
            System.Windows.Forms.Form TestForm = null;
            // The question is asked only when a target exists and has been reached. For example,
            // with iTarget 10 and iRecs 10 the operator is asked, and No (Button2) is the default.
            // A target of 0 means no limit and goes straight to Yes.
            if(ControlForm.Units.ControlForm.iTarget>0&&ControlForm.Units.ControlForm.iRecs>=ControlForm.Units.ControlForm.iTarget) {
                Data.Units.Data.MsgCaption	= Locale.Units.Locale.GetMessage(1);
                Data.Units.Data.MsgText		= Locale.Units.Locale.LANG("Objetivo cumprido. Continuar?","Target accomplished. Continue?");
                SysUtils.Beep();
                Data.Units.Data.Resp			= System.Windows.Forms.MessageBox.Show(Data.Units.Data.MsgText,Data.Units.Data.MsgCaption,System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button2);
            }
            else {
                Data.Units.Data.Resp				= System.Windows.Forms.DialogResult.Yes;
            }
            if(Data.Units.Data.Resp == System.Windows.Forms.DialogResult.Yes) {
                // iRecs is the highest respondent number recorded so far, so the new respondent
                // gets the next one. For example, 7 gives 8.
                Data.Units.Data.Respondent			= ControlForm.Units.ControlForm.iRecs+1;
                // Resetting the sequence number and the current question before MoveQuestion(1)
                // makes the interview start from the first question, with nothing of the last one.
                Data.Units.Data.QSeqNum			= 0;
                Data.Units.Data.RQuestions		= null;
                // Whether a first question exists is read from fFound right after this move.
                Data.Units.Data.MoveQuestion(1);
                if(Data.Units.Data.fFound) {
                    this.Text						= Locale.Units.Locale.LANG("Carregando...","Loading...");
                    // Each pass shows the form type given by FTNum. A value outside 1 to 10 ends
                    // the interview. frmType10's Closing handler calls MoveQuestion(1) before it
                    // closes, and that is how the loop advances to the next question.
                    while(Data.Units.Data.FTNum>=1 && Data.Units.Data.FTNum<=10) {
                        switch(Data.Units.Data.FTNum) {
                            case 1:
                                TestForm	= new FormType01.frmType01();
                                break;
                            case 2:
                                TestForm	= new FormType02.frmType02();
                                break;
                            case 3:
                                TestForm	= new FormType03.frmType03();
                                break;
                            case 4:
                                TestForm	= new FormType04.frmType04();
                                break;
                            case 5:
                                TestForm	= new FormType05.frmType05();
                                break;
                            case 6:
                                TestForm	= new FormType06.frmType06();
                                break;
                            case 7:
                                TestForm	= new FormType07.frmType07();
                                break;
                            case 8:
                                TestForm	= new FormType08.frmType08();
                                break;
                            case 9:
                                TestForm	= new FormType09.frmType09();
                                break;
                            case 10:
                                TestForm	= new FormType10.frmType10();
                                break;
                        }
                        // ShowDialog blocks until the question form closes, so its Closing handler
                        // has already recorded the answer when control returns here.
                        TestForm.ShowDialog();
                        TestForm.Dispose();
                        TObjectHelper.Free(TestForm);
                    }
                    // Responses are written only when RegisterOk is set; otherwise the operator is
                    // warned that nothing was saved. The closing form is shown in both cases.
                    if(Data.Units.Data.RegisterOk) {
                        Data.Units.Data.SaveResponses();
                        Data.Units.Data.SaveComplements();
                    }
                    else {
                        Data.Units.Data.MsgCaption	= Locale.Units.Locale.GetMessage(1);
                        Data.Units.Data.MsgText		= Locale.Units.Locale.LANG("Cópia não registrada. Respostas não gravadas!","Unregistered copy. Responses not saved!");
                        System.Windows.Forms.MessageBox.Show(Data.Units.Data.MsgText,Data.Units.Data.MsgCaption);
                    }
                    TestForm 				= new global::Closing.frmClosing();
                    TestForm.ShowDialog();
                    TestForm.Dispose();
                    TObjectHelper.Free(TestForm);
                    // Restores the caption that was changed to the loading text above.
                    this.Text			= Data.Units.Data.strProductName;
                }
                else {
                    Data.Units.Data.MsgCaption	= Locale.Units.Locale.GetMessage(1);
                    Data.Units.Data.MsgText		= Locale.Units.Locale.LANG("Nenhuma pergunta encontrada!","No question found!");
                    System.Windows.Forms.MessageBox.Show(Data.Units.Data.MsgText,Data.Units.Data.MsgCaption);
                }
                // Recomputes the counts, so the target label and the next Start include this
                // respondent.
                this.RefreshView();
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
        /// <summary>
        /// Both numbers default to 0 when their source is missing or not numeric. If there is no
        /// operator row, the target is 0. On an empty TResponses table, Compute returns DBNull,
        /// whose text is empty, so iRecs becomes 0. For example, respondents 1 to 3 with a target
        /// of 10 show "3 / 10" after the prefix.
        /// </summary>
        internal void RefreshView() {
            if(Data.Units.Data.RSurveys != null) {
                this.txtTitle.Text				= Data.Units.Data.RSurveys["Name"].ToString();
                this.txtIntro.Text				= Data.Units.Data.RSurveys["Introduction"].ToString();
            }
            if(Data.Units.Data.ROperator != null) {
                ControlForm.Units.ControlForm.iTarget			= SysUtils.StrToIntDef(Data.Units.Data.ROperator["Target"].ToString(),0);
            }
            else {
                ControlForm.Units.ControlForm.iTarget			= 0;
            }
            ControlForm.Units.ControlForm.iRecs				= SysUtils.StrToIntDef((Data.Units.Data.TResponses.Compute("MAX(Respondent)","")).ToString(),0);
            this.txtTarget.Text				= Locale.Units.Locale.LANG("Meta: ","Target: ")+SysUtils.Format("%d / %d",new System.Object[] {((System.Object)(ControlForm.Units.ControlForm.iRecs)as System.Object),((System.Object)(ControlForm.Units.ControlForm.iTarget)as System.Object)});
        }

        #region Designer Code

        /// <summary>
        /// Places Close at the left and Start at the right under the labels. Load is wired here, so
        /// RefreshView runs only once the form is loading.
        /// </summary>
        private void InitializeComponent() {
            this.txtTitle = new System.Windows.Forms.Label();
            this.txtIntro = new System.Windows.Forms.Label();
            this.txtTarget = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);

            //
            // txtTitle
            //
            this.txtTitle.Location = new System.Drawing.Point(5,5);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.txtTitle,"txtTitle");
            this.txtTitle.Size = new System.Drawing.Size(225,23);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtTitle,0);
            this.txtTitle.Text = "Titulo";
            //
            // txtIntro
            //
            this.txtIntro.Location = new System.Drawing.Point(5,35);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.txtIntro,"txtIntro");
            this.txtIntro.Size = new System.Drawing.Size(225,180);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtIntro,1);
            this.txtIntro.Text = "Intro";
            //
            // txtTarget
            //
            this.txtTarget.Location = new System.Drawing.Point(5,225);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.txtTarget,"txtTarget");
            this.txtTarget.Size = new System.Drawing.Size(225,23);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtTarget,2);
            this.txtTarget.Text = "Objetivo";
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(5,260);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.btnClose,"btnClose");
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.btnClose,3);
            this.btnClose.Text = "Fechar";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // btnStart
            //
            this.btnStart.Location = new System.Drawing.Point(155,260);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.btnStart,"btnStart");
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.btnStart,4);
            this.btnStart.Text = "Iniciar";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            //
            // frmControl
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
            this.ClientSize = new System.Drawing.Size(232,286);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtTarget);
            this.Controls.Add(this.txtIntro);
            this.Controls.Add(this.txtTitle);
            this.MinimizeBox = false;
            Garvezo.WindowsCE.ControlHelper.set_Name(this,"frmControl");
            this.Text = "frmControl";
            this.Load += new System.EventHandler(this.frmControl_Load);
            Garvezo.WindowsCE.ControlHelper.ResumeLayout(this,false);

        }

        #endregion Designer Code

        #endregion Internal

        #endregion Class Implementation
    }

    #endregion Interface
}
