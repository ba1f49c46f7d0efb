/*
 * Lets the user tick alarms in a keyword-filtered list and export their definitions as an XML
 * file, a text file, clipboard text or an on-screen report. Loading reads the alarm names and the
 * danger and warning colors, then fills the checked list; the OK button or the Enter key calls
 * ShowReport, which reads the Tags of the checked items, retrieves those alarms and turns each
 * into an AlarmList row with absolute, safe and relative level entries and attached nodes, all
 * with converted and formatted values. ShowReport then calls CreateAlarmList, which picks the
 * output from whichever option button is checked. The form's fields hold the shared state:
 * ShowReport clears and refills the row and level lists that CreateAlarmList reads, and it relies
 * on the color strings set during loading.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using RentaZo;
using RentaZo.Alarm;
using RentaZo.Base_Classes;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.Reports;
using RentaZo.SystemConfig;
using RentaZo.Sensor;
#endregion

namespace RentaZo.Listings
{
    /// <summary>
    /// Class to show alarm list
    /// </summary>
    public partial class frmAlarmList : Form
    {
        #region Class Objects

        // Resource Manager
        System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager(
            "RentaZo.Listings.ListingStrings", System.Reflection.Assembly.GetExecutingAssembly());
        // Class to manage alarm business logic
        Alarm.AlarmBusinessLogic _AlarmManager = new AlarmBusinessLogic();
        // Class to manage node business logic
        Node.NodeBusinessLogic _NodeManager = new NodeBusinessLogic();

        // List of alarms
        private List<AlarmBase> _AlarmList = new List<AlarmBase>();
        // List of alarms
        private List<AlarmList> Alarms = new List<AlarmList>();
        // List of alarm levels
        private List<AlarmLevels> Levels = new List<AlarmLevels>();
        // List of safety level alarms
        private List<AlarmLevels> SafeLevels = new List<AlarmLevels>();
        // List of relative level alarms
        private List<AlarmLevels> RelativeLevels = new List<AlarmLevels>();
        // List of Logos  
        private List<LogoList> LogoList = new List<LogoList>();
        // List of attached nodes
        private List<AttachedNodes> AttachedNodes = new List<AttachedNodes>();

        // Color of danger alarm
        private string DangerColor = String.Empty;
        // Color of warning alarm
        private string WarningColor = String.Empty;
        // Color of normal alarm
        private string NormalColor = String.Empty;
        #endregion

        #region Form Events

        /// <summary>
        /// Constructor
        /// </summary>
        public frmAlarmList()
        {
            // Builds the controls, resources and event wiring declared in the designer part. No
            // alarm data is read here; the list stays empty until frmAlarmList_Load retrieves the
            // alarm names and fills it.
            InitializeComponent();
        }

        /// <summary>
        /// Generate the report for listing
        /// </summary>
        private void ShowReport()
        {
            // The catch block below only restores the cursor and rethrows, so any failure in
            // retrieval, formatting or export still reaches the caller as the original exception.
            try
            {
                // ShowReport is the first half of every export. It turns the checked alarms into
                // AlarmList rows and the flat lists Levels, SafeLevels, RelativeLevels and
                // AttachedNodes, then hands over to CreateAlarmList, which reads those same fields
                // to produce the chosen output. The wait cursor stays on through that export as
                // well.
                this.Cursor = Cursors.WaitCursor;

                // Clearing all five field lists first makes each run start from nothing. Every
                // list below is only appended to, so without this a second export from the same
                // open form would repeat the rows and levels of the previous one.
                this.Alarms.Clear();
                Levels.Clear();
                SafeLevels.Clear();
                RelativeLevels.Clear();
                this.AttachedNodes.Clear();

                // The Tag of each list item holds the alarm ID as a string, set by fillAlarmList.
                // Only items that are both checked and currently shown are collected, so alarms
                // hidden by the filter text are never exported, however they were checked before.
                List<string> selectedAlarmIDs = new List<string>();
                for (int i = 0; i < lstAlarms.Items.Count; i++)
                {
                    if (lstAlarms.Items[i].Checked == true)
                    {
                        // Tag is read with ToString, so it must be non-null; fillAlarmList sets it
                        // on every item it adds.
                        selectedAlarmIDs.Add(lstAlarms.Items[i].Tag.ToString());
                    }
                }

                // With nothing checked the user gets a message box built from resource strings,
                // and the method returns before any retrieval or export takes place.
                if (selectedAlarmIDs.Count == 0)
                {
                    MessageBox.Show(_ResManager.GetString("String1",
                        BLShared.CurrentUICulture), _ResManager.GetString("String2",
                        BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                // This local list of domain alarms hides the field of the same name inside the
                // method; the field of AlarmList rows is reached only as this.Alarms.
                // RetrieveAlarms receives all IDs in one call, and the loop below visits the
                // results in the order they are returned.
                List<Alarm.Alarm> Alarms = _AlarmManager.RetrieveAlarms(selectedAlarmIDs.ToArray());

                for (int i = 0; i < Alarms.Count; i++)
                {
                    // One AlarmList row per retrieved alarm. HeaderID is the alarm ID as a string
                    // and is copied into every level entry and attached node built for this alarm,
                    // which is what ties the flat lists given to the report back to their row.
                    AlarmList Alarm = new AlarmList();
                    Alarm.HeaderID = Alarms[i].AlarmID.ToString();
                    Alarm.AlarmName = Alarms[i].AlarmName;
                    // A new SensorBusinessLogic is created on each pass. The sensor group read
                    // through it decides the compare-with label, the unit and which conversion
                    // applies to every threshold, limit and reference value below.
                    SensorBusinessLogic _SensorManager = new SensorBusinessLogic();

                    // SensorGroupID is converted to int for the lookup, and SensorGroupType of the
                    // returned group is read straight afterwards, so the lookup has to return a
                    // group for every alarm sensor.
                    SensorGroup _SensorGroup = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(Alarms[i].AlarmSensor.SensorGroupID));

                    // Compare With
                    if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                    {
                        // CompareWith is chosen by the pair of group type and trigger field.
                        // Inside one of the six known groups, a trigger field not matched by its
                        // inner chain leaves CompareWith unset; only groups outside those six
                        // reach the final else, which uses the trigger field's enum name.
                        if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String75", BLShared.CurrentUICulture);
                        }
                        else if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String76", BLShared.CurrentUICulture);
                        }
                    }
                    else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        // Four accelerometer fields each get their own label; the resource keys
                        // are not in numeric order, so each key has to be checked against its
                        // field when the labels are edited.
                        if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String77", BLShared.CurrentUICulture);
                        }
                        else if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String81", BLShared.CurrentUICulture);
                        }
                        else if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String82", BLShared.CurrentUICulture);
                        }
                        else if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String78", BLShared.CurrentUICulture);
                        }
                    }
                    else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                    {
                        // Ultrasound groups map each of their four trigger fields to its own
                        // resource label.
                        if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.USRMS)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String83", BLShared.CurrentUICulture);
                        }
                        else if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String84", BLShared.CurrentUICulture);
                        }
                        else if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.USPeak)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String85", BLShared.CurrentUICulture);
                        }
                        else if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String86", BLShared.CurrentUICulture);
                        }
                    }
                    else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        // Temperature, RPM and mass flow groups each know a single trigger field;
                        // a different field on those groups leaves CompareWith unset instead of
                        // falling to the enum name.
                        if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Temperature)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String87", BLShared.CurrentUICulture);
                        }
                    }
                    else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM)
                    {
                        if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RPM)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String88", BLShared.CurrentUICulture);
                        }
                    }
                    else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow)
                    {
                        if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.MFL)
                        {
                            Alarm.CompareWith = _ResManager.GetString("String89", BLShared.CurrentUICulture);
                        }
                    }
                    else
                    {
                        // Example: a group type outside the six above whose trigger field is RPM
                        // gives CompareWith "RPM", the enum member's name, untranslated.
                        Alarm.CompareWith = Alarms[i].TriggerField.ToString();
                    }

                    // SensorName joins the group and sensor names with a slash, so group "G1" and
                    // sensor "S2" give "G1/S2".
                    Alarm.SensorName = _SensorGroup.SensorGroupName + "/" + Alarms[i].AlarmSensor.SensorName;

                    // The unit chain is separate from the compare-with chain and tests the groups
                    // in a different order. Temperature, acceleration and velocity units come from
                    // static SensorBusinessLogic methods, while every group not named here uses
                    // its stored SensorGroupUnit as it stands.
                    if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                    {
                        Alarm.Unit = SensorBusinessLogic.TemperatureMeasureUnit();
                    }
                    else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) // Velocity-G
                    {
                        // Only RMS and peak acceleration get the acceleration unit and only RMS
                        // speed the velocity unit; crest factor matches neither test, so its Unit
                        // stays unset.
                        if (
                            (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) ||
                            (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                            )
                            Alarm.Unit = SensorBusinessLogic.AccelerationMeasureUnit();
                        else if (
                            (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                            )
                            Alarm.Unit = SensorBusinessLogic.VelocityMeasureUnit();
                    }
                    else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature) // Relative Humidity
                    {
                        if (Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity)
                        {
                            // For relative humidity the unit is the part of SensorGroupUnit before
                            // the first hyphen, so "A-B" yields "A". IndexOf returns -1 when there
                            // is no hyphen and Substring(0, -1) then throws
                            // ArgumentOutOfRangeException, so the stored unit of a humidity group
                            // must contain one.
                            Alarm.Unit = _SensorGroup.SensorGroupUnit.Substring(0, _SensorGroup.SensorGroupUnit.IndexOf("-"));
                        }
                        else
                        {
                            // Any other field of the humidity group, the dry field included, is
                            // shown with the temperature unit.
                            Alarm.Unit = SensorBusinessLogic.TemperatureMeasureUnit();
                        }
                    }
                    else
                    {
                        Alarm.Unit = _SensorGroup.SensorGroupUnit;
                    }

                    // The row is added now, while its level and node lists are assigned later in
                    // this pass; the list holds a reference to the row, so those later assignments
                    // still appear in it.
                    this.Alarms.Add(Alarm);

                    // These per-alarm lists become the row's own collections, read by the text and
                    // clipboard outputs and by XML serialization. The same entry objects are also
                    // appended to the flat field lists that feed the report's subreports.
                    List<AlarmLevels> absoluteLevels = new List<AlarmLevels>();
                    List<AlarmLevels> safeLevels = new List<AlarmLevels>();
                    List<AlarmLevels> relativeLevels = new List<AlarmLevels>();
                    List<AttachedNodes> attachedNodes = new List<AttachedNodes>();

                    // Absolute levels
                    if (Alarms[i].AbsoluteModeAlarm != null)
                    {
                        // Absolute levels are three optional thresholds: alert, warning and
                        // danger. Each one present yields one entry whose range runs from its own
                        // threshold to the next higher level that exists, or to +∞ when none
                        // follows.
                        if (Alarms[i].AbsoluteModeAlarm.AbsoluteAlertLevel != null)
                        {
                            AlarmLevels Level = new AlarmLevels();
                            Level.HeaderID = Alarms[i].AlarmID.ToString();
                            // DetailID comes from the level's own ID here, whereas safe and
                            // relative entries reuse the ID of their mode.
                            Level.DetailID = Convert.ToInt32(Alarms[i].AbsoluteModeAlarm.AbsoluteAlertLevel.AbsoluteLevelID);
                            Level.AlarmLevel = Alarms[i].AbsoluteModeAlarm.AbsoluteAlertLevel.AbsoluteAlarmLevel.LevelName;
                            Level.AlarmColor = Alarms[i].AbsoluteModeAlarm.AbsoluteAlertLevel.AbsoluteAlarmLevel.LevelColor.ColorName;
                            Level.ValidOn = Alarms[i].AbsoluteModeAlarm.AbsoluteAlertLevel.ValidOn.ToString();
                            // Unit is copied from the row, so every entry of the alarm shows the
                            // unit chosen above.
                            Level.Unit = Alarm.Unit;

                            double? Alert = null;
                            Alert = Alarms[i].AbsoluteModeAlarm.AbsoluteAlertLevel.ThresholdValue;
                            // The stored threshold goes through the MeasurementBusinessLogic
                            // converter that matches the field: temperature for temperature groups
                            // and the dry field, acceleration for RMS and peak acceleration,
                            // velocity for RMS speed. Every other case keeps the stored value.
                            // This five-way chain is repeated for every threshold, limit and
                            // reference value below, so a change to it must be made in each copy.
                            if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                            {
                                Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry) // Tempreture
                            {
                                Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) // Acceleration
                            {
                                Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration) // Peak Acceleration
                            {
                                Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed) // Velocity
                            {
                                Alert = MeasurementBusinessLogic.ConvertVelocityValue(Alert.Value, false);
                            }

                            // The opening "]" marks an open lower bound. Math.Round to two
                            // decimals rounds a midpoint to the even digit by default, and
                            // BLShared.CurrentCulture picks the decimal separator. Example:
                            // 12.3456 becomes "]12.35", or "]12,35" under a culture that uses a
                            // comma.
                            string ValueRange = "]" + Math.Round(Alert.Value, 2).ToString(BLShared.CurrentCulture);

                            // The upper bound is the next level up: warning if present, otherwise
                            // danger, otherwise +∞. Example: alert 10 with warning 20 gives "]10 ;
                            // 20]"; alert 10 with only danger 30 gives "]10 ; 30]"; alert 10 alone
                            // gives "]10 ; +∞[".
                            if (Alarms[i].AbsoluteModeAlarm.AbsoluteWarningLevel != null)
                            {
                                // Alert is reused for the upper bound only after the lower bound
                                // has been written into ValueRange, so overwriting it does not
                                // change the text already built.
                                Alert = Alarms[i].AbsoluteModeAlarm.AbsoluteWarningLevel.ThresholdValue;
                                if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                            {
                                Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry) // Tempreture
                            {
                                Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) // Acceleration
                            {
                                Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration) // Peak Acceleration
                            {
                                Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed) // Velocity
                            {
                                Alert = MeasurementBusinessLogic.ConvertVelocityValue(Alert.Value, false);
                            }
                                
                                // The upper bound is closed with "]", so a value equal to the next
                                // threshold falls inside this range in the printed notation.
                                ValueRange = ValueRange + " ; " +
                                    Math.Round(Alert.Value, 2).ToString(BLShared.CurrentCulture) + "]";
                            }
                            else if (Alarms[i].AbsoluteModeAlarm.AbsoluteDangerLevel != null)
                            {
                                // Reached only when no warning level exists, so the alert range
                                // closes at the danger threshold instead.
                                Alert = Alarms[i].AbsoluteModeAlarm.AbsoluteDangerLevel.ThresholdValue;
                                if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                                {
                            Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                        }
                        else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                            Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry) // Tempreture
                        {
                            Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                        }
                        else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                            Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) // Acceleration
                        {
                            Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                        }
                        else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                            Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration) // Peak Acceleration
                        {
                            Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                        }
                        else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                            Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed) // Velocity
                        {
                            Alert = MeasurementBusinessLogic.ConvertVelocityValue(Alert.Value, false);
                        }
                        
                                ValueRange = ValueRange + " ; " +
                                    Math.Round(Alert.Value, 2).ToString(BLShared.CurrentCulture) + "]";
                            }
                            else
                            {
                                // No higher level is configured, so the range is left open upward.
                                ValueRange += " ; +∞[";
                            }

                            Level.ValueRange = ValueRange;

                            // The entry goes both to the flat Levels list for the report and to
                            // absoluteLevels for the row; both lists hold the same object.
                            this.Levels.Add(Level);
                            absoluteLevels.Add(Level);
                        }

                        // Warning level
                        if (Alarms[i].AbsoluteModeAlarm.AbsoluteWarningLevel != null)
                        {
                            // The warning entry is built the same way, with the danger threshold
                            // as its only possible upper bound. Example: warning 20 with danger 30
                            // gives "]20 ; 30]"; without a danger level it reads "]20 ; +∞[".
                            AlarmLevels Level = new AlarmLevels();
                            Level.HeaderID = Alarms[i].AlarmID.ToString();
                            Level.DetailID = Convert.ToInt32(Alarms[i].AbsoluteModeAlarm.AbsoluteWarningLevel.AbsoluteLevelID);
                            Level.AlarmLevel = Alarms[i].AbsoluteModeAlarm.AbsoluteWarningLevel.AbsoluteAlarmLevel.LevelName;
                            Level.AlarmColor = Alarms[i].AbsoluteModeAlarm.AbsoluteWarningLevel.AbsoluteAlarmLevel.LevelColor.ColorName;
                            Level.ValidOn = Alarms[i].AbsoluteModeAlarm.AbsoluteWarningLevel.ValidOn.ToString();

                            Level.Unit = Alarm.Unit;

                            double? Alert = null;
                            Alert = Alarms[i].AbsoluteModeAlarm.AbsoluteWarningLevel.ThresholdValue;
                            if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                            {
                                Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry) // Tempreture
                            {
                                Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) // Acceleration
                            {
                                Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration) // Peak Acceleration
                            {
                                Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed) // Velocity
                            {
                                Alert = MeasurementBusinessLogic.ConvertVelocityValue(Alert.Value, false);
                            }
                            

                            // The lower bound is fixed in the text before Alert is reused for the
                            // danger threshold.
                            string ValueRange = "]" + Math.Round(Alert.Value, 2).ToString(BLShared.CurrentCulture);

                            if (Alarms[i].AbsoluteModeAlarm.AbsoluteDangerLevel != null)
                            {
                                Alert = Alarms[i].AbsoluteModeAlarm.AbsoluteDangerLevel.ThresholdValue;
                                if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                                {
                                Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry) // Tempreture
                            {
                                Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) // Acceleration
                            {
                                Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration) // Peak Acceleration
                            {
                                Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed) // Velocity
                            {
                                Alert = MeasurementBusinessLogic.ConvertVelocityValue(Alert.Value, false);
                            }

                            ValueRange = ValueRange + " ; " +
                                    Math.Round(Alert.Value, 2).ToString(BLShared.CurrentCulture) + "]";
                            }
                            else
                            {
                                ValueRange += " ; +∞[";
                            }

                            Level.ValueRange = ValueRange;

                            this.Levels.Add(Level);
                            absoluteLevels.Add(Level);
                        }

                        // Danger level
                        if (Alarms[i].AbsoluteModeAlarm.AbsoluteDangerLevel != null)
                        {
                            // Danger is the top level, so its range always ends at +∞; a threshold
                            // of 30 gives "]30 ; +∞[".
                            AlarmLevels Level = new AlarmLevels();
                            Level.HeaderID = Alarms[i].AlarmID.ToString();
                            Level.DetailID = Convert.ToInt32(Alarms[i].AbsoluteModeAlarm.AbsoluteDangerLevel.AbsoluteLevelID);
                            Level.AlarmLevel = Alarms[i].AbsoluteModeAlarm.AbsoluteDangerLevel.AbsoluteAlarmLevel.LevelName;
                            Level.AlarmColor = Alarms[i].AbsoluteModeAlarm.AbsoluteDangerLevel.AbsoluteAlarmLevel.LevelColor.ColorName;
                            Level.ValidOn = Alarms[i].AbsoluteModeAlarm.AbsoluteDangerLevel.ValidOn.ToString();
                            Level.Unit = Alarm.Unit;

                            double? Alert = null;
                            Alert = Alarms[i].AbsoluteModeAlarm.AbsoluteDangerLevel.ThresholdValue;
                            if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                            {
                                Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry) // Tempreture
                            {
                                Alert = MeasurementBusinessLogic.ConvertTemperatureValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) // Acceleration
                            {
                                Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration) // Peak Acceleration
                            {
                                Alert = MeasurementBusinessLogic.ConvertAccelerationValue(Alert.Value, false);
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed) // Velocity
                            {
                                Alert = MeasurementBusinessLogic.ConvertVelocityValue(Alert.Value, false);
                            }
                            

                            Level.ValueRange = "]" + Math.Round(Alert.Value, 2).ToString(BLShared.CurrentCulture) + " ; +∞[";

                            this.Levels.Add(Level);
                            absoluteLevels.Add(Level);
                        }
                    }
                    // Assigned on every pass, also when AbsoluteModeAlarm is null, so each row has
                    // a list, empty in that case; the text and clipboard code read Count on it
                    // without a null test.
                    Alarm.AbsoluteLevels = absoluteLevels;

                    // Safe Levels
                    if (Alarms[i].SafeModeAlarm != null)
                    {
                        // A safe-mode alarm yields exactly two entries sharing SafeModeID as
                        // DetailID: the normal band inside the limits, colored with NormalColor,
                        // and the danger band outside them, colored with DangerColor. Both colors
                        // are set in frmAlarmList_Load, so they are still empty strings if this
                        // runs before the form has loaded.
                        AlarmLevels SafeArea = new AlarmLevels();
                        SafeArea.HeaderID = Alarms[i].AlarmID.ToString();
                        SafeArea.DetailID = Convert.ToInt32(Alarms[i].SafeModeAlarm.SafeModeID);
                        SafeArea.AlarmLevel = _ResManager.GetString("String3", BLShared.CurrentUICulture);
                        SafeArea.AlarmColor = NormalColor;
                        SafeArea.Unit = Alarm.Unit;

                        string Open = string.Empty;
                        string Terminator = string.Empty;

                        // The include flags only choose which resource texts go into AlarmText;
                        // they do not change the brackets written into ValueRange below.
                        if (Alarms[i].SafeModeAlarm.IncludeLowerLimit)
                        {
                            Open = _ResManager.GetString("String4", BLShared.CurrentUICulture);
                        }
                        else
                        {
                            Open = _ResManager.GetString("String5", BLShared.CurrentUICulture);
                        }

                        if (Alarms[i].SafeModeAlarm.IncludeUpperLimit)
                        {
                            Terminator = _ResManager.GetString("String6", BLShared.CurrentUICulture);
                        }
                        else
                        {
                            Terminator = _ResManager.GetString("String7", BLShared.CurrentUICulture);
                        }

                        // The normal band joins the two texts with " - " and the danger band below
                        // with a single space; the text output prints the first safe entry's
                        // AlarmText, this " - " form, as its section heading.
                        SafeArea.AlarmText = Open + " - " + Terminator;

                        double? TempLower = null;
                        double? TempHigher = null;
                        // Both limits pass through the same field-based conversion chain as the
                        // absolute thresholds, each converted on its own.
                        TempLower = Alarms[i].SafeModeAlarm.RealLowerLimt;
                        TempHigher = Alarms[i].SafeModeAlarm.RealUpperLimit;
                        if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                        {
                            TempLower = MeasurementBusinessLogic.ConvertTemperatureValue(TempLower.Value, false);
                            TempHigher = MeasurementBusinessLogic.ConvertTemperatureValue(TempHigher.Value, false);
                        }
                        else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                            Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry) // Tempreture
                        {
                            TempLower = MeasurementBusinessLogic.ConvertTemperatureValue(TempLower.Value, false);
                            TempHigher = MeasurementBusinessLogic.ConvertTemperatureValue(TempHigher.Value, false);
                        }
                        else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                            Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) // Acceleration
                        {
                            TempLower = MeasurementBusinessLogic.ConvertAccelerationValue(TempLower.Value, false);
                            TempHigher = MeasurementBusinessLogic.ConvertAccelerationValue(TempHigher.Value, false);
                        }
                        else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                            Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration) // Peak Acceleration
                        {
                            TempLower = MeasurementBusinessLogic.ConvertAccelerationValue(TempLower.Value, false);
                            TempHigher = MeasurementBusinessLogic.ConvertAccelerationValue(TempHigher.Value, false);
                        }
                        else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                            Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed) // Velocity
                        {
                            TempLower = MeasurementBusinessLogic.ConvertVelocityValue(TempLower.Value, false);
                            TempHigher = MeasurementBusinessLogic.ConvertVelocityValue(TempHigher.Value, false);
                        }

                        // Example: limits 5 and 15 give the normal range "[5 ; 15]", closed on
                        // both sides whatever the include flags say.
                        SafeArea.ValueRange = "[" + Math.Round(TempLower.Value, 2).ToString(BLShared.CurrentCulture) + " ; " +
                            Math.Round(TempHigher.Value, 2).ToString(BLShared.CurrentCulture) + "]";

                        this.SafeLevels.Add(SafeArea);
                        safeLevels.Add(SafeArea);

                        AlarmLevels SafeLevel = new AlarmLevels();
                        SafeLevel.HeaderID = Alarms[i].AlarmID.ToString();
                        SafeLevel.DetailID = Convert.ToInt32(Alarms[i].SafeModeAlarm.SafeModeID);
                        SafeLevel.AlarmLevel = _ResManager.GetString("String8", BLShared.CurrentUICulture);
                        SafeLevel.AlarmColor = DangerColor;
                        SafeLevel.Unit = Alarm.Unit;
                        SafeLevel.AlarmText = Open + " " + Terminator;

                        // For the same limits 5 and 15 the danger range reads "]-∞ ; 5[&]15 ;
                        // +∞[", two open intervals joined by "&".
                        SafeLevel.ValueRange = "]-∞ ; " + Math.Round(TempLower.Value, 2).ToString(BLShared.CurrentCulture) + "[&]" +
                            Math.Round(TempHigher.Value, 2).ToString(BLShared.CurrentCulture) + " ; +∞[";
                        // Normal band first, then danger band, in both the flat list and the row's
                        // list.
                        this.SafeLevels.Add(SafeLevel);
                        safeLevels.Add(SafeLevel);
                    }
                    // Assigned on every pass, so a row without a safe mode gets an empty list.
                    Alarm.SafeLevels = safeLevels;

                    // Levels
                    if (Alarms[i].RelativeModeAlarm != null)
                    {
                        // Each relative level produces two entries, a warning one from
                        // WarningDifference and a danger one from DangerDifference, so n levels
                        // give 2n entries. All of them share RelativeModeID as DetailID and carry
                        // the same mode, path, reference value and date.
                        for (int j = 0; j < Alarms[i].RelativeModeAlarm.RelativeLevels.Count; j++)
                        {
                            // Relative levels
                            AlarmLevels Level = new AlarmLevels();
                            Level.HeaderID = Alarms[i].AlarmID.ToString();
                            Level.DetailID = Convert.ToInt32(Alarms[i].RelativeModeAlarm.RelativeModeID);

                            // Only the reference-value mode fills the reference path, value and
                            // measurement date; the last-value and starting-value modes leave
                            // those unset, and any other mode leaves RelativeMode unset as well.
                            if (Alarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
                            {
                                Level.RelativeMode = _ResManager.GetString("String9", BLShared.CurrentUICulture);
                                // Reference.NodeID.Value throws InvalidOperationException when the
                                // node ID is null, so reference-value mode needs a reference node;
                                // MeasurementID is read the same way below.
                                Level.ReferenceNodePath = _NodeManager.RetrieveNodeFullPath(Alarms[i].RelativeModeAlarm.Reference.NodeID.Value);

                                double? TempValue = null;
                                TempValue = Alarms[i].RelativeModeAlarm.Reference.ReferenceValue;
                                if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                                {
                                    TempValue = MeasurementBusinessLogic.ConvertTemperatureValue(TempValue.Value, false);
                                }
                                else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                                    Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry) // Tempreture
                                {
                                    TempValue = MeasurementBusinessLogic.ConvertTemperatureValue(TempValue.Value, false);
                                }
                                else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                    Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) // Acceleration
                                {
                                    TempValue = MeasurementBusinessLogic.ConvertAccelerationValue(TempValue.Value, false);
                                }
                                else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                    Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration) // Peak Acceleration
                                {
                                    TempValue = MeasurementBusinessLogic.ConvertAccelerationValue(TempValue.Value, false);
                                }
                                else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                    Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed) // Velocity
                                {
                                    TempValue = MeasurementBusinessLogic.ConvertVelocityValue(TempValue.Value, false);
                                }
                                

                                // The reference value is converted like the absolute thresholds,
                                // then rounded to two decimals and formatted in
                                // BLShared.CurrentCulture.
                                Level.ReferenceValue = Math.Round(TempValue.Value, 2).ToString(BLShared.CurrentCulture);

                                int? ReferenceNodeID = Alarms[i].RelativeModeAlarm.Reference.NodeID;
                                // A MeasurementBusinessLogic is built for the reference node, and
                                // the date and time of the reference measurement is formatted with
                                // "g", the short date plus short time pattern of
                                // BLShared.CurrentCulture.
                                MeasurementBusinessLogic _MeasurementManager = new MeasurementBusinessLogic(ReferenceNodeID.Value);
                                Level.ReferenceMesureDate = String.Format(BLShared.CurrentCulture, "{0:g}",
                                    _MeasurementManager.RetrieveMeasurementDateTime(Alarms[i].RelativeModeAlarm.Reference.MeasurementID.Value));
                            }
                            else if (Alarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.LastValue)
                            {
                                Level.RelativeMode = _ResManager.GetString("String10", BLShared.CurrentUICulture);
                            }
                            else if (Alarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
                            {
                                Level.RelativeMode = _ResManager.GetString("String74", BLShared.CurrentUICulture);
                            }

                            // AlarmLevel is the level type's enum name followed by a resource
                            // suffix; this suffix is looked up with BLShared.CurrentCulture,
                            // whereas the mode labels above use CurrentUICulture.
                            Level.AlarmLevel = Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType.ToString() + _ResManager.GetString("String11", BLShared.CurrentCulture);
                            // The warning entry takes the warning color read from the stored level
                            // definition during loading.
                            Level.AlarmColor = WarningColor;

                            // Differences for temperature, the Dry field of humidity groups and
                            // RMS or peak acceleration are converted and rounded to two decimals.
                            // Every other case falls to the last branch and prints the stored
                            // difference unrounded. GrowingUp prefixes "+" and any other level type
                            // "-", so a stored 10 prints "+10" or "-10". WarningDifference.Value
                            // throws InvalidOperationException if the difference is null.
                            if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                            {
                                if (Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    Level.ValueRange = "+" + Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    Level.ValueRange = "-" + Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                                    Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry) // Tempreture
                            {
                                if (Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    Level.ValueRange = "+" + Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    Level.ValueRange = "-" + Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) // Acceleration
                            {
                                if (Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    Level.ValueRange = "+" + Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    Level.ValueRange = "-" + Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration) // Peak Acc
                            {
                                if (Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    Level.ValueRange = "+" + Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    Level.ValueRange = "-" + Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                            }
                            else
                            {
                                if (Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    Level.ValueRange = "+" + Alarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference.Value.ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    Level.ValueRange = "-" + Alarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference.Value.ToString(BLShared.CurrentCulture);
                                }
                            }
                            // After the sign and number, mass flow, RPM and temperature groups get
                            // " %" appended; a converted and rounded 7.5 on a growing-up level
                            // reads "+7.5 %". The difference converters used here are the
                            // percentage variants, not the value converters used for absolute
                            // thresholds.
                            if (
                                _SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow ||
                                _SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM ||
                                _SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture
                                )
                            {
                                Level.ValueRange = Level.ValueRange + " %";
                            }

                            // Unit is attached even when the range already ends in " %"; the
                            // outputs print both side by side.
                            Level.Unit = Alarm.Unit;

                            // The warning entry is added before its danger twin, so in each list a
                            // level's warning row directly precedes its danger row.
                            this.RelativeLevels.Add(Level);
                            relativeLevels.Add(Level);

                            // The danger twin repeats the mode, path, value and date lookups, so
                            // reference-value mode reads the node path and measurement date twice
                            // for every level.
                            AlarmLevels RelativeLevel = new AlarmLevels();
                            RelativeLevel.HeaderID = Alarms[i].AlarmID.ToString();
                            RelativeLevel.DetailID = Convert.ToInt32(Alarms[i].RelativeModeAlarm.RelativeModeID);

                            if (Alarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
                            {
                                RelativeLevel.RelativeMode = _ResManager.GetString("String9", BLShared.CurrentUICulture);
                                RelativeLevel.ReferenceNodePath = _NodeManager.RetrieveNodeFullPath(Alarms[i].RelativeModeAlarm.Reference.NodeID.Value);

                                double? TempValue = null;
                                TempValue = Alarms[i].RelativeModeAlarm.Reference.ReferenceValue;
                                if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                                {
                                    TempValue = MeasurementBusinessLogic.ConvertTemperatureValue(TempValue.Value, false);
                                }
                                else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                                    Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry) // Tempreture
                                {
                                    TempValue = MeasurementBusinessLogic.ConvertTemperatureValue(TempValue.Value, false);
                                }
                                else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                    Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) // Acceleration
                                {
                                    TempValue = MeasurementBusinessLogic.ConvertAccelerationValue(TempValue.Value, false);
                                }
                                else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                    Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration) // Peak Acceleration
                                {
                                    TempValue = MeasurementBusinessLogic.ConvertAccelerationValue(TempValue.Value, false);
                                }
                                else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                    Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed) // Velocity
                                {
                                    TempValue = MeasurementBusinessLogic.ConvertVelocityValue(TempValue.Value, false);
                                }
                                

                                RelativeLevel.ReferenceValue = Math.Round(TempValue.Value, 2).ToString(BLShared.CurrentCulture);

                                MeasurementBusinessLogic _MeasurementManager = new MeasurementBusinessLogic(Alarms[i].RelativeModeAlarm.Reference.NodeID.Value);
                                RelativeLevel.ReferenceMesureDate = String.Format(BLShared.CurrentCulture, "{0:g}",
                                    _MeasurementManager.RetrieveMeasurementDateTime(Alarms[i].RelativeModeAlarm.Reference.MeasurementID.Value));
                            }
                            else if (Alarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.LastValue)
                            {
                                RelativeLevel.RelativeMode = _ResManager.GetString("String10", BLShared.CurrentUICulture);
                            }
                            else if (Alarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
                            {
                                RelativeLevel.RelativeMode = _ResManager.GetString("String74", BLShared.CurrentUICulture);
                            }

                            // Same enum name as the warning entry, with the danger suffix, and
                            // DangerColor instead of WarningColor.
                            RelativeLevel.AlarmLevel = Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType.ToString() + _ResManager.GetString("String12", BLShared.CurrentCulture);
                            RelativeLevel.AlarmColor = DangerColor;

                            // Same branches as the warning entry, applied to DangerDifference; its
                            // .Value throws InvalidOperationException when that difference is
                            // null.
                            if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) // Tempreture
                            {
                                if (Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    RelativeLevel.ValueRange = "+" + Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    RelativeLevel.ValueRange = "-" + Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                                    Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry) // Tempreture
                            {
                                if (Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    RelativeLevel.ValueRange = "+" + Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    RelativeLevel.ValueRange = "-" + Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration) // Acceleration
                            {
                                if (Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    RelativeLevel.ValueRange = "+" + Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    RelativeLevel.ValueRange = "-" + Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                            }
                            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                Alarms[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration) // Acceleration
                            {
                                if (Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    RelativeLevel.ValueRange = "+" + Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    RelativeLevel.ValueRange = "-" + Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(Alarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }
                            }
                            else
                            {
                                if (Alarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    RelativeLevel.ValueRange = "+" + Alarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference.Value.ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    RelativeLevel.ValueRange = "-" + Alarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference.Value.ToString(BLShared.CurrentCulture);
                                }
                            }
                            if (
                                _SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow ||
                                _SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM ||
                                _SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture
                                )
                            {
                                RelativeLevel.ValueRange = RelativeLevel.ValueRange + " %";
                            }

                            RelativeLevel.Unit = Alarm.Unit;

                            this.RelativeLevels.Add(RelativeLevel);
                            relativeLevels.Add(RelativeLevel);
                        }
                    }
                    // Assigned on every pass, so a row without a relative mode gets an empty list.
                    Alarm.RelativeLevels = relativeLevels;

                    // Nodes attached to the alarm are fetched by its ID converted to int.
                    List<NodeBase> ConcernedPoints = _AlarmManager.RetrieveAttachedNodes(Convert.ToInt32(Alarms[i].AlarmID));
                    for (int j = 0; j < ConcernedPoints.Count; j++)
                    {
                        // A node is kept only if the tree returned by BLShared.GetRefutMaintTree
                        // has an entry under the node ID written as a decimal string; nodes
                        // missing from it are left out of every output.
                        if (BLShared.GetRefutMaintTree().GetNodeByKey(Convert.ToInt32(ConcernedPoints[j].NodeID).ToString()) != null)
                        {
                            AttachedNodes ConcernedPoint = new AttachedNodes();

                            ConcernedPoint.HeaderID = Alarms[i].AlarmID.ToString();

                            ConcernedPoint.NodeID = Convert.ToInt32(ConcernedPoints[j].NodeID);
                            string FullPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(ConcernedPoints[j].NodeID));
                            if (FullPath != String.Empty)
                            {
                                // The full path is split at its last backslash: "A\B\C" gives
                                // NodeName "A\B" and CategoryName "C". A non-empty path without
                                // any backslash makes LastIndexOf return -1 and Substring(0, -1)
                                // throw ArgumentOutOfRangeException; an empty path leaves both
                                // names unset.
                                ConcernedPoint.NodeName = FullPath.Substring(0, FullPath.LastIndexOf(@"\"));
                                ConcernedPoint.CategoryName = FullPath.Substring(FullPath.LastIndexOf(@"\") + 1);
                            }

                            // The flat AttachedNodes list always receives the node, and the report
                            // decides what to print from its ShowPoints parameter. The row's own
                            // list receives it only when the check box is ticked, which is what
                            // the text and clipboard outputs and the XML file contain.
                            this.AttachedNodes.Add(ConcernedPoint);
                            if (chkShowPoints.Checked)
                            {
                                attachedNodes.Add(ConcernedPoint);
                            }
                        }
                    }
                    Alarm.AttachedNodes = attachedNodes;
                }

                // The export starts only after every selected alarm has been processed, so an
                // exception on any one alarm stops the run before anything is written or shown.
                CreateAlarmList();

                // Reset only on success here; the catch below resets it on failure.
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                // A throw statement with no operand rethrows the same exception object and keeps
                // its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Create the alarm list
        /// </summary>
        private void CreateAlarmList()
        {
            // The four option buttons share one panel, so at most one is checked, and loading
            // checks optReport. The chain tests XML, text, clipboard and report in that order;
            // each branch reads the field lists filled by ShowReport.
            string fileName = string.Empty;

            if (optXML.Checked == true)
            {
                SaveFileDialog.DefaultExt = "xml";
                // FileName is cleared before the dialog opens so that a cancelled dialog leaves it
                // empty, which the test below treats as cancel; the DialogResult of ShowDialog is
                // not read.
                SaveFileDialog.FileName = string.Empty;
                SaveFileDialog.Filter = @"Xml File|*.xml|All Files|*.*";
                SaveFileDialog.ShowDialog();

                if (SaveFileDialog.FileName == string.Empty)
                {
                    // Cancelling returns without a message; the gathered lists stay in the fields
                    // until the next run clears them.
                    return;
                }

                fileName = SaveFileDialog.FileName;

                // Serializes this.Alarms, the AlarmList rows with their nested level and node
                // lists. XmlSerializer needs AlarmList and the nested types to be public with a
                // parameterless constructor, and writes only their public members.
                XmlSerializer x = new XmlSerializer(typeof(List<AlarmList>));
                // StreamWriter writes UTF-8 by default and replaces an existing file of that name.
                TextWriter writer = new StreamWriter(fileName);
                x.Serialize(writer, Alarms);
                writer.Close();

                // The confirmation joins a resource prefix, the chosen path and a period.
                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture) + fileName + ".",
                    _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Create Text
            else if (optText.Checked == true)
            {
                SaveFileDialog.DefaultExt = "txt";
                SaveFileDialog.FileName = string.Empty;
                SaveFileDialog.Filter = @"Text File|*.txt|All Files|*.*";
                SaveFileDialog.ShowDialog();

                if (SaveFileDialog.FileName == string.Empty)
                {
                    return;
                }

                fileName = SaveFileDialog.FileName;

                TextWriter writer = new StreamWriter(fileName);
                string DBLine = string.Empty;

                // DBLine is a header holding the current database's full node path and today's
                // date. In the custom format "dd/MM/yyyy" each "/" is replaced by the date
                // separator of the thread's current culture, so the date can show dots or dashes
                // instead.
                DBLine = _ResManager.GetString("String15", BLShared.CurrentUICulture) +
                    _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n";
                DBLine = DBLine + _ResManager.GetString("String16", BLShared.CurrentUICulture) +
                    System.DateTime.Today.ToString("dd/MM/yyyy") + "\r\n\r\n";

                // The header is prepended to each alarm's block inside the loop, so it is written
                // once per alarm rather than once per file.
                for (int i = 0; i < Alarms.Count; i++)
                {
                    string Details = string.Empty;

                    Details = Alarms[i].AlarmName + "\r\n";

                    Details = Details + _ResManager.GetString("String17", BLShared.CurrentUICulture) +
                                Alarms[i].SensorName + "\t\t\t" + _ResManager.GetString("String18", BLShared.CurrentUICulture) +
                                Alarms[i].CompareWith + "\r\n\r\n";

                    // Section headings appear only when the list has entries, but the blank lines
                    // after each section are added either way.
                    if (Alarms[i].AbsoluteLevels.Count > 0)
                    {
                        Details = Details + _ResManager.GetString("String19", BLShared.CurrentUICulture) + "\r\n\r\n";
                    }

                    for (int j = 0; j < Alarms[i].AbsoluteLevels.Count; j++)
                    {
                        // Absolute rows are tab-separated as level, color, range, unit and
                        // ValidOn, with a trailing tab before the line break.
                        Details = Details + "\t" + Alarms[i].AbsoluteLevels[j].AlarmLevel + "\t" +
                            Alarms[i].AbsoluteLevels[j].AlarmColor + "\t" + Alarms[i].AbsoluteLevels[j].ValueRange + "\t" +
                            Alarms[i].AbsoluteLevels[j].Unit + "\t" + Alarms[i].AbsoluteLevels[j].ValidOn + "\t" + "\r\n";
                    }
                    Details = Details + "\r\n\r\n";

                    if (Alarms[i].SafeLevels.Count > 0)
                    {
                        // The safe heading reuses AlarmText of the first safe entry, which is the
                        // normal band's " - " form.
                        Details = Details + _ResManager.GetString("String20", BLShared.CurrentUICulture) + Alarms[i].SafeLevels[0].AlarmText + "\r\n\r\n";

                    }

                    for (int j = 0; j < Alarms[i].SafeLevels.Count; j++)
                    {
                        // Safe rows carry no ValidOn column, unlike the absolute rows above.
                        Details = Details + "\t" + Alarms[i].SafeLevels[j].AlarmLevel + "\t" +
                            Alarms[i].SafeLevels[j].AlarmColor + "\t" + Alarms[i].SafeLevels[j].ValueRange + "\t" +
                            Alarms[i].SafeLevels[j].Unit + "\r\n";
                    }
                    Details = Details + "\r\n\r\n";

                    if (Alarms[i].RelativeLevels.Count > 0)
                    {
                        Details = Details + _ResManager.GetString("String21", BLShared.CurrentUICulture) + "\r\n\r\n";

                        // Mode, path, date and reference value come from the first relative entry
                        // only; all entries of one alarm share them because they come from the
                        // same relative mode.
                        Details = Details + _ResManager.GetString("String22", BLShared.CurrentUICulture) + Alarms[i].RelativeLevels[0].RelativeMode + "\r\n";
                        Details = Details + _ResManager.GetString("String23", BLShared.CurrentUICulture) + Alarms[i].RelativeLevels[0].ReferenceNodePath + "\r\n";
                        Details = Details + _ResManager.GetString("String24", BLShared.CurrentUICulture) +
                                    Alarms[i].RelativeLevels[0].ReferenceMesureDate + "\t\t\t" + _ResManager.GetString("String25", BLShared.CurrentUICulture) + Alarms[i].RelativeLevels[0].ReferenceValue + "\r\n\r\n";
                    }

                    for (int j = 0; j < Alarms[i].RelativeLevels.Count; j++)
                    {
                        Details = Details + "\t" + Alarms[i].RelativeLevels[j].AlarmLevel + "\t" +
                            Alarms[i].RelativeLevels[j].AlarmColor + "\t" + Alarms[i].RelativeLevels[j].ValueRange + "\t" +
                            Alarms[i].RelativeLevels[j].Unit + "\r\n";
                    }
                    Details = Details + "\r\n";

                    // The node lines depend on the box as it is now, while the row's AttachedNodes
                    // was filled according to the box during ShowReport; both happen within one
                    // call, so they agree.
                    if (chkShowPoints.Checked)
                    {
                        Details = Details + _ResManager.GetString("String26", BLShared.CurrentUICulture) + "\r\n\r\n";
                        Details = Details + "\t" + _ResManager.GetString("String27", BLShared.CurrentUICulture) + "\r\n";
                        Details = Details + _ResManager.GetString("String28", BLShared.CurrentUICulture) + "\r\n";

                        for (int j = 0; j < Alarms[i].AttachedNodes.Count; j++)
                        {
                            // Each node takes two lines: the tab-indented parent path, then the
                            // category name on its own line.
                            Details = Details + "\t" + Alarms[i].AttachedNodes[j].NodeName + "\r\n";
                            Details = Details + Alarms[i].AttachedNodes[j].CategoryName + "\r\n";
                        }
                        Details = Details + "\r\n";
                    }

                    Details = DBLine + Details;

                    // WriteLine adds one more line break after each block, separating the alarms
                    // in the file.
                    writer.WriteLine(Details);
                }

                // The confirmation below is shown only after the writer has been closed.
                writer.Close();

                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture) + fileName + ".",
                    _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Create Clip
            else if (optClipboard.Checked == true)
            {
                // Builds the same text as the file branch, block by block with the header before
                // each alarm, but collects it into one string for the clipboard.
                string textCopy = String.Empty;
                string DBLine = string.Empty;
                DBLine = _ResManager.GetString("String15", BLShared.CurrentUICulture) +
                    _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n";
                DBLine = DBLine + _ResManager.GetString("String16", BLShared.CurrentUICulture) +
                    System.DateTime.Today.ToString("dd/MM/yyyy") + "\r\n\r\n";

                for (int i = 0; i < Alarms.Count; i++)
                {
                    string Details = string.Empty;
                    Details = Alarms[i].AlarmName + "\r\n";

                    Details = Details + _ResManager.GetString("String17", BLShared.CurrentUICulture) + Alarms[i].SensorName + "\t\t\t" + _ResManager.GetString("String18", BLShared.CurrentUICulture) + Alarms[i].CompareWith + "\r\n\r\n";

                    if (Alarms[i].AbsoluteLevels.Count > 0)
                    {
                        Details = Details + _ResManager.GetString("String19", BLShared.CurrentUICulture) + "\r\n\r\n";
                    }
                    for (int j = 0; j < Alarms[i].AbsoluteLevels.Count; j++)
                    {
                        Details = Details + "\t" + Alarms[i].AbsoluteLevels[j].AlarmLevel + "\t" +
                                Alarms[i].AbsoluteLevels[j].AlarmColor + "\t" + Alarms[i].AbsoluteLevels[j].ValueRange + "\t" +
                                Alarms[i].AbsoluteLevels[j].Unit + "\t" + Alarms[i].AbsoluteLevels[j].ValidOn + "\t" + "\r\n";
                    }
                    Details = Details + "\r\n\r\n";

                    if (Alarms[i].SafeLevels.Count > 0)
                    {
                        Details = Details + _ResManager.GetString("String20", BLShared.CurrentUICulture) + Alarms[i].SafeLevels[0].AlarmText + "\r\n\r\n";

                    }

                    for (int j = 0; j < Alarms[i].SafeLevels.Count; j++)
                    {
                        Details = Details + "\t" + Alarms[i].SafeLevels[j].AlarmLevel + "\t" +
                                Alarms[i].SafeLevels[j].AlarmColor + "\t" + Alarms[i].SafeLevels[j].ValueRange + "\t" +
                                Alarms[i].SafeLevels[j].Unit + "\r\n";
                    }
                    Details = Details + "\r\n\r\n";

                    if (Alarms[i].RelativeLevels.Count > 0)
                    {
                        Details = Details + _ResManager.GetString("String21", BLShared.CurrentUICulture) + "\r\n\r\n";

                        Details = Details + _ResManager.GetString("String22", BLShared.CurrentUICulture) + Alarms[i].RelativeLevels[0].RelativeMode + "\r\n";
                        Details = Details + _ResManager.GetString("String23", BLShared.CurrentUICulture) + Alarms[i].RelativeLevels[0].ReferenceNodePath + "\r\n";
                        Details = Details + _ResManager.GetString("String24", BLShared.CurrentUICulture) +
                                    Alarms[i].RelativeLevels[0].ReferenceMesureDate + "\t\t\t" + _ResManager.GetString("String25", BLShared.CurrentUICulture) + Alarms[i].RelativeLevels[0].ReferenceValue + "\r\n\r\n";
                    }

                    for (int j = 0; j < Alarms[i].RelativeLevels.Count; j++)
                    {
                        Details = Details + "\t" + Alarms[i].RelativeLevels[j].AlarmLevel + "\t" +
                                Alarms[i].RelativeLevels[j].AlarmColor + "\t" + Alarms[i].RelativeLevels[j].ValueRange + "\t" +
                                Alarms[i].RelativeLevels[j].Unit + "\r\n";
                    }
                    Details = Details + "\r\n"; ;

                    if (chkShowPoints.Checked)
                    {
                        Details = Details + _ResManager.GetString("String26", BLShared.CurrentUICulture) + "\r\n\r\n";
                        Details = Details + "\t" + _ResManager.GetString("String27", BLShared.CurrentUICulture) + "\r\n";
                        Details = Details + _ResManager.GetString("String28", BLShared.CurrentUICulture) + "\r\n";

                        for (int j = 0; j < Alarms[i].AttachedNodes.Count; j++)
                        {
                            Details = Details + "\t" + Alarms[i].AttachedNodes[j].NodeName + "\r\n";
                            Details = Details + Alarms[i].AttachedNodes[j].CategoryName + "\r\n";
                        }
                        Details = Details + "\r\n";
                    }

                    Details = DBLine + Details;

                    textCopy = textCopy + Details;
                }

                // Clipboard access needs a single-threaded apartment UI thread, which WinForms
                // event handlers run on; the text replaces whatever the clipboard held.
                Clipboard.SetData(DataFormats.Text, textCopy);

                MessageBox.Show(_ResManager.GetString("String29", BLShared.CurrentUICulture),
                _ResManager.GetString("String30", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Create Report
            else if (optReport.Checked == true)
            {
                // Check the report options
                SysConfigBusinessLogic _SysConfigManager = new SysConfigBusinessLogic();
                // The default paper size is read as a setting, converted to int and cast to
                // PaperSizes. Only A4 and Letter have branches, so any other stored value shows no
                // report and no message.
                SysConfigBusinessLogic.PaperSizes paperMode = (SysConfigBusinessLogic.PaperSizes)Convert.ToInt32(
                    _SysConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.ReportPaperSize));

                // Database
                DatabaseNode _Database = _NodeManager.RetrieveDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));

                // The database node fetched above supplies the DbName parameter; the two branches
                // differ only in the report class they create.
                if (paperMode == SysConfigBusinessLogic.PaperSizes.A4)
                {
                    rptAlarmList Report = new rptAlarmList();

                    // The main report binds to the AlarmList rows, and each named subreport to one
                    // flat list. Those lists hold the entries of all exported alarms together,
                    // each marked with the HeaderID of its alarm.
                    Report.SetDataSource(this.Alarms);

                    Report.Subreports["rptAlarmLevels"].SetDataSource(this.Levels);
                    Report.Subreports["rptAlSafeLevels"].SetDataSource(this.SafeLevels);
                    Report.Subreports["rptAlRelativeLevels"].SetDataSource(this.RelativeLevels);
                    Report.Subreports["rptAttachNodes"].SetDataSource(this.AttachedNodes);

                    // CompanyName gets a fixed literal, UserName the name of BLShared.CurrentUser,
                    // and ShowPoints the check box state at export time.
                    Report.SetParameterValue("CompanyName", "Example Company");
                    Report.SetParameterValue("DbName", _Database.NodeName);
                    Report.SetParameterValue("ShowPoints", chkShowPoints.Checked);
                    Report.SetParameterValue("UserName", BLShared.CurrentUser.UserName);

                    // PrintDate is the short date of the current time in BLShared.PCCulture, a
                    // different culture setting from the CurrentCulture used for the numbers.
                    Report.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture,
                        "{0:d}", System.DateTime.Now));

                    // The remaining parameters are captions read from the resource strings in the
                    // current UI culture.
                    Report.SetParameterValue("reptitle", _ResManager.GetString("String31", BLShared.CurrentUICulture));
                    Report.SetParameterValue("repdate", _ResManager.GetString("String32", BLShared.CurrentUICulture));
                    Report.SetParameterValue("sensorname", _ResManager.GetString("String33", BLShared.CurrentUICulture));

                    Report.SetParameterValue("using", _ResManager.GetString("String34", BLShared.CurrentUICulture));

                    // The third argument names the subreport, so captions such as level, color,
                    // valuerange and unit are set once for each subreport that declares them.
                    Report.SetParameterValue("absoluteon", _ResManager.GetString("String35", BLShared.CurrentUICulture), "rptAlarmLevels");
                    Report.SetParameterValue("level", _ResManager.GetString("String36", BLShared.CurrentUICulture), "rptAlarmLevels");
                    Report.SetParameterValue("color", _ResManager.GetString("String37", BLShared.CurrentUICulture), "rptAlarmLevels");
                    Report.SetParameterValue("valuerange", _ResManager.GetString("String38", BLShared.CurrentUICulture), "rptAlarmLevels");
                    Report.SetParameterValue("unit", _ResManager.GetString("String39", BLShared.CurrentUICulture), "rptAlarmLevels");
                    Report.SetParameterValue("validon", _ResManager.GetString("String40", BLShared.CurrentUICulture), "rptAlarmLevels");

                    Report.SetParameterValue("safeon", _ResManager.GetString("String41", BLShared.CurrentUICulture), "rptAlSafeLevels");
                    Report.SetParameterValue("level", _ResManager.GetString("String36", BLShared.CurrentUICulture), "rptAlSafeLevels");
                    Report.SetParameterValue("color", _ResManager.GetString("String37", BLShared.CurrentUICulture), "rptAlSafeLevels");
                    Report.SetParameterValue("valuerange", _ResManager.GetString("String38", BLShared.CurrentUICulture), "rptAlSafeLevels");
                    Report.SetParameterValue("unit", _ResManager.GetString("String39", BLShared.CurrentUICulture), "rptAlSafeLevels");

                    Report.SetParameterValue("relativeon", _ResManager.GetString("String42", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("comparewith", _ResManager.GetString("String43", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    // The relative and attached-node subreports both take String27 as their path
                    // caption, the same key the text output prints above its node lines.
                    Report.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("date", _ResManager.GetString("String44", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("refvalue", _ResManager.GetString("String45", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("level", _ResManager.GetString("String36", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("color", _ResManager.GetString("String37", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("valuerange", _ResManager.GetString("String38", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("unit", _ResManager.GetString("String39", BLShared.CurrentUICulture), "rptAlRelativeLevels");

                    Report.SetParameterValue("concernpoints", _ResManager.GetString("String26", BLShared.CurrentUICulture), "rptAttachNodes");
                    Report.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture), "rptAttachNodes");
                    Report.SetParameterValue("measurement", _ResManager.GetString("String46", BLShared.CurrentUICulture), "rptAttachNodes");

                    // The viewer is shown modeless, so this method returns while the report stays
                    // open, and each export opens a new viewer window.
                    frmReportViewer frmReportViewer = new frmReportViewer();
                    frmReportViewer.ReportViewer.ReportSource = Report;
                    frmReportViewer.Show();
                }
                else if (paperMode == SysConfigBusinessLogic.PaperSizes.Letter)
                {
                    // Same construction as the A4 branch apart from the report class; any change
                    // of data sources or parameters has to be made in both branches.
                    rptAlarmList_Letter Report = new rptAlarmList_Letter();

                    Report.SetDataSource(this.Alarms);

                    Report.Subreports["rptAlarmLevels"].SetDataSource(this.Levels);
                    Report.Subreports["rptAlSafeLevels"].SetDataSource(this.SafeLevels);
                    Report.Subreports["rptAlRelativeLevels"].SetDataSource(this.RelativeLevels);
                    Report.Subreports["rptAttachNodes"].SetDataSource(this.AttachedNodes);

                    Report.SetParameterValue("CompanyName", "Example Company");
                    Report.SetParameterValue("DbName", _Database.NodeName);
                    Report.SetParameterValue("ShowPoints", chkShowPoints.Checked);
                    Report.SetParameterValue("UserName", BLShared.CurrentUser.UserName);

                    Report.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture,
                        "{0:d}", System.DateTime.Now));

                    Report.SetParameterValue("reptitle", _ResManager.GetString("String31", BLShared.CurrentUICulture));
                    Report.SetParameterValue("repdate", _ResManager.GetString("String32", BLShared.CurrentUICulture));
                    Report.SetParameterValue("sensorname", _ResManager.GetString("String33", BLShared.CurrentUICulture));

                    Report.SetParameterValue("using", _ResManager.GetString("String34", BLShared.CurrentUICulture));

                    Report.SetParameterValue("absoluteon", _ResManager.GetString("String35", BLShared.CurrentUICulture), "rptAlarmLevels");
                    Report.SetParameterValue("level", _ResManager.GetString("String36", BLShared.CurrentUICulture), "rptAlarmLevels");
                    Report.SetParameterValue("color", _ResManager.GetString("String37", BLShared.CurrentUICulture), "rptAlarmLevels");
                    Report.SetParameterValue("valuerange", _ResManager.GetString("String38", BLShared.CurrentUICulture), "rptAlarmLevels");
                    Report.SetParameterValue("unit", _ResManager.GetString("String39", BLShared.CurrentUICulture), "rptAlarmLevels");
                    Report.SetParameterValue("validon", _ResManager.GetString("String40", BLShared.CurrentUICulture), "rptAlarmLevels");

                    Report.SetParameterValue("safeon", _ResManager.GetString("String41", BLShared.CurrentUICulture), "rptAlSafeLevels");
                    Report.SetParameterValue("level", _ResManager.GetString("String36", BLShared.CurrentUICulture), "rptAlSafeLevels");
                    Report.SetParameterValue("color", _ResManager.GetString("String37", BLShared.CurrentUICulture), "rptAlSafeLevels");
                    Report.SetParameterValue("valuerange", _ResManager.GetString("String38", BLShared.CurrentUICulture), "rptAlSafeLevels");
                    Report.SetParameterValue("unit", _ResManager.GetString("String39", BLShared.CurrentUICulture), "rptAlSafeLevels");

                    Report.SetParameterValue("relativeon", _ResManager.GetString("String42", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("comparewith", _ResManager.GetString("String43", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("date", _ResManager.GetString("String44", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("refvalue", _ResManager.GetString("String45", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("level", _ResManager.GetString("String36", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("color", _ResManager.GetString("String37", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("valuerange", _ResManager.GetString("String38", BLShared.CurrentUICulture), "rptAlRelativeLevels");
                    Report.SetParameterValue("unit", _ResManager.GetString("String39", BLShared.CurrentUICulture), "rptAlRelativeLevels");

                    Report.SetParameterValue("concernpoints", _ResManager.GetString("String26", BLShared.CurrentUICulture), "rptAttachNodes");
                    Report.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture), "rptAttachNodes");
                    Report.SetParameterValue("measurement", _ResManager.GetString("String46", BLShared.CurrentUICulture), "rptAttachNodes");

                    frmReportViewer frmReportViewer = new frmReportViewer();
                    frmReportViewer.ReportViewer.ReportSource = Report;
                    frmReportViewer.Show();
                }
            }
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Events that fires when form loads
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmAlarmList_Load(object sender, EventArgs e)
        {
            // Retrieve alarms
            _AlarmList = _AlarmManager.RetrieveAlarmNameList();

            // Assign Alarm Levels color
            Alarm.AlarmLevel DangerLevel = _AlarmManager.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger);
            // The danger and warning colors come from the stored level definitions and are copied
            // into the safe and relative entries by ShowReport; they must be set before any export
            // runs.
            DangerColor = DangerLevel.LevelColor.ColorName;

            Alarm.AlarmLevel WarningLevel = _AlarmManager.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Warning);
            WarningColor = WarningLevel.LevelColor.ColorName;

            // The normal color is a fixed name, not read from a level definition.
            NormalColor = "Green";

            // Fill Preconfigured Alarms
            fillAlarmList(this.textBoxFilter.Text);
            // Options
            optReport.Checked = true;
            // Show Concern Points
            chkShowPoints.Checked = true;
            // Focus the alarm list
            lstAlarms.Focus();
        }

        /// <summary>
        /// Event that exits the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            // Closes the form; report viewers opened by earlier exports are separate forms and are
            // not closed by this call.
            this.Close();
        }

        /// <summary>
        /// Fill alarm list
        /// </summary>
        /// <param name="textFilter"></param>
        private void fillAlarmList(string textFilter)
        {
            // Rebuilding clears the list, so each refill marks every shown alarm checked again and
            // drops any unchecking the user did before the filter text changed.
            lstAlarms.Items.Clear();

            //Get the keywords from the textFilter
            List<string> textFilters = BLShared.GetFilterKeywords(textFilter);

            // An alarm is shown only if its display name contains every keyword from
            // BLShared.GetFilterKeywords; string.Contains is ordinal and case-sensitive. Example:
            // keywords "Pump" and "1" keep "Pump 12" but drop "pump 12" and "Pump A". With no
            // keywords every alarm is shown.
            bool taggIn;
            foreach (AlarmBase alarm in _AlarmList)
            {
                taggIn = true;
                if (textFilters.Count > 0)
                {
                    for (int i = 0; i < textFilters.Count; i++)
                    {
                        if (!alarm.AlarmDisplayName.Contains(textFilters[i]))
                        {
                            taggIn = false;
                            // Stops at the first keyword missing from the name, since one miss
                            // already excludes the alarm.
                            break;
                        }
                    }
                }
                if (taggIn)
                {
                    ListViewItem listViewItem =new ListViewItem();

                    // The ID is stored as a string; ShowReport reads it back with ToString and
                    // passes the collected strings to RetrieveAlarms.
                    listViewItem.Tag = alarm.AlarmID.ToString();
                    listViewItem.Text = alarm.AlarmDisplayName;
                    // New items start checked, so the whole filtered list is exported unless the
                    // user unchecks entries.
                    listViewItem.Checked = true;

                    this.lstAlarms.Items.Add(listViewItem);
                }
            }
        }

        /// <summary>
        /// Event that fires when the filter search is change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {
            // Refills the list from the current filter text through fillAlarmList, the same call
            // textBoxFilter_TextChanged_1 makes.
            this.fillAlarmList(this.textBoxFilter.Text);
        }

        /// <summary>
        /// Event that closes the filter search
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseFilterButton_Click(object sender, EventArgs e)
        {
            // Hiding the panel does not clear textBoxFilter, so the list stays filtered by the
            // last text after the panel closes.
            this.panelFilter.Visible = false;
            this.lstAlarms.Focus();
        }

        /// <summary>
        /// Event that fires when the mouse enters the close filter button area
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseFilterButton_MouseEnter(object sender, EventArgs e)
        {
            // Shows the hover variant of the cancel image while the pointer is over the button.
            this.CloseFilterButton.Appearance.Image = Properties.Resources.cancel_f2;
        }

        /// <summary>
        /// Event that fires when the mouse leaves the close filter button area
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseFilterButton_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal cancel image that the designer part assigns at start.
            this.CloseFilterButton.Appearance.Image = Properties.Resources.cancel;
        }

        /// <summary>
        /// Event that fires when a key is pressed when the alarm list has focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstAlarms_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+F shows the filter panel and moves focus into its text box.
            // frmAlarmList_KeyDown does the same, and with KeyPreview set the form sees the key
            // before the list does.
            if (e.KeyCode == Keys.F && e.Control == true) //shows the filter search text box
            {
                this.panelFilter.Visible = true;
                this.textBoxFilter.Focus();
            }
        }

        /// <summary>
        /// Event that fires when a key is pressed when the form has focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmAlarmList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F && e.Control == true)
            {
                this.panelFilter.Visible = true;
                this.textBoxFilter.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // With KeyPreview set, Escape closes the form whichever control has focus.
                this.Close();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // With KeyPreview set, Enter pressed in any control, the filter box included,
                // starts the export here. This calls ShowReport directly, so an exception is
                // rethrown as is rather than wrapped in GARRALIAException as in cmdOk_Click.
                this.ShowReport();
            }
        }

        /// <summary>
        /// Focus the alarm list when user clicks on the panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel2_Click(object sender, EventArgs e)
        {
            // Clicking empty space in the options panel returns focus to the list, so keyboard
            // shortcuts keep working from the list.
            this.lstAlarms.Focus();
        }
        #endregion

        #region UserInterface
        /// <summary>
        /// Fill alarm list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxFilter_TextChanged_1(object sender, EventArgs e)
        {
            // This is the handler the designer part wires to textBoxFilter.TextChanged, so every
            // keystroke in the filter box refills the list and resets its check marks.
            fillAlarmList(this.textBoxFilter.Text);
        }

        /// <summary>
        /// Event that fires when the form is shown.
        /// Focuses the alarm list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmAlarmList_Shown(object sender, EventArgs e)
        {
            // Focus only takes effect on a visible control, so the call in frmAlarmList_Load has
            // no effect while the form is still hidden; this one runs once it is on screen.
            this.lstAlarms.Focus();
        }

        /// <summary>
        /// Event that fires when the ok button is pressed
        /// Generates the alarm list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the whole selection, retrieval and export; any exception from it, file and
                // clipboard errors from CreateAlarmList included, reaches the catch below.
                ShowReport();
            }
            catch (Exception ex)
            {
                // The rethrown GARRALIAException carries the message together with the form and method
                // names.
                throw new GARRALIAException(ex.Message,
                    "frmAlarmList", "cmdOk_Click(object sender, EventArgs e)");
            }
        }
        #endregion       
    }
}
