/*
 * Inserts, updates and reads extended ultrasound measurements in tbl_tran_measur_ultraextended,
 * changing column lists and value formats depending on whether the current database is SQLite or
 * another type such as MySQL. The save and update paths fill a list of ready-made SQL fragments in
 * the exact order of the placeholders in a template, then splice them in with string.Format. The
 * read paths map each row back into an ExtendedMeasurement and skip empty columns. Sensor,
 * operator and wave file data are fetched only after the reader is closed, through business logic
 * objects and the wave file methods of this partial class. Every method overwrites the shared
 * instance field _sSQL before using it, so one instance must not run two of these calls at the
 * same time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using RentaZo.Database;
using RentaZo.Base_Classes;

namespace RentaZo.Measurement
{
    /// <summary>
    /// Class that provides methods to access measurement related information in the database
    /// </summary>
    public partial class MeasurementDataAccess :DataAccess
    {
        #region "Private Methods"
        #region "Ultrasound Data Methods"
        /// <summary>
        /// Escape a text value for use inside a quoted literal of the current database
        /// </summary>
        private string EscapeTextLiteral(string Value)
        {
            // MySQL uses the connector's own escaping routine. Every other database type falls
            // back to doubling single quotes, the standard SQL way to write a quote inside a
            // literal, so O'Neil becomes O''Neil.
            if (_Database.DbType == DAShared.DbTypes.MySQL)
            {
                // MySqlHelper.EscapeString is the MySQL-specific routine, which also handles
                // backslashes because MySQL treats them as escape characters inside literals.
                return MySqlHelper.EscapeString(Value);
            }
            return Value.Replace("'", "''");
        }

        /// <summary>
        /// Save ultrasound extended measurement data into the database
        /// </summary>
        /// <param name="CurrentMeasurement">ultrasound measurement information should be provided</param>
        /// <returns>newly generated measurement id will be returned</returns>
        private int? SaveUltrasoundExtendedMeasurement(ExtendedMeasurement CurrentMeasurement)
        {
            // Values holds SQL fragments that are already formatted. Its order must match
            // placeholders {0} to {17} of the chosen template, so adding, removing or moving one
            // Add shifts every later column.
            List<string> Values = new List<string>();

            // Both templates have 18 placeholders but not the same columns. SQLite inserts mes_id
            // as supplied by the caller and has no mes_op_id column. Other databases let the
            // database generate mes_id and put mes_op_id between mes_avgrpm and mes_realpeak.
            if (_Database.DbType ==  DAShared.DbTypes.SQLite)
            {
                // Only mes_softid and mes_datetime are wrapped in quotes in the template. The two
                // LC dates get their quotes in code instead, so they can be the bare keyword null.
                this._sSQL = @"insert into tbl_tran_measur_ultraextended (mes_id, node_id, mes_flag, mes_softid, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime,
                                mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_realpeak, mes_recordtime)
                                values ({0},{1},{2},'{3}',{4},{5},{6},{7},{8},{9},'{10}',{11},{12},{13},{14},{15},{16},{17});";
            }
            else
            {
                this._sSQL = @"insert into tbl_tran_measur_ultraextended (node_id, mes_flag, mes_softid, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime,
                                mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_op_id, mes_realpeak, mes_recordtime)
                                values ({0},{1},'{2}',{3},{4},{5},{6},{7},{8},'{9}',{10},{11},{12},{13},{14},{15},{16},{17});";
            }

            // On SQLite the row id comes from the object, so the caller must set MeasurementID
            // before saving on that path.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                Values.Add(CurrentMeasurement.MeasurementID.ToString());
            }

            Values.Add(CurrentMeasurement.CategoryID.ToString());
            // Convert.ToInt32 on a bool gives 1 or 0, and that number is stored in mes_flag.
            Values.Add(Convert.ToInt32(CurrentMeasurement.IsManuallyEntered).ToString());
            // SoftID is escaped because it sits inside quotes. A null SoftID adds a null entry,
            // which string.Format writes as nothing, so the column gets ''. Sensor itself must not
            // be null here.
            Values.Add(CurrentMeasurement.Sensor.SoftID == null ? null : EscapeTextLiteral(CurrentMeasurement.Sensor.SoftID));
            // A missing value becomes the bare keyword null so the column is stored as SQL NULL. A
            // quoted 'null' would instead be stored as text.
            if (CurrentMeasurement.MeasuredPrimeValue == null)
            {
                Values.Add("null");
            }
            else
            {
                // Doubles are formatted with BLShared.DefaultCulture rather than the thread's
                // culture, so the decimal separator written into the SQL does not follow the
                // user's regional settings.
                Values.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.MeasuredPeakValue == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.MeasuredPeakValue.Value.ToString(BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.Sensitivity == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.LPFilterFrequency == null)
            {
                Values.Add("null");
            }
            else
            {
                // Integer values use plain ToString, which writes digits with no group separators;
                // for example 40000 becomes 40000.
                Values.Add(CurrentMeasurement.LPFilterFrequency.ToString());
            }
            if (CurrentMeasurement.ResonantFrequency == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.ResonantFrequency.ToString());
            }
            if (CurrentMeasurement.MixerFrequency == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.MixerFrequency.ToString());
            }
            // The measured time is always written, in year-month-day and 24-hour form inside the
            // quotes that the template provides.
            Values.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            if (CurrentMeasurement.SensorSerial == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.SensorSerial.ToString());
            }
            if (CurrentMeasurement.InstrumentSerial == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.InstrumentSerial.ToString());
            }
            // DateTime.MinValue stands for "no date" because these properties cannot be null. It
            // is stored as NULL, and an empty column is not read back into the property.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
            {
                Values.Add("null");
            }
            else
            {
                // The quotes are added here, not in the template, so that the null branch above
                // can stay unquoted.
                Values.Add("'"+CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss")+"'");
            }

            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss")+"'");
            }

            if (CurrentMeasurement.AverageRPM == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.AverageRPM.ToString());
            }

            // Only non-SQLite templates have a mes_op_id slot. On that path Operator must not be
            // null.
            if (_Database.DbType != DAShared.DbTypes.SQLite)
            {
                Values.Add(CurrentMeasurement.Operator.OperatorID.ToString());
            }

            if (CurrentMeasurement.RealPeakValue == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.RealPeakValue.Value.ToString(BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.RecordTime == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.RecordTime.ToString());
            }

            // The list must have at least as many entries as the highest placeholder needs, or
            // string.Format throws FormatException. Any extra entries are ignored without error.
            this._sSQL = string.Format(this._sSQL, Values.ToArray());

            // Appends the text the database object supplies for fetching the last inserted id. The
            // same batch then returns a row whose first column is read below as the new id.
            this._sSQL += this._Database.LastInsertID("");

            IDataReader dr = null;

            int? iReturnVal = null;

            try
            {
                dr = AttachAndExecuteReader(this._sSQL);

                // If no row comes back, iReturnVal stays null, no wave file is saved, and the
                // caller gets null.
                if (dr.Read())
                {
                    iReturnVal = Convert.ToInt32(dr[0].ToString());
                }

                // The reader is closed before SaveWaveFile runs its own command on the connection.
                // The finally block closes it again to cover the error path.
                dr.Close();

                if (iReturnVal != null)
                {
                    if (CurrentMeasurement.AttachedWaveFile != null)
                    {
                        // The wave file is linked to the new row by copying the category and the
                        // id just returned.
                        CurrentMeasurement.AttachedWaveFile.CategoryID = CurrentMeasurement.CategoryID;
                        CurrentMeasurement.AttachedWaveFile.MeasurementID = iReturnVal;

                        this.SaveWaveFile(CurrentMeasurement.AttachedWaveFile);
                    }
                }

                return iReturnVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Update ultrasound extended measurement data in the database
        /// </summary>
        /// <param name="CurrentMeasurement">ultrasound measurement information should be provided</param>
        /// <returns>true if the measurement was updated</returns>
        private bool UpdateUltrasoundExtendedMeasurement(ExtendedMeasurement CurrentMeasurement)
        {
            // The update uses the same positional scheme as the insert, with mes_id as the last
            // value so that it fills the where clause.
            List<string> Values = new List<string>();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Neither template touches node_id, mes_flag or mes_softid, so the category, the
                // manual flag and the sensor keep their inserted values. The SQLite template has
                // 15 placeholders and the other has 16 because it also sets mes_op_id.
                this._sSQL = @"update tbl_tran_measur_ultraextended set mes_rms={0}, mes_peak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, mes_datetime='{6}', 
                                            mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_avgrpm={11}, mes_realpeak={12}, 
                                            mes_recordtime={13} where mes_id={14};";
            }
            else
            {
                this._sSQL = @"update tbl_tran_measur_ultraextended set mes_rms={0}, mes_peak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, mes_datetime='{6}', 
                                            mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_avgrpm={11}, mes_op_id={12}, mes_realpeak={13}, 
                                            mes_recordtime={14} where mes_id={15};";
            }

            bool bReturnVal;

            if (CurrentMeasurement.MeasuredPrimeValue == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.MeasuredPeakValue == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.MeasuredPeakValue.Value.ToString(BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.Sensitivity == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.LPFilterFrequency == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.LPFilterFrequency.ToString());
            }
            if (CurrentMeasurement.ResonantFrequency == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.ResonantFrequency.ToString());
            }
            if (CurrentMeasurement.MixerFrequency == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.MixerFrequency.ToString());
            }
            Values.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            if (CurrentMeasurement.SensorSerial == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.SensorSerial.ToString());
            }
            if (CurrentMeasurement.InstrumentSerial == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.InstrumentSerial.ToString());
            }
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }

            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }

            if (CurrentMeasurement.AverageRPM == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.AverageRPM.ToString());
            }

            // This entry is added only when the template has a mes_op_id slot. The values after it
            // shift by one position between the two database types.
            if (_Database.DbType != DAShared.DbTypes.SQLite)
            {
                Values.Add(CurrentMeasurement.Operator.OperatorID.ToString());
            }
            if (CurrentMeasurement.RealPeakValue == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.RealPeakValue.Value.ToString(BLShared.DefaultCulture));
            }
            if (CurrentMeasurement.RecordTime == null)
            {
                Values.Add("null");
            }
            else
            {
                Values.Add(CurrentMeasurement.RecordTime.ToString());
            }

            // This must be the last Add because the where-clause placeholder is the highest index
            // in both templates.
            Values.Add(CurrentMeasurement.MeasurementID.ToString());

            this._sSQL = string.Format(this._sSQL, Values.ToArray());

            try
            {
                // No row count is checked. A true result means only that no exception was thrown,
                // not that some row matched mes_id.
                AttachAndExecuteSQL(this._sSQL);

                // AttachedWaveFile is passed on as it is, null included. Convert.ToInt32 turns a
                // null category or id into 0. The category comes first here, unlike in the
                // GetWaveFile calls, which take the measurement id first.
                this.UpdateWaveFile(Convert.ToInt32(CurrentMeasurement.CategoryID), Convert.ToInt32(CurrentMeasurement.MeasurementID), CurrentMeasurement.AttachedWaveFile);

                bReturnVal = true;

                return bReturnVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region "Get Ultrasound Data "

        /// <summary>
        /// Get extended ultrasound measurement information from the database
        /// </summary>
        /// <param name="MeasurementID">measurement id of measurement that need to be retrieved</param>
        /// <param name="LoadSensor">if sensor information need to be loaded along with the measurement</param>
        /// <param name="LoadOperator">if operator information need to be loaded along with the measurement</param>
        /// <param name="LoadWaveFile">if wave file need to be loaded along with the measurement</param>
        /// <returns>requested extended ultrasound measurement information along with other information if requested</returns>
        public ExtendedMeasurement GetUltrasoundExtendedMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile)
        {
            // Both business logic objects are created up front but used only after the reader is
            // closed.
            Sensor.SensorBusinessLogic BLSensor = new Sensor.SensorBusinessLogic();
            Operator.OperatorBusinessLogic BLOperator = new Operator.OperatorBusinessLogic();
            IDataReader dr = null;
            ExtendedMeasurement oReturnValue = null;
            string sSoftID = string.Empty;
            int? iOperatorID = null;

            // mes_softid and mes_op_id are appended only when requested. The reads below use the
            // same flags, because reading a column that was not selected would fail.
            this._sSQL = @"select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime,
                                mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_realpeak, mes_recordtime ";
            if (LoadSensor == true)
            {
                this._sSQL += ", mes_softid";
            }

            if (LoadOperator == true)
            {
                this._sSQL += ", mes_op_id";
            }

            this._sSQL += " from tbl_tran_measur_ultraextended where mes_id={0};";

            // MeasurementID is an int, so the where clause gets plain digits.
            this._sSQL = string.Format(this._sSQL, MeasurementID);

            try
            {
                dr = this.ExecuteReader(this._sSQL);

                // Only the first row is read. If there is no row, null is returned and no sensor,
                // operator or wave file lookup runs.
                if (dr.Read())
                {
                    oReturnValue = new ExtendedMeasurement();
                    oReturnValue.MeasurementID = Convert.ToInt32(dr["mes_id"].ToString());
                    oReturnValue.CategoryID = Convert.ToInt32(dr["node_id"].ToString());
                    // On SQLite the text of mes_flag is parsed by Convert.ToBoolean(string), which
                    // accepts True or False in any case but not 1. Elsewhere the text is first
                    // converted to an int, and any nonzero value means true.
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                    {
                        oReturnValue.IsManuallyEntered = Convert.ToBoolean(dr["mes_flag"].ToString());
                    }
                    else
                    {
                        oReturnValue.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(dr["mes_flag"].ToString()));
                    }
                    if (LoadSensor == true)
                    {
                        sSoftID = dr["mes_softid"].ToString();
                    }

                    // A NULL column reads as an empty string through ToString, so this check means
                    // "column is NULL" and leaves the property unset.
                    if (dr["mes_rms"].ToString() != string.Empty)
                    {
                        oReturnValue.MeasuredPrimeValue = Convert.ToDouble(dr["mes_rms"].ToString());
                    }

                    if (dr["mes_peak"].ToString() != string.Empty)
                    {
                        oReturnValue.MeasuredPeakValue = Convert.ToDouble(dr["mes_peak"].ToString());
                    }

                    if (dr["mes_sensivity"].ToString() != string.Empty)
                    {
                        oReturnValue.Sensitivity = Convert.ToDouble(dr["mes_sensivity"].ToString());
                    }

                    if (dr["mes_filter"].ToString() != string.Empty)
                    {
                        oReturnValue.LPFilterFrequency = Convert.ToInt32(dr["mes_filter"].ToString());
                    }

                    if (dr["mes_resonant"].ToString() != string.Empty)
                    {
                        oReturnValue.ResonantFrequency = Convert.ToInt32(dr["mes_resonant"].ToString());
                    }

                    if (dr["mes_mixer"].ToString() != string.Empty)
                    {
                        oReturnValue.MixerFrequency = Convert.ToInt32(dr["mes_mixer"].ToString());
                    }

                    // mes_datetime is read without the empty-string check, so a NULL there makes
                    // Convert.ToDateTime throw FormatException.
                    oReturnValue.MeasuredDateTime = Convert.ToDateTime(dr["mes_datetime"].ToString());

                    if (dr["mes_senserial"].ToString() != string.Empty)
                    {
                        oReturnValue.SensorSerial = Convert.ToInt32(dr["mes_senserial"].ToString());
                    }

                    if (dr["mes_instserial"].ToString() != string.Empty)
                    {
                        oReturnValue.InstrumentSerial = Convert.ToInt32(dr["mes_instserial"].ToString());
                    }

                    // The save methods write NULL only for DateTime.MinValue. This read and those
                    // writes agree when a new ExtendedMeasurement starts out with that value.
                    if (dr["mes_senlcdate"].ToString() != string.Empty)
                    {
                        oReturnValue.SensorLCDateTime = Convert.ToDateTime(dr["mes_senlcdate"].ToString());
                    }

                    if (dr["mes_inslcdate"].ToString() != string.Empty)
                    {
                        oReturnValue.InstrumentLCDateTime = Convert.ToDateTime(dr["mes_inslcdate"].ToString());
                    }

                    if (dr["mes_avgrpm"].ToString() != string.Empty)
                    {
                        oReturnValue.AverageRPM = Convert.ToInt32(dr["mes_avgrpm"].ToString());
                    }

                    if (dr["mes_realpeak"].ToString() != string.Empty)
                    {
                        oReturnValue.RealPeakValue = Convert.ToDouble(dr["mes_realpeak"].ToString());
                    }

                    if (dr["mes_recordtime"].ToString() != string.Empty)
                    {
                        oReturnValue.RecordTime = Convert.ToInt32(dr["mes_recordtime"].ToString());
                    }

                    if (LoadOperator == true)
                    {
                        // There is no empty check here, so when LoadOperator is true a NULL
                        // mes_op_id makes Convert.ToInt32 throw FormatException.
                        iOperatorID = Convert.ToInt32(dr["mes_op_id"].ToString());
                    }
                }

                // The reader is closed before the follow-up lookups, which may query the database
                // themselves.
                dr.Close();

                if (oReturnValue != null)
                {
                    if (LoadOperator == true)
                    {
                        oReturnValue.Operator = BLOperator.RetrieveOperator(Convert.ToInt32(iOperatorID));
                    }

                    if (LoadSensor == true)
                    {
                        // The sensor is looked up by the text of mes_softid. A NULL column passes
                        // an empty string.
                        oReturnValue.Sensor = BLSensor.RetrieveSensor(sSoftID);
                    }

                    if (LoadWaveFile == true)
                    {
                        // This two-argument GetWaveFile takes the measurement id first, then the
                        // category. The list method uses a three-argument form that also passes
                        // LoadWaveFileData.
                        oReturnValue.AttachedWaveFile = GetWaveFile(Convert.ToInt32(oReturnValue.MeasurementID), Convert.ToInt32(oReturnValue.CategoryID));
                    }
                }

                return oReturnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Get extended ultrasound measurement information from the database
        /// </summary>
        /// <param name="MeasurementID">measurement id of measurement that need to be retrieved</param>
        /// <returns>requested extended ultrasound measurement information</returns>
        public ExtendedMeasurement GetUltrasoundExtendedMeasurement(int MeasurementID)
        {
            try
            {
                // Convenience overload that loads the sensor, the operator and the wave file along
                // with the row.
                return GetUltrasoundExtendedMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get all extended ultrasound measurement information for a point
        /// </summary>
        /// <param name="CategoryID">category of the point for which the measurement needs to be retrieved</param>
        /// <param name="LoadSensor">if sensor information need to be loaded along with the measurement</param>
        /// <param name="LoadOperator">if operator information need to be loaded along with the measurement</param>
        /// <param name="LoadWaveFile">if wave file need to be loaded along with the measurement</param>
        /// <param name="LoadWaveFileData">if wave file data also need to be loaded</param>
        /// <param name="FilterCondition">sql condition to filter or sort measurement</param>
        /// <returns>list of measurement for the point specified</returns>
        public List<ExtendedMeasurement> GetUltrasoundExtendedMeasurements(int CategoryID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile, bool LoadWaveFileData, string FilterCondition)
        {
            Sensor.SensorBusinessLogic BLSensor = new Sensor.SensorBusinessLogic();
            Operator.OperatorBusinessLogic BLOperator = new Operator.OperatorBusinessLogic();
            IDataReader dr = null;
            ExtendedMeasurement oTempValue;
            List<ExtendedMeasurement> oReturnValue = new List<ExtendedMeasurement>();
            List<string> oLstSoftID = new List<string>();
            // oLstSoftID and iLstOperatorID are filled once per row in reader order, so index i
            // matches oReturnValue[i] in the lookup loop below.
            List<int?> iLstOperatorID = new List<int?>();

            // On SQLite with a known SQLiteVersion below 7, mes_realpeak and mes_recordtime are
            // left out of the select. A null PcInformationFromDeviceDB or a null version takes the
            // full column list.
            if (_Database.DbType == DAShared.DbTypes.SQLite && BLShared.PcInformationFromDeviceDB != null && (BLShared.PcInformationFromDeviceDB.SQLiteVersion < 7 && BLShared.PcInformationFromDeviceDB.SQLiteVersion != null))
            {
                this._sSQL = @"select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime,
                                mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm ";
            }
            else
            {
                this._sSQL = @"select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime,
                                mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_realpeak, mes_recordtime ";
            }

            try
            {
                if (LoadSensor == true)
                {
                    this._sSQL += ", mes_softid";
                }

                if (LoadOperator == true)
                {
                    this._sSQL += ", mes_op_id";
                }

                // FilterCondition is appended as it is after the node_id test, so it must read
                // correctly at that point, for example starting with and or order by. An empty
                // string sorts by mes_datetime. A null filter also passes this test, concatenates
                // as nothing, and gives no ordering.
                if (FilterCondition != string.Empty)
                {
                    this._sSQL += " from tbl_tran_measur_ultraextended where node_id={0} " + FilterCondition + ";";
                }
                else
                {
                    this._sSQL += " from tbl_tran_measur_ultraextended where node_id={0} order by mes_datetime;";
                }

                // Formatting runs over the whole text, including FilterCondition, so any brace in
                // the filter is treated as a placeholder and must be doubled to appear literally.
                this._sSQL = string.Format(this._sSQL, CategoryID);

                dr = this.ExecuteReader(this._sSQL);
                while (dr.Read())
                {
                    oTempValue = new ExtendedMeasurement();
                    oTempValue.MeasurementID = Convert.ToInt32(dr["mes_id"].ToString());
                    oTempValue.CategoryID = Convert.ToInt32(dr["node_id"].ToString());
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                    {
                        oTempValue.IsManuallyEntered = Convert.ToBoolean(dr["mes_flag"].ToString());
                    }
                    else
                    {
                        oTempValue.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(dr["mes_flag"].ToString()));
                    }
                    if (LoadSensor == true)
                    {
                        // The soft id is collected instead of looked up now, because
                        // RetrieveSensor runs only after the reader is closed.
                        oLstSoftID.Add(dr["mes_softid"].ToString());
                    }

                    if (dr["mes_rms"].ToString() != string.Empty)
                    {
                        oTempValue.MeasuredPrimeValue = Convert.ToDouble(dr["mes_rms"].ToString());
                    }

                    if (dr["mes_peak"].ToString() != string.Empty)
                    {
                        oTempValue.MeasuredPeakValue = Convert.ToDouble(dr["mes_peak"].ToString());
                    }

                    if (dr["mes_sensivity"].ToString() != string.Empty)
                    {
                        oTempValue.Sensitivity = Convert.ToDouble(dr["mes_sensivity"].ToString());
                    }

                    if (dr["mes_filter"].ToString() != string.Empty)
                    {
                        oTempValue.LPFilterFrequency = Convert.ToInt32(dr["mes_filter"].ToString());
                    }

                    if (dr["mes_resonant"].ToString() != string.Empty)
                    {
                        oTempValue.ResonantFrequency = Convert.ToInt32(dr["mes_resonant"].ToString());
                    }

                    if (dr["mes_mixer"].ToString() != string.Empty)
                    {
                        oTempValue.MixerFrequency = Convert.ToInt32(dr["mes_mixer"].ToString());
                    }

                    oTempValue.MeasuredDateTime = Convert.ToDateTime(dr["mes_datetime"].ToString());

                    if (dr["mes_senserial"].ToString() != string.Empty)
                    {
                        oTempValue.SensorSerial = Convert.ToInt32(dr["mes_senserial"].ToString());
                    }

                    if (dr["mes_instserial"].ToString() != string.Empty)
                    {
                        oTempValue.InstrumentSerial = Convert.ToInt32(dr["mes_instserial"].ToString());
                    }

                    if (dr["mes_senlcdate"].ToString() != string.Empty)
                    {
                        oTempValue.SensorLCDateTime = Convert.ToDateTime(dr["mes_senlcdate"].ToString());
                    }

                    if (dr["mes_inslcdate"].ToString() != string.Empty)
                    {
                        oTempValue.InstrumentLCDateTime = Convert.ToDateTime(dr["mes_inslcdate"].ToString());
                    }

                    if (dr["mes_avgrpm"].ToString() != string.Empty)
                    {
                        oTempValue.AverageRPM = Convert.ToInt32(dr["mes_avgrpm"].ToString());
                    }

                    // The two newer columns are read only for MySQL, or for SQLite when the device
                    // info is null or its version is 7 or more. For any other database type, or
                    // SQLite with a null version, they are selected but not read, and
                    // RealPeakValue and RecordTime stay unset.
                    if (_Database.DbType == DAShared.DbTypes.MySQL || (_Database.DbType == DAShared.DbTypes.SQLite && (BLShared.PcInformationFromDeviceDB == null || BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 7)))
                    {
                        if (dr["mes_realpeak"].ToString() != string.Empty)
                        {
                            oTempValue.RealPeakValue = Convert.ToDouble(dr["mes_realpeak"].ToString());
                        }

                        if (dr["mes_recordtime"].ToString() != string.Empty)
                        {
                            oTempValue.RecordTime = Convert.ToInt32(dr["mes_recordtime"].ToString());
                        }
                    }
                    if (LoadOperator == true)
                    {
                        // When LoadOperator is true, a NULL mes_op_id throws FormatException here
                        // and ends the whole list read.
                        iLstOperatorID.Add(Convert.ToInt32(dr["mes_op_id"].ToString()));
                    }


                    // Each mapped row is logged at Verbose level through
                    // ExtendedMeasurement.ToString before it is added.
                    Log.Instance.LogMsg("ultrasound extended measurement data read from DB - " + _Database.DbType.ToString() + " Info - " + oTempValue.ToString(), Log.Level.Verbose);

                    oReturnValue.Add(oTempValue);
                }

                // The reader is closed before the per-row lookups, which run their own queries.
                dr.Close();

                // When no related data is requested, the loop is skipped entirely.
                if (LoadSensor == true || LoadOperator == true || LoadWaveFile == true)
                {
                    for (int i = 0; i < oReturnValue.Count; i++)
                    {
                        if (LoadOperator == true)
                        {
                            oReturnValue[i].Operator = BLOperator.RetrieveOperator(Convert.ToInt32(iLstOperatorID[i]));
                        }

                        if (LoadSensor == true)
                        {
                            oReturnValue[i].Sensor = BLSensor.RetrieveSensor(oLstSoftID[i]);
                        }

                        if (LoadWaveFile == true)
                        {
                            // LoadWaveFileData is passed through, so wave files can be attached
                            // without their data when it is false.
                            oReturnValue[i].AttachedWaveFile = GetWaveFile(Convert.ToInt32(oReturnValue[i].MeasurementID), Convert.ToInt32(oReturnValue[i].CategoryID), LoadWaveFileData);
                        }
                    }
                }
                return oReturnValue;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as GARRALIAException with the message, the class name
                // and this method's signature. Only the message text of the original exception is
                // carried over.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "GetUltrasoundExtendedMeasurements(int CategoryID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile, bool LoadWaveFileData, string FilterCondition)");
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Get all extended ultrasound measurement information for a point
        /// </summary>
        /// <param name="CategoryID">category of the point for which the measurement needs to be retrieved</param>
        /// <returns>list of measurement for the point specified</returns>
        public List<ExtendedMeasurement> GetUltrasoundExtendedMeasurements(int CategoryID)
        {
            try
            {
                // Loads everything, wave file data included, with an empty filter so the rows come
                // back ordered by mes_datetime.
                return GetUltrasoundExtendedMeasurements(CategoryID, true, true, true, true, string.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #endregion
    }
}
