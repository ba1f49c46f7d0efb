/*
 * Fills the trending-defaults form from stored configuration by reading one setting at a time from
 * _ConfigManager and copying each non-empty value into its matching control. There are two groups
 * of keys: StaticTrendingDefaults keys (background and event colours, cursor and X-axis date/time
 * flags, and the measurement limit), read through RetrieveStaticTrendingDefaultSetting, and
 * StaticTrendingGraphSettings keys read through RetrieveStaticTrendingGraphSetting. The graph keys
 * cover each plotted axis with the same run of colour, thickness, style, grid-line flags and
 * maximum Y, followed by the alarm and event flags. Every value arrives as a string and is
 * converted in place: colour names, integer-coded flags, integers, enum ordinals, doubles, or a
 * comma-separated pair of timestamps. Blocks run strictly top to bottom, so a conversion that
 * throws stops the method with earlier controls already set and later ones left as they were.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Dart.PowerTCP.Ftp;
using Infragistics.Shared;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using GARRALIA2xxDriverInstallation;
using Infragistics.Documents.Excel;
using Infragistics.UltraChart.Core.Layout;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Events;
using Microsoft.Win32;
using static RentaZo.SystemConfig.SysConfigBusinessLogic;
using DataTable = System.Data.DataTable;

namespace RentaZo.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {
        #region Methods



        /// <summary>
        /// Copies stored settings into the form's controls without writing anything back. An empty
        /// string from the config manager means "nothing stored", and the control keeps whatever
        /// value it already had, such as its designer default. Conversion errors are not caught
        /// here, so a malformed stored value surfaces to the caller as an exception from Convert,
        /// DateTime.ParseExact or Substring.
        /// </summary>
        private void LoadSystemSetiings()
        {
            // One scratch string is shared by every block. Each block overwrites it with its own
            // retrieve result before testing it, so each test depends only on that block's key.
            string val = string.Empty;

            // Colours are stored by name and rebuilt with Color.FromName, so only the name
            // survives the round trip. For example, "Red" becomes Color.Red; an ARGB value with no
            // name cannot be restored this way.
            val = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.BackGroundColor);
            if (val != string.Empty)
            {
                ucpBackColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            // Boolean settings are stored as integer text and go through Convert.ToInt32 and then
            // Convert.ToBoolean. Any non-zero number counts as true: "1" gives true, "0" gives
            // false, "2" also gives true. The text "True" throws FormatException, because ToInt32
            // accepts only numeric text.
            val = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.ShowCrossCursor);
            if (val != string.Empty)
            {
                uchkShowCursors.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // Uses the same name-based colour encoding as the background colour above, read from
            // the defaults group rather than the graph group.
            val = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.EventColor);
            if (val != string.Empty)
            {
                ucpEventColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            // The date and time flags for the X axis are stored under separate keys and set
            // independently, so either can be on without the other.
            val = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.ShowDateOnXAxis);
            if (val != string.Empty)
            {
                uchkShowDate.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.ShowTimeOnXAxis);
            if (val != string.Empty)
            {
                uchkShowTime.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // For the "all measurements" limit only the presence of a value counts; its content is
            // never read. Any non-empty string selects the option.
            val = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.MeasureLimit_All);
            if (val != string.Empty)
            {
                optAllMes.Checked = true;
                val = string.Empty;
            }

            // The four measurement-limit blocks run in this order: all, most recent, date range,
            // from event. If more than one key holds a value, each matching option is checked in
            // turn and the last one wins on any shared state. A stored "50", for example, checks
            // the most-recent option and sets the count to 50.
            val = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.MeasureLimit_Recent);
            if (val != string.Empty)
            {
                optMostRecent.Checked = true;
                txtMostResNumber.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            // The date-range value holds two timestamps joined by a single comma, each in the
            // exact pattern dd/MMM/yyyy HH:mm:ss. With a null format provider, ParseExact uses the
            // current culture, so the three-letter month abbreviation must match that culture's
            // names.
            val = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.MeasureLimit_DateRange);
            if (val != string.Empty)
            {
                optDateRange.Checked = true;
                // The start time is everything before the first comma. If the string has no comma,
                // IndexOf returns -1 and Substring(0, -1) throws ArgumentOutOfRangeException
                // before either picker is set.
                dtpMesFrom.Value = DateTime.ParseExact(val.Substring(0, val.IndexOf(",")), "dd/MMM/yyyy HH:mm:ss", null);
                // The end time is everything after the first comma. A trailing space or a missing
                // second part makes ParseExact throw FormatException, leaving dtpMesFrom already
                // updated.
                dtpMesTo.Value = DateTime.ParseExact(val.Substring(val.IndexOf(",") + 1), "dd/MMM/yyyy HH:mm:ss", null);
                val = string.Empty;
            }

            // The stored value is an integer that is assigned directly as the event selector's
            // value. Selecting the matching entry therefore depends on that control holding items
            // whose values are these integers.
            val = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.MeasureLimit_FromEvent);
            if (val != string.Empty)
            {
                optMesEvent.Checked = true;
                ucEvents.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            // From here on the keys come from the graph-settings group through a separate
            // retrieval method. The X-axis run has no show flag and no maximum Y, unlike every
            // later axis run.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.XAxisLineColor);
            if (val != string.Empty)
            {
                ucpXLineColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            // Thickness is stored as whole-number text and converted with Convert.ToInt32, so a
            // value such as "1.5" throws FormatException instead of being rounded.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.XAxisThikness);
            if (val != string.Empty)
            {
                nXThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            // Line style is stored as the numeric ordinal of LineDrawStyle and cast back. A C#
            // enum cast accepts any integer, so an ordinal with no named member still goes through
            // unchanged.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.XAxisStyle);
            if (val != string.Empty)
            {
                ucXLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            // Major and minor grid-line visibility use the integer-flag encoding, where any
            // non-zero value turns grid lines on.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.XAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucXMajorGrid.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.XAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucXMinorGrid.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // Each later axis repeats the same seven-key sequence: show flag, colour, thickness,
            // style, major grid, minor grid, maximum Y. When adding an axis, a maintainer must
            // supply all seven keys and all seven controls.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSRMSAxis);
            if (val != string.Empty)
            {
                ucShowUSRMS.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisLineColor);
            if (val != string.Empty)
            {
                // Only named colours round-trip for this axis line, in the same way as the colours
                // above.
                ucpUSRMSColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisThikness);
            if (val != string.Empty)
            {
                nUSRMSThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisStyle);
            if (val != string.Empty)
            {
                // The ordinal is cast to LineDrawStyle just as for the X axis. Reordering that
                // enum would change what every stored style number means.
                ucUSRMSLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucUSRmsMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucUSRmsMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSMaxYValue);
            if (val != string.Empty)
            {
                ucMainUSRMSY.Checked = true;
                unMainUSRmsY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // This run reads the USMaxRMS keys into controls with the USMaxRMS stem, in the same
            // order as the USRMS run.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSMaxRMSAxis);
            if (val != string.Empty)
            {
                ucShowUSMaxRMS.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisLineColor);
            if (val != string.Empty)
            {
                ucpUSMaxRMSColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisThikness);
            if (val != string.Empty)
            {
                // The thickness control for this axis is named with the USMaxRMS stem, matching
                // its key.
                nUSMaxRMSThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisStyle);
            if (val != string.Empty)
            {
                ucUSMaxRMSLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucUSMaxRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucUSMaxRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // As with the USRMS maximum, a stored value turns on ucMainUSMaxRMSY and fills
            // unMainUSMaxRMSY. An empty value leaves both as they were.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSMaxYValue);
            if (val != string.Empty)
            {
                ucMainUSMaxRMSY.Checked = true;
                unMainUSMaxRMSY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // Keys in this run say USRealPeak, but the controls use the shorter USPeak stem, for
            // example ucShowUSPeak and ucpUSPeakColor. Search by the control name when tracing
            // where a key ends up.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSRealPeakAxis);
            if (val != string.Empty)
            {
                ucShowUSPeak.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisLineColor);
            if (val != string.Empty)
            {
                ucpUSPeakColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisThikness);
            if (val != string.Empty)
            {
                // The thickness key for this axis sets nUSPeakThikness, which follows the control
                // stem rather than the key name.
                nUSPeakThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisStyle);
            if (val != string.Empty)
            {
                ucUSPeakLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucUSPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucUSPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // The real-peak maximum follows the same rule as the other axes: checkbox and value
            // are set together only when a value is stored.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakMaxYValue);
            if (val != string.Empty)
            {
                ucMainUSPeakY.Checked = true;
                unMainUSPeakY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // Keys in this run say USCrestFac, while the controls use the USCrest stem.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSCrestFacAxis);
            if (val != string.Empty)
            {
                ucShowUSCrest.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisLineColor);
            if (val != string.Empty)
            {
                ucpUSCrestColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisThikness);
            if (val != string.Empty)
            {
                // Crest-factor thickness uses the same whole-number encoding, so non-integer text
                // throws.
                nUSCrestThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisStyle);
            if (val != string.Empty)
            {
                ucUSCrestLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucUSCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucUSCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // The crest-factor maximum is parsed as a double, so decimal thresholds are kept.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacMaxYValue);
            if (val != string.Empty)
            {
                ucMainUSCrestY.Checked = true;
                unMainUSCrestY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // Controls in this run do not follow the key wording consistently. The show, colour,
            // grid and maximum controls use VibAccRMS, but thickness and style use VibRMSAcc
            // (nVibRMSAccThikness, ucVibRMSAccLineStyle). Check each pair when editing.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibAccRMSAxis);
            if (val != string.Empty)
            {
                ucShowVibAccRMS.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisLineColor);
            if (val != string.Empty)
            {
                ucpVibAccRMSColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisThikness);
            if (val != string.Empty)
            {
                // This key is VibAccRMSAxisThikness, while the control is nVibRMSAccThikness with
                // the words swapped.
                nVibRMSAccThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisStyle);
            if (val != string.Empty)
            {
                ucVibRMSAccLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucVibAccRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucVibAccRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // A stored maximum sets ucMainVibAccRMSY and unMainVibAccRMSY together.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSMaxYValue);
            if (val != string.Empty)
            {
                ucMainVibAccRMSY.Checked = true;
                unMainVibAccRMSY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // Keys in this run use the VibPeak stem, but the show, colour, grid and maximum
            // controls add Acc (VibAccPeak), and thickness and style use VibPeakAcc.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibPeakAxis);
            if (val != string.Empty)
            {
                ucShowVibAccPeak.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisLineColor);
            if (val != string.Empty)
            {
                ucpVibAccPeakColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisThikness);
            if (val != string.Empty)
            {
                nVibPeakAccThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisStyle);
            if (val != string.Empty)
            {
                // The style control name puts Acc after Peak (ucVibPeakAccLineStyle), unlike
                // ucShowVibAccPeak.
                ucVibPeakAccLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucVibAccPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucVibAccPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakMaxYValue);
            if (val != string.Empty)
            {
                ucMainVibAccPeakY.Checked = true;
                unMainVibAccPeakY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // Keys in this run say VibCrestFac. The show, colour and grid controls use
            // VibAccCrest, and thickness and style use the short VibCFAcc stem.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibCrestFacAxis);
            if (val != string.Empty)
            {
                ucShowVibAccCrest.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisLineColor);
            if (val != string.Empty)
            {
                ucpVibAccCrestColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisThikness);
            if (val != string.Empty)
            {
                // nVibCFAccThikness takes the crest-factor thickness; CF appears only in control
                // names, never in the key.
                nVibCFAccThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisStyle);
            if (val != string.Empty)
            {
                ucVibCFAccLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucVibAccCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucVibAccCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // A stored crest-factor maximum checks ucMainVibAccCrestY and sets unMainVibAccCrestY.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacMaxYValue);
            if (val != string.Empty)
            {
                ucMainVibAccCrestY.Checked = true;
                unMainVibAccCrestY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // Velocity RMS keys map to VibVeloRMS controls, except thickness (nVibRmsVeloThikness)
            // and style (ucVibRMSVeloLineStyle), which reorder the words.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibVeloRMSAxis);
            if (val != string.Empty)
            {
                ucShowVibVeloRMS.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisLineColor);
            if (val != string.Empty)
            {
                ucpVibVeloRMSColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisThikness);
            if (val != string.Empty)
            {
                // The thickness control name uses mixed-case Rms, so searching for "RMS" alone
                // misses it.
                nVibRmsVeloThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisStyle);
            if (val != string.Empty)
            {
                ucVibRMSVeloLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucVibVeloRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucVibVeloRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // The velocity maximum uses the same checkbox-plus-value rule as every axis above.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSMaxYValue);
            if (val != string.Empty)
            {
                ucMainVibVeloRMSY.Checked = true;
                unMainVibVeloRMSY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // Relative-humidity keys say HumidityRelValue, while the controls use the HumRelHum
            // stem.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowHumidityRelValueAxis);
            if (val != string.Empty)
            {
                ucShowHumRelHum.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueAxisLineColor);
            if (val != string.Empty)
            {
                ucpHumRelHumColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueAxisThikness);
            if (val != string.Empty)
            {
                // The relative-humidity thickness goes into nHumRelHumThikness with integer
                // conversion.
                nHumRelHumThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueAxisStyle);
            if (val != string.Empty)
            {
                ucHumRelHumLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucHumRelHumMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucHumRelHumMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // The relative-humidity maximum is parsed as a double under the current culture, like
            // the others.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueMaxYValue);
            if (val != string.Empty)
            {
                ucMainHumRelHumY.Checked = true;
                unMainHumRelHumY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // Dry-temperature humidity keys map to controls with the HumDryTemp stem.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowHumidityDryTempValueAxis);
            if (val != string.Empty)
            {
                ucShowHumDryTemp.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor);
            if (val != string.Empty)
            {
                ucpHumDryTempColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueAxisThikness);
            if (val != string.Empty)
            {
                // The dry-temperature thickness is read as a whole number.
                nHumDryTempThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueAxisStyle);
            if (val != string.Empty)
            {
                ucHumDryTempLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucHumDryTempMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucHumDryTempMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // Storing a dry-temperature maximum turns on ucMainHumDryTempY. Absence leaves it
            // untouched.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue);
            if (val != string.Empty)
            {
                ucMainHumDryTempY.Checked = true;
                unMainHumDryTempY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // Temperature keys map to TempValue controls, though thickness and style drop Value
            // (nTempThikness, ucTempLineStyle).
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowTempValueAxis);
            if (val != string.Empty)
            {
                ucShowTempValue.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisLineColor);
            if (val != string.Empty)
            {
                ucpTempValueColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisThikness);
            if (val != string.Empty)
            {
                // nTempThikness is the only temperature control here without Value in its name.
                nTempThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisStyle);
            if (val != string.Empty)
            {
                ucTempLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucTempValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucTempValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // The temperature maximum follows the same rule: checkbox and number are set together.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueMaxYValue);
            if (val != string.Empty)
            {
                ucMainTempValueY.Checked = true;
                unMainTempValueY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // RPM keys map to RPMValue controls, with thickness and style shortened to
            // nRPMThikness and ucRPMLineStyle.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowRPMValueAxis);
            if (val != string.Empty)
            {
                ucShowRPMValue.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueAxisLineColor);
            if (val != string.Empty)
            {
                ucpRPMValueColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueAxisThikness);
            if (val != string.Empty)
            {
                nRPMThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueAxisStyle);
            if (val != string.Empty)
            {
                // The RPM style is stored as a LineDrawStyle ordinal, like the style of every
                // other axis.
                ucRPMLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucRPMValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucRPMValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueMaxYValue);
            if (val != string.Empty)
            {
                // A stored RPM maximum checks ucMainRPMValueY before its numeric value is set.
                ucMainRPMValueY.Checked = true;
                unMainRPMValueY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // MFL keys map to MFLValue controls, with thickness and style shortened to
            // nMFLThikness and ucMFLLineStyle. This is the last axis run.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowMFLValueAxis);
            if (val != string.Empty)
            {
                ucShowMFLValue.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueAxisLineColor);
            if (val != string.Empty)
            {
                ucpMFLValueColor.Value = Color.FromName(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueAxisThikness);
            if (val != string.Empty)
            {
                nMFLThikness.Value = Convert.ToInt32(val);
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueAxisStyle);
            if (val != string.Empty)
            {
                ucMFLLineStyle.Value = (LineDrawStyle)(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueAxisShowMajorGridLines);
            if (val != string.Empty)
            {
                ucMFLValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueAxisShowMinorGridLines);
            if (val != string.Empty)
            {
                ucMFLValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueMaxYValue);
            if (val != string.Empty)
            {
                ucMainMFLValueY.Checked = true;
                unMainMFLValueY.Value = Convert.ToDouble(val);
                val = string.Empty;
            }

            // After the axes, two standalone integer flags control whether alarms and events are
            // shown. Neither has colour, style or limit keys.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowAlarms);
            if (val != string.Empty)
            {
                ucShowAlarm.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }

            // This is the last read in the method, so any exception thrown earlier leaves this
            // checkbox at its prior state.
            val = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowEvents);
            if (val != string.Empty)
            {
                ucShowEvents.Checked = Convert.ToBoolean(Convert.ToInt32(val));
                val = string.Empty;
            }
        }



        #endregion
    }
}
