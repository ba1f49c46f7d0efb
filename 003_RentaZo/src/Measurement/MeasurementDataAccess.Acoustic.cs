/*
 * Reads and writes acoustic measurement rows by building SQL text through string formatting
 * against two tables, one for basic and one for extended measurements, and maps each column onto
 * BasicMeasurement or ExtendedMeasurement properties. Each statement is assembled in the shared
 * _sSQL field, run through an inherited reader or execute helper, and used at once, so a later
 * call overwrites it. Reads first fill the scalar fields from one open reader, close it, and only
 * then fetch the operator, sensor, alarm level or wave file through other business-logic or
 * data-access calls. SQLite and the other database type differ in how the flag column is read,
 * whether mes_id is inserted explicitly, and whether the extended table has an operator column.
 */
using System;
using System.Collections.Generic;
using RentaZo.Base_Classes;
using RentaZo.Sensor;
using RentaZo.Operator;
using RentaZo.Database;
using MySql.Data.MySqlClient;
using System.Data;

namespace RentaZo.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        #region Acoustic

        /// <summary>
        /// Loads one basic acoustic row by ID and returns null when no row matches. The three flags
        /// add optional columns to the select and, when a row is found, trigger the matching
        /// lookups after the reader is closed. For example, LoadSensor=false and LoadOperator=true
        /// for ID 42 give "...mes_inslcdate, mes_op_id from tbl_tran_measur_acousticbasic where
        /// mes_id=42;".
        /// </summary>
        private BasicMeasurement GetAcousticBasicMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            SensorBusinessLogic objSBL = new SensorBusinessLogic();
            OperatorBusinessLogic objOBL = new OperatorBusinessLogic();

            // Declared outside the try so the finally block can close the reader even when
            // ExecuteReader or a conversion throws.
            IDataReader objReader = null;
            BasicMeasurement objBasicMeasurement = null;
            // The sensor soft ID and operator ID are held here while the reader is open and are
            // resolved only after it closes. The operator ID stays null unless LoadOperator is set
            // and a row is read.
            string strSensorSoftID = string.Empty;
            int? intOperatorID = new Nullable<int>();

            // The base column list is always selected. Optional columns are appended before the
            // from clause, so they exist in the reader only when the matching flag is set.
            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_datetime, mes_senserial, "
                + "mes_instserial, mes_senlcdate, mes_inslcdate";

            if (LoadSensor)
                _sSQL = _sSQL + ", mes_softid";

            if (LoadOperator)
                _sSQL = _sSQL + ", mes_op_id";

            _sSQL = _sSQL + " from tbl_tran_measur_acousticbasic where mes_id={0};";

            // MeasurementID is an int, so the formatted text holds only its digits.
            _sSQL = string.Format(_sSQL, MeasurementID);

            try
            {
                objReader = this.ExecuteReader(_sSQL);

                // Only the first row is used; any further rows with the same mes_id are ignored.
                if (objReader.Read())
                {
                    objBasicMeasurement = new BasicMeasurement();

                    // Every value goes through ToString and Convert, so the mapping does not
                    // depend on the provider's column types. A database null in mes_id or node_id
                    // becomes an empty string here, and Convert.ToInt32 then throws a
                    // FormatException.
                    objBasicMeasurement.MeasurementID = new Nullable<int>(Convert.ToInt32(objReader["mes_id"].ToString()));
                    objBasicMeasurement.CategoryID = new Nullable<int>(Convert.ToInt32(objReader["node_id"].ToString()));

                    // On SQLite the flag is parsed as text such as True or False. On the other
                    // database it is parsed as a number, where any non-zero value means true: "1"
                    // becomes 1 and then true, and "0" becomes false.
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        objBasicMeasurement.IsManuallyEntered = Convert.ToBoolean(objReader["mes_flag"].ToString());
                    else
                        objBasicMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(objReader["mes_flag"].ToString()));

                    if (LoadSensor)
                        strSensorSoftID = objReader["mes_softid"].ToString();

                    // A database null turns into an empty string through ToString, so these checks
                    // leave the nullable property unset instead of letting Convert throw. The same
                    // pattern repeats for each optional column below.
                    if (objReader["mes_rms"].ToString() != string.Empty)
                        objBasicMeasurement.MeasuredPrimeValue = new Nullable<double>(Convert.ToDouble(objReader["mes_rms"].ToString()));

                    if (objReader["mes_peak"].ToString() != string.Empty)
                        objBasicMeasurement.MeasuredPeakValue = new Nullable<double>(Convert.ToDouble(objReader["mes_peak"].ToString()));

                    if (objReader["mes_sensivity"].ToString() != string.Empty)
                        objBasicMeasurement.Sensitivity = new Nullable<double>(Convert.ToDouble(objReader["mes_sensivity"].ToString()));

                    // The timestamp is converted without an empty check, so a null mes_datetime
                    // makes Convert.ToDateTime throw, and the exception reaches the caller.
                    objBasicMeasurement.MeasuredDateTime = Convert.ToDateTime(objReader["mes_datetime"].ToString());

                    if (objReader["mes_senserial"].ToString() != string.Empty)
                        objBasicMeasurement.SensorSerial = new Nullable<int>(Convert.ToInt32(objReader["mes_senserial"].ToString()));

                    if (objReader["mes_instserial"].ToString() != string.Empty)
                        objBasicMeasurement.InstrumentSerial = new Nullable<int>(Convert.ToInt32(objReader["mes_instserial"].ToString()));

                    // Dates that are null in the database are not assigned, so these properties
                    // keep whatever default BasicMeasurement gives them.
                    if (objReader["mes_senlcdate"].ToString() != string.Empty)
                        objBasicMeasurement.SensorLCDateTime = Convert.ToDateTime(objReader["mes_senlcdate"].ToString());

                    if (objReader["mes_inslcdate"].ToString() != string.Empty)
                        objBasicMeasurement.InstrumentLCDateTime = Convert.ToDateTime(objReader["mes_inslcdate"].ToString());

                    // Unlike the other optional columns, this one is not checked for empty text,
                    // so a null mes_op_id throws when LoadOperator is set.
                    if (LoadOperator)
                        intOperatorID = new Nullable<int>(Convert.ToInt32(objReader["mes_op_id"].ToString()));
                }

                // The reader is closed before the lookups below, so no further query starts while
                // it is still open. The finally block covers the paths that throw before this
                // line.
                objReader.Close();

                if (objBasicMeasurement != null)
                {

                    // Convert.ToInt32 on a null nullable gives 0. With LoadOperator set and a row
                    // read, though, the ID always holds the parsed value.
                    if (LoadOperator)
                        objBasicMeasurement.Operator = objOBL.RetrieveOperator(Convert.ToInt32(intOperatorID));

                    if (LoadSensor)
                        objBasicMeasurement.Sensor = objSBL.RetrieveSensor(strSensorSoftID);

                    // GetAlarmLevel receives the measurement only after its scalar fields,
                    // operator and sensor have been set.
                    if (LoadAlarmLevel)
                        objBasicMeasurement.MeasurementAlarmLevel = GetAlarmLevel(objBasicMeasurement);
                }

                return objBasicMeasurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }
        }

        /// <summary>
        /// Loads every optional part (sensor, operator and alarm level) and returns null when the
        /// ID has no row.
        /// </summary>
        public BasicMeasurement GetAcousticBasicMeasurement(int MeasurementID)
        {
            try
            {
                return GetAcousticBasicMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads every basic acoustic row for one category. FilterCondition is appended verbatim
        /// after "where node_id={0} ", so it has to continue the where clause or supply an order
        /// by. When it is non-empty, the default order by mes_datetime is dropped and the caller
        /// supplies any ordering. A null FilterCondition is not equal to string.Empty and
        /// concatenates as nothing, so rows then come back with no stated order.
        /// </summary>
        public List<BasicMeasurement> GetAcousticBasicMeasurements(int CategoryID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel,
            string FilterCondition)
        {
            SensorBusinessLogic objSBL = new SensorBusinessLogic();
            OperatorBusinessLogic objOBL = new OperatorBusinessLogic();

            IDataReader objReader = null;
            // Soft IDs and operator IDs are gathered in lists that run parallel to the measurement
            // list. When a flag is on, every row adds exactly one entry, so index i in each list
            // refers to the same row.
            List<BasicMeasurement> objBasicMeasurementList = new List<BasicMeasurement>();
            List<string> objSensorSoftIDList = new List<string>();
            List<int?> objOperatorIDList = new List<int?>();

            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_datetime, mes_senserial, "
                + "mes_instserial, mes_senlcdate, mes_inslcdate";

            if (LoadSensor)
                _sSQL = _sSQL + ", mes_softid";

            if (LoadOperator)
                _sSQL = _sSQL + ", mes_op_id";

            if (FilterCondition != string.Empty)
                _sSQL = _sSQL + " from tbl_tran_measur_acousticbasic where node_id={0} " + FilterCondition + ";";
            else
                _sSQL = _sSQL + " from tbl_tran_measur_acousticbasic where node_id={0} order by mes_datetime;";

            // Formatting runs after FilterCondition has been appended, so any braces inside the
            // filter are read as format items.
            _sSQL = string.Format(_sSQL, CategoryID);

            try
            {
                objReader = this.ExecuteReader(_sSQL);

                // An empty result gives an empty list, never null.
                while (objReader.Read())
                {
                    BasicMeasurement objBasicMeasurement = new BasicMeasurement();

                    objBasicMeasurement.MeasurementID = new Nullable<int>(Convert.ToInt32(objReader["mes_id"].ToString()));
                    objBasicMeasurement.CategoryID = new Nullable<int>(Convert.ToInt32(objReader["node_id"].ToString()));

                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        objBasicMeasurement.IsManuallyEntered = Convert.ToBoolean(objReader["mes_flag"].ToString());
                    else
                        objBasicMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(objReader["mes_flag"].ToString()));

                    // The soft ID is added even when it is empty, which keeps this list aligned
                    // with the measurement list.
                    if (LoadSensor)
                        objSensorSoftIDList.Add(objReader["mes_softid"].ToString());

                    if (objReader["mes_rms"].ToString() != string.Empty)
                        objBasicMeasurement.MeasuredPrimeValue = new Nullable<double>(Convert.ToDouble(objReader["mes_rms"].ToString()));

                    if (objReader["mes_peak"].ToString() != string.Empty)
                        objBasicMeasurement.MeasuredPeakValue = new Nullable<double>(Convert.ToDouble(objReader["mes_peak"].ToString()));

                    if (objReader["mes_sensivity"].ToString() != string.Empty)
                        objBasicMeasurement.Sensitivity = new Nullable<double>(Convert.ToDouble(objReader["mes_sensivity"].ToString()));

                    objBasicMeasurement.MeasuredDateTime = Convert.ToDateTime(objReader["mes_datetime"].ToString());

                    if (objReader["mes_senserial"].ToString() != string.Empty)
                        objBasicMeasurement.SensorSerial = new Nullable<int>(Convert.ToInt32(objReader["mes_senserial"].ToString()));

                    if (objReader["mes_instserial"].ToString() != string.Empty)
                        objBasicMeasurement.InstrumentSerial = new Nullable<int>(Convert.ToInt32(objReader["mes_instserial"].ToString()));

                    if (objReader["mes_senlcdate"].ToString() != string.Empty)
                        objBasicMeasurement.SensorLCDateTime = Convert.ToDateTime(objReader["mes_senlcdate"].ToString());

                    if (objReader["mes_inslcdate"].ToString() != string.Empty)
                        objBasicMeasurement.InstrumentLCDateTime = Convert.ToDateTime(objReader["mes_inslcdate"].ToString());

                    // The operator ID is added without an empty check, so a null mes_op_id throws
                    // and the whole call fails rather than skipping that row.
                    if (LoadOperator)
                        objOperatorIDList.Add(new Nullable<int>(Convert.ToInt32(objReader["mes_op_id"].ToString())));

                    // Each row is logged at verbose level with the database type and the
                    // measurement's ToString text.
                    Log.Instance.LogMsg("acoustic basic measurement data read from DB - " + _Database.DbType.ToString()
                        + " Info - " + objBasicMeasurement.ToString(), Log.Level.Verbose);

                    objBasicMeasurementList.Add(objBasicMeasurement);
                }

                // Closing the reader here means it is no longer open while RetrieveOperator,
                // RetrieveSensor and GetAlarmLevel run for each row.
                objReader.Close();

                // With all three flags off, the ID lists stay empty and no lookups run.
                if ((LoadSensor) || (LoadOperator) || (LoadAlarmLevel))
                {
                    // Lookups are made one call per row for each enabled flag, so 50 rows with all
                    // three flags make 150 calls.
                    for (int i = 0; i < objBasicMeasurementList.Count; i++)
                    {
                        if (LoadOperator)
                            objBasicMeasurementList[i].Operator = objOBL.RetrieveOperator(Convert.ToInt32(objOperatorIDList[i]));

                        if (LoadSensor)
                            objBasicMeasurementList[i].Sensor = objSBL.RetrieveSensor(objSensorSoftIDList[i]);

                        if (LoadAlarmLevel)
                            objBasicMeasurementList[i].MeasurementAlarmLevel = GetAlarmLevel(objBasicMeasurementList[i]);
                    }
                }

                return objBasicMeasurementList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }
        }

        /// <summary>
        /// Loads all rows of a category with sensor, operator and alarm level, ordered by
        /// mes_datetime because the filter is empty.
        /// </summary>
        public List<BasicMeasurement> GetAcousticBasicMeasurements(int CategoryID)
        {
            try
            {
                return GetAcousticBasicMeasurements(CategoryID, true, true, true, string.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts one extended acoustic row and returns the ID read back after the insert, or null
        /// if nothing comes back. An attached wave file is then saved under that ID. Values are
        /// placed into the SQL as literal text, so each list entry must already be quoted,
        /// formatted or the bare word null.
        /// </summary>
        private int? SaveAcousticExtendedMeasurement(ExtendedMeasurement CurrentMeasurement)
        {
            List<string> objParmaList = new List<string>();

            // Both templates have 13 placeholders. The SQLite one lists mes_id explicitly and has
            // no mes_op_id, while the other omits mes_id and ends with mes_op_id. The Add calls
            // below must follow this column order exactly: the SQLite-only ID comes first and the
            // operator ID last.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
                _sSQL = "insert into tbl_tran_measur_acousticextended (mes_id, node_id, mes_flag, mes_softid, "
                    + "mes_rms, mes_peak, mes_sensivity, mes_datetime, mes_senserial, mes_instserial, "
                    + "mes_senlcdate, mes_inslcdate, mes_avgrpm) "
                    + "values ({0},{1},{2},'{3}',{4},{5},{6},'{7}',{8},{9},{10},{11},{12});";
            else
                _sSQL = "insert into tbl_tran_measur_acousticextended (node_id, mes_flag, mes_softid, "
                    + "mes_rms, mes_peak, mes_sensivity, mes_datetime, mes_senserial, mes_instserial, "
                    + "mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_op_id) "
                    + "values ({0},{1},'{2}',{3},{4},{5},'{6}',{7},{8},{9},{10},{11},{12});";

            if (_Database.DbType == DAShared.DbTypes.SQLite)
                objParmaList.Add(CurrentMeasurement.MeasurementID.ToString());

            objParmaList.Add(CurrentMeasurement.CategoryID.ToString());
            // The boolean is written as 1 or 0 for both database types.
            objParmaList.Add(Convert.ToInt32(CurrentMeasurement.IsManuallyEntered).ToString());
            // Sensor must not be null here. A null soft ID is stored as an empty string, and each
            // single quote is doubled so that a value like ab'c is written as ab''c and stays
            // inside its quoted literal.
            objParmaList.Add((CurrentMeasurement.Sensor.SoftID ?? string.Empty).Replace("'", "''"));

            // A missing number becomes the unquoted word null. A present value is formatted with
            // BLShared.DefaultCulture rather than the thread culture, so its text does not vary
            // with the machine's locale settings.
            if (CurrentMeasurement.MeasuredPrimeValue == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.DefaultCulture));

            if (CurrentMeasurement.MeasuredPeakValue == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.MeasuredPeakValue.Value.ToString(BLShared.DefaultCulture));

            if (CurrentMeasurement.Sensitivity == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.DefaultCulture));

            // The main timestamp is never written as null and its quotes sit in the template. The
            // two dates below carry their own quotes because they may be written as the bare word
            // null.
            objParmaList.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            if (CurrentMeasurement.SensorSerial == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.SensorSerial.ToString());

            if (CurrentMeasurement.InstrumentSerial == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.InstrumentSerial.ToString());

            // DateTime.MinValue marks an unset date and is stored as null; on reading, a null date
            // is left unassigned.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                objParmaList.Add("null");
            else
                objParmaList.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");

            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                objParmaList.Add("null");
            else
                objParmaList.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");

            if (CurrentMeasurement.AverageRPM == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.AverageRPM.ToString());

            // On the other database Operator must not be null, because its ID is always written.
            if (_Database.DbType != DAShared.DbTypes.SQLite)        // when is SQLite the "mes_op_id" field does not exist
                objParmaList.Add(CurrentMeasurement.Operator.OperatorID.ToString());

            // With 13 values for 13 placeholders every slot is filled. One Add too few would leave
            // an index unmatched, and string.Format would throw a FormatException.
            _sSQL = string.Format(_sSQL, objParmaList.ToArray());
            // The text from LastInsertID is appended to the same batch. The first column of the
            // first returned row is taken as the new measurement ID.
            _sSQL += _Database.LastInsertID("");

            IDataReader objReader = null;
            int? intNewMeasurementID = null;

            try
            {
                objReader = AttachAndExecuteReader(_sSQL);
                // If the batch returns no row, the ID stays null and no wave file is saved.
                if (objReader.Read())
                    intNewMeasurementID = new Nullable<int>(Convert.ToInt32(objReader[0].ToString()));

                objReader.Close();

                // The wave file is given the measurement's category and the new ID before
                // SaveWaveFile, so it is stored against the row just inserted.
                if ((intNewMeasurementID != null) && (CurrentMeasurement.AttachedWaveFile != null))
                {
                    CurrentMeasurement.AttachedWaveFile.CategoryID = CurrentMeasurement.CategoryID;
                    CurrentMeasurement.AttachedWaveFile.MeasurementID = intNewMeasurementID;
                    SaveWaveFile(CurrentMeasurement.AttachedWaveFile);
                }

                return intNewMeasurementID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }
        }

        /// <summary>
        /// Overwrites the values of one extended acoustic row identified by MeasurementID, then
        /// passes the attached wave file to UpdateWaveFile. node_id, mes_flag and mes_softid are
        /// not in the update, so category, entry mode and sensor stay as they were inserted.
        /// Returns true once both steps finish; a failure is thrown rather than returned as false.
        /// </summary>
        private bool UpdateAcousticExtendedMeasurement(ExtendedMeasurement CurrentMeasurement)
        {
            List<string> objParmaList = new List<string>();

            // Placeholders 0 to 8 are shared by both templates. SQLite has no mes_op_id, so there
            // mes_id is {9}; the other database puts the operator in {9} and mes_id in {10}.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
                _sSQL = "update tbl_tran_measur_acousticextended set mes_rms={0}, mes_peak={1}, mes_sensivity={2}, "
                    + "mes_datetime='{3}', mes_senserial={4}, mes_instserial={5}, mes_senlcdate={6}, "
                    + "mes_inslcdate={7}, mes_avgrpm={8} where mes_id={9};";
            else
                _sSQL = "update tbl_tran_measur_acousticextended set mes_rms={0}, mes_peak={1}, mes_sensivity={2}, "
                    + "mes_datetime='{3}', mes_senserial={4}, mes_instserial={5}, mes_senlcdate={6}, "
                    + "mes_inslcdate={7}, mes_avgrpm={8}, mes_op_id={9} where mes_id={10};";

            // Null values are encoded exactly as in the insert, so both paths write the same text
            // for the same measurement.
            if (CurrentMeasurement.MeasuredPrimeValue == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.DefaultCulture));

            if (CurrentMeasurement.MeasuredPeakValue == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.MeasuredPeakValue.Value.ToString(BLShared.DefaultCulture));

            if (CurrentMeasurement.Sensitivity == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.DefaultCulture));

            objParmaList.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            if (CurrentMeasurement.SensorSerial == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.SensorSerial.ToString());

            if (CurrentMeasurement.InstrumentSerial == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.InstrumentSerial.ToString());

            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                objParmaList.Add("null");
            else
                objParmaList.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");

            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                objParmaList.Add("null");
            else
                objParmaList.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");

            if (CurrentMeasurement.AverageRPM == null)
                objParmaList.Add("null");
            else
                objParmaList.Add(CurrentMeasurement.AverageRPM.ToString());

            if (_Database.DbType != DAShared.DbTypes.SQLite)        // when is SQLite the "mes_op_id" field does not exist
                objParmaList.Add(CurrentMeasurement.Operator.OperatorID.ToString());

            // The ID is added last because it fills the where-clause placeholder in either
            // template.
            objParmaList.Add(CurrentMeasurement.MeasurementID.ToString());

            _sSQL = string.Format(_sSQL, objParmaList.ToArray());

            try
            {
                AttachAndExecuteSQL(_sSQL);
                // A null category or measurement ID reaches UpdateWaveFile as 0 through
                // Convert.ToInt32, and AttachedWaveFile is passed as it is, even when null.
                UpdateWaveFile(Convert.ToInt32(CurrentMeasurement.CategoryID),
                    Convert.ToInt32(CurrentMeasurement.MeasurementID),
                    CurrentMeasurement.AttachedWaveFile);
                return (true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads one extended acoustic row by ID, or returns null if none matches. On SQLite,
        /// LoadOperator has no effect: the table has no mes_op_id column, so the operator ID stays
        /// null.
        /// </summary>
        private ExtendedMeasurement GetAcousticExtendedMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile)
        {
            SensorBusinessLogic objSBL = new SensorBusinessLogic();
            OperatorBusinessLogic objOBL = new OperatorBusinessLogic();

            IDataReader objReader = null;
            ExtendedMeasurement objExtendedMeasurement = null;
            string strSensorSoftID = string.Empty;
            int? intOperatorID = null;

            // Unlike the basic select, this one always reads mes_avgrpm.
            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_datetime, mes_senserial, "
                + "mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm ";

            if (LoadSensor)
                _sSQL = _sSQL + ", mes_softid";

            if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite)        // when is SQLite the "mes_op_id" field does not exist
                _sSQL = _sSQL + ", mes_op_id";

            _sSQL = _sSQL + " from tbl_tran_measur_acousticextended where mes_id={0};";

            _sSQL = string.Format(_sSQL, MeasurementID);

            try
            {
                objReader = ExecuteReader(_sSQL);

                if (objReader.Read())
                {
                    objExtendedMeasurement = new ExtendedMeasurement();

                    objExtendedMeasurement.MeasurementID = new Nullable<int>(Convert.ToInt32(objReader["mes_id"].ToString()));
                    objExtendedMeasurement.CategoryID = new Nullable<int>(Convert.ToInt32(objReader["node_id"].ToString()));

                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        objExtendedMeasurement.IsManuallyEntered = Convert.ToBoolean(objReader["mes_flag"].ToString());
                    else
                        objExtendedMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(objReader["mes_flag"].ToString()));

                    if (LoadSensor)
                        strSensorSoftID = objReader["mes_softid"].ToString();

                    if (objReader["mes_rms"].ToString() != string.Empty)
                        objExtendedMeasurement.MeasuredPrimeValue = new Nullable<double>(Convert.ToDouble(objReader["mes_rms"].ToString()));

                    if (objReader["mes_peak"].ToString() != string.Empty)
                        objExtendedMeasurement.MeasuredPeakValue = new Nullable<double>(Convert.ToDouble(objReader["mes_peak"].ToString()));

                    if (objReader["mes_sensivity"].ToString() != string.Empty)
                        objExtendedMeasurement.Sensitivity = new Nullable<double>(Convert.ToDouble(objReader["mes_sensivity"].ToString()));

                    objExtendedMeasurement.MeasuredDateTime = Convert.ToDateTime(objReader["mes_datetime"].ToString());

                    if (objReader["mes_senserial"].ToString() != string.Empty)
                        objExtendedMeasurement.SensorSerial = new Nullable<int>(Convert.ToInt32(objReader["mes_senserial"].ToString()));

                    if (objReader["mes_instserial"].ToString() != string.Empty)
                        objExtendedMeasurement.InstrumentSerial = new Nullable<int>(Convert.ToInt32(objReader["mes_instserial"].ToString()));

                    if (objReader["mes_senlcdate"].ToString() != string.Empty)
                        objExtendedMeasurement.SensorLCDateTime = Convert.ToDateTime(objReader["mes_senlcdate"].ToString());

                    if (objReader["mes_inslcdate"].ToString() != string.Empty)
                        objExtendedMeasurement.InstrumentLCDateTime = Convert.ToDateTime(objReader["mes_inslcdate"].ToString());

                    // Average RPM is parsed as an integer, so stored text such as 1500.5 makes
                    // Convert.ToInt32 throw.
                    if (objReader["mes_avgrpm"].ToString() != string.Empty)
                        objExtendedMeasurement.AverageRPM = new Nullable<int>(Convert.ToInt32(objReader["mes_avgrpm"].ToString()));

                    // Uses the same condition as the select, because mes_op_id is present in the
                    // reader only when it was selected.
                    if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite)
                        intOperatorID = new Nullable<int>(Convert.ToInt32(objReader["mes_op_id"].ToString()));
                }

                objReader.Close();

                if (objExtendedMeasurement != null)
                {
                    // The null check covers SQLite, where no operator ID is read, so Operator is
                    // left unset.
                    if (LoadOperator && intOperatorID != null)
                        objExtendedMeasurement.Operator = objOBL.RetrieveOperator(Convert.ToInt32(intOperatorID));

                    if (LoadSensor)
                        objExtendedMeasurement.Sensor = objSBL.RetrieveSensor(strSensorSoftID);

                    // GetWaveFile takes the measurement ID first and the category ID second, which
                    // is the reverse of the order passed to UpdateWaveFile.
                    if (LoadWaveFile)
                        objExtendedMeasurement.AttachedWaveFile = GetWaveFile(Convert.ToInt32(objExtendedMeasurement.MeasurementID),
                         Convert.ToInt32(objExtendedMeasurement.CategoryID));
                }

                return objExtendedMeasurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }
        }

        /// <summary>
        /// Loads every optional part: the sensor, the operator where the database has that column,
        /// and the attached wave file.
        /// </summary>
        public ExtendedMeasurement GetAcousticExtendedMeasurement(int MeasurementID)
        {
            try
            {
                return GetAcousticExtendedMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
