/*
 * Backs up and restores monitoring data as XML files and also drives the external PostgreSQL dump
 * and restore tools for whole-database copies. The XML paths save the global temperature unit
 * setting, switch it to Celsius, do their work through the node and measurement business classes,
 * and put the saved unit back in a finally block. Full tree backups serialize a TreeStructure, and
 * measurement backups serialize a MeasureList. Restores deserialize the same types, and tree
 * restores rebuild the parent-child links with ConstructTree before handing the database node to
 * the node layer. Counters gathered during each operation stay on the instance, so the Statistics
 * property is meant to be read after the backup or restore call on that same object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using RentaZo.Node;
using RentaZo.Base_Classes;
using RentaZo.SystemConfig;
using RentaZo.Sensor;
using RentaZo.Measurement;
using RentaZo.Database;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using RentaZo.Properties;

namespace RentaZo.BackupRestore
{
    /// <summary>
    /// One instance carries state from an operation to the later Statistics read, so a caller
    /// should use the same object for both and a fresh object for each new operation.
    /// </summary>
    public class BacResBusinessLogic
    {
        #region - Private Members -
        /// <summary>
        /// Looks up the localized captions and messages used in the dialog and in the statistics
        /// text, always in BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.BackupRestore.BackupRestoreStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Shared counter object: backups fill it directly, and restores pass it into
        /// NodeBusinessLogic.RestoreDatabaseBackup and MeasurementBusinessLogic.RestoreMeasurement,
        /// which update it. Statistics reads it afterwards.
        /// </summary>
        private Statistics _Counter = new Statistics();
        /// <summary>
        /// Header text built by the restore methods, such as deleted-node names and the
        /// inserted-new caption. The Statistics getter appends the counter lines to it.
        /// </summary>
        private string _OpStat = string.Empty;
        /// <summary>
        /// Chooses which counters Statistics reports. The measurement backup and measurement
        /// restore set it to true, and the tree restore sets it to false.
        /// </summary>
        private bool _OnlyMeasurement = false;
        /// <summary>
        /// Category node IDs, stored as strings, that received at least one restored measurement.
        /// Duplicates are skipped so each category's views and alarms are refreshed once after the
        /// commit.
        /// </summary>
        private List<string> _ResMeasCatIDs = new List<string>();
        #endregion - Private Members -
        #region - Enumerations -
        /// <summary>
        /// Int-backed modes; by C# enum rules Backup is 0, Restore is 1 and None is 2.
        /// </summary>
        public enum OperationModes : int
        {
            Backup, Restore, None
        }
        #endregion - Enumerations -
        #region - Public Properties -
        /// <summary>
        /// Gatekeeper for the file-based methods: they return false without touching any file when
        /// this returns false. It shows a modal information box as a side effect, so it needs a UI
        /// thread.
        /// </summary>
        public bool ValidateData(string FilePath)
        {
            try
            {
                bool _Bool = true;
                // Only the empty string is rejected here; the path is not checked for existence or
                // write access, so those failures surface later as exceptions from the file
                // streams.
                if (FilePath == string.Empty)
                {
                    string _Caption = _ResManager.GetString("z_capfilemissing", BLShared.CurrentUICulture);
                    string _Msg = _ResManager.GetString("z_msgfilemissing", BLShared.CurrentUICulture);
                    MessageBox.Show(_Msg, _Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _Bool = false;
                }


                return _Bool;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(string FilePath)"); }
        }

        /// <summary>
        /// Builds the report text from _OpStat plus one line per counter in the form "\n
        /// &lt;label&gt; - &lt;count&gt;". For example, with NewAlarms at 3 the alarm line reads
        /// "\n &lt;alarm label&gt; - 3".
        /// </summary>
        public string Statistics
        {
            get
            {
                //If this is a only measurement retores operation then...
                if (this._OnlyMeasurement)
                {
                    // Measurement-only operations report just the total measurement count set by
                    // CreateMeasurementBackup or by the restore code that received _Counter.
                    string _MeasurementStat = _ResManager.GetString("z_msgstatmesurs", BLShared.CurrentUICulture);
                    _OpStat = _OpStat + "\n " + _MeasurementStat + " - " + this._Counter.NewMeasurements.ToString();
                }
                else
                {
                    // Tree operations report five counters, in this order: alarms, events,
                    // operators, surveys and measurement categories.
                    string _AlarmStat = _ResManager.GetString("z_msgstatalarms", BLShared.CurrentUICulture);
                    _OpStat = _OpStat + "\n " + _AlarmStat + " - " + this._Counter.NewAlarms.ToString();
                    string _EventStat = _ResManager.GetString("z_msgstatevents", BLShared.CurrentUICulture);
                    _OpStat = _OpStat + "\n " + _EventStat + " - " + this._Counter.NewEvents.ToString();
                    string _OperatorStat = _ResManager.GetString("z_msgstatoperators", BLShared.CurrentUICulture);
                    _OpStat = _OpStat + "\n " + _OperatorStat + " - " + this._Counter.NewOperators.ToString();
                    string _SurveyStat = _ResManager.GetString("z_msgstatsurveys", BLShared.CurrentUICulture);
                    _OpStat = _OpStat + "\n " + _SurveyStat + " - " + this._Counter.NewSurveys.ToString();
                    string _CategoryStat = _ResManager.GetString("z_msgstatmesnodes", BLShared.CurrentUICulture);
                    _OpStat = _OpStat + "\n " + _CategoryStat + " - " + this._Counter.NewCategories.ToString();
                }


                // The getter stores the extended text back into _OpStat before returning it.
                return _OpStat;
            }
        }
        #endregion - Public Properties -
        #region - Public Functions -
        /// <summary>
        /// Writes the whole tree of one database as XML and fills the counters for a new backup. It
        /// returns false only when ValidateData rejects the path, and every other failure is
        /// rethrown wrapped with this method's name.
        /// </summary>
        public bool CreateTreeStructureBackup(int DatabaseID, string FilePath)
        {
            //Before creating the backup, convert the temperature values into SI format
            SysConfigBusinessLogic _SysconfBL = new SysConfigBusinessLogic();
            // The current unit is read before the try block so that the finally block always has
            // the value to put back, even when the Celsius switch or the backup throws.
            string _Unit = _SysconfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
            try
            {
                bool _Bool = false;

                // Stores the Celsius member's numeric value as text as the default temperature
                // unit for the duration of the backup.
                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, SensorBusinessLogic.TemparetureUnits.Celcius.GetHashCode().ToString());


                // The unit switch happens before validation, so even a rejected path briefly
                // changes and then restores the setting.
                if (ValidateData(FilePath))
                {
                    NodeBusinessLogic _TreeBL = new NodeBusinessLogic();
                    // The node layer returns the database node, a flat list of tree nodes and a
                    // flat list of categories. This method writes them without rebuilding the
                    // hierarchy.
                    TreeStructure _CurrentStructure = _TreeBL.RetrieveEntireDatabaseForBackup(DatabaseID);

                    //Because this is a new backup set this counter attribute to current node list counter...
                    this._Counter.NewCategories = _CurrentStructure.CategoryList.Count;
                    // Surveys count both survey lists together; for example, 2 of one kind plus 3
                    // of the other gives NewSurveys = 5.
                    this._Counter.NewOperators = _CurrentStructure.DatabaseNode.Operators.Count;
                    this._Counter.NewSurveys = _CurrentStructure.DatabaseNode.GARRALIA170Surveys.Count + _CurrentStructure.DatabaseNode.GARRALIA270Surveys.Count;
                    // Inside these loops the local int _Counter is the index, while this._Counter
                    // still names the statistics field. NewEvents adds up the events of every tree
                    // node.
                    for (int _Counter = 0; _Counter < _CurrentStructure.TreeNodeList.Count; _Counter++)
                    {
                        this._Counter.NewEvents = this._Counter.NewEvents + _CurrentStructure.TreeNodeList[_Counter].Events.Count;
                    }
                    // Alarms can be attached to several categories, so IDs are collected without
                    // duplicates. For example, categories with alarms {3,5} and {5,7} give the
                    // list [3,5,7] and NewAlarms = 3.
                    List<int> _AttachedAlarms = new List<int>();

                    for (int _Counter = 0; _Counter < _CurrentStructure.CategoryList.Count; _Counter++)
                    {
                        for (int _iCounter = 0; _iCounter < _CurrentStructure.CategoryList[_Counter].AttachedAlarms.Count; _iCounter++)
                        {
                            if (_AttachedAlarms.IndexOf(Convert.ToInt32(_CurrentStructure.CategoryList[_Counter].AttachedAlarms[_iCounter].AlarmID)) < 0)
                            {
                                _AttachedAlarms.Add(Convert.ToInt32(_CurrentStructure.CategoryList[_Counter].AttachedAlarms[_iCounter].AlarmID));
                            }
                        }
                    }

                    this._Counter.NewAlarms = _AttachedAlarms.Count;

                    // XmlSerializer is built from the runtime type, so the file's root element
                    // matches what RestoreTreeStructureBackup deserializes as TreeStructure.
                    XmlSerializer _Serializer = new XmlSerializer(_CurrentStructure.GetType());
                    // StreamWriter creates the file or overwrites an existing one at FilePath. The
                    // writer is closed only after Serialize returns, and that close flushes the
                    // XML to disk.
                    StreamWriter _SW = new StreamWriter(FilePath);
                    _Serializer.Serialize(_SW, _CurrentStructure);
                    _SW.Close();

                    _Bool = true;
                }


                return _Bool;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(int DatabaseID, string FilePath)"); }
            finally
            {
                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, _Unit);
            }
        }
        /// <summary>
        /// Produces the demo-data file read back by RestoreDemodataTreeStructureBackup. It also
        /// retrieves measurements by passing true to the node layer, and it leaves the statistics
        /// counters untouched.
        /// </summary>
        public bool CreateDemodataTreeStructureBackup(int DatabaseID, string FilePath)
        {
            //Before creating the backup, convert the temperature values into SI format
            SysConfigBusinessLogic _SysconfBL = new SysConfigBusinessLogic();
            string _Unit = _SysconfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
            try
            {
                bool _Bool = false;

                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, SensorBusinessLogic.TemparetureUnits.Celcius.GetHashCode().ToString());
                
                if (ValidateData(FilePath))
                {
                    NodeBusinessLogic _TreeBL = new NodeBusinessLogic();
                    // The extra true argument asks the node layer to include measurements in
                    // TreeStructure.Measurements, which the loops below rely on.
                    TreeStructure _CurrentStructure = _TreeBL.RetrieveEntireDatabaseForBackup(DatabaseID, true);

                    // The audio bytes are dropped from extended ultrasound and acoustic
                    // measurements, and only the wave-file object with its name stays. On restore,
                    // AttachWaveFiles rebuilds the data from embedded resources using that name.
                    for (int _Counter = 0; _Counter < _CurrentStructure.Measurements.UltrasoundExtendedMeasurements.Count; _Counter++)
                    {
                        if (_CurrentStructure.Measurements.UltrasoundExtendedMeasurements[_Counter].AttachedWaveFile != null)
                        {
                            _CurrentStructure.Measurements.UltrasoundExtendedMeasurements[_Counter].AttachedWaveFile.WaveFileData = null;
                            _CurrentStructure.Measurements.UltrasoundExtendedMeasurements[_Counter].AttachedWaveFile.FlacData = null;
                        }
                    }

                    for (int _Counter = 0; _Counter < _CurrentStructure.Measurements.AcousticExtendedMeasurements.Count; _Counter++)
                    {
                        if (_CurrentStructure.Measurements.AcousticExtendedMeasurements[_Counter].AttachedWaveFile != null)
                        {
                            _CurrentStructure.Measurements.AcousticExtendedMeasurements[_Counter].AttachedWaveFile.WaveFileData = null;
                            _CurrentStructure.Measurements.AcousticExtendedMeasurements[_Counter].AttachedWaveFile.FlacData = null;
                        }
                    }

                    // The file layout is the same as for CreateTreeStructureBackup, with the
                    // Measurements section added.
                    XmlSerializer _Serializer = new XmlSerializer(_CurrentStructure.GetType());
                    StreamWriter _SW = new StreamWriter(FilePath);
                    _Serializer.Serialize(_SW, _CurrentStructure);
                    _SW.Close();

                    _Bool = true;
                }


                return _Bool;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(int DatabaseID, string FilePath)"); }
            finally
            {
                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, _Unit);
            }
        }

        /// <summary>
        /// Collects the measurements of the given categories into one MeasureList and writes it as
        /// XML. Callers pick the categories; the overload below passes all categories of a
        /// database.
        /// </summary>
        public bool CreateMeasurementBackup(List<MeasurementNode> Categories, string FilePath)
        {
            //Before creating the backup, convert the temperature values into SI format
            SysConfigBusinessLogic _SysconfBL = new SysConfigBusinessLogic();
            string _Unit = _SysconfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
            try
            {
                bool _Bool = false;

                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, SensorBusinessLogic.TemparetureUnits.Celcius.GetHashCode().ToString());

                if (ValidateData(FilePath))
                {
                    // The list is used as given, and a null list would throw inside the try and be
                    // rethrown wrapped.
                    List<MeasurementNode> _Categories = Categories;
                    MeasureList _Measurements = new MeasureList();
                    MeasurementBusinessLogic _MeasurementBL;
                    //Iterate the categories and retrieve all the measurements under the categories...
                    for (int _Counter = 0; _Counter < _Categories.Count; _Counter++)
                    {
                        // A new MeasurementBusinessLogic is made per category because it is built
                        // around that category's node ID.
                        _MeasurementBL = new MeasurementBusinessLogic(Convert.ToInt32(_Categories[_Counter].NodeID));
                        // The sensor group decides which MeasureList bucket receives the
                        // category's measurements. A group with no case here adds nothing, so its
                        // measurements are absent from the file and from the count.
                        switch (_Categories[_Counter].CategoryDetail.CategorySensor.SensorGroupType)
                        {
                            case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                                {
                                    _Measurements.UltrsoundBasicMeasurements.AddRange(_MeasurementBL.RetrieveUltrasoundBasicMeasurements(true, false));
                                    break;
                                }
                            case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                                {
                                    _Measurements.AccelerometerStaticMeasurements.AddRange(_MeasurementBL.RetrieveAcceleroStaticMeasurements(true, false));
                                    break;
                                }
                            case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                                {
                                    _Measurements.UltrasoundExtendedMeasurements.AddRange(_MeasurementBL.RetrieveUltrasoundExtendedMeasurements());
                                    break;
                                }
                            case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                                {
                                    _Measurements.AccelerometerDynamicMeasurements.AddRange(_MeasurementBL.RetrieveAcceleroDynamicMeasurements());
                                    break;
                                }
                            case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                                {
                                    _Measurements.AcousticBasicMeasurements.AddRange(_MeasurementBL.RetrieveAcousticBasicMeasurements());
                                    break;
                                }
                            case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                                {
                                    _Measurements.HumidityMeasurements.AddRange(_MeasurementBL.RetrieveHumidityMeasurements());
                                    break;
                                }
                            case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                                {
                                    _Measurements.AcousticExtendedMeasurements.AddRange(_MeasurementBL.RetrieveAcousticExtendedMeasurements());
                                    break;
                                }
                            case SensorBusinessLogic.SensorGroups.RPM:
                                {
                                    _Measurements.RPMMeasurements.AddRange(_MeasurementBL.RetrieveRPMMeasurements());
                                    break;
                                }
                            case SensorBusinessLogic.SensorGroups.Tempreture:
                                {
                                    _Measurements.TempretureMeasurements.AddRange(_MeasurementBL.RetrieveTemperatureMeasurements());
                                    break;
                                }
                            case SensorBusinessLogic.SensorGroups.MassFlow:
                                {
                                    _Measurements.MassFlowMeasurements.AddRange(_MeasurementBL.RetrieveMassFlowMeasurements());
                                    break;
                                }
                        }
                    }

                    // The total is the sum of all ten buckets; for example, 4 ultrasound basic
                    // plus 6 temperature measurements and nothing else gives NewMeasurements = 10.
                    this._Counter.NewMeasurements = _Measurements.UltrsoundBasicMeasurements.Count + _Measurements.UltrasoundExtendedMeasurements.Count + _Measurements.AcousticBasicMeasurements.Count + _Measurements.AcousticExtendedMeasurements.Count + _Measurements.RPMMeasurements.Count + _Measurements.TempretureMeasurements.Count + _Measurements.MassFlowMeasurements.Count + _Measurements.AccelerometerStaticMeasurements.Count + _Measurements.AccelerometerDynamicMeasurements.Count + _Measurements.HumidityMeasurements.Count;

                    XmlSerializer _Serializer = new XmlSerializer(_Measurements.GetType());
                    StreamWriter _SW = new StreamWriter(FilePath);
                    _Serializer.Serialize(_SW, _Measurements);
                    _SW.Close();

                    // Set only after the file is written, so Statistics reports the measurement
                    // count only for a completed backup.
                    this._OnlyMeasurement = true;

                    _Bool = true;
                }

                return _Bool;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(List<Node.Category> Categories, string FilePath)"); }
            finally
            {
                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, _Unit);
            }
        }
        /// <summary>
        /// Convenience overload that loads every category of the database and delegates to the list
        /// overload, which also does the unit switch and the writing.
        /// </summary>
        public bool CreateMeasurementBackup(int DatabaseID, string FilePath)
        {
            try
            {
                // An empty path makes this return before any category lookup. The list overload
                // then checks the path again.
                if (!ValidateData(FilePath))
                {
                    return false;
                }

                NodeBusinessLogic _NodeBL = new NodeBusinessLogic();
                // The false argument is passed as is to RetrieveAllCategories; its meaning lies in
                // the node layer.
                List<MeasurementNode> _Categories = _NodeBL.RetrieveAllCategories(DatabaseID, false);

                return this.CreateMeasurementBackup(_Categories, FilePath);
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(int DatabaseID, string FilePath)"); }
        }
        /// <summary>
        /// Reads a file made by CreateTreeStructureBackup and hands the rebuilt database node to
        /// the node layer for restoring. It returns the node layer's result, or false when the path
        /// is empty or the file has no database node.
        /// </summary>
        public bool RestoreTreeStructureBackup(string FilePath)
        {
            //Before restoration set the DB measurments as SI format...
            SysConfigBusinessLogic _SysconfBL = new SysConfigBusinessLogic();
            string _Unit = _SysconfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
            try
            {
                bool _Bool = false;
                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, SensorBusinessLogic.TemparetureUnits.Celcius.GetHashCode().ToString());
                if (ValidateData(FilePath))
                {
                    // This instance is only used to get the type for the serializer and is
                    // replaced by the deserialized object.
                    TreeStructure _CurrentStructure = new TreeStructure();
                    XmlSerializer _Serializer = null;
                    System.IO.Stream _FileStream = null;
                    //Deseralize the backup file..
                    _Serializer = new XmlSerializer(_CurrentStructure.GetType());
                    // FileMode.Open throws when the file does not exist. That exception, like a
                    // malformed XML error from Deserialize, is rethrown wrapped.
                    _FileStream = new System.IO.FileStream(FilePath, FileMode.Open);
                    _CurrentStructure = (TreeStructure)_Serializer.Deserialize(_FileStream);
                    _FileStream.Close();

                    // A file without a database node is treated as nothing to restore: no
                    // node-layer call is made, _OpStat is unchanged and false is returned.
                    if (_CurrentStructure.DatabaseNode != null)
                    {
                        NodeBusinessLogic _Node = new NodeBusinessLogic();
                        DatabaseNode _Database = _CurrentStructure.DatabaseNode;
                        // ConstructTree must run before RestoreDatabaseBackup because the
                        // serialized file holds flat lists, and the node layer receives only the
                        // database node and its ChildNodes.
                        this.ConstructTree(_Database, _CurrentStructure);
                        // The two false flags and the null measurement list are passed as is, and
                        // measurements inside the file are not restored on this path. The node
                        // layer fills _Counter, including DeletedNodeNames.
                        _Bool = _Node.RestoreDatabaseBackup(_Database, false, false, null, this._Counter);
                        // When the node layer reports deleted nodes, _OpStat restarts with a
                        // caption followed by their names, and the inserted-new caption is added
                        // after it.
                        if (this._Counter.DeletedNodeNames != string.Empty)
                        {
                            string _CaptionDeleted = _ResManager.GetString("z_msgdeletednodes", BLShared.CurrentUICulture);
                            _OpStat = "\n " + _CaptionDeleted + " \n";
                            _OpStat = _OpStat + "\n" + this._Counter.DeletedNodeNames + "\n";
                        }
                        // The report always ends with the inserted-new caption. Statistics then
                        // appends the tree counters because _OnlyMeasurement is cleared here.
                        string _RestoreNew = _ResManager.GetString("z_msginsertednew", BLShared.CurrentUICulture);
                        _OpStat = _OpStat + "\n " + _RestoreNew + " \n";
                        _OnlyMeasurement = false;
                    }
                }

                return _Bool;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(string FilePath)"); }
            finally
            {
                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, _Unit);
            }
        }

        /// <summary>
        /// Restores the demo database from the embedded demodata resource instead of a user file,
        /// so no path validation is involved.
        /// </summary>
        public bool RestoreDemodataTreeStructureBackup()
        {
            //Before restoration set the DB measurments as SI format...
            SysConfigBusinessLogic _SysconfBL = new SysConfigBusinessLogic();
            string _Unit = _SysconfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
            try
            {
                bool _Bool = false;
                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, SensorBusinessLogic.TemparetureUnits.Celcius.GetHashCode().ToString());

                TreeStructure _CurrentStructure = new TreeStructure();
                XmlSerializer _Serializer = null;
                System.IO.Stream _FileStream = null;
                //Deseralize the backup file..
                _Serializer = new XmlSerializer(_CurrentStructure.GetType());
                // The resource bytes are wrapped in a MemoryStream so the same XmlSerializer path
                // as a file restore can be used.
                _FileStream = new MemoryStream(Resources.demodata);
                _CurrentStructure = (TreeStructure)_Serializer.Deserialize(_FileStream);
                _FileStream.Close();

                if (_CurrentStructure.DatabaseNode != null)
                {
                    NodeBusinessLogic _Node = new NodeBusinessLogic();
                    DatabaseNode _Database = _CurrentStructure.DatabaseNode;
                    // The database name is forced to BLShared.DemoDatabaseName, so a demo file
                    // saved under another name still restores into the demo database.
                    if (_Database.NodeName != BLShared.DemoDatabaseName)
                    {
                        _Database.NodeName = BLShared.DemoDatabaseName;
                    }
                    // Builds the child links the same way as the tree restore.
                    this.ConstructTree(_Database, _CurrentStructure);

                    // Re-creates the audio data that CreateDemodataTreeStructureBackup removed, by
                    // looking up each file name in the embedded resources.
                    if (_CurrentStructure.Measurements != null)
                    {
                        this.AttachWaveFiles(_CurrentStructure.Measurements.UltrasoundExtendedMeasurements);
                        this.AttachWaveFiles(_CurrentStructure.Measurements.AcousticExtendedMeasurements);
                    }


                    // When a demo database with that name already exists, its NodeID is copied
                    // onto the restored node and true is passed as the second argument, so the
                    // node layer works with the existing record rather than a new one.
                    bool _IsDemoAlreadyExists = false;
                    if (_Node.IsDatabaseExists(_Database.NodeName))
                    {
                        DatabaseNode _DB = _Node.RetrieveDatabase(_Database.NodeName);
                        if (_DB != null)
                        {
                            _Database.NodeID = _DB.NodeID;
                        }
                        _IsDemoAlreadyExists = true;
                    }
                    // Unlike the tree restore, this call passes true as the third argument and the
                    // deserialized measurements, so demo measurements are restored together with
                    // the tree.
                    _Bool = _Node.RestoreDatabaseBackup(_Database, _IsDemoAlreadyExists, true, _CurrentStructure.Measurements, this._Counter);                                     
                }

                return _Bool;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "()"); }
            finally
            {
                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, _Unit);
            }
        }

        /// <summary>
        /// Restores a MeasureList file into existing categories inside one database transaction. It
        /// then refreshes views and alarms for every category that received data and finally closes
        /// the shared connection.
        /// </summary>
        public bool RestoreMeasurementsBackup(string FilePath)
        {
            //Before restoration set the DB measurments as SI format...
            SysConfigBusinessLogic _SysconfBL = new SysConfigBusinessLogic();
            string _Unit = _SysconfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
            try
            {
                bool _Bool = false;
                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, SensorBusinessLogic.TemparetureUnits.Celcius.GetHashCode().ToString());

                if (ValidateData(FilePath))
                {
                    MeasureList _Measurements = new MeasureList();
                    XmlSerializer _Serializer = null;
                    System.IO.Stream _FileStream = null;
                    //Deseralize the backup file..
                    _Serializer = new XmlSerializer(_Measurements.GetType());
                    _FileStream = new System.IO.FileStream(FilePath, FileMode.Open);
                    _Measurements = (MeasureList)_Serializer.Deserialize(_FileStream);
                    _FileStream.Close();
                    // The check on the deserialized object is kept. When it is null, nothing is
                    // restored and false is returned.
                    if (_Measurements != null)
                    {
                        // All ten buckets are written in one transaction, so an exception from any
                        // measurement rolls back the whole file in the catch below.
                        DAShared.GetDatabase().BeginTransaction();
                        // The list is cleared first so an earlier run on the same instance does
                        // not cause refreshes of categories that this file did not touch.
                        this._ResMeasCatIDs.Clear();
                        this.RestoreMeasurements(_Measurements.UltrsoundBasicMeasurements);
                        this.RestoreMeasurements(_Measurements.UltrasoundExtendedMeasurements);
                        this.RestoreMeasurements(_Measurements.AccelerometerStaticMeasurements);
                        this.RestoreMeasurements(_Measurements.AccelerometerDynamicMeasurements);
                        this.RestoreMeasurements(_Measurements.AcousticBasicMeasurements);
                        this.RestoreMeasurements(_Measurements.AcousticExtendedMeasurements);
                        this.RestoreMeasurements(_Measurements.HumidityMeasurements);
                        this.RestoreMeasurements(_Measurements.TempretureMeasurements);
                        this.RestoreMeasurements(_Measurements.RPMMeasurements);
                        this.RestoreMeasurements(_Measurements.MassFlowMeasurements);
                        // Measurements whose category is missing were skipped and logged, not
                        // thrown, so the commit still happens when only some measurements found
                        // their category.
                        DAShared.GetDatabase().CommitTransaction();

                        // The user's unit is put back before the refresh calls, so the views are
                        // rebuilt under that unit. The finally block writes the same value again.
                        _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, _Unit);

                        //First refresh the measurement views...
                        for (int _Counter = 0; _Counter < this._ResMeasCatIDs.Count; _Counter++)
                        {
                            MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(this._ResMeasCatIDs[_Counter]));
                        }

                        // Alarm refresh runs after all views have been refreshed, as the comment
                        // above the first loop requires.
                        for (int _Counter = 0; _Counter < this._ResMeasCatIDs.Count; _Counter++)
                        {
                            NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(this._ResMeasCatIDs[_Counter]));
                        }

                        string _RestoreNew = _ResManager.GetString("z_msginsertednew", BLShared.CurrentUICulture);
                        // Here _OpStat is replaced rather than appended to, so the report holds
                        // only the inserted-new caption plus the measurement count added by
                        // Statistics.
                        _OpStat = "\n " + _RestoreNew + " \n";
                        this._OnlyMeasurement = true;

                        _Bool = true;
                    }
                }

                return _Bool;
            }
            catch (Exception _Ex)
            {
                // Rolls back the transaction opened above, including when the failure happened
                // before BeginTransaction.
                DAShared.GetDatabase().RollBackTransaction();
                throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(string FilePath)");
            }
            finally
            {
                // Runs on success, on a rejected path and on failure. The connection is closed
                // even if nothing was opened.
                _SysconfBL.UpdateDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, _Unit);
                IDatabase _DB = Database.DAShared.GetDatabase();
                _DB.CloseConnection();
            }
        }
        #endregion - Public Functions -
        #region - Private Functions -
        /// <summary>
        /// Restores one measurement into the category named by its CategoryID. Returns true after
        /// restoring, or false after logging when no such category exists, and never throws for a
        /// missing category.
        /// </summary>
        private bool RestoreMeasurements(Measurement.MeasurementBase CureMeasurement)
        {
            try
            {
                NodeBusinessLogic _NodeBL = new NodeBusinessLogic();
                // Convert.ToInt32 turns the stored CategoryID into the int key, and a value that
                // is not numeric throws and is rethrown wrapped.
                MeasurementNode _Node = _NodeBL.RetrieveCategory(Convert.ToInt32(CureMeasurement.CategoryID), false);
                if (_Node != null)
                {
                    MeasurementBusinessLogic _MeasurementBL = new MeasurementBusinessLogic(_Node);
                    _MeasurementBL.RestoreMeasurement(CureMeasurement, true, this._Counter);
                    // The category ID is recorded once even when many measurements go to it. For
                    // example, five measurements in category 12 leave a single "12" entry.
                    if (this._ResMeasCatIDs.IndexOf(_Node.NodeID.ToString()) < 0)
                    {
                        this._ResMeasCatIDs.Add(_Node.NodeID.ToString());
                    }

                    return true;
                }
                else
                {
                    // The log line gives category, measurement ID, sensor name and date so the
                    // skipped record can be traced. The list overloads ignore this false return
                    // and move on to the next measurement.
                    Log.Instance.LogMsg(string.Format("Can not find the category to restore the measurement. Category ID-{0} Measurement ID-{1} Sensor-{2} Measurement Date-{3}", new object[] 
                    { 
                        CureMeasurement.CategoryID,
                        CureMeasurement.MeasurementID,
                        CureMeasurement.Sensor.SensorName,
                        CureMeasurement.MeasuredDateTime
                    }), Log.Level.Error);
                    return false;
                }
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(Measurement.MeasurementBase CureMeasurement)"); }
        }
        /// <summary>
        /// The typed list overloads exist because List&lt;T&gt; is not covariant in C#: a
        /// List&lt;HumidityMeasurement&gt; cannot be passed as List&lt;MeasurementBase&gt;.
        /// Overload resolution picks the one matching each MeasureList bucket.
        /// </summary>
        private bool RestoreMeasurements(List<Measurement.MeasurementBase> Measurements)
        {
            try
            {
                for (int _Counter = 0; _Counter < Measurements.Count; _Counter++)
                {
                    this.RestoreMeasurements(Measurements[_Counter]);
                }

                return true;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(List<Measurement.MeasurementBase> Measurements)"); }
        }
        /// <summary>
        /// Each typed overload only casts every element to MeasurementBase and forwards it one by
        /// one. An empty list does nothing and returns true.
        /// </summary>
        private bool RestoreMeasurements(List<HumidityMeasurement> Measurements)
        {
            try
            {
                for (int _Counter = 0; _Counter < Measurements.Count; _Counter++)
                {
                    this.RestoreMeasurements((Measurement.MeasurementBase)(Measurements[_Counter]));
                }

                return true;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(List<Measurement.HumidityMeasurement> Measurements)"); }
        }

        private bool RestoreMeasurements(List<TemperatureMeasurement> Measurements)
        {
            try
            {
                for (int _Counter = 0; _Counter < Measurements.Count; _Counter++)
                {
                    this.RestoreMeasurements((Measurement.MeasurementBase)(Measurements[_Counter]));
                }

                return true;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(List<Measurement.HumidityMeasurement> Measurements)"); }
        }

        private bool RestoreMeasurements(List<AcceleroStaticMeasurement> Measurements)
        {
            try
            {
                for (int _Counter = 0; _Counter < Measurements.Count; _Counter++)
                {
                    this.RestoreMeasurements((Measurement.MeasurementBase)(Measurements[_Counter]));
                }

                return true;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(List<Measurement.AcceleroStaticMeasurement> Measurements)"); }
        }
        private bool RestoreMeasurements(List<AcceleroDynamicMeasurement> Measurements)
        {
            try
            {
                for (int _Counter = 0; _Counter < Measurements.Count; _Counter++)
                {
                    this.RestoreMeasurements((Measurement.MeasurementBase)(Measurements[_Counter]));
                }

                return true;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(List<Measurement.AcceleroDynamicMeasurement> Measurements)"); }
        }
        private bool RestoreMeasurements(List<BasicMeasurement> Measurements)
        {
            try
            {
                for (int _Counter = 0; _Counter < Measurements.Count; _Counter++)
                {
                    this.RestoreMeasurements((Measurement.MeasurementBase)(Measurements[_Counter]));
                }

                return true;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(List<Measurement.BasicMeasurement> Measurements)"); }
        }
        private bool RestoreMeasurements(List<ExtendedMeasurement> Measurements)
        {
            try
            {
                for (int _Counter = 0; _Counter < Measurements.Count; _Counter++)
                {
                    this.RestoreMeasurements((Measurement.MeasurementBase)(Measurements[_Counter]));
                }

                return true;
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(List<Measurement.ExtendedMeasurement> Measurements)"); }
        }
        /// <summary>
        /// Rebuilds the tree from the flat lists by depth-first recursion: each tree node whose
        /// ParentID matches the parent becomes a child and is then expanded itself. A node ends up
        /// with tree-node children or, when it has none, with its matching categories.
        /// </summary>
        private void ConstructTree(NodeBase Parent, TreeStructure CurrentStructure)
        {
            try
            {
                for (int _Counter = 0; _Counter < CurrentStructure.TreeNodeList.Count; _Counter++)
                {
                    // Equals on ParentID matches children to the parent's NodeID. For example,
                    // nodes 2 and 3 with ParentID 1 are added under node 1, and each is then
                    // searched for its own children.
                    if (CurrentStructure.TreeNodeList[_Counter].ParentID.Equals(Parent.NodeID))
                    {
                        Parent.ChildNodes.Add(CurrentStructure.TreeNodeList[_Counter]);
                        Parent.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
                        this.ConstructTree(CurrentStructure.TreeNodeList[_Counter], CurrentStructure);
                    }
                    // The category scan only runs while the parent has no children, so once
                    // categories are added the count is non-zero and they are not added again on
                    // later iterations.
                    if (Parent.ChildNodes.Count == 0)
                    {
                        for (int _Sub = 0; _Sub < CurrentStructure.CategoryList.Count; _Sub++)
                        {
                            if (CurrentStructure.CategoryList[_Sub].ParentID.Equals(Parent.NodeID))
                            {
                                Parent.ChildNodes.Add(CurrentStructure.CategoryList[_Sub]);
                                Parent.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;
                            }
                        }
                    }
                }
            }
            catch (Exception _Ex)
            { throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(Node.NodeBase Parent, TreeStructure CurrentStructure)"); }
        }

        /// <summary>
        /// Replaces each named wave-file stub with a WaveFile built from the embedded resource of
        /// the same name and the measurement's category ID. Measurements without a wave file are
        /// left alone.
        /// </summary>
        private void AttachWaveFiles(List<ExtendedMeasurement> Measurements)
        {
            try
            {
                for (int _Counter = 0; _Counter < Measurements.Count; _Counter++)
                {
                    if (Measurements[_Counter].AttachedWaveFile != null)
                    {
                        WaveFile _File = null;
                        // The file name is the only key: "transfer3.wav" is built from
                        // Resources.transfer3, and a name with no case leaves _File null.
                        switch (Measurements[_Counter].AttachedWaveFile.WaveFileName)
                        {
                            case "transfer1.wav":
                                {
                                    _File = new WaveFile(Resources.transfer1, "transfer1.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer2.wav":
                                {
                                    _File = new WaveFile(Resources.transfer2, "transfer2.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer3.wav":
                                {
                                    _File = new WaveFile(Resources.transfer3, "transfer3.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer4.wav":
                                {
                                    _File = new WaveFile(Resources.transfer4, "transfer4.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer5.wav":
                                {
                                    _File = new WaveFile(Resources.transfer5, "transfer5.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer6.wav":
                                {
                                    _File = new WaveFile(Resources.transfer6, "transfer6.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer7.wav":
                                {
                                    _File = new WaveFile(Resources.transfer7, "transfer7.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer8.wav":
                                {
                                    _File = new WaveFile(Resources.transfer8, "transfer8.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer9.wav":
                                {
                                    _File = new WaveFile(Resources.transfer9, "transfer9.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer10.wav":
                                {
                                    _File = new WaveFile(Resources.transfer10, "transfer10.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer11.wav":
                                {
                                    _File = new WaveFile(Resources.transfer11, "transfer11.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer12.wav":
                                {
                                    _File = new WaveFile(Resources.transfer12, "transfer12.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer13.wav":
                                {
                                    _File = new WaveFile(Resources.transfer13, "transfer13.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer14.wav":
                                {
                                    _File = new WaveFile(Resources.transfer14, "transfer14.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer15.wav":
                                {
                                    _File = new WaveFile(Resources.transfer15, "transfer15.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer16.wav":
                                {
                                    _File = new WaveFile(Resources.transfer16, "transfer16.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer17.wav":
                                {
                                    _File = new WaveFile(Resources.transfer17, "transfer17.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer18.wav":
                                {
                                    _File = new WaveFile(Resources.transfer18, "transfer18.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer19.wav":
                                {
                                    _File = new WaveFile(Resources.transfer19, "transfer19.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer20.wav":
                                {
                                    _File = new WaveFile(Resources.transfer20, "transfer20.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer21.wav":
                                {
                                    _File = new WaveFile(Resources.transfer21, "transfer21.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                            case "transfer22.wav":
                                {
                                    _File = new WaveFile(Resources.transfer22, "transfer22.wav", Convert.ToInt32(Measurements[_Counter].CategoryID));
                                    break;
                                }
                        }

                        // Unknown names and files that fail IsValid both end with the attachment
                        // removed, so the measurement is restored without audio and no error is
                        // raised.
                        if (_File != null && _File.IsValid())
                        {
                            Measurements[_Counter].AttachedWaveFile = _File;
                        }
                        else
                        {
                            Measurements[_Counter].AttachedWaveFile = null;
                        }
                    }
                }
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(List<Measurement.ExtendedMeasurement> Measurements)");
            }
        }

        /// <summary>
        /// Wraps a value in double quotes for a Windows command line: inner quotes become \" and a
        /// null value becomes "". For example, a"b becomes "a\"b".
        /// </summary>
        private static string QuoteArgument(string Value)
        {
            string _Value = (Value ?? string.Empty).Replace("\"", "\\\"");
            // A trailing backslash is doubled so it does not escape the closing quote. For
            // example, C:\dir\ becomes "C:\dir\\".
            if (_Value.EndsWith("\\"))
            {
                _Value = _Value + "\\";
            }
            return "\"" + _Value + "\"";
        }

        /// <summary>
        /// Dumps the configured PostgreSQL database with pg_dump from Resources\BacRec under the
        /// program folder. The caller owns the Process and can watch or end it. This method returns
        /// when the tool has exited, and does nothing when no connection settings are
        /// available.
        /// </summary>
        public void CreateEntireDatabaseBackup(string FilePath, string SchemaName, System.Diagnostics.Process _Process)
        {
            // The leading backslash lets the name be appended directly to the tool folder path
            // below.
            string _ExeName = "\\pg_dump.exe";
            string _ExePath = string.Empty;
            string _Path = string.Empty;
            string _Param = string.Empty;
            string _File = string.Empty;
            DBConnection _Connection = null;

            try
            {
                // The tool is expected in Resources\BacRec under the program's startup folder, and
                // a missing executable makes Process.Start throw, which is rethrown wrapped.
                _ExePath = Application.StartupPath + @"\Resources\BacRec";
                _Connection = DAShared.ConnectionSettings;

                if ((_ExePath != string.Empty) && (_Connection != null))
                {
                    // The target file and every connection value are quoted, so paths and names
                    // with spaces stay single arguments.
                    _File = QuoteArgument(FilePath);
                    _Path = _ExePath + _ExeName;

                    if (SchemaName != string.Empty)
                    {
                        // -F c writes the custom archive format that pg_restore reads, and -n
                        // limits the dump to one schema. Example: -h "host" -U "user" -F c -v
                        // -f "C:\b.backup" -n "public" "db".
                        _Param = " -h " + QuoteArgument(_Connection.ServerHost) + " -U " + QuoteArgument(_Connection.UserName) + " -F c -v -f " + _File + " -n " + QuoteArgument(SchemaName) + " " + QuoteArgument(_Connection.Database);
                    }
                    else
                    {
                        _Param = " -h " + QuoteArgument(_Connection.ServerHost) + " -U " + QuoteArgument(_Connection.UserName) + " -F c -v -f " + _File + " " + QuoteArgument(_Connection.Database);
                    }


                    _Process.StartInfo.FileName = _Path;
                    _Process.StartInfo.Arguments = _Param;
                    _Process.StartInfo.RedirectStandardError = true;
                    _Process.StartInfo.UseShellExecute = false;
                    _Process.StartInfo.CreateNoWindow = true;
                    _Process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                    // pg_dump reads the password from the PGPASSWORD environment variable. It is
                    // set on this process before Start, and the child inherits it because
                    // UseShellExecute is false.
                    System.Environment.SetEnvironmentVariable("PGPASSWORD", _Connection.Password);
                    _Process.Start();
                    // Raising priority is only possible after Start, because PriorityClass needs a
                    // running process.
                    _Process.PriorityBoostEnabled = true;
                    _Process.PriorityClass = System.Diagnostics.ProcessPriorityClass.High;
                    // This blocks until the tool closes its error stream; WaitForExit then waits
                    // for it to finish and raises Exited, so the caller's status is set on return.
                    // With -v its progress lines go to that stream and end up in the verbose log.
                    // Standard output is not redirected because the dump goes to the -f file.
                    string _ErrorCode = _Process.StandardError.ReadToEnd();
                    _Process.WaitForExit();
                    // The whole standard error text is logged at Verbose level, and the exit code
                    // is not checked here, so a failed dump is visible only in the log and the
                    // caller's handling of the process.
                    Log.Instance.LogMsg("Received from database backup - " + _ErrorCode, Log.Level.Verbose);
                }
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(string FilePath)");
            }
        }

        /// <summary>
        /// Restores a whole database from a custom-format archive made by
        /// CreateEntireDatabaseBackup using pg_restore from the same tool folder. It returns after
        /// the tool exits and does nothing when no connection settings are available.
        /// </summary>
        public void RestoreEntireDatabase(string FilePath, System.Diagnostics.Process _Process)
        {
            string _ExeName = "\\pg_restore.exe";
            string _ExePath = string.Empty;
            string _Path = string.Empty;
            string _Param = string.Empty;
            DBConnection _Connection = null;      

            try
            {
                _ExePath = Application.StartupPath + @"\Resources\BacRec";
                _Connection = DAShared.ConnectionSettings;

                if ((_ExePath != string.Empty) && (_Connection != null))
                {
                    // The parameter is overwritten with its quoted form, which is only used to
                    // build the argument string.
                    FilePath = QuoteArgument(FilePath);
                    _Path = _ExePath + _ExeName;
                    // -c drops existing objects before recreating them, -d names the target
                    // database and -v gives progress on standard error. Example: -h "host" -U
                    // "user" -c -d "db" -v "C:\b.backup".
                    _Param = " -h " + QuoteArgument(_Connection.ServerHost) + " -U " + QuoteArgument(_Connection.UserName) + " -c -d " + QuoteArgument(_Connection.Database) + " -v " + FilePath;

                    _Process.StartInfo.FileName = _Path;
                    _Process.StartInfo.Arguments = _Param;
                    _Process.StartInfo.RedirectStandardError = true;
                    _Process.StartInfo.UseShellExecute = false;
                    _Process.StartInfo.CreateNoWindow = true;
                    _Process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                    // Same password handling as the dump: the variable is inherited by the child
                    // process.
                    System.Environment.SetEnvironmentVariable("PGPASSWORD", _Connection.Password);
                    _Process.Start();
                    _Process.PriorityBoostEnabled = true;
                    _Process.PriorityClass = System.Diagnostics.ProcessPriorityClass.High;
                    // This blocks until pg_restore closes its error stream, then until it exits
                    // (raising Exited). Its -v progress and any errors are logged as one verbose
                    // message, and nothing here fails on them.
                    string _ErrorCode = _Process.StandardError.ReadToEnd();
                    _Process.WaitForExit();
                    // The collected text is logged at Verbose level and no success or failure is
                    // derived from it.
                    Log.Instance.LogMsg("Received from database restore - " + _ErrorCode, Log.Level.Verbose);
                }
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name + "(string FilePath)");
            }
        }
        #endregion - Private Functions -
    }
}
