/*
 * The licensing form lets the user type a key code and shows the registered details. The shared
 * Data.Units.Data.RegisterOk flag decides which of the two views RefreshView displays. Every
 * attempt to close the form goes through frmRegistration_Closing, which checks the key. A valid
 * key shows its details and asks for confirmation: Yes saves the record, No keeps the form open.
 * An invalid key lets the form close with nothing changed.
 */
namespace Registration
{
	using Borland.Delphi;
	using Garvezo.WindowsCE;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	[TUnitName("Registration")]
	public class frmRegistration : Form
	{
		private Container Components = null;
		private Label txtLabel = null;
		private TextBox edtKeyCode = null;
		private Label lblSoftware = null;
		private Label edtSoftware = null;
		private Label lblAuthorization = null;
		private Label edtAuthorization = null;
		private Label lblRegister = null;
		private Label edtRegister = null;
		private MainMenu MainMenu = null;
		private MenuItem MenuAbout = null;
		
		private void InitializeComponent()
		{
			this.txtLabel = new System.Windows.Forms.Label();
			this.edtKeyCode = new System.Windows.Forms.TextBox();
			this.lblSoftware = new System.Windows.Forms.Label();
			this.edtSoftware = new System.Windows.Forms.Label();
			this.lblAuthorization = new System.Windows.Forms.Label();
			this.edtAuthorization = new System.Windows.Forms.Label();
			this.lblRegister = new System.Windows.Forms.Label();
			this.edtRegister = new System.Windows.Forms.Label();
			this.MainMenu = new MainMenu();
			this.MenuAbout = new MenuItem();
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
			// 
			// txtLabel
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.txtLabel, "txtLabel");
			this.txtLabel.Location = new System.Drawing.Point(10, 10);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtLabel, 0);
			this.txtLabel.Text = "Label";
			this.txtLabel.Size = new System.Drawing.Size(215, 35);
			// 
			// edtKeyCode
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.edtKeyCode, "edtKeyCode");
			this.edtKeyCode.Location = new System.Drawing.Point(10, 50);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.edtKeyCode, 1);
			this.edtKeyCode.Text = "KeyCode";
			this.edtKeyCode.Size = new System.Drawing.Size(215, 20);
			this.edtKeyCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRegistration_KeyDown);
			// 
			// lblSoftware
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.lblSoftware, "lblSoftware");
			this.lblSoftware.Location = new System.Drawing.Point(10, 175);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.lblSoftware, 2);
			this.lblSoftware.Text = "Software";
			this.lblSoftware.Size = new System.Drawing.Size(70, 17);
			// 
			// edtSoftware
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.edtSoftware, "edtSoftware");
			this.edtSoftware.Location = new System.Drawing.Point(85, 175);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.edtSoftware, 3);
			this.edtSoftware.Text = "Software";
			this.edtSoftware.Size = new System.Drawing.Size(145, 17);
			// 
			// lblAuthorization
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.lblAuthorization, "lblAuthorization");
			this.lblAuthorization.Location = new System.Drawing.Point(10, 195);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.lblAuthorization, 4);
			this.lblAuthorization.Text = "Authorization";
			this.lblAuthorization.Size = new System.Drawing.Size(70, 17);
			// 
			// edtAuthorization
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.edtAuthorization, "edtAuthorization");
			this.edtAuthorization.Location = new System.Drawing.Point(85, 195);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.edtAuthorization, 5);
			this.edtAuthorization.Text = "Authorization";
			this.edtAuthorization.Size = new System.Drawing.Size(145, 17);
			// 
			// lblRegister
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.lblRegister, "lblRegister");
			this.lblRegister.Location = new System.Drawing.Point(10, 215);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.lblRegister, 6);
			this.lblRegister.Text = "Register";
			this.lblRegister.Size = new System.Drawing.Size(70, 17);
			// 
			// edtRegister
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.edtRegister, "edtRegister");
			this.edtRegister.Location = new System.Drawing.Point(85, 215);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.edtRegister, 7);
			this.edtRegister.Text = "Register";
			this.edtRegister.Size = new System.Drawing.Size(145, 17);
			// 
			// MainMenu
			// 
			System.Windows.Forms.MenuItem[] omi;
			omi = new System.Windows.Forms.MenuItem[1];
			omi[0] = this.MenuAbout;

			Garvezo.WindowsCE.Menu_MenuItemCollectionHelper.AddRange(MainMenu.MenuItems, omi);
			// 
			// MenuAbout
			// 
			Garvezo.WindowsCE.MenuItemHelper.set_Index(this.MenuAbout, 0);
			this.MenuAbout.Text = "Sobre";
			this.MenuAbout.Click += new System.EventHandler(this.MenuAbout_Click);
			// 
			// frmRegistration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			Garvezo.WindowsCE.ControlHelper.set_Name(this, "frmRegistration");
			this.Text = "frmRegistration";
			this.Menu = this.MainMenu;
			this.Controls.Add(this.edtRegister);
			this.Controls.Add(this.lblRegister);
			this.Controls.Add(this.edtAuthorization);
			this.Controls.Add(this.lblAuthorization);
			this.Controls.Add(this.edtSoftware);
			this.Controls.Add(this.lblSoftware);
			this.Controls.Add(this.edtKeyCode);
			this.Controls.Add(this.txtLabel);
			this.MinimizeBox = false;
			this.Load += new System.EventHandler(this.frmRegistration_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRegistration_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRegistration_KeyDown);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
		}
		
		private void MenuAbout_Click(object sender, System.EventArgs e)
		{
			// A new About dialog is created for each click and shown modally. It is disposed as
			// soon as it returns, which also frees its logo bitmap.
			System.Windows.Forms.Form frmAbout = default(System.Windows.Forms.Form);
			frmAbout = new About.frmAbout();
			frmAbout.ShowDialog();
			frmAbout.Dispose();
		}
		
		private void frmRegistration_Load(object sender, System.EventArgs e)
		{
			// The view reflects RegisterOk as it was before OpenAuthorization ran. The detail
			// labels are filled only when a stored record exists and RegisterOk is true.
			this.RefreshView();
			Data.Units.Data.OpenAuthorization();
			if ((null != Data.Units.Data.RAuthorization) && Data.Units.Data.RegisterOk)
			{
				this.edtSoftware.Text = Data.Units.Data.strProductName;
				// These field keys are the same ones that the Closing handler writes back.
				this.edtAuthorization.Text = Data.Units.Data.RAuthorization["Authorization"].ToString();
				this.edtRegister.Text = Data.Units.Data.RAuthorization["Register"].ToString();
			}
			this.edtKeyCode.Focus();
		}
		
		private void frmRegistration_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing by Enter or by the window's close box both reach this check.
			if (Data.Units.Data.CheckAuthorization(this.edtKeyCode.Text))
			{
				this.edtSoftware.Text = Data.Units.Data.strProductName;
				this.edtAuthorization.Text = Data.Units.Data.mAuthorization;
				this.edtRegister.Text = Data.Units.Data.mRegistration;
				// RegisterOk is set before the question is asked, so RefreshView shows the new
				// details behind the dialog. RefreshView also empties the key box.
				Data.Units.Data.RegisterOk = true;
				this.RefreshView();
				// The answer is kept in the shared Resp field and not in a local variable.
				Data.Units.Data.Resp = System.Windows.Forms.MessageBox.Show("Confirmar o registro do software?", "Confirmação", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (Data.Units.Data.Resp == DialogResult.Yes)
				{
					// When no record is loaded, the new values exist only in mAuthorization and
					// mRegistration when SaveAuthorization is called.
					if (null != Data.Units.Data.RAuthorization)
					{
						Data.Units.Data.RAuthorization["Authorization"] = Data.Units.Data.mAuthorization;
						Data.Units.Data.RAuthorization["Register"] = Data.Units.Data.mRegistration;
					}
					Data.Units.Data.SaveAuthorization();
				}
				else
				{
					Data.Units.Data.RegisterOk = false;
					this.RefreshView();
					// Cancelling keeps the form open on the entry view. Because RefreshView
					// cleared the key box, the user has to type the key again.
					e.Cancel = true;
				}
			}
		}
		
		/// <summary>
		/// This handler is attached to both the key box and the form. Enter starts a close, and
		/// with it the validation in Closing, while all other keys are ignored.
		/// </summary>
		private void frmRegistration_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter: 
					this.Close();
					break;
			}
		}
		
		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if (this.Components != null)
				    this.Components.Dispose();
			}
			base.Dispose(Disposing);
		}
		
		/// <summary>
		/// The entry controls and the detail controls are always shown in opposite states. Every
		/// call clears the typed key.
		/// </summary>
		internal void RefreshView()
		{
			this.txtLabel.Visible = !Data.Units.Data.RegisterOk;
			this.edtKeyCode.Visible = !Data.Units.Data.RegisterOk;
			this.edtKeyCode.Text = "";
			this.lblSoftware.Visible = Data.Units.Data.RegisterOk;
			this.edtSoftware.Visible = Data.Units.Data.RegisterOk;
			this.lblAuthorization.Visible = Data.Units.Data.RegisterOk;
			this.edtAuthorization.Visible = Data.Units.Data.RegisterOk;
			this.lblRegister.Visible = Data.Units.Data.RegisterOk;
			this.edtRegister.Visible = Data.Units.Data.RegisterOk;
		}
		
		public frmRegistration()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.Text = Locale.Units.Locale.LANG("Licenciamento", "Licensing");
			// The first refresh hides the controls that do not belong to the current RegisterOk
			// state before the form is shown.
			this.RefreshView();
			this.txtLabel.Text = Locale.Units.Locale.LANG("Entre o código chave de registro para licenciamento de uso deste software.", "Enter the key code of register for use licensing of this software.");
			this.lblSoftware.Text = Locale.Units.Locale.LANG("Software", "Software");
			this.lblAuthorization.Text = Locale.Units.Locale.LANG("Autorização", "Authorization");
			this.lblRegister.Text = Locale.Units.Locale.LANG("Registro", "Register");
		}
		
		/// <summary>
		/// InitializeComponent sets 5×13 through this property, which passes the value on to
		/// FormHelper.
		/// </summary>
		public System.Drawing.Size AutoScaleBaseSize
		{
			[param:In()]
			set
			{
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			}
			get
			{
				return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
			}
		}
	}
}
