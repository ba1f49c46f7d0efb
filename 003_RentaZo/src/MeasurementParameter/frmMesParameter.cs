/*
 * Form code that edits one saved measurement parameter record: which measurements to include (all,
 * the most recent N, a date range, or those from an event), which result columns to include for
 * each measurement kind, and which sensors. On load it fills the event combo and sensor list, then
 * copies the saved record into the controls, then, without the development licence flag, unchecks
 * and hides some columns. Apply reads the controls back into a new record, saves it through the
 * shared business logic object and closes the form on success. Radio button handlers show one
 * column list at a time on each tab and filter the sensor list by its static or dynamic tag. The
 * list item keys set in InitializeComponent are the strings that are stored and later matched when
 * the record is restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win;

using RentaZo.Base_Classes;

namespace RentaZo.MeasurementParameter
{
    public partial class frmMesParameter : Form
    {
        /// <summary>
        /// Supplies the message box text and caption shown when the event option is chosen with no
        /// event selected, looked up by key under BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.MeasurementParameter.MesParaStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// One instance serves both the read in LoadParameterData and the write in Apply.
        /// </summary>
        private MesParaBusinessLogic _ParaManager = new MesParaBusinessLogic();

        /// <summary>
        /// Starts as None and changes to Completted only after SaveMeasurementParameter returns
        /// true in Apply. Closing with Escape or the window's close button leaves it at None.
        /// </summary>
        private BLShared.UIStatus _CurrentStatus;

        #region Properties

        /// <summary>
        /// Read-only, so code holding the form can tell after it closes whether a save went
        /// through.
        /// </summary>
        public BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        #endregion

        #region Constructors

        public frmMesParameter()
        {
            // Set before the controls exist so the property has a defined value even if the form
            // is never shown.
            _CurrentStatus = BLShared.UIStatus.None;

            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Binds every event to the combo, using the EventDescription display member and the
        /// EventID value member set in InitializeComponent. It then rebuilds the sensor list from
        /// all sensors. Each item carries a "Static" or "Dynamic" tag, which
        /// ShowHideStaticDynamicSensors reads to decide what to show.
        /// </summary>
        private void LoadInitialData()
        {
            Event.EventBusinessLogic _EventManager = new Event.EventBusinessLogic();
            List<Event.Event> Events = _EventManager.RetrieveAllEvents();

            ucEvents.DataSource = Events;

            Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
            List<Sensor.Sensor> Sensors = _SensorManager.RetrieveAllSensors();

            // Starts from an empty list, so a repeated call cannot leave earlier items or
            // duplicate keys behind.
            uvlSensors.Items.Clear();
            for (int i = 0; i < Sensors.Count; i++)
            {
                Infragistics.Win.UltraWinListView.UltraListViewItem LVItem = new Infragistics.Win.UltraWinListView.UltraListViewItem();
                // The key is the SoftID. Apply stores the keys of checked items, and
                // LoadParameterData matches saved keys against these, so the SoftID value
                // round-trips.
                LVItem.Key = Sensors[i].SoftID;
                LVItem.Value = Sensors[i].SensorName;
                // Extended sensors are tagged Dynamic and are listed only when one of the two
                // dynamic flags is set. Heterodyned is tested first, so a sensor with both flags
                // true gets "(DY-Ht)". An extended sensor with neither flag set is never added.
                if (Sensors[i].IsExtended == true)
                {
                    LVItem.Tag = "Dynamic";
                    if (Sensors[i].IsDynamicHeterodyned == true)
                    {
                        LVItem.Value = LVItem.Value + "(DY-Ht)";
                        uvlSensors.Items.Add(LVItem);
                    }
                    else if (Sensors[i].IsDynamicRaw == true)
                    {
                        LVItem.Value = LVItem.Value + "(DY-Rw)";
                        uvlSensors.Items.Add(LVItem);
                    }
                }
                else if (Sensors[i].SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.None || Sensors[i].SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                {
                    // Sensors in the None or Accelerometer_Basic groups follow the same rule with
                    // the static flags and the "(St-Ht)" or "(St-Rw)" suffix. If neither static
                    // flag is set, the sensor is not listed.
                    LVItem.Tag = "Static";
                    if (Sensors[i].IsStaticHeterodyned == true)
                    {
                        LVItem.Value = LVItem.Value + "(St-Ht)";
                        uvlSensors.Items.Add(LVItem);
                    }
                    else if (Sensors[i].IsStaticRaw == true)
                    {
                        LVItem.Value = LVItem.Value + "(St-Rw)";
                        uvlSensors.Items.Add(LVItem);
                    }
                }
                else
                {
                    // Every other sensor group is listed as static under its plain name, with no
                    // flag test and no suffix.
                    LVItem.Tag = "Static";
                    uvlSensors.Items.Add(LVItem);
                }                
            }
            // The new items are all visible until a filter runs. radStatic is checked in
            // InitializeComponent before its CheckedChanged handler is attached, so this call is
            // what first applies the current static/dynamic choice.
            ShowHideStaticDynamicSensors();
        }
        /// <summary>
        /// Copies the saved record into the controls. If no record comes back, the controls keep
        /// their InitializeComponent defaults. It only ever checks items and never unchecks them,
        /// so it relies on freshly built lists. It must run after LoadInitialData, because sensor
        /// keys can only be matched once the sensor items exist.
        /// </summary>
        private void LoadParameterData()
        {
            MeasurementParameter MesPara = _ParaManager.RetrieveMeasurementParameter();
            if (MesPara != null)
            {
                // The option index mapping is 0 All, 1 Most_Recent, 2 Date_Range and 3 From_Event.
                // Apply uses the same mapping in reverse, so the item order in uoptMesOptions must
                // not change.
                switch (MesPara.MeasureLimitType)
                {
                    case MesParaBusinessLogic.MeasurementLimits.All:
                        uoptMesOptions.CheckedIndex = 0;
                        break;

                    case MesParaBusinessLogic.MeasurementLimits.Most_Recent:
                        uoptMesOptions.CheckedIndex = 1;
                        // For Most_Recent, MeasureLimit holds the count as text, written from
                        // txtMostRecent by Apply.
                        txtMostRecent.Value = Convert.ToInt32(MesPara.MeasureLimit);
                        break;

                    case MesParaBusinessLogic.MeasurementLimits.Date_Range:
                        uoptMesOptions.CheckedIndex = 2;
                        // For Date_Range, MeasureLimit holds two date texts joined by a comma. The
                        // value is split at the first comma, so "A,B" gives "A" for the from date
                        // and "B" for the to date.
                        dtpFromDate.Value = Convert.ToDateTime(MesPara.MeasureLimit.Substring(0, MesPara.MeasureLimit.IndexOf(",")));
                        dtpToDate.Value = Convert.ToDateTime(MesPara.MeasureLimit.Substring(MesPara.MeasureLimit.IndexOf(",") + 1));
                        break;

                    case MesParaBusinessLogic.MeasurementLimits.From_Event:
                        uoptMesOptions.CheckedIndex = 3;
                        // The stored value is the EventID, which is the combo's value member, so
                        // assigning it selects the matching event row.
                        ucEvents.Value = Convert.ToInt32(MesPara.MeasureLimit);
                        break;
                }
                // Each column list follows the same pattern. All checks every item in the list.
                // Selected checks only the saved keys that exist in the list. Any other limit type
                // leaves every item unchecked.
                if (MesPara.StaticUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlStaticUSColumns.Items.Count; i++)
                    {
                        uvlStaticUSColumns.Items[i].CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
                else if (MesPara.StaticUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < MesPara.StaticUSColumnLimit.Count; i++)
                    {
                        // Exists skips saved keys that are not among this list's items instead of
                        // indexing with them.
                        if (uvlStaticUSColumns.Items.Exists(MesPara.StaticUSColumnLimit[i]) == true)
                        {
                            uvlStaticUSColumns.Items[uvlStaticUSColumns.Items.IndexOf(MesPara.StaticUSColumnLimit[i])].CheckState = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                }

                // Same restore rule for the static vibration columns.
                if (MesPara.StaticVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlStaticVibrationColumns.Items.Count; i++)
                    {
                        uvlStaticVibrationColumns.Items[i].CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
                else if (MesPara.StaticVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < MesPara.StaticVibrationColumnLimit.Count; i++)
                    {
                        if (uvlStaticVibrationColumns.Items.Exists(MesPara.StaticVibrationColumnLimit[i]) == true)
                        {
                            uvlStaticVibrationColumns.Items[uvlStaticVibrationColumns.Items.IndexOf(MesPara.StaticVibrationColumnLimit[i])].CheckState = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                }

                if (MesPara.StaticHumidityColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlStaticHumidityColumns.Items.Count; i++)
                    {
                        uvlStaticHumidityColumns.Items[i].CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
                else if (MesPara.StaticHumidityColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < MesPara.StaticHumidityColumnLimit.Count; i++)
                    {
                        if (uvlStaticHumidityColumns.Items.Exists(MesPara.StaticHumidityColumnLimit[i]) == true)
                        {
                            uvlStaticHumidityColumns.Items[uvlStaticHumidityColumns.Items.IndexOf(MesPara.StaticHumidityColumnLimit[i])].CheckState = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                }

                // Same restore rule for the RPM, MFL and temperature column lists in turn.
                if (MesPara.RPMColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlRPMColumns.Items.Count; i++)
                    {
                        uvlRPMColumns.Items[i].CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
                else if (MesPara.RPMColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < MesPara.RPMColumnLimit.Count; i++)
                    {
                        if (uvlRPMColumns.Items.Exists(MesPara.RPMColumnLimit[i]) == true)
                        {
                            uvlRPMColumns.Items[uvlRPMColumns.Items.IndexOf(MesPara.RPMColumnLimit[i])].CheckState = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                }

                if (MesPara.MFLColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlMFLColumns.Items.Count; i++)
                    {
                        uvlMFLColumns.Items[i].CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
                else if (MesPara.MFLColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < MesPara.MFLColumnLimit.Count; i++)
                    {
                        if (uvlMFLColumns.Items.Exists(MesPara.MFLColumnLimit[i]) == true)
                        {
                            uvlMFLColumns.Items[uvlMFLColumns.Items.IndexOf(MesPara.MFLColumnLimit[i])].CheckState = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                }

                if (MesPara.TemperatureColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlTemperatureColumns.Items.Count; i++)
                    {
                        uvlTemperatureColumns.Items[i].CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
                else if (MesPara.TemperatureColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < MesPara.TemperatureColumnLimit.Count; i++)
                    {
                        if (uvlTemperatureColumns.Items.Exists(MesPara.TemperatureColumnLimit[i]) == true)
                        {
                            uvlTemperatureColumns.Items[uvlTemperatureColumns.Items.IndexOf(MesPara.TemperatureColumnLimit[i])].CheckState = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                }

                // Same restore rule for the two dynamic column lists.
                if (MesPara.DynamicUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlDynamicUSColumns.Items.Count; i++)
                    {
                        uvlDynamicUSColumns.Items[i].CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
                else if (MesPara.DynamicUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < MesPara.DynamicUSColumnLimit.Count; i++)
                    {
                        if (uvlDynamicUSColumns.Items.Exists(MesPara.DynamicUSColumnLimit[i]) == true)
                        {
                            uvlDynamicUSColumns.Items[uvlDynamicUSColumns.Items.IndexOf(MesPara.DynamicUSColumnLimit[i])].CheckState = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                }

                if (MesPara.DynamicVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlDynamicVibrationColumns.Items.Count; i++)
                    {
                        uvlDynamicVibrationColumns.Items[i].CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
                else if (MesPara.DynamicVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < MesPara.DynamicVibrationColumnLimit.Count; i++)
                    {
                        if (uvlDynamicVibrationColumns.Items.Exists(MesPara.DynamicVibrationColumnLimit[i]) == true)
                        {
                            uvlDynamicVibrationColumns.Items[uvlDynamicVibrationColumns.Items.IndexOf(MesPara.DynamicVibrationColumnLimit[i])].CheckState = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                }

                // Sensor keys are SoftIDs. A saved SoftID whose sensor LoadInitialData did not
                // list is skipped, for example an extended sensor with neither dynamic flag set.
                if (MesPara.SensorLimitType == MesParaBusinessLogic.SensorLimits.All)
                {
                    for (int i = 0; i < uvlSensors.Items.Count; i++)
                    {
                        uvlSensors.Items[i].CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
                else if (MesPara.SensorLimitType == MesParaBusinessLogic.SensorLimits.Selected)
                {
                    for (int i = 0; i < MesPara.SensorLimit.Count; i++)
                    {
                        if (uvlSensors.Items.Exists(MesPara.SensorLimit[i]) == true)
                        {
                            uvlSensors.Items[uvlSensors.Items.IndexOf(MesPara.SensorLimit[i])].CheckState = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The order matters. The culture is set first, then the lists are filled, then the saved
        /// record is restored, and the licence-based hiding comes last so that it overrides the
        /// restored checks.
        /// </summary>
        private void frmMesParameter_Load(object sender, EventArgs e)
        {
            // Both date editors use BLShared.PCCulture before any restored date is assigned to
            // them.
            dtpFromDate.FormatProvider = BLShared.PCCulture;
            dtpToDate.FormatProvider = BLShared.PCCulture; 
            LoadInitialData();
            LoadParameterData();

            // Because this runs after LoadParameterData, these columns end up unchecked and hidden
            // even when the record saved them as checked or as All. Apply saves only checked
            // items, so these columns also drop out of the next save. Indexing by key requires
            // each key to exist among that list's items in InitializeComponent.
            if (!Base_Classes.License.LicenseLogic.p_DevelopmentLicence)
            {
                uvlStaticUSColumns.Items["ResonantFrequency"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlStaticUSColumns.Items["MixerFrequency"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlStaticUSColumns.Items["SensorLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlStaticUSColumns.Items["InstrumentLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlStaticUSColumns.Items["Sensitivity"].CheckState = System.Windows.Forms.CheckState.Unchecked;

                uvlStaticUSColumns.Items["ResonantFrequency"].Visible = false;
                uvlStaticUSColumns.Items["MixerFrequency"].Visible = false;
                uvlStaticUSColumns.Items["SensorLCDateTime"].Visible = false;
                uvlStaticUSColumns.Items["InstrumentLCDateTime"].Visible = false;
                uvlStaticUSColumns.Items["Sensitivity"].Visible = false;



                // The same five columns are unchecked and hidden in the dynamic ultrasound list.
                uvlDynamicUSColumns.Items["ResonantFrequency"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlDynamicUSColumns.Items["MixerFrequency"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlDynamicUSColumns.Items["SensorLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlDynamicUSColumns.Items["InstrumentLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlDynamicUSColumns.Items["Sensitivity"].CheckState = System.Windows.Forms.CheckState.Unchecked;

                uvlDynamicUSColumns.Items["ResonantFrequency"].Visible = false;
                uvlDynamicUSColumns.Items["MixerFrequency"].Visible = false;
                uvlDynamicUSColumns.Items["SensorLCDateTime"].Visible = false;
                uvlDynamicUSColumns.Items["InstrumentLCDateTime"].Visible = false;
                uvlDynamicUSColumns.Items["Sensitivity"].Visible = false;

                

                // The same five columns are unchecked and hidden in the static vibration list.
                uvlStaticVibrationColumns.Items["ResonantFrequency"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlStaticVibrationColumns.Items["MixerFrequency"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlStaticVibrationColumns.Items["SensorLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlStaticVibrationColumns.Items["InstrumentLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlStaticVibrationColumns.Items["Sensitivity"].CheckState = System.Windows.Forms.CheckState.Unchecked;

                uvlStaticVibrationColumns.Items["ResonantFrequency"].Visible = false;
                uvlStaticVibrationColumns.Items["MixerFrequency"].Visible = false;
                uvlStaticVibrationColumns.Items["SensorLCDateTime"].Visible = false;
                uvlStaticVibrationColumns.Items["InstrumentLCDateTime"].Visible = false;
                uvlStaticVibrationColumns.Items["Sensitivity"].Visible = false;

                // The same five columns are unchecked and hidden in the dynamic vibration list.
                uvlDynamicVibrationColumns.Items["ResonantFrequency"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlDynamicVibrationColumns.Items["MixerFrequency"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlDynamicVibrationColumns.Items["SensorLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlDynamicVibrationColumns.Items["InstrumentLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlDynamicVibrationColumns.Items["Sensitivity"].CheckState = System.Windows.Forms.CheckState.Unchecked;

                uvlDynamicVibrationColumns.Items["ResonantFrequency"].Visible = false;
                uvlDynamicVibrationColumns.Items["MixerFrequency"].Visible = false;
                uvlDynamicVibrationColumns.Items["SensorLCDateTime"].Visible = false;
                uvlDynamicVibrationColumns.Items["InstrumentLCDateTime"].Visible = false;
                uvlDynamicVibrationColumns.Items["Sensitivity"].Visible = false;



                // The humidity, temperature, RPM and MFL lists have no resonant frequency, mixer
                // frequency or sensitivity items, so only their two LC date-time columns are
                // hidden.
                uvlStaticHumidityColumns.Items["SensorLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlStaticHumidityColumns.Items["InstrumentLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;

                uvlStaticHumidityColumns.Items["SensorLCDateTime"].Visible = false;
                uvlStaticHumidityColumns.Items["InstrumentLCDateTime"].Visible = false;

                uvlTemperatureColumns.Items["SensorLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlTemperatureColumns.Items["InstrumentLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;

                uvlTemperatureColumns.Items["SensorLCDateTime"].Visible = false;
                uvlTemperatureColumns.Items["InstrumentLCDateTime"].Visible = false;

                uvlRPMColumns.Items["SensorLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlRPMColumns.Items["InstrumentLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;

                uvlRPMColumns.Items["SensorLCDateTime"].Visible = false;
                uvlRPMColumns.Items["InstrumentLCDateTime"].Visible = false;

                uvlMFLColumns.Items["SensorLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;
                uvlMFLColumns.Items["InstrumentLCDateTime"].CheckState = System.Windows.Forms.CheckState.Unchecked;

                uvlMFLColumns.Items["SensorLCDateTime"].Visible = false;
                uvlMFLColumns.Items["InstrumentLCDateTime"].Visible = false;
            }

        }

        #region Save
        /// <summary>
        /// Builds a fresh record from the current control state and saves it. No value is carried
        /// over from the loaded record, so any field not set here keeps the record's own default.
        /// </summary>
        private void Apply()
        {
            MeasurementParameter MesPara = new MeasurementParameter();
            switch (uoptMesOptions.CheckedIndex)
            {
                // When no option is checked (index -1), the record is saved as All, the same as
                // option 0.
                case -1:
                case 0:
                    MesPara.MeasureLimitType = MesParaBusinessLogic.MeasurementLimits.All;
                    break;

                case 1:
                    MesPara.MeasureLimitType = MesParaBusinessLogic.MeasurementLimits.Most_Recent;
                    // Saved as text; LoadParameterData converts it back with Convert.ToInt32.
                    MesPara.MeasureLimit = txtMostRecent.Value.ToString();
                    break;

                case 2:
                    MesPara.MeasureLimitType = MesParaBusinessLogic.MeasurementLimits.Date_Range;
                    // The comma between the two dates is the separator that LoadParameterData
                    // splits on.
                    MesPara.MeasureLimit = dtpFromDate.Value.ToString() + "," + dtpToDate.Value.ToString();
                    break;

                case 3:
                    // With no event selected, a message is shown and the method returns before
                    // anything is saved. The form stays open and CurrentStatus is unchanged.
                    if (ucEvents.Value == null)
                    {
                        MessageBox.Show(_ResManager.GetString("String1", BLShared.CurrentUICulture), _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else
                    {
                        MesPara.MeasureLimitType = MesParaBusinessLogic.MeasurementLimits.From_Event;
                        // Stores the EventID, the combo's value member, which LoadParameterData
                        // assigns back to ucEvents.Value.
                        MesPara.MeasureLimit = ucEvents.Value.ToString();
                    }
                    break;
            }

            // One key list for each of the eight column lists; each one is filled from its list's
            // checked items below.
            List<string> StaticUSColumnLimit = new List<string>();
            List<string> DynamicUSColumnLimit = new List<string>();
            List<string> StaticVibrationColumnLimit = new List<string>();
            List<string> DynamicVibrationColumnLimit = new List<string>();
            List<string> StaticHumidityColumnLimit = new List<string>();
            List<string> RPMColumnLimit = new List<string>();
            List<string> MFLColumnLimit = new List<string>();
            List<string> TemperatureColumnLimit = new List<string>();

            // Only the Checked state counts, and keys are added in list order. Hidden items are
            // included if they are checked.
            for (int i = 0; i < uvlStaticUSColumns.Items.Count; i++)
            {
                if (uvlStaticUSColumns.Items[i].CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    StaticUSColumnLimit.Add(uvlStaticUSColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlStaticVibrationColumns.Items.Count; i++)
            {
                if (uvlStaticVibrationColumns.Items[i].CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    StaticVibrationColumnLimit.Add(uvlStaticVibrationColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlStaticHumidityColumns.Items.Count; i++)
            {
                if (uvlStaticHumidityColumns.Items[i].CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    StaticHumidityColumnLimit.Add(uvlStaticHumidityColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlRPMColumns.Items.Count; i++)
            {
                if (uvlRPMColumns.Items[i].CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    RPMColumnLimit.Add(uvlRPMColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlMFLColumns.Items.Count; i++)
            {
                if (uvlMFLColumns.Items[i].CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    MFLColumnLimit.Add(uvlMFLColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlTemperatureColumns.Items.Count; i++)
            {
                if (uvlTemperatureColumns.Items[i].CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    TemperatureColumnLimit.Add(uvlTemperatureColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlDynamicUSColumns.Items.Count; i++)
            {
                if (uvlDynamicUSColumns.Items[i].CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    DynamicUSColumnLimit.Add(uvlDynamicUSColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlDynamicVibrationColumns.Items.Count; i++)
            {
                if (uvlDynamicVibrationColumns.Items[i].CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    DynamicVibrationColumnLimit.Add(uvlDynamicVibrationColumns.Items[i].Key);
                }
            }

            // An empty selection is saved as All with no key list. On reload, All checks every
            // item, so a list left with every box cleared comes back fully checked. For example, 0
            // of 20 checked is saved as All; 3 of 20 checked is saved as Selected with those 3
            // keys.
            if (StaticUSColumnLimit.Count > 0)
            {
                MesPara.StaticUSColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                MesPara.StaticUSColumnLimit = StaticUSColumnLimit;
            }
            else
            {
                MesPara.StaticUSColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            // The same empty-means-All rule applies to each remaining column list.
            if (StaticVibrationColumnLimit.Count > 0)
            {
                MesPara.StaticVibrationColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                MesPara.StaticVibrationColumnLimit = StaticVibrationColumnLimit;
            }
            else
            {
                MesPara.StaticVibrationColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (StaticHumidityColumnLimit.Count > 0)
            {
                MesPara.StaticHumidityColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                MesPara.StaticHumidityColumnLimit = StaticHumidityColumnLimit;
            }
            else
            {
                MesPara.StaticHumidityColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (RPMColumnLimit.Count > 0)
            {
                MesPara.RPMColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                MesPara.RPMColumnLimit = RPMColumnLimit;
            }
            else
            {
                MesPara.RPMColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (MFLColumnLimit.Count > 0)
            {
                MesPara.MFLColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                MesPara.MFLColumnLimit = MFLColumnLimit;
            }
            else
            {
                MesPara.MFLColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (TemperatureColumnLimit.Count > 0)
            {
                MesPara.TemperatureColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                MesPara.TemperatureColumnLimit = TemperatureColumnLimit;
            }
            else
            {
                MesPara.TemperatureColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            // The dynamic lists follow the same rule; their keys come from the separate dynamic
            // tab.
            if (DynamicUSColumnLimit.Count > 0)
            {
                MesPara.DynamicUSColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                MesPara.DynamicUSColumnLimit = DynamicUSColumnLimit;
            }
            else
            {
                MesPara.DynamicUSColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (DynamicVibrationColumnLimit.Count > 0)
            {
                MesPara.DynamicVibrationColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                MesPara.DynamicVibrationColumnLimit = DynamicVibrationColumnLimit;
            }
            else
            {
                MesPara.DynamicVibrationColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            #region Sensor Limit
            // The loop covers every sensor item, including those hidden by the static/dynamic
            // filter, so checks on the group not currently shown are still saved.
            List<string> SensorLimit = new List<string>();
            for (int i = 0; i < uvlSensors.Items.Count; i++)
            {
                if (uvlSensors.Items[i].CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    SensorLimit.Add(uvlSensors.Items[i].Key);
                }
            }
            // Both "none checked" and "every item checked" are saved as All. For example, with 6
            // listed sensors, checking 6 or 0 saves All, and checking 2 saves Selected with those
            // two SoftIDs.
            if (SensorLimit.Count > 0 && uvlSensors.Items.Count != SensorLimit.Count)
            {
                MesPara.SensorLimitType = MesParaBusinessLogic.SensorLimits.Selected;
                MesPara.SensorLimit = SensorLimit;
            }
            else
            {
                MesPara.SensorLimitType = MesParaBusinessLogic.SensorLimits.All;
            }
            #endregion

            // If the save returns false, the form stays open and CurrentStatus stays as it was.
            if (_ParaManager.SaveMeasurementParameter(MesPara))
            {
                _CurrentStatus = BLShared.UIStatus.Completted;
                Close();
            }
        }

        /// <summary>
        /// The Save button's only work is Apply, which decides whether the form closes.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                Apply();
            }
            catch (Exception Ex)
            {
                // Any failure, including one inside the save call, is rethrown as GARRALIAException
                // with the message and the names of this form and handler.
                throw new GARRALIAException(Ex.Message, "frmMesParameter", "cmdSave_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form receives Escape and Enter before
        /// the focused control does. Pressing Enter in any editor on the form runs Apply.
        /// </summary>
        private void frmMesParameter_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    Apply();
                }
            }
            catch (Exception Ex)
            {
                // Any failure from Close or Apply is rethrown in the same wrapped form as from the
                // Save button, naming this handler.
                throw new GARRALIAException(Ex.Message, "frmMesParameter", "frmMesParameter_KeyDown(object sender, KeyEventArgs e)");
            }
        }
        #endregion

        #region Show hide sensors

        /// <summary>
        /// Items tagged "Static" are shown only while radStatic is checked, and every other item
        /// only while radDynamic is checked. Only visibility changes; check states are kept, and
        /// Apply reads them from all items.
        /// </summary>
        private void ShowHideStaticDynamicSensors()
        {
            for (int i = 0; i < uvlSensors.Items.Count; i++)
            {
                if (uvlSensors.Items[i].Tag == "Static")
                {
                    if (radStatic.Checked == true)
                    {
                        uvlSensors.Items[i].Visible = true;
                    }
                    else
                    {
                        uvlSensors.Items[i].Visible = false;
                    }
                }
                else
                {
                    if (radDynamic.Checked == true)
                    {
                        uvlSensors.Items[i].Visible = true;
                    }
                    else
                    {
                        uvlSensors.Items[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the other button explicitly and reapplies the filter on both checking and
        /// unchecking. A switch can run the filter twice, and it ends with the final radio state.
        /// </summary>
        private void radStatic_CheckedChanged(object sender, EventArgs e)
        {
            if (radStatic.Checked == true)
            {
                radDynamic.Checked = false;
            }
            ShowHideStaticDynamicSensors();
        }

        /// <summary>
        /// Mirror of the static handler for the dynamic button.
        /// </summary>
        private void radDynamic_CheckedChanged(object sender, EventArgs e)
        {
            if (radDynamic.Checked == true)
            {
                radStatic.Checked = false;
            }
            ShowHideStaticDynamicSensors();
        }
         
        #endregion

        /// <summary>
        /// The six column buttons on this tab share one pattern. Checking one clears the other five
        /// and shows its own list. The unchecked button's own handler then fires and hides its
        /// list, so after a switch only the newly checked button's list is shown.
        /// </summary>
        private void radRPM_CheckedChanged(object sender, EventArgs e)
        {
            if (radRPM.Checked) 
            {
                radHumidity.Checked = false;
                radUS.Checked = false;
                radVibration.Checked = false;
                radMFL.Checked = false;
                radTemperature.Checked = false;
                uvlRPMColumns.Visible = true;
            }
            else
            {
                uvlRPMColumns.Visible = false;
            }
        }

        /// <summary>
        /// radUS is checked in InitializeComponent before this handler is attached, so the handler
        /// does not run for that initial state.
        /// </summary>
        private void radUS_CheckedChanged(object sender, EventArgs e)
        {
            if (radUS.Checked)
            {
                radRPM.Checked = false;
                radMFL.Checked = false;
                radTemperature.Checked = false;
                radHumidity.Checked = false;
                radVibration.Checked = false;
                uvlStaticUSColumns.Visible = true;
            }
            else
            {
                uvlStaticUSColumns.Visible = false;
            }
        }

        /// <summary>
        /// Same pattern for the static vibration list.
        /// </summary>
        private void radVibration_CheckedChanged(object sender, EventArgs e)
        {
            if (radVibration.Checked)
            {
                radRPM.Checked = false;
                radMFL.Checked = false;
                radTemperature.Checked = false;
                radHumidity.Checked = false;
                radUS.Checked = false;
                uvlStaticVibrationColumns.Visible = true;
            }
            else
            {
                uvlStaticVibrationColumns.Visible = false;
            }
        }

        /// <summary>
        /// The two dynamic buttons clear each other; each shows its list when checked and hides it
        /// when unchecked. radDynamicUS, like radUS, is checked before its handler is attached.
        /// </summary>
        private void radDynamicUS_CheckedChanged(object sender, EventArgs e)
        {
            if (radDynamicUS.Checked)
            {
                radDynamicVibration.Checked = false;
                uvlDynamicUSColumns.Visible = true;
            }
            else
            {
                uvlDynamicUSColumns.Visible = false;
            }
        }

        /// <summary>
        /// Mirror of the dynamic ultrasound handler for the dynamic vibration list.
        /// </summary>
        private void radDynamicVibration_CheckedChanged(object sender, EventArgs e)
        {
            if (radDynamicVibration.Checked)
            {
                radDynamicUS.Checked = false;
                uvlDynamicVibrationColumns.Visible = true;
            }
            else
            {
                uvlDynamicVibrationColumns.Visible = false;
            }
        }

        /// <summary>
        /// Same pattern for the humidity list.
        /// </summary>
        private void radHumidity_CheckedChanged(object sender, EventArgs e)
        {
            if (radHumidity.Checked)
            {
                radRPM.Checked = false;
                radMFL.Checked = false;
                radTemperature.Checked = false;
                radUS.Checked = false;
                radVibration.Checked = false;
                uvlStaticHumidityColumns.Visible = true;
            }
            else
            {
                uvlStaticHumidityColumns.Visible = false;
            }
        }

        /// <summary>
        /// Same pattern for the MFL list.
        /// </summary>
        private void radMFL_CheckedChanged(object sender, EventArgs e)
        {
            if (radMFL.Checked)
            {
                radRPM.Checked = false;
                radTemperature.Checked = false;
                radHumidity.Checked = false;
                radUS.Checked = false;
                radVibration.Checked = false;
                uvlMFLColumns.Visible = true;
            }
            else
            {
                uvlMFLColumns.Visible = false;
            }
        }

        /// <summary>
        /// Same pattern for the temperature list, the last of the six.
        /// </summary>
        private void radTemperature_CheckedChanged(object sender, EventArgs e)
        {
            if (radTemperature.Checked)
            {
                radRPM.Checked = false;
                radMFL.Checked = false;
                radHumidity.Checked = false;
                radUS.Checked = false;
                radVibration.Checked = false;
                uvlTemperatureColumns.Visible = true;
            }
            else
            {
                uvlTemperatureColumns.Visible = false;
            }
        }
    }
}
