/*
 * Reads measurement rows into measurement objects, builds insert and update SQL text for the
 * measurement tables, and stores and loads wave-file records through an in-memory cache. Reads run
 * in two phases: the data reader is drained into the measurement objects and into side lists of
 * sensor IDs, prime values and operator IDs, and only after it is closed are the sensor, operator
 * and alarm level fetched through other calls. Much of the behaviour depends on
 * `_Database.DbType`: SQLite leaves out the operator column, supplies `mes_id` itself on insert,
 * and stores no wave data or compressed flag. Each method that builds a statement writes it into
 * the shared `_sSQL` field before running it. The `_WaveFiles` list caches files by category and
 * measurement ID and is trimmed from the front once it grows past `_WaveFileCacheCapacity`.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using RentaZo.Database;
using RentaZo.Base_Classes;
using RentaZo.Sensor;
using RentaZo.Operator;
using Flac = CUETools.Codecs.FLAKE;
namespace RentaZo.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        #region Public
        #region Measurements

        /// <summary>
        /// Loads one row from `tbl_tran_measur_massflowbasic` by `mes_id`, or returns null when no
        /// row matches. `mes_softid` is selected only when `LoadSensor` is set. `mes_op_id` is
        /// selected only when `LoadOperator` is set and the database is not SQLite. For example,
        /// MeasurementID 42 with both flags set on a non-SQLite database selects the nine base
        /// columns plus `mes_softid` and `mes_op_id`, with `where mes_id=42`.
        /// </summary>
        public MFLMeasurement GetMFLMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            // Both business-logic objects are created up front but are used only after the reader
            // has been closed, to resolve the sensor and the operator.
            SensorBusinessLogic objMeasurementSensor = new SensorBusinessLogic();
            OperatorBusinessLogic objMeasurementOperator = new OperatorBusinessLogic();
            IDataReader objDR = null;
            MFLMeasurement returnValue = null;
            //Sensor
            string strTempSensor = string.Empty;
            //Reading
            double? dbRMS = null;
            //Operator
            int? intOpID = null;

            // The base column list ends in a space so the optional columns can be appended with a
            // leading comma.
            _sSQL = "select mes_id, node_id, mes_flag, " +
                    "mes_rms, mes_datetime, mes_senserial, mes_instserial," +
                    "mes_senlcdate, mes_inslcdate ";
            if (LoadSensor)
                _sSQL += ", mes_softid";
            // On SQLite the operator column is never selected, so `intOpID` stays null and no
            // operator is loaded even when `LoadOperator` is true.
            if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite)
                _sSQL += ", mes_op_id";
            _sSQL += " from tbl_tran_measur_massflowbasic where mes_id={0};";

            // The integer ID is formatted straight into the statement in place of {0}.
            _sSQL = string.Format(_sSQL, MeasurementID);

            try
            {
                objDR = ExecuteReader(_sSQL);
                // Only the first row is read; any further rows with the same `mes_id` are ignored.
                if (objDR.Read())
                {
                    //MeasurementID
                    returnValue = new MFLMeasurement();
                    // Every value goes through `ToString()` before conversion, so a database null
                    // becomes an empty string. The nullable columns are therefore checked against
                    // `string.Empty`, while `mes_id`, `node_id`, `mes_flag` and `mes_datetime`
                    // must hold values or the conversion throws. For `mes_flag`, SQLite text must
                    // parse as "True" or "False"; on other databases it is read as an integer, and
                    // any nonzero value gives true.
                    returnValue.MeasurementID = Convert.ToInt32(objDR["mes_id"].ToString());

                    //Category
                    returnValue.CategoryID = Convert.ToInt32(objDR["node_id"].ToString());

                    //Is Manually Entered or Imported
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        returnValue.IsManuallyEntered = Convert.ToBoolean(objDR["mes_flag"].ToString());
                    else
                        returnValue.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(objDR["mes_flag"].ToString()));


                    //Measured Sensor
                    if (LoadSensor)
                        strTempSensor = objDR["mes_softid"].ToString();

                    //RMS
                    if (objDR["mes_rms"].ToString() != string.Empty)
                        dbRMS = Convert.ToDouble(objDR["mes_rms"].ToString());

                    //Date And Time
                    returnValue.MeasuredDateTime = Convert.ToDateTime(objDR["mes_datetime"].ToString());
                    //SensorSerial
                    if (objDR["mes_senserial"].ToString() != string.Empty)
                        returnValue.SensorSerial = Convert.ToInt32(objDR["mes_senserial"].ToString());
                    //InstrumentSerial
                    if (objDR["mes_instserial"].ToString() != string.Empty)
                        returnValue.InstrumentSerial = Convert.ToInt32(objDR["mes_instserial"].ToString());
                    //SensorLCDate
                    if(objDR["mes_senlcdate"].ToString()!=string.Empty)
                        returnValue.SensorLCDateTime = Convert.ToDateTime(objDR["mes_senlcdate"].ToString());
                    //InstrumentLCDate
                    if (objDR["mes_inslcdate"].ToString() != string.Empty)
                        returnValue.InstrumentLCDateTime = Convert.ToDateTime(objDR["mes_inslcdate"].ToString());

                    //OperatorID
                    if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite)
                        intOpID = Convert.ToInt32(objDR["mes_op_id"].ToString());
                }
                // Closing the reader here means it is no longer open while the operator, sensor
                // and alarm level are fetched below. The finally block closes it again, which also
                // covers the path where an exception is thrown.
                objDR.Close();

                //Populate sub-objects
                if (returnValue != null)
                {
                    //Operator
                    if (LoadOperator && intOpID != null)
                        returnValue.Operator = objMeasurementOperator.RetrieveOperator((int)intOpID);

                    //Sensor
                    if (LoadSensor)
                        returnValue.Sensor = objMeasurementSensor.RetrieveSensor(strTempSensor);

                    // The prime value is assigned before `GetAlarmLevel` runs, so the measurement
                    // passed to it already carries its value, sensor and operator.
                    returnValue.MeasuredPrimeValue = dbRMS;

                    // The alarm level is computed from the measurement object itself, so it is
                    // skipped when `LoadAlarmLevel` is false.
                    if (LoadAlarmLevel)
                        returnValue.MeasurementAlarmLevel = GetAlarmLevel(returnValue);
                }
                // Returns null when the query matched no row.
                return returnValue;
            }
            catch (Exception ex)
            { throw ex; }
            finally
            {
                // A second `Close` after the one in the try block covers every exit path,
                // including exceptions thrown while reading.
                if (objDR != null)
                    objDR.Close();
            }
        }

        /// <summary>
        /// Convenience overload that loads the sensor, operator and alarm level by passing true for
        /// all three flags to the five-argument overload.
        /// </summary>
        public MeasurementBase GetBasicMeasurement(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            try
            {
                // Exceptions from the full overload are rethrown to the caller.
                return GetBasicMeasurement(MeasurementID, CurrentType, true, true, true);
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// Returns every row of the table chosen by `CurrentType` for one category, or an empty
        /// list when none match. Sensor IDs, prime values and operator IDs are collected in lists
        /// that run parallel to `returnValue`, in reader order. They are resolved in a second loop
        /// after the reader is closed.
        /// </summary>
        public List<MeasurementBase> GetBasicMeasurements(int CategoryID, SensorBusinessLogic.SensorGroups CurrentType, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel, string FilterCondition)
        {
            SensorBusinessLogic objMeasurementSensor = new SensorBusinessLogic();
            OperatorBusinessLogic objMeasurementOperator = new OperatorBusinessLogic();
            IDataReader objDR = null;
            List<MeasurementBase> returnValue = new List<MeasurementBase>();
            //Sensor
            List<string> objTempSensor = new List<string>();
            //Reading
            List<double?> dbPrimeValues = new List<double?>();
            //Operator
            List<int?> objOpIDs = new List<int?>();

            // The table name and the prime-value column both come from the sensor group, so the
            // same reading code serves every measurement table.
            string strTableName = string.Empty;
            string strColumnName = string.Empty;

            strTableName = GetTableName(CurrentType);
            strColumnName = GetPrimeValueColumnName(CurrentType);

            // The column list is the same for every database type; only the optional columns
            // appended after it vary.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
                _sSQL = "select mes_id, node_id, mes_flag, " + strColumnName + ", " +
                        "mes_datetime, mes_senserial, mes_instserial," +
                        "mes_senlcdate, mes_inslcdate ";
            else
                _sSQL = "select mes_id, node_id, mes_flag, " + strColumnName + ", " +
                        "mes_datetime, mes_senserial, mes_instserial," +
                        "mes_senlcdate, mes_inslcdate ";

            // `mes_softid` is added only when sensors are to be loaded, matching the read of that
            // column inside the loop.
            if (LoadSensor)
                _sSQL += ", mes_softid";
            // As in `GetMFLMeasurement`, `mes_op_id` is never selected on SQLite.
            if (_Database.DbType != DAShared.DbTypes.SQLite)
                if (LoadOperator)
                    _sSQL += ", mes_op_id";

            // `FilterCondition` is appended as is after `where node_id={0}`, so it must continue
            // the where clause and supply any ordering of its own. When it is given, the default
            // `order by mes_datetime` is dropped. With an empty filter and CategoryID 7, the query
            // ends `where node_id=7 order by mes_datetime;`.
            if (FilterCondition != string.Empty)
                _sSQL += " from " + strTableName + " where node_id={0} " + FilterCondition + ";";
            else
                _sSQL += " from " + strTableName + " where node_id={0} order by mes_datetime;";

            // Because the filter text also passes through `string.Format`, any braces in it are
            // read as format items and must be doubled.
            _sSQL = string.Format(_sSQL, CategoryID);

            try
            {
                objDR = ExecuteReader(_sSQL);
                // Each row yields one `MeasurementBase`, and each parallel list gets exactly one
                // entry per row when its flag is set.
                while (objDR.Read())
                {
                    // The prime value is read from the column named by `strColumnName`; a database
                    // null is recorded as a null entry so the list indexes stay aligned.
                    MeasurementBase objMeasurementBase = new MeasurementBase();

                    //MeasurementID
                    objMeasurementBase.MeasurementID = Convert.ToInt32(objDR["mes_id"].ToString());

                    //Category
                    objMeasurementBase.CategoryID = Convert.ToInt32(objDR["node_id"].ToString());

                    //Is Manually Entered or Imported
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        objMeasurementBase.IsManuallyEntered = Convert.ToBoolean(objDR["mes_flag"].ToString());
                    else
                        objMeasurementBase.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(objDR["mes_flag"].ToString()));

                    //Measured Sensor
                    if (LoadSensor)
                        objTempSensor.Add(objDR["mes_softid"].ToString());

                    //Prime Value
                    if (objDR[strColumnName].ToString() != string.Empty)
                        dbPrimeValues.Add(Convert.ToDouble(objDR[strColumnName].ToString()));
                    else
                        dbPrimeValues.Add(null);

                    //Date And Time
                    objMeasurementBase.MeasuredDateTime = Convert.ToDateTime(objDR["mes_datetime"].ToString());
                    //SensorSerial
                    if (objDR["mes_senserial"].ToString() != string.Empty)
                        objMeasurementBase.SensorSerial = Convert.ToInt32(objDR["mes_senserial"].ToString());
                    //InstrumentSerial
                    if (objDR["mes_instserial"].ToString() != string.Empty)
                        objMeasurementBase.InstrumentSerial = Convert.ToInt32(objDR["mes_instserial"].ToString());
                    //SensorLCDate
                    if (objDR["mes_senlcdate"].ToString() != string.Empty)
                        objMeasurementBase.SensorLCDateTime = Convert.ToDateTime(objDR["mes_senlcdate"].ToString());
                    //InstrumentLCDate
                    if (objDR["mes_inslcdate"].ToString() != string.Empty)
                        objMeasurementBase.InstrumentLCDateTime = Convert.ToDateTime(objDR["mes_inslcdate"].ToString());

                    //OperatorID
                    if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite)
                        objOpIDs.Add(Convert.ToInt32(objDR["mes_op_id"].ToString()));

                    // Logs each row at Verbose level, using the measurement's `ToString()` output
                    // and the database type.
                    Log.Instance.LogMsg("measurement data read from DB - " + _Database.DbType.ToString() + " Info - " + objMeasurementBase.ToString(), Log.Level.Verbose);

                    // Rows are appended in reader order, so `returnValue[i]` matches
                    // `objTempSensor[i]`, `dbPrimeValues[i]` and `objOpIDs[i]`.
                    returnValue.Add(objMeasurementBase);
                }
                // The reader is closed before the per-row lookups, so the sensor, operator and
                // alarm-level calls run with no reader open.
                objDR.Close();

                //Populate sub-objects
                for (int i = 0; i < returnValue.Count; i++)
                {
                    //Operator
                    if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite)
                        returnValue[i].Operator = objMeasurementOperator.RetrieveOperator((int)objOpIDs[i]);

                    //Sensor
                    if (LoadSensor)
                        returnValue[i].Sensor = objMeasurementSensor.RetrieveSensor(objTempSensor[i]);

                    // Each value is set before `GetAlarmLevel` is called for the same index.
                    returnValue[i].MeasuredPrimeValue = dbPrimeValues[i];

                    if (LoadAlarmLevel)
                        returnValue[i].MeasurementAlarmLevel = GetAlarmLevel(returnValue[i]);
                }

                // The list is empty, not null, when no row matched.
                return returnValue;
            }
            catch (Exception ex)
            { throw ex; }
            finally
            {
                if (objDR != null)
                    objDR.Close();
            }
        }
        /// <summary>
        /// Loads all sub-objects and applies no filter, so the default ordering by `mes_datetime`
        /// is used.
        /// </summary>
        public List<MeasurementBase> GetBasicMeasurements(int CategoryID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            try
            {
                return GetBasicMeasurements(CategoryID,
                                            CurrentType, true, true, true, string.Empty);
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        /// <summary>
        /// Builds, but does not run, an insert statement for one measurement. On SQLite the
        /// `mes_id` comes from the measurement; on other databases the database supplies it, and
        /// `mes_op_id` is appended instead. The placeholder numbers therefore shift by one between
        /// the two templates.
        /// </summary>
        private string BuildGeneralInsertSQL(string TableName, MeasurementBase CurrentMeasurement)
        {
            List<string> objParamValueArray = new List<string>();

            // `mes_softid` and `mes_datetime` are quoted in the template. The two LC dates are
            // quoted by the value builder instead, so their empty case can be written as an
            // unquoted `null`.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
                _sSQL = "insert into " + TableName + " (mes_id, node_id, mes_flag, mes_softid, mes_rms, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate) values ({0},{1},{2},'{3}',{4},'{5}',{6},{7},{8},{9});";
            else
                _sSQL = "insert into " + TableName + " (node_id, mes_flag, mes_softid, mes_rms, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_op_id) values ({0},{1},'{2}',{3},'{4}',{5},{6},{7},{8},{9});";

            // Values must be added in the same order as the placeholders of the chosen template;
            // the SQLite-only `mes_id` comes first.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
                objParamValueArray.Add(CurrentMeasurement.MeasurementID.ToString());
            
            // CategoryID goes into `node_id`, which is the column the read methods filter on.
            objParamValueArray.Add(CurrentMeasurement.CategoryID.ToString());
            // The boolean is written as 1 or 0; the non-SQLite read path converts it back through
            // `Convert.ToInt32`.
            objParamValueArray.Add(Convert.ToInt32(CurrentMeasurement.IsManuallyEntered).ToString());
            // `Sensor` must be set. A null `SoftID` becomes an empty string, and single quotes are
            // doubled so the value stays inside its quotes; for example, O'B is written as 'O''B'.
            objParamValueArray.Add((CurrentMeasurement.Sensor.SoftID ?? string.Empty).Replace("'", "''"));
            
            //RMS
            if(CurrentMeasurement.MeasuredPrimeValue==null)
                objParamValueArray.Add("null");
            else
            objParamValueArray.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.DefaultCulture));
            //Datetime
            objParamValueArray.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            //SensorSerial
            if (CurrentMeasurement.SensorSerial == null)
                objParamValueArray.Add("null");
            else
                objParamValueArray.Add(CurrentMeasurement.SensorSerial.ToString());
            //InstrumentSerial
            if (CurrentMeasurement.InstrumentSerial == null)
                objParamValueArray.Add("null");
            else
                objParamValueArray.Add(CurrentMeasurement.InstrumentSerial.ToString());
            //SensorLCDate
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                objParamValueArray.Add("null");
            else
                objParamValueArray.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            //InstrumentLCDate
            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                objParamValueArray.Add("null");
            else
                objParamValueArray.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            // On non-SQLite databases `Operator` must be set, since its `OperatorID` fills the
            // last placeholder.
            if (_Database.DbType != DAShared.DbTypes.SQLite)
            //OperatorID
                objParamValueArray.Add(CurrentMeasurement.Operator.OperatorID.ToString());

            // The numeric prime value uses `BLShared.DefaultCulture`, so its decimal separator
            // does not depend on the machine's culture. A null value or serial becomes the literal
            // null, and `DateTime.MinValue` stands for "no date" on both LC dates.
            _sSQL = string.Format(_sSQL,
                                  objParamValueArray.ToArray());
            // Appends the text `_Database.LastInsertID` returns for an empty argument, so the
            // returned string may hold more than the insert itself.
            _sSQL += _Database.LastInsertID("");

            // The caller is responsible for running the returned text.
            return _sSQL;
        }
        /// <summary>
        /// Builds an update keyed by `mes_id` that rewrites the reading, timestamp, serials and LC
        /// dates. It leaves `node_id`, `mes_flag` and `mes_softid` unchanged, and on non-SQLite
        /// databases also sets `mes_op_id`.
        /// </summary>
        private string BuildGeneralUpdateSQL(string TableName, MeasurementBase CurrentMeasurement)
        {
            List<string> objParamValueArray = new List<string>();

            // The `where` placeholder is {6} on SQLite and {7} elsewhere, because the operator
            // column is inserted before it.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
                _sSQL = "update " + TableName + " set mes_rms={0}, mes_datetime='{1}', mes_senserial={2}, mes_instserial={3}, mes_senlcdate={4}, mes_inslcdate={5} where mes_id={6};";
            else
                _sSQL = "update " + TableName + " set mes_rms={0}, mes_datetime='{1}', mes_senserial={2}, mes_instserial={3}, mes_senlcdate={4}, mes_inslcdate={5}, mes_op_id={6} where mes_id={7};";

            //RMS
            if (CurrentMeasurement.MeasuredPrimeValue == null)
                objParamValueArray.Add("null");
            else
                objParamValueArray.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.DefaultCulture));
            //Datetime
            objParamValueArray.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            //SensorSerial
            if (CurrentMeasurement.SensorSerial == null)
                objParamValueArray.Add("null");
            else
                objParamValueArray.Add(CurrentMeasurement.SensorSerial.ToString());
            //InstrumentSerial
            if (CurrentMeasurement.InstrumentSerial == null)
                objParamValueArray.Add("null");
            else
                objParamValueArray.Add(CurrentMeasurement.InstrumentSerial.ToString());
            //SensorLCDate
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                objParamValueArray.Add("null");
            else
                objParamValueArray.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            //InstrumentLCDate
            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                objParamValueArray.Add("null");
            else
                objParamValueArray.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            // On non-SQLite databases `Operator` must be non-null here, as in the insert builder.
            if (_Database.DbType != DAShared.DbTypes.SQLite)
            //OperatorID
                objParamValueArray.Add(CurrentMeasurement.Operator.OperatorID.ToString());
            //MeasurementID
            objParamValueArray.Add(CurrentMeasurement.MeasurementID.ToString());

            // `MeasurementID` was added last, so it fills the `where mes_id` placeholder of either
            // template.
            _sSQL = string.Format(_sSQL, objParamValueArray.ToArray());

            return _sSQL;
        }

        #region Wave Files

        #region Save Support Functions

            /// <summary>
            /// Replaces the stored wave file for one measurement in one category. It stamps the IDs
            /// onto the new file, deletes every database row for that pair, drops the matching
            /// cache entry, and then saves the new file. Passing null only deletes and returns
            /// false.
            /// </summary>
            private bool UpdateWaveFile(int CategoryID, int MeasurementID, WaveFile CurrentWaveFile)
            {
                bool retVal = false;

                try
                {

                    // The IDs are copied onto the file before saving, so the inserted row carries
                    // this category and measurement whatever the file held before.
                    if (CurrentWaveFile != null)
                    {
                        CurrentWaveFile.CategoryID = CategoryID;
                        CurrentWaveFile.MeasurementID = MeasurementID;
                    }

                    //Remove the associated File
                    //and the entry from the DB.
                    WaveFile objTempWF = _WaveFiles.Find(delegate(WaveFile CurFile)
                    { return ((CurFile.CategoryID == CategoryID) && (CurFile.MeasurementID == MeasurementID)); });

                    // The delete runs whether or not the cache held an entry, and it removes every
                    // row for the pair, not just one.
                    _sSQL = string.Format("delete from tbl_trans_wavefiles where mes_id={0} and node_id={1};", MeasurementID, CategoryID);

                    // Runs through the class's attach-and-execute helper rather than a bare
                    // command.
                    AttachAndExecuteSQL(_sSQL);

                    //Remove File From Cache
                    _WaveFiles.Remove(objTempWF);

                    // By here the cache entry found above has been removed; `List.Remove` just
                    // returns false when no entry matched. The method returns true only when a new
                    // file was given and `SaveWaveFile` reported success.
                    if (CurrentWaveFile != null)
                        if (SaveWaveFile(CurrentWaveFile))
                            retVal = true;

                    return retVal;
                }
                catch (Exception ex)
                { throw ex; }

            }

            /// <summary>
            /// Inserts one wave-file row using command parameters rather than formatted text. Each
            /// placeholder and parameter name goes through `_Database.FormatParameterName`, so the
            /// two always match. SQLite stores neither `wave_data` nor `compressed`.
            /// </summary>
            private bool SaveWaveFile(WaveFile CurrentWaveFile)
            {
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                    _sSQL = "Insert into tbl_trans_wavefiles (mes_id, wave_name, node_id, sample_rate, noof_samples, bits_persample) values " +
                            "(" + _Database.FormatParameterName("mes_id") + "," + _Database.FormatParameterName("wave_name") + "," + _Database.FormatParameterName("node_id") + "," +
                            _Database.FormatParameterName("sample_rate") + "," + _Database.FormatParameterName("noof_samples") + "," + _Database.FormatParameterName("bits_persample") + ");";
                else
                    _sSQL = "Insert into tbl_trans_wavefiles (mes_id, wave_data, wave_name, node_id, sample_rate, noof_samples, bits_persample, compressed) values " +
                            "(" + _Database.FormatParameterName("mes_id") + "," + _Database.FormatParameterName("wave_data") + "," + _Database.FormatParameterName("wave_name") + "," + _Database.FormatParameterName("node_id") + "," +
                            _Database.FormatParameterName("sample_rate") + "," + _Database.FormatParameterName("noof_samples") + "," + _Database.FormatParameterName("bits_persample") + "," + _Database.FormatParameterName("compressed") + ");";

                // Timeout 0 means an ADO.NET command waits without a time limit, which allows
                // large wave blobs to be written.
                IDbCommand objCMD = _Database.GetCommand();
                objCMD.CommandText = _sSQL;
                objCMD.Connection = _Database.GetConnection();
                objCMD.CommandTimeout = 0;

                // The command is attached to `_Database` before any parameter is added or it is
                // executed.
                _Database.Attach(objCMD);

                try
                {
                    //--------------------------------
                    // Add the required Parameters
                    //--------------------------------
                    //Measurement ID
                    IDataParameter objParamMesID = _Database.GetParameter();
                    objParamMesID.ParameterName = _Database.FormatParameterName("mes_id");
                    objParamMesID.Value = CurrentWaveFile.MeasurementID;

                    //Wave Data
                    IDataParameter objParamWaveData = null;
                    // Raw `WaveFileData` is stored when present; otherwise the FLAC bytes are
                    // stored. The `compressed` flag below records which one: 0 for raw data, 1 for
                    // FLAC.
                    if (_Database.DbType != DAShared.DbTypes.SQLite)
                    {
                        objParamWaveData = _Database.GetParameter();
                        objParamWaveData.ParameterName = _Database.FormatParameterName("wave_data");
                        if (CurrentWaveFile.WaveFileData != null)
                            objParamWaveData.Value = CurrentWaveFile.WaveFileData;
                        else
                            objParamWaveData.Value = CurrentWaveFile.FlacData;
                    }

                    //Wave File Name
                    IDataParameter objParamWaveFile = _Database.GetParameter();
                    objParamWaveFile.ParameterName = _Database.FormatParameterName("wave_name");
                    objParamWaveFile.Value = CurrentWaveFile.WaveFileName;

                    //Category ID
                    IDataParameter objParamCategoryID = _Database.GetParameter();
                    objParamCategoryID.ParameterName = _Database.FormatParameterName("node_id");
                    objParamCategoryID.Value = CurrentWaveFile.CategoryID;

                    //Sample Rate
                    IDataParameter objParamSampleRate = _Database.GetParameter();
                    objParamSampleRate.ParameterName = _Database.FormatParameterName("sample_rate");
                    objParamSampleRate.Value = CurrentWaveFile.SampleRate;

                    //Number Of Samples
                    IDataParameter objParamSamples = _Database.GetParameter();
                    objParamSamples.ParameterName = _Database.FormatParameterName("noof_samples");
                    objParamSamples.Value = CurrentWaveFile.NumberOfSamples;

                    //Bits Per Sample
                    IDataParameter objParamBps = _Database.GetParameter();
                    objParamBps.ParameterName = _Database.FormatParameterName("bits_persample");
                    objParamBps.Value = CurrentWaveFile.BitsPerSample;

                    // Stays null on SQLite and is only added to the command when not on SQLite.
                    IDataParameter objParamCompressed=null;
                    if (_Database.DbType != DAShared.DbTypes.SQLite)
                    {
                        //Compressed
                        objParamCompressed = _Database.GetParameter();
                        objParamCompressed.ParameterName = _Database.FormatParameterName("compressed");
                        if (CurrentWaveFile.WaveFileData != null)
                            objParamCompressed.Value = 0;
                        else
                            objParamCompressed.Value = 1;
                    }


                    // Parameters are added in the same order as the column list, which matters for
                    // providers that bind by position rather than by name, such as OLE DB.
                    objCMD.Parameters.Add(objParamMesID);
                    if (_Database.DbType != DAShared.DbTypes.SQLite)
                        objCMD.Parameters.Add(objParamWaveData);
                    objCMD.Parameters.Add(objParamWaveFile);
                    objCMD.Parameters.Add(objParamCategoryID);
                    objCMD.Parameters.Add(objParamSampleRate);
                    objCMD.Parameters.Add(objParamSamples);
                    objCMD.Parameters.Add(objParamBps);
                    if (_Database.DbType != DAShared.DbTypes.SQLite)
                        objCMD.Parameters.Add(objParamCompressed);

                    // Any failure here reaches the outer catch and is rethrown, so the method
                    // never returns false.
                    objCMD.ExecuteNonQuery();

                    //Retrieve the assigned WaveFileID and cache the file if in Access mode.
                    if (_Database.DbType == DAShared.DbTypes.Access)
                    {
                        // Only in Access mode, the database-assigned `wave_id` is read back and
                        // the file is cached. A failure in this read-back is logged and swallowed,
                        // so the insert still counts as successful.
                        IDataReader objDR = null;
                        try
                        {
                            // Looks the row up by measurement and category; if several rows share
                            // the pair, the first one read supplies the ID.
                            _sSQL = string.Format("select wave_id from tbl_trans_wavefiles where mes_id={0} and node_id={1};", CurrentWaveFile.MeasurementID, CurrentWaveFile.CategoryID);
                            objDR = ExecuteReader(_sSQL);

                            if (objDR.Read())
                                CurrentWaveFile.WaveFileID = Convert.ToInt32(objDR["wave_id"].ToString());
                            objDR.Close();

                        }
                        catch (Exception ex)
                        {
                            // The error is logged at Error level together with the method
                            // signature, and the reader is closed on this path as well.
                            Log.Instance.LogMsg("SaveWaveFile(WaveFile CurrentWaveFile) " + ex.Message, Log.Level.Error);
                            if (objDR != null)
                                objDR.Close();
                        }

                        // The file is cached only when the cache is active, even in Access mode.
                        if (CurrentWaveFile != null)
                            if (waveFileCacheIsActive)
                            {
                                // The list is kept in insertion order, so index 0 is the oldest
                                // entry. When the count exceeds capacity, that entry is removed
                                // and closed. For example, with capacity 10, the eleventh add
                                // removes and closes the first file.
                                _WaveFiles.Add(CurrentWaveFile);
                                //Keep the cache within its capacity
                                //by removing the oldest WaveFile.
                                if (_WaveFiles.Count > _WaveFileCacheCapacity)
                                {
                                    WaveFile objTempWaveFile = _WaveFiles[0];
                                    _WaveFiles.RemoveAt(0);
                                    objTempWaveFile.Close();
                                    objTempWaveFile = null;
                                }
                            }
                    }

                    // Reached after a successful insert; errors surface as exceptions instead of a
                    // false result.
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        #endregion

        #region Wave File Get Data

            /// <summary>
            /// Returns the wave file for a measurement and category, trying the cache first. A
            /// cache miss, or an inactive cache, goes to the database. A hit with a stream is
            /// returned directly. A hit without a stream is returned as is when
            /// `RetrieveWaveFileData` is false, and reloaded from the database when it is true.
            /// </summary>
            public WaveFile GetWaveFile(int MeasurementID, int CategoryID, bool RetrieveWaveFileData)
            {
                IDataReader objDR = null;
                WaveFile retVal = null;
                try
                {
                    bool retrieveFromDb = false;
                    // The cache is searched by the same category and measurement pair used by
                    // `UpdateWaveFile`.
                    if (waveFileCacheIsActive)
                    {
                        retVal = _WaveFiles.Find(delegate(WaveFile CurFile)
                        { return ((CurFile.CategoryID == CategoryID) && (CurFile.MeasurementID == MeasurementID)); });
                        if (retVal == null)
                        {
                            retrieveFromDb = true;
                        }
                        else if (retVal.WaveFileStream == null)
                        {
                            //We need to retrieve the wav file data even if we have the shell
                            if (RetrieveWaveFileData)
                            {
                                retrieveFromDb = true;
                            }
                        }
                    }
                    else
                    {
                        retrieveFromDb = true;
                    }

                    if (retrieveFromDb)
                    {

                        // Without data, the query leaves out the `wave_data` blob and the result
                        // is an empty `WaveFile` shell carrying only metadata.
                        if (RetrieveWaveFileData)
                            _sSQL = "select wave_id, mes_id, wave_data, wave_name, node_id, sample_rate, noof_samples, bits_persample, compressed from tbl_trans_wavefiles where mes_id={0} and node_id={1};";
                        else
                            _sSQL = "select wave_id, mes_id, wave_name, node_id, sample_rate, noof_samples, bits_persample, compressed from tbl_trans_wavefiles where mes_id={0} and node_id={1};";

                        _sSQL = string.Format(_sSQL, MeasurementID, CategoryID);


                    
                        objDR = ExecuteReader(_sSQL);

                        // When no row matches, `retVal` keeps whatever value it had before the
                        // query.
                        if (objDR.Read())
                        {
                            // The constructor receives the blob, bits per sample, sample rate,
                            // `node_id` and the compressed flag. `compressed` is passed straight
                            // to `Convert.ToBoolean` without a `ToString` step.
                            if (RetrieveWaveFileData)
                                retVal = new WaveFile((byte[])objDR["wave_data"],
                                                                                Convert.ToInt32(objDR["bits_persample"].ToString()),
                                                                                Convert.ToInt32(objDR["sample_rate"].ToString()),
                                                                                Convert.ToInt32(objDR["node_id"].ToString()),
                                                                                Convert.ToBoolean(objDR["compressed"]));

                            else
                                retVal = new WaveFile();
                            // These metadata fields are set for both the data and the shell case.
                            retVal.WaveFileID = Convert.ToInt32(objDR["wave_id"].ToString());
                            retVal.MeasurementID = Convert.ToInt32(objDR["mes_id"].ToString());
                            retVal.WaveFileName = objDR["wave_name"].ToString();
                            retVal.SampleRate = Convert.ToInt32(objDR["sample_rate"].ToString());
                            retVal.NumberOfSamples = Convert.ToInt32(objDR["noof_samples"].ToString());
                            retVal.BitsPerSample = Convert.ToInt32(objDR["bits_persample"].ToString());
                        }
                        objDR.Close();

                        // Only files loaded with their data are added to the cache; shells never
                        // are. When the count exceeds capacity, the entry at index 0, the oldest
                        // added, is removed.
                        if (RetrieveWaveFileData && retVal != null)
                            if (waveFileCacheIsActive)
                            {
                                _WaveFiles.Add(retVal);
                                //Keep the cache within its capacity
                                //by removing the oldest WaveFile.
                                if (_WaveFiles.Count > _WaveFileCacheCapacity)
                                {
                                    _WaveFiles.RemoveAt(0);
                                }
                            }
                    }
                        // Returns null when there was no cache hit and no matching row.
                        return retVal;
                }
                catch (Exception ex)
                { throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "GetWaveFile(int MeasurementID, int CategoryID, bool RetrieveWaveFileData)"); }
                finally
                {
                    if (objDR != null)
                        objDR.Close();
                }
            }
            /// <summary>
            /// Always loads the wave data. Errors are wrapped in the same exception type as the
            /// three-argument overload, naming this overload.
            /// </summary>
            public WaveFile GetWaveFile(int MeasurementID, int CategoryID)
            {
                try
                {
                    return GetWaveFile(MeasurementID, CategoryID, true);
                }
                catch (Exception ex)
                { throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "GetWaveFile(int MeasurementID, int CategoryID)"); }
            }

            /// <summary>
            /// Returns all wave files with data for a category. Cached entries that hold a stream
            /// come first, then database rows whose `wave_id` is not among them, so no file appears
            /// twice.
            /// </summary>
            public List<WaveFile> GetWaveFiles(int CategoryID)
            {
                IDataReader objDR = null;
                WaveFile objTempWaveFile;
                List<WaveFile> retVal = new List<WaveFile>();
                List<string> excludedWaveIds = new List<string>();
                //Go and retrieve, the cached wavefiles first.
                retVal = _WaveFiles.FindAll(delegate(WaveFile CurFile)
                { return ((CurFile.CategoryID == CategoryID) && (CurFile.WaveFileStream != null)); });

                 // The `wave_id` of each cached entry is collected as text for the `not in` list.
                 for (int i = 0; i < retVal.Count;i++) 
                 {
                     excludedWaveIds.Add(retVal[i].WaveFileID.ToString());
                 }
                    

                // With cached IDs 4 and 9 and CategoryID 7, the query ends `where node_id=7 and
                // wave_id not in (4,9);`. With no cached entries, the `not in` clause is left out,
                // since an empty list would not form valid SQL.
                if (excludedWaveIds.Count > 0)
                {
                    _sSQL = "select wave_id, mes_id, wave_data, wave_name, node_id, sample_rate, noof_samples, bits_persample, compressed from tbl_trans_wavefiles where node_id={0} and wave_id not in ({1});";

                    _sSQL = string.Format(_sSQL, CategoryID, string.Join(",", excludedWaveIds.ToArray()));

                }
                else
                {
                    _sSQL = "select wave_id, mes_id, wave_data, wave_name, node_id, sample_rate, noof_samples, bits_persample, compressed from tbl_trans_wavefiles where node_id={0};";
                    _sSQL = string.Format(_sSQL, CategoryID);
                }

                try
                {
                    
                    // The cache search above runs before this try block, so only database errors
                    // reach its catch and finally.
                    objDR = ExecuteReader(_sSQL);
                    while (objDR.Read())
                    {

                        // Every row is loaded with its data, but these files are not added to the
                        // cache.
                        objTempWaveFile = new WaveFile(
                                                (byte[])objDR["wave_data"],
                                                Convert.ToInt32(objDR["bits_persample"].ToString()),
                                                Convert.ToInt32(objDR["sample_rate"].ToString()),
                                                Convert.ToInt32(objDR["node_id"].ToString()),
                                                Convert.ToBoolean(objDR["compressed"]));

                        objTempWaveFile.WaveFileID = Convert.ToInt32(objDR["wave_id"].ToString());
                        objTempWaveFile.MeasurementID = Convert.ToInt32(objDR["mes_id"].ToString());
                        objTempWaveFile.WaveFileName = objDR["wave_name"].ToString();
                        objTempWaveFile.SampleRate = Convert.ToInt32(objDR["sample_rate"].ToString());
                        objTempWaveFile.NumberOfSamples = Convert.ToInt32(objDR["noof_samples"].ToString());
                        objTempWaveFile.BitsPerSample = Convert.ToInt32(objDR["bits_persample"].ToString());
                        retVal.Add(objTempWaveFile);
                    }
                    objDR.Close();
                    // The cached entries are followed by database rows in reader order. The list
                    // is empty when neither source has a file for the category.
                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (objDR != null)
                        objDR.Close();
                }
            }
        #endregion
        #endregion
        #endregion
    }
}
