namespace RentaZo.SystemConfig
{
	partial class frmBasicTrendingDefaults
	{

		private void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBasicTrendingDefaults));
			Infragistics.Win.ValueListItem valueListItem79 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem80 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem81 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem82 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem83 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem84 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem58 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem59 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem60 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem61 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem62 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem63 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem64 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem65 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem66 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem67 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem68 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem69 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Save Overlay Settings [Ctrl+S]", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem23 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem24 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem46 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem47 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem48 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			this.groupBox14.Controls.Add(this.ultraLabel43);
			this.groupBox14.Controls.Add(this.ucpHumDryTempColor);
			this.groupBox14.Controls.Add(this.ultraLabel44);
			this.groupBox14.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBox14, "groupBox14");
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.TabStop = false;
			// 
			// unMainHumDryTempY
			// 
			resources.ApplyResources(this.unMainHumDryTempY, "unMainHumDryTempY");
			this.unMainHumDryTempY.MinValue = 0;
			this.unMainHumDryTempY.Name = "unMainHumDryTempY";
			this.unMainHumDryTempY.PromptChar = ' ';

			// 
			// ucMainHumDryTempY
			// 
			this.ucMainHumDryTempY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucMainHumDryTempY, "ucMainHumDryTempY");
			this.ucMainHumDryTempY.Name = "ucMainHumDryTempY";
			// 
			// ucHumDryTempLineStyle
			// 
			this.ucHumDryTempLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			this.ucHumDryTempLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem79.DataValue = "ValueListItem0";
			resources.ApplyResources(valueListItem79, "valueListItem79");
			valueListItem79.ForceApplyResources = "";
			valueListItem80.DataValue = "ValueListItem1";
			resources.ApplyResources(valueListItem80, "valueListItem80");
			valueListItem80.ForceApplyResources = "";
			valueListItem81.DataValue = "ValueListItem2";
			resources.ApplyResources(valueListItem81, "valueListItem81");
			valueListItem81.ForceApplyResources = "";
			this.ucHumDryTempLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem79,
            valueListItem80,
            valueListItem81});
			resources.ApplyResources(this.ucHumDryTempLineStyle, "ucHumDryTempLineStyle");
			this.ucHumDryTempLineStyle.Name = "ucHumDryTempLineStyle";
			// 
			// ucHumDryTempMinor
			// 
			this.ucHumDryTempMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucHumDryTempMinor, "ucHumDryTempMinor");
			this.ucHumDryTempMinor.Name = "ucHumDryTempMinor";
			// 
			// ucHumDryTempMajor
			// 
			this.ucHumDryTempMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucHumDryTempMajor, "ucHumDryTempMajor");
			this.ucHumDryTempMajor.Name = "ucHumDryTempMajor";
			// 
			// ucShowHumDryTemp
			// 
			resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
			resources.ApplyResources(appearance27, "appearance27");
			appearance27.ForceApplyResources = "FontData|";
			this.ucShowHumDryTemp.Appearance = appearance27;
			this.ucShowHumDryTemp.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucShowHumDryTemp, "ucShowHumDryTemp");
			this.ucShowHumDryTemp.Name = "ucShowHumDryTemp";
			// 
			// ultraLabel42
			// 
			resources.ApplyResources(this.ultraLabel42, "ultraLabel42");
			this.ultraLabel42.Name = "ultraLabel42";
			// 
			// nHumDryTempThikness
			// 
			resources.ApplyResources(this.nHumDryTempThikness, "nHumDryTempThikness");
			this.nHumDryTempThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nHumDryTempThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nHumDryTempThikness.Name = "nHumDryTempThikness";
			this.nHumDryTempThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ultraLabel43
			// 
			resources.ApplyResources(this.ultraLabel43, "ultraLabel43");
			this.ultraLabel43.Name = "ultraLabel43";
			// 
			// ucpHumDryTempColor
			// 
			this.ucpHumDryTempColor.DefaultColor = System.Drawing.Color.Black;
			this.ucpHumDryTempColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			resources.ApplyResources(this.ucpHumDryTempColor, "ucpHumDryTempColor");
			this.ucpHumDryTempColor.Name = "ucpHumDryTempColor";
			// 
			// ultraLabel44
			// 
			resources.ApplyResources(this.ultraLabel44, "ultraLabel44");
			this.ultraLabel44.Name = "ultraLabel44";
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.unMainHumRelHumY);
			this.groupBox13.Controls.Add(this.ucMainHumRelHumY);
			this.groupBox13.Controls.Add(this.ucHumRelHumLineStyle);
			this.groupBox13.Controls.Add(this.ucHumRelHumMinor);
			this.groupBox13.Controls.Add(this.ucHumRelHumMajor);
			this.groupBox13.Controls.Add(this.ucShowHumRelHum);
			this.groupBox13.Controls.Add(this.ultraLabel39);
			this.groupBox13.Controls.Add(this.nHumRelHumThikness);
			this.groupBox13.Controls.Add(this.ultraLabel40);
			this.groupBox13.Controls.Add(this.ucpHumRelHumColor);
			this.groupBox13.Controls.Add(this.ultraLabel41);
			this.groupBox13.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBox13, "groupBox13");
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.TabStop = false;
			// 
			// unMainHumRelHumY
			// 
			resources.ApplyResources(this.unMainHumRelHumY, "unMainHumRelHumY");
			this.unMainHumRelHumY.MinValue = 0;
			this.unMainHumRelHumY.Name = "unMainHumRelHumY";
			this.unMainHumRelHumY.PromptChar = ' ';

			// 
			// ucMainHumRelHumY
			// 
			this.ucMainHumRelHumY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucMainHumRelHumY, "ucMainHumRelHumY");
			this.ucMainHumRelHumY.Name = "ucMainHumRelHumY";
			// 
			// ucHumRelHumLineStyle
			// 
			this.ucHumRelHumLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			this.ucHumRelHumLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem82.DataValue = "ValueListItem0";
			resources.ApplyResources(valueListItem82, "valueListItem82");
			valueListItem82.ForceApplyResources = "";
			valueListItem83.DataValue = "ValueListItem1";
			resources.ApplyResources(valueListItem83, "valueListItem83");
			valueListItem83.ForceApplyResources = "";
			valueListItem84.DataValue = "ValueListItem2";
			resources.ApplyResources(valueListItem84, "valueListItem84");
			valueListItem84.ForceApplyResources = "";
			this.ucHumRelHumLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem82,
            valueListItem83,
            valueListItem84});
			resources.ApplyResources(this.ucHumRelHumLineStyle, "ucHumRelHumLineStyle");
			this.ucHumRelHumLineStyle.Name = "ucHumRelHumLineStyle";
			// 
			// ucHumRelHumMinor
			// 
			this.ucHumRelHumMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucHumRelHumMinor, "ucHumRelHumMinor");
			this.ucHumRelHumMinor.Name = "ucHumRelHumMinor";
			// 
			// ucHumRelHumMajor
			// 
			this.ucHumRelHumMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucHumRelHumMajor, "ucHumRelHumMajor");
			this.ucHumRelHumMajor.Name = "ucHumRelHumMajor";
			// 
			// ucShowHumRelHum
			// 
			resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
			resources.ApplyResources(appearance26, "appearance26");
			appearance26.ForceApplyResources = "FontData|";
			this.ucShowHumRelHum.Appearance = appearance26;
			this.ucShowHumRelHum.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucShowHumRelHum, "ucShowHumRelHum");
			this.ucShowHumRelHum.Name = "ucShowHumRelHum";
			// 
			// ultraLabel39
			// 
			resources.ApplyResources(this.ultraLabel39, "ultraLabel39");
			this.ultraLabel39.Name = "ultraLabel39";
			// 
			// nHumRelHumThikness
			// 
			resources.ApplyResources(this.nHumRelHumThikness, "nHumRelHumThikness");
			this.nHumRelHumThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nHumRelHumThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nHumRelHumThikness.Name = "nHumRelHumThikness";
			this.nHumRelHumThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ultraLabel40
			// 
			resources.ApplyResources(this.ultraLabel40, "ultraLabel40");
			this.ultraLabel40.Name = "ultraLabel40";
			// 
			// ucpHumRelHumColor
			// 
			this.ucpHumRelHumColor.DefaultColor = System.Drawing.Color.Black;
			this.ucpHumRelHumColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			resources.ApplyResources(this.ucpHumRelHumColor, "ucpHumRelHumColor");
			this.ucpHumRelHumColor.Name = "ucpHumRelHumColor";
			// 
			// ultraLabel41
			// 
			resources.ApplyResources(this.ultraLabel41, "ultraLabel41");
			this.ultraLabel41.Name = "ultraLabel41";
			// 
			// ultraPanelAll.ClientArea
			// 
			this.ultraPanelAll.ClientArea.Controls.Add(this.groupBox1);
			this.ultraPanelAll.ClientArea.Controls.Add(this.ucShowAlarm);
			this.ultraPanelAll.ClientArea.Controls.Add(this.ucShowEvents);
			resources.ApplyResources(this.ultraPanelAll, "ultraPanelAll");
			this.ultraPanelAll.Name = "ultraPanelAll";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(250)))), ((int)(((byte)(247)))));
			this.groupBox1.Controls.Add(this.ucXLineStyle);
			this.groupBox1.Controls.Add(this.ucXMinorGrid);
			this.groupBox1.Controls.Add(this.ucXMajorGrid);
			this.groupBox1.Controls.Add(this.ultraLabel3);
			this.groupBox1.Controls.Add(this.nXThikness);
			this.groupBox1.Controls.Add(this.ultraLabel2);
			this.groupBox1.Controls.Add(this.ucpXLineColor);
			this.groupBox1.Controls.Add(this.ultraLabel1);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// ucXLineStyle
			// 
			this.ucXLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			this.ucXLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem16.DataValue = "ValueListItem0";
			resources.ApplyResources(valueListItem16, "valueListItem16");
			valueListItem16.ForceApplyResources = "";
			valueListItem17.DataValue = "ValueListItem1";
			resources.ApplyResources(valueListItem17, "valueListItem17");
			valueListItem17.ForceApplyResources = "";
			valueListItem18.DataValue = "ValueListItem2";
			resources.ApplyResources(valueListItem18, "valueListItem18");
			valueListItem18.ForceApplyResources = "";
			this.ucXLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem16,
            valueListItem17,
            valueListItem18});
			resources.ApplyResources(this.ucXLineStyle, "ucXLineStyle");
			this.ucXLineStyle.Name = "ucXLineStyle";
			// 
			// ucXMinorGrid
			// 
			this.ucXMinorGrid.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucXMinorGrid, "ucXMinorGrid");
			this.ucXMinorGrid.Name = "ucXMinorGrid";
			// 
			// ucXMajorGrid
			// 
			this.ucXMajorGrid.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucXMajorGrid, "ucXMajorGrid");
			this.ucXMajorGrid.Name = "ucXMajorGrid";
			// 
			// ultraLabel3
			// 
			resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
			this.ultraLabel3.Name = "ultraLabel3";
			// 
			// nXThikness
			// 
			resources.ApplyResources(this.nXThikness, "nXThikness");
			this.nXThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nXThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nXThikness.Name = "nXThikness";
			this.nXThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ultraLabel2
			// 
			resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
			this.ultraLabel2.Name = "ultraLabel2";
			// 
			// ucpXLineColor
			// 
			this.ucpXLineColor.DefaultColor = System.Drawing.Color.Black;
			this.ucpXLineColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			resources.ApplyResources(this.ucpXLineColor, "ucpXLineColor");
			this.ucpXLineColor.Name = "ucpXLineColor";
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			this.ultraLabel1.Name = "ultraLabel1";
			// 
			// ucShowAlarm
			// 
			this.ucShowAlarm.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucShowAlarm, "ucShowAlarm");
			this.ucShowAlarm.Name = "ucShowAlarm";
			// 
			// ucShowEvents
			// 
			this.ucShowEvents.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucShowEvents, "ucShowEvents");
			this.ucShowEvents.Name = "ucShowEvents";
			// 
			// ultraPanelAccelero.ClientArea
			// 
			this.ultraPanelAccelero.ClientArea.Controls.Add(this.groupBox9);
			this.ultraPanelAccelero.ClientArea.Controls.Add(this.groupBox10);
			this.ultraPanelAccelero.ClientArea.Controls.Add(this.groupBox11);
			this.ultraPanelAccelero.ClientArea.Controls.Add(this.groupBox12);
			resources.ApplyResources(this.ultraPanelAccelero, "ultraPanelAccelero");
			this.ultraPanelAccelero.Name = "ultraPanelAccelero";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.unMainVibAccPeakY);
			this.groupBox9.Controls.Add(this.ucMainVibAccPeakY);
			this.groupBox9.Controls.Add(this.ucVibPeakAccLineStyle);
			this.groupBox9.Controls.Add(this.ucVibAccPeakMinor);
			this.groupBox9.Controls.Add(this.ucVibAccPeakMajor);
			this.groupBox9.Controls.Add(this.ucShowVibAccPeak);
			this.groupBox9.Controls.Add(this.ultraLabel27);
			this.groupBox9.Controls.Add(this.nVibPeakAccThikness);
			this.groupBox9.Controls.Add(this.ultraLabel28);
			this.groupBox9.Controls.Add(this.ucpVibAccPeakColor);
			this.groupBox9.Controls.Add(this.ultraLabel29);
			this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBox9, "groupBox9");
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.TabStop = false;
			// 
			// unMainVibAccPeakY
			// 
			resources.ApplyResources(this.unMainVibAccPeakY, "unMainVibAccPeakY");
			this.unMainVibAccPeakY.MinValue = 0;
			this.unMainVibAccPeakY.Name = "unMainVibAccPeakY";
			this.unMainVibAccPeakY.PromptChar = ' ';

			// 
			// ucMainVibAccPeakY
			// 
			this.ucMainVibAccPeakY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucMainVibAccPeakY, "ucMainVibAccPeakY");
			this.ucMainVibAccPeakY.Name = "ucMainVibAccPeakY";
			// 
			// ucVibPeakAccLineStyle
			// 
			this.ucVibPeakAccLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			this.ucVibPeakAccLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem58.DataValue = "ValueListItem0";
			resources.ApplyResources(valueListItem58, "valueListItem58");
			valueListItem58.ForceApplyResources = "";
			valueListItem59.DataValue = "ValueListItem1";
			resources.ApplyResources(valueListItem59, "valueListItem59");
			valueListItem59.ForceApplyResources = "";
			valueListItem60.DataValue = "ValueListItem2";
			resources.ApplyResources(valueListItem60, "valueListItem60");
			valueListItem60.ForceApplyResources = "";
			this.ucVibPeakAccLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem58,
            valueListItem59,
            valueListItem60});
			resources.ApplyResources(this.ucVibPeakAccLineStyle, "ucVibPeakAccLineStyle");
			this.ucVibPeakAccLineStyle.Name = "ucVibPeakAccLineStyle";
			// 
			// ucVibAccPeakMinor
			// 
			this.ucVibAccPeakMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucVibAccPeakMinor, "ucVibAccPeakMinor");
			this.ucVibAccPeakMinor.Name = "ucVibAccPeakMinor";
			// 
			// ucVibAccPeakMajor
			// 
			this.ucVibAccPeakMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucVibAccPeakMajor, "ucVibAccPeakMajor");
			this.ucVibAccPeakMajor.Name = "ucVibAccPeakMajor";
			// 
			// ucShowVibAccPeak
			// 
			resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
			resources.ApplyResources(appearance4, "appearance4");
			appearance4.ForceApplyResources = "FontData|";
			this.ucShowVibAccPeak.Appearance = appearance4;
			this.ucShowVibAccPeak.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucShowVibAccPeak, "ucShowVibAccPeak");
			this.ucShowVibAccPeak.Name = "ucShowVibAccPeak";
			// 
			// ultraLabel27
			// 
			resources.ApplyResources(this.ultraLabel27, "ultraLabel27");
			this.ultraLabel27.Name = "ultraLabel27";
			// 
			// nVibPeakAccThikness
			// 
			resources.ApplyResources(this.nVibPeakAccThikness, "nVibPeakAccThikness");
			this.nVibPeakAccThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nVibPeakAccThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nVibPeakAccThikness.Name = "nVibPeakAccThikness";
			this.nVibPeakAccThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ultraLabel28
			// 
			resources.ApplyResources(this.ultraLabel28, "ultraLabel28");
			this.ultraLabel28.Name = "ultraLabel28";
			// 
			// ucpVibAccPeakColor
			// 
			this.ucpVibAccPeakColor.DefaultColor = System.Drawing.Color.Black;
			this.ucpVibAccPeakColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			resources.ApplyResources(this.ucpVibAccPeakColor, "ucpVibAccPeakColor");
			this.ucpVibAccPeakColor.Name = "ucpVibAccPeakColor";
			// 
			// ultraLabel29
			// 
			resources.ApplyResources(this.ultraLabel29, "ultraLabel29");
			this.ultraLabel29.Name = "ultraLabel29";
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.unMainVibAccCrestY);
			this.groupBox10.Controls.Add(this.ucMainVibAccCrestY);
			this.groupBox10.Controls.Add(this.ucVibCFAccLineStyle);
			this.groupBox10.Controls.Add(this.ucVibAccCrestMinor);
			this.groupBox10.Controls.Add(this.ucVibAccCrestMajor);
			this.groupBox10.Controls.Add(this.ucShowVibAccCrest);
			this.groupBox10.Controls.Add(this.ultraLabel30);
			this.groupBox10.Controls.Add(this.nVibCFAccThikness);
			this.groupBox10.Controls.Add(this.ultraLabel31);
			this.groupBox10.Controls.Add(this.ucpVibAccCrestColor);
			this.groupBox10.Controls.Add(this.ultraLabel32);
			this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBox10, "groupBox10");
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.TabStop = false;
			// 
			// unMainVibAccCrestY
			// 
			resources.ApplyResources(this.unMainVibAccCrestY, "unMainVibAccCrestY");
			this.unMainVibAccCrestY.MinValue = 0;
			this.unMainVibAccCrestY.Name = "unMainVibAccCrestY";
			this.unMainVibAccCrestY.PromptChar = ' ';

			// 
			// ucMainVibAccCrestY
			// 
			this.ucMainVibAccCrestY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucMainVibAccCrestY, "ucMainVibAccCrestY");
			this.ucMainVibAccCrestY.Name = "ucMainVibAccCrestY";
			// 
			// ucVibCFAccLineStyle
			// 
			this.ucVibCFAccLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			this.ucVibCFAccLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem61.DataValue = "ValueListItem0";
			resources.ApplyResources(valueListItem61, "valueListItem61");
			valueListItem61.ForceApplyResources = "";
			valueListItem62.DataValue = "ValueListItem1";
			resources.ApplyResources(valueListItem62, "valueListItem62");
			valueListItem62.ForceApplyResources = "";
			valueListItem63.DataValue = "ValueListItem2";
			resources.ApplyResources(valueListItem63, "valueListItem63");
			valueListItem63.ForceApplyResources = "";
			this.ucVibCFAccLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem61,
            valueListItem62,
            valueListItem63});
			resources.ApplyResources(this.ucVibCFAccLineStyle, "ucVibCFAccLineStyle");
			this.ucVibCFAccLineStyle.Name = "ucVibCFAccLineStyle";
			// 
			// ucVibAccCrestMinor
			// 
			this.ucVibAccCrestMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucVibAccCrestMinor, "ucVibAccCrestMinor");
			this.ucVibAccCrestMinor.Name = "ucVibAccCrestMinor";
			// 
			// ucVibAccCrestMajor
			// 
			this.ucVibAccCrestMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucVibAccCrestMajor, "ucVibAccCrestMajor");
			this.ucVibAccCrestMajor.Name = "ucVibAccCrestMajor";
			// 
			// ucShowVibAccCrest
			// 
			resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
			resources.ApplyResources(appearance5, "appearance5");
			appearance5.ForceApplyResources = "FontData|";
			this.ucShowVibAccCrest.Appearance = appearance5;
			this.ucShowVibAccCrest.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucShowVibAccCrest, "ucShowVibAccCrest");
			this.ucShowVibAccCrest.Name = "ucShowVibAccCrest";
			// 
			// ultraLabel30
			// 
			resources.ApplyResources(this.ultraLabel30, "ultraLabel30");
			this.ultraLabel30.Name = "ultraLabel30";
			// 
			// nVibCFAccThikness
			// 
			resources.ApplyResources(this.nVibCFAccThikness, "nVibCFAccThikness");
			this.nVibCFAccThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nVibCFAccThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nVibCFAccThikness.Name = "nVibCFAccThikness";
			this.nVibCFAccThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ultraLabel31
			// 
			resources.ApplyResources(this.ultraLabel31, "ultraLabel31");
			this.ultraLabel31.Name = "ultraLabel31";
			// 
			// ucpVibAccCrestColor
			// 
			this.ucpVibAccCrestColor.DefaultColor = System.Drawing.Color.Black;
			this.ucpVibAccCrestColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			resources.ApplyResources(this.ucpVibAccCrestColor, "ucpVibAccCrestColor");
			this.ucpVibAccCrestColor.Name = "ucpVibAccCrestColor";
			// 
			// ultraLabel32
			// 
			resources.ApplyResources(this.ultraLabel32, "ultraLabel32");
			this.ultraLabel32.Name = "ultraLabel32";
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.unMainVibVeloRMSY);
			this.groupBox11.Controls.Add(this.ucMainVibVeloRMSY);
			this.groupBox11.Controls.Add(this.ucVibRMSVeloLineStyle);
			this.groupBox11.Controls.Add(this.ucVibVeloRMSMinor);
			this.groupBox11.Controls.Add(this.ucVibVeloRMSMajor);
			this.groupBox11.Controls.Add(this.ucShowVibVeloRMS);
			this.groupBox11.Controls.Add(this.ultraLabel33);
			this.groupBox11.Controls.Add(this.nVibRmsVeloThikness);
			this.groupBox11.Controls.Add(this.ultraLabel34);
			this.groupBox11.Controls.Add(this.ucpVibVeloRMSColor);
			this.groupBox11.Controls.Add(this.ultraLabel35);
			this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBox11, "groupBox11");
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.TabStop = false;
			// 
			// unMainVibVeloRMSY
			// 
			resources.ApplyResources(this.unMainVibVeloRMSY, "unMainVibVeloRMSY");
			this.unMainVibVeloRMSY.MinValue = 0;
			this.unMainVibVeloRMSY.Name = "unMainVibVeloRMSY";
			this.unMainVibVeloRMSY.PromptChar = ' ';

			// 
			// ucMainVibVeloRMSY
			// 
			this.ucMainVibVeloRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucMainVibVeloRMSY, "ucMainVibVeloRMSY");
			this.ucMainVibVeloRMSY.Name = "ucMainVibVeloRMSY";
			// 
			// ucVibRMSVeloLineStyle
			// 
			this.ucVibRMSVeloLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			this.ucVibRMSVeloLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem64.DataValue = "ValueListItem0";
			resources.ApplyResources(valueListItem64, "valueListItem64");
			valueListItem64.ForceApplyResources = "";
			valueListItem65.DataValue = "ValueListItem1";
			resources.ApplyResources(valueListItem65, "valueListItem65");
			valueListItem65.ForceApplyResources = "";
			valueListItem66.DataValue = "ValueListItem2";
			resources.ApplyResources(valueListItem66, "valueListItem66");
			valueListItem66.ForceApplyResources = "";
			this.ucVibRMSVeloLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem64,
            valueListItem65,
            valueListItem66});
			resources.ApplyResources(this.ucVibRMSVeloLineStyle, "ucVibRMSVeloLineStyle");
			this.ucVibRMSVeloLineStyle.Name = "ucVibRMSVeloLineStyle";
			// 
			// ucVibVeloRMSMinor
			// 
			this.ucVibVeloRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucVibVeloRMSMinor, "ucVibVeloRMSMinor");
			this.ucVibVeloRMSMinor.Name = "ucVibVeloRMSMinor";
			// 
			// ucVibVeloRMSMajor
			// 
			this.ucVibVeloRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucVibVeloRMSMajor, "ucVibVeloRMSMajor");
			this.ucVibVeloRMSMajor.Name = "ucVibVeloRMSMajor";
			// 
			// ucShowVibVeloRMS
			// 
			resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
			resources.ApplyResources(appearance6, "appearance6");
			appearance6.ForceApplyResources = "FontData|";
			this.ucShowVibVeloRMS.Appearance = appearance6;
			this.ucShowVibVeloRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucShowVibVeloRMS, "ucShowVibVeloRMS");
			this.ucShowVibVeloRMS.Name = "ucShowVibVeloRMS";
			// 
			// ultraLabel33
			// 
			resources.ApplyResources(this.ultraLabel33, "ultraLabel33");
			this.ultraLabel33.Name = "ultraLabel33";
			// 
			// nVibRmsVeloThikness
			// 
			resources.ApplyResources(this.nVibRmsVeloThikness, "nVibRmsVeloThikness");
			this.nVibRmsVeloThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nVibRmsVeloThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nVibRmsVeloThikness.Name = "nVibRmsVeloThikness";
			this.nVibRmsVeloThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ultraLabel34
			// 
			resources.ApplyResources(this.ultraLabel34, "ultraLabel34");
			this.ultraLabel34.Name = "ultraLabel34";
			// 
			// ucpVibVeloRMSColor
			// 
			this.ucpVibVeloRMSColor.DefaultColor = System.Drawing.Color.Black;
			this.ucpVibVeloRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			resources.ApplyResources(this.ucpVibVeloRMSColor, "ucpVibVeloRMSColor");
			this.ucpVibVeloRMSColor.Name = "ucpVibVeloRMSColor";
			// 
			// ultraLabel35
			// 
			resources.ApplyResources(this.ultraLabel35, "ultraLabel35");
			this.ultraLabel35.Name = "ultraLabel35";
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.unMainVibAccRMSY);
			this.groupBox12.Controls.Add(this.ucMainVibAccRMSY);
			this.groupBox12.Controls.Add(this.ucVibRMSAccLineStyle);
			this.groupBox12.Controls.Add(this.ucVibAccRMSMinor);
			this.groupBox12.Controls.Add(this.ucVibAccRMSMajor);
			this.groupBox12.Controls.Add(this.ucShowVibAccRMS);
			this.groupBox12.Controls.Add(this.ultraLabel36);
			this.groupBox12.Controls.Add(this.nVibRMSAccThikness);
			this.groupBox12.Controls.Add(this.ultraLabel37);
			this.groupBox12.Controls.Add(this.ucpVibAccRMSColor);
			this.groupBox12.Controls.Add(this.ultraLabel38);
			this.groupBox12.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBox12, "groupBox12");
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.TabStop = false;
			// 
			// unMainVibAccRMSY
			// 
			resources.ApplyResources(this.unMainVibAccRMSY, "unMainVibAccRMSY");
			this.unMainVibAccRMSY.MinValue = 0;
			this.unMainVibAccRMSY.Name = "unMainVibAccRMSY";
			this.unMainVibAccRMSY.PromptChar = ' ';

			// 
			// ucMainVibAccRMSY
			// 
			this.ucMainVibAccRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucMainVibAccRMSY, "ucMainVibAccRMSY");
			this.ucMainVibAccRMSY.Name = "ucMainVibAccRMSY";
			// 
			// ucVibRMSAccLineStyle
			// 
			this.ucVibRMSAccLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			this.ucVibRMSAccLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem67.DataValue = "ValueListItem0";
			resources.ApplyResources(valueListItem67, "valueListItem67");
			valueListItem67.ForceApplyResources = "";
			valueListItem68.DataValue = "ValueListItem1";
			resources.ApplyResources(valueListItem68, "valueListItem68");
			valueListItem68.ForceApplyResources = "";
			valueListItem69.DataValue = "ValueListItem2";
			resources.ApplyResources(valueListItem69, "valueListItem69");
			valueListItem69.ForceApplyResources = "";
			this.ucVibRMSAccLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem67,
            valueListItem68,
            valueListItem69});
			resources.ApplyResources(this.ucVibRMSAccLineStyle, "ucVibRMSAccLineStyle");
			this.ucVibRMSAccLineStyle.Name = "ucVibRMSAccLineStyle";
			// 
			// ucVibAccRMSMinor
			// 
			this.ucVibAccRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucVibAccRMSMinor, "ucVibAccRMSMinor");
			this.ucVibAccRMSMinor.Name = "ucVibAccRMSMinor";
			// 
			// ucVibAccRMSMajor
			// 
			this.ucVibAccRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucVibAccRMSMajor, "ucVibAccRMSMajor");
			this.ucVibAccRMSMajor.Name = "ucVibAccRMSMajor";
			// 
			// ucShowVibAccRMS
			// 
			resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
			resources.ApplyResources(appearance3, "appearance3");
			appearance3.ForceApplyResources = "FontData|";
			this.ucShowVibAccRMS.Appearance = appearance3;
			this.ucShowVibAccRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucShowVibAccRMS, "ucShowVibAccRMS");
			this.ucShowVibAccRMS.Name = "ucShowVibAccRMS";
			// 
			// ultraLabel36
			// 
			resources.ApplyResources(this.ultraLabel36, "ultraLabel36");
			this.ultraLabel36.Name = "ultraLabel36";
			// 
			// nVibRMSAccThikness
			// 
			resources.ApplyResources(this.nVibRMSAccThikness, "nVibRMSAccThikness");
			this.nVibRMSAccThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nVibRMSAccThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nVibRMSAccThikness.Name = "nVibRMSAccThikness";
			this.nVibRMSAccThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ultraLabel37
			// 
			resources.ApplyResources(this.ultraLabel37, "ultraLabel37");
			this.ultraLabel37.Name = "ultraLabel37";
			// 
			// ucpVibAccRMSColor
			// 
			this.ucpVibAccRMSColor.DefaultColor = System.Drawing.Color.Black;
			this.ucpVibAccRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			resources.ApplyResources(this.ucpVibAccRMSColor, "ucpVibAccRMSColor");
			this.ucpVibAccRMSColor.Name = "ucpVibAccRMSColor";
			// 
			// ultraLabel38
			// 
			resources.ApplyResources(this.ultraLabel38, "ultraLabel38");
			this.ultraLabel38.Name = "ultraLabel38";
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.ultraPanel4);
			this.ultraTabPageControl3.Controls.Add(this.ultraPanel3);
			this.ultraTabPageControl3.Controls.Add(this.ultraPanelOverHumidity);
			this.ultraTabPageControl3.Controls.Add(this.ultraPanelOverTemperature);
			this.ultraTabPageControl3.Controls.Add(this.ultraPanelOverRPM);
			this.ultraTabPageControl3.Controls.Add(this.ultraPanelOverMFL);
			this.ultraTabPageControl3.Controls.Add(this.ultraPanelOverAccelero);
			this.ultraTabPageControl3.Controls.Add(this.ultraPanelOverlayUS);
			resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			// 
			// ultraPanel4.ClientArea
			// 
			this.ultraPanel4.ClientArea.Controls.Add(this.gFullPath);
			this.ultraPanel4.ClientArea.Controls.Add(this.cmdSaveOlay);
			this.ultraPanel4.ClientArea.Controls.Add(this.ucOverShowEvents);
			this.ultraPanel4.ClientArea.Controls.Add(this.ucOverShowAlarm);
			resources.ApplyResources(this.ultraPanel4, "ultraPanel4");
			this.ultraPanel4.Name = "ultraPanel4";
			// 
			// gFullPath
			// 
			this.gFullPath.Controls.Add(this.txtFullPath);
			resources.ApplyResources(this.gFullPath, "gFullPath");
			this.gFullPath.Name = "gFullPath";
			this.gFullPath.TabStop = false;
			// 
			// txtFullPath
			// 
			this.txtFullPath.BackColor = System.Drawing.SystemColors.Control;
			this.txtFullPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.txtFullPath, "txtFullPath");
			this.txtFullPath.Name = "txtFullPath";
			this.txtFullPath.ReadOnly = true;
			// 
			// cmdSaveOlay
			// 
			this.cmdSaveOlay.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.cmdSaveOlay, "cmdSaveOlay");
			this.cmdSaveOlay.Name = "cmdSaveOlay";
			resources.ApplyResources(ultraToolTipInfo2, "ultraToolTipInfo2");
			this.uTooTip.SetUltraToolTip(this.cmdSaveOlay, ultraToolTipInfo2);
			this.cmdSaveOlay.Click += new System.EventHandler(this.cmdSaveOlay_Click);
			// 
			// ucOverShowEvents
			// 
			this.ucOverShowEvents.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucOverShowEvents, "ucOverShowEvents");
			this.ucOverShowEvents.Name = "ucOverShowEvents";
			// 
			// ucOverShowAlarm
			// 
			this.ucOverShowAlarm.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucOverShowAlarm, "ucOverShowAlarm");
			this.ucOverShowAlarm.Name = "ucOverShowAlarm";
			// 
			// ultraPanel3.ClientArea
			// 
			this.ultraPanel3.ClientArea.Controls.Add(this.ultraLabel13);
			this.ultraPanel3.ClientArea.Controls.Add(this.ucOverlayList);
			this.ultraPanel3.ClientArea.Controls.Add(this.uceOverSensorGroup);
			this.ultraPanel3.ClientArea.Controls.Add(this.ultraLabel55);
			resources.ApplyResources(this.ultraPanel3, "ultraPanel3");
			this.ultraPanel3.Name = "ultraPanel3";
			// 
			// ultraLabel13
			// 
			resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
			this.ultraLabel13.Name = "ultraLabel13";
			// 
			// ucOverlayList
			// 
			this.ucOverlayList.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			this.ucOverlayList.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem4.DataValue = "3";
			resources.ApplyResources(valueListItem4, "valueListItem4");
			valueListItem4.ForceApplyResources = "";
			valueListItem5.DataValue = "4";
			resources.ApplyResources(valueListItem5, "valueListItem5");
			valueListItem5.ForceApplyResources = "";
			valueListItem6.DataValue = "5";
			resources.ApplyResources(valueListItem6, "valueListItem6");
			valueListItem6.ForceApplyResources = "";
			this.ucOverlayList.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5,
            valueListItem6});
			resources.ApplyResources(this.ucOverlayList, "ucOverlayList");
			this.ucOverlayList.Name = "ucOverlayList";
			this.ucOverlayList.ValueChanged += new System.EventHandler(this.ucOverlayList_ValueChanged);

			// 
			// uceOverSensorGroup
			// 
			this.uceOverSensorGroup.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.uceOverSensorGroup, "uceOverSensorGroup");
			this.uceOverSensorGroup.Name = "uceOverSensorGroup";
			this.uceOverSensorGroup.ValueChanged += new System.EventHandler(this.uceOverSensorGroup_ValueChanged);

			// 
			// ultraLabel55
			// 
			resources.ApplyResources(this.ultraLabel55, "ultraLabel55");
			this.ultraLabel55.Name = "ultraLabel55";
			// 
			// ultraPanelOverHumidity.ClientArea
			// 
			this.ultraPanelOverHumidity.ClientArea.Controls.Add(this.groupBox26);
			this.ultraPanelOverHumidity.ClientArea.Controls.Add(this.groupBox27);
			resources.ApplyResources(this.ultraPanelOverHumidity, "ultraPanelOverHumidity");
			this.ultraPanelOverHumidity.Name = "ultraPanelOverHumidity";
			// 
			// groupBox26
			// 
			this.groupBox26.Controls.Add(this.unOverHumDryTempY);
			this.groupBox26.Controls.Add(this.ucOverHumDryTempY);
			this.groupBox26.Controls.Add(this.ucOverHumDryTempLineStyle);
			this.groupBox26.Controls.Add(this.ucOverHumDryTempMinor);
			this.groupBox26.Controls.Add(this.ucOverHumDryTempMajor);
			this.groupBox26.Controls.Add(this.ucShowOverHumDryTemp);
			this.groupBox26.Controls.Add(this.ultraLabel80);
			this.groupBox26.Controls.Add(this.nOverHumDryTempThikness);
			this.groupBox26.Controls.Add(this.ultraLabel81);
			this.groupBox26.Controls.Add(this.ucpOverHumDryTempColor);
			this.groupBox26.Controls.Add(this.ultraLabel82);
			this.groupBox26.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBox26, "groupBox26");
			this.groupBox26.Name = "groupBox26";
			this.groupBox26.TabStop = false;
			// 
			// unOverHumDryTempY
			// 
			resources.ApplyResources(this.unOverHumDryTempY, "unOverHumDryTempY");
			this.unOverHumDryTempY.MinValue = 0;
			this.unOverHumDryTempY.Name = "unOverHumDryTempY";
			this.unOverHumDryTempY.PromptChar = ' ';

			// 
			// ucOverHumDryTempY
			// 
			this.ucOverHumDryTempY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucOverHumDryTempY, "ucOverHumDryTempY");
			this.ucOverHumDryTempY.Name = "ucOverHumDryTempY";
			// 
			// ucOverHumDryTempLineStyle
			// 
			this.ucOverHumDryTempLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			this.ucOverHumDryTempLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem22.DataValue = "ValueListItem0";
			resources.ApplyResources(valueListItem22, "valueListItem22");
			valueListItem22.ForceApplyResources = "";
			valueListItem23.DataValue = "ValueListItem1";
			resources.ApplyResources(valueListItem23, "valueListItem23");
			valueListItem23.ForceApplyResources = "";
			valueListItem24.DataValue = "ValueListItem2";
			resources.ApplyResources(valueListItem24, "valueListItem24");
			valueListItem24.ForceApplyResources = "";
			this.ucOverHumDryTempLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem22,
            valueListItem23,
            valueListItem24});
			resources.ApplyResources(this.ucOverHumDryTempLineStyle, "ucOverHumDryTempLineStyle");
			this.ucOverHumDryTempLineStyle.Name = "ucOverHumDryTempLineStyle";
			// 
			// ucOverHumDryTempMinor
			// 
			this.ucOverHumDryTempMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucOverHumDryTempMinor, "ucOverHumDryTempMinor");
			this.ucOverHumDryTempMinor.Name = "ucOverHumDryTempMinor";
			// 
			// ucOverHumDryTempMajor
			// 
			this.ucOverHumDryTempMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucOverHumDryTempMajor, "ucOverHumDryTempMajor");
			this.ucOverHumDryTempMajor.Name = "ucOverHumDryTempMajor";
			// 
			// ucShowOverHumDryTemp
			// 
			resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
			resources.ApplyResources(appearance33, "appearance33");
			appearance33.ForceApplyResources = "FontData|";
			this.ucShowOverHumDryTemp.Appearance = appearance33;
			this.ucShowOverHumDryTemp.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucShowOverHumDryTemp, "ucShowOverHumDryTemp");
			this.ucShowOverHumDryTemp.Name = "ucShowOverHumDryTemp";
			// 
			// ultraLabel80
			// 
			resources.ApplyResources(this.ultraLabel80, "ultraLabel80");
			this.ultraLabel80.Name = "ultraLabel80";
			// 
			// nOverHumDryTempThikness
			// 
			resources.ApplyResources(this.nOverHumDryTempThikness, "nOverHumDryTempThikness");
			this.nOverHumDryTempThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nOverHumDryTempThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nOverHumDryTempThikness.Name = "nOverHumDryTempThikness";
			this.nOverHumDryTempThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ultraLabel81
			// 
			resources.ApplyResources(this.ultraLabel81, "ultraLabel81");
			this.ultraLabel81.Name = "ultraLabel81";
			// 
			// ucpOverHumDryTempColor
			// 
			this.ucpOverHumDryTempColor.DefaultColor = System.Drawing.Color.Black;
			this.ucpOverHumDryTempColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			resources.ApplyResources(this.ucpOverHumDryTempColor, "ucpOverHumDryTempColor");
			this.ucpOverHumDryTempColor.Name = "ucpOverHumDryTempColor";
			// 
			// ultraLabel82
			// 
			resources.ApplyResources(this.ultraLabel82, "ultraLabel82");
			this.ultraLabel82.Name = "ultraLabel82";
			// 
			// groupBox27
			// 
			this.groupBox27.Controls.Add(this.unOverHumRelHumY);
			this.groupBox27.Controls.Add(this.ucOverHumRelHumY);
			this.groupBox27.Controls.Add(this.ucOverHumRelHumLineStyle);
			this.groupBox27.Controls.Add(this.ucOverHumRelHumMinor);
			this.groupBox27.Controls.Add(this.ucOverHumrelHumMajor);
			this.groupBox27.Controls.Add(this.ucShowOverHumRelHum);
			this.groupBox27.Controls.Add(this.ultraLabel83);
			this.groupBox27.Controls.Add(this.nOverHumRelHumThikness);
			this.groupBox27.Controls.Add(this.ultraLabel84);
			this.groupBox27.Controls.Add(this.ucpOverHumRelHumColor);
			this.groupBox27.Controls.Add(this.ultraLabel85);
			this.groupBox27.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBox27, "groupBox27");
			this.groupBox27.Name = "groupBox27";
			this.groupBox27.TabStop = false;
			// 
			// unOverHumRelHumY
			// 
			resources.ApplyResources(this.unOverHumRelHumY, "unOverHumRelHumY");
			this.unOverHumRelHumY.MinValue = 0;
			this.unOverHumRelHumY.Name = "unOverHumRelHumY";
			this.unOverHumRelHumY.PromptChar = ' ';

			// 
			// ucOverHumRelHumY
			// 
			this.ucOverHumRelHumY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucOverHumRelHumY, "ucOverHumRelHumY");
			this.ucOverHumRelHumY.Name = "ucOverHumRelHumY";
			// 
			// ucOverHumRelHumLineStyle
			// 
			this.ucOverHumRelHumLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			this.ucOverHumRelHumLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem46.DataValue = "ValueListItem0";
			resources.ApplyResources(valueListItem46, "valueListItem46");
			valueListItem46.ForceApplyResources = "";
			valueListItem47.DataValue = "ValueListItem1";
			resources.ApplyResources(valueListItem47, "valueListItem47");
			valueListItem47.ForceApplyResources = "";
			valueListItem48.DataValue = "ValueListItem2";
			resources.ApplyResources(valueListItem48, "valueListItem48");
			valueListItem48.ForceApplyResources = "";
			this.ucOverHumRelHumLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem46,
            valueListItem47,
            valueListItem48});
			resources.ApplyResources(this.ucOverHumRelHumLineStyle, "ucOverHumRelHumLineStyle");
			this.ucOverHumRelHumLineStyle.Name = "ucOverHumRelHumLineStyle";
			// 
			// ucOverHumRelHumMinor
			// 
			this.ucOverHumRelHumMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucOverHumRelHumMinor, "ucOverHumRelHumMinor");
			this.ucOverHumRelHumMinor.Name = "ucOverHumRelHumMinor";
			// 
			// ucOverHumrelHumMajor
			// 
			this.ucOverHumrelHumMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucOverHumrelHumMajor, "ucOverHumrelHumMajor");
			this.ucOverHumrelHumMajor.Name = "ucOverHumrelHumMajor";
			// 
			// ucShowOverHumRelHum
			// 
			resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
			resources.ApplyResources(appearance32, "appearance32");
			appearance32.ForceApplyResources = "FontData|";
			this.ucShowOverHumRelHum.Appearance = appearance32;
			this.ucShowOverHumRelHum.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
			resources.ApplyResources(this.ucShowOverHumRelHum, "ucShowOverHumRelHum");
			this.ucShowOverHumRelHum.Name = "ucShowOverHumRelHum";
			// 
			// ultraLabel83
			// 
			resources.ApplyResources(this.ultraLabel83, "ultraLabel83");
			this.ultraLabel83.Name = "ultraLabel83";
			// 
			// nOverHumRelHumThikness
			// 
			resources.ApplyResources(this.nOverHumRelHumThikness, "nOverHumRelHumThikness");
			this.nOverHumRelHumThikness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nOverHumRelHumThikness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nOverHumRelHumThikness.Name = "nOverHumRelHumThikness";
			this.nOverHumRelHumThikness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ultraLabel84
			// 
			resources.ApplyResources(this.ultraLabel84, "ultraLabel84");
			this.ultraLabel84.Name = "ultraLabel84";
			// 
			// ucpOverHumRelHumColor
			// 
			this.ucpOverHumRelHumColor.DefaultColor = System.Drawing.Color.Black;
			this.ucpOverHumRelHumColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio;
			resources.ApplyResources(this.ucpOverHumRelHumColor, "ucpOverHumRelHumColor");
			this.ucpOverHumRelHumColor.Name = "ucpOverHumRelHumColor";
			// 
			// ultraLabel85
			// 
			resources.ApplyResources(this.ultraLabel85, "ultraLabel85");
			this.ultraLabel85.Name = "ultraLabel85";
			// 
			// ultraPanelOverTemperature.ClientArea
			// 
			this.ultraPanelOverTemperature.ClientArea.Controls.Add(this.groupBox25);
			resources.ApplyResources(this.ultraPanelOverTemperature, "ultraPanelOverTemperature");
		}
	}
}
