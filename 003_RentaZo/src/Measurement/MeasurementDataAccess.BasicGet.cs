/*
 * Reads and writes the table rows behind ultrasound basic and static accelerometer measurements.
 * Each method builds its SQL statement as text in the shared _sSQL field, fills it with
 * string.Format, and hands it to ExecuteReader or AttachAndExecuteSQL. Readers turn each row into
 * a measurement object field by field, treating an empty column string as a missing value. They
 * then close the reader, and only after that look up the operator, sensor and alarm level the
 * caller asked for. The one-argument overloads forward to the fuller ones with every lookup
 * switched on. SQLite and other databases differ in how mes_flag is stored, in whether the update
 * writes mes_op_id, and, for the ultrasound list, in which columns are selected.
 */
using System;
using System.Data;
using System.Collections.Generic;

using RentaZo.Base_Classes;
using RentaZo.Database;
using RentaZo.Sensor;
using RentaZo.Operator;

namespace RentaZo.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        /// <summary>
        /// Writes the stored fields of an existing accelerometer static row, matched by
        /// MeasurementID, and returns true once AttachAndExecuteSQL comes back; any exception is
        /// rethrown. Values go into the statement as literal SQL text, so a missing nullable value
        /// becomes the bare word null and dates carry their own quotes.
        /// </summary>
        private bool UpdateAcceleroStaticMeasurement(AcceleroStaticMeasurement CurrentMeasurement)
        {
            // Holds the format arguments in placeholder order. The Add calls below must stay in
            // the same order as the {n} items of the chosen template, or values land in the wrong
            // columns.
            List<string> objList = new List<string>();
            // The SQLite statement has no mes_op_id assignment, so its placeholders run to {14}
            // instead of {15}. The operator ID is added to objList only for non-SQLite databases,
            // which keeps the list and the template in step.
            if (this._Database.DbType == DAShared.DbTypes.SQLite)
                _sSQL = "update tbl_tran_measur_accelerobasic set mes_rms={0}, mes_realpeak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, mes_datetime='{6}', mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_speed={11}, mes_recordtime={12}, mes_samplerate={13} where mes_id={14};";
            else
                _sSQL = "update tbl_tran_measur_accelerobasic set mes_rms={0}, mes_realpeak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, mes_datetime='{6}', mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_op_id={11}, mes_speed={12}, mes_recordtime={13}, mes_samplerate={14} where mes_id={15};";

            // Double values are formatted with BLShared.DefaultCulture rather than the thread's
            // current culture, so the decimal separator in the SQL text comes from that one fixed
            // culture.
            if (CurrentMeasurement.MeasuredPrimeValue != null)
                objList.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.DefaultCulture));
            else
                objList.Add("null");

            if (CurrentMeasurement.RealPeakValue != null)
                objList.Add(CurrentMeasurement.RealPeakValue.Value.ToString(BLShared.DefaultCulture));
            else
                objList.Add("null");

            if (CurrentMeasurement.Sensitivity != null)
                objList.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.DefaultCulture));
            else
                objList.Add("null");

            // These fields are written with their own ToString() and no culture, after the null
            // check has already routed a missing value to the word null.
            if (CurrentMeasurement.LPFilterFrequency != null)
                objList.Add(CurrentMeasurement.LPFilterFrequency.ToString());
            else
                objList.Add("null");

            if (CurrentMeasurement.ResonantFrequency != null)
                objList.Add(CurrentMeasurement.ResonantFrequency.ToString());
            else
                objList.Add("null");

            if (CurrentMeasurement.MixerFrequency != null)
                objList.Add(CurrentMeasurement.MixerFrequency.ToString());
            else
                objList.Add("null");

            // MeasuredDateTime is always written and has no null branch. Its quotes come from the
            // template around {6}, unlike SensorLCDateTime and InstrumentLCDateTime, which add
            // their own quotes because they may be written as an unquoted null.
            objList.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            if (CurrentMeasurement.SensorSerial != null)
                objList.Add(CurrentMeasurement.SensorSerial.ToString());
            else
                objList.Add("null");

            if (CurrentMeasurement.InstrumentSerial != null)
                objList.Add(CurrentMeasurement.InstrumentSerial.ToString());
            else
                objList.Add("null");

            // DateTime.MinValue stands for no date and is stored as SQL null. Any other value
            // becomes a quoted string in yyyy-MM-dd HH:mm:ss form.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                objList.Add("null");
            else
                objList.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");

            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                objList.Add("null");
            else
                objList.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");

            // Only the non-SQLite template contains mes_op_id, so this value fills {11} there and
            // shifts speed, record time, sample rate and ID one place to the right. Operator must
            // be set in this case because its OperatorID is read without a null check.
            if (this._Database.DbType != DAShared.DbTypes.SQLite)
                objList.Add(CurrentMeasurement.Operator.OperatorID.ToString());

            if (CurrentMeasurement.Speed != null)
                objList.Add(CurrentMeasurement.Speed.Value.ToString(BLShared.DefaultCulture));
            else
                objList.Add("null");

            if (CurrentMeasurement.RecordTime != null)
                objList.Add(CurrentMeasurement.RecordTime.ToString());
            else
                objList.Add("null");
            
            if (CurrentMeasurement.Samplerate != null)
                objList.Add(CurrentMeasurement.Samplerate.ToString());
            else
                objList.Add("null");

            // MeasurementID is always the last argument and fills the where clause. That is {14}
            // for SQLite, with 15 arguments in all, and {15} otherwise, with 16.
            objList.Add(CurrentMeasurement.MeasurementID.ToString());

            // The collected text is pasted straight into the statement, so the SQL sent is exactly
            // this formatted string, with no command parameters.
            this._sSQL = string.Format(this._sSQL, objList.ToArray());

            try
            {
                // The result of the call is not inspected, so true is returned even when no row
                // has the given mes_id.
                AttachAndExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads one ultrasound basic measurement by mes_id, or returns null when no row matches.
        /// The flags decide which extra columns are selected and which follow-up lookups run after
        /// the row has been read.
        /// </summary>
        public BasicMeasurement GetUltrasoundBasicMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            SensorBusinessLogic sensorBusinessLogic = new SensorBusinessLogic();
            OperatorBusinessLogic operatorBusinessLogic = new OperatorBusinessLogic();

            IDataReader myDataReader = null;
            BasicMeasurement returnObject = null;
            string sensorID = string.Empty;
            // sensorID and operatorID hold the keys read from the row until the reader is closed
            // and the lookups can run.
            int? operatorID = null;

            this._sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_realpeak, mes_recordtime, mes_samplerate";
            // mes_softid and mes_op_id are selected only when their lookups are requested. Reading
            // them later is guarded by the same flags, since a column that was not selected cannot
            // be read from the row.
            if (LoadSensor)
                _sSQL = this._sSQL + ", mes_softid";

            if (LoadOperator)
                _sSQL = this._sSQL + ", mes_op_id";

            this._sSQL = this._sSQL + " from tbl_tran_measur_ultrabasic where mes_id={0};";
            // Only the integer MeasurementID is substituted into the query text.
            this._sSQL = string.Format(this._sSQL, MeasurementID);

            try
            {
                myDataReader = this.ExecuteReader(this._sSQL);

                // Only the first row is read; mes_id is expected to pick out at most one
                // measurement.
                if (myDataReader.Read() == true)
                {
                    returnObject = new BasicMeasurement();

                    returnObject.MeasurementID = Convert.ToInt32(myDataReader["mes_id"].ToString());
                    returnObject.CategoryID = Convert.ToInt32(myDataReader["node_id"].ToString());

                    // On SQLite, mes_flag is parsed as boolean text such as True or False.
                    // Elsewhere it is read as an integer, and any non-zero value counts as
                    // manually entered.
                    if (this._Database.DbType == DAShared.DbTypes.SQLite)
                        returnObject.IsManuallyEntered = Convert.ToBoolean(myDataReader["mes_flag"].ToString());
                    else
                        returnObject.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(myDataReader["mes_flag"].ToString()));

                    if (LoadSensor)
                        sensorID = myDataReader["mes_softid"].ToString();

                    // A database NULL comes back as DBNull, whose ToString() is empty, so an empty
                    // string leaves the property at its default. Every optional column below uses
                    // the same test.
                    if (myDataReader["mes_rms"].ToString() != string.Empty)
                        returnObject.MeasuredPrimeValue = Convert.ToDouble(myDataReader["mes_rms"].ToString());

                    if (myDataReader["mes_peak"].ToString() != string.Empty)
                        returnObject.MeasuredPeakValue = Convert.ToDouble(myDataReader["mes_peak"].ToString());

                    if (myDataReader["mes_sensivity"].ToString() != string.Empty)
                        returnObject.Sensitivity = Convert.ToDouble(myDataReader["mes_sensivity"].ToString());

                    if (myDataReader["mes_filter"].ToString() != string.Empty)
                        returnObject.LPFilterFrequency = Convert.ToInt32(myDataReader["mes_filter"].ToString());

                    if (myDataReader["mes_resonant"].ToString() != string.Empty)
                        returnObject.ResonantFrequency = Convert.ToInt32(myDataReader["mes_resonant"].ToString());

                    if (myDataReader["mes_mixer"].ToString() != string.Empty)
                        returnObject.MixerFrequency = Convert.ToInt32(myDataReader["mes_mixer"].ToString());

                    // mes_datetime has no empty check and must hold a parsable date, or
                    // Convert.ToDateTime throws.
                    returnObject.MeasuredDateTime = Convert.ToDateTime(myDataReader["mes_datetime"].ToString());

                    if (myDataReader["mes_senserial"].ToString() != string.Empty)
                        returnObject.SensorSerial = Convert.ToInt32(myDataReader["mes_senserial"].ToString());

                    if (myDataReader["mes_instserial"].ToString() != string.Empty)
                        returnObject.InstrumentSerial = Convert.ToInt32(myDataReader["mes_instserial"].ToString());

                    if (myDataReader["mes_senlcdate"].ToString() != string.Empty)
                        returnObject.SensorLCDateTime = Convert.ToDateTime(myDataReader["mes_senlcdate"].ToString());

                    if (myDataReader["mes_inslcdate"].ToString() != string.Empty)
                        returnObject.InstrumentLCDateTime = Convert.ToDateTime(myDataReader["mes_inslcdate"].ToString());

                    if (myDataReader["mes_realpeak"].ToString() != string.Empty)
                        returnObject.RealPeakValue = Convert.ToDouble(myDataReader["mes_realpeak"].ToString());

                    if (myDataReader["mes_recordtime"].ToString() != string.Empty)
                        returnObject.RecordTime = new int?(Convert.ToInt32(myDataReader["mes_recordtime"].ToString()));

                    if (myDataReader["mes_samplerate"].ToString() != string.Empty)
                        returnObject.Samplerate = new int?(Convert.ToInt32(myDataReader["mes_samplerate"].ToString()));

                    // mes_op_id is converted without the empty check, so it must contain a number
                    // whenever LoadOperator is set.
                    if (LoadOperator)
                        operatorID = Convert.ToInt32(myDataReader["mes_op_id"].ToString());
                }

                // The reader is closed before the follow-up lookups run. The finally block closes
                // it again on every exit path, including an exception.
                myDataReader.Close();

                if (returnObject != null)
                {
                    // Lookups happen only when a row was found. operatorID is assigned whenever
                    // LoadOperator is true and a row was read, so the Convert.ToInt32 call here
                    // receives that value.
                    if (LoadOperator)
                        returnObject.Operator = operatorBusinessLogic.RetrieveOperator(Convert.ToInt32(operatorID));

                    if (LoadSensor)
                        returnObject.Sensor = sensorBusinessLogic.RetrieveSensor(sensorID);

                    // GetAlarmLevel receives the measurement after all its values are set and
                    // after the operator and sensor, if requested, have been attached.
                    if (LoadAlarmLevel)
                        returnObject.MeasurementAlarmLevel = this.GetAlarmLevel(returnObject);
                }

                return returnObject;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (myDataReader != null)
                    myDataReader.Close();
            }
        }

        /// <summary>
        /// Loads one ultrasound basic measurement with sensor, operator and alarm level all filled
        /// in. Returns null if the ID has no row.
        /// </summary>
        public BasicMeasurement GetUltrasoundBasicMeasurement(int MeasurementID)
        {
            try
            {
                return this.GetUltrasoundBasicMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Loads one accelerometer static measurement by mes_id from tbl_tran_measur_accelerobasic,
        /// or returns null when no row matches. It follows the ultrasound single-row reader step
        /// for step. It selects mes_speed where that reader selects mes_peak, and it reads
        /// mes_speed, mes_recordtime and mes_samplerate without any version check.
        /// </summary>
        public AcceleroStaticMeasurement GetAcceleroStaticMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            SensorBusinessLogic sensorBusinessLogic = new SensorBusinessLogic();
            OperatorBusinessLogic operatorBusinessLogic = new OperatorBusinessLogic();

            IDataReader myDataReader = null;
            AcceleroStaticMeasurement returnObject = null;
            string sensorID = string.Empty;
            int? operatorID = null;

            // These columns match those written by UpdateAcceleroStaticMeasurement, apart from
            // mes_id, node_id, mes_flag and mes_softid, which the update leaves alone.
            this._sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_realpeak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_speed, mes_recordtime, mes_samplerate";
            if (LoadSensor)
                _sSQL = this._sSQL + ", mes_softid";

            if (LoadOperator)
                _sSQL = this._sSQL + ", mes_op_id";

            this._sSQL = this._sSQL + " from tbl_tran_measur_accelerobasic where mes_id={0};";
            this._sSQL = string.Format(this._sSQL, MeasurementID);

            try
            {
                myDataReader = this.ExecuteReader(this._sSQL);

                if (myDataReader.Read() == true)
                {
                    returnObject = new AcceleroStaticMeasurement();

                    returnObject.MeasurementID = Convert.ToInt32(myDataReader["mes_id"].ToString());
                    returnObject.CategoryID = Convert.ToInt32(myDataReader["node_id"].ToString());

                    // mes_flag uses the same storage split as in the ultrasound reader: boolean
                    // text on SQLite, an integer elsewhere.
                    if (this._Database.DbType == DAShared.DbTypes.SQLite)
                        returnObject.IsManuallyEntered = Convert.ToBoolean(myDataReader["mes_flag"].ToString());
                    else
                        returnObject.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(myDataReader["mes_flag"].ToString()));

                    if (LoadSensor)
                        sensorID = myDataReader["mes_softid"].ToString();

                    if (myDataReader["mes_rms"].ToString() != string.Empty)
                        returnObject.MeasuredPrimeValue = Convert.ToDouble(myDataReader["mes_rms"].ToString());

                    if (myDataReader["mes_realpeak"].ToString() != string.Empty)
                        returnObject.RealPeakValue = Convert.ToDouble(myDataReader["mes_realpeak"].ToString());

                    if (myDataReader["mes_sensivity"].ToString() != string.Empty)
                        returnObject.Sensitivity = Convert.ToDouble(myDataReader["mes_sensivity"].ToString());

                    if (myDataReader["mes_filter"].ToString() != string.Empty)
                        returnObject.LPFilterFrequency = Convert.ToInt32(myDataReader["mes_filter"].ToString());

                    if (myDataReader["mes_resonant"].ToString() != string.Empty)
                        returnObject.ResonantFrequency = Convert.ToInt32(myDataReader["mes_resonant"].ToString());

                    if (myDataReader["mes_mixer"].ToString() != string.Empty)
                        returnObject.MixerFrequency = Convert.ToInt32(myDataReader["mes_mixer"].ToString());

                    returnObject.MeasuredDateTime = Convert.ToDateTime(myDataReader["mes_datetime"].ToString());

                    if (myDataReader["mes_senserial"].ToString() != string.Empty)
                        returnObject.SensorSerial = Convert.ToInt32(myDataReader["mes_senserial"].ToString());

                    if (myDataReader["mes_instserial"].ToString() != string.Empty)
                        returnObject.InstrumentSerial = Convert.ToInt32(myDataReader["mes_instserial"].ToString());

                    if (myDataReader["mes_senlcdate"].ToString() != string.Empty)
                        returnObject.SensorLCDateTime = Convert.ToDateTime(myDataReader["mes_senlcdate"].ToString());

                    if (myDataReader["mes_inslcdate"].ToString() != string.Empty)
                        returnObject.InstrumentLCDateTime = Convert.ToDateTime(myDataReader["mes_inslcdate"].ToString());

                    // An empty mes_speed leaves Speed unset, and UpdateAcceleroStaticMeasurement
                    // would write that back as SQL null.
                    if (myDataReader["mes_speed"].ToString() != string.Empty)
                        returnObject.Speed = Convert.ToDouble(myDataReader["mes_speed"].ToString());

                    if (myDataReader["mes_recordtime"].ToString() != string.Empty)
                        returnObject.RecordTime = Convert.ToInt32(myDataReader["mes_recordtime"].ToString());

                    if (myDataReader["mes_samplerate"].ToString() != string.Empty)
                        returnObject.Samplerate = Convert.ToInt32(myDataReader["mes_samplerate"].ToString());

                    if (LoadOperator)
                        operatorID = Convert.ToInt32(myDataReader["mes_op_id"].ToString());
                }

                // Closed before the operator, sensor and alarm lookups; the finally block closes
                // it again on any exit.
                myDataReader.Close();

                if (returnObject != null)
                {
                    if (LoadOperator)
                        returnObject.Operator = operatorBusinessLogic.RetrieveOperator(Convert.ToInt32(operatorID));

                    if (LoadSensor)
                        returnObject.Sensor = sensorBusinessLogic.RetrieveSensor(sensorID);

                    if (LoadAlarmLevel)
                        returnObject.MeasurementAlarmLevel = this.GetAlarmLevel(returnObject);
                }

                return returnObject;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (myDataReader != null)
                    myDataReader.Close();
            }
        }

        /// <summary>
        /// Forwards to the four-argument overload with sensor, operator and alarm level all
        /// requested.
        /// </summary>
        public RPMMeasurement GetRPMMeasurement(int MeasurementID)
        {
            try
            {
                return this.GetRPMMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Forwards to the four-argument overload with sensor, operator and alarm level all
        /// requested.
        /// </summary>
        public MFLMeasurement GetMFLMeasurement(int MeasurementID)
        {
            try
            {
                return this.GetMFLMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Forwards to the four-argument overload with sensor, operator and alarm level all
        /// requested.
        /// </summary>
        public TemperatureMeasurement GetTemperatureMeasurement(int MeasurementID)
        {
            try
            {
                return this.GetTemperatureMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Loads one accelerometer static measurement with sensor, operator and alarm level all
        /// filled in. Returns null if the ID has no row.
        /// </summary>
        public AcceleroStaticMeasurement GetAcceleroStaticMeasurement(int MeasurementID)
        {
            try
            {
                return this.GetAcceleroStaticMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Read list of US Basic measurements from tbl_tran_measur_ultrabasic.
        /// Loading of operator, sensor and alarm level is optional.
        /// </summary>
        /// <param name="CategoryID">Category ID of point</param>
        /// <param name="LoadSensor">Return measurement with sensor information</param>
        /// <param name="LoadOperator">Return measurement with operator information</param>
        /// <param name="LoadAlarmLevel">Return measurement with alarm level</param>
        /// <param name="FilterCondition">Additional SQL condition appended after the point filter</param>
        /// <returns>US Basic measurement list</returns>
        public List<BasicMeasurement> GetUltrasoundBasicMeasurements(int CategoryID, bool LoadSensor,
            bool LoadOperator, bool LoadAlarmLevel, string FilterCondition)
        {
            SensorBusinessLogic sensorBusinessLogic = new SensorBusinessLogic();
            OperatorBusinessLogic operatorBusinessLogic = new OperatorBusinessLogic();

            IDataReader myDataReader = null;
            List<BasicMeasurement> returnObject = new List<BasicMeasurement>();
            // sensorIdList and operatorIdList run parallel to returnObject: entry i of each
            // belongs to the i-th row read. This lets the second loop pair each key with its
            // measurement after the reader is closed.
            List<string> sensorIdList = new List<string>();
            List<int?> operatorIdList = new List<int?>();

            // An SQLite database whose PcInformationFromDeviceDB reports SQLiteVersion below 7 is
            // queried without mes_realpeak, mes_recordtime and mes_samplerate. When that
            // information is missing, the full column list is used. For example, SQLiteVersion 6
            // gives the 14-column list and 8 gives the 17-column list, before the optional key
            // columns are added.
            if (_Database.DbType == DAShared.DbTypes.SQLite
                && BLShared.PcInformationFromDeviceDB != null 
                && BLShared.PcInformationFromDeviceDB.SQLiteVersion < 7)
            {
                this._sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate";
            }
            else
            {
                this._sSQL =
                    "select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_realpeak, mes_recordtime, mes_samplerate";
            }

            if (LoadSensor)
                _sSQL = this._sSQL + ", mes_softid";

            if (LoadOperator)
                _sSQL = this._sSQL + ", mes_op_id";

            // A non-empty FilterCondition is appended after where node_id={0} in place of the
            // default order by mes_datetime. It must therefore bring its own ordering if one is
            // needed, for example and mes_flag=0 order by mes_datetime desc. A null
            // FilterCondition also takes this branch and concatenates as nothing, leaving no order
            // by clause.
            if (FilterCondition != string.Empty)
                this._sSQL = this._sSQL + " from tbl_tran_measur_ultrabasic where node_id={0} " + FilterCondition + ";";
            else
                this._sSQL = this._sSQL + " from tbl_tran_measur_ultrabasic where node_id={0} order by mes_datetime;";

            // FilterCondition passes through string.Format together with the template, so any
            // brace it contains is read as part of a format item. A {0} inside it becomes the
            // CategoryID, and an unmatched brace throws a FormatException.
            this._sSQL = string.Format(this._sSQL, CategoryID);

            try
            {
                myDataReader = this.ExecuteReader(this._sSQL);

                // Each row becomes one BasicMeasurement; a CategoryID with no rows yields an empty
                // list.
                while (myDataReader.Read())
                {
                    var returnObjectitem = new BasicMeasurement();

                    returnObjectitem.MeasurementID = Convert.ToInt32(myDataReader["mes_id"].ToString());
                    returnObjectitem.CategoryID = Convert.ToInt32(myDataReader["node_id"].ToString());

                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        returnObjectitem.IsManuallyEntered = Convert.ToBoolean(myDataReader["mes_flag"].ToString());
                    else
                        returnObjectitem.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(myDataReader["mes_flag"].ToString()));

                    // Sensor keys are collected now and resolved after the reader is closed.
                    if (LoadSensor)
                        sensorIdList.Add(myDataReader["mes_softid"].ToString());

                    if (myDataReader["mes_rms"].ToString() != string.Empty)
                        returnObjectitem.MeasuredPrimeValue = Convert.ToDouble(myDataReader["mes_rms"].ToString());

                    if (myDataReader["mes_peak"].ToString() != string.Empty)
                        returnObjectitem.MeasuredPeakValue = Convert.ToDouble(myDataReader["mes_peak"].ToString());

                    if (myDataReader["mes_sensivity"].ToString() != string.Empty)
                        returnObjectitem.Sensitivity = Convert.ToDouble(myDataReader["mes_sensivity"].ToString());

                    if (myDataReader["mes_filter"].ToString() != string.Empty)
                        returnObjectitem.LPFilterFrequency = Convert.ToInt32(myDataReader["mes_filter"].ToString());

                    if (myDataReader["mes_resonant"].ToString() != string.Empty)
                        returnObjectitem.ResonantFrequency = Convert.ToInt32(myDataReader["mes_resonant"].ToString());

                    if (myDataReader["mes_mixer"].ToString() != string.Empty)
                        returnObjectitem.MixerFrequency = Convert.ToInt32(myDataReader["mes_mixer"].ToString());

                    returnObjectitem.MeasuredDateTime = Convert.ToDateTime(myDataReader["mes_datetime"].ToString());

                    if (myDataReader["mes_senserial"].ToString() != string.Empty)
                        returnObjectitem.SensorSerial = Convert.ToInt32(myDataReader["mes_senserial"].ToString());

                    if (myDataReader["mes_instserial"].ToString() != string.Empty)
                        returnObjectitem.InstrumentSerial = Convert.ToInt32(myDataReader["mes_instserial"].ToString());

                    if (myDataReader["mes_senlcdate"].ToString() != string.Empty)
                        returnObjectitem.SensorLCDateTime = Convert.ToDateTime(myDataReader["mes_senlcdate"].ToString());

                    if (myDataReader["mes_inslcdate"].ToString() != string.Empty)
                        returnObjectitem.InstrumentLCDateTime = Convert.ToDateTime(myDataReader["mes_inslcdate"].ToString());

                    // This test mirrors the column choice above for SQLite, so the three newer
                    // columns are read only when they were selected. They are read always on
                    // MySQL, and on SQLite unless the reported version is below 7.
                    if (_Database.DbType == DAShared.DbTypes.MySQL
                        || (_Database.DbType == DAShared.DbTypes.SQLite
                            && (BLShared.PcInformationFromDeviceDB == null
                                || BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 7)))
                    {
                        if (myDataReader["mes_realpeak"].ToString() != string.Empty)
                            returnObjectitem.RealPeakValue = Convert.ToDouble(myDataReader["mes_realpeak"].ToString());

                        if (myDataReader["mes_recordtime"].ToString() != string.Empty)
                            returnObjectitem.RecordTime = new int?(Convert.ToInt32(myDataReader["mes_recordtime"].ToString()));

                        if (myDataReader["mes_samplerate"].ToString() != string.Empty)
                            returnObjectitem.Samplerate = new int?(Convert.ToInt32(myDataReader["mes_samplerate"].ToString()));
                    }

                    // Each ID is stored as a non-null int?, so .Value in the second loop can be
                    // read. The column itself is parsed without an empty check and must hold a
                    // number.
                    if (LoadOperator)
                        operatorIdList.Add(Convert.ToInt32(myDataReader["mes_op_id"].ToString()));

                    // Every row is logged at Verbose level, together with the measurement's
                    // ToString() output and the database type.
                    Log.Instance.LogMsg("ultrasound basic measurement data read from DB - " + _Database.DbType + " Info - " + returnObjectitem,
                        Log.Level.Verbose);

                    returnObject.Add(returnObjectitem);
                }

                myDataReader.Close();

                // The second pass runs only if some lookup was requested. Each requested lookup is
                // one call per measurement, so 50 rows with all three flags set give 150 calls.
                if (LoadSensor || LoadOperator || LoadAlarmLevel)
                {
                    var index = 0;

                    for (index = 0; index < returnObject.Count; index++)
                    {
                        // operatorIdList[index] and sensorIdList[index] match returnObject[index]
                        // because all three lists were filled in the same loop iteration.
                        if (LoadOperator)
                            returnObject[index].Operator = operatorBusinessLogic.RetrieveOperator(operatorIdList[index].Value);

                        if (LoadSensor)
                            returnObject[index].Sensor = sensorBusinessLogic.RetrieveSensor(sensorIdList[index]);

                        // The alarm level for each item is computed after that item's operator and
                        // sensor have been set.
                        if (LoadAlarmLevel)
                            returnObject[index].MeasurementAlarmLevel = this.GetAlarmLevel(returnObject[index]);
                    }
                }

                // When no rows match, an empty list is returned rather than null.
                return returnObject;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (myDataReader != null)
                    myDataReader.Close();
            }
        }

        /// <summary>
        /// Read list of US Basic measurements from tbl_tran_measur_ultrabasic,
        /// including sensor, operator and alarm level.
        /// </summary>
        /// <param name="CategoryID">Category ID of point</param>
        /// <returns>US basic measurement list</returns>
        public List<BasicMeasurement> GetUltrasoundBasicMeasurements(int CategoryID)
        {
            try
            {
                // string.Empty selects the default where clause, so the list comes back ordered by
                // mes_datetime.
                return this.GetUltrasoundBasicMeasurements(CategoryID, true, true, true, string.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
