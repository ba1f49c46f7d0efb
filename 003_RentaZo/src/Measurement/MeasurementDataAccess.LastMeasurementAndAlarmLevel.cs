/*
 * Reads measurement records of one node from the table that GetTableName picks for a sensor group,
 * and rates a measurement against the alarms attached to its node. Each query method writes its
 * SQL text into the shared _sSQL field, runs it through ExecuteReader and reads at most the first
 * row. It turns database NULLs into null results or default values. GetMaximumMeasurementValue and
 * GetPreviousMeasurementValue first map an alarm trigger field to a column or SQL expression,
 * covering the same fields that GetAlarmLevel reads from a measurement object. GetAlarmLevel
 * checks the safe, absolute and relative modes of each attached alarm in turn and stops at the
 * first danger hit. Otherwise it reports the highest matched level, or Normal when none matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RentaZo.Database;
using RentaZo.Alarm;
using RentaZo.Sensor;
using RentaZo.Operator;
using RentaZo.Node;

namespace RentaZo.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        /// <summary>
        /// Gets the maximum measurement value for the category.
        /// </summary>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="CheckingField">The field in the measurement record.</param>
        /// <param name="RecordCount">What measurements to include.</param>
        /// <param name="CurrentType">The measurement type.</param>
        /// <returns></returns>
        public double? GetMaximumMeasurementValue(int CategoryID, AlarmBusinessLogic.FieldsOnTrigger CheckingField, int? RecordCount, SensorBusinessLogic.SensorGroups CurrentType)
        {
            // Returns the largest value of the trigger field's column among a chosen set of the
            // node's measurements, or null when no row exists or every value is NULL. The reader
            // is declared outside the try so that finally can close it.
            IDataReader ThisReader = null;
            double? NewValue = null;
            string CheckingColumn = string.Empty;

            // Maps the trigger field to a column or SQL expression. Several fields share mes_rms,
            // and any field not listed also falls back to mes_rms.
            switch (CheckingField)
            {
                case AlarmBusinessLogic.FieldsOnTrigger.USRMS:
                case AlarmBusinessLogic.FieldsOnTrigger.Value:
                case AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration:
                case AlarmBusinessLogic.FieldsOnTrigger.Temperature:
                case AlarmBusinessLogic.FieldsOnTrigger.RPM:
                case AlarmBusinessLogic.FieldsOnTrigger.MFL:
                    CheckingColumn = "mes_rms";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS:
                    CheckingColumn = "mes_peak";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USPeak:
                case AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration:
                    CheckingColumn = "mes_realpeak";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor:
                    // For ultrasound crest factor the query takes the difference of real peak and
                    // RMS, and the code turns it into a ratio after reading.
                    CheckingColumn = "mes_realpeak - mes_rms";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration:
                    // The case expression yields NULL when RMS is zero, so the division cannot
                    // fail in SQL and max skips those rows.
                    CheckingColumn = "case when mes_rms <> 0 then mes_realpeak / mes_rms else null end";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.Dry:
                    CheckingColumn = "mes_dry";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity:
                    CheckingColumn = "mes_relativehumidity";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed:
                    CheckingColumn = "mes_speed";
                    break;
                default:
                    CheckingColumn = "mes_rms";
                    break;
            }

            // RecordCount picks the rows. Null takes all measurements of the node, 0 takes only
            // the oldest one (ascending order, limit 1), and a positive N takes the N newest.
            // Example: with N = 3 and newest values 4.1, 5.0 and 3.2, the result is 5.0. The inner
            // select renames the expression as filtered_val, so the outer max works the same for a
            // plain column or a computed expression.
            if (RecordCount == null)
                _sSQL = "select max(" + CheckingColumn + ") as max_value " +
                    "from " + GetTableName(CurrentType) + " " +
                    "where node_id=" + CategoryID + " " +
                    "order by mes_datetime desc;";
            else if (RecordCount == 0)
                _sSQL = "select max(a.filtered_val) as max_value " +
                    "from (" +
                    "select " + CheckingColumn + " as filtered_val " +
                    "from " + GetTableName(CurrentType) + " " +
                    "where node_id=" + CategoryID + " " +
                    "order by mes_datetime asc limit 1 ) as a;";
            else
                _sSQL = "select max(a.filtered_val) as max_value " +
                    "from (" +
                    "select " + CheckingColumn + " as filtered_val " +
                    "from " + GetTableName(CurrentType) + " " +
                    "where node_id=" + CategoryID + " " +
                    "order by mes_datetime desc limit " + RecordCount + ") as a;";

            try
            {
                // ExecuteReader comes from DataAccess and runs the text just stored in _sSQL.
                ThisReader = ExecuteReader(_sSQL);

                // An aggregate returns one row even when nothing matches, with a NULL value.
                // NULL's ToString gives an empty string, so NewValue then stays null.
                if (ThisReader.Read())
                    if (ThisReader["max_value"].ToString() != string.Empty)
                    {
                        // The stored difference is converted with 10^(x/20), the usual conversion
                        // of a decibel difference into an amplitude ratio, then rounded to two
                        // decimals through decimal. Example: 6 gives 10^0.3 = 1.995…, returned as
                        // 2.00, and 20 gives 10.00. Taking max before converting gives the same
                        // result, because 10^(x/20) grows with x.
                        if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor)
                            NewValue = Convert.ToDouble(Math.Round(Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(ThisReader["max_value"].ToString()) / 20)), 2));
                        else
                            NewValue = Convert.ToDouble(ThisReader["max_value"].ToString());
                    }

                // The reader is closed here and again in finally, so it is closed whether the
                // method returns or throws.
                ThisReader.Close();

                return NewValue;
            }
            catch (Exception ex)
            {
                // Failures of the query or of a conversion reach the caller; none is swallowed.
                throw ex;
            }
            finally
            {
                if (ThisReader != null)
                    ThisReader.Close();
            }
        }

        /// <summary>
        /// Gets the previous measurement value.
        /// </summary>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="CheckingField">The field in the measurement record.</param>
        /// <param name="MeasurementDate">The current measurement date.</param>
        /// <param name="CurrentType">The measurement type.</param>
        /// <returns></returns>
        public double? GetPreviousMeasurementValue(int CategoryID, AlarmBusinessLogic.FieldsOnTrigger CheckingField, DateTime MeasurementDate, SensorBusinessLogic.SensorGroups CurrentType)
        {
            // Returns the trigger field's value from the node's newest measurement strictly
            // earlier than MeasurementDate. It returns null when there is no such row or the value
            // is NULL.
            IDataReader ThisReader = null;
            double? NewValue = null;
            string CheckingColumn = string.Empty;

            // Each trigger field maps to the same column as in GetMaximumMeasurementValue; only
            // crest factor acceleration is written here as a plain division.
            switch (CheckingField)
            {
                case AlarmBusinessLogic.FieldsOnTrigger.USRMS:
                case AlarmBusinessLogic.FieldsOnTrigger.Value:
                case AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration:
                case AlarmBusinessLogic.FieldsOnTrigger.Temperature:
                case AlarmBusinessLogic.FieldsOnTrigger.RPM:
                case AlarmBusinessLogic.FieldsOnTrigger.MFL:
                    CheckingColumn = "mes_rms";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS:
                    CheckingColumn = "mes_peak";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USPeak:
                case AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration:
                    CheckingColumn = "mes_realpeak";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor:
                    CheckingColumn = "mes_realpeak - mes_rms";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration:
                    CheckingColumn = "mes_realpeak/mes_rms";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.Dry:
                    CheckingColumn = "mes_dry";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity:
                    CheckingColumn = "mes_relativehumidity";
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed:
                    CheckingColumn = "mes_speed";
                    break;
                default:
                    CheckingColumn = "mes_rms";
                    break;
            }

            // The date is formatted to whole seconds in year-month-day order. The strict less-than
            // leaves out a row stamped with the same second as MeasurementDate, so passing the
            // current measurement's time yields the one before it.
            _sSQL = "select " + CheckingColumn + " as previous_value " +
                            "from " + GetTableName(CurrentType) + " " +
                            "where node_id=" + CategoryID + " and mes_datetime < '" + MeasurementDate.ToString("yyyy-MM-dd HH:mm:ss") + "' order by mes_datetime desc limit 1;";

            try
            {
                ThisReader = ExecuteReader(_sSQL);

                if (ThisReader.Read())
                    if (ThisReader["previous_value"].ToString() != string.Empty)
                    {
                        // Applies the same decibel-to-ratio conversion as the maximum query, here
                        // to this single value.
                        if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor)
                            NewValue = Convert.ToDouble(Math.Round(Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(ThisReader["previous_value"].ToString()) / 20)), 2));
                        else
                            NewValue = Convert.ToDouble(ThisReader["previous_value"].ToString());
                    }

                ThisReader.Close();

                return NewValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (ThisReader != null)
                    ThisReader.Close();
            }
        }

        /// <summary>
        /// Determines whether [is measurement available] [the specified category ID].
        /// </summary>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="CurrentType">The type of the current.</param>
        /// <returns></returns>
        public bool IsMeasurementAvailable(int CategoryID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            // Reports whether the node has at least one row in the sensor group's table; only the
            // first row is read.
            IDataReader ThisReader = null;
            bool Result = false;
            _sSQL = "select node_id from " + GetTableName(CurrentType) + " where node_id=" + CategoryID + ";";

            try
            {
                ThisReader = ExecuteReader(_sSQL);

                if (ThisReader.Read())
                    Result = true;

                ThisReader.Close();

                return Result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (ThisReader != null)
                    ThisReader.Close();
            }
        }

        /// <summary>
        /// Gets the last measurement wave file.
        /// </summary>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="CurrentType">The measurement type.</param>
        /// <returns></returns>
        public WaveFile GetLastMeasurementWaveFile(int CategoryID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            IDataReader ThisReader = null;

            int? TempCategoryID = null;
            int? TempMeasurementID = null;
            string MeasurementTable = string.Empty;

            WaveFile NewWaveFile = null;

            MeasurementTable = GetTableName(CurrentType);

            // Ordering by mes_datetime descending makes limit 1 return the newest row. node_id is
            // read back together with mes_id.
            _sSQL = "select mes_id, node_id from " + MeasurementTable +
                " where node_id=" + CategoryID + " order by mes_datetime desc limit 1;";

            try
            {
                // Finds the node's newest measurement, then loads its wave file through
                // GetWaveFile.
                ThisReader = ExecuteReader(_sSQL);

                if (ThisReader.Read())
                {
                    // Values are parsed from their text form. When no row exists, both IDs stay
                    // null.
                    TempCategoryID = Convert.ToInt32(ThisReader["node_id"].ToString());
                    TempMeasurementID = Convert.ToInt32(ThisReader["mes_id"].ToString());
                }

                ThisReader.Close();

                // Convert.ToInt32 of a null int? gives 0, so a node without measurements leads to
                // GetWaveFile being called with zero IDs. The reader is closed before this second
                // lookup starts.
                NewWaveFile = GetWaveFile(Convert.ToInt32(TempMeasurementID), Convert.ToInt32(TempCategoryID));

                return NewWaveFile;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (ThisReader != null)
                    ThisReader.Close();
            }
        }

        /// <summary>
        /// Gets the measurement wave file.
        /// </summary>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="MeasurementID">The measurement ID.</param>
        /// <param name="CurrentType">The measurement type.</param>
        /// <returns></returns>
        public WaveFile GetMeasurementWaveFile(int CategoryID, int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            // Loads the wave file of one measurement, found under the given node. The IDs passed
            // on come from the row, not from the arguments.
            IDataReader ThisReader = null;

            int? TempCategoryID = null;
            int? TempMeasurementID = null;
            string MeasurementTable = string.Empty;

            WaveFile NewWaveFile = null;

            MeasurementTable = GetTableName(CurrentType);

            // Both node and measurement ID must match, so a measurement belonging to another node
            // gives no row.
            _sSQL = "select mes_id, node_id from " + MeasurementTable +
                " where node_id=" + CategoryID + " and mes_id=" + MeasurementID + ";";

            try
            {
                ThisReader = ExecuteReader(_sSQL);

                if (ThisReader.Read())
                {
                    TempCategoryID = Convert.ToInt32(ThisReader["node_id"].ToString());
                    TempMeasurementID = Convert.ToInt32(ThisReader["mes_id"].ToString());
                }

                ThisReader.Close();

                // With no matching row, both IDs convert to 0 and GetWaveFile receives zeros.
                NewWaveFile = GetWaveFile(Convert.ToInt32(TempMeasurementID), Convert.ToInt32(TempCategoryID));

                return NewWaveFile;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (ThisReader != null)
                    ThisReader.Close();
            }
        }

        /// <summary>
        /// Gets the last date and time of measurement.
        /// </summary>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="CurrentType">The measure type.</param>
        /// <returns></returns>
        public DateTime GetDateTimeOfLastMeasurement(int CategoryID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            // Returns the time of the node's newest measurement, or DateTime.MinValue when the
            // node has none. Callers must test for MinValue rather than null.
            IDataReader ThisReader = null;
            DateTime DateTimeOfLastMeasurement = DateTime.MinValue;

            _sSQL = "select mes_datetime " +
                "from " + GetTableName(CurrentType) + " where node_id=" + CategoryID + " " +
                "order by mes_datetime desc limit 1;";

            try
            {
                ThisReader = ExecuteReader(_sSQL);

                if (ThisReader.Read())
                {
                    // The value goes through its string form and is parsed back with
                    // Convert.ToDateTime, which uses the current culture.
                    DateTimeOfLastMeasurement = Convert.ToDateTime(ThisReader["mes_datetime"].ToString());
                }

                ThisReader.Close();

                return DateTimeOfLastMeasurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (ThisReader != null)
                    ThisReader.Close();
            }
        }

        /// <summary>
        /// Gets the basic details of last measurement.
        /// </summary>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="CurrentType">The measure type.</param>
        /// <returns></returns>
        public MeasurementBase GetBasicDetailsOfLastMeasurement(int CategoryID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            // Builds a MeasurementBase from the node's newest row and fills operator and sensor
            // through separate lookups. It returns null when the node has no measurement.
            SensorBusinessLogic ThisSensorBusinessLogic = new SensorBusinessLogic();
            OperatorBusinessLogic ThisOperatorBusinessLogic = new OperatorBusinessLogic();

            IDataReader ThisReader = null;
            MeasurementBase LastMeasurement = null;
            string SensorID = string.Empty;
            double? MeasuredPrimeValue = null;
            int? OperatorID = null;
            string MeasurementTable = string.Empty;
            string PrimeValueColumn = string.Empty;
            
            MeasurementTable = GetTableName(CurrentType);
            // The prime value column differs per sensor group. The same name is put in the select
            // list and used to read the value back from the reader.
            PrimeValueColumn = GetPrimeValueColumnName(CurrentType);

            _sSQL = "select mes_id, node_id, mes_flag, mes_softid, " + PrimeValueColumn + ", mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_op_id " +
                "from " + MeasurementTable + " where node_id=" + CategoryID + " " +
                "order by mes_datetime desc limit 1;";

            try
            {
                ThisReader = ExecuteReader(_sSQL);

                if (ThisReader.Read())
                {
                    LastMeasurement = new MeasurementBase();
                    LastMeasurement.MeasurementID = Convert.ToInt32(ThisReader["mes_id"].ToString());
                    LastMeasurement.CategoryID = Convert.ToInt32(ThisReader["node_id"].ToString());
                    // mes_flag is parsed as an integer, and any nonzero value counts as manually
                    // entered.
                    LastMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(ThisReader["mes_flag"].ToString()));
                    SensorID = ThisReader["mes_softid"].ToString();

                    // Optional columns are checked for the empty string that a NULL yields. An
                    // empty column leaves its property unset.
                    if (ThisReader[PrimeValueColumn].ToString() != string.Empty)
                        MeasuredPrimeValue = Convert.ToDouble(ThisReader[PrimeValueColumn].ToString());

                    LastMeasurement.MeasuredDateTime = Convert.ToDateTime(ThisReader["mes_datetime"].ToString());
                    if (ThisReader["mes_senserial"].ToString() != string.Empty)
                        LastMeasurement.SensorSerial = Convert.ToInt32(ThisReader["mes_senserial"].ToString());
                    if (ThisReader["mes_instserial"].ToString() != string.Empty)
                        LastMeasurement.InstrumentSerial = Convert.ToInt32(ThisReader["mes_instserial"].ToString());
                    if (ThisReader["mes_senlcdate"].ToString() != string.Empty)
                        LastMeasurement.SensorLCDateTime = Convert.ToDateTime(ThisReader["mes_senlcdate"].ToString());
                    if (ThisReader["mes_inslcdate"].ToString() != string.Empty)
                        LastMeasurement.InstrumentLCDateTime = Convert.ToDateTime(ThisReader["mes_inslcdate"].ToString());
                    // Sensor ID and operator ID are kept in locals because the full objects are
                    // fetched only after the reader is closed.
                    OperatorID = Convert.ToInt32(ThisReader["mes_op_id"].ToString());
                }

                ThisReader.Close();

                // Operator, sensor and prime value are set only when a row was read, so a node
                // without measurements yields null rather than an empty object.
                if (LastMeasurement != null)
                {
                    LastMeasurement.Operator = ThisOperatorBusinessLogic.RetrieveOperator(Convert.ToInt32(OperatorID));
                    LastMeasurement.Sensor = ThisSensorBusinessLogic.RetrieveSensor(SensorID);
                    LastMeasurement.MeasuredPrimeValue = MeasuredPrimeValue;
                }

                return LastMeasurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (ThisReader != null)
                    ThisReader.Close();
            }
        }

        /// <summary>
        /// Gets the alarm level reached at the measurement point by the measurement.
        /// </summary>
        /// <param name="CurrentMeasurement">The current measurement.</param>
        /// <returns></returns>
        private AlarmLevel GetAlarmLevel(MeasurementBase CurrentMeasurement)
        {
            // Rates a measurement against every alarm attached to its node and returns the
            // resulting alarm level, or null when the node has no alarms.
            AlarmBusinessLogic ThisAlarmBusinessLogic = new AlarmBusinessLogic();
            NodeBusinessLogic ThisNodeBusinessLogic = new NodeBusinessLogic();

            double? RatingNumericValue = null;
            double? PrimeValue = null;
            double? PeakValue = null;
            double? RealPeakValue = null;
            double? AccelerationRealPeakValue = null;
            double? CrestFactor = null;
            double? AccelerationCrestFactor = null;
            double? Speed = null;
            double? Dry = null;
            double? RelativeHumidity = null;
            double? TriggeringValue = null;

            // Collects the level IDs reached without danger; the final step keeps the largest.
            List<int> MatchedLevels = new List<int>();

            // Any check that reaches danger sets this flag, which stops each loop and makes the
            // result Danger.
            bool DangerDetected = false;

            // Copies the values the alarms may test out of the measurement, using the subclass
            // that matches the sensor group. Values a group does not have stay null.
            switch (CurrentMeasurement.Sensor.SensorGroupType)
            {
                case SensorBusinessLogic.SensorGroups.RPM:
                case SensorBusinessLogic.SensorGroups.Tempreture:
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    // Single-value groups supply only the prime value, which the plain value
                    // trigger fields use.
                    RatingNumericValue = CurrentMeasurement.MeasuredPrimeValue;
                    break;
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    // Ultrasound and acoustic measurements carry peak, real peak and crest factor
                    // besides the prime value.
                    BasicMeasurement ThisBasicMeasurmenet = CurrentMeasurement as BasicMeasurement;
                    RatingNumericValue = ThisBasicMeasurmenet.MeasuredPrimeValue;
                    PeakValue = ThisBasicMeasurmenet.MeasuredPeakValue;
                    RealPeakValue = ThisBasicMeasurmenet.RealPeakValue;
                    CrestFactor = ThisBasicMeasurmenet.CrestFactor;

                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    // Accelerometer values go into their own variables, so acceleration triggers
                    // never read the ultrasound fields and the reverse.
                    AcceleroStaticMeasurement ThisStatistMeasurement = CurrentMeasurement as AcceleroStaticMeasurement;
                    PrimeValue = ThisStatistMeasurement.MeasuredPrimeValue;
                    AccelerationRealPeakValue = ThisStatistMeasurement.RealPeakValue;
                    AccelerationCrestFactor = ThisStatistMeasurement.CrestFactor;
                    Speed = ThisStatistMeasurement.Speed;
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    HumidityMeasurement ThisHumidityMeasurement = CurrentMeasurement as HumidityMeasurement;
                    // For humidity, the prime value is the dry reading, kept next to relative
                    // humidity.
                    Dry = ThisHumidityMeasurement.MeasuredPrimeValue;
                    RelativeHumidity = ThisHumidityMeasurement.MeasuredRelativeHumidityValue;
                    break;
            }

            // Alarms are loaded for the measurement's node ID.
            List<Alarm.Alarm> TheseAttachedAlarms = ThisNodeBusinessLogic.RetrieveAttachedAlarms(Convert.ToInt32(CurrentMeasurement.CategoryID));

            for (int i = 0; i < TheseAttachedAlarms.Count; i++)
            {
                #region Getting the right value to check the alarms

                // Picks the measured value this alarm watches. The comparisons below use nullable
                // operators, so when TriggeringValue is null every comparison is false and no
                // limit counts as crossed.
                switch (TheseAttachedAlarms[i].TriggerField)
                {
                    case AlarmBusinessLogic.FieldsOnTrigger.USRMS:
                    case AlarmBusinessLogic.FieldsOnTrigger.Value:
                    case AlarmBusinessLogic.FieldsOnTrigger.Temperature:
                    case AlarmBusinessLogic.FieldsOnTrigger.RPM:
                    case AlarmBusinessLogic.FieldsOnTrigger.MFL:
                        TriggeringValue = RatingNumericValue;
                        break;
                    case AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS:
                        TriggeringValue = PeakValue;
                        break;
                    case AlarmBusinessLogic.FieldsOnTrigger.USPeak:
                        TriggeringValue = RealPeakValue;
                        break;
                    case AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor:
                        TriggeringValue = CrestFactor;
                        break;
                    case AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration:
                        TriggeringValue = PrimeValue;
                        break;
                    case AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration:
                        TriggeringValue = AccelerationRealPeakValue;
                        break;
                    case AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration:
                        TriggeringValue = AccelerationCrestFactor;
                        break;
                    case AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed:
                        TriggeringValue = Speed;
                        break;
                    case AlarmBusinessLogic.FieldsOnTrigger.Dry:
                        TriggeringValue = Dry;
                        break;
                    case AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity:
                        TriggeringValue = RelativeHumidity;
                        break;
                }

                #endregion

                // Safe mode defines an allowed range, and leaving it on either side is danger
                // outright.
                if (TheseAttachedAlarms[i].SafeModeAlarm != null)
                {
                    #region Safe Mode Check

                    // With IncludeLowerLimit, the limit itself is still safe and only a smaller
                    // value is danger; without it, the limit also counts as danger. Example: with
                    // a lower limit of 10, a value of 10 is safe in the first case and danger in
                    // the second.
                    if (TheseAttachedAlarms[i].SafeModeAlarm.IncludeLowerLimit)
                    {
                        if (TheseAttachedAlarms[i].SafeModeAlarm.LowerLimit > TriggeringValue)
                        {
                            DangerDetected = true;
                            // This break leaves the loop over alarms directly, since it is not
                            // inside an inner loop.
                            break;
                        }
                    }
                    else if (TheseAttachedAlarms[i].SafeModeAlarm.LowerLimit >= TriggeringValue)
                    {
                        DangerDetected = true;
                        break;
                    }

                    // The upper limit follows the same rule from above: when included, only a
                    // larger value is danger.
                    if (TheseAttachedAlarms[i].SafeModeAlarm.IncludeUpperLimit)
                    {
                        if (TheseAttachedAlarms[i].SafeModeAlarm.UpperLimit < TriggeringValue)
                        {
                            DangerDetected = true;
                            break;
                        }
                    }
                    else if (TheseAttachedAlarms[i].SafeModeAlarm.UpperLimit <= TriggeringValue)
                    {
                        DangerDetected = true;
                        break;
                    }

                    #endregion
                }

                // Stops checking further modes and alarms once danger is found.
                if (DangerDetected)
                    break;

                // Checks every absolute level whose threshold the value exceeds. Reaching a danger
                // level ends the search, while each other crossed level is recorded.
                if (TheseAttachedAlarms[i].AbsoluteModeAlarm != null)
                    #region Absolute mode check

                    for (int j = 0; j < TheseAttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels.Count; j++)
                        if (TriggeringValue > TheseAttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].ThresholdValue)
                        {
                            // Level IDs are compared through GetHashCode, which for an int-based
                            // enum returns its integer value. Example: a value of 7.2 against
                            // thresholds 5 and 9 crosses only the first level.
                            if (TheseAttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].AbsoluteAlarmLevel.LevelID == AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode())
                            {
                                DangerDetected = true;
                                break;
                            }
                            else
                                MatchedLevels.Add(Convert.ToInt32(TheseAttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].AbsoluteAlarmLevel.LevelID));
                        }

                    #endregion

                // A danger found in the absolute levels also stops the loop over alarms.
                if (DangerDetected)
                    break;

                // Relative mode compares the value with a reference value, plus or minus an
                // allowed difference.
                if (TheseAttachedAlarms[i].RelativeModeAlarm != null)
                    #region Relative mode check

                {
                    // These are reset for each alarm, so a reference from an earlier alarm is
                    // never reused.
                    double? ReferenceValue = null;
                    double? DangerDifference = null;
                    double? WarningDifference = null;

                    // Setting the relative reference value
                    if (TheseAttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
                        ReferenceValue = TheseAttachedAlarms[i].RelativeModeAlarm.Reference.ReferenceValue;
                    else if (TheseAttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.LastMeasurement)
                    {
                        // LastMeasurement mode takes as reference the value of the measurement
                        // just before this one. It is looked up by the current measurement's time
                        // and this alarm's trigger field.
                        MeasurementBusinessLogic ThisMeasurementBusinessLogic = new MeasurementBusinessLogic(Convert.ToInt32(CurrentMeasurement.CategoryID));

                        ReferenceValue = ThisMeasurementBusinessLogic.RetrieveOneBeforeLastMeasurementValue(CurrentMeasurement.MeasuredDateTime,
                            TheseAttachedAlarms[i].TriggerField);
                    }
                    else if (TheseAttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
                    {
                        // StartingValue mode passes 0 as the record count; in
                        // GetMaximumMeasurementValue, a count of 0 selects only the node's oldest
                        // measurement.
                        MeasurementBusinessLogic ThisMeasurementBusinessLogic = new MeasurementBusinessLogic(Convert.ToInt32(CurrentMeasurement.CategoryID));

                        ReferenceValue = ThisMeasurementBusinessLogic.RetrieveMaximumMeasurementValue(TheseAttachedAlarms[i].TriggerField,
                            0);
                    }

                    // Without a reference value the relative levels are skipped, for example when
                    // there is no earlier measurement.
                    if (ReferenceValue != null)
                        for (int j = 0; j < TheseAttachedAlarms[i].RelativeModeAlarm.RelativeLevels.Count; j++)
                        {
                            #region Setting the difference boundaries

                            // The alarm sensor's group decides the unit. For mass flow, RPM and
                            // temperature the differences are percentages of the reference; for
                            // other groups they are absolute amounts.
                            if ((TheseAttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow) ||
                                (TheseAttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM) ||
                                (TheseAttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture))
                            {
                                // Example: a reference of 200 and a danger difference of 15 give
                                // 200 * 15 / 100 = 30.
                                DangerDifference = (ReferenceValue * TheseAttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference) / 100;
                                WarningDifference = (ReferenceValue * TheseAttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference) / 100;
                            }
                            else
                            {
                                DangerDifference = TheseAttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference;
                                WarningDifference = TheseAttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference;
                            }

                            #endregion

                            // GrowingUp fires above the reference. Example: with reference 200,
                            // danger 30 and warning 20, a value of 235 is danger, 225 adds a
                            // warning, and 215 matches nothing.
                            if (TheseAttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                            {
                                // Math.Abs makes a negative difference act like a positive one, so
                                // the sign never flips the direction.
                                double DifferenceC = Math.Abs(DangerDifference.Value);

                                if ((ReferenceValue + DifferenceC) < TriggeringValue)
                                {
                                    DangerDetected = true;
                                    // This break leaves only the loop over levels; the check after
                                    // the region then leaves the loop over alarms.
                                    break;
                                }

                                DifferenceC = Math.Abs(WarningDifference.Value);

                                // A relative warning adds the Warning enum's integer value to the
                                // matched levels.
                                if ((ReferenceValue + DifferenceC) < TriggeringValue)
                                    MatchedLevels.Add(AlarmBusinessLogic.AlarmLevels.Warning.GetHashCode());
                            }
                            else if (TheseAttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
                            {
                                // GrowingDown mirrors this below the reference. Example: with
                                // reference 200 and danger 30, a value of 165 is danger.
                                double DifferenceC = Math.Abs(DangerDifference.Value);

                                if ((ReferenceValue - DifferenceC) > TriggeringValue)
                                {
                                    DangerDetected = true;
                                    break;
                                }

                                DifferenceC = Math.Abs(WarningDifference.Value);

                                if ((ReferenceValue - DifferenceC) > TriggeringValue)
                                    MatchedLevels.Add(AlarmBusinessLogic.AlarmLevels.Warning.GetHashCode());
                            }
                        }
                }

                #endregion

                // Ends the loop over alarms when a relative danger level was hit.
                if (DangerDetected)
                    break;
            }

            // An empty alarm list gives null rather than Normal, so a node without alarms can be
            // told apart from one within limits.
            if (TheseAttachedAlarms.Count > 0)
            {
                // Starting from 0, the loop below keeps the largest matched ID. With matches 2, 1
                // and 2, it ends at 2.
                int ResultLevelID = 0;

                // Danger overrides any matched levels. Normal is chosen only when nothing was
                // matched.
                if (DangerDetected)
                    ResultLevelID = AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode();
                else
                    if (MatchedLevels.Count == 0)
                        ResultLevelID = AlarmBusinessLogic.AlarmLevels.Normal.GetHashCode();
                    else
                        for (int i = 0; i < MatchedLevels.Count; i++)
                            if (MatchedLevels[i] > ResultLevelID)
                                ResultLevelID = MatchedLevels[i];

                // The chosen ID is turned into a full AlarmLevel through the alarm logic.
                return ThisAlarmBusinessLogic.RetrieveAlarmLevel(ResultLevelID);
            }
            else
                return null;
        }
    }
}
