/*
 * Loads and saves the static trending defaults, working in one of two modes held in _CurrentMode.
 * On load, every line-style combo is filled and reset, the sensor-group lists are filled with
 * localized text, events are listed for the current database or tree branch, and the loaders for
 * the active mode run. Check handlers keep the grid and Y-axis controls in step with their show
 * boxes. Saving in Default mode writes to the system settings and reloads them. Saving in
 * GraphSetting mode only refills the in-memory _GeneralSettings and _GraphSettings lists. Each
 * save path sets _CurrentStatus to Completted before closing the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace RentaZo.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {
        #region Form Methods

        /// <summary>
        /// The order matters: item lists are bound before any SelectedIndex is set, the
        /// mode-specific loaders run after the combos hold items, and SetMinimumDate runs after the
        /// date pickers get their culture.
        /// </summary>
        private void frmBasicTrendingDefaults_Load(object sender, EventArgs e)
        {
            // Every line-style combo gets the same string array of LineDrawStyle member names,
            // ordered by their underlying values, so a combo's value is a name string, not the
            // numeric enum value.
            this.ucXLineStyle.DataSource = System.Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucUSMaxRMSLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucUSRMSLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucUSCrestLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucUSPeakLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));

            this.ucVibPeakAccLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucVibRMSAccLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucVibCFAccLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucVibRMSVeloLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));

            this.ucHumRelHumLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucHumDryTempLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucTempLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucRPMLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucMFLLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));

            this.ucOverlayUSRMSLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucOverUSMaxRMSLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucOverUSPeakLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucOverUSCrestLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));

            this.ucOverVibRMSAccLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucOverVibAccPeakLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucOverVibAccCFLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucOverVibVeloRMSLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));

            this.ucOverHumRelHumLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucOverHumDryTempLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucOverTempLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucOverRPMLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));
            this.ucOverMFLLineStyle.DataSource = Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.LineDrawStyle));

            // These assignments must follow the DataSource assignments above, because index 0 only
            // exists once the name lists are bound; each combo starts on the first enum name until
            // the settings loaders change it.
            ucXLineStyle.SelectedIndex = 0;

            ucUSMaxRMSLineStyle.SelectedIndex = 0;
            ucUSRMSLineStyle.SelectedIndex = 0;
            ucUSPeakLineStyle.SelectedIndex = 0;
            ucUSCrestLineStyle.SelectedIndex = 0;

            ucVibRMSAccLineStyle.SelectedIndex = 0;
            ucVibPeakAccLineStyle.SelectedIndex = 0;
            ucVibCFAccLineStyle.SelectedIndex = 0;
            ucVibRMSVeloLineStyle.SelectedIndex = 0;

            ucHumRelHumLineStyle.SelectedIndex = 0;
            ucHumDryTempLineStyle.SelectedIndex = 0;
            ucTempLineStyle.SelectedIndex = 0;
            ucRPMLineStyle.SelectedIndex = 0;
            ucMFLLineStyle.SelectedIndex = 0;

            ucOverlayUSRMSLineStyle.SelectedIndex = 0;
            ucOverUSMaxRMSLineStyle.SelectedIndex = 0;
            ucOverUSPeakLineStyle.SelectedIndex = 0;
            ucOverUSCrestLineStyle.SelectedIndex = 0;

            ucOverVibRMSAccLineStyle.SelectedIndex = 0;
            ucOverVibAccPeakLineStyle.SelectedIndex = 0;
            ucOverVibAccCFLineStyle.SelectedIndex = 0;
            ucOverVibVeloRMSLineStyle.SelectedIndex = 0;

            ucOverHumRelHumLineStyle.SelectedIndex = 0;
            ucOverHumDryTempLineStyle.SelectedIndex = 0;
            ucOverTempLineStyle.SelectedIndex = 0;
            ucOverRPMLineStyle.SelectedIndex = 0;
            ucOverMFLLineStyle.SelectedIndex = 0;

            // Each item pairs a fixed English key, used as the value, with display text taken from
            // the resource manager in the current UI culture; the main list has seven entries and
            // ends with All.
            uceSensorGroup.Items.Add("Ultrasound", _ResManager.GetString("SG_Ultrasound", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("Temperature", _ResManager.GetString("SG_Temperature", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("RPM", _ResManager.GetString("SG_RPM", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("MFL", _ResManager.GetString("SG_MFL", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("Humidity", _ResManager.GetString("SG_Humidity", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("Vibration", _ResManager.GetString("SG_Vibration", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("All", _ResManager.GetString("SG_All", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.SelectedIndex = 0;

            // The overlay list takes the same keys and texts but has no All entry, so it holds six
            // items.
            uceOverSensorGroup.Items.Add("Ultrasound", _ResManager.GetString("SG_Ultrasound", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("Temperature", _ResManager.GetString("SG_Temperature", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("RPM", _ResManager.GetString("SG_RPM", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("MFL", _ResManager.GetString("SG_MFL", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("Humidity", _ResManager.GetString("SG_Humidity", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("Vibration", _ResManager.GetString("SG_Vibration", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            uceOverSensorGroup.SelectedIndex = 0;

            // The mode picks both the node set used for events and which loader pair runs; in any
            // other mode only the shared setup above and below this block takes effect.
            if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.Default)
            {
                // Events are bound only when a database is selected; otherwise ucEvents keeps
                // whatever data source it already had.
                if (RentaZo.Base_Classes.BLShared.CurrentDatabaseID != null)
                {
                    // In Default mode, events come from every node ID returned for the current
                    // database ID.
                    RentaZo.Node.NodeBusinessLogic NBL = new Node.NodeBusinessLogic();
                    RentaZo.Event.EventBusinessLogic EBL = new Event.EventBusinessLogic();
                    this.ucEvents.DataSource = EBL.RetrieveEvents(NBL.RetrieveNodeIDs(Convert.ToInt32(RentaZo.Base_Classes.BLShared.CurrentDatabaseID)).ToArray());
                }

                LoadSystemUI();
                LoadSystemSetiings();
            }
            else if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.GraphSetting)
            {
                if (RentaZo.Base_Classes.BLShared.CurrentDatabaseID != null)
                {
                    RentaZo.Node.NodeBusinessLogic NBL = new Node.NodeBusinessLogic();
                    RentaZo.Event.EventBusinessLogic EBL = new Event.EventBusinessLogic();

                    // In GraphSetting mode, the node IDs are taken under the tree-branch parent
                    // node that is resolved from _MainCategory's NodeID and ParentID, so only that
                    // branch's events are listed.
                    this.ucEvents.DataSource = EBL.RetrieveEvents(NBL.RetrieveNodeIDs(Convert.ToInt32(NBL.RetrieveTreeBranchParentNode(Convert.ToInt32(_MainCategory.NodeID), Convert.ToInt32(_MainCategory.ParentID)).NodeID)).ToArray());

                }

                LoadGraphUI();
                LoadGraphSetiings();
            }

            // Both measurement date pickers format their text with the application's current
            // culture, not the UI culture used for the resource strings.
            this.dtpMesFrom.FormatProvider = RentaZo.Base_Classes.BLShared.CurrentCulture;
            this.dtpMesTo.FormatProvider = RentaZo.Base_Classes.BLShared.CurrentCulture;

            SetMinimumDate();
        }
        /// <summary>
        /// Choosing an overlay enables its option groups, alarm and event toggles and its save
        /// button, disables gFullPath, and then loads that overlay's values into those controls.
        /// </summary>
        private void ucOverlayList_ValueChanged(object sender, EventArgs e)
        {
            this.groupBox5.Enabled = true;
            this.groupBox18.Enabled = true;
            this.groupBox6.Enabled = true;
            this.groupBox7.Enabled = true;

            this.groupBox27.Enabled = true;
            this.groupBox26.Enabled = true;
            this.groupBox25.Enabled = true;
            this.groupBox24.Enabled = true;
            this.groupBox23.Enabled = true;

            this.groupBox19.Enabled = true;
            this.groupBox20.Enabled = true;
            this.groupBox21.Enabled = true;
            this.groupBox22.Enabled = true;

            this.gFullPath.Enabled = false;

            this.ucOverShowAlarm.Enabled = true;
            this.ucOverShowEvents.Enabled = true;
            this.cmdSaveOlay.Enabled = true;

            if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.Default)
            {
                // The list's value is parsed as an integer and cast straight to SysConfigTypes, so
                // it must be one of the config type numbers.
                LoadOverlaySystemSettings((SysConfigBusinessLogic.SysConfigTypes)Convert.ToInt32(this.ucOverlayList.Value.ToString()));
            }
            else if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.GraphSetting)
            {
                // In GraphSetting mode the values come from one of three in-memory overlay setting
                // fields; a type that matches none of the three cases loads nothing and leaves the
                // controls as they were.
                switch ((SysConfigBusinessLogic.SysConfigTypes)Convert.ToInt32(this.ucOverlayList.Value.ToString()))
                {
                    case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne:
                        LoadOverlayGraphSettings(_OverlayOneSettings);
                        break;
                    case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo:
                        LoadOverlayGraphSettings(_OverlayTwoSettings);
                        break;
                    case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree:
                        LoadOverlayGraphSettings(_OverlayThreeSettings);
                        break;
                }
            }
        }

        /// <summary>
        /// Despite the handler's name, it reads the MaxRMS show box; clearing it also clears that
        /// series' major and minor grid checks, and checking it again does not restore them.
        /// </summary>
        private void ucShowPeak_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ucShowUSMaxRMS.Checked == false)
            {
                this.ucUSMaxRMSMajor.Checked = false;
                this.ucUSMaxRMSMinor.Checked = false;
            }
        }

        /// <summary>
        /// Clearing the crest show box clears its major and minor checks; checking it leaves them
        /// off.
        /// </summary>
        private void ucCrestShow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ucShowUSCrest.Checked == false)
            {
                this.ucUSCrestMajor.Checked = false;
                this.ucUSCrestMinor.Checked = false;
            }
        }

        /// <summary>
        /// Same rule for the main RMS series.
        /// </summary>
        private void ucShowRMS_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ucShowUSRMS.Checked == false)
            {
                this.ucUSRmsMajor.Checked = false;
                this.ucUSRmsMinor.Checked = false;
            }
        }

        /// <summary>
        /// Same rule for the overlay RMS series.
        /// </summary>
        private void ucOverRmsShow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ucShowOverUSRMS.Checked == false)
            {
                this.ucOverUSRMSMajor.Checked = false;
                this.ucOverUSRMSMinor.Checked = false;
            }
        }

        /// <summary>
        /// Same rule for the overlay peak series.
        /// </summary>
        private void ucOverPeakShow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ucShowOverUSPeak.Checked == false)
            {
                this.ucOverUSPeakMajor.Checked = false;
                this.ucOverUSPeakMinor.Checked = false;
            }
        }

        /// <summary>
        /// Same rule for the overlay crest series.
        /// </summary>
        private void ucOverCrestShow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ucShowOverUSCrest.Checked == false)
            {
                this.ucOverUSCrestMajor.Checked = false;
                this.ucOverUSCrestMinor.Checked = false;
            }
        }

        /// <summary>
        /// The Y-axis value editor can be edited only while its checkbox is checked; disabling it
        /// does not clear the value it holds.
        /// </summary>
        private void ucMainRMSY_CheckedChanged(object sender, EventArgs e)
        {
            this.unMainUSRmsY.Enabled = this.ucMainUSRMSY.Checked;
        }

        /// <summary>
        /// The handler's name says Peak, but it links the MaxRMS checkbox to the MaxRMS Y editor.
        /// </summary>
        private void ucMainPeakY_CheckedChanged(object sender, EventArgs e)
        {
            this.unMainUSMaxRMSY.Enabled = this.ucMainUSMaxRMSY.Checked;
        }

        private void ucMainCFY_CheckedChanged(object sender, EventArgs e)
        {
            this.unMainUSCrestY.Enabled = this.ucMainUSCrestY.Checked;
        }

        private void ucOverlayRMSY_CheckedChanged(object sender, EventArgs e)
        {
            this.unOverUSRMSY.Enabled = this.ucOverUSRMSY.Checked;
        }

        private void ucOverlayPeakY_CheckedChanged(object sender, EventArgs e)
        {
            this.unOverUSPeakY.Enabled = this.ucOverUSPeakY.Checked;
        }

        private void ucOverlayCFY_CheckedChanged(object sender, EventArgs e)
        {
            this.unOverUSCFY.Enabled = this.ucOverUSCFY.Checked;
        }

        /// <summary>
        /// Chooses the save path from _CurrentMode; in any other mode nothing is saved and the form
        /// stays open.
        /// </summary>
        private void SaveMain()
        {
            if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.Default)
            {
                SaveSystemSettings();
            }
            else if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.GraphSetting)
            {
                SaveGraphSettings();
            }
        }

        private void cmdSaveMain_Click(object sender, EventArgs e)
        {
            SaveMain();
        }
        #endregion

        #region Methods

        #region Main Menu

        /// <summary>
        /// Default settings come first and main graph settings second, and both go into one list
        /// that is written in a single UpdateSystemSettings call.
        /// </summary>
        private void SaveSystemSettings()
        {
            List<SysConfig> TrendingSettings = new List<SysConfig>();
            AddDefaultSettings(TrendingSettings);
            AddMainGraphSettings(TrendingSettings);

            // The && chain short-circuits: if the update returns false, neither reload runs. The
            // form closes and reports Completted only when the update and both reloads return
            // true; otherwise it stays open and the status is left unchanged.
            if (_ConfigManager.UpdateSystemSettings(TrendingSettings) == true &&
                _ConfigManager.ReloadStaticTrendingDefaultSettings() == true &&
                _ConfigManager.ReloadStaticTrendingGraphSettings() == true)
            {
                _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.Completted;
                this.Close();
            }
        }

        /// <summary>
        /// Nothing is written to storage here; the results exist only in _GeneralSettings and
        /// _GraphSettings, the same fields that hold this form's graph settings.
        /// </summary>
        private void SaveGraphSettings()
        {
            // Both lists are cleared first so that refilling them replaces the old entries instead
            // of adding duplicates after them.
            _GeneralSettings.Clear();
            _GraphSettings.Clear();

            AddDefaultSettings(_GeneralSettings);
            AddMainGraphSettings(_GraphSettings);
            // This path always reports Completted and closes, because nothing here can fail.
            _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.Completted;
            this.Close();
        }

        /// <summary>
        /// Appends nine entries, all of type StaticTrending_Defaults: five display settings, then
        /// four measurement-limit settings. Each of the four limits is always written, with an
        /// empty string when its option is not selected, so the stored values show which limit is
        /// active.
        /// </summary>
        private void AddDefaultSettings(List<SysConfig> TrendingSettings)
        {
            // Color.Name gives the known name for named colors, for example "Red", and a hex ARGB
            // string for other colors, for example "ff102030".
            SysConfig BGColor = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                            SysConfigBusinessLogic.StaticTrendingDefaults.BackGroundColor,
                                            ucpBackColor.Color.Name);
            TrendingSettings.Add(BGColor);

            // The checkbox state is stored as "1" when checked and "0" when not; the date and time
            // flags below use the same form.
            SysConfig ShowCursor = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                SysConfigBusinessLogic.StaticTrendingDefaults.ShowCrossCursor,
                                                (Convert.ToInt32(this.uchkShowCursors.Checked)).ToString());
            TrendingSettings.Add(ShowCursor);

            SysConfig EventColor = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                SysConfigBusinessLogic.StaticTrendingDefaults.EventColor,
                                                ucpEventColor.Color.Name);
            TrendingSettings.Add(EventColor);

            SysConfig ShowDate = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                SysConfigBusinessLogic.StaticTrendingDefaults.ShowDateOnXAxis,
                                                (Convert.ToInt32(this.uchkShowDate.Checked)).ToString());
            TrendingSettings.Add(ShowDate);

            SysConfig ShowTime = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                SysConfigBusinessLogic.StaticTrendingDefaults.ShowTimeOnXAxis,
                                                (Convert.ToInt32(this.uchkShowTime.Checked)).ToString());
            TrendingSettings.Add(ShowTime);

            SysConfig Mes_All = null;

            // When the all option is selected, the literal text "All" is the stored marker.
            if (optAllMes.Checked == true)
            {
                Mes_All = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All,
                                                "All");

            }
            else
            {
                Mes_All = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All,
                                                "");
            }

            TrendingSettings.Add(Mes_All);

            SysConfig MesMostRecent = null;
            // The most-recent count is stored as its text, so a spinner value of 50 is saved as
            // "50".
            if (optMostRecent.Checked == true)
            {
                MesMostRecent = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                            SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent,
                                                            txtMostResNumber.Value.ToString());
            }
            else
            {
                MesMostRecent = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                            SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent,
                                                            "");
            }

            TrendingSettings.Add(MesMostRecent);

            SysConfig MesDateRange = null;
            if (optDateRange.Checked == true)
            {
                // Both dates are joined with a comma in the pattern dd/MMM/yyyy HH:mm:ss. Because
                // no format provider is passed, the month abbreviation and the "/" date separator
                // come from the current thread culture, so cultures with a different separator
                // produce different text.
                MesDateRange = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                            SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange,
                                                            dtpMesFrom.DateTime.ToString("dd/MMM/yyyy HH:mm:ss") + "," + dtpMesTo.DateTime.ToString("dd/MMM/yyyy HH:mm:ss"));

            }
            else
            {
                MesDateRange = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                            SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange,
                                                            "");
            }

            TrendingSettings.Add(MesDateRange);

            SysConfig MesEvent = null;
            if (optMesEvent.Checked == true)
            {
                // Convert.ToString turns a null event value into an empty string, which is the
                // same text stored when this option is not selected.
                MesEvent = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                            SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent,
                                                            Convert.ToString(this.ucEvents.Value));
            }
            else
            {
                MesEvent = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults,
                                                            SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent,
                                                            "");
            }
            TrendingSettings.Add(MesEvent);
        }
        #endregion

        #endregion
    }
}
