namespace RentaZo.SurveyList
{
    partial class frmSurveyLists
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSurveyLists));
            this.utSurveyLists = new Infragistics.Win.UltraWinTree.UltraTree();
            this.cmdAttach = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.utSurveyLists)).BeginInit();
            this.SuspendLayout();
            // 
            // utSurveyLists
            // 
            this.utSurveyLists.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.utSurveyLists.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.utSurveyLists, "utSurveyLists");
            this.utSurveyLists.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.utSurveyLists.Indent = 15;
            this.utSurveyLists.LeftImagesSize = new System.Drawing.Size(26, 20);
            this.utSurveyLists.Name = "utSurveyLists";
            this.utSurveyLists.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            this.utSurveyLists.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            this.utSurveyLists.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utSurveyLists_AfterActivate);
            // 
            // cmdAttach
            // 
            this.cmdAttach.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdAttach, "cmdAttach");
            this.cmdAttach.Name = "cmdAttach";
            this.cmdAttach.Click += new System.EventHandler(this.cmdAttach_Click);
            // 
            // frmSurveyLists
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdAttach);
            this.Controls.Add(this.utSurveyLists);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSurveyLists";
            this.Load += new System.EventHandler(this.frmSurveyLists_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmSurveyLists_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.utSurveyLists)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinTree.UltraTree utSurveyLists;
        private Infragistics.Win.Misc.UltraButton cmdAttach;
    }
}
