namespace RentaZo.Measurement
{
    partial class frmExportWavefiles
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportWavefiles));
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("kSampleRate");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("kNumberOfSamples");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("kBitsPerSample");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn4 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("kTimeStamp");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cmdClose = new Infragistics.Win.Misc.UltraButton();
            this.pbExport = new System.Windows.Forms.ProgressBar();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ulvWavefiles = new Infragistics.Win.UltraWinListView.UltraListView();
            this.panelFilterWave = new System.Windows.Forms.Panel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.txtFilterWaveTs = new System.Windows.Forms.TextBox();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.CloseFilterButtonWave = new Infragistics.Win.Misc.UltraButton();
            this.textBoxFilterWave = new System.Windows.Forms.TextBox();
            this.cmdFolder = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtFolder = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cmdApply = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ucApplyDateRange = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.dtpToDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dtpFromDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.uvlExtList = new Infragistics.Win.UltraWinListView.UltraListView();
            this.panelFilterSensor = new System.Windows.Forms.Panel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.CloseFilterButtonSensor = new Infragistics.Win.Misc.UltraButton();
            this.textBoxFilterSensor = new System.Windows.Forms.TextBox();
            this.utExportWavefiles = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.fbgPath = new System.Windows.Forms.FolderBrowserDialog();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulvWavefiles)).BeginInit();
            this.panelFilterWave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucApplyDateRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpToDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFromDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlExtList)).BeginInit();
            this.panelFilterSensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utExportWavefiles)).BeginInit();
            this.utExportWavefiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.cmdClose);
            this.ultraTabPageControl1.Controls.Add(this.pbExport);
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox3);
            this.ultraTabPageControl1.Controls.Add(this.cmdFolder);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel1);
            this.ultraTabPageControl1.Controls.Add(this.txtFolder);
            this.ultraTabPageControl1.Controls.Add(this.ultraButton1);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // pbExport
            // 
            resources.ApplyResources(this.pbExport, "pbExport");
            this.pbExport.Maximum = 20;
            this.pbExport.Name = "pbExport";
            // 
            // ultraGroupBox3
            // 
            resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
            this.ultraGroupBox3.Controls.Add(this.ulvWavefiles);
            this.ultraGroupBox3.Controls.Add(this.panelFilterWave);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            // 
            // ulvWavefiles
            // 
            this.ulvWavefiles.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            resources.ApplyResources(this.ulvWavefiles, "ulvWavefiles");
            this.ulvWavefiles.ItemSettings.HideSelection = false;
            this.ulvWavefiles.ItemSettings.SubItemsVisibleInToolTipByDefault = true;
            this.ulvWavefiles.MainColumn.Key = "kFileName";
            this.ulvWavefiles.MainColumn.Text = resources.GetString("ulvWavefiles.MainColumn.Text");
            this.ulvWavefiles.MainColumn.VisiblePositionInDetailsView = 0;
            this.ulvWavefiles.MainColumn.Width = 140;
            this.ulvWavefiles.Name = "ulvWavefiles";
            ultraListViewSubItemColumn1.Key = "kSampleRate";
            resources.ApplyResources(ultraListViewSubItemColumn1, "ultraListViewSubItemColumn1");
            ultraListViewSubItemColumn1.VisiblePositionInDetailsView = 3;
            ultraListViewSubItemColumn2.Key = "kNumberOfSamples";
            resources.ApplyResources(ultraListViewSubItemColumn2, "ultraListViewSubItemColumn2");
            ultraListViewSubItemColumn2.VisiblePositionInDetailsView = 4;
            ultraListViewSubItemColumn3.Key = "kBitsPerSample";
            resources.ApplyResources(ultraListViewSubItemColumn3, "ultraListViewSubItemColumn3");
            ultraListViewSubItemColumn3.VisiblePositionInDetailsView = 5;
            ultraListViewSubItemColumn4.Key = "kTimeStamp";
            resources.ApplyResources(ultraListViewSubItemColumn4, "ultraListViewSubItemColumn4");
            ultraListViewSubItemColumn4.VisiblePositionInDetailsView = 2;
            ultraListViewSubItemColumn4.Width = 110;
            this.ulvWavefiles.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1,
            ultraListViewSubItemColumn2,
            ultraListViewSubItemColumn3,
            ultraListViewSubItemColumn4});
            this.ulvWavefiles.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.ulvWavefiles.ViewSettingsDetails.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.ulvWavefiles.ViewSettingsDetails.FullRowSelect = true;
            this.ulvWavefiles.ViewSettingsDetails.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // panelFilterWave
            // 
            this.panelFilterWave.Controls.Add(this.ultraLabel5);
            this.panelFilterWave.Controls.Add(this.txtFilterWaveTs);
            this.panelFilterWave.Controls.Add(this.ultraLabel3);
            this.panelFilterWave.Controls.Add(this.CloseFilterButtonWave);
            this.panelFilterWave.Controls.Add(this.textBoxFilterWave);
            resources.ApplyResources(this.panelFilterWave, "panelFilterWave");
            this.panelFilterWave.Name = "panelFilterWave";
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // txtFilterWaveTs
            // 
            resources.ApplyResources(this.txtFilterWaveTs, "txtFilterWaveTs");
            this.txtFilterWaveTs.Name = "txtFilterWaveTs";
            this.txtFilterWaveTs.TextChanged += new System.EventHandler(this.textBoxFilterWave_TextChanged);
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // CloseFilterButtonWave
            // 
            appearance1.Image = global::RentaZo.Properties.Resources.cancel;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.CloseFilterButtonWave.Appearance = appearance1;
            resources.ApplyResources(this.CloseFilterButtonWave, "CloseFilterButtonWave");
            this.CloseFilterButtonWave.Name = "CloseFilterButtonWave";
            this.CloseFilterButtonWave.MouseLeave += new System.EventHandler(this.CloseFilterButtonWave_MouseLeave);
            this.CloseFilterButtonWave.Click += new System.EventHandler(this.CloseFilterButtonWave_Click);
            this.CloseFilterButtonWave.MouseEnter += new System.EventHandler(this.CloseFilterButtonWave_MouseEnter);
            // 
            // textBoxFilterWave
            // 
            resources.ApplyResources(this.textBoxFilterWave, "textBoxFilterWave");
            this.textBoxFilterWave.Name = "textBoxFilterWave";
            this.textBoxFilterWave.TextChanged += new System.EventHandler(this.textBoxFilterWave_TextChanged);
            // 
            // cmdFolder
            // 
            resources.ApplyResources(this.cmdFolder, "cmdFolder");
            this.cmdFolder.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.cmdFolder.Name = "cmdFolder";
            this.cmdFolder.Click += new System.EventHandler(this.cmdFolder_Click);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // txtFolder
            // 
            resources.ApplyResources(this.txtFolder, "txtFolder");
            appearance28.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|";
            this.txtFolder.Appearance = appearance28;
            this.txtFolder.BackColor = System.Drawing.Color.White;
            this.txtFolder.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtFolder.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.ReadOnly = true;
            // 
            // ultraButton1
            // 
            resources.ApplyResources(this.ultraButton1, "ultraButton1");
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Click += new System.EventHandler(this.Export_Click);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.cmdApply);
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox2);
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox1);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Paint += new System.Windows.Forms.PaintEventHandler(this.ultraTabPageControl2_Paint);
            // 
            // cmdApply
            // 
            resources.ApplyResources(this.cmdApply, "cmdApply");
            this.cmdApply.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // ultraGroupBox2
            // 
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            this.ultraGroupBox2.Controls.Add(this.ucApplyDateRange);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox2.Controls.Add(this.dtpToDate);
            this.ultraGroupBox2.Controls.Add(this.dtpFromDate);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ucApplyDateRange
            // 
            resources.ApplyResources(this.ucApplyDateRange, "ucApplyDateRange");
            this.ucApplyDateRange.Name = "ucApplyDateRange";
            this.ucApplyDateRange.CheckedChanged += new System.EventHandler(this.ucApplyDateRange_CheckedChanged);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // dtpToDate
            // 
            this.dtpToDate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.dtpToDate, "dtpToDate");
            this.dtpToDate.MaskInput = "{date}";
            this.dtpToDate.Name = "dtpToDate";
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.dtpFromDate, "dtpFromDate");
            this.dtpFromDate.MaskInput = "{date}";
            this.dtpFromDate.Name = "dtpFromDate";
            // 
            // ultraGroupBox1
            // 
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Controls.Add(this.uvlExtList);
            this.ultraGroupBox1.Controls.Add(this.panelFilterSensor);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // uvlExtList
            // 
            this.uvlExtList.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            resources.ApplyResources(this.uvlExtList, "uvlExtList");
            this.uvlExtList.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.uvlExtList.Name = "uvlExtList";
            this.uvlExtList.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.uvlExtList.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlExtList.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlExtList.ViewSettingsList.ColumnWidth = 200;
            this.uvlExtList.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // panelFilterSensor
            // 
            this.panelFilterSensor.Controls.Add(this.ultraLabel4);
            this.panelFilterSensor.Controls.Add(this.CloseFilterButtonSensor);
            this.panelFilterSensor.Controls.Add(this.textBoxFilterSensor);
            resources.ApplyResources(this.panelFilterSensor, "panelFilterSensor");
            this.panelFilterSensor.Name = "panelFilterSensor";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // CloseFilterButtonSensor
            // 
            appearance38.Image = global::RentaZo.Properties.Resources.cancel;
            resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
            resources.ApplyResources(appearance38, "appearance38");
            appearance38.ForceApplyResources = "FontData|";
            this.CloseFilterButtonSensor.Appearance = appearance38;
            resources.ApplyResources(this.CloseFilterButtonSensor, "CloseFilterButtonSensor");
            this.CloseFilterButtonSensor.Name = "CloseFilterButtonSensor";
            this.CloseFilterButtonSensor.MouseLeave += new System.EventHandler(this.CloseFilterButtonSensor_MouseLeave);
            this.CloseFilterButtonSensor.Click += new System.EventHandler(this.CloseFilterButtonSensor_Click);
            this.CloseFilterButtonSensor.MouseEnter += new System.EventHandler(this.CloseFilterButtonSensor_MouseEnter);
            // 
            // textBoxFilterSensor
            // 
            resources.ApplyResources(this.textBoxFilterSensor, "textBoxFilterSensor");
            this.textBoxFilterSensor.Name = "textBoxFilterSensor";
            this.textBoxFilterSensor.TextChanged += new System.EventHandler(this.textBoxFilterSensor_TextChanged);
            // 
            // utExportWavefiles
            // 
            this.utExportWavefiles.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utExportWavefiles.Controls.Add(this.ultraTabPageControl1);
            this.utExportWavefiles.Controls.Add(this.ultraTabPageControl2);
            resources.ApplyResources(this.utExportWavefiles, "utExportWavefiles");
            this.utExportWavefiles.Name = "utExportWavefiles";
            this.utExportWavefiles.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab3.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab4.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            this.utExportWavefiles.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab4});
            this.utExportWavefiles.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // frmExportWavefiles
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.utExportWavefiles);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportWavefiles";
            this.Load += new System.EventHandler(this.frmExportWavefiles_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExportWavefiles_KeyDown);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ulvWavefiles)).EndInit();
            this.panelFilterWave.ResumeLayout(false);
            this.panelFilterWave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucApplyDateRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpToDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFromDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uvlExtList)).EndInit();
            this.panelFilterSensor.ResumeLayout(false);
            this.panelFilterSensor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utExportWavefiles)).EndInit();
            this.utExportWavefiles.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabControl utExportWavefiles;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinListView.UltraListView uvlExtList;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpToDate;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpFromDate;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraButton cmdApply;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private Infragistics.Win.Misc.UltraButton cmdClose;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucApplyDateRange;
        private Infragistics.Win.Misc.UltraButton cmdFolder;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFolder;
        private System.Windows.Forms.FolderBrowserDialog fbgPath;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private System.Windows.Forms.Panel panelFilterSensor;
        private Infragistics.Win.Misc.UltraButton CloseFilterButtonSensor;
        private System.Windows.Forms.TextBox textBoxFilterSensor;
        private System.Windows.Forms.Panel panelFilterWave;
        private Infragistics.Win.Misc.UltraButton CloseFilterButtonWave;
        private System.Windows.Forms.TextBox textBoxFilterWave;
        private Infragistics.Win.UltraWinListView.UltraListView ulvWavefiles;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private System.Windows.Forms.TextBox txtFilterWaveTs;
        private System.Windows.Forms.ProgressBar pbExport;
    }
}
