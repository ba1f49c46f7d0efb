using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using RentaZo.Base_Classes;
using RentaZo.Views.TreeView;

using GARRALIA2xxDriverInstallation;

using RentaZo.Views.Alarm;
using RentaZo.Node;
using RentaZo.Views.Sensor;
using RentaZo.Measurement;
using RentaZo.Sensor;
using RentaZo.Database;

namespace RentaZo.Alarm
{
    /// <summary>
    /// Business rules for alarms. It keeps loaded alarms and levels in static lists, checks
    /// threshold order with message boxes, converts thresholds to stored units and passes reads and
    /// writes to AlarmDataAccess.
    /// </summary>
    public class AlarmBusinessLogic
    {
        /// <summary>
        /// Strings are looked up on each use with BLShared.CurrentUICulture.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("RentaZo.Alarm.AlarmStrings", Assembly.GetExecutingAssembly());

        #region Private Members

        AlarmDataAccess _DataAccess = new AlarmDataAccess();

        /// <summary>
        /// Instance state read by ValidateAlarmData. Save paths set _IsNewAlarm true, and update
        /// and restore paths set _IsEditAlarm true, just before validating.
        /// </summary>
        bool _IsNewAlarm = true; // default
        bool _IsEditAlarm = false;

        #endregion

        #region  Enum Types
        /// <summary>
        /// Members take implicit values by position, so inserting one in the middle renumbers every
        /// member after it.
        /// </summary>
        public enum FieldsOnTrigger
        {
            // Sensor Trigger Values - Layer 3000
            USRMS,
            USMaxRMS,
            USCrestFactor,
            // Digital Output Sensor Trigger Values
            Value,
            //Accelerometer Trigger Values
            USPeak,
            // Temp and Humidity Sensor Trigger Value
            Dry,
            RelativeHumidity,
            // Accelerometer Basice Trigger Values
            RMSAcceleration,
            PeakAcceleration,
            CrestFactorAcceleration,
            RMSSpeed,
            // other than type Accelerometer
            Temperature,
            // LubeAnalyser
            RPM,
            MFL
        }
        /// <summary>
        /// Explicit values, so the order of the members does not change their numbers.
        /// </summary>
        public enum AlarmModes
        {
            Absolute = 0,
            Safe = 1,
            Relative = 2
        }

        /// <summary>
        /// Values start at 2, and RetrieveAlarmLevel(AlarmLevels) passes them on as alarm level
        /// IDs.
        /// </summary>
        public enum AlarmLevels
        {
            Normal = 2,
            Alert = 3,
            Warning = 4,
            Danger = 5,
        }
        public enum RelativeModes
        {
            PreviousValue = 0,
            ReferenceValue = 1,
            StartingValue = 2,
            // The names the callers use for the previous-value mode; they store the same number.
            One_Before_Latest_Measure = PreviousValue,
            LastValue = PreviousValue,
            LatestValue = PreviousValue,
            LastMeasurement = PreviousValue,
            MaximumValue = PreviousValue,
            CurrentMax = PreviousValue
        }
        public enum ValidOn
        {
            One = 0,
            Five = 1,
            Ten = 2,
            All = 3
        }
        public enum RelativeLevelTypes
        {
            GrowingUp = 0,
            GrowingDown = 1
        }

        public enum AlarmUIModes
        {
            NewAlarm = 0,
            EditAlarm = 1,
            AttachAlarm = 2,
            AttachWithNew = 3,
        }
        
        #endregion

        #region Alarm List Managed
        /// <summary>
        /// Static, so these lists are shared by every AlarmBusinessLogic instance for the life of
        /// the process. Nothing in this class removes levels.
        /// </summary>
        static List<AlarmLevel> _AlarmLevels = new List<AlarmLevel>();
        static List<Alarm> _AlarmList = new List<Alarm>();

        /// <summary>
        /// This alerts if alarms which have attached to any category found modified
        /// </summary>
        static bool _AttachAlarmUpdated = false;

        /// <summary>
        /// This alerts if alarms which have attached to any category found modified
        /// </summary>
        public static bool AttachAlarmUpdated
        {
            get { return AlarmBusinessLogic._AttachAlarmUpdated; }
            set { AlarmBusinessLogic._AttachAlarmUpdated = value; }
        }

        /// <summary>
        /// Return the Alarm List that can be used to access currently loaded alarms 
        /// Please note that this is read only list and shuld not be edited
        /// </summary>
        public static List<Alarm> AlarmList
        {
            // Returns the live list itself, not a copy.
            get { return AlarmBusinessLogic._AlarmList; }
        }


        /// <summary>
        /// This method is being used to add new alarm level to the AlarmLevel-List. The Alarm
        /// levels wont be removed from the list until the application exit.
        /// </summary>
        /// <param name="CurrentLevel">Alarm Level to be added</param>
        /// <returns>True if adding success</returns>
        public static bool AddAlarmLevel(AlarmLevel CurrentLevel)
        {
            try
            {
                // Returns true or throws, and a level added here stays in the list.
                _AlarmLevels.Add(CurrentLevel);
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "AddAlarmLevel(Alarm.AlarmLevel CurrentLevel)");
            }
        }
        /// <summary>
        /// Search AlarmLevels List for the LevelID and return it
        /// </summary>
        /// <param name="LevelID">The ID of required level</param>
        /// <returns></returns>
        public static AlarmLevel FindAlarmLevel(int LevelID)
        {
            try
            {
                // Returns null when no level with this ID has been added.
                AlarmLevel Current = _AlarmLevels.Find(delegate(AlarmLevel Level) { return (Level.LevelID == LevelID); });
                return Current;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "FindAlarmLevel(int LevelID)");
            }
        }
        /// <summary>
        /// This method is being used to add new alarm to the AlarmList. The Alarm
        /// wont be removed from the list until the application exit.
        /// </summary>
        /// <param name="Alarms">Alarm to be added</param>
        /// <returns>True if adding success</returns>
        public static bool AddAlarms(List<Alarm> Alarms)
        {
            try
            {
                // There is no duplicate check. An alarm ID added twice stays in the list twice,
                // and FindAlarm returns the first match. A null list throws, wrapped in
                // GARRALIAException.
                _AlarmList.AddRange(Alarms);
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "AddAlarm(Alarm CurrentAlarm)");
            }
        }

        /// <summary>
        /// This method is being used to refresh the alarms which are based on temperature units
        /// </summary>
        public void ReloadTemperatureBasedAlarms()
        {
            try
            {
                // Entries are replaced by index, so each alarm keeps its position in the list.
                // Only the Tempreture group is re-read.
                for (int i = 0; i < _AlarmList.Count; i++)
                {
                    if (_AlarmList[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        _AlarmList[i] = this.RetrieveAlarm(Convert.ToInt32
                            (_AlarmList[i].AlarmID));
                    }
                }

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "ReloadAlarmReferences()");
            }

        }

        /// <summary>
        /// This method searching for Alarm loaded to the memory based on the Alarm ID and returning the Alarm
        /// </summary>
        /// <param name="AlarmID">Alarm ID</param>
        /// <returns>Alarm if found</returns>
        public static Alarm FindAlarm(int AlarmID)
        {
            try
            {
                // Returns null when no cached alarm has this ID.
                Alarm Current = _AlarmList.Find(delegate(Alarm CurAlarm) { return (CurAlarm.AlarmID == AlarmID); });
                return Current;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "FindAlarm(int AlarmID)");
            }
        }
        /// <summary>
        /// This method will refresh the Already Loaded alarm if exists or adding new alarm otherwise
        /// </summary>
        /// <param name="CurrentAlarm">Alarm which needs to be updatd or added</param>
        public static void UpdateAlarmList(Alarm CurrentAlarm)
        {
            try
            {
                // Convert.ToInt32 of an unset AlarmID gives 0.
                Alarm Current = AlarmBusinessLogic.FindAlarm(Convert.ToInt32(CurrentAlarm.AlarmID));
                if (Current != null)
                {
                    _AlarmList.Remove(Current);
                }
                // Because the old entry is removed and the new one appended, a refreshed alarm
                // moves to the end of the list.
                _AlarmList.Add(CurrentAlarm);
            }
            catch (Exception ex)
            {
               throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "FindAlarm(int AlarmID)");
            }
        }

        /// <summary>
        /// Remove the references for a list of reference Ids
        /// </summary>
        /// <param name="RefIDs"></param>
        public static void RemoveReferences(List<string> RefIDs)
        {
            // Each cached relative alarm whose reference ID appears in RefIDs falls back to
            // PreviousValue mode with no reference. Its attached category nodes are then
            // refreshed. IDs are compared as the text of ReferenceID.Value, so RefIDs must hold
            // the same decimal form. Exceptions here are not wrapped, and a null RefIDs throws.
            for (int i = 0; i < _AlarmList.Count; i++)
            {
                if (_AlarmList[i].RelativeModeAlarm != null 
                    && _AlarmList[i].RelativeModeAlarm.Reference != null)
                {
                    if (RefIDs.IndexOf(_AlarmList[i].RelativeModeAlarm.Reference.ReferenceID.Value.ToString()) >= 0)
                    {
                        _AlarmList[i].RelativeModeAlarm.Mode = AlarmBusinessLogic.RelativeModes.PreviousValue;
                        _AlarmList[i].RelativeModeAlarm.Reference = null;
                        // A new instance is needed because this method is static and
                        // UpdateAlarmAttachNodes is an instance method.
                        AlarmBusinessLogic ALBL = new AlarmBusinessLogic();
                        ALBL.UpdateAlarmAttachNodes(_AlarmList[i]);
                    }
                }
            }

        }



        #endregion
        /// <summary>
        /// This method is being used to destroy and recreate the stored procerdure.
        /// </summary>
        /// <returns>True if proceder created successfully else false</returns>
        public bool InitializeAlarm()
        {
            try
            {
                // Returns true or throws, never false.
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "InitializeAlarm()");
            }

        }

        /// <summary>
        /// This methos is being used to update Alarms based on version number
        /// </summary>
        /// <param name="CurrentVersion"></param>
        /// <returns></returns>
        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // This method is static, so it creates its own data access object instead of using
                // _DataAccess.
                AlarmDataAccess DataAccess = new AlarmDataAccess();
                return DataAccess.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// This method is being used to check if the entered alam name is already exists
        /// </summary>
        /// <param name="alarm">Pass the complete alarm</param>
        /// <returns>Return true if name exists</returns>
        public bool IsAlarmNameExists(Alarm alarm)
        {
            return _DataAccess.AlarmNameExsits(alarm);
        }

        #region  Validators

                /// <summary>
                /// Checks an alarm before it is stored. It shows a message box for the first rule
                /// that fails and returns false. Each mode block runs only while Valid is still
                /// true, so the user sees at most one message per call. The duplicate-name check
                /// runs only when _IsNewAlarm or _IsEditAlarm is true, and every caller sets these
                /// flags just before calling. Values are checked as the user entered them, before
                /// ConvertValue runs.
                /// </summary>
                private bool ValidateAlarmData(Alarm CurrentAlarm)
                {
                    bool Valid = true;
                    try
                    {
                        if (CurrentAlarm.AlarmName == string.Empty)
                        {
                            string Title = _ResManager.GetString("z_capnamemissing", BLShared.CurrentUICulture);
                            string Message = _ResManager.GetString("z_msgnamemissing", BLShared.CurrentUICulture);
                            MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Valid = false;
                        }
                        else if ((_IsNewAlarm || _IsEditAlarm) && _DataAccess.AlarmNameExsits(CurrentAlarm))
                        {
                            string Title = _ResManager.GetString("z_capnameexists", BLShared.CurrentUICulture);
                            string Message = _ResManager.GetString("z_msgnameexists", BLShared.CurrentUICulture);
                            MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Valid = false;
                        }

                        // Validation for Absolute Values
                        if (CurrentAlarm.AbsoluteModeAlarm != null)
                        {
                            if (Valid)
                            {
                                bool TempValid = true;
                                double? Alert = null;
                                double? Warning = null;
                                double? Danger = null;

                                if (CurrentAlarm.AbsoluteModeAlarm.AbsoluteAlertLevel != null)
                                    Alert = CurrentAlarm.AbsoluteModeAlarm.AbsoluteAlertLevel.ThresholdValue;

                                if (CurrentAlarm.AbsoluteModeAlarm.AbsoluteWarningLevel != null)
                                    Warning = CurrentAlarm.AbsoluteModeAlarm.AbsoluteWarningLevel.ThresholdValue;

                                if (CurrentAlarm.AbsoluteModeAlarm.AbsoluteDangerLevel != null)
                                    Danger = CurrentAlarm.AbsoluteModeAlarm.AbsoluteDangerLevel.ThresholdValue;


                                // Alert may equal Warning but must not exceed it, while Warning
                                // must be strictly below Danger. For example, 2, 2, 5 passes and
                                // 2, 5, 5 fails. Alert and Danger are never compared with each
                                // other, and an unset level drops out of every check it is part
                                // of. So Alert 6 with Danger 5 and no Warning passes.
                                if (Warning.HasValue && Alert.HasValue && (Alert.Value > Warning.Value))
                                {
                                    TempValid = false;
                                }
                                if (Warning.HasValue && Danger.HasValue && (Warning.Value >= Danger.Value))
                                {
                                    TempValid = false;
                                }

                                if (!TempValid)
                                {
                                    string Title = _ResManager.GetString("z_capabosulutethinvalid", BLShared.CurrentUICulture);
                                    string Message = _ResManager.GetString("z_masabosulutethinvalid", BLShared.CurrentUICulture);
                                    // The resource text holds a backslash followed by n, and this
                                    // turns each pair into a real line break.
                                    MessageBox.Show(Message.Replace(@"\n", "\n"), Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    Valid = false;
                                }
                            }

                        }
                        // Validatio for safe values
                        if (CurrentAlarm.SafeModeAlarm != null)
                        {
                            if (Valid)
                            {
                                double? LowerLimit = CurrentAlarm.SafeModeAlarm.RealLowerLimt;
                                double? UpperLimit = CurrentAlarm.SafeModeAlarm.RealUpperLimit;

                                if (LowerLimit.HasValue && UpperLimit.HasValue)
                                {
                                    if (LowerLimit.Value >= UpperLimit.Value)
                                    {
                                        string Title = _ResManager.GetString("z_capsafethinvalid", BLShared.CurrentUICulture);
                                        string Message = _ResManager.GetString("z_massafethinvalid", BLShared.CurrentUICulture);
                                        MessageBox.Show(Message.Replace(@"\n", "\n"), Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        Valid = false;
                                    }
                                }

                            }
                        }
                        // Validation for Relative Value
                        if (CurrentAlarm.RelativeModeAlarm != null)
                        {
                            if (Valid)
                            {
                                for (int i = 0; i < CurrentAlarm.RelativeModeAlarm.RelativeLevels.Count; i++)
                                {
                                    // Each relative level needs DangerDifference strictly above
                                    // WarningDifference, so equal values fail. Both are double?,
                                    // and a lifted comparison with a null operand yields false, so
                                    // a level with either difference unset passes. The loop stops
                                    // at the first level that fails.
                                    if (CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference <=
                                        CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference)
                                    {
                                        string Title = _ResManager.GetString("z_capsafethinvalid", BLShared.CurrentUICulture);
                                        string Message = _ResManager.GetString("z_msgrelativethinvalid", BLShared.CurrentUICulture);
                                        MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        Valid = false;
                                        break;
                                    }
                                }
                            }
                        }


                        return Valid;
                    }
                    catch (Exception ex)
                    {
                        throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "ValidateAlarmData(Alarm CurrentAlarm)");
                    }
                }
        #endregion

        #region Alarm Operations
        /// <summary>
        /// This method is being used to retrive the AlarmName list 
        /// </summary>
        /// <returns>Returns the list of AlarmName</returns>
        public List<AlarmBase> RetrieveAlarmNameList()
        {
            try
            {
                return _DataAccess.GetAlarmNameList();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarmNameList()");
            }
        }
        /// <summary>
        /// This method is being used to retrieve an AlarmLevel based on the Enum AlarmLevel
        /// </summary>
        /// <param name="Level">Enum Alarm Level</param>
        /// <returns>Returns the required Alarm</returns>
        public AlarmLevel RetrieveAlarmLevel(AlarmLevels Level)
        {
            try
            {
                // For an enum backed by int, GetHashCode returns the underlying value, so Warning
                // becomes level ID 4.
                return RetrieveAlarmLevel(Level.GetHashCode());
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarmLevel(AlarmLevels AlarmLevel)");
            }

        }
        /// <summary>
        /// This method is being used to retrieve an Alarm Level based on the ID
        /// </summary>
        /// <param name="LevelID">Alarm Level ID</param>
        /// <returns>Returns the required Alarm</returns>
        public AlarmLevel RetrieveAlarmLevel(int LevelID)
        {
            try
            {
                return _DataAccess.GetAlarmLevel(LevelID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarmLevel(int LevelID)");
            }
        }
        /// <summary>
        /// This method is being used to retrieve the Full Alarm Levels List
        /// </summary>
        /// <returns>Returns the list of Alarm Levels</returns>
        public List<AlarmLevel> RetrieveAlarmLevels()
        {
            try
            {
                return _DataAccess.GetAlarmLevels();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarmLevels()");
            }
        }
        /// <summary>
        /// This method is being used to retrevie an Alarm based on Alarm ID
        /// </summary>
        /// <param name="AlarmID">Alarm ID</param>
        /// <returns>Returns the Required Alarm</returns>
        public Alarm RetrieveAlarm(int AlarmID)
        {
            try
            {
                Alarm Current = _DataAccess.GetAlarm(AlarmID);
                return Current;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarm(int AlarmID)");
            }
        }
        /// <summary>
        /// This method is being used to retrieve complete list of Alarms
        /// </summary>
        /// <returns>returns the list of Alarms</returns>
        public List<Alarm> RetrieveAlarms()
        {
            try
            {
                List<Alarm> Current = _DataAccess.GetAlarms();
                return Current;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarms()");
            }
        }
        /// <summary>
        /// This method is being used to retrieve alarms based on Alarm IDs
        /// </summary>
        /// <param name="AlarmIDs">Array of Alarm IDs</param>
        /// <returns>returns list of Alarms</returns>
        public List<Alarm> RetrieveAlarms(string[] AlarmIDs)
        {
            try
            {
                List<Alarm> AlarmList = _DataAccess.GetAlarms(AlarmIDs);
                return AlarmList;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarms(string[] AlarmIDs)");
            }
        }

        public List<Alarm> RetrieveAlarms(string[] AlarmIDs,bool WithAlarmLevel)
        {
            try
            {
                List<Alarm> AlarmList = _DataAccess.GetAlarms(AlarmIDs,WithAlarmLevel);
                return AlarmList;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarms(string[] AlarmIDs,bool WithAlarmLevel)");
            }
        }

        /// <summary>
        /// This method is beign used to retrieve any alarms based on Soft ID
        /// </summary>
        /// <param name="SoftID">Soft ID</param>
        /// <returns>Returns the List Of Alarms</returns>
        public List<Alarm> RetrieveAlarmsBySoftID(string SoftID)
        {
            try
            {
                List<Alarm> Current = _DataAccess.GetAlarmsBySoftID(SoftID);
                return Current;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarmsBySoftID(string SoftID)");
            }
        }
        /// <summary>
        /// This method is being used to retrieve alarms which are attached to the Addressed category
        /// </summary>
        /// <param name="CategoryID">CategoryID</param>
        /// <returns>returns list of alarms</returns>
        public List<Alarm> RetrieveAlarmsByCategoryID(int CategoryID)
        {
            try
            {
                List<Alarm> Alarmlist = _DataAccess.GetAlarmsByCategoryID(CategoryID);
                // An empty result shows a message but still returns the empty list. A null result
                // would throw on Count and surface as an GARRALIAException.
                if (Alarmlist.Count == 0)
                {
                    // Alarm does not exists
                    string Title = _ResManager.GetString("z_capnoalarmforsensor", BLShared.CurrentUICulture);
                    string Message = _ResManager.GetString("z_msgnoalarmforsensor", BLShared.CurrentUICulture);
                    MessageBox.Show(Message, Title,
                       MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return Alarmlist;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarmsByCategoryID(int CategoryID)");
            }
        }
        /// <summary>
        /// This method is being used to read AlarmReference base on the Reference ID and Trigger
        /// </summary>
        /// <param name="TriggerField">Trigger Field</param>
        /// <param name="ReferenceID">Alarm Reference ID</param>
        /// <returns>Returns The alarm reference</returns>
        public AlarmReference RetrieveAlarmReference(FieldsOnTrigger TriggerField, int ReferenceID)
        {
            try
            {
                return _DataAccess.GetAlarmReference(TriggerField, ReferenceID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarmReference(FieldsOnTrigger TriggerField, int ReferenceID)");
            }
        }

        /// <summary>
        /// This method is being used to retrieve Alarm References based on Softid and Field On Trigger
        /// </summary>
        /// <param name="TriggerField">Trigger Field</param>
        /// <param name="SoftID">Softid</param>
        /// <returns></returns>
        public List<AlarmReferenceView> RetrieveAlarmReferenceViews(FieldsOnTrigger TriggerField, string SoftID)
        {
            try
            {
                return _DataAccess.GetAlarmReferenceViews(TriggerField, SoftID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAlarmReferenceViews(FieldsOnTrigger TriggerField, string SoftID)");
            }
        } 
        #endregion

        #region  Save Operations
        /// <summary>
        /// This method us used to save Alarm
        /// </summary>
        /// <param name="CurrentAlarm">The Alarm which needs to be save</param>
        /// <returns>Returns true if Alarm save successfulloy</returns>
        public bool SaveAlarm(Alarm CurrentAlarm)
        {
            try
            {
                // Only _IsNewAlarm is set here, and _IsEditAlarm keeps whatever an earlier call
                // left. This does not change the outcome, because the name check needs either flag
                // to be true.
                _IsNewAlarm = true;
                
                // Validation sees the values as entered. Conversion to stored units happens only
                // after it passes, and it changes CurrentAlarm itself.
                if (ValidateAlarmData(CurrentAlarm))
                {
                    // Convert temperature value
                    this.ConvertValue(CurrentAlarm,true);
                    return _DataAccess.SaveAlarm(CurrentAlarm);
                }
                else
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "SaveAlarm(Alarm CurrentAlarm)");
            }
        }
        /// <summary>
        /// This method is being used to save/retrieve alarm with a transaction. When trying to save transaction will check if exists and available update that instead saving
        /// </summary>
        /// <param name="CurrentAlarm">Alarm which needs to be save or update</param>
        /// <param name="Trans">Transaction that needs to be used when executing the query</param>
        /// <returns>Returns the alarm id</returns>
        public int? RestoreAlarm(Alarm CurrentAlarm,IDbTransaction Trans,Statistics Counter)
        {
            try
            {
                // An existing alarm is matched on name, trigger field and sensor soft ID together.
                // A match is updated inside Trans, and anything else is inserted. On the update
                // path the matched ID is returned even when validation or the update fails. On the
                // insert path the result is null when validation fails. No unit conversion is done
                // here, so values are written as passed.
                int? AlarmID = _DataAccess.GetAlarmID(CurrentAlarm.AlarmName, CurrentAlarm.TriggerField, CurrentAlarm.AlarmSensor.SoftID);
                if (AlarmID.HasValue)
                {
                    _IsNewAlarm = false;
                    _IsEditAlarm = true;
                    CurrentAlarm.AlarmID = AlarmID;
                    if (ValidateAlarmData(CurrentAlarm) && _DataAccess.UpdateAlarm(CurrentAlarm, Trans))
                    {
                        // Fix Absolute Alarm Level References
                        if(CurrentAlarm.AbsoluteModeAlarm != null)
                        {
                            for (int i = 0; i < CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels.Count; i++)
                            {
                                // Swaps each level for the shared instance in _AlarmLevels with
                                // the same ID, so the cached alarm points at the same AlarmLevel
                                // objects as the rest of the loaded data. A level that is not
                                // found keeps the object it came with. LevelID.Value throws if a
                                // level has no ID.
                                int _LevelID = CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].AbsoluteAlarmLevel.LevelID.Value;
                                AlarmLevel FoundLevel = AlarmBusinessLogic._AlarmLevels.Find(delegate(AlarmLevel level) { return level.LevelID == _LevelID; });
                                if (FoundLevel != null)
                                {
                                    CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].AbsoluteAlarmLevel = FoundLevel;
                                }
                            }

                           
                        }
                        AlarmBusinessLogic.UpdateAlarmList(CurrentAlarm);
                        
                    }
                   
                }
                else
                {
                    _IsNewAlarm = true;
                    _IsEditAlarm = false;
                   
                    if (ValidateAlarmData(CurrentAlarm))
                    {
                        AlarmID = _DataAccess.SaveAndGetAlarmID(CurrentAlarm, Trans);
                        // Counted only for inserts. Updates of an existing alarm do not change
                        // Counter.
                        Counter.NewAlarms++;
                    }
                }
                return AlarmID;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RestoreAlarm(Alarm CurrentAlarm, IDbTransaction Trans)");
            }
        }
        /// <summary>
        /// This method is being used to save Alarm
        /// </summary>
        /// <param name="CurrentAlarm">Current Alarm which needs to be save</param>
        /// <param name="PreserveID">Preserve ID if required</param>
        /// <returns></returns>
        public bool SaveAlarm(Alarm CurrentAlarm, bool PreserveID)
        {
            try
            {
                _IsNewAlarm = true;
                if (ValidateAlarmData(CurrentAlarm))
                {
                    // Unlike SaveAlarm(Alarm), this overload does not call ConvertValue, so
                    // thresholds are stored exactly as passed.
                    return _DataAccess.SaveAlarm(CurrentAlarm, PreserveID);
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "SaveAlarm(Alarm CurrentAlarm, bool PreserveID)");
            }
        }

        /// <summary>
        /// This method is being used to save an alarm with a transaction and retrieve
        /// the alarm ID that would be stored even though transaction fails.
        /// </summary>
        /// <param name="CurrentAlarm"></param>
        /// <param name="Trans"></param>
        /// <returns>Returns the alarm id of the alarm saved.</returns>
        public int? SaveAndRetriveAlarmID(Alarm CurrentAlarm, IDbTransaction Trans)
        {
            // There is no try/catch here, so failures reach the caller as thrown rather than
            // wrapped in GARRALIAException. No unit conversion is done, and the result is null when
            // validation fails.
            int? _AlarmID = null;
            _IsNewAlarm = true;
            _IsEditAlarm = false;
            if (ValidateAlarmData(CurrentAlarm))
            {
                _AlarmID = _DataAccess.SaveAndGetAlarmID(CurrentAlarm, Trans);
            }
            
            return _AlarmID;
        }
        /// <summary>
        /// This method is being used to save and retrieve same alaram back to the caller
        /// </summary>
        /// <param name="CurrentAlarm">Alarm which needs to be save.</param>
        /// <returns>Returns The save alarm back to the called</returns>
        public Alarm SaveAndRetrieveAlarm(Alarm CurrentAlarm)
        {
            try
            {
                _IsNewAlarm = true;
                Alarm Current = null;
                if (ValidateAlarmData(CurrentAlarm))
                {
                    // Converts only after validation passes, which changes CurrentAlarm. The
                    // result stays null when validation fails.
                    this.ConvertValue(CurrentAlarm, true);
                    Current = _DataAccess.SaveAndGetAlarm(CurrentAlarm);
                   
                }
                return Current;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "SaveAndRetrieveAlarm(Alarm CurrentAlarm)");

            }
        }

        #endregion

        #region Update Operations
        /// <summary>
        /// This method is being used to update an alarm
        /// </summary>
        /// <param name="CurrentAlarm">Alarm which needs to be updated</param>
        /// <returns>returns true if update success</returns>
        public bool UpdateAlarm(Alarm CurrentAlarm,IDbTransaction Trans)
        {
            try
            {
                bool Success = false;
                _IsNewAlarm = false;
                _IsEditAlarm = true;
                // The order matters: validate on the entered values, convert, write, and only
                // after a successful write refresh the cached list and the category nodes. If the
                // write returns false, the cache and tree are left as they were, but CurrentAlarm
                // already holds converted values.
                if (ValidateAlarmData(CurrentAlarm))
                {
                    this.ConvertValue(CurrentAlarm, true);
                    if (_DataAccess.UpdateAlarm(CurrentAlarm, Trans))
                    {
                        AlarmBusinessLogic.UpdateAlarmList(CurrentAlarm);
                        this.UpdateAlarmAttachNodes(CurrentAlarm);
                        Success = true;
                    }
                }
                return Success;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "UpdateAlarm(Alarm CurrentAlarm, IDbTransaction Trans)");
            }
        }
        /// <summary>
        /// This method is being used to update an Alarm
        /// </summary>
        /// <param name="CurrentAlarm">Alarm trat needs to be updated</param>
        /// <returns>Returns true if updated success</returns> 
        public bool UpdateAlarm(Alarm CurrentAlarm)
        {
            try
            {
                bool Success = false;
                _IsNewAlarm = false;
                _IsEditAlarm = true;
                // Same steps as the overload above, without a transaction.
                if (ValidateAlarmData(CurrentAlarm))
                {
                    this.ConvertValue(CurrentAlarm, true);
                    if (_DataAccess.UpdateAlarm(CurrentAlarm))
                    {
                        AlarmBusinessLogic.UpdateAlarmList(CurrentAlarm);
                        this.UpdateAlarmAttachNodes(CurrentAlarm);
                        Success = true;
                    }
                }
                return Success;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "UpdateAlarm(Alarm CurrentAlarm)");
            }
        }
        /// <summary>
        /// This method is being used to update the category tree with updated alarms
        /// </summary>
        /// <param name="CurrentAlarm">Current Alarm</param>
        public void UpdateAlarmAttachNodes(Alarm CurrentAlarm)
        {
            try
            {
                
                // Reset first so the flag reports only this call. It ends true only if at least
                // one attached node found in TreeNodes is a CategoryView.
                _AttachAlarmUpdated = false;
                List<NodeBase> NodeList = RetrieveAttachedNodes(Convert.ToInt32(CurrentAlarm.AlarmID));
                for (int i = 0; i < NodeList.Count; i++)
                {
                    // as yields null for a tree node that is not a CategoryView, and such nodes
                    // are skipped.
                    CategoryView CurrentNode = NodeBusinessLogic.TreeNodes[NodeList[i].NodeID] as CategoryView;
                    if (CurrentNode != null)
                    {
                        List<Alarm> AlarmP = CurrentNode.AttachedAlarms;
                        // Any copy the node holds is replaced by CurrentAlarm, so the node and the
                        // cached list share one instance. The alarm is added even if the node did
                        // not hold it before.
                        Alarm Al = AlarmP.Find(delegate(Alarm Item) { return (Item.AlarmID == CurrentAlarm.AlarmID); });
                        if (Al != null)
                        {
                            CurrentNode.AttachedAlarms.Remove(Al);
                        }
                        CurrentNode.AttachedAlarms.Add(CurrentAlarm);
                        MeasurementBusinessLogic.RefreshAlarmLevel(Convert.ToInt32(NodeList[i].NodeID.ToString()));
                        NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(NodeList[i].NodeID.ToString()));
                        _AttachAlarmUpdated = true;

                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "UpdateAlarmAttachNodes(Alarm CurrentAlarm)");
            }
        }
        #endregion

        #region Attach & Detach Operations
        /// <summary>
        /// This method is being used to check if an alrm has been attached to any node
        /// </summary>
        /// <param name="CurrentAlarmID">Alarm ID</param>
        /// <returns>returns true if attached</returns>
        public bool IsAttached(int CurrentAlarmID)
        {
            try
            {
                return _DataAccess.IsAlarmAttached(CurrentAlarmID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "IsAttached(int CurrentAlarmID)");
            }
        }

        /// <summary>
        /// This method is being used to attach a new alarm to a node
        /// </summary>
        /// <param name="CategoryID">Category ID</param>
        /// <param name="AlarmID">Alarm ID</param>
        /// <returns>returns true if operation success.</returns>
        public bool AttachAlarm(int CategoryID,int AlarmID)
        {
            try
            {
                // If the alarm is already attached, a message is shown and false is returned
                // without writing anything.
                if(_DataAccess.IsAlarmAttached(AlarmID,CategoryID))
                {
                    // Alarm has already been attached
                    string Title = _ResManager.GetString("z_capalreadyatthtocat", BLShared.CurrentUICulture);
                    string Message = _ResManager.GetString("z_magalreadyatthtocat", BLShared.CurrentUICulture);
                    MessageBox.Show(Message, Title, 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }else
                {
                    return _DataAccess.AttachAlarm(CategoryID,AlarmID);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "AttachAlarm(int CategoryID, int AlarmID)");
            }
        }

        /// <summary>
        /// This method is being used to attach new alarm to a category
        /// </summary>
        /// <param name="CategoryIDs">Category IDs</param>
        /// <param name="AlarmID">AlarmID</param>
        /// <returns>returns true if operation success.</returns>
        public bool AttachAlarm(string[] CategoryIDs, int AlarmID)
        {
            try
            {
                // Same rule as the single-category overload, checked against the whole set of IDs
                // in one call.
                if (_DataAccess.IsAlarmAttached(AlarmID, CategoryIDs))
                {
                    // Alarm has already been attached
                    string Title = _ResManager.GetString("z_capalreadyatthtocats", BLShared.CurrentUICulture);
                    string Message = _ResManager.GetString("z_msgalreadyatthtocats", BLShared.CurrentUICulture);
                    MessageBox.Show(Message, Title,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                else
                {
                    return _DataAccess.AttachAlarm(CategoryIDs, AlarmID);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "AttachAlarm(string[] CategoryIDs, int AlarmID)");
            }
        }
        /// <summary>
        /// This method is being used to detach Alarm from a category
        /// </summary>
        /// <param name="CategoryID">Category ID</param>
        /// <param name="AlarmID">Alarm Id</param>
        /// <returns>returns true if operation success.</returns>
        public bool DetachAlarm(int CategoryID, int AlarmID)
        {
            try
            {
                return _DataAccess.DetachAlarm(CategoryID, AlarmID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "DetachAlarm(int CategoryID, int AlarmID)");
            }
        }

        /// <summary>
        /// This method is being used to detach alarm from a categort
        /// </summary>
        /// <param name="CategoryID">Category ID</param>
        /// <returns>returns true if operation success.</returns>
        public bool DetachAllAlarms(int CategoryID)
        {
            try
            {
                return _DataAccess.DetachAllAlarms(CategoryID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "DetachAllAlarms(int CategoryID)");
            }
        }
        /// <summary>
        /// This method is being used to delete an alarm
        /// </summary>
        /// <param name="CurrentAlarmID">Alarm ID</param>
        /// <returns>returns true if operation success.</returns>
        public bool DeleteAlarm(int CurrentAlarmID)
        {
            try
            {
                // Both branches ask the user to confirm, and an attached alarm gets its own
                // warning text. Declining either one returns false and changes nothing.
                bool ContinueDelete = false;
                if (_DataAccess.IsAlarmAttached(CurrentAlarmID))
                {
                    string Title = _ResManager.GetString("z_capconfrmdeleteattached", BLShared.CurrentUICulture);
                    string Message = _ResManager.GetString("z_msgconfrmdeleteattached", BLShared.CurrentUICulture);

                    if (MessageBox.Show(Message, Title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ContinueDelete = true;
                    }
                }else
                {
                    string Title = _ResManager.GetString("z_capconfrmdelete", BLShared.CurrentUICulture);
                    string Message = _ResManager.GetString("z_msgconfrmdelete", BLShared.CurrentUICulture);

                    if (MessageBox.Show(Message, Title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ContinueDelete = true;
                    }
                }

                if (ContinueDelete)
                {
                    // The attached nodes are read before the delete, and the tree cleanup below
                    // works from this list.
                    List<NodeBase> NodeList = this.RetrieveAttachedNodes(CurrentAlarmID);

                    _DataAccess.DeleteAlarm(CurrentAlarmID);
                    this.DeleteAlarmFromAttachNodes(NodeList, CurrentAlarmID);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "DeleteAlarm(int CurrentAlarmID)");
            }
        }
        /// <summary>
        /// This method is being used to remove attached alarm from a node.
        /// </summary>
        /// <param name="NodeList">Node List</param>
        /// <param name="CurrentAlarmID">AlarmID</param>
        public void DeleteAlarmFromAttachNodes(List<NodeBase> NodeList, int CurrentAlarmID)
        {
            try
            {
                // Reset first for the same reason as in UpdateAlarmAttachNodes, so the flag
                // reports only this call.
                _AttachAlarmUpdated = false;
                for (int i = 0; i < NodeList.Count; i++)
                {
                    CategoryView CurrentNode = NodeBusinessLogic.TreeNodes[NodeList[i].NodeID] as CategoryView;
                    if (CurrentNode != null)
                    {
                        List<Alarm> AlarmP = CurrentNode.AttachedAlarms;
                        Alarm Al = AlarmP.Find(delegate(Alarm Item) { return (Item.AlarmID == CurrentAlarmID); });
                        if (Al != null)
                        {
                            CurrentNode.AttachedAlarms.Remove(Al);
                        }
                        MeasurementBusinessLogic.RefreshAlarmLevel(Convert.ToInt32(NodeList[i].NodeID.ToString()));
                        NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(NodeList[i].NodeID.ToString()));
                      
                        _AttachAlarmUpdated = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "UpdateAlarmAttachNodes(Alarm CurrentAlarm)");
            }
        }
        /// <summary>
        /// This method is being used to retrieve Nodes attached for a given alarm ID
        /// </summary>
        /// <returns>Returns the Attach Nodes List</returns>
        public List<NodeBase> RetrieveAttachedNodes(int AlarmID)
        {
            try
            {
                return _DataAccess.GetAttachedNodes(AlarmID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveAttachedNodes(int AlarmID)");
            }
        }

        public Hashtable RetrieveRelativeValues(List<Alarm> Alarms,List<string> NodeIds)
        {
            try
            {
                return _DataAccess.GetRelativeValues(Alarms, NodeIds);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "RetrieveRelativeValues(List<Alarm> Alarms)");
            }
        }

        public bool SaveRelatieveValues(Hashtable RelativeVales)
        {
            try
            {
                return _DataAccess.SaveRelatieveValues(RelativeVales);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "SaveRelatieveValues(Hashtable RelativeVales)");
            }
        } 

        #endregion

        #region Private Methods
        /// <summary>
        /// Rewrites the thresholds of CurrentAlarm in place, picking the converter by sensor group
        /// and trigger field. Temperature is used for the Tempreture group with any trigger, and
        /// for Humidity_Temperature on Dry. Acceleration is used for Accelerometer_Basic on
        /// RMSAcceleration or PeakAcceleration, and velocity for Accelerometer_Basic on RMSSpeed.
        /// Any other combination leaves the values as they are. Absolute thresholds and safe limits
        /// go through the value converters, while relative differences go through the percentage
        /// converters. Because the object itself is changed, converting the same alarm twice
        /// applies the conversion twice. Every call in this class passes InsertToDB as true.
        /// </summary>
        private void ConvertValue(Alarm CurrentAlarm,bool InsertToDB)
        {
            try
            {
                if (CurrentAlarm.AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                {
                    if (CurrentAlarm.AbsoluteModeAlarm != null)
                    {
                        for (int i = 0; i < CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels.Count; i++)
                        {
                            CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].ThresholdValue =
                                new double?(MeasurementBusinessLogic.ConvertTemperatureValue(Convert.ToDouble(CurrentAlarm.AbsoluteModeAlarm.
                                AbsoluteLevels[i].ThresholdValue), InsertToDB));
                        }
                    }
                    if (CurrentAlarm.SafeModeAlarm != null)
                    {
                        if (CurrentAlarm.SafeModeAlarm.LowerLimit != null)
                            CurrentAlarm.SafeModeAlarm.LowerLimit =
                                new double?(MeasurementBusinessLogic.ConvertTemperatureValue(Convert.ToDouble
                                (CurrentAlarm.SafeModeAlarm.LowerLimit), InsertToDB));

                        if (CurrentAlarm.SafeModeAlarm.UpperLimit != null)
                            CurrentAlarm.SafeModeAlarm.UpperLimit =
                                new double?(MeasurementBusinessLogic.ConvertTemperatureValue(Convert.ToDouble
                                (CurrentAlarm.SafeModeAlarm.UpperLimit), InsertToDB));
                    }
                    if (CurrentAlarm.RelativeModeAlarm != null)
                    {
                        for (int i = 0; i < CurrentAlarm.RelativeModeAlarm.RelativeLevels.Count; i++)
                        {
                            // Value throws on an unset difference, and that exception reaches the
                            // caller as an GARRALIAException from the catch below.
                            CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference =
                                new double?(MeasurementBusinessLogic.ConvertTemperaturePercentage(CurrentAlarm.RelativeModeAlarm.
                                RelativeLevels[i].WarningDifference.Value, InsertToDB));

                            CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference =
                                new double?(MeasurementBusinessLogic.ConvertTemperaturePercentage(CurrentAlarm.RelativeModeAlarm.
                                RelativeLevels[i].DangerDifference.Value, InsertToDB));
                        }
                    }
                }
                else if (CurrentAlarm.AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature && CurrentAlarm.TriggerField == FieldsOnTrigger.Dry)
                {
                    if (CurrentAlarm.AbsoluteModeAlarm != null)
                    {
                        for (int i = 0; i < CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels.Count; i++)
                        {
                            CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].ThresholdValue =
                                new double?(MeasurementBusinessLogic.ConvertTemperatureValue(Convert.ToDouble(CurrentAlarm.AbsoluteModeAlarm.
                                AbsoluteLevels[i].ThresholdValue), InsertToDB));
                        }
                    }
                    if (CurrentAlarm.SafeModeAlarm != null)
                    {
                        if (CurrentAlarm.SafeModeAlarm.LowerLimit != null)
                            CurrentAlarm.SafeModeAlarm.LowerLimit =
                                new double?(MeasurementBusinessLogic.ConvertTemperatureValue(Convert.ToDouble
                                (CurrentAlarm.SafeModeAlarm.LowerLimit), InsertToDB));

                        if (CurrentAlarm.SafeModeAlarm.UpperLimit != null)
                            CurrentAlarm.SafeModeAlarm.UpperLimit =
                                new double?(MeasurementBusinessLogic.ConvertTemperatureValue(Convert.ToDouble
                                (CurrentAlarm.SafeModeAlarm.UpperLimit), InsertToDB));
                    }
                    if (CurrentAlarm.RelativeModeAlarm != null)
                    {
                        for (int i = 0; i < CurrentAlarm.RelativeModeAlarm.RelativeLevels.Count; i++)
                        {
                            CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference =
                                new double?(MeasurementBusinessLogic.ConvertTemperaturePercentage(CurrentAlarm.RelativeModeAlarm.
                                RelativeLevels[i].WarningDifference.Value, InsertToDB));

                            CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference =
                                new double?(MeasurementBusinessLogic.ConvertTemperaturePercentage(CurrentAlarm.RelativeModeAlarm.
                                RelativeLevels[i].DangerDifference.Value, InsertToDB));
                        }
                    }
                }
                else
                {
                    if (CurrentAlarm.AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic && (CurrentAlarm.TriggerField == FieldsOnTrigger.RMSAcceleration || CurrentAlarm.TriggerField == FieldsOnTrigger.PeakAcceleration))
                    {
                        if (CurrentAlarm.AbsoluteModeAlarm != null)
                        {
                            for (int i = 0; i < CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels.Count; i++)
                            {
                                CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].ThresholdValue =
                                    new double?(MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(CurrentAlarm.AbsoluteModeAlarm.
                                    AbsoluteLevels[i].ThresholdValue), InsertToDB));
                            }
                        }
                        if (CurrentAlarm.SafeModeAlarm != null)
                        {
                            CurrentAlarm.SafeModeAlarm.LowerLimit =
                                new double?(MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble
                                (CurrentAlarm.SafeModeAlarm.LowerLimit), InsertToDB));

                            CurrentAlarm.SafeModeAlarm.UpperLimit =
                                new double?(MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble
                                (CurrentAlarm.SafeModeAlarm.UpperLimit), InsertToDB));
                        }
                        if (CurrentAlarm.RelativeModeAlarm != null)
                        {
                            for (int i = 0; i < CurrentAlarm.RelativeModeAlarm.RelativeLevels.Count; i++)
                            {
                                CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference =
                                    new double?(MeasurementBusinessLogic.ConvertAccelerationPercentage(CurrentAlarm.RelativeModeAlarm.
                                    RelativeLevels[i].WarningDifference.Value, InsertToDB));

                                CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference =
                                    new double?(MeasurementBusinessLogic.ConvertAccelerationPercentage(CurrentAlarm.RelativeModeAlarm.
                                    RelativeLevels[i].DangerDifference.Value, InsertToDB));
                            }
                        }
                    }
                    else if (CurrentAlarm.AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic && CurrentAlarm.TriggerField == FieldsOnTrigger.RMSSpeed)
                    {
                        if (CurrentAlarm.AbsoluteModeAlarm != null)
                        {
                            for (int i = 0; i < CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels.Count; i++)
                            {
                                CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].ThresholdValue =
                                    new double?(MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble(CurrentAlarm.AbsoluteModeAlarm.
                                    AbsoluteLevels[i].ThresholdValue), InsertToDB));
                            }
                        }
                        if (CurrentAlarm.SafeModeAlarm != null)
                        {
                            CurrentAlarm.SafeModeAlarm.LowerLimit =
                                new double?(MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble
                                (CurrentAlarm.SafeModeAlarm.LowerLimit), InsertToDB));

                            CurrentAlarm.SafeModeAlarm.UpperLimit =
                                new double?(MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble
                                (CurrentAlarm.SafeModeAlarm.UpperLimit), InsertToDB));
                        }
                        if (CurrentAlarm.RelativeModeAlarm != null)
                        {
                            for (int i = 0; i < CurrentAlarm.RelativeModeAlarm.RelativeLevels.Count; i++)
                            {
                                CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference =
                                    new double?(MeasurementBusinessLogic.ConvertVelocityPercentage(CurrentAlarm.RelativeModeAlarm.
                                    RelativeLevels[i].WarningDifference.Value, InsertToDB));

                                CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference =
                                    new double?(MeasurementBusinessLogic.ConvertVelocityPercentage(CurrentAlarm.RelativeModeAlarm.
                                    RelativeLevels[i].DangerDifference.Value, InsertToDB));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmBusinessLogic", "ConvertTemperatureValue(Alarm CurrentAlarm, bool InsertToDB)");
            }
        }
        #endregion
    }
}
