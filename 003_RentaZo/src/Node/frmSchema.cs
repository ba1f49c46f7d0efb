/*
 * Dialog for renaming a folder whose name is paired with a serial number. The constructor splits
 * the incoming text into an editable name and a read-only suffix. Key presses are filtered so that
 * only lowercase letters, digits and backspace reach the box. Save rejects a blank name, closes on
 * an unchanged one, and accepts a changed name only when the serial-prefixed name is not already
 * in use. The closing handler asks before a cancelled close discards an edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using RentaZo.SystemReference;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace RentaZo.Node
{
    public class frmSchema : System.Windows.Forms.Form
    {
        #region Members.

        private System.ComponentModel.IContainer components;
        private ResourceManager _ResManager = new ResourceManager("RentaZo.Node.NodeStrings", Assembly.GetExecutingAssembly());
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFolderName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        /// <summary>
        /// serialNumber is only used as the prefix in the existence check. FolderText holds the
        /// starting name until a successful save replaces it with the new trimmed name.
        /// </summary>
        private string serialNumber = string.Empty;
        public string FolderText = string.Empty;
        private Infragistics.Win.Misc.UltraLabel lblSrNumber;

        #endregion
        #region Constructor.
        public frmSchema(string serialnumber, string foldertext)
        {
            InitializeComponent();
            lblSrNumber.Text = "";
            // Splits at the first '('. For "pump (12)", the label gets "(12)" and both the box and
            // FolderText get "pump ", keeping the trailing space.
            if (foldertext.IndexOf("(") >= 0)
            {
                lblSrNumber.Text = foldertext.Substring(foldertext.IndexOf("("));
                foldertext = foldertext.Substring(0, foldertext.IndexOf("("));
            }
            txtFolderName.Text = foldertext;
            FolderText = foldertext;
            serialNumber = serialnumber;
        }

        #endregion
        #region BusinnessLogic
        private void cmdSave_Click(object sender, System.EventArgs e)
        {
            // A blank or whitespace-only name just returns focus to the box and leaves the dialog
            // open.
            if (txtFolderName.Text.Trim() != string.Empty)
            {
                if (txtFolderName.Text.Trim() != FolderText)
                {
                    SysRefBusinessLogic objSysLogic = new SysRefBusinessLogic();
                    // The lookup key is the serial number, an underscore and the trimmed name:
                    // serial "7" with "pump" gives "7_pump". On a match, a warning is shown and
                    // the dialog stays open.
                    if (objSysLogic.IsSchemaNameExists(serialNumber + "_" + txtFolderName.Text.Trim()) == true)
                    {
                        string strMessage = _ResManager.GetString("String73").Replace("\\n", "\n");
                        string strTitle = _ResManager.GetString("String74");
                        MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // FolderText is set before closing so that the closing handler sees no pending
                    // change.
                    FolderText = txtFolderName.Text.Trim();
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // An unchanged name closes without setting an OK result.
                    this.Close();
                    return;
                }
            }
            else
            {
                txtFolderName.Focus();
                return;
            }
        }

        private void txtFolderName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Folds A–Z (65–90) to lowercase by adding 32, so 'B' (66) becomes 98, 'b'. After
            // that, only a–z, 0–9 and backspace (8) are let through, and every other key is
            // swallowed.
            int intChar = Convert.ToInt32(e.KeyChar);
            if (intChar >= 65 && intChar <= 90)
            {
                intChar = intChar + 32;
                e.KeyChar = Convert.ToChar(intChar);
            }
            if ((intChar >= 97 && intChar <= 122) || (intChar >= 48 && intChar <= 57) || (intChar == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        private void frmSchema_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The prompt appears only for a Cancel result when the box differs from FolderText.
            // Answering No stops the close.
            if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                if (txtFolderName.Text.Trim() != FolderText)
                {
                    string strMessage = _ResManager.GetString("String75").Replace("\\n", "\n");
                    string strTitle = _ResManager.GetString("String76");
                    if (MessageBox.Show(strMessage, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        #endregion
        #region ControlActions
        /// <summary>
        /// With KeyPreview on, Escape reaches this handler from any control, and Close then raises
        /// the closing handler.
        /// </summary>
        private void frmSchema_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        #endregion
        #region Generated

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Wires the Save click, the key filter on the 50-character name box, and the form's
        /// closing and key handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSchema));
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblSrNumber = new Infragistics.Win.Misc.UltraLabel();
            this.txtFolderName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderName)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ButtonFlat;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.lblSrNumber);
            this.ultraGroupBox1.Controls.Add(this.txtFolderName);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio2005;
            // 
            // lblSrNumber
            // 
            resources.ApplyResources(this.lblSrNumber, "lblSrNumber");
            this.lblSrNumber.Name = "lblSrNumber";
            // 
            // txtFolderName
            // 
            this.txtFolderName.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtFolderName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.txtFolderName, "txtFolderName");
            this.txtFolderName.MaxLength = 50;
            this.txtFolderName.Name = "txtFolderName";
            this.txtFolderName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFolderName_KeyPress);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // frmSchema
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSchema";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSchema_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSchema_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
