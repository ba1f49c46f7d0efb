namespace RentaZo.BackupRestore
{
    partial class frmEntDatabase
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEntDatabase));
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SchemaCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SchemaText");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Browse [Ctrl+F]", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Browse [Ctrl+F]", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            this.cmdClose = new Infragistics.Win.Misc.UltraButton();
            this.gbBackup = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucSchema = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lblDataFolder = new System.Windows.Forms.Label();
            this.cmdBackBrowse = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtBackupFilePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmdRestore = new Infragistics.Win.Misc.UltraButton();
            this.cmdBackup = new Infragistics.Win.Misc.UltraButton();
            this.fdBackupFile = new System.Windows.Forms.SaveFileDialog();
            this.fdOpenBackup = new System.Windows.Forms.OpenFileDialog();
            this.uTooTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.cmdResBrowse = new Infragistics.Win.Misc.UltraButton();
            this.gbRestore = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtRestoreFilePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.lblMsg = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gbBackup)).BeginInit();
            this.gbBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSchema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackupFilePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRestore)).BeginInit();
            this.gbRestore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreFilePath)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // gbBackup
            // 
            this.gbBackup.Controls.Add(this.chkAll);
            this.gbBackup.Controls.Add(this.ucSchema);
            this.gbBackup.Controls.Add(this.lblDataFolder);
            this.gbBackup.Controls.Add(this.cmdBackBrowse);
            this.gbBackup.Controls.Add(this.ultraLabel2);
            this.gbBackup.Controls.Add(this.txtBackupFilePath);
            resources.ApplyResources(this.gbBackup, "gbBackup");
            this.gbBackup.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.gbBackup.Name = "gbBackup";
            this.gbBackup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // chkAll
            // 
            this.chkAll.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.chkAll, "chkAll");
            this.chkAll.Name = "chkAll";
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // ucSchema
            // 
            this.ucSchema.CheckedListSettings.CheckStateMember = "";
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.Appearance = appearance4;
            this.ucSchema.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.MinWidth = 1;
            ultraGridColumn1.Width = 1;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 248;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.ucSchema.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ucSchema.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucSchema.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.GroupByBox.Appearance = appearance5;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
            this.ucSchema.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.GroupByBox.PromptAppearance = appearance7;
            this.ucSchema.DisplayLayout.MaxColScrollRegions = 1;
            this.ucSchema.DisplayLayout.MaxRowScrollRegions = 1;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.Override.ActiveCellAppearance = appearance8;
            appearance9.BackColor = System.Drawing.SystemColors.Highlight;
            appearance9.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.Override.ActiveRowAppearance = appearance9;
            this.ucSchema.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucSchema.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.Override.CardAreaAppearance = appearance10;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.Override.CellAppearance = appearance11;
            this.ucSchema.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucSchema.DisplayLayout.Override.CellPadding = 0;
            appearance12.BackColor = System.Drawing.SystemColors.Control;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.Override.GroupByRowAppearance = appearance12;
            resources.ApplyResources(appearance13, "appearance13");
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            appearance13.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.Override.HeaderAppearance = appearance13;
            this.ucSchema.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucSchema.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.Override.RowAppearance = appearance14;
            this.ucSchema.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance27.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            this.ucSchema.DisplayLayout.Override.TemplateAddRowAppearance = appearance27;
            this.ucSchema.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucSchema.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucSchema.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucSchema.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucSchema.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.ucSchema, "ucSchema");
            this.ucSchema.Name = "ucSchema";
            this.ucSchema.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            // 
            // lblDataFolder
            // 
            resources.ApplyResources(this.lblDataFolder, "lblDataFolder");
            this.lblDataFolder.Name = "lblDataFolder";
            // 
            // cmdBackBrowse
            // 
            this.cmdBackBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdBackBrowse, "cmdBackBrowse");
            this.cmdBackBrowse.Name = "cmdBackBrowse";
            resources.ApplyResources(ultraToolTipInfo2, "ultraToolTipInfo2");
            this.uTooTip.SetUltraToolTip(this.cmdBackBrowse, ultraToolTipInfo2);
            this.cmdBackBrowse.Click += new System.EventHandler(this.cmdResBrowse_Click);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // txtBackupFilePath
            // 
            appearance28.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|";
            this.txtBackupFilePath.Appearance = appearance28;
            this.txtBackupFilePath.BackColor = System.Drawing.Color.White;
            this.txtBackupFilePath.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtBackupFilePath.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtBackupFilePath, "txtBackupFilePath");
            this.txtBackupFilePath.Name = "txtBackupFilePath";
            this.txtBackupFilePath.ReadOnly = true;
            // 
            // cmdRestore
            // 
            resources.ApplyResources(this.cmdRestore, "cmdRestore");
            this.cmdRestore.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdRestore.Name = "cmdRestore";
            this.cmdRestore.Click += new System.EventHandler(this.cmdRestore_Click);
            // 
            // cmdBackup
            // 
            resources.ApplyResources(this.cmdBackup, "cmdBackup");
            this.cmdBackup.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdBackup.Name = "cmdBackup";
            this.cmdBackup.Click += new System.EventHandler(this.cmdBackup_Click);
            // 
            // fdBackupFile
            // 
            this.fdBackupFile.DefaultExt = "xml";
            // 
            // fdOpenBackup
            // 
            this.fdOpenBackup.DefaultExt = "xml";
            // 
            // uTooTip
            // 
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.uTooTip.Appearance = appearance2;
            this.uTooTip.ContainingControl = this;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.uTooTip.ToolTipTitleAppearance = appearance1;
            // 
            // cmdResBrowse
            // 
            this.cmdResBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdResBrowse, "cmdResBrowse");
            this.cmdResBrowse.Name = "cmdResBrowse";
            resources.ApplyResources(ultraToolTipInfo1, "ultraToolTipInfo1");
            this.uTooTip.SetUltraToolTip(this.cmdResBrowse, ultraToolTipInfo1);
            this.cmdResBrowse.Click += new System.EventHandler(this.cmdResBrowse_Click);
            // 
            // gbRestore
            // 
            this.gbRestore.Controls.Add(this.cmdResBrowse);
            this.gbRestore.Controls.Add(this.ultraLabel1);
            this.gbRestore.Controls.Add(this.txtRestoreFilePath);
            resources.ApplyResources(this.gbRestore, "gbRestore");
            this.gbRestore.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.gbRestore.Name = "gbRestore";
            this.gbRestore.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // txtRestoreFilePath
            // 
            appearance15.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.txtRestoreFilePath.Appearance = appearance15;
            this.txtRestoreFilePath.BackColor = System.Drawing.Color.White;
            this.txtRestoreFilePath.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtRestoreFilePath.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtRestoreFilePath, "txtRestoreFilePath");
            this.txtRestoreFilePath.Name = "txtRestoreFilePath";
            this.txtRestoreFilePath.ReadOnly = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // frmEntDatabase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbRestore);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.gbBackup);
            this.Controls.Add(this.cmdRestore);
            this.Controls.Add(this.cmdBackup);
            this.Controls.Add(this.lblMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEntDatabase";
            this.Load += new System.EventHandler(this.frmEntDatabase_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEntDatabase_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEntDatabase_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gbBackup)).EndInit();
            this.gbBackup.ResumeLayout(false);
            this.gbBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSchema)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackupFilePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRestore)).EndInit();
            this.gbRestore.ResumeLayout(false);
            this.gbRestore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreFilePath)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.Misc.UltraButton cmdClose;
        private Infragistics.Win.Misc.UltraGroupBox gbBackup;
        private Infragistics.Win.Misc.UltraButton cmdBackBrowse;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBackupFilePath;
        private Infragistics.Win.Misc.UltraButton cmdRestore;
        private Infragistics.Win.Misc.UltraButton cmdBackup;
        private System.Windows.Forms.SaveFileDialog fdBackupFile;
        private System.Windows.Forms.OpenFileDialog fdOpenBackup;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager uTooTip;
        private Infragistics.Win.UltraWinGrid.UltraCombo ucSchema;
        private System.Windows.Forms.Label lblDataFolder;
        private Infragistics.Win.Misc.UltraGroupBox gbRestore;
        private Infragistics.Win.Misc.UltraButton cmdResBrowse;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtRestoreFilePath;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Infragistics.Win.Misc.UltraLabel lblMsg;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAll;
    }
}
