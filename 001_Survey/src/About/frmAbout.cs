namespace About
{
	using Borland.Delphi;
	using Garvezo.WindowsCE;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	[TUnitName("About")]
	public class frmAbout : Form
	{
		private Container Components = null;
		private PictureBox Galvitix = null;
		private Label txtSoftware = null;
		private Label txtVersion = null;
		private Label txtCopyright = null;
		private Label txtRegister = null;
		private Label txtWebSite = null;
		private TextBox txtWarning = null;
		
		private void InitializeComponent()
		{
			this.Galvitix = new PictureBox();
			this.txtSoftware = new System.Windows.Forms.Label();
			this.txtVersion = new System.Windows.Forms.Label();
			this.txtCopyright = new System.Windows.Forms.Label();
			this.txtRegister = new System.Windows.Forms.Label();
			this.txtWebSite = new System.Windows.Forms.Label();
			this.txtWarning = new System.Windows.Forms.TextBox();
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
			// 
			// Galvitix
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.Galvitix, "Galvitix");
			this.Galvitix.Location = new System.Drawing.Point(5, 5);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Galvitix, 0);
			Garvezo.WindowsCE.ControlHelper.set_TabStop(this.Galvitix, false);
			this.Galvitix.Size = new System.Drawing.Size(90, 12);
			// 
			// txtSoftware
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.txtSoftware, "txtSoftware");
			this.txtSoftware.Location = new System.Drawing.Point(10, 35);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtSoftware, 1);
			this.txtSoftware.Text = "Software";
			this.txtSoftware.Size = new System.Drawing.Size(215, 17);
			// 
			// txtVersion
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.txtVersion, "txtVersion");
			this.txtVersion.Location = new System.Drawing.Point(10, 55);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtVersion, 2);
			this.txtVersion.Text = "Version";
			this.txtVersion.Size = new System.Drawing.Size(215, 17);
			// 
			// txtCopyright
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.txtCopyright, "txtCopyright");
			this.txtCopyright.Location = new System.Drawing.Point(10, 75);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtCopyright, 3);
			this.txtCopyright.Text = "Copyright";
			this.txtCopyright.Size = new System.Drawing.Size(215, 17);
			// 
			// txtRegister
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.txtRegister, "txtRegister");
			this.txtRegister.ForeColor = System.Drawing.Color.Firebrick;
			this.txtRegister.Location = new System.Drawing.Point(105, 5);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtRegister, 4);
			this.txtRegister.Text = "Register";
			this.txtRegister.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.txtRegister.Size = new System.Drawing.Size(125, 17);
			// 
			// txtWebSite
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.txtWebSite, "txtWebSite");
			this.txtWebSite.ForeColor = System.Drawing.Color.SteelBlue;
			this.txtWebSite.Location = new System.Drawing.Point(10, 100);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtWebSite, 5);
			this.txtWebSite.Text = "WebSite";
			this.txtWebSite.Size = new System.Drawing.Size(215, 17);
			// 
			// txtWarning
			// 
			Garvezo.WindowsCE.ControlHelper.set_Name(this.txtWarning, "txtWarning");
			this.txtWarning.Location = new System.Drawing.Point(10, 135);
			this.txtWarning.Multiline = true;
			this.txtWarning.ReadOnly = true;
			Garvezo.WindowsCE.TextBoxHelper.set_BorderStyle(this.txtWarning, System.Windows.Forms.BorderStyle.None);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtWarning, 6);
			this.txtWarning.Text = "Warning";
			this.txtWarning.Size = new System.Drawing.Size(215, 140);
			// 
			// frmAbout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			Garvezo.WindowsCE.ControlHelper.set_Name(this, "frmAbout");
			this.Text = "frmAbout";
			this.Controls.Add(this.txtWarning);
			this.Controls.Add(this.txtWebSite);
			this.Controls.Add(this.txtRegister);
			this.Controls.Add(this.txtCopyright);
			this.Controls.Add(this.txtVersion);
			this.Controls.Add(this.txtSoftware);
			this.Controls.Add(this.Galvitix);
			this.MinimizeBox = false;
			this.Load += new System.EventHandler(this.frmAbout_Load);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
		}
		
		private void frmAbout_Load(object sender, EventArgs e)
		{
			// A new Bitmap is built from the shared logo each time the form loads, and Dispose
			// frees it. Before Load runs, Image is still null.
			this.Galvitix.Image = new System.Drawing.Bitmap(Data.Units.Data.Logo);
		}
		
		/// <summary>
		/// Releases the designer container and the logo bitmap only on explicit disposal, then lets
		/// the base form release its controls.
		/// </summary>
		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if (this.Components != null)
				    this.Components.Dispose();
				// This null check matters when the form is disposed without ever being loaded,
				// because Image is assigned only in Load.
				if (this.Galvitix.Image != null)
				    this.Galvitix.Image.Dispose();
			}
			base.Dispose(Disposing);
		}
		
		public frmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// These assignments must follow InitializeComponent, since the label fields are null
			// until it creates them.
			this.Text = Locale.Units.Locale.LANG("Sobre...", "About...");
			this.txtSoftware.Text = Data.Units.Data.strProductName;
			this.txtVersion.Text = Data.Units.Data.strProductVersion;
			this.txtCopyright.Text = Data.Units.Data.strCopyright;
			this.txtWebSite.Text = Locale.Units.Locale.LANG("Visite ", "Visit ") + "http://www.galvitix.example";
			this.txtRegister.Text = Locale.Units.Locale.LANG("cópia não registrada", "unregistered copy");
			string language = Locale.Units.Locale.Language;
			// Null is treated as an empty string, so it falls through to Portuguese. For example,
			// "en-us" becomes "EN-US" and selects English.
			if ((language ?? "").ToUpper() == "EN-US")
			    this.txtWarning.Text = "Warning: This computer program is protected by copyright law and international treaties. Unauthorized use, reproduction or distribution of this program, or any portion of it, may result in severe civil and criminal penalties, and will be prosecuted to the maximum extent possible under the law.";
			else
			    this.txtWarning.Text = "Atenção: Este programa de computador é protegido por lei de direito autoral e tratados internacionais. A reprodução ou distribuição não autorizada deste programa ou de qualquer parte dele pode resultar em severas penalidades civis e criminais em processos judiciais na máxima extensão possível da lei.";
		}
		
		/// <summary>
		/// InitializeComponent sets the scale base of 5×13 through this property, which passes the
		/// value on to FormHelper.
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
