/*
 * Reads the basic measurement rows of one category node from four tables (accelero, RPM, mass flow
 * and temperature) and turns each row into a typed measurement object. Each detailed method builds
 * a SELECT in the shared _sSQL field, adding the soft-ID and operator columns only when those
 * objects are requested. It then walks an IDataReader to fill properties, keeping soft IDs and
 * operator IDs in lists that line up with the result list. After the reader is closed, a second
 * pass uses those lists by index to set Sensor, Operator and alarm level. The one-argument
 * overloads call the detailed methods with every option on and no filter.
 */
using System;
using System.Collections.Generic;

using System.Data;

using RentaZo.Database;
using RentaZo.Sensor;
using RentaZo.Operator;
using RentaZo.Base_Classes;


namespace RentaZo.Measurement
{
    /// <summary>
    /// Contains functions exclusively dealing with the respective measurement data be it beacon or normal measurement
    /// </summary>
    public partial class MeasurementDataAccess : DataAccess
    {
        #region Get
 

        /// <summary>
        /// Retrieve the stipulated accelerobasic measurement data with details
        /// </summary>
        public List<AcceleroStaticMeasurement> GetAcceleroStaticMeasurements(Int32 CategoryID, Boolean LoadSensor, Boolean LoadOperator, Boolean LoadAlarmLevel, String FilterCondition)
        {
            // Both business-logic objects are created even when LoadSensor and LoadOperator are
            // false; only the second pass after the reader closes uses them.
            SensorBusinessLogic BL_Sens = new SensorBusinessLogic();
            OperatorBusinessLogic BL_Oper = new OperatorBusinessLogic();

            // Declared outside the try so the finally block can see it and close it whichever step
            // fails.
            IDataReader IE_AcceleroStaticMeasurement = null;
            AcceleroStaticMeasurement AcceleroStaticMeasurement;
            List<AcceleroStaticMeasurement> lstAcceleroStaticMeasurement = new List<AcceleroStaticMeasurement>();

            // lstSoftID and lstOperator each get exactly one entry per row, and only while their
            // flag is set, so entry i belongs to lstAcceleroStaticMeasurement[i]; the lookup loop
            // depends on this alignment.
            List<String> lstSoftID = new List<String>();
            List<Nullable<Int32>> lstOperator = new List<Nullable<Int32>>();

            // 03/10/2015 SQlite3 6.0.12 - even though SQlite version 6.0.12 and below support alter table add column, 
            // mes_peak remains as the column name
            if (_Database.DbType == DAShared.DbTypes.SQLite && BLShared.PcInformationFromDeviceDB != null &&
                BLShared.PcInformationFromDeviceDB.SQLiteVersion < 7)
                _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, " +
                                "mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate";
            else
                _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_realpeak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, " +
                                "mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_speed, mes_recordtime, mes_samplerate";

            // Optional columns are appended after the fixed list. The reading loop asks for
            // mes_softid and mes_op_id under the same flags, so any flag that adds a column here
            // must also gate its read below.
            if (LoadSensor)
                _sSQL = _sSQL + ", mes_softid";

            if (LoadOperator)
                _sSQL = _sSQL + ", mes_op_id";

            // A non-empty FilterCondition goes right after the node_id test and replaces the
            // default ordering, so it must start with a connector such as "and" or "order by" and
            // supply its own ordering. A null filter also takes this branch; it concatenates as
            // nothing, which gives a query with no order by.
            if (FilterCondition != String.Empty) //check and append user filter
                _sSQL = _sSQL + " from tbl_tran_measur_accelerobasic where node_id={0} " + FilterCondition + ";";
            else
                _sSQL = _sSQL + " from tbl_tran_measur_accelerobasic where node_id={0} order by mes_datetime;";
            // FilterCondition is already inside the format string, so any {0} in it is also
            // replaced by CategoryID, and an unmatched brace makes String.Format throw. Example:
            // CategoryID 12 with an empty filter gives "... from tbl_tran_measur_accelerobasic
            // where node_id=12 order by mes_datetime;".
            _sSQL = String.Format(_sSQL, CategoryID);

            try
            {
                // ExecuteReader is called on this instance and its result is stored in the outer
                // variable before any row is read, so the finally block can close it if reading or
                // a lookup throws.
                IE_AcceleroStaticMeasurement = this.ExecuteReader(_sSQL);
                while (IE_AcceleroStaticMeasurement.Read())
                {
                    AcceleroStaticMeasurement = new AcceleroStaticMeasurement();
                    // mes_id, node_id and mes_datetime are converted with no empty check, so an
                    // empty value makes Convert throw and ends the whole call. The other numeric
                    // and date columns are skipped when empty, and their properties keep their
                    // defaults.
                    AcceleroStaticMeasurement.MeasurementID = Convert.ToInt32(IE_AcceleroStaticMeasurement["mes_id"].ToString());
                    AcceleroStaticMeasurement.CategoryID = Convert.ToInt32(IE_AcceleroStaticMeasurement["node_id"].ToString());

                    // On SQLite, mes_flag comes back as text that Convert.ToBoolean parses
                    // directly, such as "True". Other database types go through an integer first:
                    // "1" becomes 1 and then true, and "0" becomes false.
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        AcceleroStaticMeasurement.IsManuallyEntered = Convert.ToBoolean(IE_AcceleroStaticMeasurement["mes_flag"].ToString());
                    else
                        AcceleroStaticMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(IE_AcceleroStaticMeasurement["mes_flag"].ToString()));

                    // Only the raw soft ID is kept here; the sensor object is looked up after the
                    // reader has closed.
                    if (LoadSensor)
                        lstSoftID.Add(IE_AcceleroStaticMeasurement["mes_softid"].ToString());

                    // Each value is read through ToString, and a DBNull gives an empty string, so
                    // a NULL column is treated like a missing value and skipped.
                    if (IE_AcceleroStaticMeasurement["mes_rms"].ToString() != String.Empty)
                        AcceleroStaticMeasurement.MeasuredPrimeValue = Convert.ToDouble(IE_AcceleroStaticMeasurement["mes_rms"].ToString());

                    if (IE_AcceleroStaticMeasurement["mes_sensivity"].ToString() != String.Empty)
                        AcceleroStaticMeasurement.Sensitivity = Convert.ToDouble(IE_AcceleroStaticMeasurement["mes_sensivity"].ToString());

                    if (IE_AcceleroStaticMeasurement["mes_filter"].ToString() != String.Empty)
                        AcceleroStaticMeasurement.LPFilterFrequency = Convert.ToInt32(IE_AcceleroStaticMeasurement["mes_filter"].ToString());

                    if (IE_AcceleroStaticMeasurement["mes_resonant"].ToString() != String.Empty)
                        AcceleroStaticMeasurement.ResonantFrequency = Convert.ToInt32(IE_AcceleroStaticMeasurement["mes_resonant"].ToString());

                    if (IE_AcceleroStaticMeasurement["mes_mixer"].ToString() != String.Empty)
                        AcceleroStaticMeasurement.MixerFrequency = Convert.ToInt32(IE_AcceleroStaticMeasurement["mes_mixer"].ToString());

                    // No empty guard on the timestamp, unlike the serial and date columns that
                    // follow.
                    AcceleroStaticMeasurement.MeasuredDateTime = Convert.ToDateTime(IE_AcceleroStaticMeasurement["mes_datetime"].ToString());
                    
                    if (IE_AcceleroStaticMeasurement["mes_senserial"].ToString() != String.Empty)
                        AcceleroStaticMeasurement.SensorSerial = Convert.ToInt32(IE_AcceleroStaticMeasurement["mes_senserial"].ToString());

                    if (IE_AcceleroStaticMeasurement["mes_instserial"].ToString() != String.Empty)
                        AcceleroStaticMeasurement.InstrumentSerial = Convert.ToInt32(IE_AcceleroStaticMeasurement["mes_instserial"].ToString());
                    
                    if (IE_AcceleroStaticMeasurement["mes_senlcdate"].ToString() != String.Empty)
                        AcceleroStaticMeasurement.SensorLCDateTime = Convert.ToDateTime(IE_AcceleroStaticMeasurement["mes_senlcdate"].ToString());

                    if (IE_AcceleroStaticMeasurement["mes_inslcdate"].ToString() != String.Empty)
                        AcceleroStaticMeasurement.InstrumentLCDateTime = Convert.ToDateTime(IE_AcceleroStaticMeasurement["mes_inslcdate"].ToString());

                    // This test must match the SELECT branch above. On SQLite older than version 7
                    // only mes_peak was selected, and asking the reader for mes_realpeak,
                    // mes_speed, mes_recordtime or mes_samplerate would fail because those columns
                    // are not in the result. When PcInformationFromDeviceDB is null, the newer
                    // column set is both selected and read.
                    if (_Database.DbType == DAShared.DbTypes.SQLite && BLShared.PcInformationFromDeviceDB != null && 
                        BLShared.PcInformationFromDeviceDB.SQLiteVersion < 7)
                    {
                        // 03/10/2015 SQlite3 6.0.12 - even though SQlite version 6.0.12 and below support alter table add column, 
                        // mes_peak remains as the column name
                        if (IE_AcceleroStaticMeasurement["mes_peak"].ToString() != String.Empty)
                            AcceleroStaticMeasurement.RealPeakValue = Convert.ToDouble(IE_AcceleroStaticMeasurement["mes_peak"].ToString());
                    }
                    else
                    {
                        // Both branches fill the same RealPeakValue property, so callers see one
                        // field whichever column name the table uses.
                        if (IE_AcceleroStaticMeasurement["mes_realpeak"].ToString() != String.Empty)
                            AcceleroStaticMeasurement.RealPeakValue = Convert.ToDouble(IE_AcceleroStaticMeasurement["mes_realpeak"].ToString());

                        if (IE_AcceleroStaticMeasurement["mes_speed"].ToString() != String.Empty)
                            AcceleroStaticMeasurement.Speed = Convert.ToDouble(IE_AcceleroStaticMeasurement["mes_speed"].ToString());

                        if (IE_AcceleroStaticMeasurement["mes_recordtime"].ToString() != String.Empty)
                            AcceleroStaticMeasurement.RecordTime = Convert.ToInt32(IE_AcceleroStaticMeasurement["mes_recordtime"].ToString());

                        if (IE_AcceleroStaticMeasurement["mes_samplerate"].ToString() != String.Empty)
                            AcceleroStaticMeasurement.Samplerate = Convert.ToInt32(IE_AcceleroStaticMeasurement["mes_samplerate"].ToString());
                    }

                    // mes_op_id is converted with no empty check, so an empty operator ID throws
                    // instead of being recorded as missing.
                    if (LoadOperator)
                        lstOperator.Add(Convert.ToInt32(IE_AcceleroStaticMeasurement["mes_op_id"].ToString()));

                    // One verbose log entry per row, built from the measurement's ToString after
                    // all columns of that row are applied.
                    Log.Instance.LogMsg("ultrasound basic measurement data read from DB - " + _Database.DbType.ToString() + " Info - " + AcceleroStaticMeasurement.ToString(), Log.Level.Verbose);
                    lstAcceleroStaticMeasurement.Add(AcceleroStaticMeasurement);
                }

                // The reader is closed before the lookups so they do not run while it is still
                // open; the finally block calls Close again.
                IE_AcceleroStaticMeasurement.Close();
                // Second pass, by index: lstOperator[i] and lstSoftID[i] hold the IDs of row i.
                // Each enabled lookup runs once per row, so N rows with all three flags on make up
                // to 3N calls.
                if ((LoadSensor) || (LoadOperator) || LoadAlarmLevel)
                    for (Int32 i = 0; i < lstAcceleroStaticMeasurement.Count; i++)
                    {
                        if (LoadOperator)
                            lstAcceleroStaticMeasurement[i].Operator = BL_Oper.RetrieveOperator(Convert.ToInt32(lstOperator[i]));

                        if (LoadSensor)
                            lstAcceleroStaticMeasurement[i].Sensor = BL_Sens.RetrieveSensor(lstSoftID[i]);

                        if (LoadAlarmLevel)
                            lstAcceleroStaticMeasurement[i].MeasurementAlarmLevel = GetAlarmLevel(lstAcceleroStaticMeasurement[i]);
                    }

                // When no row matches, this is an empty list rather than null, and the lookup loop
                // does nothing.
                return lstAcceleroStaticMeasurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The null check covers ExecuteReader throwing before a reader was assigned;
                // otherwise the reader is closed on both success and failure.
                if (IE_AcceleroStaticMeasurement != null)
                    IE_AcceleroStaticMeasurement.Close();
            }
        }

        /// <summary>
        /// Retrieve the stipulated rpm measurement data with details
        /// </summary>
        public List<RPMMeasurement> GetRPMMeasurements(Int32 CategoryID, Boolean LoadSensor, Boolean LoadOperator, Boolean LoadAlarmLevel, String FilterCondition)
        {
            // Same three stages as GetAcceleroStaticMeasurements: build the SELECT, read the rows,
            // then resolve related objects by index.
            SensorBusinessLogic BL_Sens = new SensorBusinessLogic();
            OperatorBusinessLogic BL_Oper = new OperatorBusinessLogic();

            IDataReader IE_RPMMeasurementData = null;
            RPMMeasurement RPMMeasurement;
            List<RPMMeasurement> lstRPMMeasurement = new List<RPMMeasurement>();

            List<String> lstSoftID = new List<String>();
            // Parallel to lstRPMMeasurement in the same way as in the accelero method; one entry
            // per row while LoadOperator is set.
            List<Nullable<Int32>> lstOperator = new List<Nullable<Int32>>();

            //03/10/2015 mes_flag data type resolved between SQLite and MYSQL

            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, " +
                            "mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate";

            // RPM rows use only the common column set, so unlike the accelero and temperature
            // queries there is no branch on database version.
            if (LoadSensor)
                _sSQL = _sSQL + ", mes_softid";

            if (LoadOperator)
                _sSQL = _sSQL + ", mes_op_id";

            // Same filter rule as the accelero query: a non-empty filter replaces "order by
            // mes_datetime" and must supply any ordering itself.
            if (FilterCondition != String.Empty) //check and append user filter
                _sSQL = _sSQL + " from tbl_tran_measur_rpmbasic where node_id={0} " + FilterCondition + ";";
            else
                _sSQL = _sSQL + " from tbl_tran_measur_rpmbasic where node_id={0} order by mes_datetime;";
            // Example: CategoryID 7 with an empty filter gives "... from tbl_tran_measur_rpmbasic
            // where node_id=7 order by mes_datetime;".
            _sSQL = String.Format(_sSQL, CategoryID);

            try
            {
                IE_RPMMeasurementData = this.ExecuteReader(_sSQL);
                while (IE_RPMMeasurementData.Read())
                {
                    RPMMeasurement = new RPMMeasurement();
                    RPMMeasurement.MeasurementID = Convert.ToInt32(IE_RPMMeasurementData["mes_id"].ToString());
                    RPMMeasurement.CategoryID = Convert.ToInt32(IE_RPMMeasurementData["node_id"].ToString());

                    // Same mes_flag handling: parsed as text on SQLite, and through an integer on
                    // other database types.
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        RPMMeasurement.IsManuallyEntered = Convert.ToBoolean(IE_RPMMeasurementData["mes_flag"].ToString());
                    else
                        RPMMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(IE_RPMMeasurementData["mes_flag"].ToString()));

                    if (LoadSensor)
                        lstSoftID.Add(IE_RPMMeasurementData["mes_softid"].ToString());

                    // mes_rms is the only value column read for RPM; it fills MeasuredPrimeValue
                    // and leaves it at its default when empty.
                    if (IE_RPMMeasurementData["mes_rms"].ToString() != String.Empty)
                        RPMMeasurement.MeasuredPrimeValue = Convert.ToDouble(IE_RPMMeasurementData["mes_rms"].ToString());

                    RPMMeasurement.MeasuredDateTime = Convert.ToDateTime(IE_RPMMeasurementData["mes_datetime"].ToString());
                    
                    if (IE_RPMMeasurementData["mes_senserial"].ToString() != String.Empty)
                        RPMMeasurement.SensorSerial = Convert.ToInt32(IE_RPMMeasurementData["mes_senserial"].ToString());

                    if (IE_RPMMeasurementData["mes_instserial"].ToString() != String.Empty)
                        RPMMeasurement.InstrumentSerial = Convert.ToInt32(IE_RPMMeasurementData["mes_instserial"].ToString());
                    
                    if (IE_RPMMeasurementData["mes_senlcdate"].ToString() != String.Empty)
                        RPMMeasurement.SensorLCDateTime = Convert.ToDateTime(IE_RPMMeasurementData["mes_senlcdate"].ToString());

                    if (IE_RPMMeasurementData["mes_inslcdate"].ToString() != String.Empty)
                        RPMMeasurement.InstrumentLCDateTime = Convert.ToDateTime(IE_RPMMeasurementData["mes_inslcdate"].ToString());

                    // Added under the same flag that selected mes_op_id, which keeps lstOperator
                    // aligned with lstRPMMeasurement.
                    if (LoadOperator)
                        lstOperator.Add(Convert.ToInt32(IE_RPMMeasurementData["mes_op_id"].ToString()));

                    Log.Instance.LogMsg("RPM measurement data read from DB - " + _Database.DbType.ToString() + " Info - " + RPMMeasurement.ToString(), Log.Level.Verbose);
                    lstRPMMeasurement.Add(RPMMeasurement);
                }

                // Closed before the lookup pass, which may issue its own calls per row.
                IE_RPMMeasurementData.Close();
                if ((LoadSensor) || (LoadOperator) || LoadAlarmLevel)
                    for (Int32 i = 0; i < lstRPMMeasurement.Count; i++)
                    {
                        // Operator, sensor and alarm level are set in that order for each item,
                        // exactly as in the accelero method.
                        if (LoadOperator)
                            lstRPMMeasurement[i].Operator = BL_Oper.RetrieveOperator(Convert.ToInt32(lstOperator[i]));

                        if (LoadSensor)
                            lstRPMMeasurement[i].Sensor = BL_Sens.RetrieveSensor(lstSoftID[i]);

                        if (LoadAlarmLevel)
                            lstRPMMeasurement[i].MeasurementAlarmLevel = GetAlarmLevel(lstRPMMeasurement[i]);
                    }

                return lstRPMMeasurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Covers exceptions thrown while reading rows or during the lookups.
                if (IE_RPMMeasurementData != null)
                    IE_RPMMeasurementData.Close();
            }
        }

        /// <summary>
        /// Retrieve the stipulated massflowbasic measurement data with details
        /// </summary>
        public List<MFLMeasurement> GetMFLMeasurements(Int32 CategoryID, Boolean LoadSensor, Boolean LoadOperator, Boolean LoadAlarmLevel, String FilterCondition)
        {
            // Same flow as the RPM method, on tbl_tran_measur_massflowbasic, with the same common
            // column set and no version branch.
            SensorBusinessLogic BL_Sens = new SensorBusinessLogic();
            OperatorBusinessLogic BL_Oper = new OperatorBusinessLogic();

            IDataReader IE_MFLMeasurementData = null;
            MFLMeasurement MFLMeasurement;
            List<MFLMeasurement> lstMFLMeasurement = new List<MFLMeasurement>();

            List<String> lstSoftID = new List<String>();
            List<Nullable<Int32>> lstOperator = new List<Nullable<Int32>>();
            
            //03/10/2015 mes_flag data type resolved between SQLite and MYSQL

            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, " +
                            "mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate";

            // mes_softid and mes_op_id are selected only when needed; their reads below are gated
            // by the same flags.
            if (LoadSensor)
                _sSQL = _sSQL + ", mes_softid";

            if (LoadOperator)
                _sSQL = _sSQL + ", mes_op_id";

            // A non-empty filter replaces the default ordering by mes_datetime.
            if (FilterCondition != String.Empty) //check and append user filter
                _sSQL = _sSQL + " from tbl_tran_measur_massflowbasic where node_id={0} " + FilterCondition + ";";
            else
                _sSQL = _sSQL + " from tbl_tran_measur_massflowbasic where node_id={0} order by mes_datetime;";
            // CategoryID fills {0}; the filter text has already been added, so its braces are also
            // seen by String.Format.
            _sSQL = String.Format(_sSQL, CategoryID);

            try
            {
                IE_MFLMeasurementData = this.ExecuteReader(_sSQL);
                while (IE_MFLMeasurementData.Read())
                {
                    MFLMeasurement = new MFLMeasurement();
                    MFLMeasurement.MeasurementID = Convert.ToInt32(IE_MFLMeasurementData["mes_id"].ToString());
                    MFLMeasurement.CategoryID = Convert.ToInt32(IE_MFLMeasurementData["node_id"].ToString());

                    // mes_flag handling matches the other methods.
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        MFLMeasurement.IsManuallyEntered = Convert.ToBoolean(IE_MFLMeasurementData["mes_flag"].ToString());
                    else
                        MFLMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(IE_MFLMeasurementData["mes_flag"].ToString()));

                    if (LoadSensor)
                        lstSoftID.Add(IE_MFLMeasurementData["mes_softid"].ToString());

                    // An empty mes_rms leaves MeasuredPrimeValue at its default instead of
                    // throwing.
                    if (IE_MFLMeasurementData["mes_rms"].ToString() != String.Empty)
                        MFLMeasurement.MeasuredPrimeValue = Convert.ToDouble(IE_MFLMeasurementData["mes_rms"].ToString());

                    MFLMeasurement.MeasuredDateTime = Convert.ToDateTime(IE_MFLMeasurementData["mes_datetime"].ToString());
                    
                    if (IE_MFLMeasurementData["mes_senserial"].ToString() != String.Empty)
                        MFLMeasurement.SensorSerial = Convert.ToInt32(IE_MFLMeasurementData["mes_senserial"].ToString());

                    if (IE_MFLMeasurementData["mes_instserial"].ToString() != String.Empty)
                        MFLMeasurement.InstrumentSerial = Convert.ToInt32(IE_MFLMeasurementData["mes_instserial"].ToString());
                    
                    if (IE_MFLMeasurementData["mes_senlcdate"].ToString() != String.Empty)
                        MFLMeasurement.SensorLCDateTime = Convert.ToDateTime(IE_MFLMeasurementData["mes_senlcdate"].ToString());

                    if (IE_MFLMeasurementData["mes_inslcdate"].ToString() != String.Empty)
                        MFLMeasurement.InstrumentLCDateTime = Convert.ToDateTime(IE_MFLMeasurementData["mes_inslcdate"].ToString());

                    if (LoadOperator)
                        lstOperator.Add(Convert.ToInt32(IE_MFLMeasurementData["mes_op_id"].ToString()));

                    Log.Instance.LogMsg("MFL measurement data read from DB - " + _Database.DbType.ToString() + " Info - " + MFLMeasurement.ToString(), Log.Level.Verbose);
                    lstMFLMeasurement.Add(MFLMeasurement);
                }

                // Closing here ends reading before the lookup pass begins.
                IE_MFLMeasurementData.Close();
                // Skipped entirely when all three flags are false, so such a call only reads the
                // table.
                if ((LoadSensor) || (LoadOperator) || LoadAlarmLevel)
                    for (Int32 i = 0; i < lstMFLMeasurement.Count; i++)
                    {
                        if (LoadOperator)
                            lstMFLMeasurement[i].Operator = BL_Oper.RetrieveOperator(Convert.ToInt32(lstOperator[i]));

                        if (LoadSensor)
                            lstMFLMeasurement[i].Sensor = BL_Sens.RetrieveSensor(lstSoftID[i]);

                        if (LoadAlarmLevel)
                            lstMFLMeasurement[i].MeasurementAlarmLevel = GetAlarmLevel(lstMFLMeasurement[i]);
                    }

                // Returns the rows in query order, with related objects set only for the flags
                // passed in.
                return lstMFLMeasurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (IE_MFLMeasurementData != null)
                    IE_MFLMeasurementData.Close();
            }
        }
        
        /// <summary>
        /// Retrieve the stipulated temperature measurement data with details
        /// </summary>
        public List<TemperatureMeasurement> GetTemperatureMeasurements(Int32 CategoryID, Boolean LoadSensor, Boolean LoadOperator, Boolean LoadAlarmLevel, String FilterCondition)
        {
            // Same flow as the other detailed methods, on tbl_tran_measur_tempbasic, with one
            // version-dependent column: mes_emissivity.
            SensorBusinessLogic BL_Sens = new SensorBusinessLogic();
            OperatorBusinessLogic BL_Oper = new OperatorBusinessLogic();

            IDataReader IE_TemperatureMeasurementData = null;
            TemperatureMeasurement TemperatureMeasurement;
            List<TemperatureMeasurement> lstTemperatureMeasurement = new List<TemperatureMeasurement>();

            List<String> lstSoftID = new List<String>();
            // One operator ID per row while LoadOperator is set, aligned with
            // lstTemperatureMeasurement.
            List<Nullable<Int32>> lstOperator = new List<Nullable<Int32>>();

            // 03/10/2015 SQlite3 6.0.12 - even though SQlite version 6.0.12 and below support alter table add column, 
            // mes_emissivity remains as non existing column name
            if (_Database.DbType == DAShared.DbTypes.SQLite && BLShared.PcInformationFromDeviceDB != null &&
                BLShared.PcInformationFromDeviceDB.SQLiteVersion < 7)
                _sSQL = "select mes_id, node_id, mes_flag, mes_rms, " +
                                "mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate";
            else
                _sSQL = "select mes_id, node_id, mes_flag, mes_rms, " +
                                "mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_emissivity";

            // Because mes_softid and mes_op_id are appended after the version-dependent list,
            // their position in the row differs between branches; they are read by name, so this
            // does not matter.
            if (LoadSensor)
                _sSQL = _sSQL + ", mes_softid";

            if (LoadOperator)
                _sSQL = _sSQL + ", mes_op_id";

            // Filter handling matches the other three queries.
            if (FilterCondition != String.Empty) //check and append user filter
                _sSQL = _sSQL + " from tbl_tran_measur_tempbasic where node_id={0} " + FilterCondition + ";";
            else
                _sSQL = _sSQL + " from tbl_tran_measur_tempbasic where node_id={0} order by mes_datetime;";
            // Example: CategoryID 3 with an empty filter on SQLite version 7 or later selects
            // mes_emissivity too and ends "where node_id=3 order by mes_datetime;".
            _sSQL = String.Format(_sSQL, CategoryID);

            try
            {
                IE_TemperatureMeasurementData = this.ExecuteReader(_sSQL);
                while (IE_TemperatureMeasurementData.Read())
                {
                    TemperatureMeasurement = new TemperatureMeasurement();
                    TemperatureMeasurement.MeasurementID = Convert.ToInt32(IE_TemperatureMeasurementData["mes_id"].ToString());
                    TemperatureMeasurement.CategoryID = Convert.ToInt32(IE_TemperatureMeasurementData["node_id"].ToString());

                    // Same mes_flag parsing rule as the other methods.
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        TemperatureMeasurement.IsManuallyEntered = Convert.ToBoolean(IE_TemperatureMeasurementData["mes_flag"].ToString());
                    else
                        TemperatureMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(IE_TemperatureMeasurementData["mes_flag"].ToString()));

                    if (LoadSensor)
                        lstSoftID.Add(IE_TemperatureMeasurementData["mes_softid"].ToString());

                    if (IE_TemperatureMeasurementData["mes_rms"].ToString() != String.Empty)
                        TemperatureMeasurement.MeasuredPrimeValue = Convert.ToDouble(IE_TemperatureMeasurementData["mes_rms"].ToString());

                    TemperatureMeasurement.MeasuredDateTime = Convert.ToDateTime(IE_TemperatureMeasurementData["mes_datetime"].ToString());
                    
                    if (IE_TemperatureMeasurementData["mes_senserial"].ToString() != String.Empty)
                        TemperatureMeasurement.SensorSerial = Convert.ToInt32(IE_TemperatureMeasurementData["mes_senserial"].ToString());

                    if (IE_TemperatureMeasurementData["mes_instserial"].ToString() != String.Empty)
                        TemperatureMeasurement.InstrumentSerial = Convert.ToInt32(IE_TemperatureMeasurementData["mes_instserial"].ToString());
                    
                    if (IE_TemperatureMeasurementData["mes_senlcdate"].ToString() != String.Empty)
                        TemperatureMeasurement.SensorLCDateTime = Convert.ToDateTime(IE_TemperatureMeasurementData["mes_senlcdate"].ToString());

                    if (IE_TemperatureMeasurementData["mes_inslcdate"].ToString() != String.Empty)
                        TemperatureMeasurement.InstrumentLCDateTime = Convert.ToDateTime(IE_TemperatureMeasurementData["mes_inslcdate"].ToString());

                    // Emissivity is read only for MySQL, or for SQLite with no version information
                    // or version 7 and above. For SQLite these are the cases in which the SELECT
                    // branch added mes_emissivity, so older SQLite files never have the column
                    // asked for.
                    if (_Database.DbType == DAShared.DbTypes.MySQL || 
                        (_Database.DbType == DAShared.DbTypes.SQLite && (BLShared.PcInformationFromDeviceDB == null || BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 7)))
                        if (IE_TemperatureMeasurementData["mes_emissivity"].ToString() != String.Empty)
                            TemperatureMeasurement.Emissivity = Convert.ToDouble(IE_TemperatureMeasurementData["mes_emissivity"].ToString());

                    if (LoadOperator)
                        lstOperator.Add(Convert.ToInt32(IE_TemperatureMeasurementData["mes_op_id"].ToString()));

                    Log.Instance.LogMsg("Temperature measurement data read from DB - " + _Database.DbType.ToString() + " Info - " + TemperatureMeasurement.ToString(), Log.Level.Verbose);
                    lstTemperatureMeasurement.Add(TemperatureMeasurement);
                }

                // Closed before the lookups, as in the other methods.
                IE_TemperatureMeasurementData.Close();
                // The lookups use the same index-aligned lists as the other detailed methods.
                if ((LoadSensor) || (LoadOperator) || LoadAlarmLevel)
                    for (Int32 i = 0; i < lstTemperatureMeasurement.Count; i++)
                    {
                        if (LoadOperator)
                            lstTemperatureMeasurement[i].Operator = BL_Oper.RetrieveOperator(Convert.ToInt32(lstOperator[i]));

                        if (LoadSensor)
                            lstTemperatureMeasurement[i].Sensor = BL_Sens.RetrieveSensor(lstSoftID[i]);

                        if (LoadAlarmLevel)
                            lstTemperatureMeasurement[i].MeasurementAlarmLevel = GetAlarmLevel(lstTemperatureMeasurement[i]);
                    }

                // Empty when no row matches.
                return lstTemperatureMeasurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the reader on every exit path once ExecuteReader has returned one.
                if (IE_TemperatureMeasurementData != null)
                    IE_TemperatureMeasurementData.Close();
            }
        }


        /// <summary>
        /// Retrieve the stipulated accelerobasic measurement data with details
        /// </summary>
        public List<AcceleroStaticMeasurement> GetAcceleroStaticMeasurements(Int32 CategoryID)
        {
            try
            {
                // All three loads on and an empty filter, so rows come back ordered by
                // mes_datetime and each row triggers operator, sensor and alarm-level lookups.
                return GetAcceleroStaticMeasurements(CategoryID, true, true, true, String.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Retrieve the stipulated rpm  measurement data with details
        /// </summary>
        public List<RPMMeasurement> GetRPMMeasurements(Int32 CategoryID)
        {
            try
            {
                // Same full load as the accelero overload: every lookup enabled and default
                // ordering.
                return GetRPMMeasurements(CategoryID, true, true, true, String.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Retrieve the stipulated massflowbasic measurement data with details
        /// </summary>
        public List<MFLMeasurement> GetMFLMeasurements(Int32 CategoryID)
        {
            try
            {
                // Full load with default ordering by mes_datetime for mass-flow rows.
                return GetMFLMeasurements(CategoryID, true, true, true, String.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Retrieve the stipulated temperature measurement data with details
        /// </summary>
        public List<TemperatureMeasurement> GetTemperatureMeasurements(Int32 CategoryID)
        {
            try
            {
                // Full load; whether Emissivity is filled still depends on the database type and
                // SQLite version checks in the detailed method.
                return GetTemperatureMeasurements(CategoryID, true, true, true, String.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
