using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Garvezo.WindowsCE;
using About;
using Registration;
using ControlForm;

namespace MainForm
{
    using Data = Data.Units.Data;
    using Locale = Locale.Units.Locale;
    using NET = Tools.Units.Tools;
    using SysUtils = Borland.Vcl.Units.SysUtils;
    using ReplaceFlags = Borland.Vcl.TReplaceFlags;

    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container Components = null;

        /// <summary>
        /// Controls are created and placed by InitializeComponent; edtPassword masks typed
        /// characters with '*'.
        /// </summary>
        private System.Windows.Forms.MainMenu MainMenu;
        private System.Windows.Forms.MenuItem MenuAbout;
        private System.Windows.Forms.PictureBox Galvitix;
        private System.Windows.Forms.Label txtCopyright;
        private System.Windows.Forms.Label txtRegister;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Label txtUser;
        private System.Windows.Forms.Label txtPassword;
        private System.Windows.Forms.TextBox edtPassword;
        private System.Windows.Forms.Button btnEnter;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainMenu = new System.Windows.Forms.MainMenu();
            this.MenuAbout = new System.Windows.Forms.MenuItem();
            this.Galvitix = new System.Windows.Forms.PictureBox();
            this.txtCopyright = new System.Windows.Forms.Label();
            this.txtRegister = new System.Windows.Forms.Label();
            this.btnRegister = new System.Windows.Forms.Button();
            this.txtUser = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.Label();
            this.edtPassword = new System.Windows.Forms.TextBox();
            this.btnEnter = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // MainMenu
            //
            this.MainMenu.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] { this.MenuAbout } );
            //
            // MenuAbout
            //
            this.MenuAbout.Index = 0;
            this.MenuAbout.Text = "Sobre";
            this.MenuAbout.Click += new System.EventHandler( this.MenuAbout_Click );
            //
            // Galvitix
            //
            this.Galvitix.Location = new System.Drawing.Point( 5, 250 );
            this.Galvitix.Name = "Galvitix";
            this.Galvitix.Size = new System.Drawing.Size( 90, 12 );
            this.Galvitix.TabIndex = 0;
            this.Galvitix.TabStop = false;
            //
            // txtCopyright
            //
            this.txtCopyright.Location = new System.Drawing.Point( 100, 235 );
            this.txtCopyright.Name = "txtCopyright";
            this.txtCopyright.Size = new System.Drawing.Size( 130, 30 );
            this.txtCopyright.TabIndex = 1;
            this.txtCopyright.Text = "Copyright";
            this.txtCopyright.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // txtRegister
            //
            this.txtRegister.ForeColor = System.Drawing.Color.Firebrick;
            this.txtRegister.Location = new System.Drawing.Point( 5, 5 );
            this.txtRegister.Name = "txtRegister";
            this.txtRegister.Size = new System.Drawing.Size( 135, 23 );
            this.txtRegister.TabIndex = 2;
            this.txtRegister.Text = "« cópia não registrada »";
            this.txtRegister.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // btnRegister
            //
            this.btnRegister.Location = new System.Drawing.Point( 145, 5 );
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size( 85, 23 );
            this.btnRegister.TabIndex = 3;
            this.btnRegister.Text = "REGISTRAR";
            this.btnRegister.Click += new System.EventHandler( this.btnRegister_Click );
            //
            // txtUser
            //
            this.txtUser.Location = new System.Drawing.Point( 5, 50 );
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size( 225, 85 );
            this.txtUser.TabIndex = 4;
            this.txtUser.Text = "Usuário";
            this.txtUser.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // txtPassword
            //
            this.txtPassword.Location = new System.Drawing.Point( 5, 140 );
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size( 60, 23 );
            this.txtPassword.TabIndex = 5;
            this.txtPassword.Text = "Senha:";
            this.txtPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // edtPassword
            //
            this.edtPassword.Location = new System.Drawing.Point( 70, 140 );
            this.edtPassword.Name = "edtPassword";
            this.edtPassword.PasswordChar = '*';
            this.edtPassword.TabIndex = 6;
            this.edtPassword.Text = "Senha";
            //
            // btnEnter
            //
            this.btnEnter.Location = new System.Drawing.Point( 175, 140 );
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size( 55, 23 );
            this.btnEnter.TabIndex = 7;
            this.btnEnter.Text = "Entrar";
            this.btnEnter.Click += new System.EventHandler( this.btnEnter_Click );
            //
            // frmMain
            //
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.ClientSize = new System.Drawing.Size( 232, 266 );
            this.Controls.Add( this.btnEnter );
            this.Controls.Add( this.edtPassword );
            this.Controls.Add( this.txtPassword );
            this.Controls.Add( this.txtUser );
            this.Controls.Add( this.btnRegister );
            this.Controls.Add( this.txtRegister );
            this.Controls.Add( this.txtCopyright );
            this.Controls.Add( this.Galvitix );
            this.Menu = this.MainMenu;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.Text = "frmMain";
            this.Closing += new System.ComponentModel.CancelEventHandler( this.frmMain_Closing );
            this.Load += new System.EventHandler( this.frmMain_Load );
            this.ResumeLayout( false );
        }

        // -------------------------------------------------------------
        // Procedimento    : Dispose [protected]
        // Classe          : frmMain
        // Parametros      : Disposing is called by the framework.
        // Retorno         : -
        // Descri  o       : Clean up any resources being used
        // -------------------------------------------------------------
        protected override void Dispose( bool Disposing )
        {
            // Contained components are released only on an explicit dispose, not from a finalizer
            // call.
            if( Disposing )
            {
                if( Components != null )
                {
                    Components.Dispose();
                }
            }
            base.Dispose( Disposing );
        }

        // -------------------------------------------------------------
        // Procedimento     : RefreshView [internal]
        // Classe           : frmMain
        // Parametros       : 
        // Retorno          : -
        // Descri  o        : Aktualisiert die Anzeige
        // -------------------------------------------------------------
        internal void RefreshView()
        {
            //Rodape
            txtRegister.Visible = !(Data.RegisterOk);
            // The notice label and the register button are shown together, and only while
            // Data.RegisterOk is false.
            btnRegister.Visible = !(Data.RegisterOk);
        }

        public frmMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // Database settings       
            //
            Data.Logo = this.GetType().Assembly.GetManifestResourceStream("Galvitix.bmp");
            // The assembly name also becomes the form's caption below.
            Data.strProductName = Assembly.GetExecutingAssembly().GetName().Name.ToString();	
            // The literal "Version" prefix is what Load later replaces when the language is not
            // EN-US.
            Data.strProductVersion = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Data.strCopyright = "Copyright © 2011";
            // Directory of the first module, with a trailing separator added if missing, e.g.
            // "\Program Files\App" gives "\Program Files\App\".
            Data.strExecutablePath = SysUtils.IncludeTrailingPathDelimiter(
                Path.GetDirectoryName( Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName ) );

            //
            // Form Setting
            // 
            this.Text = Data.strProductName;

            // System
            this.txtUser.Text = "";
            // Empties the designer default "Senha" so the box starts blank.
            this.edtPassword.Clear();

            // Rodape
            this.txtCopyright.Text = Data.strProductVersion + "\r\n" + Data.strCopyright;  
        }

        /// <summary>
        /// Runs after the constructor, so Data.Logo is already set when the Bitmap is built from
        /// it.
        /// </summary>
        private void frmMain_Load(System.Object sender, System.EventArgs e)
        {
            //
            // Database open
            //
            Galvitix.Image = new Bitmap( Data.Logo ); 

            //
            // System
            //
            if( NET.IsNetConnected() )
            {
                // The first line of txtUser is filled only when a network connection is reported;
                // otherwise it stays empty.
                txtUser.Text = NET.strHostName + " @ " + NET.strHostIP + "";
            }

            // InitDatabase then OpenDatabase run before any authorization or operator record is
            // read below.
            Data.InitDatabase();
            Data.OpenDatabase();

            //
            // Language :-)
            //
            if( (Locale.Language ?? "").ToUpper() != "EN-US" )
            {
                Data.strProductVersion = SysUtils.StringReplace(
                    Data.strProductVersion, "Version", "Versão", ReplaceFlags.rfReplaceAll | ReplaceFlags.rfIgnoreCase );
                txtCopyright.Text = SysUtils.StringReplace(
                    txtCopyright.Text, "Version", "Versão", ReplaceFlags.rfReplaceAll | ReplaceFlags.rfIgnoreCase );
            }

            // Each caption is passed in its Portuguese and English forms.
            txtRegister.Text = Locale.LANG( "« cópia não registrada »", "« unregistered copy »" );
            btnRegister.Text = Locale.LANG( "REGISTRAR", "REGISTER" );

            txtPassword.Text = Locale.LANG( "Senha:", "Password:" );
            btnEnter.Text = Locale.LANG( "Entrar", "Enter" );

            //
            // Check Authorization
            //
            Data.RegisterOk = false;
            // RegisterOk is reset first, so a missing authorization record leaves the copy
            // unregistered.
            Data.OpenAuthorization();

            if( Data.RAuthorization != null )
            {
                try
                {
                    // Registered only if CheckAuthorization accepts the Register field and the
                    // Authorization field equals Data.mAuthorization; any exception while reading
                    // the fields counts as unregistered.
                    Data.RegisterOk = (Data.CheckAuthorization( Data.RAuthorization["Register"].ToString() )
                        && (Data.RAuthorization["Authorization"].ToString() == Data.mAuthorization));
                }
                catch( Exception )
                {
                    Data.RegisterOk = false;
                }
            }

            // Updates the register notice now that RegisterOk is final.
            RefreshView();

            //
            // OPERATOR
            //
            if( Data.ROperator != null )
            {
                // The operator's user name is added only when it differs from the host name.
                if( Data.ROperator["User"].ToString() != NET.strHostName )
                {
                    txtUser.Text += "\r\n" + Data.ROperator["User"].ToString();
                }
            
                txtUser.Text += "\r\n" + Data.ROperator["Location"].ToString(); 
                // With an operator record the password box gets focus; without one it is disabled
                // and btnEnter does nothing.
                edtPassword.Focus();
            }
            else
            {
                edtPassword.Enabled = false;
            }    
        }

        private void MenuAbout_Click(System.Object sender, System.EventArgs e)
        {
            // The dialog is disposed as soon as ShowDialog returns.
            using( frmAbout frmAbout = new frmAbout() )
            {
                frmAbout.ShowDialog();
            }
        }

        private void btnRegister_Click(System.Object sender, System.EventArgs e)
        {
            //Consulta sobre o registro
            using( frmRegistration frmRegistration = new frmRegistration() )
            {
                frmRegistration.ShowDialog();
            }

            // The registration dialog can change Data.RegisterOk, so the view is refreshed after
            // it closes.
            RefreshView();
        }

        private void btnEnter_Click(System.Object sender, System.EventArgs e)
        {
            if( Data.ROperator != null )
            {
                // Exact, case-sensitive comparison with the operator's Password field.
                if( edtPassword.Text == Data.ROperator["Password"].ToString() )
                {
                    // Next window...
                    using( frmControl frmControl = new frmControl() )
                    {
                        frmControl.ShowDialog();    
                    }
                }
                else
                {
                    // On a wrong password the form beeps and shows a message box, then stays open
                    // for another try.
                    Data.MsgCaption = Locale.GetMessage( 1 );  
                    Data.MsgText = Locale.LANG( "Senha incorreta!", "Incorrect password!" );

                    SysUtils.Beep();
                    MessageBox.Show( Data.MsgText, Data.MsgCaption );
                }
            }
        }

        private void frmMain_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Pairs with OpenDatabase in Load.
            Data.CloseDatabase();
        }
    }
}
