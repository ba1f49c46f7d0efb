/*
 * Stores and loads accelerometer dynamic measurement rows in tbl_tran_measur_acceleroextended.
 * Each SQL statement is built as text by filling numbered placeholders from a list of values that
 * are already formatted. The insert and update paths choose one of two templates depending on
 * whether the database is SQLite, which decides whether mes_id is written and whether mes_op_id is
 * written, and then save or update the attached wave file. The reads map each column onto an
 * AcceleroDynamicMeasurement and, once the reader is closed, fetch the operator, sensor and wave
 * file through other calls. Each query-building method overwrites the shared _sSQL field.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RentaZo.Measurement
{
    public partial class MeasurementDataAccess : Database.DataAccess
    {
        #region AcceleroExtended Table

        /// <summary>
        /// Inserts one measurement row and returns its new mes_id, or null when the ID query
        /// returns no row. The value list must follow the chosen template's placeholder order
        /// exactly. On SQLite that is 18 values for {0}..{17}, starting with mes_id and without
        /// mes_op_id. Elsewhere it is also 18 values, starting with node_id, with mes_op_id between
        /// mes_avgrpm and mes_recordtime. Adding a column means changing the templates, this list
        /// order and the reads together.
        /// </summary>
        private int? SaveAcceleroDynamicMeasurement(AcceleroDynamicMeasurement CurrentMeasurement)
        {
            // Holds each column value already rendered as SQL text, including the bare word null,
            // in the order the placeholders expect.
            var sbColumnHeaders = new List<string>();

            // On SQLite the caller's MeasurementID goes into mes_id. On other engines that column
            // is left out of the statement, so the database supplies it.
            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_tran_measur_acceleroextended (mes_id, node_id, mes_flag, mes_softid, mes_rms, "
                        + "mes_realpeak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, "
                        + "mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_recordtime, mes_speed) values ({0},{1},{2},'{3}',{4},{5},"
                        + "{6},{7},{8},{9},'{10}',{11},{12},{13},{14},{15},{16},{17});";
            }
            else
            {
                // In this template the soft ID ({2}) and mes_datetime ({9}) are quoted by the
                // template itself; every other placeholder is inserted bare.
                _sSQL = "insert into tbl_tran_measur_acceleroextended (node_id, mes_flag, mes_softid, mes_rms, "
                        + "mes_realpeak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, "
                        + "mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_op_id, mes_recordtime, mes_speed) values ({0},{1},'{2}',{3},{4},{5},"
                        + "{6},{7},{8},'{9}',{10},{11},{12},{13},{14},{15},{16},{17});";
            }

            // Only SQLite gets mes_id as {0}, which shifts every later value one index higher than
            // in the other template.
            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                sbColumnHeaders.Add(CurrentMeasurement.MeasurementID.ToString());
            }
            sbColumnHeaders.Add(CurrentMeasurement.CategoryID.ToString());
            // Convert.ToInt32 on a bool gives 1 for true and 0 for false, so mes_flag is stored as
            // a number on both engines.
            sbColumnHeaders.Add(Convert.ToInt32(CurrentMeasurement.IsManuallyEntered).ToString());
            // The template wraps this placeholder in quotes, so apostrophes are doubled to keep
            // the literal intact. A null SoftID is written as an empty string, not SQL null, and
            // Sensor itself must not be null here.
            sbColumnHeaders.Add((CurrentMeasurement.Sensor.SoftID ?? string.Empty).Replace("'", "''"));

            // Each nullable field with no value becomes the unquoted word null, so the column
            // receives SQL NULL rather than a zero.
            if (CurrentMeasurement.MeasuredPrimeValue == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                // Doubles are formatted with the shared DefaultCulture instead of the thread's
                // culture, so the number text does not depend on the user's regional settings.
                sbColumnHeaders.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(Base_Classes.BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.RealPeakValue == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.RealPeakValue.Value.ToString(Base_Classes.BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.Sensitivity == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.Sensitivity.Value.ToString(Base_Classes.BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.LPFilterFrequency == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                // The nullable frequency values use plain ToString with no culture argument.
                sbColumnHeaders.Add(CurrentMeasurement.LPFilterFrequency.ToString());
            }
            if (CurrentMeasurement.ResonantFrequency == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.ResonantFrequency.ToString());
            }
            if (CurrentMeasurement.MixerFrequency == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.MixerFrequency.ToString());
            }
            // The template already quotes this placeholder. The format gives 24-hour time with
            // whole seconds, so any fractional seconds are dropped. Unlike the other two dates,
            // this one is always written and never becomes null.
            sbColumnHeaders.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            if (CurrentMeasurement.SensorSerial == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.SensorSerial.ToString());
            }
            if (CurrentMeasurement.InstrumentSerial == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.InstrumentSerial.ToString());
            }
            // DateTime.MinValue is treated as "no date" and stored as null. Real dates are quoted
            // here in code because this placeholder is bare in the template, which lets the
            // unquoted word null pass through for the empty case.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }
            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }
            if (CurrentMeasurement.AverageRPM == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.AverageRPM.ToString());
            }

            // Only the non-SQLite template has mes_op_id, so Operator must be non-null there. On
            // SQLite the operator is not written at all.
            if (_Database.DbType != Database.DAShared.DbTypes.SQLite)
            {
                sbColumnHeaders.Add(CurrentMeasurement.Operator.OperatorID.ToString());
            }

            // mes_recordtime and mes_speed are the last two values in both templates, after the
            // optional operator value.
            if (CurrentMeasurement.RecordTime == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.RecordTime.ToString());
            }

            if (CurrentMeasurement.Speed == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.Speed.Value.ToString(Base_Classes.BLShared.DefaultCulture));
            }

            // The list becomes the format argument array. If it holds fewer entries than the
            // highest placeholder index plus one, string.Format throws a FormatException.
            _sSQL = string.Format(_sSQL, sbColumnHeaders.ToArray());
            // Appends the engine-specific statement that returns the last inserted ID, so a single
            // execution both inserts the row and yields the key, read below as column 0.
            _sSQL += _Database.LastInsertID("");

            // Declared outside the try so the finally block can close the reader on every path.
            IDataReader DbReader = null;
            int? MeasurementID = null;

            try
            {
                DbReader = AttachAndExecuteReader(_sSQL);
                if (DbReader.Read())
                {
                    // The ID is parsed from its text form, so this works whatever numeric type the
                    // engine reports for it.
                    MeasurementID = Convert.ToInt32(DbReader[0].ToString());
                }
                // Closed before SaveWaveFile issues its own statements. The finally block covers
                // the exception path.
                DbReader.Close();

                if (MeasurementID != null)
                {
                    // With no new ID, no wave file is saved even when one is attached.
                    if (CurrentMeasurement.AttachedWaveFile != null)
                    {
                        // Links the wave file to the new row by copying the category and the
                        // freshly returned measurement ID into it before saving.
                        CurrentMeasurement.AttachedWaveFile.CategoryID = CurrentMeasurement.CategoryID;
                        CurrentMeasurement.AttachedWaveFile.MeasurementID = MeasurementID;
                        SaveWaveFile(CurrentMeasurement.AttachedWaveFile);
                    }
                }

                // If SaveWaveFile fails, the exception is rethrown even though the insert
                // statement has already run.
                return MeasurementID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (DbReader != null) { DbReader.Close(); }
            }
        }

        /// <summary>
        /// Rewrites the measured columns of the row whose mes_id equals MeasurementID; mes_id,
        /// node_id, mes_flag and mes_softid are left unchanged. On SQLite there are 15 values
        /// ({0}..{14}). Elsewhere there are 16, with mes_op_id at {12}. In both templates
        /// MeasurementID is the last value and feeds the where clause.
        /// </summary>
        private bool UpdateAcceleroDynamicMeasurement(AcceleroDynamicMeasurement CurrentMeasurement)
        {
            var sbColumnHeaders = new List<string>();

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                _sSQL = "update tbl_tran_measur_acceleroextended set mes_rms={0}, "
                        + "mes_realpeak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, "
                        + "mes_datetime='{6}', mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_avgrpm={11}, mes_recordtime={12}, mes_speed={13} where mes_id={14};";
            }
            else
            {
                _sSQL = "update tbl_tran_measur_acceleroextended set mes_rms={0}, "
                        + "mes_realpeak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, "
                        + "mes_datetime='{6}', mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_avgrpm={11}, mes_op_id={12}, mes_recordtime={13}, mes_speed={14} where mes_id={15};";
            }

            // Uses the same value rendering as the insert path, so a field that has not changed
            // produces the same column text when it is updated.
            if (CurrentMeasurement.MeasuredPrimeValue == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(Base_Classes.BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.RealPeakValue == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.RealPeakValue.Value.ToString(Base_Classes.BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.Sensitivity == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.Sensitivity.Value.ToString(Base_Classes.BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.LPFilterFrequency == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.LPFilterFrequency.ToString());
            }
            if (CurrentMeasurement.ResonantFrequency == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.ResonantFrequency.ToString());
            }
            if (CurrentMeasurement.MixerFrequency == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.MixerFrequency.ToString());
            }
            sbColumnHeaders.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            if (CurrentMeasurement.SensorSerial == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.SensorSerial.ToString());
            }
            if (CurrentMeasurement.InstrumentSerial == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.InstrumentSerial.ToString());
            }
            // As in the insert, DateTime.MinValue becomes null and a real date gets its own
            // quotes.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }
            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }
            if (CurrentMeasurement.AverageRPM == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.AverageRPM.ToString());
            }

            // Only non-SQLite writes the operator, so Operator must be set there.
            if (_Database.DbType != Database.DAShared.DbTypes.SQLite)
            {
                sbColumnHeaders.Add(CurrentMeasurement.Operator.OperatorID.ToString());
            }

            if (CurrentMeasurement.RecordTime == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.RecordTime.ToString());
            }

            if (CurrentMeasurement.Speed == null)
            {
                sbColumnHeaders.Add("null");
            }
            else
            {
                sbColumnHeaders.Add(CurrentMeasurement.Speed.Value.ToString(Base_Classes.BLShared.DefaultCulture));
            }

            // Added last because the where clause uses the highest placeholder index.
            sbColumnHeaders.Add(CurrentMeasurement.MeasurementID.ToString());

            _sSQL = string.Format(_sSQL, sbColumnHeaders.ToArray());

            try
            {
                // If no row has this mes_id, the update affects zero rows and the method still
                // carries on.
                AttachAndExecuteSQL(_sSQL);
                // Always called after the row update, passing the current AttachedWaveFile even
                // when it is null. The category and measurement IDs come from the measurement, not
                // from the wave file.
                UpdateWaveFile(Convert.ToInt32(CurrentMeasurement.CategoryID), Convert.ToInt32(CurrentMeasurement.MeasurementID), CurrentMeasurement.AttachedWaveFile);
                // The method either returns true or throws; it never returns false.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads one measurement by mes_id, or returns null when no row matches. mes_softid and
        /// mes_op_id are selected only when their flag is set, and the same flags guard reading
        /// them, so the select list and the reads must change together. Unlike the list query, this
        /// select always includes mes_realpeak, mes_recordtime and mes_speed, whatever the
        /// SQLiteVersion.
        /// </summary>
        public AcceleroDynamicMeasurement GetAcceleroDynamicMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile)
        {
            // Created on every call and used only after the reader has been closed.
            Sensor.SensorBusinessLogic _sensorBusinessLogic = new Sensor.SensorBusinessLogic();
            Operator.OperatorBusinessLogic _operatorBusinessLogic = new Operator.OperatorBusinessLogic();

            IDataReader DbReader = null;
            AcceleroDynamicMeasurement _acceleroDynamicMeasurement = null;
            // The related keys are kept here while the reader is open and resolved into objects
            // after it closes.
            string RetrievedSoftID = string.Empty;
            int? RetrievedOperatorID = null;

            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_realpeak, mes_sensivity, mes_filter, "
                   + "mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, "
                   + "mes_inslcdate, mes_avgrpm, mes_recordtime, mes_speed ";
            if (LoadSensor)
            {
                _sSQL += ", mes_softid";
            }
            if (LoadOperator)
            {
                _sSQL += ", mes_op_id";
            }
            _sSQL += " from tbl_tran_measur_acceleroextended where mes_id={0};";
            // Only MeasurementID is formatted into the query, as a plain integer.
            _sSQL = string.Format(_sSQL, MeasurementID);

            try
            {
                DbReader = ExecuteReader(_sSQL);
                // At most one row is read; any further rows with the same mes_id are ignored.
                if (DbReader.Read())
                {
                    _acceleroDynamicMeasurement = new AcceleroDynamicMeasurement();
                    _acceleroDynamicMeasurement.MeasurementID = Convert.ToInt32(DbReader["mes_id"].ToString());
                    _acceleroDynamicMeasurement.CategoryID = Convert.ToInt32(DbReader["node_id"].ToString());
                    // On SQLite the column text goes straight to Convert.ToBoolean. On other
                    // engines it is parsed as an integer first, so 0 gives false and any other
                    // number gives true.
                    if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                    {
                        _acceleroDynamicMeasurement.IsManuallyEntered = Convert.ToBoolean(DbReader["mes_flag"].ToString());
                    }
                    else
                    {
                        _acceleroDynamicMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(DbReader["mes_flag"].ToString()));
                    }
                    if (LoadSensor)
                    {
                        RetrievedSoftID = DbReader["mes_softid"].ToString();
                    }
                    // A NULL column reads back as DBNull, whose ToString is empty. An empty string
                    // therefore means the property keeps its default, which is null for the
                    // nullable fields.
                    if (DbReader["mes_rms"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.MeasuredPrimeValue = Convert.ToDouble(DbReader["mes_rms"].ToString());
                    }
                    if (DbReader["mes_realpeak"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.RealPeakValue = Convert.ToDouble(DbReader["mes_realpeak"].ToString());
                    }
                    if (DbReader["mes_sensivity"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.Sensitivity = Convert.ToDouble(DbReader["mes_sensivity"].ToString());
                    }
                    if (DbReader["mes_filter"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.LPFilterFrequency = Convert.ToInt32(DbReader["mes_filter"].ToString());
                    }
                    if (DbReader["mes_resonant"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.ResonantFrequency = Convert.ToInt32(DbReader["mes_resonant"].ToString());
                    }
                    if (DbReader["mes_mixer"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.MixerFrequency = Convert.ToInt32(DbReader["mes_mixer"].ToString());
                    }
                    // mes_datetime has no empty check, so the row must carry a date.
                    // Convert.ToDateTime parses it using the current culture.
                    _acceleroDynamicMeasurement.MeasuredDateTime = Convert.ToDateTime(DbReader["mes_datetime"].ToString());
                    if (DbReader["mes_senserial"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.SensorSerial = Convert.ToInt32(DbReader["mes_senserial"].ToString());
                    }
                    if (DbReader["mes_instserial"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.InstrumentSerial = Convert.ToInt32(DbReader["mes_instserial"].ToString());
                    }
                    // When a date column is empty, the property keeps its default. If that default
                    // is DateTime.MinValue, saving the object again writes null, matching what was
                    // read.
                    if (DbReader["mes_senlcdate"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.SensorLCDateTime = Convert.ToDateTime(DbReader["mes_senlcdate"].ToString());
                    }
                    if (DbReader["mes_inslcdate"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.InstrumentLCDateTime = Convert.ToDateTime(DbReader["mes_inslcdate"].ToString());
                    }
                    if (DbReader["mes_avgrpm"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.AverageRPM = Convert.ToInt32(DbReader["mes_avgrpm"].ToString());
                    }
                    if (DbReader["mes_recordtime"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.RecordTime = Convert.ToInt32(DbReader["mes_recordtime"].ToString());
                    }
                    if (DbReader["mes_speed"].ToString() != string.Empty)
                    {
                        _acceleroDynamicMeasurement.Speed = Convert.ToDouble(DbReader["mes_speed"].ToString());
                    }
                    if (LoadOperator)
                    {
                        // When LoadOperator is set, mes_op_id must hold a number; empty text would
                        // make Convert.ToInt32 throw a FormatException.
                        RetrievedOperatorID = Convert.ToInt32(DbReader["mes_op_id"].ToString());
                    }
                }
                // Closing here means the operator, sensor and wave-file lookups below run after
                // this query's reader has been released.
                DbReader.Close();

                if (_acceleroDynamicMeasurement != null)
                {
                    if (LoadOperator)
                    {
                        // RetrievedOperatorID is always assigned when LoadOperator is true and a
                        // row was read, so Convert.ToInt32 here only unwraps it.
                        _acceleroDynamicMeasurement.Operator = _operatorBusinessLogic.RetrieveOperator(Convert.ToInt32(RetrievedOperatorID));
                    }
                    if (LoadSensor)
                    {
                        _acceleroDynamicMeasurement.Sensor = _sensorBusinessLogic.RetrieveSensor(RetrievedSoftID);
                    }
                    if (LoadWaveFile)
                    {
                        // Uses the two-argument GetWaveFile, whereas the list method also passes
                        // LoadWaveFileData.
                        _acceleroDynamicMeasurement.AttachedWaveFile = GetWaveFile(Convert.ToInt32(_acceleroDynamicMeasurement.MeasurementID), Convert.ToInt32(_acceleroDynamicMeasurement.CategoryID));
                    }
                }

                return _acceleroDynamicMeasurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (DbReader != null) { DbReader.Close(); }
            }
        }

        /// <summary>
        /// Convenience overload that loads the sensor, operator and wave file together with the
        /// row.
        /// </summary>
        public AcceleroDynamicMeasurement GetAcceleroDynamicMeasurement(int MeasurementID)
        {
            try
            {
                return GetAcceleroDynamicMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads every measurement with node_id equal to CategoryID. It builds one object per row
        /// first and only then resolves sensors, operators and wave files. On SQLite with device
        /// information present, SQLiteVersion below 7 takes the peak from mes_peak and reads
        /// neither mes_recordtime nor mes_speed; below 8 it skips only mes_speed. Any failure,
        /// including one in the lookups, is rethrown as a GARRALIAException with the original
        /// message.
        /// </summary>
        public List<AcceleroDynamicMeasurement> GetAcceleroDynamicMeasurements(int CategoryID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile, bool LoadWaveFileData, string FilterCondition)
        {
            Sensor.SensorBusinessLogic _sensorBusinessLogic = new Sensor.SensorBusinessLogic();
            Operator.OperatorBusinessLogic _operatorBusinessLogic = new Operator.OperatorBusinessLogic();

            IDataReader DbReader = null;
            var _acceleroDynamicMeasurements = new List<AcceleroDynamicMeasurement>();
            // These lists run parallel to the result list: entry i belongs to measurement i. That
            // holds only because each gains exactly one entry per row, in the same loop pass.
            var RetrievedSoftIDs = new List<string>();
            var RetrievedOperatorIDs = new List<int?>();

            // The version checks apply only on SQLite when PcInformationFromDeviceDB is set;
            // otherwise the full column list is used. For example, SQLiteVersion 6 takes this
            // branch, 7 takes the next one, and 8 or more takes the last.
            if (_Database.DbType == Database.DAShared.DbTypes.SQLite && Base_Classes.BLShared.PcInformationFromDeviceDB != null && Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion < 7)
            {
                _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, "
                + "mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm ";
            }
            else if (_Database.DbType == Database.DAShared.DbTypes.SQLite && Base_Classes.BLShared.PcInformationFromDeviceDB != null && Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion < 8)
            {
                _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_realpeak, mes_sensivity, mes_filter, mes_resonant, "
                + "mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_recordtime ";
            }
            else
            {
                _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_realpeak, mes_sensivity, mes_filter, mes_resonant, "
                + "mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_recordtime, mes_speed ";
            }
            // The try starts here, so failures while building the query or reading rows are
            // wrapped the same way as failures in the lookups.
            try
            {
                if (LoadSensor)
                {
                    _sSQL += ", mes_softid";
                }
                if (LoadOperator)
                {
                    _sSQL += ", mes_op_id";
                }
                // A non-empty FilterCondition is appended right after the node_id test and
                // replaces the default ordering, so it must itself continue the where clause or
                // add an order by. Because it is joined before string.Format, a {0} inside it
                // becomes CategoryID and any other brace makes Format throw. A null
                // FilterCondition also passes this test and adds nothing, so the order by is left
                // out.
                if (FilterCondition != string.Empty)
                {
                    _sSQL = _sSQL + " from tbl_tran_measur_acceleroextended where node_id={0} " + FilterCondition + ";";
                }
                else
                {
                    _sSQL += " from tbl_tran_measur_acceleroextended where node_id={0} order by mes_datetime;";
                }
                _sSQL = string.Format(_sSQL, CategoryID);
                DbReader = ExecuteReader(_sSQL);
                while (DbReader.Read())
                {
                    var _tmpAcceleroDynamicMeasurement = new AcceleroDynamicMeasurement();
                    _tmpAcceleroDynamicMeasurement.MeasurementID = Convert.ToInt32(DbReader["mes_id"].ToString());
                    _tmpAcceleroDynamicMeasurement.CategoryID = Convert.ToInt32(DbReader["node_id"].ToString());
                    // Flag parsing is the same as in the single-row read.
                    if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                    {
                        _tmpAcceleroDynamicMeasurement.IsManuallyEntered = Convert.ToBoolean(DbReader["mes_flag"].ToString());
                    }
                    else
                    {
                        _tmpAcceleroDynamicMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(DbReader["mes_flag"].ToString()));
                    }
                    if (LoadSensor)
                    {
                        RetrievedSoftIDs.Add(DbReader["mes_softid"].ToString());
                    }
                    // mes_realpeak, mes_recordtime and mes_speed are read further down inside the
                    // version branches, because they are not selected for every version.
                    if (DbReader["mes_rms"].ToString() != string.Empty)
                    {
                        _tmpAcceleroDynamicMeasurement.MeasuredPrimeValue = Convert.ToDouble(DbReader["mes_rms"].ToString());
                    }
                    if (DbReader["mes_sensivity"].ToString() != string.Empty)
                    {
                        _tmpAcceleroDynamicMeasurement.Sensitivity = Convert.ToDouble(DbReader["mes_sensivity"].ToString());
                    }
                    if (DbReader["mes_filter"].ToString() != string.Empty)
                    {
                        _tmpAcceleroDynamicMeasurement.LPFilterFrequency = Convert.ToInt32(DbReader["mes_filter"].ToString());
                    }
                    if (DbReader["mes_resonant"].ToString() != string.Empty)
                    {
                        _tmpAcceleroDynamicMeasurement.ResonantFrequency = Convert.ToInt32(DbReader["mes_resonant"].ToString());
                    }
                    if (DbReader["mes_mixer"].ToString() != string.Empty)
                    {
                        _tmpAcceleroDynamicMeasurement.MixerFrequency = Convert.ToInt32(DbReader["mes_mixer"].ToString());
                    }
                    _tmpAcceleroDynamicMeasurement.MeasuredDateTime = Convert.ToDateTime(DbReader["mes_datetime"].ToString());
                    if (DbReader["mes_senserial"].ToString() != string.Empty)
                    {
                        _tmpAcceleroDynamicMeasurement.SensorSerial = Convert.ToInt32(DbReader["mes_senserial"].ToString());
                    }
                    if (DbReader["mes_instserial"].ToString() != string.Empty)
                    {
                        _tmpAcceleroDynamicMeasurement.InstrumentSerial = Convert.ToInt32(DbReader["mes_instserial"].ToString());
                    }
                    if (DbReader["mes_senlcdate"].ToString() != string.Empty)
                    {
                        _tmpAcceleroDynamicMeasurement.SensorLCDateTime = Convert.ToDateTime(DbReader["mes_senlcdate"].ToString());
                    }
                    if (DbReader["mes_inslcdate"].ToString() != string.Empty)
                    {
                        _tmpAcceleroDynamicMeasurement.InstrumentLCDateTime = Convert.ToDateTime(DbReader["mes_inslcdate"].ToString());
                    }
                    if (DbReader["mes_avgrpm"].ToString() != string.Empty)
                    {
                        _tmpAcceleroDynamicMeasurement.AverageRPM = Convert.ToInt32(DbReader["mes_avgrpm"].ToString());
                    }
                    // These conditions must mirror the select branches above exactly; reading a
                    // column that was not selected fails because that column is not in the result.
                    if (_Database.DbType == Database.DAShared.DbTypes.SQLite && Base_Classes.BLShared.PcInformationFromDeviceDB != null && Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion < 7)
                    {
                        if (DbReader["mes_peak"].ToString() != string.Empty)
                        {
                            // For SQLiteVersion below 7 the peak comes from mes_peak and is mapped
                            // onto the same RealPeakValue property.
                            _tmpAcceleroDynamicMeasurement.RealPeakValue = Convert.ToDouble(DbReader["mes_peak"].ToString());
                        }
                    }
                    else if (_Database.DbType == Database.DAShared.DbTypes.SQLite && Base_Classes.BLShared.PcInformationFromDeviceDB != null && Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion < 8)
                    {
                        if (DbReader["mes_realpeak"].ToString() != string.Empty)
                        {
                            _tmpAcceleroDynamicMeasurement.RealPeakValue = Convert.ToDouble(DbReader["mes_realpeak"].ToString());
                        }
                        if (DbReader["mes_recordtime"].ToString() != string.Empty)
                        {
                            _tmpAcceleroDynamicMeasurement.RecordTime = Convert.ToInt32(DbReader["mes_recordtime"].ToString());
                        }
                    }
                    else
                    {
                        if (DbReader["mes_realpeak"].ToString() != string.Empty)
                        {
                            _tmpAcceleroDynamicMeasurement.RealPeakValue = Convert.ToDouble(DbReader["mes_realpeak"].ToString());
                        }
                        if (DbReader["mes_recordtime"].ToString() != string.Empty)
                        {
                            _tmpAcceleroDynamicMeasurement.RecordTime = Convert.ToInt32(DbReader["mes_recordtime"].ToString());
                        }
                        if (DbReader["mes_speed"].ToString() != string.Empty)
                        {
                            _tmpAcceleroDynamicMeasurement.Speed = Convert.ToDouble(DbReader["mes_speed"].ToString());
                        }
                    }
                    // Adds one entry per row when LoadOperator is set, keeping
                    // RetrievedOperatorIDs aligned by index with the result list.
                    if (LoadOperator)
                    {
                        RetrievedOperatorIDs.Add(Convert.ToInt32(DbReader["mes_op_id"].ToString()));
                    }

                    // Logs each parsed row at Verbose level using the measurement's own ToString.
                    Log.Instance.LogMsg("ultrasound extended measurement data read from DB - " + _Database.DbType.ToString() + " Info - " + _tmpAcceleroDynamicMeasurement.ToString(), Log.Level.Verbose);

                    _acceleroDynamicMeasurements.Add(_tmpAcceleroDynamicMeasurement);
                }
                DbReader.Close();

                // The lookups run only after the reader closes, one call per measurement and flag.
                // With all three flags, N measurements cost up to 3N extra calls.
                if (LoadSensor || LoadOperator || LoadWaveFile)
                {
                    for (int i = 0; i < _acceleroDynamicMeasurements.Count; i++)
                    {
                        if (LoadOperator)
                        {
                            _acceleroDynamicMeasurements[i].Operator = _operatorBusinessLogic.RetrieveOperator(Convert.ToInt32(RetrievedOperatorIDs[i]));
                        }
                        if (LoadSensor)
                        {
                            _acceleroDynamicMeasurements[i].Sensor = _sensorBusinessLogic.RetrieveSensor(RetrievedSoftIDs[i]);
                        }
                        if (LoadWaveFile)
                        {
                            // LoadWaveFileData is passed through to GetWaveFile for each
                            // measurement.
                            _acceleroDynamicMeasurements[i].AttachedWaveFile = GetWaveFile(Convert.ToInt32(_acceleroDynamicMeasurements[i].MeasurementID), Convert.ToInt32(_acceleroDynamicMeasurements[i].CategoryID), LoadWaveFileData);
                        }
                    }
                }

                return _acceleroDynamicMeasurements;
            }
            catch (Exception ex)
            {
                // Wraps any failure with its message plus a class name and a method description.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "GetUltrasoundExtendedMeasurements(int CategoryID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile, bool LoadWaveFileData, string FilterCondition)");
            }
            finally
            {
                if (DbReader != null) { DbReader.Close(); }
            }
        }

        /// <summary>
        /// Convenience overload that loads the sensor, operator, wave file and wave file data, with
        /// an empty filter so rows come back ordered by mes_datetime.
        /// </summary>
        public List<AcceleroDynamicMeasurement> GetAcceleroDynamicMeasurements(int CategoryID)
        {
            try
            {
                return GetAcceleroDynamicMeasurements(CategoryID, true, true, true, true, string.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
