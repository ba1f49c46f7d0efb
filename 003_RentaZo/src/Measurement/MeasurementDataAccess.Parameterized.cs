using System;
using System.Collections.Generic;
using System.Data;

using RentaZo.Base_Classes;
using RentaZo.Database;
using RentaZo.Sensor;
using RentaZo.Operator;

namespace RentaZo.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        #region Parameter Support
        /// <summary>
        /// Runs SQL whose values are the parameters p0, p1, ... in the order given. A null value is
        /// sent as DBNull. With IsAttach the command joins the open transaction, as
        /// AttachAndExecuteReader does. The connection is preserved, as in ExecuteReader.
        /// </summary>
        private IDataReader ExecuteParameterReader(string SQL, bool IsAttach, params object[] Values)
        {
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = SQL;
            cmd.Connection = _Database.GetConnection();
            // A timeout of 0 lets the command wait without limit.
            cmd.CommandTimeout = 0;
            for (int i = 0; i < Values.Length; i++)
            {
                IDataParameter prm = _Database.GetParameter();
                // These names must match the ones the caller put in the SQL with the same
                // FormatParameterName call. Values[i] binds to "p" + i.
                prm.ParameterName = _Database.FormatParameterName("p" + i);
                prm.Value = Values[i] ?? DBNull.Value;
                cmd.Parameters.Add(prm);
            }
            _Database.OpenConnection();
            if (IsAttach)
                _Database.Attach(cmd);
            try
            {
                return cmd.ExecuteReader();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg(String.Format("Exception during ExecuteReader : {0} => {1}", SQL, e), Log.Level.Error);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// DateTime.MinValue means "not set" and is stored as NULL, as in the other savers.
        /// </summary>
        private static object LCDateValue(DateTime Value)
        {
            if (Value == DateTime.MinValue)
                return null;
            // The null reaches the parameter as DBNull in ExecuteParameterReader.
            return Value;
        }

        /// <summary>
        /// Inserts the columns every measurement table shares plus the given extra columns, and
        /// returns the new mes_id. As in the other savers, SQLite takes MeasurementID as mes_id and
        /// has no mes_op_id; other databases generate mes_id and store the operator.
        /// </summary>
        private int? InsertMeasurementRow(string TableName, string PrimeColumn, MeasurementBase CurrentMeasurement, string[] ExtraColumns, object[] ExtraValues)
        {
            List<string> columns = new List<string>();
            List<object> values = new List<object>();
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // On SQLite the caller supplies the id, and it goes first in both lists so it
                // pairs with p0.
                columns.Add("mes_id");
                values.Add(CurrentMeasurement.MeasurementID);
            }
            columns.AddRange(new string[] { "node_id", "mes_flag", "mes_softid", PrimeColumn, "mes_datetime", "mes_senserial", "mes_instserial", "mes_senlcdate", "mes_inslcdate" });
            // mes_flag goes in as a short 0 or 1. A null SoftID is stored as an empty string, not
            // NULL.
            values.AddRange(new object[] { CurrentMeasurement.CategoryID, (short)Convert.ToInt32(CurrentMeasurement.IsManuallyEntered),
                CurrentMeasurement.Sensor.SoftID ?? string.Empty, CurrentMeasurement.MeasuredPrimeValue, CurrentMeasurement.MeasuredDateTime,
                CurrentMeasurement.SensorSerial, CurrentMeasurement.InstrumentSerial,
                LCDateValue(CurrentMeasurement.SensorLCDateTime), LCDateValue(CurrentMeasurement.InstrumentLCDateTime) });
            if (_Database.DbType != DAShared.DbTypes.SQLite)
            {
                columns.Add("mes_op_id");
                values.Add(CurrentMeasurement.Operator.OperatorID);
            }
            columns.AddRange(ExtraColumns);
            values.AddRange(ExtraValues);

            // Parameter names come from the value count and pair with columns by position, so
            // columns and values must grow in the same order and to the same length. For example,
            // acoustic basic has 10 shared columns on either database type plus 2 extras, giving
            // p0..p11.
            List<string> names = new List<string>();
            for (int i = 0; i < values.Count; i++)
                names.Add(_Database.FormatParameterName("p" + i));

            _sSQL = "insert into " + TableName + " (" + string.Join(", ", columns.ToArray()) + ") values (" + string.Join(",", names.ToArray()) + ");";
            // The id query is appended to the same command text, so the reader's first row carries
            // the new id. When it gives no row, the result stays null.
            _sSQL += _Database.LastInsertID("");

            IDataReader _ObjIdr = null;
            Int32? _Identity = null;
            try
            {
                _ObjIdr = ExecuteParameterReader(_sSQL, true, values.ToArray());
                if (_ObjIdr.Read())
                {
                    // Going through ToString accepts whatever numeric type the id query returns.
                    _Identity = Convert.ToInt32(_ObjIdr[0].ToString());
                }
                _ObjIdr.Close();
                return _Identity;
            }
            finally
            {
                if (_ObjIdr != null)
                {
                    // This closes the reader when Read or the id conversion throws. On the normal
                    // path it was already closed above.
                    _ObjIdr.Close();
                }
            }
        }

        /// <summary>
        /// Updates the shared columns plus the given extra columns of row mes_id. node_id,
        /// mes_flag and mes_softid are never changed, as in the other updaters. Returns true or
        /// throws.
        /// </summary>
        private bool UpdateMeasurementRow(string TableName, string PrimeColumn, MeasurementBase CurrentMeasurement, string[] ExtraColumns, object[] ExtraValues)
        {
            List<string> columns = new List<string>(new string[] { PrimeColumn, "mes_datetime", "mes_senserial", "mes_instserial", "mes_senlcdate", "mes_inslcdate" });
            List<object> values = new List<object>(new object[] { CurrentMeasurement.MeasuredPrimeValue, CurrentMeasurement.MeasuredDateTime,
                CurrentMeasurement.SensorSerial, CurrentMeasurement.InstrumentSerial,
                LCDateValue(CurrentMeasurement.SensorLCDateTime), LCDateValue(CurrentMeasurement.InstrumentLCDateTime) });
            if (_Database.DbType != DAShared.DbTypes.SQLite)
            {
                columns.Add("mes_op_id");
                values.Add(CurrentMeasurement.Operator.OperatorID);
            }
            columns.AddRange(ExtraColumns);
            values.AddRange(ExtraValues);

            List<string> sets = new List<string>();
            for (int i = 0; i < columns.Count; i++)
                sets.Add(columns[i] + "=" + _Database.FormatParameterName("p" + i));
            // This must stay after the sets loop, so the id is the last value and no set clause
            // uses its index.
            values.Add(CurrentMeasurement.MeasurementID);

            // The mes_id parameter takes index columns.Count because MeasurementID is appended
            // after every set value. For example, acoustic basic off SQLite has 6 shared columns,
            // mes_op_id and 2 extras, so p0..p8 are set and mes_id is p9. On SQLite, with no
            // mes_op_id, it is p8.
            _sSQL = "update " + TableName + " set " + string.Join(", ", sets.ToArray()) + " where mes_id=" + _Database.FormatParameterName("p" + columns.Count) + ";";

            IDataReader _ObjIdr = null;
            try
            {
                // The reader is only opened and then closed in finally. Success means no exception
                // was thrown.
                _ObjIdr = ExecuteParameterReader(_sSQL, true, values.ToArray());
                return true;
            }
            finally
            {
                if (_ObjIdr != null)
                {
                    _ObjIdr.Close();
                }
            }
        }

        /// <summary>
        /// A DBNull column arrives as an empty string through ToString() and gives null.
        /// </summary>
        private static double? ReadDouble(IDataReader Reader, string Column)
        {
            if (Reader[Column].ToString() != string.Empty)
                return Convert.ToDouble(Reader[Column].ToString());
            return null;
        }

        private static int? ReadInt(IDataReader Reader, string Column)
        {
            // Same empty-string test as ReadDouble; a non-integer text throws FormatException.
            if (Reader[Column].ToString() != string.Empty)
                return Convert.ToInt32(Reader[Column].ToString());
            return null;
        }

        /// <summary>
        /// Fills the columns every measurement table shares (except the prime value) the way the
        /// other readers do: mes_flag is "True"/"False" text on SQLite and 0/1 elsewhere; empty
        /// serials and LC dates leave their defaults.
        /// </summary>
        private void ReadGeneralColumns(IDataReader Reader, MeasurementBase Target)
        {
            // mes_id and node_id go through Convert without the empty check, so a NULL in either
            // throws FormatException.
            Target.MeasurementID = Convert.ToInt32(Reader["mes_id"].ToString());
            Target.CategoryID = Convert.ToInt32(Reader["node_id"].ToString());
            if (_Database.DbType == DAShared.DbTypes.SQLite)
                Target.IsManuallyEntered = Convert.ToBoolean(Reader["mes_flag"].ToString());
            else
                Target.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(Reader["mes_flag"].ToString()));
            // mes_datetime has no empty check either; a NULL there throws.
            Target.MeasuredDateTime = Convert.ToDateTime(Reader["mes_datetime"].ToString());
            // A NULL serial gives null rather than zero.
            Target.SensorSerial = ReadInt(Reader, "mes_senserial");
            Target.InstrumentSerial = ReadInt(Reader, "mes_instserial");
            // Without this check a NULL date would throw; skipping it leaves the target's existing
            // value.
            if (Reader["mes_senlcdate"].ToString() != string.Empty)
                Target.SensorLCDateTime = Convert.ToDateTime(Reader["mes_senlcdate"].ToString());
            if (Reader["mes_inslcdate"].ToString() != string.Empty)
                Target.InstrumentLCDateTime = Convert.ToDateTime(Reader["mes_inslcdate"].ToString());
        }
        #endregion

        #region Acoustic Basic
        private int? SaveAcousticBasicMeasurement(BasicMeasurement CurrentMeasurement)
        {
            return InsertMeasurementRow("tbl_tran_measur_acousticbasic", "mes_rms", CurrentMeasurement,
                new string[] { "mes_peak", "mes_sensivity" },
                new object[] { CurrentMeasurement.MeasuredPeakValue, CurrentMeasurement.Sensitivity });
        }

        private bool UpdateAcousticBasicMeasurement(BasicMeasurement CurrentMeasurement)
        {
            return UpdateMeasurementRow("tbl_tran_measur_acousticbasic", "mes_rms", CurrentMeasurement,
                new string[] { "mes_peak", "mes_sensivity" },
                new object[] { CurrentMeasurement.MeasuredPeakValue, CurrentMeasurement.Sensitivity });
        }
        #endregion

        #region Acoustic Extended
        /// <summary>
        /// Reads the acoustic extended measurements of a point. FilterCondition is appended after
        /// the node_id test as in the other list readers (it starts with its own connector, e.g.
        /// "and ..." or "order by ..."); empty means order by mes_datetime.
        /// </summary>
        public List<ExtendedMeasurement> GetAcousticExtendedMeasurements(int CategoryID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile, bool LoadWaveFileData, string FilterCondition)
        {
            SensorBusinessLogic objSBL = new SensorBusinessLogic();
            OperatorBusinessLogic objOBL = new OperatorBusinessLogic();
            IDataReader objReader = null;
            List<ExtendedMeasurement> lstMeasurements = new List<ExtendedMeasurement>();
            List<string> lstSoftID = new List<string>();
            List<int?> lstOperatorID = new List<int?>();

            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_datetime, mes_senserial, "
                + "mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm ";
            if (LoadSensor)
                _sSQL = _sSQL + ", mes_softid";
            if (LoadOperator)
                _sSQL = _sSQL + ", mes_op_id";
            // node_id is a parameter, while FilterCondition is appended as SQL text and must read
            // as valid SQL at this point.
            _sSQL = _sSQL + " from tbl_tran_measur_acousticextended where node_id=" + _Database.FormatParameterName("p0") + " ";
            // A null FilterCondition is not equal to string.Empty. It adds nothing to the text, so
            // the order by is left out.
            _sSQL = _sSQL + (FilterCondition != string.Empty ? FilterCondition : "order by mes_datetime") + ";";

            try
            {
                objReader = ExecuteParameterReader(_sSQL, false, CategoryID);
                while (objReader.Read())
                {
                    ExtendedMeasurement objMeasurement = new ExtendedMeasurement();
                    ReadGeneralColumns(objReader, objMeasurement);
                    objMeasurement.MeasuredPrimeValue = ReadDouble(objReader, "mes_rms");
                    objMeasurement.MeasuredPeakValue = ReadDouble(objReader, "mes_peak");
                    objMeasurement.Sensitivity = ReadDouble(objReader, "mes_sensivity");
                    objMeasurement.AverageRPM = ReadInt(objReader, "mes_avgrpm");
                    if (LoadSensor)
                        lstSoftID.Add(objReader["mes_softid"].ToString());
                    if (LoadOperator)
                        lstOperatorID.Add(Convert.ToInt32(objReader["mes_op_id"].ToString()));
                    lstMeasurements.Add(objMeasurement);
                }
                objReader.Close();

                // Operator, sensor and wave file are loaded only after the reader is closed, so
                // these lookups never run while it is open. lstSoftID and lstOperatorID were
                // filled in row order, so index i matches lstMeasurements[i].
                for (int i = 0; i < lstMeasurements.Count; i++)
                {
                    if (LoadOperator)
                        lstMeasurements[i].Operator = objOBL.RetrieveOperator(Convert.ToInt32(lstOperatorID[i]));
                    if (LoadSensor)
                        lstMeasurements[i].Sensor = objSBL.RetrieveSensor(lstSoftID[i]);
                    if (LoadWaveFile)
                        lstMeasurements[i].AttachedWaveFile = GetWaveFile(Convert.ToInt32(lstMeasurements[i].MeasurementID), Convert.ToInt32(lstMeasurements[i].CategoryID), LoadWaveFileData);
                }
                return lstMeasurements;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }
        }

        public List<ExtendedMeasurement> GetAcousticExtendedMeasurements(int CategoryID)
        {
            // Loads sensor, operator, and wave file with its data, ordered by mes_datetime.
            return GetAcousticExtendedMeasurements(CategoryID, true, true, true, true, string.Empty);
        }
        #endregion

        #region RPM / Mass Flow
        private int? SaveRPMBasicMeasurement(RPMMeasurement CurrentMeasurement)
        {
            return ExecuteGeneralInsert(BuildGeneralInsertSQL("tbl_tran_measur_rpmbasic", CurrentMeasurement));
        }

        private bool UpdateRPMBasicMeasurement(RPMMeasurement CurrentMeasurement)
        {
            return AttachAndExecuteSQL(BuildGeneralUpdateSQL("tbl_tran_measur_rpmbasic", CurrentMeasurement));
        }

        private int? SaveMassFlowBasicMeasurement(MFLMeasurement CurrentMeasurement)
        {
            return ExecuteGeneralInsert(BuildGeneralInsertSQL("tbl_tran_measur_massflowbasic", CurrentMeasurement));
        }

        private bool UpdateMassFlowBasicMeasurement(MFLMeasurement CurrentMeasurement)
        {
            return AttachAndExecuteSQL(BuildGeneralUpdateSQL("tbl_tran_measur_massflowbasic", CurrentMeasurement));
        }

        /// <summary>
        /// Runs an insert built by BuildGeneralInsertSQL inside the open transaction and returns
        /// the id its appended last-insert-id query gives back.
        /// </summary>
        private int? ExecuteGeneralInsert(string InsertSQL)
        {
            IDataReader _ObjIdr = null;
            Int32? _Identity = null;
            try
            {
                _ObjIdr = AttachAndExecuteReader(InsertSQL);
                if (_ObjIdr.Read())
                {
                    // Going through ToString accepts whatever numeric type the appended id query
                    // returns.
                    _Identity = Convert.ToInt32(_ObjIdr[0].ToString());
                }
                _ObjIdr.Close();
                return _Identity;
            }
            finally
            {
                if (_ObjIdr != null)
                {
                    // As in InsertMeasurementRow, this closes the reader when Read or the
                    // conversion throws.
                    _ObjIdr.Close();
                }
            }
        }

        /// <summary>
        /// Reads one row of tbl_tran_measur_rpmbasic; null when mes_id matches none.
        /// </summary>
        public RPMMeasurement GetRPMMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            RPMMeasurement objMeasurement = new RPMMeasurement();
            // The same instance is filled and returned, or null when no row matches.
            return ReadSingleBasicMeasurement("tbl_tran_measur_rpmbasic", "mes_rms", MeasurementID, objMeasurement, LoadSensor, LoadOperator, LoadAlarmLevel) ? objMeasurement : null;
        }
        #endregion

        #region Temperature
        /// <summary>
        /// mes_emissivity is left out for a device database older than SQLite version 7, which
        /// lacks that column (see GetTemperatureMeasurements).
        /// </summary>
        private bool HasEmissivityColumn()
        {
            // This is true off SQLite and when no device-database information is loaded. For
            // example, SQLite version 6 gives false and 7 gives true.
            return !(_Database.DbType == DAShared.DbTypes.SQLite && BLShared.PcInformationFromDeviceDB != null &&
                BLShared.PcInformationFromDeviceDB.SQLiteVersion < 7);
        }

        private int? SaveTemperatureMeasurement(TemperatureMeasurement CurrentMeasurement)
        {
            // Empty extras keep the row to the shared columns.
            if (!HasEmissivityColumn())
                return InsertMeasurementRow("tbl_tran_measur_tempbasic", "mes_rms", CurrentMeasurement, new string[0], new object[0]);
            return InsertMeasurementRow("tbl_tran_measur_tempbasic", "mes_rms", CurrentMeasurement,
                new string[] { "mes_emissivity" }, new object[] { CurrentMeasurement.Emissivity });
        }

        private bool UpdateTemperatureMeasurement(TemperatureMeasurement CurrentMeasurement)
        {
            // Without the column the update sets only the shared columns, and Emissivity is not
            // stored.
            if (!HasEmissivityColumn())
                return UpdateMeasurementRow("tbl_tran_measur_tempbasic", "mes_rms", CurrentMeasurement, new string[0], new object[0]);
            return UpdateMeasurementRow("tbl_tran_measur_tempbasic", "mes_rms", CurrentMeasurement,
                new string[] { "mes_emissivity" }, new object[] { CurrentMeasurement.Emissivity });
        }

        /// <summary>
        /// Reads one row of tbl_tran_measur_tempbasic; null when mes_id matches none.
        /// </summary>
        public TemperatureMeasurement GetTemperatureMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            TemperatureMeasurement objMeasurement = new TemperatureMeasurement();
            return ReadSingleBasicMeasurement("tbl_tran_measur_tempbasic", "mes_rms", MeasurementID, objMeasurement, LoadSensor, LoadOperator, LoadAlarmLevel) ? objMeasurement : null;
        }
        #endregion

        #region Humidity
        private int? SaveHumidityMeasurement(HumidityMeasurement CurrentMeasurement)
        {
            return InsertMeasurementRow("tbl_tran_measur_humiditybasic", "mes_dry", CurrentMeasurement,
                new string[] { "mes_relativehumidity" }, new object[] { CurrentMeasurement.MeasuredRelativeHumidityValue });
        }

        private bool UpdateHumidityMeasurement(HumidityMeasurement CurrentMeasurement)
        {
            return UpdateMeasurementRow("tbl_tran_measur_humiditybasic", "mes_dry", CurrentMeasurement,
                new string[] { "mes_relativehumidity" }, new object[] { CurrentMeasurement.MeasuredRelativeHumidityValue });
        }

        /// <summary>
        /// Reads one row of tbl_tran_measur_humiditybasic: dry temperature is the prime value,
        /// relative humidity the second reading. Null when mes_id matches none.
        /// </summary>
        private HumidityMeasurement GetHumidityMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            HumidityMeasurement objMeasurement = new HumidityMeasurement();
            return ReadSingleBasicMeasurement("tbl_tran_measur_humiditybasic", "mes_dry", MeasurementID, objMeasurement, LoadSensor, LoadOperator, LoadAlarmLevel) ? objMeasurement : null;
        }

        public HumidityMeasurement GetHumidityMeasurement(int MeasurementID)
        {
            // Loads sensor, operator and alarm level.
            return GetHumidityMeasurement(MeasurementID, true, true, true);
        }

        /// <summary>
        /// Reads the humidity measurements of a point; FilterCondition as in
        /// GetAcousticExtendedMeasurements.
        /// </summary>
        public List<HumidityMeasurement> GetHumidityMeasurements(int CategoryID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel, string FilterCondition)
        {
            SensorBusinessLogic objSBL = new SensorBusinessLogic();
            OperatorBusinessLogic objOBL = new OperatorBusinessLogic();
            IDataReader objReader = null;
            List<HumidityMeasurement> lstMeasurements = new List<HumidityMeasurement>();
            List<string> lstSoftID = new List<string>();
            List<int?> lstOperatorID = new List<int?>();

            _sSQL = "select mes_id, node_id, mes_flag, mes_dry, mes_relativehumidity, mes_datetime, mes_senserial, "
                + "mes_instserial, mes_senlcdate, mes_inslcdate";
            if (LoadSensor)
                _sSQL = _sSQL + ", mes_softid";
            if (LoadOperator)
                _sSQL = _sSQL + ", mes_op_id";
            _sSQL = _sSQL + " from tbl_tran_measur_humiditybasic where node_id=" + _Database.FormatParameterName("p0") + " ";
            // Same filter handling as GetAcousticExtendedMeasurements, including null adding
            // nothing.
            _sSQL = _sSQL + (FilterCondition != string.Empty ? FilterCondition : "order by mes_datetime") + ";";

            try
            {
                objReader = ExecuteParameterReader(_sSQL, false, CategoryID);
                while (objReader.Read())
                {
                    HumidityMeasurement objMeasurement = new HumidityMeasurement();
                    ReadGeneralColumns(objReader, objMeasurement);
                    objMeasurement.MeasuredPrimeValue = ReadDouble(objReader, "mes_dry");
                    objMeasurement.MeasuredRelativeHumidityValue = ReadDouble(objReader, "mes_relativehumidity");
                    if (LoadSensor)
                        lstSoftID.Add(objReader["mes_softid"].ToString());
                    if (LoadOperator)
                        lstOperatorID.Add(Convert.ToInt32(objReader["mes_op_id"].ToString()));
                    lstMeasurements.Add(objMeasurement);
                }
                objReader.Close();

                // As in the acoustic reader, lookups wait until the reader is closed, and the id
                // lists line up with lstMeasurements by index.
                for (int i = 0; i < lstMeasurements.Count; i++)
                {
                    if (LoadOperator)
                        lstMeasurements[i].Operator = objOBL.RetrieveOperator(Convert.ToInt32(lstOperatorID[i]));
                    if (LoadSensor)
                        lstMeasurements[i].Sensor = objSBL.RetrieveSensor(lstSoftID[i]);
                    if (LoadAlarmLevel)
                        lstMeasurements[i].MeasurementAlarmLevel = GetAlarmLevel(lstMeasurements[i]);
                }
                return lstMeasurements;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }
        }

        public List<HumidityMeasurement> GetHumidityMeasurements(int CategoryID)
        {
            // Loads sensor, operator and alarm level, ordered by mes_datetime.
            return GetHumidityMeasurements(CategoryID, true, true, true, string.Empty);
        }
        #endregion

        #region Basic
        /// <summary>
        /// Reads one measurement of any group as a MeasurementBase with its prime value, from the
        /// group's table and prime-value column (see GetBasicMeasurements). Null when mes_id
        /// matches none.
        /// </summary>
        public MeasurementBase GetBasicMeasurement(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            MeasurementBase objMeasurement = new MeasurementBase();
            // SQLite measurement rows have no mes_op_id, as in GetBasicMeasurements.
            bool ReadOperator = LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite;
            // Table and prime column both come from the group, so a wrong group reads the wrong
            // table.
            return ReadSingleBasicMeasurement(GetTableName(CurrentType), GetPrimeValueColumnName(CurrentType), MeasurementID, objMeasurement, LoadSensor, ReadOperator, LoadAlarmLevel) ? objMeasurement : null;
        }

        /// <summary>
        /// Reads row mes_id of TableName into Target (shared columns and the prime value; the
        /// humidity table also gives the relative humidity, the temperature table the
        /// emissivity when it has that column), then loads operator, sensor and alarm level after
        /// the reader is closed. False when no row matches.
        /// </summary>
        private bool ReadSingleBasicMeasurement(string TableName, string PrimeColumn, int MeasurementID, MeasurementBase Target,
            bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            SensorBusinessLogic objSBL = new SensorBusinessLogic();
            OperatorBusinessLogic objOBL = new OperatorBusinessLogic();
            IDataReader objReader = null;
            string strSoftID = string.Empty;
            int? intOperatorID = null;
            bool bFound = false;

            _sSQL = "select mes_id, node_id, mes_flag, " + PrimeColumn + ", mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate";
            // The target's runtime type, not TableName, decides the extra column, so TableName
            // must be the table of that type.
            if (Target is HumidityMeasurement)
                _sSQL = _sSQL + ", mes_relativehumidity";
            // This test and the matching one below must agree, so mes_emissivity is read only when
            // selected. Every optional column read below must be selected here.
            if (Target is TemperatureMeasurement && HasEmissivityColumn())
                _sSQL = _sSQL + ", mes_emissivity";
            if (LoadSensor)
                _sSQL = _sSQL + ", mes_softid";
            if (LoadOperator)
                _sSQL = _sSQL + ", mes_op_id";
            _sSQL = _sSQL + " from " + TableName + " where mes_id=" + _Database.FormatParameterName("p0") + ";";

            try
            {
                objReader = ExecuteParameterReader(_sSQL, false, MeasurementID);
                // Only the first matching row is read.
                if (objReader.Read())
                {
                    bFound = true;
                    ReadGeneralColumns(objReader, Target);
                    Target.MeasuredPrimeValue = ReadDouble(objReader, PrimeColumn);
                    if (Target is HumidityMeasurement)
                        ((HumidityMeasurement)Target).MeasuredRelativeHumidityValue = ReadDouble(objReader, "mes_relativehumidity");
                    if (Target is TemperatureMeasurement && HasEmissivityColumn())
                        ((TemperatureMeasurement)Target).Emissivity = ReadDouble(objReader, "mes_emissivity");
                    if (LoadSensor)
                        strSoftID = objReader["mes_softid"].ToString();
                    if (LoadOperator)
                        intOperatorID = Convert.ToInt32(objReader["mes_op_id"].ToString());
                }
                objReader.Close();

                // Operator, sensor and alarm level are loaded only for a found row, after the
                // reader is closed.
                if (bFound)
                {
                    if (LoadOperator)
                        Target.Operator = objOBL.RetrieveOperator((int)intOperatorID);
                    if (LoadSensor)
                        Target.Sensor = objSBL.RetrieveSensor(strSoftID);
                    if (LoadAlarmLevel)
                        Target.MeasurementAlarmLevel = GetAlarmLevel(Target);
                }
                return bFound;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }
        }
        #endregion
    }
}
