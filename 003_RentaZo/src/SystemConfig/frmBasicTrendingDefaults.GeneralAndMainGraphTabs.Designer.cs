namespace RentaZo.SystemConfig
{
    partial class frmBasicTrendingDefaults
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBasicTrendingDefaults));
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem28 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem29 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem30 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem31 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem32 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem33 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem34 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem35 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem36 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem37 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem38 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem39 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem70 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem71 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem72 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem73 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem74 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem75 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem76 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem77 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem78 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.ucEvents.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.ucEvents.DisplayLayout.MaxColScrollRegions = 1;
            this.ucEvents.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ucEvents.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucEvents.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.CellAppearance = appearance20;
            this.ucEvents.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucEvents.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            resources.ApplyResources(appearance22, "appearance22");
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            appearance22.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ucEvents.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucEvents.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.RowAppearance = appearance23;
            this.ucEvents.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            resources.ApplyResources(appearance24, "appearance24");
            appearance24.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.ucEvents.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucEvents.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucEvents.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucEvents.DisplayMember = "EventDescription";
            this.ucEvents.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucEvents.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.ucEvents, "ucEvents");
            this.ucEvents.Name = "ucEvents";
            this.ucEvents.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.ucEvents.ValueMember = "EventID";
            // 
            // dtpMesTo
            // 
            this.dtpMesTo.DateTime = new System.DateTime(2012, 3, 13, 0, 0, 0, 0);
            resources.ApplyResources(this.dtpMesTo, "dtpMesTo");
            this.dtpMesTo.Name = "dtpMesTo";
            this.dtpMesTo.Value = new System.DateTime(2012, 3, 13, 0, 0, 0, 0);
            // 
            // dtpMesFrom
            // 
            this.dtpMesFrom.DateTime = new System.DateTime(2012, 3, 13, 0, 0, 0, 0);
            resources.ApplyResources(this.dtpMesFrom, "dtpMesFrom");
            this.dtpMesFrom.Name = "dtpMesFrom";
            this.dtpMesFrom.Value = new System.DateTime(2012, 3, 13, 0, 0, 0, 0);
            this.dtpMesFrom.ValueChanged += new System.EventHandler(this.dtpMesFrom_ValueChanged);
            // 
            // txtMostResNumber
            // 
            resources.ApplyResources(this.txtMostResNumber, "txtMostResNumber");
            this.txtMostResNumber.MinValue = 0;
            this.txtMostResNumber.Name = "txtMostResNumber";
            this.txtMostResNumber.PromptChar = ' ';
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // optMesEvent
            // 
            resources.ApplyResources(this.optMesEvent, "optMesEvent");
            this.optMesEvent.Name = "optMesEvent";
            this.optMesEvent.UseVisualStyleBackColor = true;
            // 
            // optAllMes
            // 
            resources.ApplyResources(this.optAllMes, "optAllMes");
            this.optAllMes.Name = "optAllMes";
            this.optAllMes.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // optDateRange
            // 
            resources.ApplyResources(this.optDateRange, "optDateRange");
            this.optDateRange.Name = "optDateRange";
            this.optDateRange.UseVisualStyleBackColor = true;
            // 
            // optMostRecent
            // 
            resources.ApplyResources(this.optMostRecent, "optMostRecent");
            this.optMostRecent.Name = "optMostRecent";
            this.optMostRecent.UseVisualStyleBackColor = true;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.uchkShowTime);
            this.ultraGroupBox1.Controls.Add(this.uchkShowDate);
            this.ultraGroupBox1.Controls.Add(this.ucpEventColor);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel23);
            this.ultraGroupBox1.Controls.Add(this.uchkShowCursors);
            this.ultraGroupBox1.Controls.Add(this.ulBackColor);
            this.ultraGroupBox1.Controls.Add(this.ucpBackColor);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // uchkShowTime
            // 
            this.uchkShowTime.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.uchkShowTime, "uchkShowTime");
            this.uchkShowTime.Name = "uchkShowTime";
            // 
            // uchkShowDate
            // 
            this.uchkShowDate.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.uchkShowDate, "uchkShowDate");
            this.uchkShowDate.Name = "uchkShowDate";
            // 
            // ucpEventColor
            // 
            this.ucpEventColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpEventColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpEventColor, "ucpEventColor");
            this.ucpEventColor.Name = "ucpEventColor";
            // 
            // ultraLabel23
            // 
            resources.ApplyResources(this.ultraLabel23, "ultraLabel23");
            this.ultraLabel23.Name = "ultraLabel23";
            // 
            // uchkShowCursors
            // 
            this.uchkShowCursors.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            this.uchkShowCursors.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(this.uchkShowCursors, "uchkShowCursors");
            this.uchkShowCursors.Name = "uchkShowCursors";
            // 
            // ulBackColor
            // 
            resources.ApplyResources(this.ulBackColor, "ulBackColor");
            this.ulBackColor.Name = "ulBackColor";
            // 
            // ucpBackColor
            // 
            this.ucpBackColor.DefaultColor = System.Drawing.Color.White;
            this.ucpBackColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpBackColor, "ucpBackColor");
            this.ucpBackColor.Name = "ucpBackColor";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraPanel1);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelUS);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelMFL);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelRPM);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelTemperature);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelHumidity);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelAll);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanelAccelero);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.uceSensorGroup);
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraLabel54);
            resources.ApplyResources(this.ultraPanel1, "ultraPanel1");
            this.ultraPanel1.Name = "ultraPanel1";
            // 
            // uceSensorGroup
            // 
            this.uceSensorGroup.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            resources.ApplyResources(this.uceSensorGroup, "uceSensorGroup");
            this.uceSensorGroup.Name = "uceSensorGroup";
            this.uceSensorGroup.SelectionChanged += new System.EventHandler(this.uceSensorGroup_SelectionChanged);
            // 
            // ultraLabel54
            // 
            resources.ApplyResources(this.ultraLabel54, "ultraLabel54");
            this.ultraLabel54.Name = "ultraLabel54";
            // 
            // ultraPanelUS.ClientArea
            // 
            this.ultraPanelUS.ClientArea.Controls.Add(this.groupBox8);
            this.ultraPanelUS.ClientArea.Controls.Add(this.groupBox3);
            this.ultraPanelUS.ClientArea.Controls.Add(this.groupBox2);
            this.ultraPanelUS.ClientArea.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.ultraPanelUS, "ultraPanelUS");
            this.ultraPanelUS.Name = "ultraPanelUS";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.unMainUSPeakY);
            this.groupBox8.Controls.Add(this.ucMainUSPeakY);
            this.groupBox8.Controls.Add(this.ucUSPeakLineStyle);
            this.groupBox8.Controls.Add(this.ucUSPeakMinor);
            this.groupBox8.Controls.Add(this.ucUSPeakMajor);
            this.groupBox8.Controls.Add(this.ucShowUSPeak);
            this.groupBox8.Controls.Add(this.ultraLabel24);
            this.groupBox8.Controls.Add(this.nUSPeakThikness);
            this.groupBox8.Controls.Add(this.ultraLabel25);
            this.groupBox8.Controls.Add(this.ucpUSPeakColor);
            this.groupBox8.Controls.Add(this.ultraLabel26);
            this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // unMainUSPeakY
            // 
            resources.ApplyResources(this.unMainUSPeakY, "unMainUSPeakY");
            this.unMainUSPeakY.MinValue = 0;
            this.unMainUSPeakY.Name = "unMainUSPeakY";
            this.unMainUSPeakY.PromptChar = ' ';
            // 
            // ucMainUSPeakY
            // 
            this.ucMainUSPeakY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucMainUSPeakY, "ucMainUSPeakY");
            this.ucMainUSPeakY.Name = "ucMainUSPeakY";
            // 
            // ucUSPeakLineStyle
            // 
            this.ucUSPeakLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucUSPeakLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem28.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem28, "valueListItem28");
            valueListItem28.ForceApplyResources = "";
            valueListItem29.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem29, "valueListItem29");
            valueListItem29.ForceApplyResources = "";
            valueListItem30.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem30, "valueListItem30");
            valueListItem30.ForceApplyResources = "";
            this.ucUSPeakLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem28,
            valueListItem29,
            valueListItem30});
            resources.ApplyResources(this.ucUSPeakLineStyle, "ucUSPeakLineStyle");
            this.ucUSPeakLineStyle.Name = "ucUSPeakLineStyle";
            // 
            // ucUSPeakMinor
            // 
            this.ucUSPeakMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucUSPeakMinor, "ucUSPeakMinor");
            this.ucUSPeakMinor.Name = "ucUSPeakMinor";
            // 
            // ucUSPeakMajor
            // 
            this.ucUSPeakMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucUSPeakMajor, "ucUSPeakMajor");
            this.ucUSPeakMajor.Name = "ucUSPeakMajor";
            // 
            // ucShowUSPeak
            // 
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.ucShowUSPeak.Appearance = appearance9;
            this.ucShowUSPeak.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucShowUSPeak, "ucShowUSPeak");
            this.ucShowUSPeak.Name = "ucShowUSPeak";
            // 
            // ultraLabel24
            // 
            resources.ApplyResources(this.ultraLabel24, "ultraLabel24");
            this.ultraLabel24.Name = "ultraLabel24";
            // 
            // nUSPeakThikness
            // 
            resources.ApplyResources(this.nUSPeakThikness, "nUSPeakThikness");
            this.nUSPeakThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nUSPeakThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUSPeakThikness.Name = "nUSPeakThikness";
            this.nUSPeakThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel25
            // 
            resources.ApplyResources(this.ultraLabel25, "ultraLabel25");
            this.ultraLabel25.Name = "ultraLabel25";
            // 
            // ucpUSPeakColor
            // 
            this.ucpUSPeakColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSPeakColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpUSPeakColor, "ucpUSPeakColor");
            this.ucpUSPeakColor.Name = "ucpUSPeakColor";
            // 
            // ultraLabel26
            // 
            resources.ApplyResources(this.ultraLabel26, "ultraLabel26");
            this.ultraLabel26.Name = "ultraLabel26";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.unMainUSCrestY);
            this.groupBox3.Controls.Add(this.ucMainUSCrestY);
            this.groupBox3.Controls.Add(this.ucUSCrestLineStyle);
            this.groupBox3.Controls.Add(this.ucUSCrestMinor);
            this.groupBox3.Controls.Add(this.ucUSCrestMajor);
            this.groupBox3.Controls.Add(this.ucShowUSCrest);
            this.groupBox3.Controls.Add(this.ultraLabel7);
            this.groupBox3.Controls.Add(this.nUSCrestThikness);
            this.groupBox3.Controls.Add(this.ultraLabel8);
            this.groupBox3.Controls.Add(this.ucpUSCrestColor);
            this.groupBox3.Controls.Add(this.ultraLabel9);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // unMainUSCrestY
            // 
            resources.ApplyResources(this.unMainUSCrestY, "unMainUSCrestY");
            this.unMainUSCrestY.MinValue = 0;
            this.unMainUSCrestY.Name = "unMainUSCrestY";
            this.unMainUSCrestY.PromptChar = ' ';
            // 
            // ucMainUSCrestY
            // 
            this.ucMainUSCrestY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucMainUSCrestY, "ucMainUSCrestY");
            this.ucMainUSCrestY.Name = "ucMainUSCrestY";
            // 
            // ucUSCrestLineStyle
            // 
            this.ucUSCrestLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucUSCrestLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem31.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem31, "valueListItem31");
            valueListItem31.ForceApplyResources = "";
            valueListItem32.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem32, "valueListItem32");
            valueListItem32.ForceApplyResources = "";
            valueListItem33.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem33, "valueListItem33");
            valueListItem33.ForceApplyResources = "";
            this.ucUSCrestLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem31,
            valueListItem32,
            valueListItem33});
            resources.ApplyResources(this.ucUSCrestLineStyle, "ucUSCrestLineStyle");
            this.ucUSCrestLineStyle.Name = "ucUSCrestLineStyle";
            // 
            // ucUSCrestMinor
            // 
            this.ucUSCrestMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucUSCrestMinor, "ucUSCrestMinor");
            this.ucUSCrestMinor.Name = "ucUSCrestMinor";
            // 
            // ucUSCrestMajor
            // 
            this.ucUSCrestMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucUSCrestMajor, "ucUSCrestMajor");
            this.ucUSCrestMajor.Name = "ucUSCrestMajor";
            // 
            // ucShowUSCrest
            // 
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.ucShowUSCrest.Appearance = appearance10;
            this.ucShowUSCrest.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucShowUSCrest, "ucShowUSCrest");
            this.ucShowUSCrest.Name = "ucShowUSCrest";
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            // 
            // nUSCrestThikness
            // 
            resources.ApplyResources(this.nUSCrestThikness, "nUSCrestThikness");
            this.nUSCrestThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nUSCrestThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUSCrestThikness.Name = "nUSCrestThikness";
            this.nUSCrestThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel8
            // 
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            // 
            // ucpUSCrestColor
            // 
            this.ucpUSCrestColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSCrestColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpUSCrestColor, "ucpUSCrestColor");
            this.ucpUSCrestColor.Name = "ucpUSCrestColor";
            // 
            // ultraLabel9
            // 
            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.unMainUSMaxRMSY);
            this.groupBox2.Controls.Add(this.ucMainUSMaxRMSY);
            this.groupBox2.Controls.Add(this.ucUSMaxRMSLineStyle);
            this.groupBox2.Controls.Add(this.ucUSMaxRMSMinor);
            this.groupBox2.Controls.Add(this.ucUSMaxRMSMajor);
            this.groupBox2.Controls.Add(this.ucShowUSMaxRMS);
            this.groupBox2.Controls.Add(this.ultraLabel4);
            this.groupBox2.Controls.Add(this.nUSMaxRMSThikness);
            this.groupBox2.Controls.Add(this.ultraLabel5);
            this.groupBox2.Controls.Add(this.ucpUSMaxRMSColor);
            this.groupBox2.Controls.Add(this.ultraLabel6);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // unMainUSMaxRMSY
            // 
            resources.ApplyResources(this.unMainUSMaxRMSY, "unMainUSMaxRMSY");
            this.unMainUSMaxRMSY.MinValue = 0;
            this.unMainUSMaxRMSY.Name = "unMainUSMaxRMSY";
            this.unMainUSMaxRMSY.PromptChar = ' ';
            // 
            // ucMainUSMaxRMSY
            // 
            this.ucMainUSMaxRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucMainUSMaxRMSY, "ucMainUSMaxRMSY");
            this.ucMainUSMaxRMSY.Name = "ucMainUSMaxRMSY";
            // 
            // ucUSMaxRMSLineStyle
            // 
            this.ucUSMaxRMSLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucUSMaxRMSLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem34.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem34, "valueListItem34");
            valueListItem34.ForceApplyResources = "";
            valueListItem35.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem35, "valueListItem35");
            valueListItem35.ForceApplyResources = "";
            valueListItem36.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem36, "valueListItem36");
            valueListItem36.ForceApplyResources = "";
            this.ucUSMaxRMSLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem34,
            valueListItem35,
            valueListItem36});
            resources.ApplyResources(this.ucUSMaxRMSLineStyle, "ucUSMaxRMSLineStyle");
            this.ucUSMaxRMSLineStyle.Name = "ucUSMaxRMSLineStyle";
            // 
            // ucUSMaxRMSMinor
            // 
            this.ucUSMaxRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucUSMaxRMSMinor, "ucUSMaxRMSMinor");
            this.ucUSMaxRMSMinor.Name = "ucUSMaxRMSMinor";
            // 
            // ucUSMaxRMSMajor
            // 
            this.ucUSMaxRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucUSMaxRMSMajor, "ucUSMaxRMSMajor");
            this.ucUSMaxRMSMajor.Name = "ucUSMaxRMSMajor";
            // 
            // ucShowUSMaxRMS
            // 
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.ucShowUSMaxRMS.Appearance = appearance8;
            this.ucShowUSMaxRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucShowUSMaxRMS, "ucShowUSMaxRMS");
            this.ucShowUSMaxRMS.Name = "ucShowUSMaxRMS";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // nUSMaxRMSThikness
            // 
            resources.ApplyResources(this.nUSMaxRMSThikness, "nUSMaxRMSThikness");
            this.nUSMaxRMSThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nUSMaxRMSThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUSMaxRMSThikness.Name = "nUSMaxRMSThikness";
            this.nUSMaxRMSThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // ucpUSMaxRMSColor
            // 
            this.ucpUSMaxRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSMaxRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpUSMaxRMSColor, "ucpUSMaxRMSColor");
            this.ucpUSMaxRMSColor.Name = "ucpUSMaxRMSColor";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.unMainUSRmsY);
            this.groupBox4.Controls.Add(this.ucMainUSRMSY);
            this.groupBox4.Controls.Add(this.ucUSRMSLineStyle);
            this.groupBox4.Controls.Add(this.ucUSRmsMinor);
            this.groupBox4.Controls.Add(this.ucUSRmsMajor);
            this.groupBox4.Controls.Add(this.ucShowUSRMS);
            this.groupBox4.Controls.Add(this.ultraLabel10);
            this.groupBox4.Controls.Add(this.nUSRMSThikness);
            this.groupBox4.Controls.Add(this.ultraLabel11);
            this.groupBox4.Controls.Add(this.ucpUSRMSColor);
            this.groupBox4.Controls.Add(this.ultraLabel12);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // unMainUSRmsY
            // 
            resources.ApplyResources(this.unMainUSRmsY, "unMainUSRmsY");
            this.unMainUSRmsY.MinValue = 0;
            this.unMainUSRmsY.Name = "unMainUSRmsY";
            this.unMainUSRmsY.PromptChar = ' ';
            // 
            // ucMainUSRMSY
            // 
            this.ucMainUSRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucMainUSRMSY, "ucMainUSRMSY");
            this.ucMainUSRMSY.Name = "ucMainUSRMSY";
            // 
            // ucUSRMSLineStyle
            // 
            this.ucUSRMSLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucUSRMSLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem37.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem37, "valueListItem37");
            valueListItem37.ForceApplyResources = "";
            valueListItem38.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem38, "valueListItem38");
            valueListItem38.ForceApplyResources = "";
            valueListItem39.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem39, "valueListItem39");
            valueListItem39.ForceApplyResources = "";
            this.ucUSRMSLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem37,
            valueListItem38,
            valueListItem39});
            resources.ApplyResources(this.ucUSRMSLineStyle, "ucUSRMSLineStyle");
            this.ucUSRMSLineStyle.Name = "ucUSRMSLineStyle";
            // 
            // ucUSRmsMinor
            // 
            this.ucUSRmsMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucUSRmsMinor, "ucUSRmsMinor");
            this.ucUSRmsMinor.Name = "ucUSRmsMinor";
            // 
            // ucUSRmsMajor
            // 
            this.ucUSRmsMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucUSRmsMajor, "ucUSRmsMajor");
            this.ucUSRmsMajor.Name = "ucUSRmsMajor";
            // 
            // ucShowUSRMS
            // 
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.ucShowUSRMS.Appearance = appearance7;
            this.ucShowUSRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucShowUSRMS, "ucShowUSRMS");
            this.ucShowUSRMS.Name = "ucShowUSRMS";
            // 
            // ultraLabel10
            // 
            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";
            // 
            // nUSRMSThikness
            // 
            resources.ApplyResources(this.nUSRMSThikness, "nUSRMSThikness");
            this.nUSRMSThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nUSRMSThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUSRMSThikness.Name = "nUSRMSThikness";
            this.nUSRMSThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel11
            // 
            resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
            this.ultraLabel11.Name = "ultraLabel11";
            // 
            // ucpUSRMSColor
            // 
            this.ucpUSRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpUSRMSColor, "ucpUSRMSColor");
            this.ucpUSRMSColor.Name = "ucpUSRMSColor";
            // 
            // ultraLabel12
            // 
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            // 
            // ultraPanelMFL.ClientArea
            // 
            this.ultraPanelMFL.ClientArea.Controls.Add(this.groupBox17);
            resources.ApplyResources(this.ultraPanelMFL, "ultraPanelMFL");
            this.ultraPanelMFL.Name = "ultraPanelMFL";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.unMainMFLValueY);
            this.groupBox17.Controls.Add(this.ucMainMFLValueY);
            this.groupBox17.Controls.Add(this.ucMFLLineStyle);
            this.groupBox17.Controls.Add(this.ucMFLValueMinor);
            this.groupBox17.Controls.Add(this.ucMFLValueMajor);
            this.groupBox17.Controls.Add(this.ucShowMFLValue);
            this.groupBox17.Controls.Add(this.ultraLabel51);
            this.groupBox17.Controls.Add(this.nMFLThikness);
            this.groupBox17.Controls.Add(this.ultraLabel52);
            this.groupBox17.Controls.Add(this.ucpMFLValueColor);
            this.groupBox17.Controls.Add(this.ultraLabel53);
            this.groupBox17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox17, "groupBox17");
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.TabStop = false;
            // 
            // unMainMFLValueY
            // 
            resources.ApplyResources(this.unMainMFLValueY, "unMainMFLValueY");
            this.unMainMFLValueY.MinValue = 0;
            this.unMainMFLValueY.Name = "unMainMFLValueY";
            this.unMainMFLValueY.PromptChar = ' ';
            // 
            // ucMainMFLValueY
            // 
            this.ucMainMFLValueY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucMainMFLValueY, "ucMainMFLValueY");
            this.ucMainMFLValueY.Name = "ucMainMFLValueY";
            // 
            // ucMFLLineStyle
            // 
            this.ucMFLLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucMFLLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem70.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem70, "valueListItem70");
            valueListItem70.ForceApplyResources = "";
            valueListItem71.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem71, "valueListItem71");
            valueListItem71.ForceApplyResources = "";
            valueListItem72.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem72, "valueListItem72");
            valueListItem72.ForceApplyResources = "";
            this.ucMFLLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem70,
            valueListItem71,
            valueListItem72});
            resources.ApplyResources(this.ucMFLLineStyle, "ucMFLLineStyle");
            this.ucMFLLineStyle.Name = "ucMFLLineStyle";
            // 
            // ucMFLValueMinor
            // 
            this.ucMFLValueMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucMFLValueMinor, "ucMFLValueMinor");
            this.ucMFLValueMinor.Name = "ucMFLValueMinor";
            // 
            // ucMFLValueMajor
            // 
            this.ucMFLValueMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucMFLValueMajor, "ucMFLValueMajor");
            this.ucMFLValueMajor.Name = "ucMFLValueMajor";
            // 
            // ucShowMFLValue
            // 
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            this.ucShowMFLValue.Appearance = appearance11;
            this.ucShowMFLValue.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucShowMFLValue, "ucShowMFLValue");
            this.ucShowMFLValue.Name = "ucShowMFLValue";
            // 
            // ultraLabel51
            // 
            resources.ApplyResources(this.ultraLabel51, "ultraLabel51");
            this.ultraLabel51.Name = "ultraLabel51";
            // 
            // nMFLThikness
            // 
            resources.ApplyResources(this.nMFLThikness, "nMFLThikness");
            this.nMFLThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nMFLThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nMFLThikness.Name = "nMFLThikness";
            this.nMFLThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel52
            // 
            resources.ApplyResources(this.ultraLabel52, "ultraLabel52");
            this.ultraLabel52.Name = "ultraLabel52";
            // 
            // ucpMFLValueColor
            // 
            this.ucpMFLValueColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpMFLValueColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpMFLValueColor, "ucpMFLValueColor");
            this.ucpMFLValueColor.Name = "ucpMFLValueColor";
            // 
            // ultraLabel53
            // 
            resources.ApplyResources(this.ultraLabel53, "ultraLabel53");
            this.ultraLabel53.Name = "ultraLabel53";
            // 
            // ultraPanelRPM.ClientArea
            // 
            this.ultraPanelRPM.ClientArea.Controls.Add(this.groupBox16);
            resources.ApplyResources(this.ultraPanelRPM, "ultraPanelRPM");
            this.ultraPanelRPM.Name = "ultraPanelRPM";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.unMainRPMValueY);
            this.groupBox16.Controls.Add(this.ucMainRPMValueY);
            this.groupBox16.Controls.Add(this.ucRPMLineStyle);
            this.groupBox16.Controls.Add(this.ucRPMValueMinor);
            this.groupBox16.Controls.Add(this.ucRPMValueMajor);
            this.groupBox16.Controls.Add(this.ucShowRPMValue);
            this.groupBox16.Controls.Add(this.ultraLabel48);
            this.groupBox16.Controls.Add(this.nRPMThikness);
            this.groupBox16.Controls.Add(this.ultraLabel49);
            this.groupBox16.Controls.Add(this.ucpRPMValueColor);
            this.groupBox16.Controls.Add(this.ultraLabel50);
            this.groupBox16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            // 
            // unMainRPMValueY
            // 
            resources.ApplyResources(this.unMainRPMValueY, "unMainRPMValueY");
            this.unMainRPMValueY.MinValue = 0;
            this.unMainRPMValueY.Name = "unMainRPMValueY";
            this.unMainRPMValueY.PromptChar = ' ';
            // 
            // ucMainRPMValueY
            // 
            this.ucMainRPMValueY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucMainRPMValueY, "ucMainRPMValueY");
            this.ucMainRPMValueY.Name = "ucMainRPMValueY";
            // 
            // ucRPMLineStyle
            // 
            this.ucRPMLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucRPMLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem73.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem73, "valueListItem73");
            valueListItem73.ForceApplyResources = "";
            valueListItem74.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem74, "valueListItem74");
            valueListItem74.ForceApplyResources = "";
            valueListItem75.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem75, "valueListItem75");
            valueListItem75.ForceApplyResources = "";
            this.ucRPMLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem73,
            valueListItem74,
            valueListItem75});
            resources.ApplyResources(this.ucRPMLineStyle, "ucRPMLineStyle");
            this.ucRPMLineStyle.Name = "ucRPMLineStyle";
            // 
            // ucRPMValueMinor
            // 
            this.ucRPMValueMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucRPMValueMinor, "ucRPMValueMinor");
            this.ucRPMValueMinor.Name = "ucRPMValueMinor";
            // 
            // ucRPMValueMajor
            // 
            this.ucRPMValueMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucRPMValueMajor, "ucRPMValueMajor");
            this.ucRPMValueMajor.Name = "ucRPMValueMajor";
            // 
            // ucShowRPMValue
            // 
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            this.ucShowRPMValue.Appearance = appearance12;
            this.ucShowRPMValue.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucShowRPMValue, "ucShowRPMValue");
            this.ucShowRPMValue.Name = "ucShowRPMValue";
            // 
            // ultraLabel48
            // 
            resources.ApplyResources(this.ultraLabel48, "ultraLabel48");
            this.ultraLabel48.Name = "ultraLabel48";
            // 
            // nRPMThikness
            // 
            resources.ApplyResources(this.nRPMThikness, "nRPMThikness");
            this.nRPMThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nRPMThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nRPMThikness.Name = "nRPMThikness";
            this.nRPMThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel49
            // 
            resources.ApplyResources(this.ultraLabel49, "ultraLabel49");
            this.ultraLabel49.Name = "ultraLabel49";
            // 
            // ucpRPMValueColor
            // 
            this.ucpRPMValueColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpRPMValueColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpRPMValueColor, "ucpRPMValueColor");
            this.ucpRPMValueColor.Name = "ucpRPMValueColor";
            // 
            // ultraLabel50
            // 
            resources.ApplyResources(this.ultraLabel50, "ultraLabel50");
            this.ultraLabel50.Name = "ultraLabel50";
            // 
            // ultraPanelTemperature.ClientArea
            // 
            this.ultraPanelTemperature.ClientArea.Controls.Add(this.groupBox15);
            resources.ApplyResources(this.ultraPanelTemperature, "ultraPanelTemperature");
            this.ultraPanelTemperature.Name = "ultraPanelTemperature";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.unMainTempValueY);
            this.groupBox15.Controls.Add(this.ucMainTempValueY);
            this.groupBox15.Controls.Add(this.ucTempLineStyle);
            this.groupBox15.Controls.Add(this.ucTempValueMinor);
            this.groupBox15.Controls.Add(this.ucTempValueMajor);
            this.groupBox15.Controls.Add(this.ucShowTempValue);
            this.groupBox15.Controls.Add(this.ultraLabel45);
            this.groupBox15.Controls.Add(this.nTempThikness);
            this.groupBox15.Controls.Add(this.ultraLabel46);
            this.groupBox15.Controls.Add(this.ucpTempValueColor);
            this.groupBox15.Controls.Add(this.ultraLabel47);
            this.groupBox15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;
            // 
            // unMainTempValueY
            // 
            resources.ApplyResources(this.unMainTempValueY, "unMainTempValueY");
            this.unMainTempValueY.MinValue = 0;
            this.unMainTempValueY.Name = "unMainTempValueY";
            this.unMainTempValueY.PromptChar = ' ';
            // 
            // ucMainTempValueY
            // 
            this.ucMainTempValueY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucMainTempValueY, "ucMainTempValueY");
            this.ucMainTempValueY.Name = "ucMainTempValueY";
            // 
            // ucTempLineStyle
            // 
            this.ucTempLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucTempLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem76.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem76, "valueListItem76");
            valueListItem76.ForceApplyResources = "";
            valueListItem77.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem77, "valueListItem77");
            valueListItem77.ForceApplyResources = "";
            valueListItem78.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem78, "valueListItem78");
            valueListItem78.ForceApplyResources = "";
            this.ucTempLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem76,
            valueListItem77,
            valueListItem78});
            resources.ApplyResources(this.ucTempLineStyle, "ucTempLineStyle");
            this.ucTempLineStyle.Name = "ucTempLineStyle";
            // 
            // ucTempValueMinor
            // 
            this.ucTempValueMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucTempValueMinor, "ucTempValueMinor");
            this.ucTempValueMinor.Name = "ucTempValueMinor";
            // 
            // ucTempValueMajor
            // 
            this.ucTempValueMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucTempValueMajor, "ucTempValueMajor");
            this.ucTempValueMajor.Name = "ucTempValueMajor";
            // 
            // ucShowTempValue
            // 
            resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
            resources.ApplyResources(appearance25, "appearance25");
            appearance25.ForceApplyResources = "FontData|";
            this.ucShowTempValue.Appearance = appearance25;
            this.ucShowTempValue.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoftFlat;
            resources.ApplyResources(this.ucShowTempValue, "ucShowTempValue");
            this.ucShowTempValue.Name = "ucShowTempValue";
            // 
            // ultraLabel45
            // 
            resources.ApplyResources(this.ultraLabel45, "ultraLabel45");
            this.ultraLabel45.Name = "ultraLabel45";
            // 
            // nTempThikness
            // 
            resources.ApplyResources(this.nTempThikness, "nTempThikness");
            this.nTempThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nTempThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nTempThikness.Name = "nTempThikness";
            this.nTempThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel46
            // 
            resources.ApplyResources(this.ultraLabel46, "ultraLabel46");
            this.ultraLabel46.Name = "ultraLabel46";
            // 
            // ucpTempValueColor
            // 
            this.ucpTempValueColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpTempValueColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpTempValueColor, "ucpTempValueColor");
            this.ucpTempValueColor.Name = "ucpTempValueColor";
            // 
            // ultraLabel47
            // 
            resources.ApplyResources(this.ultraLabel47, "ultraLabel47");
            this.ultraLabel47.Name = "ultraLabel47";
            // 
            // ultraPanelHumidity.ClientArea
            // 
            this.ultraPanelHumidity.ClientArea.Controls.Add(this.groupBox14);
            this.ultraPanelHumidity.ClientArea.Controls.Add(this.groupBox13);
            resources.ApplyResources(this.ultraPanelHumidity, "ultraPanelHumidity");
            this.ultraPanelHumidity.Name = "ultraPanelHumidity";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.unMainHumDryTempY);
            this.groupBox14.Controls.Add(this.ucMainHumDryTempY);
            this.groupBox14.Controls.Add(this.ucHumDryTempLineStyle);
            this.groupBox14.Controls.Add(this.ucHumDryTempMinor);
            this.groupBox14.Controls.Add(this.ucHumDryTempMajor);
            this.groupBox14.Controls.Add(this.ucShowHumDryTemp);
            this.groupBox14.Controls.Add(this.ultraLabel42);
            this.groupBox14.Controls.Add(this.nHumDryTempThikness);
        }
    }
}
