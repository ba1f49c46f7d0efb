using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Data;

using System.Windows.Forms;
using System.Xml.Serialization;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using ZedGraph;

using RentaZo;
using RentaZo.Base_Classes;

namespace RentaZo.Sensor
{
    /// <summary>
    /// Business Logic for Sensor
    /// </summary>
    public class SensorBusinessLogic
    {
        #region Enums

        /// <summary>
        /// Enum of Sensor Groups
        /// </summary>
        public enum SensorGroups
        {
            Ultrasound_Basic = 0,
            Ultrasound_Extended = 1,
            Acoustic_Basic = 2,
            Acoustic_Extended = 3,
            RPM = 4,
            Tempreture = 5,
            MassFlow = 6,
            None = 7,
            Humidity_Temperature = 8,
            Accelerometer_Basic = 9,
            Accelerometer_Extended = 10,
        }

        /// <summary>
        /// Enum of Temperature Units
        /// </summary>
        public enum TemparetureUnits
        {
            Celcius,
            Fahrenheit,
        }

        /// <summary>
        /// Enum of Acceleration Units
        /// </summary>
        public enum AccelerationUnits
        {
            g,
            MillimeterPerSecSquared,
            InchPerSecSquared
        }

        /// <summary>
        /// Enum of velocity units
        /// </summary>
        public enum VelocityUnits
        {
            MillimeterSecond,
            InchPerSecond,
        }

        #endregion

        #region 270 Survey Forbidden Sensors

        /// <summary>
        /// Shared by every caller: the getter hands out this list itself, so any change a caller
        /// makes to it is seen everywhere.
        /// </summary>
        private static List<string> forbiddenSensorsfor270survey = new List<string>();

        /// <summary>
        /// Gets the list of forbidden acoustic extended sensors to be used for 270 survey.
        /// </summary>
        public static List<string> ForbiddenSensorsFor270Survey
        {
            get
            {
                // Filled on first access only. If a caller empties the list, the next read adds
                // the eight SoftIDs again.
                if (forbiddenSensorsfor270survey.Count == 0)
                {
                    forbiddenSensorsfor270survey.Add("0x0209");
                    forbiddenSensorsfor270survey.Add("0x0219");
                    forbiddenSensorsfor270survey.Add("0x0229");
                    forbiddenSensorsfor270survey.Add("0x0239");

                    forbiddenSensorsfor270survey.Add("0x0309");
                    forbiddenSensorsfor270survey.Add("0x0319");
                    forbiddenSensorsfor270survey.Add("0x0329");
                    forbiddenSensorsfor270survey.Add("0x0339");
                }

                return (forbiddenSensorsfor270survey);
            }
        }

        #endregion

        #region Initialize, Validate, VersionUpdate Sensor

        /// <summary>
        /// Initialize Sensors in database
        /// </summary>
        /// <returns>True - if Success, False - Error</returns>
        public bool InitializeSensor()
        {
            // Loads the built-in sensor catalogue from the embedded Sensors XML resource into a
            // freshly created schema. Every failure is rethrown, so the method never returns
            // false.
            try
            {
                // Tables must exist before the groups and sensors below are written into them.
                _DataAccess.CreateDatabaseObjects();

                List<SensorGroup> _SensorGroups = new List<SensorGroup>();

                XmlSerializer _Serializer = null;
                Stream _MyStream = null;

                _Serializer = new XmlSerializer(_SensorGroups.GetType());
                _MyStream = new MemoryStream(Properties.Resources.Sensors);

                _SensorGroups = (List<SensorGroup>)_Serializer.Deserialize(_MyStream);

                this._DataAccess.SaveAllSensorsWithGroups(_SensorGroups);

                // Runs only after the bulk insert, so the auto ID is set once all built-in sensors
                // are stored.
                this._DataAccess.SetSensorAutoID();

                return true;
            }
            catch (Exception _Exp)
            {
                throw _Exp;
            }
        }

        /// <summary>
        /// Validate Sensor
        /// </summary>
        /// <param name="CurrentSensor">Sensor</param>
        /// <returns>True - sensor valid, False: invalid sensor</returns>
        private bool ValidateSensor(Sensor CurrentSensor)
        {
            // The checks stop at the first failure and show exactly one exclamation box for it. A
            // false result means the user has already been told why.
            bool _Valid = true;

            // Validate SensorGroupID
            if (CurrentSensor.SensorGroupID == null)
            {
                string title = _ResManager.GetString("String11", BLShared.CurrentUICulture);
                string message = _ResManager.GetString("String10", BLShared.CurrentUICulture);

                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _Valid = false;
            }
            // Validate SoftID
            else if (CurrentSensor.SoftID == string.Empty)
            {
                string title = _ResManager.GetString("String13", BLShared.CurrentUICulture);
                string message = _ResManager.GetString("String12", BLShared.CurrentUICulture);

                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _Valid = false;
            }
            // Validate HardID
            else if (CurrentSensor.HardID == string.Empty)
            {
                string title = _ResManager.GetString("String15", BLShared.CurrentUICulture);
                string message = _ResManager.GetString("String14", BLShared.CurrentUICulture);

                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _Valid = false;
            }
            // Validate SensorName
            else if (CurrentSensor.SensorName == string.Empty)
            {
                string title = _ResManager.GetString("String17", BLShared.CurrentUICulture);
                string message = _ResManager.GetString("String16", BLShared.CurrentUICulture);

                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _Valid = false;
            }
            else
            {
                // Validate SoftID
                Sensor _Sensor = this.RetrieveSensor(CurrentSensor.SoftID);
                // A SoftID may belong to one sensor only. A match with the same SensorID is the
                // sensor being edited. A new sensor has a null SensorID, so any match is a
                // conflict.
                if (_Sensor != null)
                {
                    if (_Sensor.SensorID != CurrentSensor.SensorID)
                    {
                        string title = _ResManager.GetString("String19", BLShared.CurrentUICulture);
                        string message = _ResManager.GetString("String18", BLShared.CurrentUICulture);

                        MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        _Valid = false;
                        // Return here so the user sees the SoftID conflict alone and not a second
                        // name message.
                        return _Valid; // To avoid next validation check will rise conflict
                    }
                }

                // Validate SensorName
                List<Sensor> _Sensors = this.RetrieveSensor(CurrentSensor.SensorGroupID.Value, CurrentSensor.SensorName);
                if (_Sensors.Count > 0)
                {
                    // Only the first same-named sensor in the group is compared. A name is unique
                    // within its group, not across groups.
                    if (_Sensors[0].SensorID != CurrentSensor.SensorID)
                    {
                        string title = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        string message = _ResManager.GetString("String20", BLShared.CurrentUICulture);

                        MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        _Valid = false;
                    }
                }
            }

            return _Valid;
        }

        /// <summary>
        /// (2009-Sept-21-V2009.09.21.00.00.00) Verify Sensors and Groups and Update
        /// </summary>
        /// <returns>True - success, false - error</returns>
        private bool VerifyAndUpdateSensors(bool SensorNameExtensionChanged)
        {
            // Merges the embedded catalogue into an existing database. A group is matched by type
            // and created if absent. A sensor is matched by SoftID: it is inserted when new, and
            // otherwise the stored row is updated from the resource. Returns true or throws.
            try
            {
                List<SensorGroup> _SensorGroups = new List<SensorGroup>();

                XmlSerializer _Serializer = null;
                Stream _MyStream = null;

                _Serializer = new XmlSerializer(_SensorGroups.GetType());
                _MyStream = new MemoryStream(Properties.Resources.Sensors);
                _SensorGroups = (List<SensorGroup>)_Serializer.Deserialize(_MyStream);

                for (int i = 0; i < _SensorGroups.Count; i++)
                {
                    // Check Existing Group 
                    SensorGroup _TmpGroup = this.RetrieveSensorGroup(_SensorGroups[i].SensorGroupType);

                    int? _GroupID = null;
                    // Save Sensor Group When Not Exist
                    if (_TmpGroup == null)
                    {
                        _GroupID = this._DataAccess.SaveSensorGroup(_SensorGroups[i]);
                    }
                    else
                    {
                        _GroupID = _TmpGroup.SensorGroupID;
                    }

                    for (int j = 0; j < _SensorGroups[i].Sensors.Count; j++)
                    {
                        // Retrieve Sensor
                        Sensor _Sensor = this.RetrieveSensor(_SensorGroups[i].Sensors[j].SoftID);
                        // An unmatched SoftID becomes a new row. A SoftID must therefore be
                        // renamed in the database before this runs, or the resource entry is added
                        // beside the old row.
                        if (_Sensor == null)
                        {
                            List<Sensor> _Sensors = new List<Sensor>();
                            _Sensors.Add(_SensorGroups[i].Sensors[j]);

                            // The new sensor goes into the group ID found or created above for
                            // this resource group.
                            this._DataAccess.SaveSensors(Convert.ToInt32(_GroupID), _Sensors);
                        }
                        else
                        {
                            this._DataAccess.UpdateSensor(_Sensor, _SensorGroups[i].Sensors[j], SensorNameExtensionChanged);
                        }
                    }
                }
                return true;
            }
            catch (Exception _Exp)
            {
                throw new GARRALIAException(_Exp.Message, "SensorBusinessLogic", "VerifyAndUpdateSensors(Boolean SensorNameExtensionChanged)");
            }
        }

        /// <summary>
        /// (2012-Nov-16-V2012.11.16.00.00.00) Used to Update MeasurementNodes Names to use the values of S1 and S2
        /// trough MetaData extended table
        /// </summary>
        private void UpdateMeasurementNodeNames_2012November16()
        {
            // Walks the resource catalogue and renames measurement nodes only for ultrasound and
            // accelerometer groups. Other group types are left untouched.
            try
            {
                List<SensorGroup> _SensorGroups = new List<SensorGroup>();

                XmlSerializer _Serializer = null;
                Stream _MyStream = null;

                _Serializer = new XmlSerializer(_SensorGroups.GetType());
                _MyStream = new MemoryStream(Properties.Resources.Sensors);
                _SensorGroups = (List<SensorGroup>)_Serializer.Deserialize(_MyStream);

                for (int i = 0; i < _SensorGroups.Count; i++)
                {
                    // Check Existing Group 
                    SensorGroup _TmpGroup = this.RetrieveSensorGroup(_SensorGroups[i].SensorGroupType);

                    if (_TmpGroup != null && (_TmpGroup.SensorGroupType == SensorGroups.Ultrasound_Basic || _TmpGroup.SensorGroupType == SensorGroups.Ultrasound_Extended ||
                        _TmpGroup.SensorGroupType == SensorGroups.Accelerometer_Basic || _TmpGroup.SensorGroupType == SensorGroups.Accelerometer_Extended))
                    {
                        for (int j = 0; j < _SensorGroups[i].Sensors.Count; j++)
                        {
                            // Retrieve Sensor
                            Sensor _Sensor = this.RetrieveSensor(_SensorGroups[i].Sensors[j].SoftID);
                            // Find procedures for this sensor and update MeasurementNode names
                            this._DataAccess.UpdateMeasurementNodeNamesExtension_2012November16(_Sensor, _SensorGroups[i].Sensors[j]);                            
                        }
                    }
                }                
            }
            catch (Exception _Exp)
            {
                throw new GARRALIAException(_Exp.Message, "SensorBusinessLogic", "UpdateMeasurementNodeNames_2012November16()");
            }
        }

        private bool UpdateSensorSoftID(string oldSoftID, string newSoftID)
        {
            try
            {
                this._DataAccess.UpdateSensorSoftID(oldSoftID, newSoftID);

                return true;
            }
            catch (Exception _Exp)
            {
                throw new GARRALIAException(_Exp.Message, "SensorBusinessLogic", "UpdateSensorSoftID(string oldSoftID, string newSoftID)");
            }
        }

        private bool ReplaceSoftID_FK_Constraints()
        {
            try
            {
                this._DataAccess.ReplaceSoftID_FK_Constraints();

                return true;
            }
            catch (Exception _Exp)
            {
                throw new GARRALIAException(_Exp.Message, "SensorBusinessLogic", "ReplaceSoftID_FK_Constraints()");
            }
        }

        /// <summary>
        /// Version Update
        /// </summary>
        /// <param name="CurrentVersion">CurrentVersion</param>
        /// <returns>True - success / False - in case of failure</returns>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            // Each release branch runs its own fixed order of schema changes and sensor merges.
            // Versions not named here go straight to the data layer.
            try
            {
                // Version 2009-Oct-27 [Version.2009.10.27.00.00.00]
                if (CurrentVersion == BLShared.UASVersions.Add_New_Sensors_2009Sept21)
                {
                    // The sensor parameter columns are added before the merge, because the merged
                    // sensors carry ParameterOne to ParameterFour.
                    this._DataAccess.VersionUpdate(BLShared.UASVersions.Add_Sensor_Parameter_Columns_2009Oct27);
                    this.VerifyAndUpdateSensors(false);
                }

                // Version 2010-Mar-11 [Version.2010.03.11.00.00.00]
                // Version 2010-May-31 [Version.2010.05.31.00.00.00]
                // Version 2010-June-03 [Version.2010.06.03.00.00.00]
                else if (CurrentVersion == BLShared.UASVersions.Add_Humidity_Accelarometer_SensorTypes_2010Mar11 ||
                    CurrentVersion == BLShared.UASVersions.Add_Needle_USSensors_Modify_Existing_Names_2010May31 ||
                    CurrentVersion == BLShared.UASVersions.Change_Accelerometer_mVG_Sensors_2010June03)
                {
                    // The same parameter-column step runs first again, so these releases work even
                    // when the Oct 2009 step has not been applied. Then the release's own change
                    // runs, then the merge. The sequence value is adjusted last, after the new
                    // sensors are inserted.
                    this._DataAccess.VersionUpdate(BLShared.UASVersions.Add_Sensor_Parameter_Columns_2009Oct27);
                    this._DataAccess.VersionUpdate(CurrentVersion);
                    this.VerifyAndUpdateSensors(false);
                    this._DataAccess.VersionUpdate(BLShared.UASVersions.Change_SensorSeq_Current_Value_2009Oct27);
                }
                else if (CurrentVersion == BLShared.UASVersions.Rename_Sensors_Name_2011April27)
                {
                    this.VerifyAndUpdateSensors(false);
                }
                else if (CurrentVersion == BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17)
                {
                    // It's necessary to remove the FK constraints: PrimarySensorSoftID and SecondarySensorSoftID
                    this.ReplaceSoftID_FK_Constraints();

                    // Update SoftID 0x0D01 -> 0x0E01
                    this.UpdateSensorSoftID("0x0D01", "0x0E01");   
                    // Update SoftID 0x0D02 -> 0x0E02
                    this.UpdateSensorSoftID("0x0D02", "0x0E02");   

                    // True tells the data layer that sensor name extensions changed in this
                    // release.
                    this.VerifyAndUpdateSensors(true);
                }
                else if (CurrentVersion == BLShared.UASVersions.Update_MeasurementNodes_names_and_Add_speed_for_vib_dyn_2012November16)
                {                    
                    this.UpdateMeasurementNodeNames_2012November16();                    
                }
                else
                {
                    this._DataAccess.VersionUpdate(CurrentVersion);
                }

                return true;
            }
            catch (Exception _Exp)
            {
                throw new GARRALIAException(_Exp.Message, "NarrativeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        #endregion

        #region Save Sensor / Sensors with Groups

        /// <summary>
        /// Save All Sensors with Groups
        /// </summary>
        /// <param name="SensorGroups">Sensor Groups</param>
        /// <returns>True - success / False - in case of failure</returns>
        public bool SaveSensorsWithGroups(List<SensorGroup> SensorGroups)
        {
            // Delegates directly to the data layer without ValidateSensor, so no message boxes and
            // no duplicate checks.
            return this._DataAccess.SaveAllSensorsWithGroups(SensorGroups);
        }
        /// <summary>
        /// Save all Sensors with Groups with specific sensorid
        /// </summary>
        /// <param name="SensorGroups">Sensor Groups</param>
        /// <param name="SaveWithID">Boolean indicating if its sensor id needs to be saved with</param>
        /// <returns>True - success / False - in case of failure</returns>
        public bool SaveSensorsWithGroups(List<SensorGroup> SensorGroups, bool SaveWithID)
        {
            // The data layer reports progress through SensorCounterDelegate. Resetting the count
            // here makes each bulk save start at zero.
            this._DataAccess.SensorCounter = 0; // initailize it to 0 as sensor storing has started
            return this._DataAccess.SaveAllSensorsWithGroups(SensorGroups, SaveWithID);
        }

        /// <summary>
        /// Save Sensor
        /// </summary>
        /// <param name="SensorID"></param>
        /// <param name="GroupID"></param>
        /// <param name="SoftID"></param>
        /// <param name="SensorName"></param>
        /// <param name="HardID"></param>
        /// <param name="ParameterOne"></param>
        /// <param name="ParameterTwo"></param>
        /// <param name="ParameterThree"></param>
        /// <param name="ParameterFour"></param>
        /// <returns>True - success / False - in case of failure</returns>
        public bool SaveSensor(int? SensorID, int GroupID, string SoftID, string SensorName, string HardID, int? ParameterOne, int? ParameterTwo, int? ParameterThree, int? ParameterFour)
        {
            // Stays false when validation fails. The caller then gets false after the user has
            // already seen the message.
            bool _AfterSaving = false;

            Sensor _Sensor = new Sensor();
            _Sensor.SensorID = SensorID;
            _Sensor.SoftID = SoftID;
            _Sensor.SensorGroupID = GroupID;
            _Sensor.SensorName = SensorName;
            _Sensor.HardID = HardID;
            _Sensor.ParameterOne = ParameterOne;
            _Sensor.ParameterTwo = ParameterTwo;
            _Sensor.ParameterThree = ParameterThree;
            _Sensor.ParameterFour = ParameterFour;

            List<Sensor> _Sensors = new List<Sensor>();
            _Sensors.Add(_Sensor);
            if (this.ValidateSensor(_Sensor))
            {
                // A null SensorID means a new sensor and an insert. Any value updates the existing
                // row.
                if (SensorID == null)
                {
                    // Save Sensor
                    _AfterSaving = this._DataAccess.SaveSensors(GroupID, _Sensors);
                }
                else
                {
                    // Update Sensor
                    _AfterSaving = this._DataAccess.UpdateSensors(_Sensors);
                }
            }
            return _AfterSaving;
        }
        /// <summary>
        /// Creates SensorSoft ID for intelligent sensors
        /// </summary>
        /// <param name="GroupID">Sensor Group ID</param>
        /// <returns>Sensor Soft ID</returns>
        public string CreateIntellSensorSoftID(int GroupID)
        {
            // Builds the next free SoftID in a group. The prefix is the first sensor's SoftID
            // without its last two characters. Candidates are tried from 255 downward as uppercase
            // hex. Example: with first SoftID "0x0E01", the prefix is "0x0E" and the first
            // candidate is "0x0EFF"; if that is taken, "0x0EFE" is tried next. The group must
            // already hold at least one sensor.
            try
            {
                string _retSensorID = string.Empty;
                // get all intelligent sensors
                List<Sensor> _Sensors = this.RetrieveAllSensorsInSensorGroup(GroupID);
                // Get the starting sequence of sensor softid
                _retSensorID = _Sensors[0].SoftID.Substring(0, _Sensors[0].SoftID.Length - 2);
                // since intelligent sensor softids are always 255
                int _sensorint = 255;
                bool _foundID = false; // status which states that available softid is found or not
                // loop to check for sensor softid and create
                for (int i = _sensorint; i > 0; i--)
                {
                    string _TestID = _retSensorID + i.ToString("X"); // create figure in HEX
                    // check if resources already contain the id formed, if not then create one
                    var _sresourcesPath = from esen in _Sensors
                                          where esen.SoftID == _TestID
                                          select esen;
                    List<Sensor> _matchedSLis = new List<Sensor>();
                    foreach (Sensor _sen in _sresourcesPath)
                        _matchedSLis.Add(_sen);
                    if (_matchedSLis.Count == 0)
                    {
                        _retSensorID = _TestID;
                        _foundID = true; // it is found
                        break;
                    }
                }
                // An empty string return means every candidate from 255 to 1 is taken. Callers
                // must check for it.
                if (!_foundID)
                {
                    Log.Instance.LogMsg("Can not create a new softid under group id - " + GroupID.ToString() + ". all the ids already created", Log.Level.Error);
                    _retSensorID = string.Empty;
                }
                return _retSensorID;
            }
            catch (Exception _Exp)
            {
                throw new GARRALIAException(_Exp.Message, "SensorBusinessLogic", "CreateIntellSensorSoftID(int GroupID)");
            }
        }
        #endregion

        #region Delete Sensor
        /// <summary>
        /// Delete Sensor
        /// </summary>
        /// <param name="SensorID">SensorID</param>
        /// <returns>True - success</returns>
        public bool DeleteSensor(int SensorID)
        {

            // I2800C change
            // get the sensor information by SensorID
            Sensor _sensor = this.RetrieveSensor(SensorID);
            // initialize SoftID for list
            List<string> _sSoftIDforlist = new List<string>();
            // Add sensor softid to the list
            _sSoftIDforlist.Add(_sensor.SoftID);
            // get the nodes which are of the sensor type
            Node.NodeBusinessLogic _deleteNodeBL = new RentaZo.Node.NodeBusinessLogic();
            // get all databases for deletion of the nodes
            List<RentaZo.Node.DatabaseNode> _databases = _deleteNodeBL.RetrieveDatabases(false);
            for (int i = 0; i < _databases.Count; i++)
            {
                // retrieve child node id i.e. categorynode which has node id
                List<RentaZo.Node.MeasurementNode> _RetMesTemplates = _deleteNodeBL.RetrieveAllCategories(_databases[i].NodeID.Value,
                    _sSoftIDforlist, false);
                for (int k = 0; k < _RetMesTemplates.Count; k++)
                {
                    _deleteNodeBL.DeleteNode(_RetMesTemplates[k].NodeID.Value);
                    // Each deleted node's parent alarm is recalculated at once, so the parent no
                    // longer reflects the removed node's state.
                    RentaZo.Node.NodeBusinessLogic.RefreshParentAlarm(_RetMesTemplates[k].ParentID.Value);
                }
            }
            // end of change
            return this._DataAccess.DeleteSensor(SensorID);
        }
        #endregion

        #region Retrieve Functions

        /// <summary>
        /// Retrieve Sensor
        /// </summary>
        /// <param name="SensorID">SensorID</param>
        /// <returns>Sensor</returns>
        public Sensor RetrieveSensor(int SensorID)
        {
            return this._DataAccess.GetSensor(SensorID);
        }

        /// <summary>
        /// Retrieve Sensors based on Sensor Name
        /// </summary>
        /// <param name="GroupID">Group ID</param>
        /// <param name="SensorName">Sensor Name</param>
        /// <returns>Sensors</returns>
        public List<Sensor> RetrieveSensor(int GroupID, string SensorName)
        {
            return this._DataAccess.GetAllSensorsInSensorGroup(GroupID, SensorName);
        }

        /// <summary>
        /// Retrieve Sensor by SoftID
        /// </summary>
        /// <param name="SoftID">SoftID</param>
        /// <returns>Sensor</returns>
        public Sensor RetrieveSensor(string SoftID)
        {
            return this._DataAccess.GetSensor(SoftID);
        }

        /// <summary>
        /// Retrieve All Sensors
        /// </summary>
        /// <returns>Sensors</returns>
        public List<Sensor> RetrieveAllSensors()
        {
            return this._DataAccess.GetAllSensors();
        }

        /// <summary>
        /// Retrieve All Sensors in Sensor Group
        /// </summary>
        /// <param name="GroupID">Sensor Group ID</param>
        /// <returns>Sensors</returns>
        public List<Sensor> RetrieveAllSensorsInSensorGroup(int GroupID)
        {
            return this._DataAccess.GetAllSensorsInSensorGroup(GroupID, string.Empty);
        }

        /// <summary>
        /// Retrieve Sensor Group
        /// </summary>
        /// <param name="GroupID">GroupID</param>
        /// <returns>SensorGroup</returns>
        public SensorGroup RetrieveSensorGroup(int GroupID)
        {
            SensorGroup _SensorGroup = this._DataAccess.GetSensorGroup(GroupID);

            return _SensorGroup;
        }

        /// <summary>
        /// Retrieve Sensor Group
        /// </summary>
        /// <param name="Type">Sensor Group Type</param>
        /// <returns>Sensor Group</returns>
        public SensorGroup RetrieveSensorGroup(SensorGroups Type)
        {
            SensorGroup _SensorGroup = this._DataAccess.GetSensorGroup(Type);

            return _SensorGroup;
        }

        /// <summary>
        /// Retrieve Sensor Group
        /// </summary>
        /// <param name="GroupID">Group ID</param>
        /// <returns>Sensor Groups</returns>
        public SensorGroup RetrieveSensorGroupWithSensors(int GroupID)
        {
            SensorGroup _SensorGroup = this._DataAccess.GetSensorGroupWithSensors(GroupID);

            return _SensorGroup;
        }

        /// <summary>
        /// Retrieves All Sensor Group with Sensor
        /// </summary>
        /// <returns>Sensor Groups - List</returns>
        public List<SensorGroup> RetrieveAllSensorGroups()
        {
            List<SensorGroup> _SensorGroup = this._DataAccess.GetAllSensorGroups();

            return _SensorGroup;
        }

        /// <summary>
        /// Retrieves All Sensor Group with Sensor
        /// </summary>
        /// <returns>Sensor Groups - List</returns>
        public List<SensorGroup> RetrieveAllSensorGroupsWithSensors()
        {
            List<SensorGroup> _SensorGroup = this._DataAccess.GetAllSensorGroupsWithSensors();

            return _SensorGroup;
        }

        /// <summary>
        /// Retrieves Sensor By Sensor Soft ID
        /// </summary>
        /// <param name="SoftID">Sensor SoftID</param>
        /// <returns>Sensor</returns>
        public Views.Sensor.SensorView RetrieveSensorView(string SoftID)
        {
            Views.Sensor.SensorView _Sensor = this._DataAccess.GetSensorView(SoftID);

            return _Sensor;
        }

        /// <summary>
        /// Retrieves All Sensor Views
        /// </summary>
        /// <returns>List of Sensor View</returns>
        public List<Views.Sensor.SensorView> RetrieveAllSensorViews()
        {
            List<Views.Sensor.SensorView> _SensorsList = this._DataAccess.GetAllSensorViews();

            return (_SensorsList);
        }

        /// <summary>
        /// Retrieves All Intelligent Sensor Views
        /// </summary>
        /// <returns>List of Sensor View</returns>
        public List<Views.Sensor.SensorView> RetrieveAllIntelligentSensorViews()
        {
            List<Views.Sensor.SensorView> _SensorsList = new List<Views.Sensor.SensorView>();
            List<Views.Sensor.SensorView> _ActualSensorsList = this._DataAccess.GetAllSensorViews();

            for (int i = 0; i < _ActualSensorsList.Count; i++)
            {
                // A SensorID of 100 or more counts as an intelligent sensor. A null SensorID
                // compares false and is left out.
                if (_ActualSensorsList[i].SensorID >= 100 && _ActualSensorsList[i].SensorID != null)
                {
                    _SensorsList.Add(_ActualSensorsList[i]);
                }
            }

            return (_SensorsList);
        }

        /// <summary>
        /// Retrieves All Extended Sensor Views
        /// </summary>
        /// <returns>List of Sensor Views - Extended</returns>
        public List<Views.Sensor.SensorView> RetrieveExtendedSensorViews()
        {
            List<Views.Sensor.SensorView> _SensorsList = this._DataAccess.GetAllSensorViews(true);

            return (_SensorsList);
        }

        /// <summary>
        /// Retrieves All Extended Sensor Views - I2800C BCR
        /// </summary>
        /// <param name="isRaw">Boolean indicating if sensor is raw</param>
        /// <returns>List of Sensor Views - Extended</returns>
        public List<Views.Sensor.SensorView> RetrieveExtendedSensorViews(bool isRaw)
        {
            List<Views.Sensor.SensorView> _SensorsList = this._DataAccess.GetAllSensorViews(true, isRaw);

            return (_SensorsList);
        }

        /// <summary>
        /// Retrieves All Basic Sensor Views
        /// </summary>
        /// <returns>List of Sensor Views - Basic</returns>
        public List<Views.Sensor.SensorView> RetrieveBasicSensorViews()
        {
            List<Views.Sensor.SensorView> _SensorsList = this._DataAccess.GetAllSensorViews(false);

            return (_SensorsList);
        }

        /// <summary>
        /// Get Sensor Group Type
        /// </summary>
        /// <param name="GroupID">GroupID</param>
        /// <returns>SensorGroups Enum</returns>
        public SensorGroups RetrieveSensorGroupType(int GroupID)
        {
            return this._DataAccess.GetSensorGroupType(GroupID);
        }

        /// <summary>
        /// Get Sensor Group Type
        /// </summary>
        /// <param name="SoftID">Soft ID</param>
        /// <returns>Sensor group type</returns>
        public SensorGroups RetrieveSensorGroupType(string SoftID)
        {
            return this._DataAccess.GetSensorGroupType(SoftID);
        }

        #endregion

        #region Random Sensor

        public Sensor RandomSensor(int SensorID)
        {
            return RetrieveSensor(SensorID);
        }

        #endregion

        /// <summary>
        /// Gets the TemperatureMeasurement Unit (°C/°F) from DataBase
        /// </summary>
        /// <returns></returns>
        public static string TemperatureMeasureUnit()
        {
            // The setting holds the enum's integer, for example "1" for Fahrenheit. The result is
            // the enum name, not a °C/°F symbol. An empty setting gives "Celcius". A non-numeric
            // value makes Convert.ToInt32 throw.
            SystemConfig.SysConfigBusinessLogic _BL = new SystemConfig.SysConfigBusinessLogic();

            string _UnitName = SensorBusinessLogic.TemparetureUnits.Celcius.ToString();

            string _TemeparetureUnit = _BL.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);

            if (_TemeparetureUnit != string.Empty)
            {
                // An integer outside the enum still casts, and ToString then returns the digits,
                // for example "5".
                SensorBusinessLogic.TemparetureUnits _TType = (SensorBusinessLogic.TemparetureUnits)(Convert.ToInt32(_TemeparetureUnit));
                _UnitName = _TType.ToString();
            }

            return _UnitName;
        }
        
        /// <summary>
        /// Get Acceleration MeasurementUnit
        /// </summary>
        /// <returns></returns>
        public static string AccelerationMeasureUnit()
        {
            SystemConfig.SysConfigBusinessLogic _BL = new SystemConfig.SysConfigBusinessLogic();

            // "g" is the result both when the setting is empty and when it stores 0.
            string _UnitName = "g";

            string _MeasureUnit = _BL.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);

            if (_MeasureUnit != string.Empty)
            {
                SensorBusinessLogic.AccelerationUnits _MUType = (SensorBusinessLogic.AccelerationUnits)(Convert.ToInt32(_MeasureUnit));
                
                if(_MUType == AccelerationUnits.g)
                {
                    _UnitName = "g";
                }
                else if (_MUType == AccelerationUnits.MillimeterPerSecSquared)
                {
                    _UnitName = "mm/s²";
                }
                else
                {
                    _UnitName = "inch/s²";
                }
            }

            return _UnitName;
        }

         /// <summary>
        /// Get Velocity MeasurementUnit
        /// </summary>
        /// <returns></returns>
        public static string VelocityMeasureUnit()
        {
            SystemConfig.SysConfigBusinessLogic _BL = new SystemConfig.SysConfigBusinessLogic();

            // "mm/s" is returned both when the setting is empty and when it stores 0.
            string _UnitName = "mm/s";

            string _MeasureUnit = _BL.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.VelocityUnit);

            if (_MeasureUnit != string.Empty)
            {
                SensorBusinessLogic.VelocityUnits _MUType = (SensorBusinessLogic.VelocityUnits)(Convert.ToInt32(_MeasureUnit));
                
                if(_MUType == VelocityUnits.MillimeterSecond)
                {
                    _UnitName = "mm/s";
                }
                else
                {
                    _UnitName = "inch/s";
                }
            }

            return _UnitName;
        }

        /// <summary>
        /// Sensor Strings resource Manager
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.Sensor.SensorStrings",
                                                    Assembly.GetExecutingAssembly());

        /// <summary>
        /// Sensor DataAccess
        /// </summary>
        private SensorDataAccess _DataAccess = new SensorDataAccess();

        /// <summary>
        /// Forwards to the data layer, which calls this delegate as sensors are inserted during a
        /// bulk save.
        /// </summary>
        public SensorInsertConuterDelegate SensorCounterDelegate
        {
            get { return this._DataAccess.SensorCounterDelegate; }
            set { this._DataAccess.SensorCounterDelegate = value; }
        }
    }
}
