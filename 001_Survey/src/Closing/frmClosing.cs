/*
 * Shows the end screen of an interview: the current survey's name and closing text, with a
 * localized end label under them. Pressing Enter closes the form.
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

namespace Closing {
    #region Interface

    [TUnitName("Closing")]
    public class frmClosing : System.Windows.Forms.Form {
        #region Class Declarations

        #region Instance Fields

        private System.ComponentModel.Container Components = null;
        private System.Windows.Forms.Label txtTitle = null;
        private System.Windows.Forms.Label txtClose = null;
        private System.Windows.Forms.Label txtEnd = null;

        #endregion Instance Fields

        #endregion Class Declarations
        #region Class Implementation
        /// <summary>
        /// InitializeComponent must run first because it creates the labels. The title and closing
        /// text are then cleared, so they stay blank rather than showing the designer placeholders
        /// when no survey row is loaded.
        /// </summary>
        public frmClosing() {
            InitializeComponent();
            this.Text = Data.Units.Data.strProductName;
            this.txtTitle.Text = "";
            this.txtClose.Text = "";
            this.txtEnd.Text = Locale.Units.Locale.LANG("FIM","THE END");
            if(Data.Units.Data.RSurveys != null) {
                this.txtTitle.Text = Data.Units.Data.RSurveys["Name"].ToString();
                this.txtClose.Text = Data.Units.Data.RSurveys["Closing"].ToString();
            }
        }

        /// <summary>
        /// Hides the Form property and routes it through the helper class. InitializeComponent sets
        /// it to (5,13) through this property.
        /// </summary>
        public new System.Drawing.Size AutoScaleBaseSize {
            get {
                return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
            }
            [param: In()]
            set {
                Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
            }
        }

        #endregion Class Implementation
        #region Private

        #region Event Handlers

        /// <summary>
        /// Enter is the only key that closes the form. The handler is wired to the form itself in
        /// InitializeComponent.
        /// </summary>
        private void frmClosing_KeyDown(System.Object sender,System.Windows.Forms.KeyEventArgs e) {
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
        /// Disposes the component container when disposing managed resources, then lets the base
        /// form release the rest.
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
        /// Stacks the title, closing and end labels vertically. Their texts are placeholders that
        /// the constructor overwrites.
        /// </summary>
        private void InitializeComponent() {
            this.txtTitle = new System.Windows.Forms.Label();
            this.txtClose = new System.Windows.Forms.Label();
            this.txtEnd = new System.Windows.Forms.Label();
            Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);

            //
            // txtTitle
            //
            this.txtTitle.Location = new System.Drawing.Point(5,5);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.txtTitle,"txtTitle");
            this.txtTitle.Size = new System.Drawing.Size(225,23);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtTitle,1);
            this.txtTitle.Text = "Titulo";
            //
            // txtClose
            //
            this.txtClose.Location = new System.Drawing.Point(5,35);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.txtClose,"txtClose");
            this.txtClose.Size = new System.Drawing.Size(225,215);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtClose,2);
            this.txtClose.Text = "Conclusao";
            //
            // txtEnd
            //
            this.txtEnd.Location = new System.Drawing.Point(5,255);
            Garvezo.WindowsCE.ControlHelper.set_Name(this.txtEnd,"txtEnd");
            this.txtEnd.Size = new System.Drawing.Size(225,23);
            Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtEnd,3);
            this.txtEnd.Text = "Fim";
            this.txtEnd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // frmClosing
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
            this.ClientSize = new System.Drawing.Size(232,286);
            this.Controls.Add(this.txtEnd);
            this.Controls.Add(this.txtClose);
            this.Controls.Add(this.txtTitle);
            this.MinimizeBox = false;
            Garvezo.WindowsCE.ControlHelper.set_Name(this,"frmClosing");
            this.Text = "frmClosing";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmClosing_KeyDown);
            Garvezo.WindowsCE.ControlHelper.ResumeLayout(this,false);

        }

        #endregion Designer Code

        #endregion Internal

    }

    #endregion Interface
}
