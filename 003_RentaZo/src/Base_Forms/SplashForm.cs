/*
 * Builds a borderless, 85% opaque splash window that shows a fixed image with three labels:
 * version, status text and licence text. The constructor runs designer setup and then sets the
 * size, borders and image itself. Callers push progress and licence text through DisplayText and
 * DisplayLicence, and each of these repaints at once.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using RentaZo.Base_Classes;

namespace RentaZo.Base_Forms
{
	public class SplashForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbl_SplashLicence;
		private System.Windows.Forms.Label lbl_SplashVersion;
		private System.Windows.Forms.Label lbl_SplashText;

		private System.Resources.ResourceManager _ResManager = new ResourceManager("RentaZo.Base_Forms.BaseFormStrings", System.Reflection.Assembly.GetExecutingAssembly());

		public SplashForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // These assignments run after InitializeComponent, so they override any size or border
            // values applied from the form's resources.
            pictureBox1.Size = new Size(640, 451);
			ClientSize = new Size(640, 451);
			FormBorderStyle = FormBorderStyle.None;
			pictureBox1.Padding = new Padding(0);
			pictureBox1.Margin = new Padding(0);
			this.Padding = new Padding(0);
			this.Margin = new Padding(0);
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ControlBox = false;
	           pictureBox1.Image = RentaZo.Properties.Resources.Splash_UltrAnalysis_MINENOR;
            string strBeta = _ResManager.GetString("z_msgbetaversion", BLShared.CurrentUICulture);
            lbl_SplashVersion.Text = string.Format("{0} {1}", strBeta, AssemblyVersion);
		}

		//---------------------------------------------
		// Displays the given text string on the splash screen at the bottom left position
		public void DisplayText(string txt)
		{
			lbl_SplashText.Text = txt;
			// Update paints synchronously, so the new text appears even while the UI thread is
			// busy with startup work and not processing messages.
			this.Update();
		}

		//---------------------------------------------
		// Displays the given text string on the splash screen at the bottom right position
		public void DisplayLicence(string txt)
		{
			lbl_SplashLicence.Text = txt;
			this.Update();
		}

		//---------------------------------------------
		// Gets the version from the Assembly Info
		public string AssemblyVersion
		{
			get
			{
				// This is the version of the executing assembly, which is the assembly that
				// contains this form.
				return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so it stays null and this check
				// skips disposing it.
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_SplashLicence = new System.Windows.Forms.Label();
            this.lbl_SplashVersion = new System.Windows.Forms.Label();
            this.lbl_SplashText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lbl_SplashLicence
            // 
            this.lbl_SplashLicence.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.lbl_SplashLicence, "lbl_SplashLicence");
            this.lbl_SplashLicence.Name = "lbl_SplashLicence";
            // 
            // lbl_SplashVersion
            // 
            resources.ApplyResources(this.lbl_SplashVersion, "lbl_SplashVersion");
            this.lbl_SplashVersion.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_SplashVersion.Name = "lbl_SplashVersion";
            // 
            // lbl_SplashText
            // 
            resources.ApplyResources(this.lbl_SplashText, "lbl_SplashText");
            this.lbl_SplashText.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_SplashText.Name = "lbl_SplashText";
            // 
            // SplashForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ControlBox = false;
            this.Controls.Add(this.lbl_SplashLicence);
            this.Controls.Add(this.lbl_SplashVersion);
            this.Controls.Add(this.lbl_SplashText);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "SplashForm";
            this.Opacity = 0.85;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
