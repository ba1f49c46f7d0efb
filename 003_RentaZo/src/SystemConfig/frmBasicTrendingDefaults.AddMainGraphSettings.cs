 /*
  * Collects the main trending graph's default settings from the form's controls into a list of
  * SysConfig entries. Each entry is tagged with the StaticTrending_MainGraph type and a
  * StaticTrendingGraphSettings key. AddMainGraphSettings walks a fixed sequence of axis groups,
  * and for most axes it records a visibility flag, line color, thickness, line style, major and
  * minor grid flags and an optional maximum Y value. Every value is turned into a string:
  * checkboxes become "1" or "0", colors their Color.Name, and the other controls their ToString
  * output. The method only reads the current control state and appends to the caller's list, so
  * the caller owns that list and decides what happens to it afterwards.
  */
 using System;
 using System.Collections.Generic;
 using System.Drawing;
using System.Windows.Forms;
using static RentaZo.SystemConfig.SysConfigBusinessLogic;

 namespace RentaZo.SystemConfig
 {
    public partial class frmBasicTrendingDefaults : Form
    {
        #region AddMainGraph Settings   ##
        /// <summary>
        /// Appends 98 entries to TrendingSettings: five for the X axis, seven for each of the
        /// thirteen value axes and two trailing flags for alarms and events. It neither clears the
        /// list nor checks for keys already in it, so calling it twice on the same list yields
        /// every key twice. A null list throws NullReferenceException at the first Add. Nothing is
        /// validated here, so whatever the controls hold at the moment of the call is written out
        /// as text.
        /// </summary>
        private void AddMainGraphSettings(List<SysConfig> TrendingSettings)
        {            
            // X - Axis
            SysConfig objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.XAxisLineColor, ucpXLineColor.Color.Name);
            // With System.Drawing's Color, Name is the color's name (such as "Red") when the value
            // is a known or named color, and otherwise its ARGB value in hex. An opaque custom
            // color with R=18, G=52, B=86 is therefore saved as "ff123456". Whatever reads this
            // setting back has to accept both forms.
            TrendingSettings.Add(objSysConfig);

            // Thickness is stored as the control's Value passed through ToString, so the saved
            // text follows that value type's own formatting rather than a fixed number format.
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.XAxisThikness, nXThikness.Value.ToString());
            // Each setting gets a freshly constructed SysConfig before it is added, so reassigning
            // objSysConfig never alters entries already in the list. Reusing and mutating one
            // object instead would leave every list element pointing at the same last value.
            TrendingSettings.Add(objSysConfig);

            // The style is saved as the selected position in the list, not as its text, so a
            // stored "2" means the third entry. Reordering or inserting items in a style list
            // therefore changes the meaning of values saved earlier.
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.XAxisStyle, ucXLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            // Convert.ToInt32 maps the checkbox state to 1 or 0, so a checked box is saved as "1"
            // and an unchecked one as "0", never as "True" or "False".
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.XAxisShowMajorGridLines, Convert.ToInt32(ucXMajorGrid.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            // The X axis ends after its minor grid flag. Unlike every later axis, it has neither a
            // show flag nor a maximum Y entry, which is why it contributes five entries instead of
            // seven.
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.XAxisShowMinorGridLines, Convert.ToInt32(ucXMinorGrid.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            // US(Rms) - Axis
            objSysConfig = null; // Reset the variable for next use
            // The US RMS group sets the layout that each of the twelve value axes after it
            // repeats: show flag, color, thickness, style, major grid, minor grid, then maximum Y
            // value. That makes seven entries per axis, always in that order.
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSRMSAxis, Convert.ToInt32(ucShowUSRMS.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            // The same Color.Name rule as on the X axis applies to each axis color, so a custom
            // pick is stored as hex ARGB text.
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisLineColor, ucpUSRMSColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisThikness, nUSRMSThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisStyle, ucUSRMSLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            // The grid flags are saved independently of the show flag, so an axis that is hidden
            // still has its major and minor grid choices written out.
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisShowMajorGridLines, Convert.ToInt32(ucUSRmsMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisShowMinorGridLines, Convert.ToInt32(ucUSRmsMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            // The maximum Y key is always added, but it carries the numeric control's value only
            // when the override checkbox is ticked. When the box is unticked the value is an empty
            // string, whatever unMainUSRmsY currently shows. The entry count stays fixed either
            // way, and code that parses this value as a number must handle the empty case.
            if (ucMainUSRMSY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSMaxYValue, unMainUSRmsY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSMaxYValue, ""); 
            TrendingSettings.Add(objSysConfig);

            // US(MaxRms) - Axis
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSMaxRMSAxis, Convert.ToInt32(ucShowUSMaxRMS.Checked).ToString());
            // US MaxRMS repeats the seven-entry layout with its own controls. The grid checkboxes
            // are named ucUSMaxRMSMajor and ucUSMaxRMSMinor, whereas the US RMS group above uses
            // the mixed-case ucUSRmsMajor and ucUSRmsMinor.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisLineColor, ucpUSMaxRMSColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisThikness, nUSMaxRMSThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisStyle, ucUSMaxRMSLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisShowMajorGridLines, Convert.ToInt32(ucUSMaxRMSMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisShowMinorGridLines, Convert.ToInt32(ucUSMaxRMSMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            // For example, with ucMainUSMaxRMSY unticked, USMaxRMSMaxYValue is saved as "" even if
            // unMainUSMaxRMSY holds a number, so that number is not kept by this save.
            if (ucMainUSMaxRMSY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSMaxYValue, unMainUSMaxRMSY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            // US(RealPeak) - Axis
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSRealPeakAxis, Convert.ToInt32(ucShowUSPeak.Checked).ToString());
            // The keys in this group say RealPeak, while the controls say only Peak (ucShowUSPeak,
            // ucpUSPeakColor, nUSPeakThikness). When adding or renaming a control here, match it
            // to its key by position within the block rather than by name.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisLineColor, ucpUSPeakColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisThikness, nUSPeakThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisStyle, ucUSPeakLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisShowMajorGridLines, Convert.ToInt32(ucUSPeakMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisShowMinorGridLines, Convert.ToInt32(ucUSPeakMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            if (ucMainUSPeakY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakMaxYValue, unMainUSPeakY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            // US(CrestFac) - Axis
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSCrestFacAxis, Convert.ToInt32(ucShowUSCrest.Checked).ToString());
            // The crest factor keys are spelled CrestFac, while their controls use just Crest. The
            // group still follows the same seven-entry order.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisLineColor, ucpUSCrestColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisThikness, nUSCrestThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisStyle, ucUSCrestLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucUSCrestMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucUSCrestMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            if (ucMainUSCrestY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacMaxYValue, unMainUSCrestY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            // Vib Acc Rmp - Axis
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibAccRMSAxis, Convert.ToInt32(ucShowVibAccRMS.Checked).ToString());
            // The acceleration RMS controls are not named consistently: the color control is
            // ucpVibAccRMSColor, but thickness and style use nVibRMSAccThikness and
            // ucVibRMSAccLineStyle. A name search for one spelling misses the others.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisLineColor, ucpVibAccRMSColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisThikness, nVibRMSAccThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisStyle, ucVibRMSAccLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisShowMajorGridLines, Convert.ToInt32(ucVibAccRMSMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisShowMinorGridLines, Convert.ToInt32(ucVibAccRMSMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            if (ucMainVibAccRMSY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSMaxYValue, unMainVibAccRMSY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            // Vib Velo Rms - Axis
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibVeloRMSAxis, Convert.ToInt32(ucShowVibVeloRMS.Checked).ToString());
            // Velocity RMS mixes spellings in the same way, with nVibRmsVeloThikness next to
            // ucVibRMSVeloLineStyle and ucpVibVeloRMSColor.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisLineColor, ucpVibVeloRMSColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisThikness, nVibRmsVeloThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisStyle, ucVibRMSVeloLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisShowMajorGridLines, Convert.ToInt32(ucVibVeloRMSMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisShowMinorGridLines, Convert.ToInt32(ucVibVeloRMSMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            if (ucMainVibVeloRMSY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSMaxYValue, unMainVibVeloRMSY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            // Vib Acc Peak - Axis
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibPeakAxis, Convert.ToInt32(ucShowVibAccPeak.Checked).ToString());
            // The keys for this group are named VibPeak without Acc, even though every control
            // they read is an acceleration peak control, such as ucShowVibAccPeak or
            // nVibPeakAccThikness.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisLineColor, ucpVibAccPeakColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisThikness, nVibPeakAccThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisStyle, ucVibPeakAccLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisShowMajorGridLines, Convert.ToInt32(ucVibAccPeakMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisShowMinorGridLines, Convert.ToInt32(ucVibAccPeakMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            if (ucMainVibAccPeakY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakMaxYValue, unMainVibAccPeakY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            // Vib Acc Crest Fac - Axis
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibCrestFacAxis, Convert.ToInt32(ucShowVibAccCrest.Checked).ToString());
            // The VibCrestFac keys read from controls named VibAccCrest, and for thickness and
            // style from controls named VibCFAcc.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisLineColor, ucpVibAccCrestColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisThikness, nVibCFAccThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisStyle, ucVibCFAccLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucVibAccCrestMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucVibAccCrestMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            if (ucMainVibAccCrestY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacMaxYValue, unMainVibAccCrestY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            // 'Humidity Rel. Value'
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowHumidityRelValueAxis, Convert.ToInt32(ucShowHumRelHum.Checked).ToString());
            // The relative humidity keys use the HumidityRelValue prefix, while the controls they
            // read use HumRelHum.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueAxisLineColor, ucpHumRelHumColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueAxisThikness, nHumRelHumThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueAxisStyle, ucHumRelHumLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueAxisShowMajorGridLines, Convert.ToInt32(ucHumRelHumMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueAxisShowMinorGridLines, Convert.ToInt32(ucHumRelHumMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            if (ucMainHumRelHumY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueMaxYValue, unMainHumRelHumY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            // 'Humidity DRY-TEMP. Value'
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowHumidityDryTempValueAxis, Convert.ToInt32(ucShowHumDryTemp.Checked).ToString());
            // The dry temperature keys use HumidityDryTempValue, while the controls use
            // HumDryTemp.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor, ucpHumDryTempColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueAxisThikness, nHumDryTempThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueAxisStyle, ucHumDryTempLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMajorGridLines, Convert.ToInt32(ucHumDryTempMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMinorGridLines, Convert.ToInt32(ucHumDryTempMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            if (ucMainHumDryTempY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue, unMainHumDryTempY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            // TempValueAxis
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowTempValueAxis, Convert.ToInt32(ucShowTempValue.Checked).ToString());
            // In this group the thickness and style controls (nTempThikness, ucTempLineStyle) drop
            // the Value part that the other temperature controls keep.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueAxisLineColor, ucpTempValueColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueAxisThikness, nTempThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueAxisStyle, ucTempLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueAxisShowMajorGridLines, Convert.ToInt32(ucTempValueMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueAxisShowMinorGridLines, Convert.ToInt32(ucTempValueMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            if (ucMainTempValueY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueMaxYValue, unMainTempValueY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            // RPM Value Axis
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowRPMValueAxis, Convert.ToInt32(ucShowRPMValue.Checked).ToString());
            // The RPM axis follows the same seven-entry layout, with its maximum taken from
            // unMainRPMValueY only when ucMainRPMValueY is ticked.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueAxisLineColor, ucpRPMValueColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueAxisThikness, nRPMThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueAxisStyle, ucRPMLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueAxisShowMajorGridLines, Convert.ToInt32(ucRPMValueMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueAxisShowMinorGridLines, Convert.ToInt32(ucRPMValueMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            if (ucMainRPMValueY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueMaxYValue, unMainRPMValueY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowMFLValueAxis, Convert.ToInt32(ucShowMFLValue.Checked).ToString());
            // This is the MFL value axis, and it is the last of the thirteen seven-entry groups.
            // Its maximum Y entry follows the same rule: the number when ucMainMFLValueY is
            // ticked, an empty string otherwise.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueAxisLineColor, ucpMFLValueColor.Color.Name);
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueAxisThikness, nMFLThikness.Value.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueAxisStyle, ucMFLLineStyle.SelectedIndex.ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueAxisShowMajorGridLines, Convert.ToInt32(ucMFLValueMajor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueAxisShowMinorGridLines, Convert.ToInt32(ucMFLValueMinor.Checked).ToString());
            TrendingSettings.Add(objSysConfig);

            if (ucMainMFLValueY.Checked)
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueMaxYValue, unMainMFLValueY.Value.ToString());
            else
                objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueMaxYValue, "");
            TrendingSettings.Add(objSysConfig);

            // Alarm and Event Show Flag
            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowAlarms, Convert.ToInt32(ucShowAlarm.Checked).ToString());
            // The final two entries are plain on/off flags, "1" or "0", with no color, style or
            // range stored alongside them.
            TrendingSettings.Add(objSysConfig);

            objSysConfig = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowEvents, Convert.ToInt32(ucShowEvents.Checked).ToString());
            // ShowEvents is stored separately from ShowAlarms, so either can be enabled without
            // the other. If the list was empty on entry, this is its 98th and last item.
            TrendingSettings.Add(objSysConfig);
        }
        #endregion
    }
} 
