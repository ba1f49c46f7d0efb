/*
 * Fills the overlay-trending controls on this form from stored configuration for one configuration
 * type. A single method asks the form's _ConfigManager for each overlay setting in turn, keyed by
 * a StaticTrendingOverlaySettings value, and writes every non-empty answer into the matching check
 * box, colour picker, thickness editor, line-style editor or max-Y editor. Thirteen measurement
 * series each get the same seven lookups (visibility, colour, thickness, line style, major grid,
 * minor grid, max Y), and two final flags cover alarms and events. Settings with no stored value
 * leave their control as it was, so what the user sees after a load is the stored values laid over
 * whatever the controls already held.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

//UltraChart Classes
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Style;
using Infragistics.UltraChart.Data.Style;
using Infragistics.UltraChart.Core.Axis;
using Infragistics.UltraChart.Shared.Styles;

//Infragistics classes
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;


//Import files
using static RentaZo.SystemConfig.SysConfigBusinessLogic;




namespace RentaZo.SystemConfig
{
    public partial class frmBasicTrendingDefaults : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs 93 lookups in a fixed order, all against the same OverlayConfigType, and converts
        /// each returned string into the type its control expects. There is no try/catch, so if any
        /// conversion throws, the controls filled before that point keep their new values and every
        /// control after it is left untouched. Calling this again with a different configuration
        /// type overwrites only the keys that type has values for. Any control whose key is empty
        /// for the new type keeps the value loaded for the previous type.
        /// </summary>
        private void LoadOverlaySystemSettings(SysConfigTypes OverlayConfigType)
        {
            // Holds the raw text of the setting read last; each block below reads into it, tests
            // it against the empty string, and only then converts it.
            string va = string.Empty;

            // Every lookup pairs the caller's configuration type with one setting key, so the
            // whole form shows a single configuration set and never mixes two types.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowUSRMSAxis);

            // An empty string is taken to mean "nothing stored", so the control keeps its current
            // state instead of being reset. Only the exact empty string is skipped; any other
            // text, including whitespace, goes on to the conversion.
            if (va != string.Empty)
            {
                // On/off flags are stored as integers and turned into a bool in two steps. For
                // example "1" gives 1 and then true, "0" gives 0 and then false, and "2" gives
                // true as well, because any non-zero integer converts to true. Text such as "True"
                // is not an integer, so Convert.ToInt32 throws a FormatException and the rest of
                // the load stops.
                ucShowOverUSRMS.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            // Colours are stored by name, not as ARGB numbers, so the picker below receives
            // whatever Color that name resolves to.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRMSAxisLineColor);

            if (va != string.Empty)
            {
                // Color.FromName maps a known name such as "Red" to Color.Red. A name it does not
                // know does not throw; it yields a Color whose alpha, red, green and blue are all
                // zero and whose IsKnownColor is false, which can reach the picker as a
                // transparent colour.
                ucpOverUSRMSColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            // The line thickness comes back as text and must be a whole number. Convert.ToInt32
            // rejects "1.5" with a FormatException and rejects values outside the int range with
            // an OverflowException.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRMSAxisThikness);

            if (va != string.Empty)
            {
                // Convert.ToInt32 on a string follows the current thread culture, so a stored
                // value written with culture-specific group separators may parse differently on
                // machines with other regional settings.
                nOverUSRMSThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            // Line styles are stored as the integer value of the LineDrawStyle enum, not as its
            // name, so reordering or renumbering that enum changes what existing stored values
            // mean.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRMSAxisStyle);

            if (va != string.Empty)
            {
                // The cast does not check the number against the enum. For example "2" becomes
                // (LineDrawStyle)2, and a number with no matching member still becomes a
                // LineDrawStyle value that has no name.
                ucOverlayUSRMSLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            // Major and minor grid-line flags use the same integer-to-bool conversion as the
            // visibility flag.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRMSAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverUSRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRMSAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverUSRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            // The max-Y setting works differently from the others. A stored value both checks the
            // matching check box and fills the numeric editor. An empty value leaves the check box
            // as it is, because nothing in this method ever clears it.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRMSMaxYValue);

            if (va != string.Empty)
            {
                ucOverUSRMSY.Checked = true;
                unOverUSRMSY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // The second series repeats the first series' seven steps in the same order:
            // visibility, colour, thickness, style, major grid, minor grid, max Y. Only the keys
            // and controls change.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowUSMaxRMSAxis);

            if (va != string.Empty)
            {
                ucShowOverUSMaxRMS.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USMaxRMSAxisLineColor);

            if (va != string.Empty)
            {
                ucpOverUSMaxRMSColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USMaxRMSAxisThikness);

            if (va != string.Empty)
            {
                nOverUSMaxRMSThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USMaxRMSAxisStyle);

            if (va != string.Empty)
            {
                ucOverUSMaxRMSLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USMaxRMSAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverUSMaxRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USMaxRMSAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverUSMaxRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USMaxRMSMaxYValue);

            if (va != string.Empty)
            {
                ucOverUSMaxRMSY.Checked = true;
                unOverUSMaxRMSY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // Settings are fetched one key at a time, so each series always costs seven separate
            // calls to the configuration manager, even when most of its values are empty.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowUSRealPeakAxis);

            if (va != string.Empty)
            {
                ucShowOverUSPeak.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRealPeakAxisLineColor);

            if (va != string.Empty)
            {
                ucpOverUSPeakColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRealPeakAxisThikness);

            if (va != string.Empty)
            {
                nOverUSPeakThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRealPeakAxisStyle);

            if (va != string.Empty)
            {
                ucOverUSPeakLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRealPeakAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverUSPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRealPeakAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverUSPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USRealPeakMaxYValue);

            if (va != string.Empty)
            {
                ucOverUSPeakY.Checked = true;
                unOverUSPeakY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // For this series the max-Y key is USCrestFacMaxYValue, but its check box and editor
            // are ucOverUSCFY and unOverUSCFY, so searching for "Crest" alone will not find them.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowUSCrestFacAxis);

            if (va != string.Empty)
            {
                ucShowOverUSCrest.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USCrestFacAxisLineColor);

            if (va != string.Empty)
            {
                ucpOverUSCrestColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USCrestFacAxisThikness);

            if (va != string.Empty)
            {
                nOverUSCrestThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USCrestFacAxisStyle);

            if (va != string.Empty)
            {
                ucOverUSCrestLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USCrestFacAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverUSCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USCrestFacAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverUSCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.USCrestFacMaxYValue);

            if (va != string.Empty)
            {
                ucOverUSCFY.Checked = true;
                unOverUSCFY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // The VibAccRMS keys feed controls named VibAccRMS for visibility, colour, grids and
            // max Y. Thickness and style go to nOverVibRMSAccThikness and
            // ucOverVibRMSAccLineStyle, whose word order differs.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowVibAccRMSAxis);

            if (va != string.Empty)
            {
                ucShowOverVibAccRMS.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibAccRMSAxisLineColor);

            if (va != string.Empty)
            {
                ucpOverVibAccRMSColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibAccRMSAxisThikness);

            if (va != string.Empty)
            {
                nOverVibRMSAccThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibAccRMSAxisStyle);

            if (va != string.Empty)
            {
                ucOverVibRMSAccLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibAccRMSAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverVibAccRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibAccRMSAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverVibAccRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibAccRMSMaxYValue);

            if (va != string.Empty)
            {
                ucOverVibAccRMSY.Checked = true;
                unOverVibAccRMSY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // The VibPeak keys fill the controls named VibAccPeak, so the key names and control
            // names do not match for this series.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowVibPeakAxis);

            if (va != string.Empty)
            {
                ucShowOverVibAccPeak.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibPeakAxisLineColor);

            if (va != string.Empty)
            {
                ucpOverVibAccPeakColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibPeakAxisThikness);

            if (va != string.Empty)
            {
                nOverVibAccPeakThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibPeakAxisStyle);

            if (va != string.Empty)
            {
                ucOverVibAccPeakLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibPeakAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverVibAccPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibPeakAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverVibAccPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibPeakMaxYValue);

            if (va != string.Empty)
            {
                ucOverVibAccPeakY.Checked = true;
                unOverVibAccPeakY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // The VibCrestFac keys fill the VibAccCrest controls, except thickness and style,
            // which go to nOverVibAccCFThikness and ucOverVibAccCFLineStyle.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowVibCrestFacAxis);

            if (va != string.Empty)
            {
                ucShowOverVibAccCrest.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibCrestFacAxisLineColor);

            if (va != string.Empty)
            {
                ucpOverVibAccCrestColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibCrestFacAxisThikness);

            if (va != string.Empty)
            {
                nOverVibAccCFThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibCrestFacAxisStyle);

            if (va != string.Empty)
            {
                ucOverVibAccCFLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibCrestFacAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverVibAccCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibCrestFacAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverVibAccCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibCrestFacMaxYValue);

            if (va != string.Empty)
            {
                ucOverVibAccCrestY.Checked = true;
                unOverVibAccCrestY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // The velocity series follows the same seven-step pattern. Its controls carry the same
            // VibVeloRMS stem as its keys throughout.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowVibVeloRMSAxis);

            if (va != string.Empty)
            {
                ucShowOverVibVeloRMS.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor);

            if (va != string.Empty)
            {
                ucpOverVibVeloRMSColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibVeloRMSAxisThikness);

            if (va != string.Empty)
            {
                nOverVibVeloRMSThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibVeloRMSAxisStyle);

            if (va != string.Empty)
            {
                ucOverVibVeloRMSLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibVeloRMSAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverVibVeloRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibVeloRMSAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverVibVeloRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.VibVeloRMSMaxYValue);

            if (va != string.Empty)
            {
                ucOverVibVeloRMSY.Checked = true;
                unOverVibVeloRMSY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // The relative-humidity keys (HumidityRelValue...) fill the HumRelHum controls. The
            // major-grid box is spelled ucOverHumrelHumMajor, with a lower-case "rel", unlike its
            // siblings.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowHumidityRelValueAxis);

            if (va != string.Empty)
            {
                ucShowOverHumRelHum.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor);

            if (va != string.Empty)
            {
                ucpOverHumRelHumColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityRelValueAxisThikness);

            if (va != string.Empty)
            {
                nOverHumRelHumThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityRelValueAxisStyle);

            if (va != string.Empty)
            {
                ucOverHumRelHumLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityRelValueAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverHumrelHumMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityRelValueAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverHumRelHumMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityRelValueMaxYValue);

            if (va != string.Empty)
            {
                ucOverHumRelHumY.Checked = true;
                unOverHumRelHumY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // The dry-temperature humidity keys fill the HumDryTemp controls in the same order as
            // the series above.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowHumidityDryTempValueAxis);

            if (va != string.Empty)
            {
                ucShowOverHumDryTemp.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor);

            if (va != string.Empty)
            {
                ucpOverHumDryTempColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityDryTempValueAxisThikness);

            if (va != string.Empty)
            {
                nOverHumDryTempThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityDryTempValueAxisStyle);

            if (va != string.Empty)
            {
                ucOverHumDryTempLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverHumDryTempMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverHumDryTempMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue);

            if (va != string.Empty)
            {
                ucOverHumDryTempY.Checked = true;
                unOverHumDryTempY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // The temperature series uses the TempValue keys. Its thickness and style controls
            // drop "Value" from their names, while the others keep it.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowTempValueAxis);

            if (va != string.Empty)
            {
                ucShowOverTempValue.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.TempValueAxisLineColor);

            if (va != string.Empty)
            {
                ucpOverTempValueColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.TempValueAxisThikness);

            if (va != string.Empty)
            {
                nOverTempThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.TempValueAxisStyle);

            if (va != string.Empty)
            {
                ucOverTempLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.TempValueAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverTempValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.TempValueAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverTempValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            // Same max-Y rule as before: a stored number checks ucOverTempValueY and sets
            // unOverTempValueY, and an empty one changes neither.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.TempValueMaxYValue);



            if (va != string.Empty)
            {
                ucOverTempValueY.Checked = true;
                unOverTempValueY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // The RPM series uses the same seven lookups. Its key names end in ValueAxis..., while
            // its controls use the plain RPM stem.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowRPMValueAxis);



            if (va != string.Empty)
            {
                ucShowOverRPM.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.RPMValueAxisLineColor);



            if (va != string.Empty)
            {
                ucpOverRPMColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.RPMValueAxisThikness);

            if (va != string.Empty)
            {
                nOverRPMThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.RPMValueAxisStyle);

            if (va != string.Empty)
            {
                ucOverRPMLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.RPMValueAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverRPMMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.RPMValueAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverRPMMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.RPMValueMaxYValue);

            if (va != string.Empty)
            {
                ucOverRPMY.Checked = true;
                unOverRPMY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // The MFL series is the last one with axis settings. After its max-Y step, all
            // thirteen series have been processed.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowMFLValueAxis);



            if (va != string.Empty)
            {
                ucShowOverMFL.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.MFLValueAxisLineColor);



            if (va != string.Empty)
            {
                ucpOverMFLColor.Value = Color.FromName(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.MFLValueAxisThikness);

            if (va != string.Empty)
            {
                nOverMFLThikness.Value = Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.MFLValueAxisStyle);

            if (va != string.Empty)
            {
                ucOverMFLLineStyle.Value = (LineDrawStyle)Convert.ToInt32(va);
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.MFLValueAxisShowMajorGridLines);

            if (va != string.Empty)
            {
                ucOverMFLMajor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.MFLValueAxisShowMinorGridLines);

            if (va != string.Empty)
            {
                ucOverMFLMinor.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.MFLValueMaxYValue);

            if (va != string.Empty)
            {
                ucOverMFLY.Checked = true;
                unOverMFLY.Value = Convert.ToDouble(va);
                va = string.Empty;
            }

            // Alarm and event display have no colour, thickness, style, grid or axis-range
            // settings. Each is a single integer flag that drives one check box, using the same
            // "0" is false, non-zero is true rule.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowAlarms);

            if (va != string.Empty)
            {
                ucOverShowAlarm.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }

            // This is the final lookup. When it finishes without an exception, every overlay
            // control has either been set from the stored configuration or left as it was because
            // its key had no value.
            va = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, StaticTrendingOverlaySettings.ShowEvents);

            if (va != string.Empty)
            {
                ucOverShowEvents.Checked = Convert.ToBoolean(Convert.ToInt32(va));
                va = string.Empty;
            }
        }

    }
}
