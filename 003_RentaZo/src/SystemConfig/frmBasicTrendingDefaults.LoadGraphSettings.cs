/*
 * Fills the trending-defaults form's controls from two stored setting collections. It first reads
 * general defaults from _GeneralSettings through RetrieveStaticTrendingDefaultSetting, then
 * per-axis chart settings from _GraphSettings through RetrieveStaticTrendingGraphSetting, both on
 * the shared _ConfigManager. Each setting gets one lookup, and only a non-empty string changes its
 * control; an empty result leaves the control as it was. Stored text is decoded by kind: color
 * names through Color.FromName, flags as integers where zero means false, thicknesses and line
 * styles as integers, Y maxima as doubles, and a date range as two comma-separated timestamps. No
 * exception is caught, so text that fails to parse ends the load partway, with the earlier
 * controls already filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

namespace RentaZo.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {
        /// <summary>
        /// Walks the keys in a fixed order. First come nine general defaults: background color,
        /// cross cursor, event color, date and time on the X axis, and four measure-limit keys.
        /// Then come five X-axis keys, seven keys for each of thirteen value axes, and finally the
        /// alarm and event flags. _ConfigManager, _GeneralSettings and _GraphSettings must be set
        /// before the call, because every lookup reads them. The method only writes controls, so
        /// calling it again reapplies stored values over user edits but leaves alone any control
        /// whose stored value is empty.
        /// </summary>
        private void LoadGraphSetiings()
        {
            // One scratch string is shared by every block. Each block assigns it from a fresh
            // lookup before testing it, so a value from one block never reaches the next.
            string _Settings = string.Empty;
            // The first nine lookups use the general-defaults collection with
            // StaticTrendingDefaults keys; the rest switch to the graph collection further down.
            _Settings = this._ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.BackGroundColor);
            // The test compares only against string.Empty, so an empty result means keep the
            // control's current value. A null result would pass this test and go on to the
            // conversion.
            if (_Settings != string.Empty)
            {
                // Color.FromName resolves a color by its name, so the stored text is expected to
                // be a color name such as "White" rather than a numeric value. Every color picker
                // in this method is filled the same way.
                ucpBackColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            // The cross-cursor flag is read next; it is independent of the colors around it, so
            // its position in the sequence does not matter.
            _Settings = this._ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.ShowCrossCursor);
            if (_Settings != string.Empty)
            {
                // Flags are stored as integers. Convert.ToInt32 parses the text and
                // Convert.ToBoolean maps 0 to false and any other number to true, so "1" or "2"
                // checks the box and "0" clears it. Text such as "True" is not an integer, so
                // Convert.ToInt32 throws a FormatException and the load stops here.
                uchkShowCursors.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.EventColor);
            if (_Settings != string.Empty)
            {
                // The event color is decoded the same way as the background color, through its
                // name, and goes to its own picker.
                ucpEventColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            // The date and time flags for the X axis are separate keys, so both, either or neither
            // box can end up checked.
            _Settings = this._ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.ShowDateOnXAxis);
            if (_Settings != string.Empty)
            {
                uchkShowDate.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.ShowTimeOnXAxis);
            if (_Settings != string.Empty)
            {
                uchkShowTime.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            // For the All option only the presence of a value matters; its content is never read.
            _Settings = this._ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All);
            if (_Settings != string.Empty)
            {
                // The four measure-limit keys are checked in the order All, Most Recent, Date
                // Range, From Event, and each non-empty one checks its own option. If more than
                // one is stored, the later block runs last.
                optAllMes.Checked = true;
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent);
            if (_Settings != string.Empty)
            {
                optMostRecent.Checked = true;
                // The stored text is the count for the most-recent option; for example "50" sets
                // the number box to 50 and checks optMostRecent. Text with a decimal point, such
                // as "50.0", makes Convert.ToInt32 throw.
                txtMostResNumber.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange);
            if (_Settings != string.Empty)
            {
                optDateRange.Checked = true;
                // The stored text holds the start and end times joined by one comma, each in the
                // format "dd/MMM/yyyy HH:mm:ss". With a three-letter month that format is 20
                // characters long, so the comma sits at index 20: Substring(0, 20) is the start
                // and Substring(21) is the end. Because the provider is null, ParseExact uses the
                // current culture, so the month abbreviation must match that culture's names. Text
                // without a comma makes IndexOf return -1, and Substring(0, -1) then throws.
                dtpMesFrom.Value =DateTime.ParseExact(_Settings.Substring(0, _Settings.IndexOf(",")), "dd/MMM/yyyy HH:mm:ss", null);
                // Everything after the first comma becomes the end time. It must match the same
                // exact format, or ParseExact throws a FormatException after dtpMesFrom has
                // already been set.
                dtpMesTo.Value = DateTime.ParseExact(_Settings.Substring(_Settings.IndexOf(",")+1), "dd/MMM/yyyy HH:mm:ss", null);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent);
            if (_Settings != string.Empty)
            {
                optMesEvent.Checked = true;
                // The stored text is parsed as an integer and assigned to the events control as
                // its value, so it has to match one of that control's integer values for a
                // matching entry to show.
                ucEvents.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            //X asis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisLineColor);
            // From here on, lookups use _GraphSettings and RetrieveStaticTrendingGraphSetting with
            // StaticTrendingGraphSettings keys. The X axis has only line color, thickness, style
            // and the two grid-line keys; it has no show flag and no Y maximum.
            if (_Settings != string.Empty)
            {
                ucpXLineColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisThikness);
            if (_Settings != string.Empty)
            {
                // Thickness is stored as a whole number and converted with Convert.ToInt32. A
                // value such as "1.5" throws a FormatException instead of being rounded.
                nXThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisStyle);
            if (_Settings != string.Empty)
            {
                // The stored integer is cast straight to LineDrawStyle. A C# enum cast does no
                // range check, so an integer that matches no named member still reaches the
                // control as an unnamed enum value.
                ucXLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                // The X axis has separate keys for major and minor grid lines. Each is read and
                // decoded on its own, so one can be on while the other is off.
                ucXMajorGrid.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucXMinorGrid.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            // USRMS axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSRMSAxis);
            // Each value axis from here on repeats the same seven keys in this order: show flag,
            // line color, thickness, line style, major grid, minor grid and Y maximum. A new axis
            // needs all seven blocks, each pointed at its own key and control.
            if (_Settings != string.Empty)
            {
                ucShowUSRMS.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisLineColor);
            if (_Settings != string.Empty)
            {
                // The USRMS axis color uses the same name-based decoding as the general colors, so
                // "Blue" gives the named blue color for this axis line.
                ucpUSRMSColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisThikness);
            if (_Settings != string.Empty)
            {
                // A stored "2" gives a USRMS line thickness of 2. Only the number box is set here;
                // nothing draws the chart at this point.
                nUSRMSThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisStyle);
            if (_Settings != string.Empty)
            {
                // The USRMS line style uses the same unchecked integer-to-LineDrawStyle cast as
                // the X axis.
                ucUSRMSLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                ucUSRmsMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                // A stored "0" clears the USRMS minor-grid box, and an empty value keeps whatever
                // state the box already had.
                ucUSRmsMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSMaxYValue);
            if (_Settings != string.Empty)
            {
                // A stored Y maximum both checks the axis's fixed-maximum box and fills in the
                // number. With no stored value neither control changes, so this method never
                // clears that box.
                ucMainUSRMSY.Checked = true;
                unMainUSRmsY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }
            // USRMS MAX axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSMaxRMSAxis);
            // The show flag only sets this checkbox. The US max RMS color, thickness and style
            // below are still loaded when it is zero, so a hidden axis keeps its stored look.
            if (_Settings != string.Empty)
            {
                ucShowUSMaxRMS.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisLineColor);
            if (_Settings != string.Empty)
            {
                ucpUSMaxRMSColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisThikness);
            if (_Settings != string.Empty)
            {
                // The US max RMS thickness uses its own key and box; it is not tied to the USRMS
                // thickness read above.
                nUSMaxRMSThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisStyle);
            if (_Settings != string.Empty)
            {
                ucUSMaxRMSLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                // The major-grid flag for the US max RMS axis follows the integer rule, where zero
                // is false and any other number is true.
                ucUSMaxRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucUSMaxRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSMaxYValue);
            if (_Settings != string.Empty)
            {
                // The US max RMS maximum pairs ucMainUSMaxRMSY with unMainUSMaxRMSY, and both are
                // written only when a value is stored.
                ucMainUSMaxRMSY.Checked = true;
                unMainUSMaxRMSY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }
            //US Peak axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSRealPeakAxis);
            // The keys in this section are named USRealPeak but feed controls named USPeak. The
            // pairing between a key and a control exists only in these blocks, so a rename must
            // move each pair together.
            if (_Settings != string.Empty)
            {
                ucShowUSPeak.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisLineColor);
            if (_Settings != string.Empty)
            {
                ucpUSPeakColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisThikness);
            if (_Settings != string.Empty)
            {
                // The peak-axis thickness goes to nUSPeakThikness; a non-integer value stops the
                // load before the peak line style is read.
                nUSPeakThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisStyle);
            if (_Settings != string.Empty)
            {
                ucUSPeakLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                // The peak axis's major and minor grid flags land in ucUSPeakMajor and
                // ucUSPeakMinor, one lookup each.
                ucUSPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucUSPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakMaxYValue);
            if (_Settings != string.Empty)
            {
                // The peak axis maximum is parsed as a double, so a value such as "3.75" is kept
                // whole instead of truncated.
                ucMainUSPeakY.Checked = true;
                unMainUSPeakY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }

            // USCREST axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSCrestFacAxis);
            // The crest-factor keys use "USCrestFac" while the controls use "USCrest". As with the
            // peak axis, only the order of these blocks ties them together.
            if (_Settings != string.Empty)
            {
                ucShowUSCrest.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisLineColor);
            if (_Settings != string.Empty)
            {
                ucpUSCrestColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisThikness);
            if (_Settings != string.Empty)
            {
                // The crest-factor thickness follows the same integer rule; a stored "3" gives 3.
                nUSCrestThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisStyle);
            if (_Settings != string.Empty)
            {
                // The crest-factor line style is cast the same unchecked way as the other axes.
                ucUSCrestLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                ucUSCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucUSCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacMaxYValue);
            if (_Settings != string.Empty)
            {
                // Storing a crest-factor maximum forces ucMainUSCrestY on, even if the saved show
                // flag for this axis is off.
                ucMainUSCrestY.Checked = true;
                unMainUSCrestY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }
            //VIBACC RMS axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibAccRMSAxis);
            // For the vibration acceleration RMS axis, the thickness and style controls are named
            // nVibRMSAccThikness and ucVibRMSAccLineStyle. That word order differs from the show,
            // color and grid controls, so search for both forms when changing this axis.
            if (_Settings != string.Empty)
            {
                ucShowVibAccRMS.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisLineColor);
            if (_Settings != string.Empty)
            {
                // The color name for the acceleration RMS line goes to ucpVibAccRMSColor.
                ucpVibAccRMSColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisThikness);
            if (_Settings != string.Empty)
            {
                nVibRMSAccThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisStyle);
            if (_Settings != string.Empty)
            {
                // The acceleration RMS style is cast from its stored integer without any check
                // against the LineDrawStyle members.
                ucVibRMSAccLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                ucVibAccRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucVibAccRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSMaxYValue);
            if (_Settings != string.Empty)
            {
                // The acceleration RMS maximum uses the culture-dependent double parse described
                // for the USRMS maximum.
                ucMainVibAccRMSY.Checked = true;
                unMainVibAccRMSY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }

            // VIBACCPEAK axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibPeakAxis);
            // These keys are named ShowVibPeakAxis, VibPeak and so on, while the controls carry
            // VibAccPeak. Thickness and style go to nVibPeakAccThikness and ucVibPeakAccLineStyle.
            if (_Settings != string.Empty)
            {
                ucShowVibAccPeak.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisLineColor);
            if (_Settings != string.Empty)
            {
                ucpVibAccPeakColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisThikness);
            if (_Settings != string.Empty)
            {
                nVibPeakAccThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisStyle);
            if (_Settings != string.Empty)
            {
                // The vibration peak style integer is cast to LineDrawStyle and assigned as it is.
                ucVibPeakAccLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                ucVibAccPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucVibAccPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakMaxYValue);
            if (_Settings != string.Empty)
            {
                // The vibration peak maximum sets both the check box and the number box, one after
                // the other.
                ucMainVibAccPeakY.Checked = true;
                unMainVibAccPeakY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }

            //VIBACCCrest axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibCrestFacAxis);
            // The vibration crest-factor keys feed controls named VibAccCrest, except thickness
            // and style, which go to nVibCFAccThikness and ucVibCFAccLineStyle.
            if (_Settings != string.Empty)
            {
                ucShowVibAccCrest.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisLineColor);
            if (_Settings != string.Empty)
            {
                ucpVibAccCrestColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisThikness);
            if (_Settings != string.Empty)
            {
                // The crest-factor thickness for vibration is read separately from the ultrasonic
                // crest-factor thickness read earlier.
                nVibCFAccThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisStyle);
            if (_Settings != string.Empty)
            {
                ucVibCFAccLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                ucVibAccCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucVibAccCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacMaxYValue);
            if (_Settings != string.Empty)
            {
                // The vibration crest-factor maximum is written only when stored; otherwise its
                // check box keeps its state.
                ucMainVibAccCrestY.Checked = true;
                unMainVibAccCrestY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }

            //VIBVeloRMS axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibVeloRMSAxis);
            // For the vibration velocity RMS axis, the thickness control is nVibRmsVeloThikness
            // and the style control is ucVibRMSVeloLineStyle; the other five keys use VibVeloRMS
            // names.
            if (_Settings != string.Empty)
            {
                ucShowVibVeloRMS.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisLineColor);
            if (_Settings != string.Empty)
            {
                ucpVibVeloRMSColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisThikness);
            if (_Settings != string.Empty)
            {
                // A non-integer velocity thickness throws here and leaves every later axis
                // unloaded.
                nVibRmsVeloThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisStyle);
            if (_Settings != string.Empty)
            {
                ucVibRMSVeloLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                ucVibVeloRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucVibVeloRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSMaxYValue);
            if (_Settings != string.Empty)
            {
                // The velocity RMS maximum follows the same double parse and check-box pairing as
                // the other axes.
                ucMainVibVeloRMSY.Checked = true;
                unMainVibVeloRMSY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }

            //Humidity Rel Value axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowHumidityRelValueAxis);
            // The relative humidity keys are named HumidityRelValue and feed controls with
            // HumRelHum in their names.
            if (_Settings != string.Empty)
            {
                ucShowHumRelHum.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisLineColor);
            if (_Settings != string.Empty)
            {
                ucpHumRelHumColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisThikness);
            if (_Settings != string.Empty)
            {
                // The relative humidity thickness follows the integer rule, so "1" gives 1 and
                // "1.0" throws.
                nHumRelHumThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisStyle);
            if (_Settings != string.Empty)
            {
                ucHumRelHumLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                ucHumRelHumMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucHumRelHumMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueMaxYValue);
            if (_Settings != string.Empty)
            {
                // The relative humidity maximum, for example "100", is read as the double 100 and
                // checks ucMainHumRelHumY.
                ucMainHumRelHumY.Checked = true;
                unMainHumRelHumY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }

            //Humidity Dry Temp Value axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowHumidityDryTempValueAxis);
            // The dry-temperature humidity keys are named HumidityDryTempValue and feed controls
            // with HumDryTemp in their names.
            if (_Settings != string.Empty)
            {
                ucShowHumDryTemp.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor);
            if (_Settings != string.Empty)
            {
                ucpHumDryTempColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisThikness);
            if (_Settings != string.Empty)
            {
                nHumDryTempThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisStyle);
            if (_Settings != string.Empty)
            {
                // The dry-temperature line style is cast unchecked from the stored integer.
                ucHumDryTempLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                ucHumDryTempMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucHumDryTempMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue);
            if (_Settings != string.Empty)
            {
                // The dry-temperature maximum is parsed with the current culture, like every other
                // Y maximum in this method.
                ucMainHumDryTempY.Checked = true;
                unMainHumDryTempY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }

            //Temperature axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowTempValueAxis);
            // The temperature keys are named TempValue; thickness and style go to nTempThikness
            // and ucTempLineStyle.
            if (_Settings != string.Empty)
            {
                ucShowTempValue.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisLineColor);
            if (_Settings != string.Empty)
            {
                ucpTempValueColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisThikness);
            if (_Settings != string.Empty)
            {
                nTempThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisStyle);
            if (_Settings != string.Empty)
            {
                // The temperature style is read after its thickness, so a bad thickness value
                // means the style is never read.
                ucTempLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                ucTempValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucTempValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueMaxYValue);
            if (_Settings != string.Empty)
            {
                // The temperature maximum checks ucMainTempValueY and fills unMainTempValueY from
                // the parsed double.
                ucMainTempValueY.Checked = true;
                unMainTempValueY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }

            //RPM Value axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowRPMValueAxis);
            // The RPM axis keeps the same seven-key order; its thickness and style controls are
            // nRPMThikness and ucRPMLineStyle.
            if (_Settings != string.Empty)
            {
                ucShowRPMValue.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisLineColor);
            if (_Settings != string.Empty)
            {
                ucpRPMValueColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisThikness);
            if (_Settings != string.Empty)
            {
                // An RPM thickness of "2" gives 2 in nRPMThikness.
                nRPMThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisStyle);
            if (_Settings != string.Empty)
            {
                ucRPMLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                ucRPMValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucRPMValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueMaxYValue);
            if (_Settings != string.Empty)
            {
                // An RPM maximum such as "3000" is read as 3000.0 and enables the fixed maximum
                // for that axis.
                ucMainRPMValueY.Checked = true;
                unMainRPMValueY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }

            //MFL Value axis configuration
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowMFLValueAxis);
            // The MFL axis is the last per-axis section and follows the same seven-key pattern as
            // the others.
            if (_Settings != string.Empty)
            {
                ucShowMFLValue.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisLineColor);
            if (_Settings != string.Empty)
            {
                ucpMFLValueColor.Value = Color.FromName(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisThikness);
            if (_Settings != string.Empty)
            {
                nMFLThikness.Value = Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisStyle);
            if (_Settings != string.Empty)
            {
                // The MFL line style is cast from its stored integer without a range check.
                ucMFLLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(_Settings);
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisShowMajorGridLines);
            if (_Settings != string.Empty)
            {
                ucMFLValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisShowMinorGridLines);
            if (_Settings != string.Empty)
            {
                ucMFLValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueMaxYValue);
            if (_Settings != string.Empty)
            {
                // The MFL maximum is the last Y maximum read; the two chart-wide flags come after
                // it.
                ucMainMFLValueY.Checked = true;
                unMainMFLValueY.Value = Convert.ToDouble(_Settings);
                _Settings = string.Empty;
            }

            // The last two keys are chart-wide flags rather than per-axis ones, and they use the
            // same integer decoding. Text here that is not empty and not an integer throws only
            // after every axis control above has been filled.
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowAlarms);
            if (_Settings != string.Empty)
            {
                ucShowAlarm.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
            _Settings = this._ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowEvents);
            if (_Settings != string.Empty)
            {
                // The events flag is the final lookup. Once it finishes, every stored non-empty
                // setting has been written to its control.
                ucShowEvents.Checked = Convert.ToBoolean(Convert.ToInt32(_Settings));
                _Settings = string.Empty;
            }
        }    
    }
}
