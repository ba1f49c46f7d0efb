namespace RentaZo.SystemConfig
{
    partial class frmDefaultSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDefaultSettings));
            Infragistics.Win.Appearance appearance109 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("DatabaseList", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DatabaseID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DatabaseName");
            Infragistics.Win.Appearance appearance110 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance111 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance112 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance113 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance114 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance115 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance116 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance117 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance118 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance119 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance120 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Samples", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PointID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PointNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PointLines");
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Windows", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WindowTypeID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WindowTypeCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WindowTypeName");
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance100 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance102 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance103 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance104 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance105 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance106 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance107 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance108 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override _override2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmbAccelerationUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbVelocityUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbTempUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdBrowsePinIcon = new Infragistics.Win.Misc.UltraButton();
            this.cmdBrowseDBIcon = new Infragistics.Win.Misc.UltraButton();
            this.upicPinIcon = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.upicDBIcon = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbDatabase = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ulblNoPoints = new Infragistics.Win.Misc.UltraLabel();
            this.utbTdPoints = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmbNoOfSamples = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.cmbWinFunction = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmbGarralia270Port = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbGarralia170Port = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmbPaperSize = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.picBoxSensor = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.chkExt = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkBasic = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.utExt = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.utBasic = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ucApplyProxySettings = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ugProxySettings = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugAuth = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtDomain = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtUserName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucEnableProxyAuth = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox7 = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbRaised = new System.Windows.Forms.RadioButton();
            this.rbInsert = new System.Windows.Forms.RadioButton();
            this.rbSolid = new System.Windows.Forms.RadioButton();
            this.rbDashed = new System.Windows.Forms.RadioButton();
            this.rbDotted = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.utabDefaults = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccelerationUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVelocityUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTempUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).BeginInit();
            this.ultraGroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utbTdPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).BeginInit();
            this.ultraGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNoOfSamples)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWinFunction)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGarralia270Port)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGarralia170Port)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPaperSize)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBasic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utExt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utBasic)).BeginInit();
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucApplyProxySettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugProxySettings)).BeginInit();
            this.ugProxySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugAuth)).BeginInit();
            this.ugAuth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucEnableProxyAuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            this.ultraGroupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utabDefaults)).BeginInit();
            this.utabDefaults.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox1);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.cmbAccelerationUnits);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel14);
            this.ultraGroupBox1.Controls.Add(this.cmbVelocityUnits);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel12);
            this.ultraGroupBox1.Controls.Add(this.cmbTempUnits);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel8);
            this.ultraGroupBox1.Controls.Add(this.cmdBrowsePinIcon);
            this.ultraGroupBox1.Controls.Add(this.cmdBrowseDBIcon);
            this.ultraGroupBox1.Controls.Add(this.upicPinIcon);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox1.Controls.Add(this.upicDBIcon);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox1.Controls.Add(this.cmbDatabase);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel6);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // cmbAccelerationUnits
            // 
            this.cmbAccelerationUnits.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbAccelerationUnits.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmbAccelerationUnits.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbAccelerationUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbAccelerationUnits, "cmbAccelerationUnits");
            this.cmbAccelerationUnits.Name = "cmbAccelerationUnits";
            // 
            // ultraLabel14
            // 
            resources.ApplyResources(this.ultraLabel14, "ultraLabel14");
            this.ultraLabel14.Name = "ultraLabel14";
            // 
            // cmbVelocityUnits
            // 
            this.cmbVelocityUnits.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbVelocityUnits.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmbVelocityUnits.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbVelocityUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbVelocityUnits, "cmbVelocityUnits");
            this.cmbVelocityUnits.Name = "cmbVelocityUnits";
            // 
            // ultraLabel12
            // 
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            // 
            // cmbTempUnits
            // 
            this.cmbTempUnits.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbTempUnits.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmbTempUnits.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbTempUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbTempUnits, "cmbTempUnits");
            this.cmbTempUnits.Name = "cmbTempUnits";
            // 
            // ultraLabel8
            // 
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            // 
            // cmdBrowsePinIcon
            // 
            this.cmdBrowsePinIcon.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdBrowsePinIcon, "cmdBrowsePinIcon");
            this.cmdBrowsePinIcon.Name = "cmdBrowsePinIcon";
            this.cmdBrowsePinIcon.Click += new System.EventHandler(this.cmdBrowsePinIcon_Click);
            // 
            // cmdBrowseDBIcon
            // 
            this.cmdBrowseDBIcon.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdBrowseDBIcon, "cmdBrowseDBIcon");
            this.cmdBrowseDBIcon.Name = "cmdBrowseDBIcon";
            this.cmdBrowseDBIcon.Click += new System.EventHandler(this.cmdBrowseDBIcon_Click);
            // 
            // upicPinIcon
            // 
            this.upicPinIcon.BorderShadowColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.upicPinIcon, "upicPinIcon");
            this.upicPinIcon.Name = "upicPinIcon";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // upicDBIcon
            // 
            this.upicDBIcon.BorderShadowColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.upicDBIcon, "upicDBIcon");
            this.upicDBIcon.Name = "upicDBIcon";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // cmbDatabase
            // 
            this.cmbDatabase.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbDatabase.CheckedListSettings.CheckStateMember = "";
            appearance109.BackColor = System.Drawing.SystemColors.Window;
            appearance109.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance109.FontData, "appearance109.FontData");
            resources.ApplyResources(appearance109, "appearance109");
            appearance109.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.Appearance = appearance109;
            this.cmbDatabase.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.Caption = resources.GetString("resource.Caption");
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 176;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.cmbDatabase.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.cmbDatabase.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbDatabase.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance110.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance110.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance110.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance110.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance110.FontData, "appearance110.FontData");
            resources.ApplyResources(appearance110, "appearance110");
            appearance110.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.GroupByBox.Appearance = appearance110;
            appearance111.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance111.FontData, "appearance111.FontData");
            resources.ApplyResources(appearance111, "appearance111");
            appearance111.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.GroupByBox.BandLabelAppearance = appearance111;
            this.cmbDatabase.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance112.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance112.BackColor2 = System.Drawing.SystemColors.Control;
            appearance112.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance112.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance112.FontData, "appearance112.FontData");
            resources.ApplyResources(appearance112, "appearance112");
            appearance112.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.GroupByBox.PromptAppearance = appearance112;
            this.cmbDatabase.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbDatabase.DisplayLayout.MaxRowScrollRegions = 1;
            appearance113.BackColor = System.Drawing.SystemColors.Window;
            appearance113.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance113.FontData, "appearance113.FontData");
            resources.ApplyResources(appearance113, "appearance113");
            appearance113.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.Override.ActiveCellAppearance = appearance113;
            appearance114.BackColor = System.Drawing.SystemColors.Highlight;
            appearance114.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance114.FontData, "appearance114.FontData");
            resources.ApplyResources(appearance114, "appearance114");
            appearance114.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.Override.ActiveRowAppearance = appearance114;
            this.cmbDatabase.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbDatabase.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance115.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance115.FontData, "appearance115.FontData");
            resources.ApplyResources(appearance115, "appearance115");
            appearance115.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.Override.CardAreaAppearance = appearance115;
            appearance116.BorderColor = System.Drawing.Color.Silver;
            appearance116.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance116.FontData, "appearance116.FontData");
            resources.ApplyResources(appearance116, "appearance116");
            appearance116.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.Override.CellAppearance = appearance116;
            this.cmbDatabase.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbDatabase.DisplayLayout.Override.CellPadding = 0;
            appearance117.BackColor = System.Drawing.SystemColors.Control;
            appearance117.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance117.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance117.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance117.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance117.FontData, "appearance117.FontData");
            resources.ApplyResources(appearance117, "appearance117");
            appearance117.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.Override.GroupByRowAppearance = appearance117;
            resources.ApplyResources(appearance118, "appearance118");
            resources.ApplyResources(appearance118.FontData, "appearance118.FontData");
            appearance118.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.Override.HeaderAppearance = appearance118;
            this.cmbDatabase.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbDatabase.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance119.BackColor = System.Drawing.SystemColors.Window;
            appearance119.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance119.FontData, "appearance119.FontData");
            resources.ApplyResources(appearance119, "appearance119");
            appearance119.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.Override.RowAppearance = appearance119;
            this.cmbDatabase.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance120.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance120.FontData, "appearance120.FontData");
            resources.ApplyResources(appearance120, "appearance120");
            appearance120.ForceApplyResources = "FontData|";
            this.cmbDatabase.DisplayLayout.Override.TemplateAddRowAppearance = appearance120;
            this.cmbDatabase.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbDatabase.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbDatabase.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbDatabase.DisplayMember = "DatabaseName";
            this.cmbDatabase.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbDatabase.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.cmbDatabase, "cmbDatabase");
            this.cmbDatabase.Name = "cmbDatabase";
            this.cmbDatabase.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.cmbDatabase.ValueMember = "DatabaseID";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox2);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.ultraGroupBox6);
            this.ultraGroupBox2.Controls.Add(this.ultraGroupBox5);
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ultraGroupBox6
            // 
            this.ultraGroupBox6.Controls.Add(this.ulblNoPoints);
            this.ultraGroupBox6.Controls.Add(this.utbTdPoints);
            resources.ApplyResources(this.ultraGroupBox6, "ultraGroupBox6");
            this.ultraGroupBox6.Name = "ultraGroupBox6";
            this.ultraGroupBox6.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ulblNoPoints
            // 
            resources.ApplyResources(this.ulblNoPoints, "ulblNoPoints");
            this.ulblNoPoints.Name = "ulblNoPoints";
            // 
            // utbTdPoints
            // 
            this.utbTdPoints.LargeChange = 50;
            resources.ApplyResources(this.utbTdPoints, "utbTdPoints");
            this.utbTdPoints.MaxValue = 20000;
            this.utbTdPoints.MidpointSettings.Value = 15000;
            this.utbTdPoints.MinValue = 10000;
            this.utbTdPoints.Name = "utbTdPoints";
            this.utbTdPoints.Value = 10000;
            this.utbTdPoints.ValueObject = 10000;
            this.utbTdPoints.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.Office2007;
            this.utbTdPoints.ValueChanged += new System.EventHandler(this.utbTdPoints_ValueChanged);
            // 
            // ultraGroupBox5
            // 
            this.ultraGroupBox5.Controls.Add(this.cmbNoOfSamples);
            this.ultraGroupBox5.Controls.Add(this.cmbWinFunction);
            this.ultraGroupBox5.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox5.Controls.Add(this.ultraLabel2);
            resources.ApplyResources(this.ultraGroupBox5, "ultraGroupBox5");
            this.ultraGroupBox5.Name = "ultraGroupBox5";
            this.ultraGroupBox5.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // cmbNoOfSamples
            // 
            this.cmbNoOfSamples.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbNoOfSamples.CheckedListSettings.CheckStateMember = "";
            appearance73.BackColor = System.Drawing.SystemColors.Window;
            appearance73.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance73.FontData, "appearance73.FontData");
            resources.ApplyResources(appearance73, "appearance73");
            appearance73.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.Appearance = appearance73;
            this.cmbNoOfSamples.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand2.ColHeadersVisible = false;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.Header.Caption = resources.GetString("resource.Caption1");
            ultraGridColumn5.Header.VisiblePosition = 2;
            ultraGridColumn5.Width = 144;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
            this.cmbNoOfSamples.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.cmbNoOfSamples.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbNoOfSamples.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance74.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance74.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance74.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance74.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance74.FontData, "appearance74.FontData");
            resources.ApplyResources(appearance74, "appearance74");
            appearance74.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.GroupByBox.Appearance = appearance74;
            appearance75.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance75.FontData, "appearance75.FontData");
            resources.ApplyResources(appearance75, "appearance75");
            appearance75.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.GroupByBox.BandLabelAppearance = appearance75;
            this.cmbNoOfSamples.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance76.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance76.BackColor2 = System.Drawing.SystemColors.Control;
            appearance76.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance76.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance76.FontData, "appearance76.FontData");
            resources.ApplyResources(appearance76, "appearance76");
            appearance76.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.GroupByBox.PromptAppearance = appearance76;
            this.cmbNoOfSamples.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbNoOfSamples.DisplayLayout.MaxRowScrollRegions = 1;
            appearance77.BackColor = System.Drawing.SystemColors.Window;
            appearance77.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance77.FontData, "appearance77.FontData");
            resources.ApplyResources(appearance77, "appearance77");
            appearance77.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.Override.ActiveCellAppearance = appearance77;
            appearance78.BackColor = System.Drawing.SystemColors.Highlight;
            appearance78.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance78.FontData, "appearance78.FontData");
            resources.ApplyResources(appearance78, "appearance78");
            appearance78.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.Override.ActiveRowAppearance = appearance78;
            this.cmbNoOfSamples.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbNoOfSamples.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance79.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance79.FontData, "appearance79.FontData");
            resources.ApplyResources(appearance79, "appearance79");
            appearance79.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.Override.CardAreaAppearance = appearance79;
            appearance80.BorderColor = System.Drawing.Color.Silver;
            appearance80.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance80.FontData, "appearance80.FontData");
            resources.ApplyResources(appearance80, "appearance80");
            appearance80.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.Override.CellAppearance = appearance80;
            this.cmbNoOfSamples.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbNoOfSamples.DisplayLayout.Override.CellPadding = 0;
            appearance81.BackColor = System.Drawing.SystemColors.Control;
            appearance81.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance81.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance81.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance81.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance81.FontData, "appearance81.FontData");
            resources.ApplyResources(appearance81, "appearance81");
            appearance81.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.Override.GroupByRowAppearance = appearance81;
            resources.ApplyResources(appearance82, "appearance82");
            resources.ApplyResources(appearance82.FontData, "appearance82.FontData");
            appearance82.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.Override.HeaderAppearance = appearance82;
            this.cmbNoOfSamples.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbNoOfSamples.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance83.BackColor = System.Drawing.SystemColors.Window;
            appearance83.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance83.FontData, "appearance83.FontData");
            resources.ApplyResources(appearance83, "appearance83");
            appearance83.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.Override.RowAppearance = appearance83;
            this.cmbNoOfSamples.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance84.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance84.FontData, "appearance84.FontData");
            resources.ApplyResources(appearance84, "appearance84");
            appearance84.ForceApplyResources = "FontData|";
            this.cmbNoOfSamples.DisplayLayout.Override.TemplateAddRowAppearance = appearance84;
            this.cmbNoOfSamples.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbNoOfSamples.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbNoOfSamples.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbNoOfSamples.DisplayMember = "PointLines";
            this.cmbNoOfSamples.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbNoOfSamples.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.cmbNoOfSamples, "cmbNoOfSamples");
            this.cmbNoOfSamples.Name = "cmbNoOfSamples";
            this.cmbNoOfSamples.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.cmbNoOfSamples.ValueMember = "PointNumber";
            // 
            // cmbWinFunction
            // 
            this.cmbWinFunction.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbWinFunction.CheckedListSettings.CheckStateMember = "";
            appearance97.BackColor = System.Drawing.SystemColors.Window;
            appearance97.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance97.FontData, "appearance97.FontData");
            resources.ApplyResources(appearance97, "appearance97");
            appearance97.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.Appearance = appearance97;
            this.cmbWinFunction.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand3.ColHeadersVisible = false;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn6.Header.VisiblePosition = 0;
            ultraGridColumn6.Hidden = true;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn7.Header.VisiblePosition = 1;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn8.Header.Caption = resources.GetString("resource.Caption2");
            ultraGridColumn8.Header.VisiblePosition = 2;
            ultraGridColumn8.Width = 144;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8});
            this.cmbWinFunction.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.cmbWinFunction.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbWinFunction.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance98.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance98.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance98.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance98.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance98.FontData, "appearance98.FontData");
            resources.ApplyResources(appearance98, "appearance98");
            appearance98.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.GroupByBox.Appearance = appearance98;
            appearance99.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance99.FontData, "appearance99.FontData");
            resources.ApplyResources(appearance99, "appearance99");
            appearance99.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.GroupByBox.BandLabelAppearance = appearance99;
            this.cmbWinFunction.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance100.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance100.BackColor2 = System.Drawing.SystemColors.Control;
            appearance100.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance100.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance100.FontData, "appearance100.FontData");
            resources.ApplyResources(appearance100, "appearance100");
            appearance100.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.GroupByBox.PromptAppearance = appearance100;
            this.cmbWinFunction.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbWinFunction.DisplayLayout.MaxRowScrollRegions = 1;
            appearance101.BackColor = System.Drawing.SystemColors.Window;
            appearance101.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance101.FontData, "appearance101.FontData");
            resources.ApplyResources(appearance101, "appearance101");
            appearance101.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.Override.ActiveCellAppearance = appearance101;
            appearance102.BackColor = System.Drawing.SystemColors.Highlight;
            appearance102.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance102.FontData, "appearance102.FontData");
            resources.ApplyResources(appearance102, "appearance102");
            appearance102.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.Override.ActiveRowAppearance = appearance102;
            this.cmbWinFunction.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbWinFunction.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance103.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance103.FontData, "appearance103.FontData");
            resources.ApplyResources(appearance103, "appearance103");
            appearance103.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.Override.CardAreaAppearance = appearance103;
            appearance104.BorderColor = System.Drawing.Color.Silver;
            appearance104.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance104.FontData, "appearance104.FontData");
            resources.ApplyResources(appearance104, "appearance104");
            appearance104.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.Override.CellAppearance = appearance104;
            this.cmbWinFunction.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbWinFunction.DisplayLayout.Override.CellPadding = 0;
            appearance105.BackColor = System.Drawing.SystemColors.Control;
            appearance105.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance105.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance105.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance105.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance105.FontData, "appearance105.FontData");
            resources.ApplyResources(appearance105, "appearance105");
            appearance105.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.Override.GroupByRowAppearance = appearance105;
            resources.ApplyResources(appearance106, "appearance106");
            resources.ApplyResources(appearance106.FontData, "appearance106.FontData");
            appearance106.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.Override.HeaderAppearance = appearance106;
            this.cmbWinFunction.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbWinFunction.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance107.BackColor = System.Drawing.SystemColors.Window;
            appearance107.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance107.FontData, "appearance107.FontData");
            resources.ApplyResources(appearance107, "appearance107");
            appearance107.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.Override.RowAppearance = appearance107;
            this.cmbWinFunction.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance108.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance108.FontData, "appearance108.FontData");
            resources.ApplyResources(appearance108, "appearance108");
            appearance108.ForceApplyResources = "FontData|";
            this.cmbWinFunction.DisplayLayout.Override.TemplateAddRowAppearance = appearance108;
            this.cmbWinFunction.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbWinFunction.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbWinFunction.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbWinFunction.DisplayMember = "WindowTypeName";
            this.cmbWinFunction.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbWinFunction.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.cmbWinFunction, "cmbWinFunction");
            this.cmbWinFunction.Name = "cmbWinFunction";
            this.cmbWinFunction.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.cmbWinFunction.ValueMember = "WindowTypeCode";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraGroupBox3);
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.cmbGarralia270Port);
            this.ultraGroupBox3.Controls.Add(this.cmbGarralia170Port);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel7);
            resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // cmbGarralia270Port
            // 
            this.cmbGarralia270Port.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbGarralia270Port.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbGarralia270Port.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbGarralia270Port, "cmbGarralia270Port");
            this.cmbGarralia270Port.Name = "cmbGarralia270Port";
            // 
            // cmbGarralia170Port
            // 
            this.cmbGarralia170Port.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbGarralia170Port.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbGarralia170Port.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbGarralia170Port, "cmbGarralia170Port");
            this.cmbGarralia170Port.Name = "cmbGarralia170Port";
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.ultraGroupBox4);
            resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Controls.Add(this.cmbPaperSize);
            this.ultraGroupBox4.Controls.Add(this.ultraLabel9);
            resources.ApplyResources(this.ultraGroupBox4, "ultraGroupBox4");
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // cmbPaperSize
            // 
            this.cmbPaperSize.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbPaperSize.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbPaperSize.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbPaperSize, "cmbPaperSize");
            this.cmbPaperSize.Name = "cmbPaperSize";
            // 
            // ultraLabel9
            // 
            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.picBoxSensor);
            this.ultraTabPageControl5.Controls.Add(this.chkExt);
            this.ultraTabPageControl5.Controls.Add(this.chkBasic);
            this.ultraTabPageControl5.Controls.Add(this.ultraLabel11);
            this.ultraTabPageControl5.Controls.Add(this.utExt);
            this.ultraTabPageControl5.Controls.Add(this.ultraLabel10);
            this.ultraTabPageControl5.Controls.Add(this.utBasic);
            resources.ApplyResources(this.ultraTabPageControl5, "ultraTabPageControl5");
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            // 
            // picBoxSensor
            // 
            this.picBoxSensor.BackColor = System.Drawing.Color.Transparent;
            this.picBoxSensor.BorderShadowColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.picBoxSensor, "picBoxSensor");
            this.picBoxSensor.Name = "picBoxSensor";
            // 
            // chkExt
            // 
            this.chkExt.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.chkExt, "chkExt");
            this.chkExt.Name = "chkExt";
            this.chkExt.Style = Infragistics.Win.EditCheckStyle.Button;
            this.chkExt.CheckedChanged += new System.EventHandler(this.chkExt_CheckedChanged);
            // 
            // chkBasic
            // 
            this.chkBasic.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.chkBasic, "chkBasic");
            this.chkBasic.Name = "chkBasic";
            this.chkBasic.Style = Infragistics.Win.EditCheckStyle.Button;
            this.chkBasic.CheckedChanged += new System.EventHandler(this.chkBasic_CheckedChanged);
            // 
            // ultraLabel11
            // 
            resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
            this.ultraLabel11.Name = "ultraLabel11";
            // 
            // utExt
            // 
            this.utExt.AllowDrop = true;
            this.utExt.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.utExt.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            this.utExt.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.utExt, "utExt");
            this.utExt.Name = "utExt";
            _override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            _override1.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.SingleAutoDrag;
            this.utExt.Override = _override1;
            this.utExt.Tag = "Ext";
            this.utExt.SelectionDragStart += new System.EventHandler(this.utExt_SelectionDragStart);
            this.utExt.DragOver += new System.Windows.Forms.DragEventHandler(this.utExt_DragOver);
            this.utExt.DragDrop += new System.Windows.Forms.DragEventHandler(this.utExt_DragDrop);
            // 
            // ultraLabel10
            // 
            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";
            // 
            // utBasic
            // 
            this.utBasic.AllowDrop = true;
            this.utBasic.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.utBasic.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            this.utBasic.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.utBasic, "utBasic");
            this.utBasic.Name = "utBasic";
            _override2.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            _override2.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
            _override2.SelectionType = Infragistics.Win.UltraWinTree.SelectType.SingleAutoDrag;
            this.utBasic.Override = _override2;
            this.utBasic.Tag = "Basic";
            this.utBasic.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.utBasic_AfterSelect);
            this.utBasic.SelectionDragStart += new System.EventHandler(this.utBasic_SelectionDragStart);
            this.utBasic.DragOver += new System.Windows.Forms.DragEventHandler(this.utBasic_DragOver);
            this.utBasic.Leave += new System.EventHandler(this.utBasic_Leave);
            this.utBasic.DragDrop += new System.Windows.Forms.DragEventHandler(this.utBasic_DragDrop);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.ucApplyProxySettings);
            this.ultraTabPageControl6.Controls.Add(this.ugProxySettings);
            resources.ApplyResources(this.ultraTabPageControl6, "ultraTabPageControl6");
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            // 
            // ucApplyProxySettings
            // 
            this.ucApplyProxySettings.Checked = true;
            this.ucApplyProxySettings.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ucApplyProxySettings, "ucApplyProxySettings");
            this.ucApplyProxySettings.Name = "ucApplyProxySettings";
            this.ucApplyProxySettings.CheckedChanged += new System.EventHandler(this.ucApplyProxySettings_CheckedChanged);
            // 
            // ugProxySettings
            // 
            this.ugProxySettings.Controls.Add(this.ugAuth);
            this.ugProxySettings.Controls.Add(this.txtPort);
            this.ugProxySettings.Controls.Add(this.ucEnableProxyAuth);
            this.ugProxySettings.Controls.Add(this.txtAddress);
            this.ugProxySettings.Controls.Add(this.label1);
            this.ugProxySettings.Controls.Add(this.label3);
            resources.ApplyResources(this.ugProxySettings, "ugProxySettings");
            this.ugProxySettings.Name = "ugProxySettings";
            this.ugProxySettings.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ugAuth
            // 
            this.ugAuth.Controls.Add(this.txtDomain);
            this.ugAuth.Controls.Add(this.txtPassword);
            this.ugAuth.Controls.Add(this.txtUserName);
            this.ugAuth.Controls.Add(this.label5);
            this.ugAuth.Controls.Add(this.label4);
            this.ugAuth.Controls.Add(this.label2);
            resources.ApplyResources(this.ugAuth, "ugAuth");
            this.ugAuth.Name = "ugAuth";
            this.ugAuth.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // txtDomain
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.txtDomain.Appearance = appearance1;
            this.txtDomain.BackColor = System.Drawing.Color.White;
            this.txtDomain.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtDomain.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.MaxLength = 50;
            this.txtDomain.Name = "txtDomain";
            // 
            // txtPassword
            // 
            appearance16.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.txtPassword.Appearance = appearance16;
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtPassword.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.MaxLength = 50;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            // 
            // txtUserName
            // 
            appearance17.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            this.txtUserName.Appearance = appearance17;
            this.txtUserName.BackColor = System.Drawing.Color.White;
            this.txtUserName.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtUserName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.MaxLength = 50;
            this.txtUserName.Name = "txtUserName";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtPort
            // 
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.txtPort.Appearance = appearance2;
            this.txtPort.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtPort.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.MinValue = 0;
            this.txtPort.Name = "txtPort";
            this.txtPort.Nullable = true;
            this.txtPort.PromptChar = ' ';
            this.txtPort.Value = null;
            // 
            // ucEnableProxyAuth
            // 
            this.ucEnableProxyAuth.Checked = true;
            this.ucEnableProxyAuth.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ucEnableProxyAuth, "ucEnableProxyAuth");
            this.ucEnableProxyAuth.Name = "ucEnableProxyAuth";
            this.ucEnableProxyAuth.CheckedChanged += new System.EventHandler(this.ucEnableProxyAuth_CheckedChanged);
            // 
            // txtAddress
            // 
            appearance15.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.txtAddress.Appearance = appearance15;
            this.txtAddress.BackColor = System.Drawing.Color.White;
            this.txtAddress.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtAddress.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtAddress, "txtAddress");
            this.txtAddress.MaxLength = 50;
            this.txtAddress.Name = "txtAddress";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.ultraGroupBox7);
            resources.ApplyResources(this.ultraTabPageControl7, "ultraTabPageControl7");
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Controls.Add(this.rbRaised);
            this.ultraGroupBox7.Controls.Add(this.rbInsert);
            this.ultraGroupBox7.Controls.Add(this.rbSolid);
            this.ultraGroupBox7.Controls.Add(this.rbDashed);
            this.ultraGroupBox7.Controls.Add(this.rbDotted);
            this.ultraGroupBox7.Controls.Add(this.rbNone);
            this.ultraGroupBox7.Controls.Add(this.ultraLabel13);
            resources.ApplyResources(this.ultraGroupBox7, "ultraGroupBox7");
            this.ultraGroupBox7.Name = "ultraGroupBox7";
            this.ultraGroupBox7.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // rbRaised
            // 
            resources.ApplyResources(this.rbRaised, "rbRaised");
            this.rbRaised.Name = "rbRaised";
            this.rbRaised.TabStop = true;
            this.rbRaised.UseVisualStyleBackColor = true;
            // 
            // rbInsert
            // 
            resources.ApplyResources(this.rbInsert, "rbInsert");
            this.rbInsert.Name = "rbInsert";
            this.rbInsert.TabStop = true;
            this.rbInsert.UseVisualStyleBackColor = true;
            // 
            // rbSolid
            // 
            resources.ApplyResources(this.rbSolid, "rbSolid");
            this.rbSolid.Name = "rbSolid";
            this.rbSolid.TabStop = true;
            this.rbSolid.UseVisualStyleBackColor = true;
            // 
            // rbDashed
            // 
            resources.ApplyResources(this.rbDashed, "rbDashed");
            this.rbDashed.Name = "rbDashed";
            this.rbDashed.TabStop = true;
            this.rbDashed.UseVisualStyleBackColor = true;
            // 
            // rbDotted
            // 
            resources.ApplyResources(this.rbDotted, "rbDotted");
            this.rbDotted.Name = "rbDotted";
            this.rbDotted.TabStop = true;
            this.rbDotted.UseVisualStyleBackColor = true;
            // 
            // rbNone
            // 
            resources.ApplyResources(this.rbNone, "rbNone");
            this.rbNone.Name = "rbNone";
            this.rbNone.TabStop = true;
            this.rbNone.UseVisualStyleBackColor = true;
            // 
            // ultraLabel13
            // 
            resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
            this.ultraLabel13.Name = "ultraLabel13";
            // 
            // utabDefaults
            // 
            this.utabDefaults.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl1);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl2);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl3);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl4);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl5);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl6);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl7);
            resources.ApplyResources(this.utabDefaults, "utabDefaults");
            this.utabDefaults.Name = "utabDefaults";
            this.utabDefaults.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.utabDefaults.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            this.utabDefaults.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit;
            ultraTab1.Key = "tpGeneral";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "tpFFT";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "tpComPort";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab4.Key = "kPrinter";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab5.Key = "kSensors";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab6.Key = "kConnection";
            ultraTab6.TabPage = this.ultraTabPageControl6;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            ultraTab7.Key = "kTreeView";
            ultraTab7.TabPage = this.ultraTabPageControl7;
            resources.ApplyResources(ultraTab7, "ultraTab7");
            ultraTab7.ForceApplyResources = "";
            this.utabDefaults.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7});
            this.utabDefaults.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // frmDefaultSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.utabDefaults);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDefaultSettings";
            this.Load += new System.EventHandler(this.frmDefaultSettings_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDefaultSettings_KeyDown);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccelerationUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVelocityUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTempUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).EndInit();
            this.ultraGroupBox6.ResumeLayout(false);
            this.ultraGroupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utbTdPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).EndInit();
            this.ultraGroupBox5.ResumeLayout(false);
            this.ultraGroupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNoOfSamples)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWinFunction)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGarralia270Port)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGarralia170Port)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            this.ultraGroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPaperSize)).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.ultraTabPageControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBasic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utExt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utBasic)).EndInit();
            this.ultraTabPageControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ucApplyProxySettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugProxySettings)).EndInit();
            this.ugProxySettings.ResumeLayout(false);
            this.ugProxySettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugAuth)).EndInit();
            this.ugAuth.ResumeLayout(false);
            this.ugAuth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucEnableProxyAuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress)).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            this.ultraGroupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utabDefaults)).EndInit();
            this.utabDefaults.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabControl utabDefaults;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbDatabase;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbWinFunction;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbNoOfSamples;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox upicPinIcon;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox upicDBIcon;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGarralia270Port;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGarralia170Port;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbPaperSize;
        private Infragistics.Win.Misc.UltraButton cmdBrowseDBIcon;
        private Infragistics.Win.Misc.UltraButton cmdBrowsePinIcon;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbTempUnits;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        internal Infragistics.Win.UltraWinTree.UltraTree utBasic;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        internal Infragistics.Win.UltraWinTree.UltraTree utExt;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkExt;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBasic;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox5;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
        private Infragistics.Win.UltraWinEditors.UltraTrackBar utbTdPoints;
        private Infragistics.Win.Misc.UltraLabel ulblNoPoints;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbVelocityUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Win.Misc.UltraGroupBox ugProxySettings;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucEnableProxyAuth;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtPort;
        private Infragistics.Win.Misc.UltraGroupBox ugAuth;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDomain;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPassword;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucApplyProxySettings;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private System.Windows.Forms.RadioButton rbRaised;
        private System.Windows.Forms.RadioButton rbInsert;
        private System.Windows.Forms.RadioButton rbSolid;
        private System.Windows.Forms.RadioButton rbDashed;
        private System.Windows.Forms.RadioButton rbDotted;
        private System.Windows.Forms.RadioButton rbNone;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbAccelerationUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox picBoxSensor;
    }
}
