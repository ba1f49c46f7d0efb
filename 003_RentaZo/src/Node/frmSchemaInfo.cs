/*
 * Shows a small read-only dialog for a data folder name. ShowData, called from the constructor,
 * splits names of the form serial_name at the first underscore and fills both text boxes. The
 * Close button or the Escape key closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using RentaZo.Base_Classes.License;

namespace RentaZo.Node
{
    /// <summary>
    /// Both text boxes are read-only with a 50-character limit, so the dialog only displays the
    /// names derived by ShowData.
    /// </summary>
    public class frmSchemaInfo : System.Windows.Forms.Form
    {
        #region fields

        private System.ComponentModel.IContainer components;

        #endregion Fields
        private UltraGroupBox ultraGroupBox1;
        private UltraLabel ultraLabel1;
        private UltraTextEditor txtOtherUas;
        private UltraLabel ultraLabel2;
        private UltraTextEditor txtFolderName;
        private UltraButton cmdClose;
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public frmSchemaInfo(string folder)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must run after InitializeComponent, because it writes into the text boxes created
            // there.
            ShowData(folder);
        }


        #endregion Constructors

        #region Methods

        #region GUI events

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion GUI events

        #region GUI methods

        /// <summary>
        /// Populates the data into the controls that compose the form.
        /// </summary>
        private void ShowData(string folder)
        {
            string serialUA = string.Empty;
            string nameFolder = string.Empty;

            //MyDataFolder_SerialUA
            if (folder.IndexOf("_") >= 0)
            {
                // Text before the first underscore is the serial and the rest is the name, so
                // later underscores stay in the name: "A1_my_data" gives serial "A1" and name
                // "my_data".
                serialUA = folder.Substring(0, folder.IndexOf("_"));
                nameFolder = folder.Substring(folder.IndexOf("_") + 1);

                // "default" matches in any letter case.
                if (nameFolder.ToLower() == "default")
                {
                    // Only the current license's serial is shown as mydatafolder. For other
                    // serials both boxes show datafolder(serial).
                    if (serialUA == LicenseLogic.p_SerialNumber)
                    {
                        txtFolderName.Text = "mydatafolder";
                        txtOtherUas.Text = "datafolder(" + serialUA + ")";
                    }
                    else
                    {
                        txtFolderName.Text = "datafolder(" + serialUA + ")";
                        txtOtherUas.Text = "datafolder(" + serialUA + ")";
                    }
                }
                else
                {
                    // Any other name is shown as name(serial) in both boxes.
                    txtFolderName.Text = nameFolder + "(" + serialUA + ")";
                    txtOtherUas.Text = nameFolder + "(" + serialUA + ")";
                }
            }
            else
            {
                // Without an underscore the folder text is shown unchanged in both boxes.
                txtFolderName.Text = folder;
                txtOtherUas.Text = folder;
            }
        }

        #endregion GUI methods

        #region Events

        /// <summary>
        /// Catches KeyDown event to  recognize the pressure of ESC key, saving log item.
        /// </summary>
        private void frmSchemaInfo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is set, so Escape reaches this handler even when a child control has
                // focus.
                if (e.KeyCode == Keys.Escape)
                    this.Close();
            }
            catch (Exception exc)
            {
                // Any exception is rethrown as GARRALIAException, carrying the form and handler
                // names.
                throw new GARRALIAException(exc.Message, "frmSchemaInfo", "frmSchemaInfo_KeyDown(object sender, KeyEventArgs e)");
            }
        }//frmSchemaInfo_KeyDown

        #endregion // Events

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }//Dispose

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSchemaInfo));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtOtherUas = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtFolderName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdClose = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOtherUas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderName)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.txtOtherUas);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox1.Controls.Add(this.txtFolderName);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            // 
            // txtOtherUas
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.txtOtherUas.Appearance = appearance2;
            this.txtOtherUas.BackColor = System.Drawing.Color.White;
            this.txtOtherUas.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtOtherUas.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            resources.ApplyResources(this.txtOtherUas, "txtOtherUas");
            this.txtOtherUas.MaxLength = 50;
            this.txtOtherUas.Name = "txtOtherUas";
            this.txtOtherUas.ReadOnly = true;
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // txtFolderName
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.txtFolderName.Appearance = appearance1;
            this.txtFolderName.BackColor = System.Drawing.Color.White;
            this.txtFolderName.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtFolderName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            resources.ApplyResources(this.txtFolderName, "txtFolderName");
            this.txtFolderName.MaxLength = 50;
            this.txtFolderName.Name = "txtFolderName";
            this.txtFolderName.ReadOnly = true;
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmSchemaInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSchemaInfo";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSchemaInfo_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOtherUas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderName)).EndInit();
            this.ResumeLayout(false);

        }//InitializeComponent

        #endregion//Windows Form Designer generated code

        #endregion Methods
    }//frmSchemaInfo
}
