using System.Windows.Forms;

namespace RentaZo.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form {


        /// <summary>
        /// Every overlay group repeats one control layout; line thickness ranges 1–5, starting at
        /// 1.
        /// </summary>
        private void InitializeComponentPart4() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBasicTrendingDefaults));
            Infragistics.Win.ValueListItem valueListItem49 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem50 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem51 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem52 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem53 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem54 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem40 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem41 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem42 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem25 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem27 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem43 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem44 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem45 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem55 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem56 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem57 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            this.ultraPanelOverTemperature.Name = "ultraPanelOverTemperature";
            this.groupBox25.Controls.Add(this.unOverTempValueY);
            this.groupBox25.Controls.Add(this.ucOverTempValueY);
            this.groupBox25.Controls.Add(this.ucOverTempLineStyle);
            this.groupBox25.Controls.Add(this.ucOverTempValueMinor);
            this.groupBox25.Controls.Add(this.ucOverTempValueMajor);
            this.groupBox25.Controls.Add(this.ucShowOverTempValue);
            this.groupBox25.Controls.Add(this.ultraLabel77);
            this.groupBox25.Controls.Add(this.nOverTempThikness);
            this.groupBox25.Controls.Add(this.ultraLabel78);
            this.groupBox25.Controls.Add(this.ucpOverTempValueColor);
            this.groupBox25.Controls.Add(this.ultraLabel79);
            this.groupBox25.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox25, "groupBox25");
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.TabStop = false;
            resources.ApplyResources(this.unOverTempValueY, "unOverTempValueY");
            this.unOverTempValueY.MinValue = ((object)(0));
            this.unOverTempValueY.Name = "unOverTempValueY";
            this.unOverTempValueY.PromptChar = ' ';
            this.ucOverTempValueY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverTempValueY, "ucOverTempValueY");
            this.ucOverTempValueY.Name = "ucOverTempValueY";
            this.ucOverTempLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOverTempLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem49.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem49, "valueListItem49");
            valueListItem49.ForceApplyResources = "";
            valueListItem50.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem50, "valueListItem50");
            valueListItem50.ForceApplyResources = "";
            valueListItem51.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem51, "valueListItem51");
            valueListItem51.ForceApplyResources = "";
            this.ucOverTempLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                valueListItem49,
                valueListItem50,
                valueListItem51});
            resources.ApplyResources(this.ucOverTempLineStyle, "ucOverTempLineStyle");
            this.ucOverTempLineStyle.Name = "ucOverTempLineStyle";
            this.ucOverTempValueMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverTempValueMinor, "ucOverTempValueMinor");
            this.ucOverTempValueMinor.Name = "ucOverTempValueMinor";
            this.ucOverTempValueMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverTempValueMajor, "ucOverTempValueMajor");
            this.ucOverTempValueMajor.Name = "ucOverTempValueMajor";
            resources.ApplyResources(appearance34.FontData, "appearance34.FontData");
            resources.ApplyResources(appearance34, "appearance34");
            appearance34.ForceApplyResources = "FontData|";
            this.ucShowOverTempValue.Appearance = appearance34;
            this.ucShowOverTempValue.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucShowOverTempValue, "ucShowOverTempValue");
            this.ucShowOverTempValue.Name = "ucShowOverTempValue";
            resources.ApplyResources(this.ultraLabel77, "ultraLabel77");
            this.ultraLabel77.Name = "ultraLabel77";
            resources.ApplyResources(this.nOverTempThikness, "nOverTempThikness");
            this.nOverTempThikness.Maximum = new decimal(new int[] {
                5,
                0,
                0,
                0});
            this.nOverTempThikness.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.nOverTempThikness.Name = "nOverTempThikness";
            this.nOverTempThikness.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            resources.ApplyResources(this.ultraLabel78, "ultraLabel78");
            this.ultraLabel78.Name = "ultraLabel78";
            this.ucpOverTempValueColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverTempValueColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpOverTempValueColor, "ucpOverTempValueColor");
            this.ucpOverTempValueColor.Name = "ucpOverTempValueColor";
            resources.ApplyResources(this.ultraLabel79, "ultraLabel79");
            this.ultraLabel79.Name = "ultraLabel79";
            this.ultraPanelOverRPM.ClientArea.Controls.Add(this.groupBox24);
            resources.ApplyResources(this.ultraPanelOverRPM, "ultraPanelOverRPM");
            this.ultraPanelOverRPM.Name = "ultraPanelOverRPM";
            this.groupBox24.Controls.Add(this.unOverRPMY);
            this.groupBox24.Controls.Add(this.ucOverRPMY);
            this.groupBox24.Controls.Add(this.ucOverRPMLineStyle);
            this.groupBox24.Controls.Add(this.ucOverRPMMinor);
            this.groupBox24.Controls.Add(this.ucOverRPMMajor);
            this.groupBox24.Controls.Add(this.ucShowOverRPM);
            this.groupBox24.Controls.Add(this.ultraLabel74);
            this.groupBox24.Controls.Add(this.nOverRPMThikness);
            this.groupBox24.Controls.Add(this.ultraLabel75);
            this.groupBox24.Controls.Add(this.ucpOverRPMColor);
            this.groupBox24.Controls.Add(this.ultraLabel76);
            this.groupBox24.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox24, "groupBox24");
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.TabStop = false;
            resources.ApplyResources(this.unOverRPMY, "unOverRPMY");
            this.unOverRPMY.MinValue = ((object)(0));
            this.unOverRPMY.Name = "unOverRPMY";
            this.unOverRPMY.PromptChar = ' ';
            this.ucOverRPMY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverRPMY, "ucOverRPMY");
            this.ucOverRPMY.Name = "ucOverRPMY";
            this.ucOverRPMLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOverRPMLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem52.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem52, "valueListItem52");
            valueListItem52.ForceApplyResources = "";
            valueListItem53.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem53, "valueListItem53");
            valueListItem53.ForceApplyResources = "";
            valueListItem54.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem54, "valueListItem54");
            valueListItem54.ForceApplyResources = "";
            this.ucOverRPMLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                valueListItem52,
                valueListItem53,
                valueListItem54});
            resources.ApplyResources(this.ucOverRPMLineStyle, "ucOverRPMLineStyle");
            this.ucOverRPMLineStyle.Name = "ucOverRPMLineStyle";
            this.ucOverRPMMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverRPMMinor, "ucOverRPMMinor");
            this.ucOverRPMMinor.Name = "ucOverRPMMinor";
            this.ucOverRPMMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverRPMMajor, "ucOverRPMMajor");
            this.ucOverRPMMajor.Name = "ucOverRPMMajor";
            resources.ApplyResources(appearance35.FontData, "appearance35.FontData");
            resources.ApplyResources(appearance35, "appearance35");
            appearance35.ForceApplyResources = "FontData|";
            this.ucShowOverRPM.Appearance = appearance35;
            this.ucShowOverRPM.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucShowOverRPM, "ucShowOverRPM");
            this.ucShowOverRPM.Name = "ucShowOverRPM";
            resources.ApplyResources(this.ultraLabel74, "ultraLabel74");
            this.ultraLabel74.Name = "ultraLabel74";
            resources.ApplyResources(this.nOverRPMThikness, "nOverRPMThikness");
            this.nOverRPMThikness.Maximum = new decimal(new int[] {
                5,
                0,
                0,
                0});
            this.nOverRPMThikness.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.nOverRPMThikness.Name = "nOverRPMThikness";
            this.nOverRPMThikness.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            resources.ApplyResources(this.ultraLabel75, "ultraLabel75");
            this.ultraLabel75.Name = "ultraLabel75";
            this.ucpOverRPMColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverRPMColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpOverRPMColor, "ucpOverRPMColor");
            this.ucpOverRPMColor.Name = "ucpOverRPMColor";
            resources.ApplyResources(this.ultraLabel76, "ultraLabel76");
            this.ultraLabel76.Name = "ultraLabel76";
            this.ultraPanelOverMFL.ClientArea.Controls.Add(this.groupBox23);
            resources.ApplyResources(this.ultraPanelOverMFL, "ultraPanelOverMFL");
            this.ultraPanelOverMFL.Name = "ultraPanelOverMFL";
            this.groupBox23.Controls.Add(this.unOverMFLY);
            this.groupBox23.Controls.Add(this.ucOverMFLY);
            this.groupBox23.Controls.Add(this.ucOverMFLLineStyle);
            this.groupBox23.Controls.Add(this.ucOverMFLMinor);
            this.groupBox23.Controls.Add(this.ucOverMFLMajor);
            this.groupBox23.Controls.Add(this.ucShowOverMFL);
            this.groupBox23.Controls.Add(this.ultraLabel71);
            this.groupBox23.Controls.Add(this.nOverMFLThikness);
            this.groupBox23.Controls.Add(this.ultraLabel72);
            this.groupBox23.Controls.Add(this.ucpOverMFLColor);
            this.groupBox23.Controls.Add(this.ultraLabel73);
            this.groupBox23.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox23, "groupBox23");
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.TabStop = false;
            resources.ApplyResources(this.unOverMFLY, "unOverMFLY");
            this.unOverMFLY.MinValue = ((object)(0));
            this.unOverMFLY.Name = "unOverMFLY";
            this.unOverMFLY.PromptChar = ' ';
            this.ucOverMFLY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverMFLY, "ucOverMFLY");
            this.ucOverMFLY.Name = "ucOverMFLY";
            this.ucOverMFLLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOverMFLLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem40.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem40, "valueListItem40");
            valueListItem40.ForceApplyResources = "";
            valueListItem41.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem41, "valueListItem41");
            valueListItem41.ForceApplyResources = "";
            valueListItem42.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem42, "valueListItem42");
            valueListItem42.ForceApplyResources = "";
            this.ucOverMFLLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                valueListItem40,
                valueListItem41,
                valueListItem42});
            resources.ApplyResources(this.ucOverMFLLineStyle, "ucOverMFLLineStyle");
            this.ucOverMFLLineStyle.Name = "ucOverMFLLineStyle";
            this.ucOverMFLMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverMFLMinor, "ucOverMFLMinor");
            this.ucOverMFLMinor.Name = "ucOverMFLMinor";
            this.ucOverMFLMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverMFLMajor, "ucOverMFLMajor");
            this.ucOverMFLMajor.Name = "ucOverMFLMajor";
            resources.ApplyResources(appearance36.FontData, "appearance36.FontData");
            resources.ApplyResources(appearance36, "appearance36");
            appearance36.ForceApplyResources = "FontData|";
            this.ucShowOverMFL.Appearance = appearance36;
            this.ucShowOverMFL.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucShowOverMFL, "ucShowOverMFL");
            this.ucShowOverMFL.Name = "ucShowOverMFL";
            resources.ApplyResources(this.ultraLabel71, "ultraLabel71");
            this.ultraLabel71.Name = "ultraLabel71";
            resources.ApplyResources(this.nOverMFLThikness, "nOverMFLThikness");
            this.nOverMFLThikness.Maximum = new decimal(new int[] {
                5,
                0,
                0,
                0});
            this.nOverMFLThikness.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.nOverMFLThikness.Name = "nOverMFLThikness";
            this.nOverMFLThikness.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            resources.ApplyResources(this.ultraLabel72, "ultraLabel72");
            this.ultraLabel72.Name = "ultraLabel72";
            this.ucpOverMFLColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverMFLColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpOverMFLColor, "ucpOverMFLColor");
            this.ucpOverMFLColor.Name = "ucpOverMFLColor";
            resources.ApplyResources(this.ultraLabel73, "ultraLabel73");
            this.ultraLabel73.Name = "ultraLabel73";
            this.ultraPanelOverAccelero.ClientArea.Controls.Add(this.groupBox19);
            this.ultraPanelOverAccelero.ClientArea.Controls.Add(this.groupBox20);
            this.ultraPanelOverAccelero.ClientArea.Controls.Add(this.groupBox21);
            this.ultraPanelOverAccelero.ClientArea.Controls.Add(this.groupBox22);
            resources.ApplyResources(this.ultraPanelOverAccelero, "ultraPanelOverAccelero");
            this.ultraPanelOverAccelero.Name = "ultraPanelOverAccelero";
            this.groupBox19.Controls.Add(this.unOverVibAccPeakY);
            this.groupBox19.Controls.Add(this.ucOverVibAccPeakY);
            this.groupBox19.Controls.Add(this.ucOverVibAccPeakLineStyle);
            this.groupBox19.Controls.Add(this.ucOverVibAccPeakMinor);
            this.groupBox19.Controls.Add(this.ucOverVibAccPeakMajor);
            this.groupBox19.Controls.Add(this.ucShowOverVibAccPeak);
            this.groupBox19.Controls.Add(this.ultraLabel59);
            this.groupBox19.Controls.Add(this.nOverVibAccPeakThikness);
            this.groupBox19.Controls.Add(this.ultraLabel60);
            this.groupBox19.Controls.Add(this.ucpOverVibAccPeakColor);
            this.groupBox19.Controls.Add(this.ultraLabel61);
            this.groupBox19.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox19, "groupBox19");
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.TabStop = false;
            resources.ApplyResources(this.unOverVibAccPeakY, "unOverVibAccPeakY");
            this.unOverVibAccPeakY.MinValue = ((object)(0));
            this.unOverVibAccPeakY.Name = "unOverVibAccPeakY";
            this.unOverVibAccPeakY.PromptChar = ' ';
            this.ucOverVibAccPeakY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibAccPeakY, "ucOverVibAccPeakY");
            this.ucOverVibAccPeakY.Name = "ucOverVibAccPeakY";
            this.ucOverVibAccPeakLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOverVibAccPeakLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem19.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem19, "valueListItem19");
            valueListItem19.ForceApplyResources = "";
            valueListItem20.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem20, "valueListItem20");
            valueListItem20.ForceApplyResources = "";
            valueListItem21.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem21, "valueListItem21");
            valueListItem21.ForceApplyResources = "";
            this.ucOverVibAccPeakLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                valueListItem19,
                valueListItem20,
                valueListItem21});
            resources.ApplyResources(this.ucOverVibAccPeakLineStyle, "ucOverVibAccPeakLineStyle");
            this.ucOverVibAccPeakLineStyle.Name = "ucOverVibAccPeakLineStyle";
            this.ucOverVibAccPeakMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibAccPeakMinor, "ucOverVibAccPeakMinor");
            this.ucOverVibAccPeakMinor.Name = "ucOverVibAccPeakMinor";
            this.ucOverVibAccPeakMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibAccPeakMajor, "ucOverVibAccPeakMajor");
            this.ucOverVibAccPeakMajor.Name = "ucOverVibAccPeakMajor";
            resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
            resources.ApplyResources(appearance38, "appearance38");
            appearance38.ForceApplyResources = "FontData|";
            this.ucShowOverVibAccPeak.Appearance = appearance38;
            this.ucShowOverVibAccPeak.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucShowOverVibAccPeak, "ucShowOverVibAccPeak");
            this.ucShowOverVibAccPeak.Name = "ucShowOverVibAccPeak";
            resources.ApplyResources(this.ultraLabel59, "ultraLabel59");
            this.ultraLabel59.Name = "ultraLabel59";
            resources.ApplyResources(this.nOverVibAccPeakThikness, "nOverVibAccPeakThikness");
            this.nOverVibAccPeakThikness.Maximum = new decimal(new int[] {
                5,
                0,
                0,
                0});
            this.nOverVibAccPeakThikness.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.nOverVibAccPeakThikness.Name = "nOverVibAccPeakThikness";
            this.nOverVibAccPeakThikness.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            resources.ApplyResources(this.ultraLabel60, "ultraLabel60");
            this.ultraLabel60.Name = "ultraLabel60";
            this.ucpOverVibAccPeakColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverVibAccPeakColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpOverVibAccPeakColor, "ucpOverVibAccPeakColor");
            this.ucpOverVibAccPeakColor.Name = "ucpOverVibAccPeakColor";
            resources.ApplyResources(this.ultraLabel61, "ultraLabel61");
            this.ultraLabel61.Name = "ultraLabel61";
            this.groupBox20.Controls.Add(this.unOverVibAccCrestY);
            this.groupBox20.Controls.Add(this.ucOverVibAccCrestY);
            this.groupBox20.Controls.Add(this.ucOverVibAccCFLineStyle);
            this.groupBox20.Controls.Add(this.ucOverVibAccCrestMinor);
            this.groupBox20.Controls.Add(this.ucOverVibAccCrestMajor);
            this.groupBox20.Controls.Add(this.ucShowOverVibAccCrest);
            this.groupBox20.Controls.Add(this.ultraLabel62);
            this.groupBox20.Controls.Add(this.nOverVibAccCFThikness);
            this.groupBox20.Controls.Add(this.ultraLabel63);
            this.groupBox20.Controls.Add(this.ucpOverVibAccCrestColor);
            this.groupBox20.Controls.Add(this.ultraLabel64);
            this.groupBox20.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox20, "groupBox20");
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.TabStop = false;
            resources.ApplyResources(this.unOverVibAccCrestY, "unOverVibAccCrestY");
            this.unOverVibAccCrestY.MinValue = ((object)(0));
            this.unOverVibAccCrestY.Name = "unOverVibAccCrestY";
            this.unOverVibAccCrestY.PromptChar = ' ';
            this.ucOverVibAccCrestY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibAccCrestY, "ucOverVibAccCrestY");
            this.ucOverVibAccCrestY.Name = "ucOverVibAccCrestY";
            this.ucOverVibAccCFLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOverVibAccCFLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem25.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem25, "valueListItem25");
            valueListItem25.ForceApplyResources = "";
            valueListItem26.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem26, "valueListItem26");
            valueListItem26.ForceApplyResources = "";
            valueListItem27.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem27, "valueListItem27");
            valueListItem27.ForceApplyResources = "";
            this.ucOverVibAccCFLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                valueListItem25,
                valueListItem26,
                valueListItem27});
            resources.ApplyResources(this.ucOverVibAccCFLineStyle, "ucOverVibAccCFLineStyle");
            this.ucOverVibAccCFLineStyle.Name = "ucOverVibAccCFLineStyle";
            this.ucOverVibAccCrestMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibAccCrestMinor, "ucOverVibAccCrestMinor");
            this.ucOverVibAccCrestMinor.Name = "ucOverVibAccCrestMinor";
            this.ucOverVibAccCrestMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibAccCrestMajor, "ucOverVibAccCrestMajor");
            this.ucOverVibAccCrestMajor.Name = "ucOverVibAccCrestMajor";
            resources.ApplyResources(appearance39.FontData, "appearance39.FontData");
            resources.ApplyResources(appearance39, "appearance39");
            appearance39.ForceApplyResources = "FontData|";
            this.ucShowOverVibAccCrest.Appearance = appearance39;
            this.ucShowOverVibAccCrest.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucShowOverVibAccCrest, "ucShowOverVibAccCrest");
            this.ucShowOverVibAccCrest.Name = "ucShowOverVibAccCrest";
            resources.ApplyResources(this.ultraLabel62, "ultraLabel62");
            this.ultraLabel62.Name = "ultraLabel62";
            resources.ApplyResources(this.nOverVibAccCFThikness, "nOverVibAccCFThikness");
            this.nOverVibAccCFThikness.Maximum = new decimal(new int[] {
                5,
                0,
                0,
                0});
            this.nOverVibAccCFThikness.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.nOverVibAccCFThikness.Name = "nOverVibAccCFThikness";
            this.nOverVibAccCFThikness.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            resources.ApplyResources(this.ultraLabel63, "ultraLabel63");
            this.ultraLabel63.Name = "ultraLabel63";
            this.ucpOverVibAccCrestColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverVibAccCrestColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpOverVibAccCrestColor, "ucpOverVibAccCrestColor");
            this.ucpOverVibAccCrestColor.Name = "ucpOverVibAccCrestColor";
            resources.ApplyResources(this.ultraLabel64, "ultraLabel64");
            this.ultraLabel64.Name = "ultraLabel64";
            this.groupBox21.Controls.Add(this.unOverVibVeloRMSY);
            this.groupBox21.Controls.Add(this.ucOverVibVeloRMSY);
            this.groupBox21.Controls.Add(this.ucOverVibVeloRMSLineStyle);
            this.groupBox21.Controls.Add(this.ucOverVibVeloRMSMinor);
            this.groupBox21.Controls.Add(this.ucOverVibVeloRMSMajor);
            this.groupBox21.Controls.Add(this.ucShowOverVibVeloRMS);
            this.groupBox21.Controls.Add(this.ultraLabel65);
            this.groupBox21.Controls.Add(this.nOverVibVeloRMSThikness);
            this.groupBox21.Controls.Add(this.ultraLabel66);
            this.groupBox21.Controls.Add(this.ucpOverVibVeloRMSColor);
            this.groupBox21.Controls.Add(this.ultraLabel67);
            this.groupBox21.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox21, "groupBox21");
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.TabStop = false;
            resources.ApplyResources(this.unOverVibVeloRMSY, "unOverVibVeloRMSY");
            this.unOverVibVeloRMSY.MinValue = ((object)(0));
            this.unOverVibVeloRMSY.Name = "unOverVibVeloRMSY";
            this.unOverVibVeloRMSY.PromptChar = ' ';
            this.ucOverVibVeloRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibVeloRMSY, "ucOverVibVeloRMSY");
            this.ucOverVibVeloRMSY.Name = "ucOverVibVeloRMSY";
            this.ucOverVibVeloRMSLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOverVibVeloRMSLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem13.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem13, "valueListItem13");
            valueListItem13.ForceApplyResources = "";
            valueListItem14.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem14, "valueListItem14");
            valueListItem14.ForceApplyResources = "";
            valueListItem15.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem15, "valueListItem15");
            valueListItem15.ForceApplyResources = "";
            this.ucOverVibVeloRMSLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                valueListItem13,
                valueListItem14,
                valueListItem15});
            resources.ApplyResources(this.ucOverVibVeloRMSLineStyle, "ucOverVibVeloRMSLineStyle");
            this.ucOverVibVeloRMSLineStyle.Name = "ucOverVibVeloRMSLineStyle";
            this.ucOverVibVeloRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibVeloRMSMinor, "ucOverVibVeloRMSMinor");
            this.ucOverVibVeloRMSMinor.Name = "ucOverVibVeloRMSMinor";
            this.ucOverVibVeloRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibVeloRMSMajor, "ucOverVibVeloRMSMajor");
            this.ucOverVibVeloRMSMajor.Name = "ucOverVibVeloRMSMajor";
            resources.ApplyResources(appearance40.FontData, "appearance40.FontData");
            resources.ApplyResources(appearance40, "appearance40");
            appearance40.ForceApplyResources = "FontData|";
            this.ucShowOverVibVeloRMS.Appearance = appearance40;
            this.ucShowOverVibVeloRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucShowOverVibVeloRMS, "ucShowOverVibVeloRMS");
            this.ucShowOverVibVeloRMS.Name = "ucShowOverVibVeloRMS";
            resources.ApplyResources(this.ultraLabel65, "ultraLabel65");
            this.ultraLabel65.Name = "ultraLabel65";
            resources.ApplyResources(this.nOverVibVeloRMSThikness, "nOverVibVeloRMSThikness");
            this.nOverVibVeloRMSThikness.Maximum = new decimal(new int[] {
                5,
                0,
                0,
                0});
            this.nOverVibVeloRMSThikness.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.nOverVibVeloRMSThikness.Name = "nOverVibVeloRMSThikness";
            this.nOverVibVeloRMSThikness.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            resources.ApplyResources(this.ultraLabel66, "ultraLabel66");
            this.ultraLabel66.Name = "ultraLabel66";
            this.ucpOverVibVeloRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverVibVeloRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpOverVibVeloRMSColor, "ucpOverVibVeloRMSColor");
            this.ucpOverVibVeloRMSColor.Name = "ucpOverVibVeloRMSColor";
            resources.ApplyResources(this.ultraLabel67, "ultraLabel67");
            this.ultraLabel67.Name = "ultraLabel67";
            this.groupBox22.Controls.Add(this.unOverVibAccRMSY);
            this.groupBox22.Controls.Add(this.ucOverVibAccRMSY);
            this.groupBox22.Controls.Add(this.ucOverVibRMSAccLineStyle);
            this.groupBox22.Controls.Add(this.ucOverVibAccRMSMinor);
            this.groupBox22.Controls.Add(this.ucOverVibAccRMSMajor);
            this.groupBox22.Controls.Add(this.ucShowOverVibAccRMS);
            this.groupBox22.Controls.Add(this.ultraLabel68);
            this.groupBox22.Controls.Add(this.nOverVibRMSAccThikness);
            this.groupBox22.Controls.Add(this.ultraLabel69);
            this.groupBox22.Controls.Add(this.ucpOverVibAccRMSColor);
            this.groupBox22.Controls.Add(this.ultraLabel70);
            this.groupBox22.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox22, "groupBox22");
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.TabStop = false;
            resources.ApplyResources(this.unOverVibAccRMSY, "unOverVibAccRMSY");
            this.unOverVibAccRMSY.MinValue = ((object)(0));
            this.unOverVibAccRMSY.Name = "unOverVibAccRMSY";
            this.unOverVibAccRMSY.PromptChar = ' ';
            this.ucOverVibAccRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibAccRMSY, "ucOverVibAccRMSY");
            this.ucOverVibAccRMSY.Name = "ucOverVibAccRMSY";
            this.ucOverVibRMSAccLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOverVibRMSAccLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem43.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem43, "valueListItem43");
            valueListItem43.ForceApplyResources = "";
            valueListItem44.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem44, "valueListItem44");
            valueListItem44.ForceApplyResources = "";
            valueListItem45.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem45, "valueListItem45");
            valueListItem45.ForceApplyResources = "";
            this.ucOverVibRMSAccLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                valueListItem43,
                valueListItem44,
                valueListItem45});
            resources.ApplyResources(this.ucOverVibRMSAccLineStyle, "ucOverVibRMSAccLineStyle");
            this.ucOverVibRMSAccLineStyle.Name = "ucOverVibRMSAccLineStyle";
            this.ucOverVibAccRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibAccRMSMinor, "ucOverVibAccRMSMinor");
            this.ucOverVibAccRMSMinor.Name = "ucOverVibAccRMSMinor";
            this.ucOverVibAccRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverVibAccRMSMajor, "ucOverVibAccRMSMajor");
            this.ucOverVibAccRMSMajor.Name = "ucOverVibAccRMSMajor";
            resources.ApplyResources(appearance37.FontData, "appearance37.FontData");
            resources.ApplyResources(appearance37, "appearance37");
            appearance37.ForceApplyResources = "FontData|";
            this.ucShowOverVibAccRMS.Appearance = appearance37;
            this.ucShowOverVibAccRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucShowOverVibAccRMS, "ucShowOverVibAccRMS");
            this.ucShowOverVibAccRMS.Name = "ucShowOverVibAccRMS";
            resources.ApplyResources(this.ultraLabel68, "ultraLabel68");
            this.ultraLabel68.Name = "ultraLabel68";
            resources.ApplyResources(this.nOverVibRMSAccThikness, "nOverVibRMSAccThikness");
            this.nOverVibRMSAccThikness.Maximum = new decimal(new int[] {
                5,
                0,
                0,
                0});
            this.nOverVibRMSAccThikness.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.nOverVibRMSAccThikness.Name = "nOverVibRMSAccThikness";
            this.nOverVibRMSAccThikness.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            resources.ApplyResources(this.ultraLabel69, "ultraLabel69");
            this.ultraLabel69.Name = "ultraLabel69";
            this.ucpOverVibAccRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverVibAccRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpOverVibAccRMSColor, "ucpOverVibAccRMSColor");
            this.ucpOverVibAccRMSColor.Name = "ucpOverVibAccRMSColor";
            resources.ApplyResources(this.ultraLabel70, "ultraLabel70");
            this.ultraLabel70.Name = "ultraLabel70";
            this.ultraPanelOverlayUS.ClientArea.Controls.Add(this.groupBox18);
            this.ultraPanelOverlayUS.ClientArea.Controls.Add(this.groupBox5);
            this.ultraPanelOverlayUS.ClientArea.Controls.Add(this.groupBox6);
            this.ultraPanelOverlayUS.ClientArea.Controls.Add(this.groupBox7);
            resources.ApplyResources(this.ultraPanelOverlayUS, "ultraPanelOverlayUS");
            this.ultraPanelOverlayUS.Name = "ultraPanelOverlayUS";
            this.groupBox18.Controls.Add(this.unOverUSMaxRMSY);
            this.groupBox18.Controls.Add(this.ucOverUSMaxRMSY);
            this.groupBox18.Controls.Add(this.ucOverUSMaxRMSLineStyle);
            this.groupBox18.Controls.Add(this.ucOverUSMaxRMSMinor);
            this.groupBox18.Controls.Add(this.ucOverUSMaxRMSMajor);
            this.groupBox18.Controls.Add(this.ucShowOverUSMaxRMS);
            this.groupBox18.Controls.Add(this.ultraLabel56);
            this.groupBox18.Controls.Add(this.nOverUSMaxRMSThikness);
            this.groupBox18.Controls.Add(this.ultraLabel57);
            this.groupBox18.Controls.Add(this.ucpOverUSMaxRMSColor);
            this.groupBox18.Controls.Add(this.ultraLabel58);
            this.groupBox18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox18, "groupBox18");
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.TabStop = false;
            resources.ApplyResources(this.unOverUSMaxRMSY, "unOverUSMaxRMSY");
            this.unOverUSMaxRMSY.MinValue = ((object)(0));
            this.unOverUSMaxRMSY.Name = "unOverUSMaxRMSY";
            this.unOverUSMaxRMSY.PromptChar = ' ';
            this.ucOverUSMaxRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverUSMaxRMSY, "ucOverUSMaxRMSY");
            this.ucOverUSMaxRMSY.Name = "ucOverUSMaxRMSY";
            this.ucOverUSMaxRMSLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOverUSMaxRMSLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem7.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem7, "valueListItem7");
            valueListItem7.ForceApplyResources = "";
            valueListItem8.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem8, "valueListItem8");
            valueListItem8.ForceApplyResources = "";
            valueListItem9.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem9, "valueListItem9");
            valueListItem9.ForceApplyResources = "";
            this.ucOverUSMaxRMSLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                valueListItem7,
                valueListItem8,
                valueListItem9});
            resources.ApplyResources(this.ucOverUSMaxRMSLineStyle, "ucOverUSMaxRMSLineStyle");
            this.ucOverUSMaxRMSLineStyle.Name = "ucOverUSMaxRMSLineStyle";
            this.ucOverUSMaxRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverUSMaxRMSMinor, "ucOverUSMaxRMSMinor");
            this.ucOverUSMaxRMSMinor.Name = "ucOverUSMaxRMSMinor";
            this.ucOverUSMaxRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverUSMaxRMSMajor, "ucOverUSMaxRMSMajor");
            this.ucOverUSMaxRMSMajor.Name = "ucOverUSMaxRMSMajor";
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|";
            this.ucShowOverUSMaxRMS.Appearance = appearance29;
            this.ucShowOverUSMaxRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucShowOverUSMaxRMS, "ucShowOverUSMaxRMS");
            this.ucShowOverUSMaxRMS.Name = "ucShowOverUSMaxRMS";
            resources.ApplyResources(this.ultraLabel56, "ultraLabel56");
            this.ultraLabel56.Name = "ultraLabel56";
            resources.ApplyResources(this.nOverUSMaxRMSThikness, "nOverUSMaxRMSThikness");
            this.nOverUSMaxRMSThikness.Maximum = new decimal(new int[] {
                5,
                0,
                0,
                0});
            this.nOverUSMaxRMSThikness.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.nOverUSMaxRMSThikness.Name = "nOverUSMaxRMSThikness";
            this.nOverUSMaxRMSThikness.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            resources.ApplyResources(this.ultraLabel57, "ultraLabel57");
            this.ultraLabel57.Name = "ultraLabel57";
            this.ucpOverUSMaxRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverUSMaxRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpOverUSMaxRMSColor, "ucpOverUSMaxRMSColor");
            this.ucpOverUSMaxRMSColor.Name = "ucpOverUSMaxRMSColor";
            resources.ApplyResources(this.ultraLabel58, "ultraLabel58");
            this.ultraLabel58.Name = "ultraLabel58";
            this.groupBox5.Controls.Add(this.unOverUSCFY);
            this.groupBox5.Controls.Add(this.ucOverUSCFY);
            this.groupBox5.Controls.Add(this.ucOverUSCrestLineStyle);
            this.groupBox5.Controls.Add(this.ucOverUSCrestMinor);
            this.groupBox5.Controls.Add(this.ucOverUSCrestMajor);
            this.groupBox5.Controls.Add(this.ucShowOverUSCrest);
            this.groupBox5.Controls.Add(this.ultraLabel14);
            this.groupBox5.Controls.Add(this.nOverUSCrestThikness);
            this.groupBox5.Controls.Add(this.ultraLabel15);
            this.groupBox5.Controls.Add(this.ucpOverUSCrestColor);
            this.groupBox5.Controls.Add(this.ultraLabel16);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            resources.ApplyResources(this.unOverUSCFY, "unOverUSCFY");
            this.unOverUSCFY.MinValue = ((object)(0));
            this.unOverUSCFY.Name = "unOverUSCFY";
            this.unOverUSCFY.PromptChar = ' ';
            this.ucOverUSCFY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverUSCFY, "ucOverUSCFY");
            this.ucOverUSCFY.Name = "ucOverUSCFY";
            this.ucOverUSCrestLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOverUSCrestLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            valueListItem2.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            valueListItem3.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem3, "valueListItem3");
            valueListItem3.ForceApplyResources = "";
            this.ucOverUSCrestLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                valueListItem1,
                valueListItem2,
                valueListItem3});
            resources.ApplyResources(this.ucOverUSCrestLineStyle, "ucOverUSCrestLineStyle");
            this.ucOverUSCrestLineStyle.Name = "ucOverUSCrestLineStyle";
            this.ucOverUSCrestMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverUSCrestMinor, "ucOverUSCrestMinor");
            this.ucOverUSCrestMinor.Name = "ucOverUSCrestMinor";
            this.ucOverUSCrestMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverUSCrestMajor, "ucOverUSCrestMajor");
            this.ucOverUSCrestMajor.Name = "ucOverUSCrestMajor";
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|";
            this.ucShowOverUSCrest.Appearance = appearance31;
            this.ucShowOverUSCrest.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucShowOverUSCrest, "ucShowOverUSCrest");
            this.ucShowOverUSCrest.Name = "ucShowOverUSCrest";
            resources.ApplyResources(this.ultraLabel14, "ultraLabel14");
            this.ultraLabel14.Name = "ultraLabel14";
            resources.ApplyResources(this.nOverUSCrestThikness, "nOverUSCrestThikness");
            this.nOverUSCrestThikness.Maximum = new decimal(new int[] {
                5,
                0,
                0,
                0});
            this.nOverUSCrestThikness.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.nOverUSCrestThikness.Name = "nOverUSCrestThikness";
            this.nOverUSCrestThikness.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            resources.ApplyResources(this.ultraLabel15, "ultraLabel15");
            this.ultraLabel15.Name = "ultraLabel15";
            this.ucpOverUSCrestColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpOverUSCrestColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpOverUSCrestColor, "ucpOverUSCrestColor");
            this.ucpOverUSCrestColor.Name = "ucpOverUSCrestColor";
            resources.ApplyResources(this.ultraLabel16, "ultraLabel16");
            this.ultraLabel16.Name = "ultraLabel16";
            this.groupBox6.Controls.Add(this.unOverUSPeakY);
            this.groupBox6.Controls.Add(this.ucOverUSPeakY);
            this.groupBox6.Controls.Add(this.ucOverUSPeakLineStyle);
            this.groupBox6.Controls.Add(this.ucOverUSPeakMinor);
            this.groupBox6.Controls.Add(this.ucOverUSPeakMajor);
            this.groupBox6.Controls.Add(this.ucShowOverUSPeak);
            this.groupBox6.Controls.Add(this.ultraLabel17);
            this.groupBox6.Controls.Add(this.nOverUSPeakThikness);
            this.groupBox6.Controls.Add(this.ultraLabel18);
            this.groupBox6.Controls.Add(this.ucpOverUSPeakColor);
            this.groupBox6.Controls.Add(this.ultraLabel19);
            this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            resources.ApplyResources(this.unOverUSPeakY, "unOverUSPeakY");
            this.unOverUSPeakY.MinValue = ((object)(0));
            this.unOverUSPeakY.Name = "unOverUSPeakY";
            this.unOverUSPeakY.PromptChar = ' ';
            this.ucOverUSPeakY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverUSPeakY, "ucOverUSPeakY");
            this.ucOverUSPeakY.Name = "ucOverUSPeakY";
            this.ucOverUSPeakLineStyle.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOverUSPeakLineStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem55.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem55, "valueListItem55");
            valueListItem55.ForceApplyResources = "";
            valueListItem56.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem56, "valueListItem56");
            valueListItem56.ForceApplyResources = "";
            valueListItem57.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem57, "valueListItem57");
            valueListItem57.ForceApplyResources = "";
            this.ucOverUSPeakLineStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                valueListItem55,
                valueListItem56,
                valueListItem57});
            resources.ApplyResources(this.ucOverUSPeakLineStyle, "ucOverUSPeakLineStyle");
            this.ucOverUSPeakLineStyle.Name = "ucOverUSPeakLineStyle";
            this.ucOverUSPeakMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverUSPeakMinor, "ucOverUSPeakMinor");
            this.ucOverUSPeakMinor.Name = "ucOverUSPeakMinor";
            this.ucOverUSPeakMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucOverUSPeakMajor, "ucOverUSPeakMajor");
            this.ucOverUSPeakMajor.Name = "ucOverUSPeakMajor";
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "FontData|";
            this.ucShowOverUSPeak.Appearance = appearance30;
            this.ucShowOverUSPeak.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.ucShowOverUSPeak, "ucShowOverUSPeak");
            this.ucShowOverUSPeak.Name = "ucShowOverUSPeak";
            resources.ApplyResources(this.ultraLabel17, "ultraLabel17");
        }
    }
}
