/*
 * Routes measurement requests by sensor group to type-specific methods, and builds SQL text by
 * string formatting to insert, update, delete, re-parent and date-query measurement rows. Most
 * write methods follow one path: collect the values as strings in placeholder order, splice them
 * into a SQL template with string.Format, then run the text through the base-class execution
 * helpers. Every method overwrites the shared _sSQL field before running it, so its content only
 * reflects the most recent call on this instance. On SQLite the inserts supply mes_id explicitly
 * and leave out mes_op_id; on other database types the insert omits mes_id and stores the operator
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Data;

using RentaZo.Base_Classes;
using RentaZo.Sensor;
using RentaZo.Database;

namespace RentaZo.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        /// <summary>
        /// Picks the update method for the group and casts the measurement with as. Because as
        /// yields null for a wrong type, the instance must match the group: Ultrasound_Basic and
        /// Acoustic_Basic need a BasicMeasurement, and the two Extended groups need an
        /// ExtendedMeasurement. A group not listed returns false without sending any SQL.
        /// </summary>
        public bool AttachAndUpdateMeasurement(MeasurementBase CurrentMeasurement, SensorBusinessLogic.SensorGroups CurrentType)
        {
            switch (CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    return UpdateUltrasoundBasicMeasurement(CurrentMeasurement as BasicMeasurement);
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    return UpdateUltrasoundExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    return UpdateAcousticBasicMeasurement(CurrentMeasurement as BasicMeasurement);
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    return UpdateAcousticExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                case SensorBusinessLogic.SensorGroups.RPM:
                    return UpdateRPMBasicMeasurement(CurrentMeasurement as RPMMeasurement);
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    return UpdateTemperatureMeasurement(CurrentMeasurement as TemperatureMeasurement);
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    return UpdateMassFlowBasicMeasurement(CurrentMeasurement as MFLMeasurement);
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return UpdateHumidityMeasurement(CurrentMeasurement as HumidityMeasurement);
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    return UpdateAcceleroStaticMeasurement(CurrentMeasurement as AcceleroStaticMeasurement);
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return UpdateAcceleroDynamicMeasurement(CurrentMeasurement as AcceleroDynamicMeasurement);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Moves the given measurements from OldParentID to NewParentID in four tables with one
        /// batch. A row changes only when its node_id equals OldParentID and its mes_id is in the
        /// list, so IDs that sit under another node stay where they are. The method returns true or
        /// throws; it never returns false.
        /// </summary>
        public bool UpdateMeasurementParent(Int32 NewParentID, Int32 OldParentID, List<string> MeasureIDs, SensorBusinessLogic.SensorGroups CurrentType)
        {
            try
            {
                // Each ID passes through Convert.ToInt32 and back to text, so only integer text
                // reaches the SQL. For example, ["07", " 12"] becomes "7,12". A non-numeric entry
                // throws here, before any statement runs, and ends up in the catch below.
                string _sIDList = string.Join(",", MeasureIDs.ConvertAll(_sID => Convert.ToInt32(_sID).ToString()).ToArray());
                // Only the first table depends on the sensor group through GetTableName. The wave
                // file, cursor position and reference tables are updated for every group.
                _sSQL = "update " + GetTableName(CurrentType) + " set node_id=" + NewParentID + " where node_id=" + OldParentID + " and mes_id in (" + _sIDList + ");";
                _sSQL += "update tbl_trans_wavefiles set node_id=" + NewParentID + " where node_id=" + OldParentID + " and mes_id in (" + _sIDList + ");";
                _sSQL += "update tbl_mast_cursorpossitions set node_id=" + NewParentID + " where node_id=" + OldParentID + " and mes_id in (" + _sIDList + ");";
                _sSQL += "update tbl_mast_mesreference set node_id=" + NewParentID + " where node_id=" + OldParentID + " and mes_id in (" + _sIDList + ");";

                // All four statements are sent as one semicolon-separated string in a single
                // ExecuteSQL call.
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a bad ID conversion, is rethrown as GARRALIAException.
                // Only the original message and two location strings are passed on, not the
                // original exception object.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "UpdateMeasurementParent(int ParentID, List<string> MeasureIDs)");
            }
        }

        /// <summary>
        /// Deletes the row with this mes_id from the group's table only. Wave files go through
        /// DeleteWaveFile, and the other tables that UpdateMeasurementParent touches are not
        /// changed here. The method returns true or propagates the exception.
        /// </summary>
        public bool DeleteMeasurement(Int32 MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            _sSQL = string.Format("delete from " + GetTableName(CurrentType) + " where mes_id={0};", MeasurementID);

            try
            {
                AttachAndExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes wave file rows only where both mes_id and node_id match. Rows for the same
        /// measurement ID under a different node are kept.
        /// </summary>
        public bool DeleteWaveFile(Int32 MeasurementID, Int32 NodeID)
        {
            _sSQL = string.Format("delete from tbl_trans_wavefiles where mes_id={0} and node_id={1};", MeasurementID, NodeID);

            try
            {
                AttachAndExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue when no row matches, so callers must treat MinValue as "not
        /// found".
        /// </summary>
        public DateTime GetMeasurementDateTime(Int32 MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            IDataReader _ObjIdr = null;
            DateTime _MeasurementDateTime = DateTime.MinValue;

            _sSQL = "select mes_datetime from " + GetTableName(CurrentType) + " where mes_id=" + MeasurementID.ToString();

            try
            {
                _ObjIdr = ExecuteReader(_sSQL);
                if (_ObjIdr.Read())
                {
                    // The column is turned into text and then parsed by Convert.ToDateTime, which
                    // uses the current culture. The result therefore depends on how the database's
                    // text form parses under that culture.
                    _MeasurementDateTime = Convert.ToDateTime(_ObjIdr["mes_datetime"].ToString());
                }
                _ObjIdr.Close();
                return _MeasurementDateTime;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the reader when Read or the conversion throws; on the normal path it has
                // already been closed above.
                if (_ObjIdr != null)
                {
                    _ObjIdr.Close();
                }
            }
        }

        /// <summary>
        /// Fetches the full measurement through each getter's one-argument overload. An unlisted
        /// group returns null.
        /// </summary>
        public MeasurementBase GetMeasurement(Int32 MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            switch (CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    return GetUltrasoundBasicMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    return GetUltrasoundExtendedMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    return GetAcousticBasicMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    return GetAcousticExtendedMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.RPM:
                    return GetRPMMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    return GetTemperatureMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    return GetMFLMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return GetHumidityMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    return GetAcceleroStaticMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return GetAcceleroDynamicMeasurement(MeasurementID);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Calls the same getters as GetMeasurement, but passes false for all three extra
        /// arguments. An unlisted group returns null.
        /// </summary>
        public MeasurementBase GetBasicDetailsOfMeasurement(Int32 MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            switch (CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    return GetUltrasoundBasicMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    return GetUltrasoundExtendedMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    return GetAcousticBasicMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    return GetAcousticExtendedMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.RPM:
                    return GetRPMMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    return GetTemperatureMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    return GetMFLMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return GetHumidityMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    return GetAcceleroStaticMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return GetAcceleroDynamicMeasurement(MeasurementID, false, false, false);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Inserts an ultrasound basic row and returns the key read back after the insert, or null
        /// if the reader yields no row. Both templates take 18 values. SQLite starts with mes_id at
        /// {0} and has no operator column. The other template starts at node_id and takes the
        /// operator ID at {14}, between mes_inslcdate and mes_realpeak. The Add calls below must
        /// follow exactly this order.
        /// </summary>
        private Int32? SaveUltrasoundBasicMeasurement(BasicMeasurement CurrentMeasurement)
        {
            List<String> _objInsertList = new List<string>();
            // The template and the list must branch on the same DbType check, or the placeholders
            // shift by one column.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_tran_measur_ultrabasic (mes_id, node_id, mes_flag, mes_softid, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_realpeak, mes_recordtime, mes_samplerate) values ({0},{1},{2},'{3}',{4},{5},{6},{7},{8},{9},'{10}',{11},{12},{13},{14},{15},{16},{17});";
            }
            else
            {
                _sSQL = "insert into tbl_tran_measur_ultrabasic (node_id, mes_flag, mes_softid, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_op_id, mes_realpeak, mes_recordtime, mes_samplerate) values ({0},{1},'{2}',{3},{4},{5},{6},{7},{8},'{9}',{10},{11},{12},{13},{14},{15},{16},{17});";
            }

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            { _objInsertList.Add(CurrentMeasurement.MeasurementID.ToString()); }

            // CategoryID fills the node_id column.
            _objInsertList.Add(CurrentMeasurement.CategoryID.ToString());
            // The boolean is stored as 1 or 0 in mes_flag.
            _objInsertList.Add(Convert.ToInt32(CurrentMeasurement.IsManuallyEntered).ToString());
            // A null SoftID becomes empty text. Single quotes are doubled because the template
            // wraps this placeholder in quotes; for example, A'1 is written as A''1.
            _objInsertList.Add((CurrentMeasurement.Sensor.SoftID ?? "").Replace("'", "''"));

            // A null value becomes the unquoted SQL literal null. A present value is formatted
            // with BLShared.DefaultCulture rather than the thread's current culture.
            if (CurrentMeasurement.MeasuredPrimeValue == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.DefaultCulture)); }

            if (CurrentMeasurement.MeasuredPeakValue == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.MeasuredPeakValue.Value.ToString(BLShared.DefaultCulture)); }

            if (CurrentMeasurement.Sensitivity == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.DefaultCulture)); }

            // The three frequencies use ToString without a culture argument, unlike the values
            // formatted above.
            if (CurrentMeasurement.LPFilterFrequency == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.LPFilterFrequency.ToString()); }

            if (CurrentMeasurement.ResonantFrequency == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.ResonantFrequency.ToString()); }

            if (CurrentMeasurement.MixerFrequency == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.MixerFrequency.ToString()); }

            // MeasuredDateTime has no null check and is always written. It goes into a quoted
            // placeholder, formatted to whole seconds on a 24-hour clock, so any fractional
            // seconds are dropped.
            _objInsertList.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            // Serials are inserted without quotes, so their ToString text must form a valid SQL
            // literal on its own.
            if (CurrentMeasurement.SensorSerial == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.SensorSerial.ToString()); }

            if (CurrentMeasurement.InstrumentSerial == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.InstrumentSerial.ToString()); }

            // DateTime.MinValue means "no date" and is stored as null. The quotes are added here,
            // not in the template, so that the same placeholder can also take the unquoted null.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'"); }

            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'"); }

            // The operator is stored only outside SQLite, where Operator must be non-null.
            if (_Database.DbType != DAShared.DbTypes.SQLite)
            { _objInsertList.Add(CurrentMeasurement.Operator.OperatorID.ToString()); }

            if (CurrentMeasurement.RealPeakValue == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.RealPeakValue.Value.ToString(BLShared.DefaultCulture)); }

            if (CurrentMeasurement.RecordTime == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.RecordTime.ToString()); }

            if (CurrentMeasurement.Samplerate == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.Samplerate.ToString()); }


            // Fills every placeholder in one pass. The list length must match the template's
            // highest index plus one, or string.Format throws.
            _sSQL = string.Format(_sSQL, _objInsertList.ToArray());
            // Appends the statement from _Database.LastInsertID. Its result is read below as the
            // first column of the first row.
            _sSQL += _Database.LastInsertID("");

            IDataReader _ObjIdr = null;
            Int32? _Identity = null;
            try
            {
                _ObjIdr = AttachAndExecuteReader(_sSQL);
                if (_ObjIdr.Read())
                {
                    // The key is converted through text to Int32. If there is no row, _Identity
                    // stays null.
                    _Identity = Convert.ToInt32(_ObjIdr[0].ToString());
                }
                _ObjIdr.Close();
                return _Identity;
            }
            catch (Exception ex)
            {
                throw ex;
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
        /// Mirrors SaveUltrasoundBasicMeasurement for the accelerobasic table, with 18 values in
        /// the same SQLite and non-SQLite layouts. Here the fifth value column is mes_realpeak
        /// instead of mes_peak, and mes_speed takes the slot that mes_realpeak has in the
        /// ultrasound insert.
        /// </summary>
        private Int32? SaveAcceleroStaticMeasurement(AcceleroStaticMeasurement CurrentMeasurement)
        {
            List<String> _objInsertList = new List<string>();
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_tran_measur_accelerobasic (mes_id, node_id, mes_flag, mes_softid, mes_rms, mes_realpeak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_speed, mes_recordtime, mes_samplerate) values ({0},{1},{2},'{3}',{4},{5},{6},{7},{8},{9},'{10}',{11},{12},{13},{14},{15},{16},{17});";
            }
            else
            {
                _sSQL = "insert into tbl_tran_measur_accelerobasic (node_id, mes_flag, mes_softid, mes_rms, mes_realpeak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_op_id, mes_speed, mes_recordtime, mes_samplerate) values ({0},{1},'{2}',{3},{4},{5},{6},{7},{8},'{9}',{10},{11},{12},{13},{14},{15},{16},{17});";
            }

            // SQLite gets the caller's MeasurementID as mes_id. The other database types leave
            // mes_id out of the insert.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            { _objInsertList.Add(CurrentMeasurement.MeasurementID.ToString()); }

            _objInsertList.Add(CurrentMeasurement.CategoryID.ToString());
            _objInsertList.Add(Convert.ToInt32(CurrentMeasurement.IsManuallyEntered).ToString());
            // Quotes are doubled because the SoftID placeholder sits inside single quotes.
            _objInsertList.Add((CurrentMeasurement.Sensor.SoftID ?? "").Replace("'", "''"));

            if (CurrentMeasurement.MeasuredPrimeValue == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.DefaultCulture)); }

            // RealPeakValue fills the mes_realpeak column, the fifth value column, right after
            // mes_rms.
            if (CurrentMeasurement.RealPeakValue == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.RealPeakValue.Value.ToString(BLShared.DefaultCulture)); }

            if (CurrentMeasurement.Sensitivity == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.DefaultCulture)); }

            if (CurrentMeasurement.LPFilterFrequency == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.LPFilterFrequency.ToString()); }

            if (CurrentMeasurement.ResonantFrequency == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.ResonantFrequency.ToString()); }

            if (CurrentMeasurement.MixerFrequency == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.MixerFrequency.ToString()); }

            _objInsertList.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            if (CurrentMeasurement.SensorSerial == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.SensorSerial.ToString()); }

            if (CurrentMeasurement.InstrumentSerial == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.InstrumentSerial.ToString()); }

            // MinValue dates become null. Real dates carry their own quotes because the
            // placeholder is unquoted.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'"); }

            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'"); }

            // This value fills mes_op_id, so it is only added for non-SQLite databases.
            if (_Database.DbType != DAShared.DbTypes.SQLite)
            { _objInsertList.Add(CurrentMeasurement.Operator.OperatorID.ToString()); }

            // Speed is formatted with BLShared.DefaultCulture, like the other measured values.
            if (CurrentMeasurement.Speed == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.Speed.Value.ToString(BLShared.DefaultCulture)); }

            if (CurrentMeasurement.RecordTime == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.RecordTime.ToString()); }

            if (CurrentMeasurement.Samplerate == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.Samplerate.ToString()); }


            // 18 values on both branches: SQLite adds mes_id and skips the operator, and the other
            // types do the reverse.
            _sSQL = string.Format(_sSQL, _objInsertList.ToArray());
            // The key is read from the statement appended by LastInsertID, and null is returned if
            // no row comes back.
            _sSQL += _Database.LastInsertID("");

            IDataReader _ObjIdr = null;
            Int32? _Identity = null;
            try
            {
                _ObjIdr = AttachAndExecuteReader(_sSQL);
                if (_ObjIdr.Read())
                {
                    _Identity = Convert.ToInt32(_ObjIdr[0].ToString());
                }
                _ObjIdr.Close();
                return _Identity;
            }
            catch (Exception ex)
            {
                throw ex;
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
        /// Rewrites the measured values of an existing ultrasound basic row, matched by mes_id. It
        /// does not change node_id, mes_flag or mes_softid. SQLite takes 15 values ({0} to {14}).
        /// The other types take 16, with the operator at {11}, so mes_id lands at {14} or {15}.
        /// </summary>
        private bool UpdateUltrasoundBasicMeasurement(BasicMeasurement CurrentMeasurement)
        {
            List<String> _objInsertList = new List<string>();
            // The template and the operator Add below must branch on the same DbType check, or
            // every later column shifts.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "update tbl_tran_measur_ultrabasic set mes_rms={0}, mes_peak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, mes_datetime='{6}', mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_realpeak={11}, mes_recordtime={12}, mes_samplerate={13} where mes_id={14};";
            }
            else
            {
                _sSQL = "update tbl_tran_measur_ultrabasic set mes_rms={0}, mes_peak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, mes_datetime='{6}', mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_op_id={11}, mes_realpeak={12}, mes_recordtime={13}, mes_samplerate={14} where mes_id={15};";
            }

            // The value order here has no mes_id, node_id, flag or soft ID at the start, unlike
            // the insert; it starts directly at mes_rms.
            if (CurrentMeasurement.MeasuredPrimeValue == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.DefaultCulture)); }

            if (CurrentMeasurement.MeasuredPeakValue == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.MeasuredPeakValue.Value.ToString(BLShared.DefaultCulture)); }

            if (CurrentMeasurement.Sensitivity == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.DefaultCulture)); }

            if (CurrentMeasurement.LPFilterFrequency == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.LPFilterFrequency.ToString()); }

            if (CurrentMeasurement.ResonantFrequency == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.ResonantFrequency.ToString()); }

            if (CurrentMeasurement.MixerFrequency == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.MixerFrequency.ToString()); }

            // Written into a quoted placeholder to the second; it is not null-checked.
            _objInsertList.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            if (CurrentMeasurement.SensorSerial == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.SensorSerial.ToString()); }

            if (CurrentMeasurement.InstrumentSerial == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.InstrumentSerial.ToString()); }

            // DateTime.MinValue clears the stored date to null.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'"); }

            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'"); }

            // Updates mes_op_id only outside SQLite, matching the insert.
            if (_Database.DbType != DAShared.DbTypes.SQLite)
            { _objInsertList.Add(CurrentMeasurement.Operator.OperatorID.ToString()); }

            if (CurrentMeasurement.RealPeakValue == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.RealPeakValue.Value.ToString(BLShared.DefaultCulture)); }

            if (CurrentMeasurement.RecordTime == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.RecordTime.ToString()); }

            if (CurrentMeasurement.Samplerate == null)
            { _objInsertList.Add("null"); }
            else
            { _objInsertList.Add(CurrentMeasurement.Samplerate.ToString()); }

            // MeasurementID must stay the last value, because it fills the where clause
            // placeholder.
            _objInsertList.Add(CurrentMeasurement.MeasurementID.ToString());


            _sSQL = string.Format(_sSQL, _objInsertList.ToArray());

            try
            {
                // The return value of AttachAndExecuteSQL is ignored, so true means only that no
                // exception was raised, even if no row matched the mes_id.
                AttachAndExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
