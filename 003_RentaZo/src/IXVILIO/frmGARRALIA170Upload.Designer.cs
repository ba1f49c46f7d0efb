namespace RentaZo.IXVILIO
{
    partial class frmGARRALIA170Upload
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGARRALIA170Upload));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.labelCOM = new System.Windows.Forms.Label();
            this.combo_SerialPorts = new System.Windows.Forms.ComboBox();
            this.lblselected = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdRemoveAll = new Infragistics.Win.Misc.UltraButton();
            this.cmdRemoveOne = new Infragistics.Win.Misc.UltraButton();
            this.cmdAddAll = new Infragistics.Win.Misc.UltraButton();
            this.cmdAddOne = new Infragistics.Win.Misc.UltraButton();
            this.utSelected = new Infragistics.Win.UltraWinTree.UltraTree();
            this.utAvailable = new Infragistics.Win.UltraWinTree.UltraTree();
            this.cmdUpload = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utAvailable)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.labelCOM);
            this.ultraGroupBox1.Controls.Add(this.combo_SerialPorts);
            this.ultraGroupBox1.Controls.Add(this.lblselected);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox1.Controls.Add(this.cmdRemoveAll);
            this.ultraGroupBox1.Controls.Add(this.cmdRemoveOne);
            this.ultraGroupBox1.Controls.Add(this.cmdAddAll);
            this.ultraGroupBox1.Controls.Add(this.cmdAddOne);
            this.ultraGroupBox1.Controls.Add(this.utSelected);
            this.ultraGroupBox1.Controls.Add(this.utAvailable);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // labelCOM
            // 
            resources.ApplyResources(this.labelCOM, "labelCOM");
            this.labelCOM.Name = "labelCOM";
            // 
            // combo_SerialPorts
            // 
            this.combo_SerialPorts.FormattingEnabled = true;
            resources.ApplyResources(this.combo_SerialPorts, "combo_SerialPorts");
            this.combo_SerialPorts.Name = "combo_SerialPorts";
            // 
            // lblselected
            // 
            resources.ApplyResources(this.lblselected, "lblselected");
            this.lblselected.Name = "lblselected";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // cmdRemoveAll
            // 
            this.cmdRemoveAll.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.cmdRemoveAll, "cmdRemoveAll");
            this.cmdRemoveAll.Name = "cmdRemoveAll";
            this.cmdRemoveAll.Click += new System.EventHandler(this.cmdRemoveAll_Click);
            // 
            // cmdRemoveOne
            // 
            this.cmdRemoveOne.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.cmdRemoveOne, "cmdRemoveOne");
            this.cmdRemoveOne.Name = "cmdRemoveOne";
            this.cmdRemoveOne.Click += new System.EventHandler(this.cmdRemoveOne_Click);
            // 
            // cmdAddAll
            // 
            this.cmdAddAll.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.cmdAddAll, "cmdAddAll");
            this.cmdAddAll.Name = "cmdAddAll";
            this.cmdAddAll.Click += new System.EventHandler(this.cmdAddAll_Click);
            // 
            // cmdAddOne
            // 
            this.cmdAddOne.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.cmdAddOne, "cmdAddOne");
            this.cmdAddOne.Name = "cmdAddOne";
            this.cmdAddOne.Click += new System.EventHandler(this.cmdAddOne_Click);
            // 
            // utSelected
            // 
            this.utSelected.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.utSelected.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.utSelected, "utSelected");
            this.utSelected.Name = "utSelected";
            this.utSelected.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            // 
            // utAvailable
            // 
            this.utAvailable.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.utAvailable.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.utAvailable, "utAvailable");
            this.utAvailable.Name = "utAvailable";
            this.utAvailable.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            // 
            // cmdUpload
            // 
            this.cmdUpload.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.cmdUpload, "cmdUpload");
            this.cmdUpload.Name = "cmdUpload";
            this.cmdUpload.Click += new System.EventHandler(this.cmdUpload_Click);
            // 
            // frmGARRALIA170Upload
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdUpload);
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGARRALIA170Upload";
            this.Load += new System.EventHandler(this.frmGARRALIA170Upload_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGARRALIA170Upload_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmGARRALIA170Upload_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utAvailable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraLabel lblselected;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraButton cmdRemoveAll;
        private Infragistics.Win.Misc.UltraButton cmdRemoveOne;
        private Infragistics.Win.Misc.UltraButton cmdAddAll;
        private Infragistics.Win.Misc.UltraButton cmdAddOne;
        private Infragistics.Win.UltraWinTree.UltraTree utSelected;
        private Infragistics.Win.UltraWinTree.UltraTree utAvailable;
        private Infragistics.Win.Misc.UltraButton cmdUpload;
        private System.Windows.Forms.Label labelCOM;
        private System.Windows.Forms.ComboBox combo_SerialPorts;
    }
}
