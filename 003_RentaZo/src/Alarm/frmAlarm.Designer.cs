namespace RentaZo.Alarm
{
    partial class frmAlarm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlarm));
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Next Alarm", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Previous Alarm", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SensorViews", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HardID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupUnit");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupType");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.chkAbsolute = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ugbAbsolute = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblDColOne = new Infragistics.Win.Misc.UltraLabel();
            this.lblDColThree = new Infragistics.Win.Misc.UltraLabel();
            this.lblDColTwo = new Infragistics.Win.Misc.UltraLabel();
            this.lblColorOne = new Infragistics.Win.Misc.UltraLabel();
            this.lblColorThree = new Infragistics.Win.Misc.UltraLabel();
            this.lblColorTwo = new Infragistics.Win.Misc.UltraLabel();
            this.cmbValidThree = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbValidTwo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbValidOne = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.txtThresholdThree = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtThresholdTwo = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtThresholdOne = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.picThree = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.picTwo = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.picOne = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.txtLevelThree = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtLevelTwo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtLevelOne = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.lblAbTh = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.chkSafe = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ugbSafe = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtUpperLimit = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtLowerLimit = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkIncludeUpperLimit = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkIncludeLowerLimit = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.lblSMTh = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.chkRelative = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ugbRelative = new Infragistics.Win.Misc.UltraGroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.optStartingValue = new System.Windows.Forms.RadioButton();
            this.lblP4 = new System.Windows.Forms.Label();
            this.lblP3 = new System.Windows.Forms.Label();
            this.lblP2 = new System.Windows.Forms.Label();
            this.lblP1 = new System.Windows.Forms.Label();
            this.txtDecreDanger = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtDecreWarning = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtIncreDanger = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtIncreWarning = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.cmdSelectRefVal = new Infragistics.Win.Misc.UltraButton();
            this.lblRMTh = new System.Windows.Forms.Label();
            this.optReferenceValue = new System.Windows.Forms.RadioButton();
            this.optPreviousValue = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkGrowingDown = new System.Windows.Forms.CheckBox();
            this.chkGrowingUp = new System.Windows.Forms.CheckBox();
            this.txtReferenceValue = new System.Windows.Forms.TextBox();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.optExtended = new System.Windows.Forms.RadioButton();
            this.optBasic = new System.Windows.Forms.RadioButton();
            this.cmdNext = new Infragistics.Win.Misc.UltraButton();
            this.cmdPrevious = new Infragistics.Win.Misc.UltraButton();
            this.txtAlarmName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmbTriggerOn = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ucSensorList = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.utcAlarmModes = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            this.cmdAttach = new Infragistics.Win.Misc.UltraButton();
            this.uToolTips = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAbsolute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbAbsolute)).BeginInit();
            this.ugbAbsolute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValidThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValidTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValidOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThresholdThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThresholdTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThresholdOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLevelThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLevelTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLevelOne)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSafe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSafe)).BeginInit();
            this.ugbSafe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeLowerLimit)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRelative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbRelative)).BeginInit();
            this.ugbRelative.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecreDanger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecreWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIncreDanger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIncreWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlarmName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTriggerOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utcAlarmModes)).BeginInit();
            this.utcAlarmModes.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.chkAbsolute);
            this.ultraTabPageControl1.Controls.Add(this.ugbAbsolute);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // chkAbsolute
            // 
            this.chkAbsolute.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.chkAbsolute, "chkAbsolute");
            this.chkAbsolute.Name = "chkAbsolute";
            this.chkAbsolute.CheckedChanged += new System.EventHandler(this.chkAbsolute_CheckedChanged);
            // 
            // ugbAbsolute
            // 
            this.ugbAbsolute.Controls.Add(this.lblDColOne);
            this.ugbAbsolute.Controls.Add(this.lblDColThree);
            this.ugbAbsolute.Controls.Add(this.lblDColTwo);
            this.ugbAbsolute.Controls.Add(this.lblColorOne);
            this.ugbAbsolute.Controls.Add(this.lblColorThree);
            this.ugbAbsolute.Controls.Add(this.lblColorTwo);
            this.ugbAbsolute.Controls.Add(this.cmbValidThree);
            this.ugbAbsolute.Controls.Add(this.cmbValidTwo);
            this.ugbAbsolute.Controls.Add(this.cmbValidOne);
            this.ugbAbsolute.Controls.Add(this.txtThresholdThree);
            this.ugbAbsolute.Controls.Add(this.txtThresholdTwo);
            this.ugbAbsolute.Controls.Add(this.txtThresholdOne);
            this.ugbAbsolute.Controls.Add(this.picThree);
            this.ugbAbsolute.Controls.Add(this.picTwo);
            this.ugbAbsolute.Controls.Add(this.picOne);
            this.ugbAbsolute.Controls.Add(this.txtLevelThree);
            this.ugbAbsolute.Controls.Add(this.txtLevelTwo);
            this.ugbAbsolute.Controls.Add(this.txtLevelOne);
            this.ugbAbsolute.Controls.Add(this.ultraLabel4);
            this.ugbAbsolute.Controls.Add(this.lblAbTh);
            this.ugbAbsolute.Controls.Add(this.ultraLabel2);
            this.ugbAbsolute.Controls.Add(this.ultraLabel1);
            resources.ApplyResources(this.ugbAbsolute, "ugbAbsolute");
            this.ugbAbsolute.Name = "ugbAbsolute";
            this.ugbAbsolute.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio2005;
            // 
            // lblDColOne
            // 
            appearance31.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|";
            this.lblDColOne.Appearance = appearance31;
            resources.ApplyResources(this.lblDColOne, "lblDColOne");
            this.lblDColOne.Name = "lblDColOne";
            // 
            // lblDColThree
            // 
            appearance33.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            resources.ApplyResources(appearance33, "appearance33");
            appearance33.ForceApplyResources = "FontData|";
            this.lblDColThree.Appearance = appearance33;
            resources.ApplyResources(this.lblDColThree, "lblDColThree");
            this.lblDColThree.Name = "lblDColThree";
            // 
            // lblDColTwo
            // 
            appearance32.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "FontData|";
            this.lblDColTwo.Appearance = appearance32;
            resources.ApplyResources(this.lblDColTwo, "lblDColTwo");
            this.lblDColTwo.Name = "lblDColTwo";
            // 
            // lblColorOne
            // 
            resources.ApplyResources(this.lblColorOne, "lblColorOne");
            this.lblColorOne.Name = "lblColorOne";
            // 
            // lblColorThree
            // 
            resources.ApplyResources(this.lblColorThree, "lblColorThree");
            this.lblColorThree.Name = "lblColorThree";
            // 
            // lblColorTwo
            // 
            resources.ApplyResources(this.lblColorTwo, "lblColorTwo");
            this.lblColorTwo.Name = "lblColorTwo";
            // 
            // cmbValidThree
            // 
            this.cmbValidThree.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbValidThree.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.cmbValidThree.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbValidThree.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbValidThree, "cmbValidThree");
            this.cmbValidThree.Name = "cmbValidThree";
            this.cmbValidThree.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // cmbValidTwo
            // 
            this.cmbValidTwo.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbValidTwo.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.cmbValidTwo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbValidTwo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbValidTwo, "cmbValidTwo");
            this.cmbValidTwo.Name = "cmbValidTwo";
            this.cmbValidTwo.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // cmbValidOne
            // 
            this.cmbValidOne.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbValidOne.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.cmbValidOne.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbValidOne.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbValidOne, "cmbValidOne");
            this.cmbValidOne.Name = "cmbValidOne";
            this.cmbValidOne.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // txtThresholdThree
            // 
            appearance30.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "FontData|";
            this.txtThresholdThree.Appearance = appearance30;
            this.txtThresholdThree.BackColor = System.Drawing.Color.White;
            this.txtThresholdThree.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtThresholdThree.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtThresholdThree, "txtThresholdThree");
            this.txtThresholdThree.MaskInput = "-nnn,nnn,nnn.nn";
            this.txtThresholdThree.Name = "txtThresholdThree";
            this.txtThresholdThree.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtThresholdThree.PromptChar = ' ';
            this.txtThresholdThree.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.txtThresholdThree.Enter += new System.EventHandler(this.txtThresholdThree_Enter);
            // 
            // txtThresholdTwo
            // 
            appearance29.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|";
            this.txtThresholdTwo.Appearance = appearance29;
            this.txtThresholdTwo.BackColor = System.Drawing.Color.White;
            this.txtThresholdTwo.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtThresholdTwo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtThresholdTwo, "txtThresholdTwo");
            this.txtThresholdTwo.MaskInput = "-nnn,nnn,nnn.nn";
            this.txtThresholdTwo.Name = "txtThresholdTwo";
            this.txtThresholdTwo.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtThresholdTwo.PromptChar = ' ';
            this.txtThresholdTwo.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.txtThresholdTwo.Enter += new System.EventHandler(this.txtThresholdTwo_Enter);
            // 
            // txtThresholdOne
            // 
            appearance28.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|";
            this.txtThresholdOne.Appearance = appearance28;
            this.txtThresholdOne.BackColor = System.Drawing.Color.White;
            this.txtThresholdOne.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtThresholdOne.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtThresholdOne, "txtThresholdOne");
            this.txtThresholdOne.MaskInput = "-nnn,nnn,nnn.nn";
            this.txtThresholdOne.Name = "txtThresholdOne";
            this.txtThresholdOne.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtThresholdOne.PromptChar = ' ';
            this.txtThresholdOne.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.txtThresholdOne.Enter += new System.EventHandler(this.txtThresholdOne_Enter);
            // 
            // picThree
            // 
            this.picThree.BorderShadowColor = System.Drawing.Color.Empty;
            this.picThree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.picThree, "picThree");
            this.picThree.Name = "picThree";
            // 
            // picTwo
            // 
            this.picTwo.BorderShadowColor = System.Drawing.Color.Empty;
            this.picTwo.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.picTwo, "picTwo");
            this.picTwo.Name = "picTwo";
            // 
            // picOne
            // 
            this.picOne.BorderShadowColor = System.Drawing.Color.Empty;
            this.picOne.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.picOne, "picOne");
            this.picOne.Name = "picOne";
            // 
            // txtLevelThree
            // 
            appearance13.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            this.txtLevelThree.Appearance = appearance13;
            this.txtLevelThree.BackColor = System.Drawing.Color.White;
            this.txtLevelThree.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtLevelThree.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtLevelThree, "txtLevelThree");
            this.txtLevelThree.MaxLength = 50;
            this.txtLevelThree.Name = "txtLevelThree";
            this.txtLevelThree.ReadOnly = true;
            this.txtLevelThree.TabStop = false;
            // 
            // txtLevelTwo
            // 
            appearance15.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.txtLevelTwo.Appearance = appearance15;
            this.txtLevelTwo.BackColor = System.Drawing.Color.White;
            this.txtLevelTwo.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtLevelTwo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtLevelTwo, "txtLevelTwo");
            this.txtLevelTwo.MaxLength = 50;
            this.txtLevelTwo.Name = "txtLevelTwo";
            this.txtLevelTwo.ReadOnly = true;
            this.txtLevelTwo.TabStop = false;
            // 
            // txtLevelOne
            // 
            appearance16.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.txtLevelOne.Appearance = appearance16;
            this.txtLevelOne.BackColor = System.Drawing.Color.White;
            this.txtLevelOne.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtLevelOne.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtLevelOne, "txtLevelOne");
            this.txtLevelOne.MaxLength = 50;
            this.txtLevelOne.Name = "txtLevelOne";
            this.txtLevelOne.ReadOnly = true;
            this.txtLevelOne.TabStop = false;
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // lblAbTh
            // 
            resources.ApplyResources(this.lblAbTh, "lblAbTh");
            this.lblAbTh.Name = "lblAbTh";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.chkSafe);
            this.ultraTabPageControl2.Controls.Add(this.ugbSafe);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // chkSafe
            // 
            this.chkSafe.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.chkSafe, "chkSafe");
            this.chkSafe.Name = "chkSafe";
            this.chkSafe.CheckedChanged += new System.EventHandler(this.chkSafe_CheckedChanged);
            // 
            // ugbSafe
            // 
            this.ugbSafe.Controls.Add(this.txtUpperLimit);
            this.ugbSafe.Controls.Add(this.txtLowerLimit);
            this.ugbSafe.Controls.Add(this.chkIncludeUpperLimit);
            this.ugbSafe.Controls.Add(this.chkIncludeLowerLimit);
            this.ugbSafe.Controls.Add(this.ultraLabel7);
            this.ugbSafe.Controls.Add(this.ultraLabel6);
            this.ugbSafe.Controls.Add(this.lblSMTh);
            resources.ApplyResources(this.ugbSafe, "ugbSafe");
            this.ugbSafe.Name = "ugbSafe";
            this.ugbSafe.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio2005;
            // 
            // txtUpperLimit
            // 
            appearance27.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            this.txtUpperLimit.Appearance = appearance27;
            this.txtUpperLimit.BackColor = System.Drawing.Color.White;
            this.txtUpperLimit.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtUpperLimit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtUpperLimit, "txtUpperLimit");
            this.txtUpperLimit.MaskInput = "-nnn,nnn,nnn.nn";
            this.txtUpperLimit.Name = "txtUpperLimit";
            this.txtUpperLimit.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtUpperLimit.PromptChar = ' ';
            this.txtUpperLimit.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.txtUpperLimit.Enter += new System.EventHandler(this.txtUpperLimit_Enter);
            // 
            // txtLowerLimit
            // 
            appearance26.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            this.txtLowerLimit.Appearance = appearance26;
            this.txtLowerLimit.BackColor = System.Drawing.Color.White;
            this.txtLowerLimit.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtLowerLimit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtLowerLimit, "txtLowerLimit");
            this.txtLowerLimit.MaskInput = "-nnn,nnn,nnn.nn";
            this.txtLowerLimit.Name = "txtLowerLimit";
            this.txtLowerLimit.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtLowerLimit.PromptChar = ' ';
            this.txtLowerLimit.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.txtLowerLimit.Enter += new System.EventHandler(this.txtLowerLimit_Enter);
            // 
            // chkIncludeUpperLimit
            // 
            this.chkIncludeUpperLimit.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.chkIncludeUpperLimit, "chkIncludeUpperLimit");
            this.chkIncludeUpperLimit.Name = "chkIncludeUpperLimit";
            this.chkIncludeUpperLimit.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // chkIncludeLowerLimit
            // 
            this.chkIncludeLowerLimit.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.chkIncludeLowerLimit, "chkIncludeLowerLimit");
            this.chkIncludeLowerLimit.Name = "chkIncludeLowerLimit";
            this.chkIncludeLowerLimit.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // lblSMTh
            // 
            resources.ApplyResources(this.lblSMTh, "lblSMTh");
            this.lblSMTh.Name = "lblSMTh";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.chkRelative);
            this.ultraTabPageControl3.Controls.Add(this.ugbRelative);
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // chkRelative
            // 
            this.chkRelative.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.chkRelative, "chkRelative");
            this.chkRelative.Name = "chkRelative";
            this.chkRelative.CheckedChanged += new System.EventHandler(this.chkRelative_CheckedChanged);
            // 
            // ugbRelative
            // 
            this.ugbRelative.Controls.Add(this.label4);
            this.ugbRelative.Controls.Add(this.optStartingValue);
            this.ugbRelative.Controls.Add(this.lblP4);
            this.ugbRelative.Controls.Add(this.lblP3);
            this.ugbRelative.Controls.Add(this.lblP2);
            this.ugbRelative.Controls.Add(this.lblP1);
            this.ugbRelative.Controls.Add(this.txtDecreDanger);
            this.ugbRelative.Controls.Add(this.txtDecreWarning);
            this.ugbRelative.Controls.Add(this.txtIncreDanger);
            this.ugbRelative.Controls.Add(this.txtIncreWarning);
            this.ugbRelative.Controls.Add(this.cmdSelectRefVal);
            this.ugbRelative.Controls.Add(this.lblRMTh);
            this.ugbRelative.Controls.Add(this.optReferenceValue);
            this.ugbRelative.Controls.Add(this.optPreviousValue);
            this.ugbRelative.Controls.Add(this.label7);
            this.ugbRelative.Controls.Add(this.label8);
            this.ugbRelative.Controls.Add(this.label6);
            this.ugbRelative.Controls.Add(this.label5);
            this.ugbRelative.Controls.Add(this.chkGrowingDown);
            this.ugbRelative.Controls.Add(this.chkGrowingUp);
            this.ugbRelative.Controls.Add(this.txtReferenceValue);
            resources.ApplyResources(this.ugbRelative, "ugbRelative");
            this.ugbRelative.Name = "ugbRelative";
            this.ugbRelative.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio2005;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // optStartingValue
            // 
            resources.ApplyResources(this.optStartingValue, "optStartingValue");
            this.optStartingValue.Name = "optStartingValue";
            this.optStartingValue.UseVisualStyleBackColor = true;
            this.optStartingValue.CheckedChanged += new System.EventHandler(this.optStartingValue_CheckedChanged);
            // 
            // lblP4
            // 
            resources.ApplyResources(this.lblP4, "lblP4");
            this.lblP4.Name = "lblP4";
            // 
            // lblP3
            // 
            resources.ApplyResources(this.lblP3, "lblP3");
            this.lblP3.Name = "lblP3";
            // 
            // lblP2
            // 
            resources.ApplyResources(this.lblP2, "lblP2");
            this.lblP2.Name = "lblP2";
            // 
            // lblP1
            // 
            resources.ApplyResources(this.lblP1, "lblP1");
            this.lblP1.Name = "lblP1";
            // 
            // txtDecreDanger
            // 
            appearance25.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
            resources.ApplyResources(appearance25, "appearance25");
            appearance25.ForceApplyResources = "FontData|";
            this.txtDecreDanger.Appearance = appearance25;
            this.txtDecreDanger.BackColor = System.Drawing.Color.White;
            this.txtDecreDanger.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtDecreDanger.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtDecreDanger, "txtDecreDanger");
            this.txtDecreDanger.Name = "txtDecreDanger";
            this.txtDecreDanger.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtDecreDanger.PromptChar = ' ';
            this.txtDecreDanger.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.txtDecreDanger.Enter += new System.EventHandler(this.txtDecreDanger_Enter);
            // 
            // txtDecreWarning
            // 
            appearance24.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            resources.ApplyResources(appearance24, "appearance24");
            appearance24.ForceApplyResources = "FontData|";
            this.txtDecreWarning.Appearance = appearance24;
            this.txtDecreWarning.BackColor = System.Drawing.Color.White;
            this.txtDecreWarning.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtDecreWarning.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtDecreWarning, "txtDecreWarning");
            this.txtDecreWarning.Name = "txtDecreWarning";
            this.txtDecreWarning.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtDecreWarning.PromptChar = ' ';
            this.txtDecreWarning.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.txtDecreWarning.Enter += new System.EventHandler(this.txtDecreWarning_Enter);
            // 
            // txtIncreDanger
            // 
            appearance23.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|";
            this.txtIncreDanger.Appearance = appearance23;
            this.txtIncreDanger.BackColor = System.Drawing.Color.White;
            this.txtIncreDanger.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtIncreDanger.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtIncreDanger, "txtIncreDanger");
            this.txtIncreDanger.Name = "txtIncreDanger";
            this.txtIncreDanger.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtIncreDanger.PromptChar = ' ';
            this.txtIncreDanger.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.txtIncreDanger.Enter += new System.EventHandler(this.txtIncreDanger_Enter);
            // 
            // txtIncreWarning
            // 
            appearance22.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            resources.ApplyResources(appearance22, "appearance22");
            appearance22.ForceApplyResources = "FontData|";
            this.txtIncreWarning.Appearance = appearance22;
            this.txtIncreWarning.BackColor = System.Drawing.Color.White;
            this.txtIncreWarning.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtIncreWarning.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtIncreWarning, "txtIncreWarning");
            this.txtIncreWarning.Name = "txtIncreWarning";
            this.txtIncreWarning.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtIncreWarning.PromptChar = ' ';
            this.txtIncreWarning.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.txtIncreWarning.Enter += new System.EventHandler(this.txtIncreWarning_Enter);
            // 
            // cmdSelectRefVal
            // 
            this.cmdSelectRefVal.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.cmdSelectRefVal, "cmdSelectRefVal");
            this.cmdSelectRefVal.Name = "cmdSelectRefVal";
            this.cmdSelectRefVal.Click += new System.EventHandler(this.cmdSelectRefVal_Click);
            // 
            // lblRMTh
            // 
            resources.ApplyResources(this.lblRMTh, "lblRMTh");
            this.lblRMTh.Name = "lblRMTh";
            // 
            // optReferenceValue
            // 
            resources.ApplyResources(this.optReferenceValue, "optReferenceValue");
            this.optReferenceValue.Name = "optReferenceValue";
            this.optReferenceValue.UseVisualStyleBackColor = true;
            this.optReferenceValue.CheckedChanged += new System.EventHandler(this.optReferenceValue_CheckedChanged);
            // 
            // optPreviousValue
            // 
            resources.ApplyResources(this.optPreviousValue, "optPreviousValue");
            this.optPreviousValue.Checked = true;
            this.optPreviousValue.Name = "optPreviousValue";
            this.optPreviousValue.TabStop = true;
            this.optPreviousValue.UseVisualStyleBackColor = true;
            this.optPreviousValue.CheckedChanged += new System.EventHandler(this.optPreviousValue_CheckedChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // chkGrowingDown
            // 
            resources.ApplyResources(this.chkGrowingDown, "chkGrowingDown");
            this.chkGrowingDown.Checked = true;
            this.chkGrowingDown.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGrowingDown.Name = "chkGrowingDown";
            this.chkGrowingDown.UseVisualStyleBackColor = true;
            this.chkGrowingDown.CheckedChanged += new System.EventHandler(this.chkGrowingDown_CheckedChanged);
            // 
            // chkGrowingUp
            // 
            resources.ApplyResources(this.chkGrowingUp, "chkGrowingUp");
            this.chkGrowingUp.Checked = true;
            this.chkGrowingUp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGrowingUp.Name = "chkGrowingUp";
            this.chkGrowingUp.UseVisualStyleBackColor = true;
            this.chkGrowingUp.CheckedChanged += new System.EventHandler(this.chkGrowingUp_CheckedChanged);
            // 
            // txtReferenceValue
            // 
            resources.ApplyResources(this.txtReferenceValue, "txtReferenceValue");
            this.txtReferenceValue.Name = "txtReferenceValue";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.optExtended);
            this.ultraGroupBox1.Controls.Add(this.optBasic);
            this.ultraGroupBox1.Controls.Add(this.cmdNext);
            this.ultraGroupBox1.Controls.Add(this.cmdPrevious);
            this.ultraGroupBox1.Controls.Add(this.txtAlarmName);
            this.ultraGroupBox1.Controls.Add(this.cmbTriggerOn);
            this.ultraGroupBox1.Controls.Add(this.ucSensorList);
            this.ultraGroupBox1.Controls.Add(this.label1);
            this.ultraGroupBox1.Controls.Add(this.label2);
            this.ultraGroupBox1.Controls.Add(this.label3);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // optExtended
            // 
            resources.ApplyResources(this.optExtended, "optExtended");
            this.optExtended.Name = "optExtended";
            this.optExtended.TabStop = true;
            this.optExtended.UseVisualStyleBackColor = true;
            this.optExtended.CheckedChanged += new System.EventHandler(this.optExtended_CheckedChanged);
            // 
            // optBasic
            // 
            resources.ApplyResources(this.optBasic, "optBasic");
            this.optBasic.Checked = true;
            this.optBasic.Name = "optBasic";
            this.optBasic.TabStop = true;
            this.optBasic.UseVisualStyleBackColor = true;
            this.optBasic.CheckedChanged += new System.EventHandler(this.optBasic_CheckedChanged);
            // 
            // cmdNext
            // 
            this.cmdNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.cmdNext, "cmdNext");
            this.cmdNext.Name = "cmdNext";
            resources.ApplyResources(ultraToolTipInfo1, "ultraToolTipInfo1");
            this.uToolTips.SetUltraToolTip(this.cmdNext, ultraToolTipInfo1);
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdPrevious
            // 
            this.cmdPrevious.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.cmdPrevious, "cmdPrevious");
            this.cmdPrevious.Name = "cmdPrevious";
            resources.ApplyResources(ultraToolTipInfo2, "ultraToolTipInfo2");
            this.uToolTips.SetUltraToolTip(this.cmdPrevious, ultraToolTipInfo2);
            this.cmdPrevious.Click += new System.EventHandler(this.cmdPrevious_Click);
            // 
            // txtAlarmName
            // 
            appearance21.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            this.txtAlarmName.Appearance = appearance21;
            this.txtAlarmName.BackColor = System.Drawing.Color.White;
            this.txtAlarmName.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtAlarmName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtAlarmName, "txtAlarmName");
            this.txtAlarmName.MaxLength = 50;
            this.txtAlarmName.Name = "txtAlarmName";
            this.txtAlarmName.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // cmbTriggerOn
            // 
            this.cmbTriggerOn.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbTriggerOn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.cmbTriggerOn.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbTriggerOn.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbTriggerOn, "cmbTriggerOn");
            this.cmbTriggerOn.Name = "cmbTriggerOn";
            this.cmbTriggerOn.ValueChanged += new System.EventHandler(this.cmbTriggerOn_ValueChanged);
            // 
            // ucSensorList
            // 
            this.ucSensorList.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.ucSensorList.CheckedListSettings.CheckStateMember = "";
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.Caption = resources.GetString("resource.Caption");
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.Width = 77;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.Header.Caption = resources.GetString("resource.Caption1");
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 305;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.Hidden = true;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridColumn8.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8});
            this.ucSensorList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ucSensorList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucSensorList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ucSensorList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ucSensorList.DisplayLayout.MaxColScrollRegions = 1;
            this.ucSensorList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance19.BackColor = System.Drawing.SystemColors.Highlight;
            appearance19.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.ActiveRowAppearance = appearance19;
            this.ucSensorList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucSensorList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.CardAreaAppearance = appearance20;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.CellAppearance = appearance8;
            this.ucSensorList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucSensorList.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            resources.ApplyResources(appearance10, "appearance10");
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            appearance10.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ucSensorList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucSensorList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.RowAppearance = appearance11;
            this.ucSensorList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ucSensorList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucSensorList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucSensorList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucSensorList.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucSensorList.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.ucSensorList, "ucSensorList");
            this.ucSensorList.Name = "ucSensorList";
            this.ucSensorList.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.ucSensorList.ValueChanged += new System.EventHandler(this.ucSensorList_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // utcAlarmModes
            // 
            this.utcAlarmModes.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utcAlarmModes.Controls.Add(this.ultraTabPageControl1);
            this.utcAlarmModes.Controls.Add(this.ultraTabPageControl2);
            this.utcAlarmModes.Controls.Add(this.ultraTabPageControl3);
            resources.ApplyResources(this.utcAlarmModes, "utcAlarmModes");
            this.utcAlarmModes.Name = "utcAlarmModes";
            this.utcAlarmModes.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.utcAlarmModes.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.utcAlarmModes.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdAttach
            // 
            this.cmdAttach.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.cmdAttach, "cmdAttach");
            this.cmdAttach.Name = "cmdAttach";
            this.cmdAttach.Click += new System.EventHandler(this.cmdAttach_Click);
            // 
            // uToolTips
            // 
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.uToolTips.Appearance = appearance7;
            this.uToolTips.ContainingControl = this;
            this.uToolTips.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.WindowsVista;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.uToolTips.ToolTipTitleAppearance = appearance6;
            // 
            // frmAlarm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.utcAlarmModes);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdAttach);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlarm";
            this.Load += new System.EventHandler(this.frmAlarm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAlarm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAlarm_KeyDown);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAbsolute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbAbsolute)).EndInit();
            this.ugbAbsolute.ResumeLayout(false);
            this.ugbAbsolute.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValidThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValidTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValidOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThresholdThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThresholdTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThresholdOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLevelThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLevelTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLevelOne)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkSafe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSafe)).EndInit();
            this.ugbSafe.ResumeLayout(false);
            this.ugbSafe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeLowerLimit)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkRelative)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbRelative)).EndInit();
            this.ugbRelative.ResumeLayout(false);
            this.ugbRelative.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecreDanger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecreWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIncreDanger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIncreWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlarmName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTriggerOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utcAlarmModes)).EndInit();
            this.utcAlarmModes.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinGrid.UltraCombo ucSensorList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl utcAlarmModes;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.Misc.UltraGroupBox ugbAbsolute;
        private Infragistics.Win.Misc.UltraGroupBox ugbSafe;
        private Infragistics.Win.Misc.UltraGroupBox ugbRelative;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel lblAbTh;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel lblSMTh;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraButton cmdSelectRefVal;
        private System.Windows.Forms.Label lblRMTh;
        private System.Windows.Forms.RadioButton optReferenceValue;
        private System.Windows.Forms.RadioButton optPreviousValue;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkGrowingDown;
        private System.Windows.Forms.CheckBox chkGrowingUp;
        private System.Windows.Forms.TextBox txtReferenceValue;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private Infragistics.Win.Misc.UltraButton cmdAttach;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbTriggerOn;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAlarmName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLevelOne;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLevelThree;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLevelTwo;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox picOne;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox picThree;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox picTwo;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtThresholdOne;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtThresholdThree;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtThresholdTwo;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbValidThree;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbValidTwo;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbValidOne;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAbsolute;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSafe;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkRelative;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkIncludeLowerLimit;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkIncludeUpperLimit;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtUpperLimit;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtLowerLimit;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtIncreWarning;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtDecreDanger;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtDecreWarning;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtIncreDanger;
        private Infragistics.Win.Misc.UltraButton cmdNext;
        private Infragistics.Win.Misc.UltraButton cmdPrevious;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager uToolTips;
        private System.Windows.Forms.Label lblP4;
        private System.Windows.Forms.Label lblP3;
        private System.Windows.Forms.Label lblP2;
        private System.Windows.Forms.Label lblP1;
        private System.Windows.Forms.RadioButton optExtended;
        private System.Windows.Forms.RadioButton optBasic;
        private Infragistics.Win.Misc.UltraLabel lblColorThree;
        private Infragistics.Win.Misc.UltraLabel lblColorTwo;
        private Infragistics.Win.Misc.UltraLabel lblColorOne;
        private Infragistics.Win.Misc.UltraLabel lblDColOne;
        private Infragistics.Win.Misc.UltraLabel lblDColThree;
        private Infragistics.Win.Misc.UltraLabel lblDColTwo;
        private System.Windows.Forms.RadioButton optStartingValue;
        private System.Windows.Forms.Label label4;
    }
}
