/*
 * Moves data between the PC database and a device's SQLite database. An export reads the current
 * tree, sensors, alarms, operators, surveys and narratives through the business-logic classes. It
 * then points DAShared at the device database and writes them all inside one TransactionScope. An
 * import first reads PC-side measurements, switches to the device database to read its tree,
 * operators, surveys, log book, measurements and wave files, then switches back and merges
 * everything in one PC transaction. Progress flows through five replaceable delegates. DAShared
 * registration, the shared SQL string, the operator log list and the counters are state that the
 * methods share and depend on in call order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Transactions;

using RentaZo.Base_Classes;
using RentaZo.Database;
using RentaZo.Alarm;
using RentaZo.Node;
using RentaZo.Sensor;
using RentaZo.SurveyList;
using RentaZo.Measurement;
using RentaZo.Operator;

using RentaZo.Persistency.DAL;
using RentaZo.Persistency.Model;

namespace RentaZo.Device
{
    /// <summary>
    /// Holds one device session: the SQLite database object, local folders for data and wave files,
    /// the optional device address, progress delegates, counters and cached operator data. An
    /// instance keeps state across calls. _Counter, _CategoryIDs and _DefaultOperator are never
    /// reset by ExportData or ImportData, so reusing one instance carries their values forward.
    /// </summary>
    public class DeviceDataAccess
    {        
        /// <summary>
        /// Builds the SQLite database object through DatabaseFactory and records the two folders,
        /// leaving _DeviceIPAddress empty. It then opens and closes the connection once, only to
        /// prove the database is reachable. A failure is logged and rethrown as a plain Exception
        /// carrying a localized message, with the original error as the inner exception.
        /// </summary>
        public DeviceDataAccess(string ConnectionString,string WaveFileFolderName,string DataFolderName)
        {
            // The delegates are bound to this class's empty handlers first, because every progress
            // setter calls its delegate without a null check. An unbound delegate would throw
            // NullReferenceException on the first progress update.
            m_ProgressValueDelegate = new ProgressValueDelegate(ProgressValue);
            m_ProgressStringDelegate = new ProgressStringDelegate(ProgressString);
            m_SubProgressValueDelegate = new SubProgressValueDelegate(SubProgressValue);
            m_SubProgressStringDelegate = new SubProgressStringDelegate(SubProgressString);
            m_HideSubProgressDelegate = new HideSubProgressDelegate(HideSubProgress);

            _Database = DatabaseFactory.GetDatabase("SQLite", ConnectionString);
            _WaveFileFolder = WaveFileFolderName;
            _DataFolder = DataFolderName;
            _CategoryIDs = new List<string>();
            try
            {
                // The connection is opened only as a check. The finally below closes it whether or
                // not the open succeeded, so a constructed instance never holds an open
                // connection.
                _Database.OpenConnection();
            }
            catch (Exception Ex)
            {
                Log.Instance.LogMsg("Fail to connect SQLite database.", Log.Level.Error);
                throw new Exception(_ResManager.GetString("String3", BLShared.CurrentUICulture), Ex);
            }
            finally
            {
                _Database.CloseConnection();
            }
        }
        
        /// <summary>
        /// Same as the three-argument constructor, but it also stores the device address.
        /// GetWaveFile hands that address to the transfer form, so wave-file download during import
        /// needs this overload.
        /// </summary>
        public DeviceDataAccess(string ConnectionString, string WaveFileFolderName, string DataFolderName, string DeviceIPAddress)
        {
            m_ProgressValueDelegate = new ProgressValueDelegate(ProgressValue);
            m_ProgressStringDelegate = new ProgressStringDelegate(ProgressString);
            m_SubProgressValueDelegate = new SubProgressValueDelegate(SubProgressValue);
            m_SubProgressStringDelegate = new SubProgressStringDelegate(SubProgressString);
            m_HideSubProgressDelegate = new HideSubProgressDelegate(HideSubProgress);

            _Database = DatabaseFactory.GetDatabase("SQLite", ConnectionString);
            _WaveFileFolder = WaveFileFolderName;
            _DataFolder = DataFolderName;
            _DeviceIPAddress = DeviceIPAddress;
            _CategoryIDs = new List<string>();
            try
            {
                _Database.OpenConnection();
            }
            catch (Exception Ex)
            {
                Log.Instance.LogMsg("Fail to connect SQLite database.", Log.Level.Error);
                throw new Exception(_ResManager.GetString("String3", BLShared.CurrentUICulture), Ex);
            }
            finally
            {
                _Database.CloseConnection();
            }
        }
        /// <summary>
        /// Appends one line per counter to whatever _OperationStatistics already holds and returns
        /// the result. ImportData first sets that field to a localized header, so after an import
        /// the text reads as the header followed by the counts. The getter never clears the field
        /// itself.
        /// </summary>
        public string Statistics
        {
            get
            {
                _OperationStatistics += "\n Alarms - " + _Counter.NewAlarms.ToString();
                _OperationStatistics += "\n Events - " + _Counter.NewEvents.ToString();
                _OperationStatistics += "\n Operators - " + _Counter.NewOperators.ToString();
                _OperationStatistics += "\n Surveys - " + _Counter.NewSurveys.ToString();
                _OperationStatistics += "\n Measurement Nodes - " + _Counter.NewCategories.ToString();
                _OperationStatistics += "\n Measurements - " + _Counter.NewMeasurements.ToString();
                // The missing-soft-ID section is added only when that counter string is non-empty.
                // The resource text stores literal backslash-n pairs, which Replace turns into
                // real line breaks before the text is joined.
                if (_Counter.SoftIDMissing != string.Empty)
                {
                    _OperationStatistics += _ResManager.GetString("String4", BLShared.CurrentUICulture).Replace("\\n", "\n") + _Counter.SoftIDMissing;
                }
                // The rescue-node line appears only for a positive count. Zero, the initial value,
                // adds nothing.
                if (_Counter.NewRescueNodes > 0)
                {
                    _OperationStatistics += _ResManager.GetString("String5", BLShared.CurrentUICulture).Replace("\\n", "\n") + _Counter.NewRescueNodes.ToString();
                }
                return _OperationStatistics;
            }
        }

        /// <summary>
        /// Becomes true when an import step logs a recoverable problem and carries on.
        /// IsMeasurementExists, AttachWavefiles, GetWaveFile and RestoreMeasurements set it.
        /// ImportData resets it to false at the start of each run, so it describes only the latest
        /// import.
        /// </summary>
        public bool ErrorsWarningsOccured
        {
            get { return _ErrorsWarnings; }
        }

        /// <summary>
        /// Runs one non-query command on the device database and returns true, or throws a
        /// localized wrapper around the error. Callers often pass several statements joined by
        /// semicolons as one text, for example the table batches and the insert batches. Because
        /// the connection is opened here and closed in the finally, each call stands alone as far
        /// as this class manages the connection.
        /// </summary>
        private bool ExecuteSQL(string ExecuteSQL)
        {
            IDbCommand DCom;
            DCom = _Database.GetCommand();
            DCom.CommandText = ExecuteSQL;
            DCom.Connection = _Database.GetConnection();
            // The connection is opened before the try, so a failure to open is not caught by the
            // localized wrapper below and reaches the caller unchanged.
            _Database.OpenConnection();
            try
            {
                DCom.ExecuteNonQuery();
                return true;
            }
            catch (Exception Ex)
            {
                throw new Exception(_ResManager.GetString("String6", BLShared.CurrentUICulture), Ex);
            }
            finally
            {
                _Database.CloseConnection();
            }

        }

        /// <summary>
        /// Returns an open reader on the device database. There is no finally that closes the
        /// connection, because the reader needs it until the caller is done. Every caller here
        /// passes true and closes the reader itself. The connection then stays open until
        /// CloseConnection is called, for example by the finally blocks of ExportData and
        /// ImportData.
        /// </summary>
        private IDataReader ExecuteReader(string ExecuteSQL, bool PreserveConnection)
        {
            IDbCommand DCom;
            DCom = _Database.GetCommand();
            DCom.CommandText = ExecuteSQL;
            DCom.Connection = _Database.GetConnection();
            _Database.OpenConnection();
            try
            {
                if (PreserveConnection)
                {
                    return DCom.ExecuteReader();
                }
                else
                {
                    // With CommandBehavior.CloseConnection, closing the reader also closes the
                    // connection. That is the only difference from the preserved branch.
                    return DCom.ExecuteReader(CommandBehavior.CloseConnection);
                }
            }
            catch (Exception Ex)
            {
                throw new Exception(_ResManager.GetString("String7", BLShared.CurrentUICulture), Ex);
            }
        }

        /// <summary>
        /// The Create* methods only build DDL text and execute nothing. CreateExportObjects joins
        /// and runs them. This one defines the events table and the narrative table, which
        /// UploadEventNarratives fills during export.
        /// </summary>
        private string CreateEventObjects()
        {
            string strCreateSQL;

            //Event tables
            strCreateSQL = "CREATE TABLE tbl_mast_events" +
                            "(event_id integer PRIMARY KEY AUTOINCREMENT," +
                            "node_id integer NOT NULL," +
                            "event_desc varchar(50) NOT NULL," +
                            "event_date datetime);";

            //Narratives tables
            strCreateSQL += "CREATE TABLE tbl_mast_event_narratives" +
                            "(nar_id integer PRIMARY KEY AUTOINCREMENT," +
                            "nar_message varchar(50) NOT NULL);";
            return strCreateSQL;
        }
        /// <summary>
        /// Defines sensor types and sensors. soft_id is varchar(6) here and in alarm headers,
        /// category details, measurements and reference rows. A six-character soft ID is the common
        /// key format across these tables.
        /// </summary>
        private string CreateSensorObjects()
        {
            string strCreateSQL;
            //Sensor Type table
            strCreateSQL = "CREATE TABLE tbl_mast_sensortypes" +
                            "(st_id integer PRIMARY KEY AUTOINCREMENT, " +
                            " st_name varchar(50) NOT NULL," +
                            "st_unit varchar(10) NOT NULL," +
                            "st_key smallint NOT NULL);";

            //Sensor table
            strCreateSQL += "CREATE TABLE tbl_mast_sensors " +
                            "(sen_id integer PRIMARY KEY AUTOINCREMENT, " +
                            "st_id integer NOT NULL, " +
                            "sen_name varchar(100) NOT NULL, " +
                            "soft_id varchar(6) NOT NULL, " +
                            "hard_id varchar(15) NOT NULL, " +
                            "para_one integer, " +
                            "para_two integer, " +
                            "para_three integer, " +
                            "para_four integer);";

            return strCreateSQL;

        }
        /// <summary>
        /// Defines the alarm header and its four detail tables, each pointing back through ah_id.
        /// tbl_mast_relative_values is keyed by node_id instead, and it holds the latest values
        /// that SaveRelatieveValues writes during export.
        /// </summary>
        private string CreateAlarmObjects()
        {
            string strCreateSQL;

            //Alarm Header Table
            strCreateSQL = "CREATE TABLE tbl_mast_alarmheader " +
                            "(ah_id integer PRIMARY KEY AUTOINCREMENT, " +
                            "ah_name varchar(50) NOT NULL, " +
                            "trigger_on smallint NOT NULL, " +
                            "soft_id varchar(6) NOT NULL);";
            //Absolute Alarm
            strCreateSQL += "CREATE TABLE tbl_mast_absolutealarm " +
                            "( det_id integer PRIMARY KEY AUTOINCREMENT, " +
                            " ah_id integer NOT NULL, " +
                            " level_id integer NOT NULL, " +
                            " th_value double NOT NULL, " +
                            " valid_on smallint NOT NULL);";

            //Relative Alarm
            strCreateSQL += "CREATE TABLE tbl_mast_relativealarm " +
                            "(det_id integer PRIMARY KEY AUTOINCREMENT, " +
                            " ah_id integer NOT NULL, " +
                            " is_refvalue smallint NOT NULL, " +
                            " refval_id integer);";

            //Relative Threshold Alarm
            strCreateSQL += "CREATE TABLE tbl_mast_relativelevels" +
                            "(rl_id integer PRIMARY KEY AUTOINCREMENT, " +
                            " det_id integer NOT NULL, " +
                            " rl_type smallint NOT NULL, " +
                            " warning_value double , " +
                            " danger_value double );";

            //Safe Alarm
            strCreateSQL += "CREATE TABLE tbl_mast_safealarm " +
                            "(det_id integer PRIMARY KEY AUTOINCREMENT, " +
                            "ah_id integer NOT NULL, " +
                            "lower_limit double NOT NULL, " +
                            "upper_limit double NOT NULL, " +
                            "has_lowlimit smallint NOT NULL, " +
                            " has_uplimit smallint NOT NULL);";

            //Relative Reference Table
            strCreateSQL += "CREATE TABLE tbl_mast_relative_values " +
                            "(rv_id integer PRIMARY KEY AUTOINCREMENT, " +
                            "node_id integer NOT NULL, " +
                            "latest_value double NOT NULL);";


            return strCreateSQL;

        }
        /// <summary>
        /// Defines survey lists and their member nodes. A list row links to its items through
        /// lst_id, and each item names a tree node and its position through ln_order.
        /// </summary>
        private string CreateSurveyListObject()
        {
            string strCreateSQL;

            //Survey List category table
            strCreateSQL = "CREATE TABLE tbl_mast_lists" +
                            "(lst_id integer PRIMARY KEY AUTOINCREMENT, " +
                            "lst_name varchar(50) NOT NULL, " +
                            "df_id integer NOT NULL, " +
                            "lst_order integer NOT NULL, " +
                            "para_one integer, " +
                            "para_two integer );";

            //Survey List Items Table
            strCreateSQL += "CREATE TABLE tbl_mast_listnodes " +
                            "(ln_id integer PRIMARY KEY AUTOINCREMENT, " +
                            " lst_id integer NOT NULL, " +
                            "node_id integer NOT NULL ," +
                            "ln_order integer NOT NULL);";

            return strCreateSQL;
        }
        /// <summary>
        /// Defines the node tree. Each node references its parent through node_parentid. Category
        /// details and alarm-to-node links join back to it through node_id.
        /// </summary>
        private string CreateNodeObjects()
        {
            string strCreateSQL;
            strCreateSQL = "CREATE TABLE tbl_mast_nodes" +
                           " (node_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                           "node_name varchar(50)," +
                           "node_parentid int," +
                           "node_key int," +
                           "node_order int);";

            //Category Detail
            strCreateSQL += "CREATE TABLE tbl_mast_categorydetail" +
                            "(det_id integer PRIMARY KEY AUTOINCREMENT, " +
                            "node_id integer NOT NULL, " +
                            " cat_intervel integer, " +
                            " intervel_type integer, " +
                            "soft_id varchar(6) NOT NULL, " +
                            "emissivity float," +
                            "filter int," +
                            "mixer int," +
                            "recordtime int," +
                            "samplerate int);";

            //Alarm In Node Table
            strCreateSQL += "CREATE TABLE tbl_mast_alarminnode (an_id integer PRIMARY KEY AUTOINCREMENT, " +
                            " ah_id integer NOT NULL, " +
                            " node_id integer NOT NULL);";
            return strCreateSQL;

        }
        /// <summary>
        /// Defines one measurement table per sensor kind, all sharing node_id, flag, soft ID, date
        /// and serial and calibration-date columns, plus kind-specific columns. It also defines the
        /// wave-file index keyed by mes_id and node_id, which GetWaveFile reads and SaveWaveFiles
        /// fills, and the reference-measurement table.
        /// </summary>
        private string CreateMeasurementObjects()
        {
            string strCreateSQL;
            //Acoustic Basic Measurement
            strCreateSQL = "CREATE TABLE tbl_tran_measur_acousticbasic " +
                            "(mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "node_id int," +
                            "mes_flag bit(1),mes_softid varchar(6)," +
                            "mes_rms float," +
                            "mes_peak float," +
                            "mes_sensivity float," +
                            "mes_datetime datetime," +
                            "mes_senserial int," +
                            "mes_instserial int," +
                            "mes_senlcdate datetime," +
                            "mes_inslcdate datetime);";

            //Acoustic Extended Measurement
            strCreateSQL += "CREATE TABLE tbl_tran_measur_acousticextended " +
                            "(mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "node_id int," +
                            "mes_flag bit(1),mes_softid varchar(6)," +
                            "mes_rms float," +
                            "mes_peak float," +
                            "mes_sensivity float," +
                            "mes_datetime datetime," +
                            "mes_senserial int," +
                            "mes_instserial int," +
                            "mes_senlcdate datetime," +
                            "mes_inslcdate datetime," +
                            "mes_avgrpm int);";

            //Mass Flow Measurement
            strCreateSQL += "CREATE TABLE tbl_tran_measur_massflowbasic " +
                            "(mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "node_id int," +
                            "mes_flag bit(1),mes_softid varchar(6)," +
                            "mes_rms float," +
                            "mes_datetime datetime," +
                            "mes_senserial int," +
                            "mes_instserial int," +
                            "mes_senlcdate datetime," +
                            "mes_inslcdate datetime);";

            //RPM Measurement
            strCreateSQL += "CREATE TABLE tbl_tran_measur_rpmbasic " +
                            "(mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "node_id int," +
                            "mes_flag bit(1),mes_softid varchar(6)," +
                            "mes_rms float," +
                            "mes_datetime datetime," +
                            "mes_senserial int," +
                            "mes_instserial int," +
                            "mes_senlcdate datetime," +
                            "mes_inslcdate datetime);";

            //Temperature Measurement
            strCreateSQL += "CREATE TABLE tbl_tran_measur_tempbasic " +
                            "(mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "node_id int," +
                            "mes_flag bit(1),mes_softid varchar(6)," +
                            "mes_rms float," +
                            "mes_datetime datetime," +
                            "mes_senserial int," +
                            "mes_instserial int," +
                            "mes_senlcdate datetime," +
                            "mes_inslcdate datetime," +
                            "mes_emissivity float DEFAULT 1);";

            //Ultrasound Basic Measurement
            strCreateSQL += "CREATE TABLE tbl_tran_measur_ultrabasic" +
                            "(mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "node_id int," +
                            "mes_flag bit(1),mes_softid varchar(6)," +
                            "mes_rms float," +
                            "mes_peak float," +
                            "mes_sensivity float," +
                            "mes_filter int," +
                            "mes_resonant int," +
                            "mes_mixer int," +
                            "mes_datetime datetime," +
                            "mes_senserial int," +
                            "mes_instserial int," +
                            "mes_senlcdate datetime," +
                            "mes_inslcdate datetime," +
                            "mes_realpeak float," +
                            "mes_recordtime int," +
                            "mes_samplerate int DEFAULT 128000);";

            //Ultrasound Exteded Measurement
            strCreateSQL += "CREATE TABLE tbl_tran_measur_ultraextended" +
                            "(mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "node_id int,mes_flag bit(1),mes_softid varchar(6)," +
                            "mes_rms float," +
                            "mes_peak float," +
                            "mes_sensivity float," +
                            "mes_filter int," +
                            "mes_resonant int," +
                            "mes_mixer int," +
                            "mes_datetime datetime," +
                            "mes_senserial int," +
                            "mes_instserial int," +
                            "mes_senlcdate datetime," +
                            "mes_inslcdate datetime," +
                            "mes_avgrpm int," +
                            "mes_realpeak float," +
                            "mes_recordtime int);";

            //Humidity Measuement
            strCreateSQL += "CREATE TABLE tbl_tran_measur_humiditybasic " +
                            "(mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "node_id int," +
                            "mes_flag bit(1),mes_softid varchar(6)," +
                            "mes_dry float," +
                            "mes_relativehumidity float," +
                            "mes_datetime datetime," +
                            "mes_senserial int," +
                            "mes_instserial int," +
                            "mes_senlcdate datetime," +
                            "mes_inslcdate datetime);";

            //Accelero Basic Measurement
            strCreateSQL += "CREATE TABLE tbl_tran_measur_accelerobasic" +
                            "(mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "node_id int,mes_flag bit(1),mes_softid varchar(6)," +
                            "mes_rms float," +
                            "mes_realpeak float," +
                            "mes_sensivity float," +
                            "mes_filter int," +
                            "mes_resonant int," +
                            "mes_mixer int,mes_datetime datetime," +
                            "mes_senserial int," +
                            "mes_instserial int," +
                            "mes_senlcdate datetime, " +
                            "mes_inslcdate datetime," +
                            "mes_speed float," +
                            "mes_recordtime int," +
                            "mes_samplerate int);";

            //Accelero Extended Measurement
            strCreateSQL += "CREATE TABLE tbl_tran_measur_acceleroextended" +
                            "(mes_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "node_id int,mes_flag bit(1),mes_softid varchar(6)," +
                            "mes_rms float," +
                            "mes_realpeak float," +
                            "mes_sensivity float," +
                            "mes_filter int," +
                            "mes_resonant int," +
                            "mes_mixer int,mes_datetime datetime," +
                            "mes_senserial int," +
                            "mes_instserial int," +
                            "mes_senlcdate datetime," +
                            "mes_inslcdate datetime," +
                            "mes_avgrpm int," +
                            "mes_recordtime int," +
                            "mes_speed float);";

            //Wave File Index Table
            strCreateSQL += "CREATE TABLE tbl_trans_wavefiles " +
                            "(wave_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "mes_id int," +
                            "node_id int," +
                            "wave_name varchar(50)," +
                            "sample_rate int," +
                            "noof_samples int," +
                            "bits_persample int);";

            //Reference Measurements
            strCreateSQL += "CREATE TABLE tbl_mast_mesreference " +
                            "(ref_id INTEGER PRIMARY KEY AUTOINCREMENT , " +
                            " mes_id integer NOT NULL, " +
                            " node_id integer NOT NULL, " +
                            " soft_id varchar(6) NOT NULL);";

            return strCreateSQL;
        }
        /// <summary>
        /// Defines device identification, PC upload information and table-version tables.
        /// SavePcInformation writes tbl_pc_information during export, and
        /// GetPCInformationFromDeviceDB reads its first row during import.
        /// </summary>
        private string CreateIdentificationObjects()
        {
            string strCreateSQL;

            //Device Info
            strCreateSQL = "CREATE TABLE tbl_device_information " +
                            "(dev_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                            "dev_firmware int," +
                            "dev_fpga int," +
                            "dev_kernel int," +
                            "dev_eqNr int," +
                            "dev_pcbNr int, " +
                            "pcbId int, " +
                            "spare int," +
                            "dev_calibDate datetime, " +
                            "dev_creationDate datetime);";
            //PC Info
            strCreateSQL += "CREATE TABLE tbl_pc_information " +
                          "(pc_id INTEGER PRIMARY KEY AUTOINCREMENT," +
                          "pc_software_major int," +
                          "pc_software_minor int," +
                          "pc_sqlite_version int," +
                          "spare int," +
                          "serial_number int," +
                          "dev_date datetime);";

            //SQL Table Version Info
            strCreateSQL += "CREATE TABLE tbl_table_information " +
                            "(table_id INTEGER PRIMARY KEY AUTOINCREMENT, " +
                            "table_version int);";

            return strCreateSQL;
        }
        /// <summary>
        /// The log book is keyed by session time. RetrieveLogRecords reads it in session order to
        /// build opList, which GetOpID uses to decide which operator took a measurement.
        /// </summary>
        private string CreateLogBookObject()
        {
            //Log Book
            return "CREATE TABLE tbl_mast_logbook(session datetime PRIMARY KEY, op_id INTEGER);";
        }
        /// <summary>
        /// Defines the operator table with an autoincrement ID and a name of up to 30 characters.
        /// </summary>
        private string CreateOperatorObject()
        {
            return "CREATE TABLE tbl_mast_operators" +
                          "(op_id INTEGER PRIMARY KEY AUTOINCREMENT, " +
                          "op_name varchar(30));";
        }
        /// <summary>
        /// Creates the device schema in four separate ExecuteSQL calls. The first joins six table
        /// groups into one command, then operators, identification and events follow, each in its
        /// own call. No transaction spans the calls, so tables from batches that already ran stay
        /// in place when a later batch fails. Returns true or logs and rethrows.
        /// </summary>
        public bool CreateExportObjects()
        {
            try
            {
                ExecuteSQL(CreateSensorObjects() +
                            CreateAlarmObjects() +
                            CreateSurveyListObject() +
                            CreateNodeObjects() +
                            CreateMeasurementObjects() +
                            CreateLogBookObject());

                ExecuteSQL(CreateOperatorObject());
                ExecuteSQL(CreateIdentificationObjects());
                ExecuteSQL(CreateEventObjects());
                return true;
            }
            catch (Exception Ex)
            {
                Log.Instance.LogMsg("Fail to create SQLite tables." + Ex.Message, Log.Level.Error);
                throw Ex;
            }
        }
        /// <summary>
        /// Contains original Category Keys of a database.
        /// </summary>        
        public List<string> CategoryIDs
        {
            // Returns the field itself, not a copy. MergeEntireDatabase receives the same list,
            // and RestoreMeasurements adds the PC-side category ID of each restored measurement,
            // once per ID, using IndexOf as the duplicate check.
            get 
            {
                return _CategoryIDs;
            }
        }
        /// <summary>
        /// Uploads the currently selected tree to the device in two phases. The first phase reads
        /// from the PC database through the business-logic classes. After DAShared is pointed at
        /// the device database, the second phase saves sensors, alarms, relative values, operators,
        /// the node tree, surveys, PC information and narratives inside one TransactionScope.
        /// Returns true on success; every failure is rethrown wrapped with the method name.
        /// </summary>
        public bool ExportData()
        {
            NodeBusinessLogic objNodeBL = null;
            SensorBusinessLogic objSensorBL = null;
            AlarmBusinessLogic objAlarmBL = null;
            OperatorBusinessLogic objOperatorBL = null;
            SurveyListBusinessLogic objSurveyBL = null;
            // Relative alarm values for the exported categories, filled by RetrieveRelativeValues
            // in the read phase and written to the device by SaveRelatieveValues in the write
            // phase.
            Hashtable IDsToAlarmOnly = new Hashtable();
            List<string> CategoryIDs = new List<string>();
            List<Alarm.Alarm> attachedAlarms = new List<Alarm.Alarm>();
            List<Operator.Operator> attachedOperators = new List<Operator.Operator>();
            List<MeasurementNode> measurementNodes = new List<MeasurementNode>();
            List<WaveFile> waveFiles = new List<WaveFile>();            
            List<SensorGroup> sensorGroups = new List<SensorGroup>();
            List<SurveyList.SurveyList> assignedSurveys = new List<SurveyList.SurveyList>();
            DatabaseNode rootNode = null;

            List<Narrative> NarRestoredList = new List<Narrative>();
            int LastDbId; 
            DateTime StartTime, EndTime;
            double TimeDiff;
            
            try
            {
                p_progressString = _ResManager.GetString("String8", BLShared.CurrentUICulture);
                Log.Instance.LogMsg("=========== Upload to MINENOR started. ===========", Log.Level.Verbose);
                Log.Instance.LogMsg("Export to sqlite DB started.", Log.Level.Verbose);

                // With no selected tree there is nothing to export. The outer catch rewraps this
                // as another GARRALIAException carrying the same message.
                if (BLShared.CurrentDatabaseID == null)
                {
                    Log.Instance.LogMsg("No active tree-structure to upload.", Log.Level.Warning);
                    // Thrown before any device work. The finally still runs, closing the device
                    // connection and re-registering the original database even though no switch
                    // happened.
                    throw new GARRALIAException(_ResManager.GetString("String9", BLShared.CurrentUICulture), "DeviceDataAccess", "ExportData()");
                }

                //Read Database						
                p_progressString = _ResManager.GetString("String10", BLShared.CurrentUICulture);
                // Each main stage raises the progress value by 10 through the property setter,
                // which forwards the new total to the progress delegate.
                p_progressValue += 10;
                objSensorBL = new SensorBusinessLogic();
                sensorGroups = objSensorBL.RetrieveAllSensorGroupsWithSensors();

                objNodeBL = new NodeBusinessLogic();
                // Routes the node counter into the sub-progress bar. The bar's maximum is
                // CategoryIDs.Count, so the bar fills as RetrieveEntireDatabase walks those
                // categories.
                objNodeBL.NodeCounterDelegate += new NodeInsertUpdateCounter(p_NodeCounter);
                CategoryIDs = objNodeBL.RetrieveNodeIDs(Convert.ToInt32(BLShared.CurrentDatabaseID));

                string SubHeader = _ResManager.GetString("String58", BLShared.CurrentUICulture);
                InitSubPragressbar(SubHeader, CategoryIDs.Count);
                rootNode = objNodeBL.RetrieveEntireDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));
                HideSubProgressBar();

                p_progressString = _ResManager.GetString("String11", BLShared.CurrentUICulture);
                p_progressValue += 10;
                objNodeBL.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));
                attachedAlarms = objNodeBL.RetrieveAttachedAlarms(CategoryIDs.ToArray());
                objAlarmBL = new AlarmBusinessLogic();
                // Alarms are collected only for the categories in CategoryIDs, and the relative
                // values only for those same alarms and categories.
                IDsToAlarmOnly = objAlarmBL.RetrieveRelativeValues(attachedAlarms, CategoryIDs);                                

                p_progressString = _ResManager.GetString("String12", BLShared.CurrentUICulture);
                p_progressValue += 10;
                objOperatorBL = new OperatorBusinessLogic();
                attachedOperators = objOperatorBL.RetrieveAttachedOperators(Convert.ToInt32(BLShared.CurrentDatabaseID), true);
                // When the tree has no attached operators, the default operator is loaded and
                // added to the list only while _DefaultOperator is still null. The cached value is
                // kept for later use by RestoreMeasurements as well.
                if (attachedOperators.Count == 0)
                {
                    Log.Instance.LogMsg(string.Format("No operator(s) attached with current tree-structure. id - {0}", BLShared.CurrentDatabaseID), Log.Level.Warning);
                    if (_DefaultOperator == null)
                    {
                        Log.Instance.LogMsg(_ResManager.GetString("String13", BLShared.CurrentUICulture), Log.Level.Verbose);
                        _DefaultOperator = objOperatorBL.RetrieveDefaultOperator();
                        attachedOperators.Add(_DefaultOperator);
                        Log.Instance.LogMsg("default operator is added to the operator list.", Log.Level.Warning);
                    }
                }

                p_progressString = _ResManager.GetString("String14", BLShared.CurrentUICulture);
                p_progressValue += 10;
                objSurveyBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                assignedSurveys = objSurveyBL.RetriveEntireSurveyList();
                objSurveyBL.ValidateSurveyName(assignedSurveys);

                // Narratives are read here, while persistence still targets the PC database. After
                // the switch below, the same facade would read from the device.
                NarRestoredList = ReadEventNarratives();

                // From this call on, DAShared directs business-logic persistence to the device
                // database. The finally calls RegisterOriginalDatabase on every path, so the PC
                // database is restored even when an export step throws.
                DAShared.RegisterDatabase(_Database, true);

                //timer start
                StartTime = DateTime.Now;
                Log.Instance.LogMsg("Export Start at - " + StartTime.ToString(), Log.Level.Verbose);

                //database update
                _Database.TransactionScopeEnabled = true;
                // RequiresNew starts a fresh ambient transaction, independent of any outer one.
                // Database work that enlists in it is committed only if Complete is reached.
                // Disposing the scope without Complete aborts the transaction.
                TransactionScope txScope = new TransactionScope(TransactionScopeOption.RequiresNew);
                try
                {
                    // These objects are created after RegisterDatabase, so they are constructed
                    // while DAShared points at the device database. The instances used in the read
                    // phase were built before the switch.
                    objSensorBL = new SensorBusinessLogic();
                    objAlarmBL = new AlarmBusinessLogic();
                    objOperatorBL = new OperatorBusinessLogic();
                    objNodeBL = new NodeBusinessLogic();
                    
                    //Getting sensor count
                    int SensorCount = 0;
                    // Counts the sensors across all groups to size the sensor sub-progress bar.
                    // For example, groups holding 3 and 2 sensors give a maximum of 5.
                    for (int i = 0; i < sensorGroups.Count; i++)
                    {
                        for (int j = 0; j < sensorGroups[i].Sensors.Count; j++)
                        {
                            SensorCount++;
                        }
                    }

                    objSurveyBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);

                    p_progressString = _ResManager.GetString("String15", BLShared.CurrentUICulture);
                    p_progressValue += 10;

                    string SubHeaderSensor = _ResManager.GetString("String15", BLShared.CurrentUICulture);
                    objSensorBL.SensorCounterDelegate += new SensorInsertConuterDelegate(p_SensorCounter);
                    InitSubPragressbar(SubHeaderSensor, SensorCount);
                    objSensorBL.SaveSensorsWithGroups(sensorGroups, true);
                    HideSubProgressBar();

                    p_progressString = _ResManager.GetString("String16", BLShared.CurrentUICulture);
                    p_progressValue += 10;
                    p_progressString = _ResManager.GetString("String16", BLShared.CurrentUICulture);
                    p_progressValue += 10;
                    // Every alarm is saved one by one with the flag true. Relative values are
                    // written afterwards, and the alarm counter records how many alarms were in
                    // the list.
                    for (int AlmCounter = 0; AlmCounter < attachedAlarms.Count; AlmCounter++)
                    {
                        objAlarmBL.SaveAlarm(attachedAlarms[AlmCounter], true);
                    }
                    Log.Instance.LogMsg("Exporting relative values.", Log.Level.Verbose);
                    objAlarmBL.SaveRelatieveValues(IDsToAlarmOnly);
                    _Counter.NewAlarms = attachedAlarms.Count;

                    p_progressString = _ResManager.GetString("String17", BLShared.CurrentUICulture);
                    p_progressValue += 10;
                    for (int opCounter = 0; opCounter < attachedOperators.Count; opCounter++)
                    {
                        objOperatorBL.SaveOperatorOnly(attachedOperators[opCounter], true);
                    }
                    _Counter.NewOperators = attachedOperators.Count;

                    //Database export
                    p_progressString = _ResManager.GetString("String18", BLShared.CurrentUICulture);
                    p_progressValue += 10;
                    objNodeBL.NodeCounterDelegate += new NodeInsertUpdateCounter(p_NodeCounter);
                    string SubHeaderNode = _ResManager.GetString("String59", BLShared.CurrentUICulture);
                    InitSubPragressbar(SubHeaderNode, CategoryIDs.Count);
                    // LastDbId starts at 0 and is filled by reference inside SaveEntireDatabase.
                    // Whatever value it ends with is reported as the measurement-node count in the
                    // statistics.
                    LastDbId = 0;
                    objNodeBL.SaveEntireDatabase(rootNode, false, true, ref LastDbId);
                    HideSubProgressBar();
                    _Counter.NewCategories = LastDbId;

                    //Survey export
                    p_progressString = _ResManager.GetString("String19", BLShared.CurrentUICulture);
                    p_progressValue += 10;
                    for (int lstCounter = 0; lstCounter < assignedSurveys.Count; lstCounter++)
                    {
                        objSurveyBL.SaveEntireSurveyList(assignedSurveys[lstCounter]);
                    }
                    _Counter.NewSurveys = assignedSurveys.Count;

                    // PC information and narratives are written by this class's own SQL helpers.
                    // Complete is called only after both return, so any failure up to here leaves
                    // the scope incomplete.
                    UploadPcInformation();
                    Log.Instance.LogMsg("Exporting narratives.", Log.Level.Verbose);
                    UploadEventNarratives(NarRestoredList);

                    txScope.Complete();
                }
                finally
                {
                    // Dispose runs even when a save throws. Without a prior Complete, the ambient
                    // transaction is aborted and the exception continues to the outer catch.
                    if (txScope != null)
                        ((IDisposable)txScope).Dispose();
                }
                // Reset on the success path. The outer finally resets it again so that a failure
                // also leaves the flag false.
                _Database.TransactionScopeEnabled = false;

                //timer stop
                EndTime = DateTime.Now;
                Log.Instance.LogMsg("Export End at - " + EndTime.ToString(), Log.Level.Verbose);
                // The elapsed export time in seconds is logged. For example, a start at 10:00:00
                // and an end at 10:01:30 log 90.
                TimeDiff = EndTime.Subtract(StartTime).TotalSeconds;
                Log.Instance.LogMsg("Total Seconds took for Export - " + TimeDiff.ToString(), Log.Level.Verbose);
                DAShared.RegisterOriginalDatabase();
                Log.Instance.LogMsg("MINENOR upload completted.", Log.Level.Verbose);
                return true;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "ExportData()");
            }
            finally
            {
                // Runs on every exit: it clears the transaction-scope flag, closes the device
                // connection and points DAShared back at the PC database.
                _Database.TransactionScopeEnabled = false;
                _Database.CloseConnection();
                DAShared.RegisterOriginalDatabase();
            }
        }




        //This import is used with sqlite - should be careful
        public bool ImportData()
        {
            // Downloads the device tree, operators, surveys, measurements and wave files and
            // merges them into the PC database. The order matters. PC-side measurements are read
            // first, while DAShared still points at the PC database. Everything from the device is
            // read after RegisterDatabase. Only then is the device connection closed, DAShared
            // switched back, and one PC transaction opened for the merge and the restores. Returns
            // false when the device holds no database node; any other failure rolls back and is
            // rethrown as GARRALIAException.
            IDbTransaction Trans = null;
            try
            {
                Log.Instance.LogMsg("=========== Download from MINENOR started. ===========", Log.Level.Verbose);
                // Cleared at the start so that ErrorsWarningsOccured reports only problems from
                // this run.
                _ErrorsWarnings = false;
                // NodeIDList and OperatorIDList start empty and are filled by MergeEntireDatabase
                // with device-to-PC ID mappings. Lookups into NodeIDList use the device ID
                // converted to a string, while lookups into OperatorIDList use the int returned by
                // GetOpID, so keys must be stored in those forms.
                Hashtable NodeIDList = new Hashtable();
                Hashtable OperatorIDList = new Hashtable();
                OperatorBusinessLogic objOperatorBL = null;
                NodeBusinessLogic objNodeBL = null;
                MeasurementBusinessLogic objMeasurementBL = null;
                SurveyListBusinessLogic objSurveyBL = null;

                p_progressString = _ResManager.GetString("String20", BLShared.CurrentUICulture);
                p_progressValue += 10;

                List<string> CategoryIDs = new List<string>();
                List<DatabaseNode> Databases = new List<DatabaseNode>();
                List<Operator.Operator> Operators = new List<Operator.Operator>();                
                List<MeasurementNode> MeasurementNodes = new List<MeasurementNode>();
                List<SurveyList.SurveyList> Surverys = new List<SurveyList.SurveyList>();
                DatabaseNode ImportTreeStructure = null;
                List<MeasurementBase> measurements_existing = new List<MeasurementBase>();
                List<MeasurementBase> measurements_import = new List<MeasurementBase>();

                //Sync Node tables.
                p_progressString = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                p_progressValue += 10;

                objNodeBL = new NodeBusinessLogic();
                Log.Instance.LogMsg("Reading measurementnodes from PC database",Log.Level.Verbose);
                // Reads the PC-side categories before the switch. Their measurements become
                // measurements_existing, the baseline that duplicates are checked against.
                MeasurementNodes = objNodeBL.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID)); 

                Log.Instance.LogMsg("Reading measurement data from extended measurementnodes from PC database", Log.Level.Verbose);
                for (int NodeCounter = 0; NodeCounter < MeasurementNodes.Count; NodeCounter++)
                {
                    objMeasurementBL = new MeasurementBusinessLogic(Convert.ToInt32(MeasurementNodes[NodeCounter].NodeID));
                    measurements_existing.AddRange(objMeasurementBL.RetrieveMeasurements(false,false,false,false));
                }

                int? ParentNodeID = objNodeBL.RootParentID();

                // Everything read from here until RegisterOriginalDatabase comes from the device
                // database.
                DAShared.RegisterDatabase(_Database, true);
                Log.Instance.LogMsg("changed the data base type to MINENOR", Log.Level.Verbose);
                // Holds the first PC-information row found on the device, or null when that table
                // is empty.
                BLShared.PcInformationFromDeviceDB = GetPCInformationFromDeviceDB();

                //Operator upload
                p_progressString = _ResManager.GetString("String22", BLShared.CurrentUICulture);
                p_progressValue += 10;
               
                // Fills opList from the device log book. It must run before RestoreMeasurements,
                // because GetOpID reads opList to pick each measurement's operator.
                RetrieveLogRecords();

                objNodeBL = new NodeBusinessLogic();
                Databases = objNodeBL.RetrieveDatabases(false);

                // check the Database has any nodes in it.
                if (Databases.Count == 0)
                {
                    // Returning early switches DAShared back first. The finally then closes the
                    // device connection and switches back again, and Trans is still null, so there
                    // is nothing to dispose.
                    DAShared.RegisterOriginalDatabase();
                    Log.Instance.LogMsg("no databasenodes exists in MINENOR database. exit from import", Log.Level.Verbose);
                    return false;
                }
                p_progressString = _ResManager.GetString("String24", BLShared.CurrentUICulture);
                p_progressValue += 10;

                Log.Instance.LogMsg("Reading tree structure from MINENOR database.", Log.Level.Verbose);
                // Only the first database node found on the device is imported. Any further
                // database nodes are not read.
                ImportTreeStructure = objNodeBL.RetrieveEntireDatabase(Convert.ToInt32(Databases[0].NodeID), false, false, true, false);
                if (ImportTreeStructure == null)
                {
                    throw new GARRALIAException(_ResManager.GetString("String25", BLShared.CurrentUICulture)+
                        Databases[0].NodeID.ToString() + _ResManager.GetString("String26", BLShared.CurrentUICulture) +
                        Databases[0].NodeName, "DeviceDataAccess", "ImportData()");
                }

                //Read Node Tables                
                p_progressString = _ResManager.GetString("String27", BLShared.CurrentUICulture);
                p_progressValue += 10;
                Log.Instance.LogMsg("Reading measurementnodes from MINENOR database", Log.Level.Verbose);
                // Categories of the imported tree, read from the device with the flag false.
                MeasurementNodes = objNodeBL.RetrieveAllCategories(Convert.ToInt32(ImportTreeStructure.NodeID),false);
                                
                //Read operator Tables
                p_progressString = _ResManager.GetString("String12", BLShared.CurrentUICulture);
                p_progressValue +=10;
                objOperatorBL = new OperatorBusinessLogic();
                Log.Instance.LogMsg("Reading operators from MINENOR database", Log.Level.Verbose);
                Operators = objOperatorBL.RetrieveOperators(false,true);

                //Survey Table
                p_progressString = _ResManager.GetString("String14", BLShared.CurrentUICulture);
                p_progressValue += 10;                
                objSurveyBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                Log.Instance.LogMsg("Reading surveys from MINENOR database", Log.Level.Verbose);
                Surverys = objSurveyBL.RetriveEntireSurveyList(Convert.ToInt32(ImportTreeStructure.NodeID));


                // The device operators are attached to the imported tree so that
                // MergeEntireDatabase can map them into OperatorIDList.
                ImportTreeStructure.Operators = Operators;

                // Read Measurements
                p_progressString = _ResManager.GetString("String28", BLShared.CurrentUICulture);
                p_progressValue += 10;
                string ReturnMessage = string.Empty;
                List<MeasurementNode> IncorrectMeasureNodes = new List<MeasurementNode>();
                //validate sensors in measurement nodes
                for (int NodeCounter = 0; NodeCounter < MeasurementNodes.Count; NodeCounter++)
                {
                    // Categories without a sensor in their detail are collected and dropped before
                    // measurements are read. Their measurements are therefore never imported.
                    // Removal happens after this loop so the index-based scan is not disturbed.
                    if (MeasurementNodes[NodeCounter].CategoryDetail.CategorySensor == null)
                    {
                        ReturnMessage += _ResManager.GetString("String29",BLShared.CurrentUICulture).Replace("\\n","\n") + MeasurementNodes[NodeCounter].ToString();
                        IncorrectMeasureNodes.Add(MeasurementNodes[NodeCounter]);
                    }
                }

                if (ReturnMessage != string.Empty)
                {
                    Log.Instance.LogMsg(ReturnMessage, Log.Level.Error);
                }

                // A second pass removes the flagged nodes from MeasurementNodes. Removing them
                // inside the counting loop would shift the indices and skip nodes.
                foreach (MeasurementNode IncoorectNode in IncorrectMeasureNodes)
                {
                    MeasurementNodes.Remove(IncoorectNode);
                }

                Log.Instance.LogMsg("Reading measurement data from MINENOR database.",Log.Level.Verbose);
                for (int NodeCounter = 0; NodeCounter < MeasurementNodes.Count; NodeCounter++)
                {
                    objMeasurementBL = new MeasurementBusinessLogic(Convert.ToInt32(MeasurementNodes[NodeCounter].NodeID));
                    measurements_import.AddRange(objMeasurementBL.RetrieveMeasurements(false,false,false,false));
                }

                //check measurement with existing
                //if ture new wave files should be skipped.
                Log.Instance.LogMsg("Checking for existing measurements.", Log.Level.Verbose);
                bool bOverwrite = false;
                // A single match between imported and existing measurements triggers one Yes/No
                // question for the whole import. Yes sets overwrite for every measurement, and No
                // keeps all existing ones. With no match, overwrite stays false without asking.
                if (IsMeasurementExists(measurements_existing, measurements_import))
                {
                    string Msg = _ResManager.GetString("String63", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string Caption = _ResManager.GetString("String64", BLShared.CurrentUICulture);
                    // The modal message box blocks the import until the user answers.
                    if (MessageBox.Show(Msg, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        bOverwrite = true;
                        Log.Instance.LogMsg("User confirmed to overwrite existing measurements. User - " + BLShared.CurrentUser.UserName, Log.Level.Verbose);
                    }
                    else
                    {
                        Log.Instance.LogMsg("User wants to keep existing measurements. User - " + BLShared.CurrentUser.UserName, Log.Level.Verbose);
                    }
                }

                //attachs wave files to the dynamic measurements
                Log.Instance.LogMsg("Filter dynamic measurements to attach wavefiles.", Log.Level.Verbose);
                // Dynamic measurements are those whose sensor is extended. Only these can carry
                // wave files.
                List<MeasurementBase> dynamics = measurements_import.FindAll(delegate(MeasurementBase Mes) { return (Mes.Sensor.IsExtended); });
                // Wave files are fetched while the device database is still registered and
                // connected, because GetWaveFile looks up the file name in the device's wave-file
                // table.
                AttachWavefiles(dynamics, measurements_existing,bOverwrite);   

                p_progressString = _ResManager.GetString("String31", BLShared.CurrentUICulture);
                p_progressValue += 10;

                /////////////////////////////////////////
                //Import Database
                /////////////////////////////////////////
                _Database.CloseConnection();

                // From here on, all persistence goes to the PC database. The device connection is
                // closed just before this switch.
                DAShared.RegisterOriginalDatabase();
                Log.Instance.LogMsg("changed the database to PC database.", Log.Level.Verbose);

                //Begin Transaction
                DAShared.GetDatabase().BeginTransaction();
                // The PC transaction is passed explicitly to the merge and to the survey restore.
                // The finally disposes it after a commit or a rollback.
                Trans = DAShared.GetDatabase().CurrentTransaction;
                Log.Instance.LogMsg("initilize transaction block with PC database.", Log.Level.Verbose);

                p_progressString = _ResManager.GetString("String32", BLShared.CurrentUICulture);
                p_progressValue += 10;

                objNodeBL = new NodeBusinessLogic();
                Log.Instance.LogMsg("merging MINENOR tree structure with PC database.", Log.Level.Verbose);
                // The merge must run first. It fills NodeIDList and OperatorIDList, updates
                // _Counter and _CategoryIDs, and the survey and measurement restores depend on
                // those maps.
                objNodeBL.MergeEntireDatabase(ImportTreeStructure, NodeIDList, OperatorIDList, Trans, _Counter, _CategoryIDs);
                Log.Instance.LogMsg("restoring surveys.", Log.Level.Verbose);
                RestoreSurveys(Surverys, NodeIDList, Trans, _Counter);

                //Measurement Export
                int MeasureCounter = 0;
                Log.Instance.LogMsg("restoring measurement data.", Log.Level.Verbose);
                // RestoreMeasurements empties measurements_import as it goes and returns the count
                // of restored measurements through MeasureCounter.
                RestoreMeasurements(measurements_import, NodeIDList, OperatorIDList,bOverwrite,ref MeasureCounter);
                _Counter.NewMeasurements = MeasureCounter;

                //Commit Transaction
                DAShared.GetDatabase().CommitTransaction();
                Log.Instance.LogMsg("transaction block comitted with PC database.", Log.Level.Verbose);

                p_progressString = _ResManager.GetString("String33", BLShared.CurrentUICulture);
                p_progressValue += 10;

                //import ok
                Log.Instance.LogMsg("MINENOR download completted.", Log.Level.Verbose);

                // Sets the header that the Statistics getter appends the counters to.
                _OperationStatistics = _ResManager.GetString("String34",BLShared.CurrentUICulture).Replace("\\n","\n");
                return true;
            }
            catch (Exception Ex)
            {
                // Any failure rolls back the PC transaction. The cleared persistence cache
                // discards objects held from the failed merge.
                DAShared.GetDatabase().RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();
                Log.Instance.LogMsg("transaction block rollbacked with PC database.", Log.Level.Verbose);
                Log.Instance.LogMsg("MINENOR download failed.", Log.Level.Verbose);
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "ImportData()");
            }
            finally
            {
                // Trans is non-null only once BeginTransaction has run, so failures before that
                // point skip the dispose.
                if (Trans != null)
                    Trans.Dispose();
                _Database.CloseConnection();
                DAShared.RegisterOriginalDatabase();
                Log.Instance.LogMsg("=========== Download from MINENOR end. ===========", Log.Level.Verbose);
            }
        }

        /// <summary>
        /// Returns true as soon as one imported measurement matches an existing one on sensor soft
        /// ID, measured date-time and prime value, all three exactly equal. Each import is compared
        /// against the whole existing list. Any exception, such as a measurement without a sensor,
        /// is logged, sets the warning flag and returns false, which the caller treats as no
        /// duplicates.
        /// </summary>
        private bool IsMeasurementExists(List<MeasurementBase> Existings, List<MeasurementBase> Imports)
        {
            try
            {
                bool MeasurementExists = false;
                List<MeasurementBase> rtvMeasurementBase = new List<MeasurementBase>();
                for (int iCount = 0; iCount < Imports.Count; iCount++)
                {
                    // The anonymous delegate reads iCount from the loop. FindAll runs it
                    // immediately, so each search sees the current index.
                    rtvMeasurementBase = Existings.FindAll(delegate(MeasurementBase Mes) { return (Mes.Sensor.SoftID == Imports[iCount].Sensor.SoftID && Mes.MeasuredDateTime == Imports[iCount].MeasuredDateTime && Mes.MeasuredPrimeValue == Imports[iCount].MeasuredPrimeValue); });
                    if (rtvMeasurementBase.Count > 0)
                    {
                        Log.Instance.LogMsg("Found a matching measurement.Need user confirmation whether to overwrite or skip.",Log.Level.Verbose);
                        MeasurementExists = true;
                        break;
                    }
                }
                return MeasurementExists;
            }
            catch (Exception Ex)
            {
                _ErrorsWarnings = true;
                string ErrMsg = "Error occured while cross-checking, existing measurement list and imported measurement list.\n";
                ErrMsg += Ex.Message;
                Log.Instance.LogMsg(ErrMsg, Log.Level.Error);
                return false;
            }
        }
        /// <summary>
        /// Chooses which dynamic measurements get a wave file. With overwrite, all of them do.
        /// Otherwise only those without an existing match on soft ID, date-time and prime value.
        /// Ultrasound-extended and accelerometer-extended measurements download their file through
        /// GetWaveFile, and any other type is logged as an error. An exception stops the remaining
        /// attaches but is only logged, so the import continues.
        /// </summary>
        private void AttachWavefiles(List<MeasurementBase> Dynamics, List<MeasurementBase> Existings,bool OverWrite)
        {
            try
            {
                List<MeasurementBase> ConsideredList = new List<MeasurementBase>();
                List<MeasurementBase> rtvMeasurementBase = new List<MeasurementBase>();
                // When OverWrite is true, ConsideredList becomes the caller's own Dynamics list
                // instead of a filtered copy.
                if (OverWrite)
                {
                    Log.Instance.LogMsg("Needs to overwrite. consider all the available dynamic measurements. No of measures - " + Dynamics.Count.ToString(),Log.Level.Verbose);
                    ConsideredList = Dynamics;
                }
                else
                {
                    Log.Instance.LogMsg("Has to consider only new dynamic measurements. filtering for new measurements.", Log.Level.Verbose);
                    for (int iCount = 0; iCount < Dynamics.Count; iCount++)
                    {
                        rtvMeasurementBase = Existings.FindAll(delegate(MeasurementBase Mes) { return (Mes.Sensor.SoftID == Dynamics[iCount].Sensor.SoftID && Mes.MeasuredDateTime == Dynamics[iCount].MeasuredDateTime && Mes.MeasuredPrimeValue == Dynamics[iCount].MeasuredPrimeValue); });
                        if (rtvMeasurementBase.Count > 0)
                        {
                            string msg = "Measurement exists and skip attaching wavefile. \n";
                            msg += Dynamics[iCount].ToString();
                                Log.Instance.LogMsg(msg,Log.Level.Verbose);
                            continue;
                        }
                        ConsideredList.Add(Dynamics[iCount]);
                    }
                    Log.Instance.LogMsg("Dynamic measurement are filtered. No of measures - " + ConsideredList.Count.ToString(), Log.Level.Verbose);
                }

                for (int iCount = 0; iCount < ConsideredList.Count; iCount++)
                {

                    // The cast uses as. A measurement whose sensor group says extended but whose
                    // object is of another class is skipped without a log entry.
                    if (ConsideredList[iCount].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                    {
                        ExtendedMeasurement dMeasurement = ConsideredList[iCount] as ExtendedMeasurement;
                        if(dMeasurement != null)
                        {
                            // iCount is zero-based, so the first download shows 0 of N, for
                            // example 0 of 5.
                            p_progressString = string.Format(_ResManager.GetString("String30", BLShared.CurrentUICulture),iCount, ConsideredList.Count);
                            dMeasurement.AttachedWaveFile = GetWaveFile(Convert.ToInt32(dMeasurement.CategoryID), Convert.ToInt32(dMeasurement.MeasurementID));
                            if (dMeasurement.AttachedWaveFile == null)
                            {
                                string msg = "Measurement does not have a wave file or file download failed. \n";
                                msg += dMeasurement.ToString();
                                Log.Instance.LogMsg(msg, Log.Level.Verbose);
                            }
                        }
                    }
                    else if (ConsideredList[iCount].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        AcceleroDynamicMeasurement dMeasurement = ConsideredList[iCount] as AcceleroDynamicMeasurement;
                        if (dMeasurement != null)
                        {
                            p_progressString = string.Format(_ResManager.GetString("String30", BLShared.CurrentUICulture), iCount, ConsideredList.Count);
                            dMeasurement.AttachedWaveFile = GetWaveFile(Convert.ToInt32(dMeasurement.CategoryID), Convert.ToInt32(dMeasurement.MeasurementID));
                            if (dMeasurement.AttachedWaveFile == null)
                            {
                                string msg = "Measurement does not have a wave file or file download failed. \n";
                                msg += dMeasurement.ToString();
                                Log.Instance.LogMsg(msg, Log.Level.Verbose);
                            }
                        }
                    }
                    else
                    {
                        string msg = "Non dynamic measurement found in the dynamic measurement list. \n";
                        msg += ConsideredList[iCount].ToString();
                        Log.Instance.LogMsg(msg, Log.Level.Error);
                    }
                    
                    
                }
            }
            catch (Exception Ex)
            {
                _ErrorsWarnings = true;
                string ErrMsg = "Error occured while trying to attach the wave file.\n";
                ErrMsg += Ex.Message;
                Log.Instance.LogMsg(ErrMsg, Log.Level.Error);
            }
        }
        /// <summary>
        /// Saves basic measurements to the device database, switching DAShared to it and back
        /// around the loop. The switch back happens only on success. On an exception the caller
        /// gets a wrapped error while DAShared still points at the device.
        /// </summary>
        private bool SaveMeasurements(SensorBusinessLogic.SensorGroups MeasureType, List<BasicMeasurement> MesList)
        {
            try
            {
                DAShared.RegisterDatabase(_Database, true);
                MeasurementBusinessLogic objMesBL = new MeasurementBusinessLogic(MeasureType);
                for (int iCount = 0; iCount < MesList.Count; iCount++)
                {                    
                    objMesBL.SaveMeasurement(MesList[iCount]);
                }
                DAShared.RegisterOriginalDatabase();
                return true;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "SaveMeasurements(Sensor.SensorBusinessLogic.SensorGroups MeasureType, List<Measurement.BasicMeasurement> MesList)");
            }
        }

        /// <summary>
        /// Same as the basic overload but takes any MeasurementBase. The measurement type chosen by
        /// MeasureType decides how MeasurementBusinessLogic saves each item.
        /// </summary>
        private bool SaveMeasurements(SensorBusinessLogic.SensorGroups MeasureType, List<MeasurementBase> MesList)
        {
            try
            {
                DAShared.RegisterDatabase(_Database, true);
                MeasurementBusinessLogic objMesBL = new MeasurementBusinessLogic(MeasureType);
                for (int iCount = 0; iCount < MesList.Count; iCount++)
                {
                    objMesBL.SaveMeasurement(MesList[iCount]);                   
                }
                DAShared.RegisterOriginalDatabase();
                return true;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "SaveMeasurements(Sensor.SensorBusinessLogic.SensorGroups MeasureType, List<Measurement.MeasurementBase> MesList)");
            }
        }

        /// <summary>
        /// Before each save, an attached wave file is moved into WaveFiles and cleared on the
        /// measurement, so the measurement row is written without it. The collected list is meant
        /// for SaveWaveFiles, which writes the files and their index rows.
        /// </summary>
        private bool SaveMeasurements(SensorBusinessLogic.SensorGroups MeasureType, List<ExtendedMeasurement> MesList, List<WaveFile> WaveFiles)
        {
            try
            {
                DAShared.RegisterDatabase(_Database, true);
                MeasurementBusinessLogic objMesBL = new MeasurementBusinessLogic(MeasureType);
                
                for (int iCount = 0; iCount < MesList.Count; iCount++)
                {
                    if (MesList[iCount].AttachedWaveFile != null)
                    {
                        WaveFiles.Add(MesList[iCount].AttachedWaveFile);
                        MesList[iCount].AttachedWaveFile = null;
                    }
                    objMesBL.SaveMeasurement(MesList[iCount]);
                }
                DAShared.RegisterOriginalDatabase();
                return true;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", 
                    "SaveMeasurements(Sensor.SensorBusinessLogic.SensorGroups MeasureType, " +
                    "List<Measurement.ExtendedMeasurement> MesList, List<Measurement.WaveFile> WaveFiles)");
            }
        }

        /// <summary>
        /// Writes each wave file into _WaveFileFolder, creating the folder if needed, and collects
        /// one insert per file in _sSQL. All inserts then run in a single ExecuteSQL call on the
        /// device database. The stored name is the file ID followed by the file name, so ID 12 with
        /// the name a.wav is written and indexed as 12a.wav.
        /// </summary>
        private bool SaveWaveFiles(List<WaveFile> WaveFiles)
        {
            try
            {
                DAShared.RegisterDatabase(_Database, true);
                _sSQL = string.Empty;

                if (!Directory.Exists(_WaveFileFolder))
                    Directory.CreateDirectory(_WaveFileFolder);

                for (int iCount = 0; iCount < WaveFiles.Count; iCount++)
                {
                    //save file physically in the folder.
                    string FileName = _WaveFileFolder + "\\" + WaveFiles[iCount].WaveFileID.ToString() + WaveFiles[iCount].WaveFileName;
                    // The whole stream is buffered into memory. Its length is converted to int, so
                    // a stream longer than Int32.MaxValue bytes makes the conversion throw.
                    byte[] bytewavefile = new byte[Convert.ToInt32(WaveFiles[iCount].WaveFileStream.Length)];
                    WaveFiles[iCount].WaveFileStream.Position = 0;
                    WaveFiles[iCount].WaveFileStream.Read(bytewavefile, 0, Convert.ToInt32(WaveFiles[iCount].WaveFileStream.Length));

                    // FileMode.Create replaces any existing file of the same name.
                    FileStream fswavefile = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                    fswavefile.Write(bytewavefile, 0, Convert.ToInt32(WaveFiles[iCount].WaveFileStream.Length));
                    fswavefile.Close();

                    // Single quotes in the stored name are doubled so the SQL literal stays
                    // intact. For example, it's.wav becomes it''s.wav inside the statement.
                    _sSQL += string.Format("insert into tbl_trans_wavefiles (mes_id, node_id, wave_name, sample_rate, noof_samples, bits_persample) values ({0},{1},'{2}',{3},{4},{5});", WaveFiles[iCount].MeasurementID, WaveFiles[iCount].CategoryID, (WaveFiles[iCount].WaveFileID.ToString() + WaveFiles[iCount].WaveFileName).Replace("'", "''"), WaveFiles[iCount].SampleRate, WaveFiles[iCount].NumberOfSamples, WaveFiles[iCount].BitsPerSample);
                }
                ExecuteSQL(_sSQL);
                DAShared.RegisterOriginalDatabase();
                return true;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "SaveWaveFiles(List<Measurement.WaveFile> WaveFiles)");
            }
        }

        /// <summary>
        /// Rebuilds opList from the device log book. The ORDER BY on session is required, because
        /// GetOpID scans the list assuming ascending times. Values are parsed from their string
        /// form, so a row whose session or op_id does not parse aborts the read with a wrapped
        /// exception.
        /// </summary>
        private bool RetrieveLogRecords()
        {
            IDataReader DR = null;
            opList.Clear();
            _sSQL = "Select session,op_id from tbl_mast_logbook order by session";
            try
            {
                DR = ExecuteReader(_sSQL, true);
                while (DR.Read())
                {
                    DateTime dt = DateTime.Parse(DR["session"].ToString());
                    int opid = int.Parse(DR["op_id"].ToString());
                    LogRec lr = new LogRec(dt, opid);
                    opList.Add(lr);
                }

                DR.Close();
                return true;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "RetrieveLogRecords()");
            }
            finally
            {
                if (DR != null)
                    DR.Close();
            }

        }
        /// <summary>
        /// Consumes MesList from the front until it is empty, always working on index 0 and
        /// removing that item whether it is restored or skipped. The caller's list is therefore
        /// empty afterwards. Mapped measurements get their PC category ID, an operator and a
        /// restore call. Unmapped ones are collected into one error message that is logged after
        /// the loop.
        /// </summary>
        private void RestoreMeasurements(List<MeasurementBase> MesList, Hashtable NodeIDs, Hashtable OperatorIDs, bool OverWrite,ref int _iMeasureCount)
        {
            try
            {
                MeasurementBusinessLogic objMesBL = null;
                OperatorBusinessLogic objOpBL = new OperatorBusinessLogic();                

                //set the NodeID
                string ReturnMessage = string.Empty;
                // Every branch removes the head item, which guarantees the loop ends. A list of 3
                // items takes exactly 3 passes.
                while (MesList.Count > 0)
                {
                    Int32 MeasureCounter = 0;
                    if (NodeIDs.ContainsKey(MesList[MeasureCounter].CategoryID.ToString()))
                    {
                        // The measurement's device category ID is replaced by the PC ID from the
                        // merge. The attached wave file's category is updated in the next step so
                        // both refer to the same PC node.
                        MesList[MeasureCounter].CategoryID = Convert.ToInt32(NodeIDs[MesList[MeasureCounter].CategoryID.ToString()]);

                        if (MesList[MeasureCounter].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            ExtendedMeasurement extMeasurement = MesList[MeasureCounter] as ExtendedMeasurement;
                            if (extMeasurement != null && extMeasurement.AttachedWaveFile!=null)
                            {
                                extMeasurement.AttachedWaveFile.CategoryID = MesList[MeasureCounter].CategoryID;
                            }
                        }
                        else if (MesList[MeasureCounter].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                        {
                            AcceleroDynamicMeasurement accMeasurement = MesList[MeasureCounter] as AcceleroDynamicMeasurement;
                            if (accMeasurement != null && accMeasurement.AttachedWaveFile != null)
                            {
                                accMeasurement.AttachedWaveFile.CategoryID = MesList[MeasureCounter].CategoryID;
                            }
                        }
                        objMesBL = new MeasurementBusinessLogic(Convert.ToInt32(MesList[MeasureCounter].CategoryID));
                        int OperatorCode = -1;
                        // GetOpID yields -1 for an empty log book, 1 for times before the first
                        // session, or a device operator ID otherwise. When that value has no PC
                        // mapping, the cached default operator is used, loaded on first need.
                        if (OperatorIDs.Contains(GetOpID(MesList[MeasureCounter].MeasuredDateTime)))
                        {
                            OperatorCode = Convert.ToInt32(OperatorIDs[GetOpID(MesList[MeasureCounter].MeasuredDateTime)]);
                        }
                        else
                        {
                            if (_DefaultOperator == null)
                            {
                                Log.Instance.LogMsg("Load default operator",Log.Level.Verbose);
                                _DefaultOperator = objOpBL.RetrieveDefaultOperator();                                
                            }
                            OperatorCode = Convert.ToInt32(_DefaultOperator.OperatorID);
                        }
                        // If the operator lookup returns null, the error is logged but the
                        // measurement is still restored, without an operator.
                        MesList[MeasureCounter].Operator = objOpBL.RetrieveOperator(OperatorCode,false);
                        if (MesList[MeasureCounter].Operator != null)
                        {
                            string msg = "Measurement attched with a operator. \n"; msg += MesList[MeasureCounter].ToString();
                            msg += "\n"; msg += MesList[MeasureCounter].Operator.ToString();
                            Log.Instance.LogMsg(msg,Log.Level.Verbose);
                        }
                        else
                        {
                            string msg = "Operator not found for the measurement. \n";
                            msg += MesList[MeasureCounter].ToString();
                            Log.Instance.LogMsg(msg,Log.Level.Error);
                        }

                        MesList[MeasureCounter].IsManuallyEntered = false;
                        // IsManuallyEntered is cleared first so the restored row is marked as
                        // device data. A failed restore sets the warning flag instead of throwing.
                        // Only successful restores are counted and recorded in _CategoryIDs.
                        if (objMesBL.RestoreMeasurement(MesList[MeasureCounter],OverWrite))
                        {
                            _iMeasureCount++;
                            if (_CategoryIDs.IndexOf(MesList[MeasureCounter].CategoryID.ToString()) < 0)
                            {
                                _CategoryIDs.Add(MesList[MeasureCounter].CategoryID.ToString());
                            }
                            Log.Instance.LogMsg("Restore sucessfull. \n" + MesList[MeasureCounter].ToString(),Log.Level.Verbose);
                        }
                        else
                        {
                            _ErrorsWarnings = true;
                            Log.Instance.LogMsg("Restore is not sucessfull. \n" + MesList[MeasureCounter].ToString(), Log.Level.Verbose);
                        }

                        MesList.Remove(MesList[MeasureCounter]);
                        GC.Collect();
                    }
                    else
                    {
                        _ErrorsWarnings = true;
                        ReturnMessage += string.Format("Mapping id not found for CategoryID {0} in the measurement id={1}, RMS={2}, Value={3}, Date={4} \n",
                            MesList[MeasureCounter].CategoryID, MesList[MeasureCounter].MeasurementID,
                            MesList[MeasureCounter].MeasuredPrimeValue, MesList[MeasureCounter].MeasuredPrimeValue,
                            MesList[MeasureCounter].MeasuredDateTime
                            );
                        MesList.Remove(MesList[MeasureCounter]);
                    }
                }

                if (ReturnMessage != string.Empty)
                {
                    Log.Instance.LogMsg(ReturnMessage, Log.Level.Error);
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "RestoreMeasurements(List<Measurement.MeasurementBase> MesList, Hashtable NodeIDs)");
            }
        }
        /// <summary>
        /// Remaps each survey's root and each item's tree node from device IDs to PC IDs using
        /// string keys. IDs that have no mapping keep their device value. All surveys are then
        /// restored in one call inside the caller's transaction, with Counter passed along for the
        /// statistics.
        /// </summary>
        private bool RestoreSurveys(List<SurveyList.SurveyList> Surveys, Hashtable NodeIDs, IDbTransaction Trans, Statistics Counter)
        {
            try
            {
                for (int iCount = 0; iCount < Surveys.Count; iCount++)
                {
                    if (NodeIDs.Contains(Surveys[iCount].RootID.ToString()))
                    {
                        Surveys[iCount].RootID = Convert.ToInt32(NodeIDs[Surveys[iCount].RootID.ToString()]);
                    }

                    for (int jCount = 0; jCount < Surveys[iCount].SurveyListItems.Count; jCount++)
                    {
                        if (NodeIDs.Contains(Surveys[iCount].SurveyListItems[jCount].TreeNodeID.ToString()))
                        {
                            Surveys[iCount].SurveyListItems[jCount].TreeNodeID = Convert.ToInt32(NodeIDs[Surveys[iCount].SurveyListItems[jCount].TreeNodeID.ToString()]);
                        }
                    }
                }

                SurveyListBusinessLogic objListRestore = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                objListRestore.RestoreSurveyLists(Surveys, Trans, Counter,false);

                return true;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "RestoreSurveys(List<SurveyList.SurveyList> Surveys, Hashtable NodeIDs, IDbTransaction Trans)");
            }
        }
        /// <summary>
        /// Resolves and downloads the wave file of one device measurement. It looks up wave_name by
        /// node and measurement ID on the device database and copies the file over SCP to a fixed
        /// local path through a modal transfer form. It returns a WaveFile built from that path. It
        /// returns null when no row exists, the transfer reports failure, the file is missing, or
        /// an exception occurs; an exception also sets the warning flag.
        /// </summary>
        private WaveFile GetWaveFile(int NodeID, int MeasurementID)
        {
            IDataReader DR = null;
            WaveFile wFile = null;
            string Filename = string.Empty;

            // These directory steps run outside the try, so their exceptions reach AttachWavefiles
            // rather than this method's catch.
            if (!Directory.Exists(_DataFolder))
                Directory.CreateDirectory(_DataFolder);

            // The wave-file folder is deleted with its contents and recreated on every call, so
            // files placed there earlier do not survive a download.
            if (Directory.Exists(_WaveFileFolder))
                Directory.Delete(_WaveFileFolder, true);

            Directory.CreateDirectory(_WaveFileFolder);

            // Every download targets the same transfer.wav under the public folder's Documents
            // path and _CompanyLabel. The WaveFile created from one download therefore points at
            // the file that the next download overwrites.
            string destinationLocation = m_MyDocFolder + "\\Documents\\" + _CompanyLabel + "\\UAS\\Data\\WaveFiles\\transfer.wav";

            try
            {

                _sSQL = string.Format("select wave_name from tbl_trans_wavefiles where node_id={0} and mes_id={1};", NodeID, MeasurementID);
                DR = ExecuteReader(_sSQL, true);
                if (DR.Read())
                {

                    Filename = DR["wave_name"].ToString();
                }

                DR.Close();
                
                    // An empty Filename means no index row was found, and the method returns null
                    // without opening the transfer form.
                    if (Filename != string.Empty)
                    {
                        Device.Synchronisation.TransferForm t = new Device.Synchronisation.TransferForm(_DeviceIPAddress, false, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
                        t.AddDownloadScpFile(destinationLocation, Filename);
                        // ShowDialog blocks until the form closes. p_result is read afterwards,
                        // and the three SSH callbacks drive the sub-progress bar during the copy.
                        t.ShowDialog();
                        t.ClearFiles();
                        if (t.p_result)
                        {

                            string TmpFileName = destinationLocation;

                            if (File.Exists(TmpFileName))
                            {
                                wFile = new WaveFile(TmpFileName, NodeID);
                                wFile.MeasurementID = MeasurementID;
                                Log.Instance.LogMsg("Wave file read sucessfully from MINENOR. Info - " + wFile.ToString(), Log.Level.Verbose);

                            }
                        }
                    }
                return wFile;
            }
            catch (Exception Ex)
            {
                _ErrorsWarnings = true;
                string ErrMsg = "Error occured while trying to download the wavefile for Measurement Node ID - " + NodeID + " Measurement ID - " + MeasurementID + ".\n";
                ErrMsg += Ex.Message;
                Log.Instance.LogMsg(ErrMsg, Log.Level.Error);
                return null;
            }
        }
        /// <summary>
        /// Builds the insert only when the device database reports the SQLite type. For any other
        /// type the text stays empty and the method returns false without writing. The upload date
        /// is written as a quoted yyyy-MM-dd HH:mm:ss string, for example 2020-01-31 14:05:00.
        /// </summary>
        private bool SavePcInformation(PcInformation PcInfo)
        {
            string sSQL;

            try
            {
                sSQL = string.Empty;
                bool Result = false;
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    sSQL = "insert into tbl_pc_information (pc_software_major,pc_software_minor,pc_sqlite_version,spare,serial_number,dev_date) values({0},{1},{2},{3},{4},'{5}');";
                    sSQL = string.Format(sSQL, PcInfo.MajorVersion, PcInfo.MinorVersion, PcInfo.SQLiteVersion, PcInfo.Spare, PcInfo.SerialNumber, PcInfo.UploadDate.ToString("yyyy-MM-dd HH:mm:ss"));
                }

                if (sSQL != string.Empty)
                {
                    ExecuteSQL(sSQL);
                    Result = true;
                }

                return Result;

            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "GetPcInformation()");
            }
        }
        /// <summary>
        /// Reads the first PC-information row from the device. The result is null when the table is
        /// empty or the database is not SQLite. Each column goes through ToString before
        /// conversion, so an empty value makes the conversion throw and the error is rewrapped.
        /// </summary>
        private PcInformation GetPCInformationFromDeviceDB()
        {
            try
            {
                IDataReader DR = null;
                string sSQL;
                PcInformation Pcinfo = null;
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    sSQL = string.Format("select pc_software_major,pc_software_minor,pc_sqlite_version,spare,serial_number,dev_date from tbl_pc_information;");
                    DR = ExecuteReader(sSQL, true);
                    if (DR.Read())
                    {
                        Pcinfo = new PcInformation();
                        Pcinfo.MajorVersion = Convert.ToInt32(DR["pc_software_major"].ToString());
                        Pcinfo.MinorVersion = Convert.ToInt32(DR["pc_software_minor"].ToString());
                        Pcinfo.SQLiteVersion = Convert.ToInt32(DR["pc_sqlite_version"].ToString());
                        Pcinfo.Spare = Convert.ToInt32(DR["spare"].ToString());
                        Pcinfo.SerialNumber = Convert.ToInt32(DR["serial_number"].ToString());
                        Pcinfo.UploadDate = Convert.ToDateTime(DR["dev_date"].ToString());
                    }
                    DR.Close();
                }
                return Pcinfo;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "GetPCInformationFromDeviceDB()");
            }
        }
        /// <summary>
        /// Collects what the upload records about the PC side. Major and minor come from the
        /// executing assembly's version, so version 3.2.x stores 3 and 2. The serial number comes
        /// from the license logic, and the upload date is the current local time.
        /// </summary>
        private bool UploadPcInformation()
        {
            try
            {
                PcInformation PcInfo = new PcInformation();
                PcInfo.MajorVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
                PcInfo.MinorVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor;
                PcInfo.Spare = 0;
                PcInfo.UploadDate = DateTime.Now;
                PcInfo.SQLiteVersion = 8;
                PcInfo.SerialNumber = RentaZo.Base_Classes.License.LicenseLogic.p_Serial;
                return SavePcInformation(PcInfo);
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "SavePcInformation(PcInformation PcInfo)");
            }
        }
        /// <summary>
        /// Reads every stored Narrative through PersistenceFacade from whichever database DAShared
        /// currently points at. ExportData calls it before the switch, so it reads the PC copies.
        /// Each item is cast to Narrative.
        /// </summary>
        private List<Narrative> ReadEventNarratives()
        {
            try
            {
                List<Narrative> rtvValue = new List<Narrative>();
                List<object> ReadList = PersistenceFacade.GetInstance.Get(Narrative.className);
                for (int iCount = 0; iCount < ReadList.Count; iCount++)
                {
                    rtvValue.Add((Narrative)ReadList[iCount]);
                }
                return rtvValue;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "ReadEventNarratives()");
            }
        }

        /// <summary>
        /// Joins one insert per narrative into a single command. A null message is stored as an
        /// empty string, and quotes are doubled. An empty list runs no SQL and still returns true.
        /// </summary>
        private bool UploadEventNarratives(List<Narrative> Narratives)
        {
            try
            {
                string sSQL = string.Empty;
                for (int iCount = 0; iCount < Narratives.Count; iCount++)
                {
                    sSQL += string.Format("insert into tbl_mast_event_narratives (nar_message) values ('{0}');", (Narratives[iCount].m_message ?? string.Empty).Replace("'", "''"));
                }

                if (sSQL != string.Empty)
                    ExecuteSQL(sSQL);

                return true;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "UploadEventNarratives(List<Narrative> Narratives)");
            }
        }

        /// <summary>
        /// Maps a measurement time to the operator of the latest log-book session that started at
        /// or before it. It relies on opList being sorted ascending. With sessions at 08:00 for
        /// operator 4 and 12:00 for operator 7, a time of 10:00 gives 4, 07:00 gives 1, and 12:00
        /// or 13:00 gives 7. An empty log book returns -1.
        /// </summary>
        private int GetOpID(DateTime dt)
        {
            try
            {
                int i = 0;
                int op = 1;
                bool bFound = false;

                if (opList.Count == 0)
                {
                    Log.Instance.LogMsg(string.Format("Could not find valid operator for datetime {0}, will be attached to the default operator. ", dt.ToString("yyyy-MMM-dd HH:mm:ss")), Log.Level.Warning);
                    return -1;
                }

                // Stops at the first session that starts strictly after dt. A time equal to a
                // session start is not smaller, so the scan moves past that session.
                while (i < opList.Count && !bFound)
                {
                    if (dt < (opList[i]).timestamp)  //smaller than current log time stamp op found
                    {
                        if (i == 0)  //first log is smaller then first operator id is returned
                            op = 1;
                        else //smaller than current log time but larger than previous operator 
                            op = opList[i - 1].op_id;
                        
                        bFound = true;
                    }
                    i++;
                }

                // Reached when dt is not earlier than any session start, so the last session's
                // operator applies.
                if (!bFound)  //op not found until now means the datetime is larger than any other opid. last operator id is returned.
                    op = (opList[opList.Count - 1]).op_id;

                return op;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "GetOpID(DateTime dt)");
            }
        }
        /// <summary>
        /// Folder label used in the fixed local path of downloaded wave files in GetWaveFile.
        /// </summary>
        private static string _CompanyLabel = "MINENOR";
        /// <summary>
        /// Localized messages are read by key from this assembly's embedded DeviceStrings
        /// resources, using the current UI culture at each call.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.Device.DeviceStrings", System.Reflection.Assembly.GetExecutingAssembly());

        //Progress status messages
        string m_MyDocFolder = BLShared.GetAllUsersPublicFolder();
        private ProgressValueDelegate m_ProgressValueDelegate;
        private ProgressStringDelegate m_ProgressStringDelegate;
        private SubProgressValueDelegate m_SubProgressValueDelegate;
        private SubProgressStringDelegate m_SubProgressStringDelegate;
        private HideSubProgressDelegate m_HideSubProgressDelegate;

        /// <summary>
        /// These public fields hold the last values. Writing them directly skips the delegates,
        /// while the p_ properties update the field and notify.
        /// </summary>
        public int m_progressValue = 0;
        public string m_progressString = string.Empty;
        public int m_subprogressValue = 0;
        public string m_subprogressString = string.Empty;

        string _OperationStatistics = string.Empty;

        /// <summary>
        /// Created empty by both constructors and filled only by ImportData's merge and
        /// RestoreMeasurements. It is never cleared between imports.
        /// </summary>
        List<string> _CategoryIDs;

        /// <summary>
        /// Cached default operator, shared by ExportData and RestoreMeasurements and loaded at most
        /// once per instance while it remains non-null.
        /// </summary>
        Operator.Operator _DefaultOperator;

        /// <summary>
        /// Accumulates export and import counts for the Statistics getter. Each assignment replaces
        /// a counter, and nothing resets the object.
        /// </summary>
        Statistics _Counter = new Statistics();

        string _WaveFileFolder = string.Empty;
        string _DataFolder = string.Empty;

        // Database object
        IDatabase _Database;
        /// <summary>
        /// Log-book entries in ascending session order, rebuilt by RetrieveLogRecords and read by
        /// GetOpID.
        /// </summary>
        List<LogRec> opList = new List<LogRec>();

        /// <summary>
        /// One log-book row: the session start and the operator who began it.
        /// </summary>
        struct LogRec
        {
            public DateTime timestamp;
            public int op_id;
            public LogRec(DateTime dt, int id)
            {
                timestamp = dt;
                op_id = id;
            }
        }

        // Other varaibles
        string _sSQL = string.Empty;

        /// <summary>
        /// Empty unless the four-argument constructor ran. GetWaveFile passes it to the transfer
        /// form as the address to copy from.
        /// </summary>
        string _DeviceIPAddress = string.Empty;
        bool _ErrorsWarnings = false;
        #region event functions
        /// <summary>
        /// Default no-op handlers bound by the constructors. They keep progress updates harmless
        /// until a caller installs real delegates through the p_ properties.
        /// </summary>
        public void ProgressValue(int value)
        {
        }

        public void ProgressString(string value)
        {
        }

        public void SubProgressValue(int value)
        {
        }

        public void SubProgressString(string value, int maxvalue)
        {
        }

        public void HideSubProgress()
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// The setter stores the value and calls the progress delegate. Stages use += 10, so each
        /// stage's increase reaches the listener as the new running total.
        /// </summary>
        public int p_progressValue
        {
            get
            {
                return m_progressValue;
            }
            set
            {
                m_progressValue = value;
                m_ProgressValueDelegate(m_progressValue);
            }
        }

        /// <summary>
        /// Each new status text is also logged at verbose level before it goes to the delegate, so
        /// the log follows the same stage sequence as the progress display.
        /// </summary>
        public string p_progressString
        {
            get
            {
                return m_progressString;
            }
            set
            {
                m_progressString = value;
                Log.Instance.LogMsg(m_progressString, Log.Level.Verbose);
                m_ProgressStringDelegate(m_progressString);
            }
        }


        public int p_SubprogressValue
        {
            get
            {
                return m_subprogressValue;
            }
            set
            {
                m_subprogressValue = value;
                m_SubProgressValueDelegate(m_subprogressValue);
            }
        }

        /// <summary>
        /// The delegate's second parameter is the bar maximum, and this setter passes the current
        /// sub-progress value in that position.
        /// </summary>
        public string p_SubprogressString
        {
            get
            {
                return m_subprogressString;
            }
            set
            {
                m_subprogressString = value;
                m_SubProgressStringDelegate(m_subprogressString, m_subprogressValue);
            }
        }

        /// <summary>
        /// Sub-progress callback for node work. It sets the field and notifies directly, with the
        /// same effect as the p_SubprogressValue setter.
        /// </summary>
        public void p_NodeCounter(int value)
        {
            m_subprogressValue = value;
            m_SubProgressValueDelegate(m_subprogressValue);

        }

        public void p_SensorCounter(int conter)
        {
            m_subprogressValue = conter;
            m_SubProgressValueDelegate(m_subprogressValue);
        }

        /// <summary>
        /// Shows the sub-progress bar by sending the caption and its maximum through the
        /// sub-progress string delegate. Callers pass, for example, the category count or sensor
        /// count.
        /// </summary>
        private void InitSubPragressbar(string text, int maxvalue)
        {
            m_SubProgressStringDelegate(text, maxvalue);
        }

        private void HideSubProgressBar()
        {
            m_HideSubProgressDelegate();
        }

        /// <summary>
        /// The setters accept any value. Assigning null makes the matching progress update throw,
        /// because the update code calls the delegate without checking.
        /// </summary>
        public ProgressValueDelegate p_ProgressValueDelegate
        {
            get { return m_ProgressValueDelegate; }
            set { m_ProgressValueDelegate = value; }
        }
        public ProgressStringDelegate p_ProgressStringDelegate
        {
            get { return m_ProgressStringDelegate; }
            set { m_ProgressStringDelegate = value; }
        }
        public SubProgressValueDelegate p_SubProgressValueDelegate
        {
            get { return m_SubProgressValueDelegate; }
            set { m_SubProgressValueDelegate = value; }
        }
        public SubProgressStringDelegate p_SubProgressStringDelegate
        {
            get { return m_SubProgressStringDelegate; }
            set { m_SubProgressStringDelegate = value; }
        }
        public HideSubProgressDelegate p_HideSubProgressDelegate
        {
            get { return m_HideSubProgressDelegate; }
            set { m_HideSubProgressDelegate = value; }
        }
        #endregion
   
        #region SSH CopyEvents
        /// <summary>
        /// The SSH copy callbacks reuse the sub-progress bar. A transfer start sets the caption to
        /// the source path and the maximum to the total bytes. Progress and end both report the
        /// bytes transferred so far.
        /// </summary>
        public void sshCp_OnTransferStart(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            m_SubProgressStringDelegate(src, totalBytes);
        }
        public void sshCp_OnTransferProgress(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            m_SubProgressValueDelegate(transferredBytes);
        }
        public void sshCp_OnTransferEnd(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            m_SubProgressValueDelegate(transferredBytes);
        }
        #endregion

       
    }
}
