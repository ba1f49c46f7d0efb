/*
 * Brings the measurement tables of the session schema up to a given program version. It also sends
 * measurement lookups, saves and updates to the right table for each sensor group. Private methods
 * probe information_schema.columns and return schema-change SQL as text, and VersionUpdate picks
 * which of them to call and runs the joined script through AttachAndExecuteSQL in one call.
 * GetTableName and GetPrimeValueColumnName map a sensor group to its table and main value column,
 * which the lookups splice into query text held in the shared _sSQL field. Saves and updates
 * either run inside a transaction opened here or, in AttachAndSaveMeasurement, without one.
 */
using System;
using RentaZo.Base_Forms;
using RentaZo.Base_Classes;
using RentaZo.Database;
using RentaZo.Sensor;

namespace RentaZo.Measurement
{
    /// <summary>
    /// Class MeasurementDataAccess
    /// Provides the ability to   obtain data for a measurement class from database
    ///                           save a measurement to a database
    ///                           update a measurement
    /// </summary>
    public partial class MeasurementDataAccess : DataAccess
    {
        #region Methods
        #region VersionUpdate
        /// <summary>
        /// Builds the script that renames and adds columns in the humidity, temperature, ultrasound
        /// and accelerometer tables, but does not run it. Each change is guarded by a probe of
        /// information_schema.columns in DAShared.SessionSchema: a rename is appended only while
        /// the old column is still present, and an add only while the column is missing. All probes
        /// run before the script executes, so every probe sees the schema as it was when the method
        /// was called.
        /// </summary>
        private string Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()
        {
            // One variable is reused for every probe, so the finally block can close whichever
            // reader is current if a probe throws.
            System.Data.IDataReader rsSchema = null;
            try
            {


                string sSQL = string.Empty;
                // Reset to false before each probe so that one column check never carries its
                // result into the next.
                bool Exists = false;

                // Changes in Humidity
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_humiditybasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_rms';");
                // The probe filters on table, schema and column name, so any returned row means
                // the column exists; no row leaves Exists false.
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                // Closed before the next ExecuteReader reassigns rsSchema, so only one probe
                // reader is open at a time.
                rsSchema.Close();
                if (Exists)
                {
                    // A rename keeps the stored values under the new name. GetPrimeValueColumnName
                    // returns mes_dry for humidity, the name this rename produces.
                    sSQL += "ALTER TABLE tbl_tran_measur_humiditybasic RENAME COLUMN mes_rms TO mes_dry;";
                }

                Exists = false;
                // Probed separately from the first rename, so a table where only one of the two
                // old columns remains gets only the rename it still needs.
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_humiditybasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_peak';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (Exists)
                {
                    sSQL += "ALTER TABLE tbl_tran_measur_humiditybasic RENAME COLUMN mes_peak TO mes_relativehumidity;";
                }


                // Changes in Temperature
                Exists = false;
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_tempbasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_emissivity';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                // For additions the test is inverted: the statement is appended only when the
                // probe returned no row.
                if (!Exists)
                {
                    // With a DEFAULT clause, rows already in the table receive 1 in the new
                    // column.
                    sSQL += "ALTER TABLE tbl_tran_measur_tempbasic ADD COLUMN mes_emissivity double precision DEFAULT 1;";
                }


                // Changes in Ultrasound Basic
                Exists = false;
                // The ultrasound tables gain mes_realpeak by addition, while the accelerometer
                // tables below get the same name by renaming mes_peak.
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultrabasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_realpeak';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (!Exists)
                {
                    // Added without a default, so rows already in the table hold null in
                    // mes_realpeak.
                    sSQL += "ALTER TABLE tbl_tran_measur_ultrabasic ADD COLUMN mes_realpeak double precision;";
                }

                Exists = false;
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultrabasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_recordtime';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (!Exists)
                {
                    sSQL += "ALTER TABLE tbl_tran_measur_ultrabasic ADD COLUMN mes_recordtime integer;";
                }

                Exists = false;
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultrabasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_samplerate';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (!Exists)
                {
                    // Existing rows take 128000 as their mes_samplerate; the static accelerometer
                    // table below gets the same default.
                    sSQL += "ALTER TABLE tbl_tran_measur_ultrabasic ADD COLUMN mes_samplerate integer DEFAULT 128000;";
                }

                Exists = false;
                // Unlike the column changes, this statement has no probe. Each time the returned
                // script runs, mes_filter is multiplied by 10 again, so 5 becomes 50, and 500
                // after a second run.
                sSQL += "update tbl_tran_measur_ultrabasic set mes_filter = mes_filter * 10;";


                // Changes in Ultrasound Extended
                Exists = false;
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultraextended' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_realpeak';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (!Exists)
                {
                    sSQL += "ALTER TABLE tbl_tran_measur_ultraextended ADD COLUMN mes_realpeak double precision;";
                }

                Exists = false;
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultraextended' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_recordtime';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (!Exists)
                {
                    sSQL += "ALTER TABLE tbl_tran_measur_ultraextended ADD COLUMN mes_recordtime integer;";
                }

                Exists = false;
                // Same unprobed scaling by 10 as for the basic ultrasound table, applied to the
                // extended table.
                sSQL += "update tbl_tran_measur_ultraextended set mes_filter = mes_filter * 10;";


                // Changes in Accelerometer Static
                Exists = false;
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_accelerobasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_peak';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (Exists)
                {
                    // After this rename the static accelerometer peak value lives in mes_realpeak,
                    // matching the column name the ultrasound tables receive.
                    sSQL += "ALTER TABLE tbl_tran_measur_accelerobasic RENAME COLUMN mes_peak TO mes_realpeak;";
                }

                Exists = false;
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_accelerobasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_speed';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (!Exists)
                {
                    // Only the static table gains mes_speed in this script; the extended table
                    // receives it from the separate speed-column method.
                    sSQL += "ALTER TABLE tbl_tran_measur_accelerobasic ADD COLUMN mes_speed double precision;";
                }

                Exists = false;
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_accelerobasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_recordtime';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (!Exists)
                {
                    sSQL += "ALTER TABLE tbl_tran_measur_accelerobasic ADD COLUMN mes_recordtime integer;";
                }

                Exists = false;
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_accelerobasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_samplerate';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (!Exists)
                {
                    // Same 128000 default as the basic ultrasound table.
                    sSQL += "ALTER TABLE tbl_tran_measur_accelerobasic ADD COLUMN mes_samplerate integer DEFAULT 128000;";
                }

                Exists = false;
                // Changes in Accelerometer Dynamic
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_acceleroextended' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_peak';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (Exists)
                {
                    // The extended accelerometer table gets only the peak rename and
                    // mes_recordtime here. Its mes_speed column comes from the script
                    // VersionUpdate builds for a later version.
                    sSQL += "ALTER TABLE tbl_tran_measur_acceleroextended RENAME COLUMN mes_peak TO mes_realpeak;";
                }

                Exists = false;
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_acceleroextended' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_recordtime';");
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (!Exists)
                {
                    sSQL += "ALTER TABLE tbl_tran_measur_acceleroextended ADD COLUMN mes_recordtime integer;";
                }

                Exists = false;

                // The script always holds at least the two mes_filter updates, so the text
                // returned here is never empty and VersionUpdate always executes it for this
                // version.
                return sSQL;
            }
            catch (Exception e)
            {
                // Any failure while probing reaches the caller as GARRALIAException carrying only
                // the message text.
                throw new GARRALIAException(e.Message, "MeasurementDataAccess", "Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()");
            }
            finally
            {
                // Covers the path where a probe throws before its own Close; on the normal path
                // the last reader is closed a second time here.
                if (rsSchema != null)
                {
                    rsSchema.Close();
                }
            }
        }

        /// <summary>
        /// Returns a single ADD COLUMN for mes_speed in the extended accelerometer table, or an
        /// empty string when the probe finds the column already there. VersionUpdate appends the
        /// filter and mixer script to this result.
        /// </summary>
        private string Add_column_speed_for_Accelero_dynamic_2012November16()
        {
            System.Data.IDataReader rsSchema = null;
            try
            {


                string sSQL = string.Empty;
                bool Exists = false;

                // Changes in Accelerometer Dynamic
                rsSchema = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_acceleroextended' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_speed';");
                // Any row from the column probe means mes_speed already exists.
                if (rsSchema.Read())
                {
                    Exists = true;
                }
                rsSchema.Close();
                if (!Exists)
                {
                    sSQL += "ALTER TABLE tbl_tran_measur_acceleroextended ADD COLUMN mes_speed double precision;";
                }

                Exists = false;

                // An empty result does not stop the version step, because the cleanup script
                // appended after it is never empty.
                return sSQL;
            }
            catch (Exception e)
            {
                // Failures reach the caller as GARRALIAException with the original message and
                // this method's name.
                throw new GARRALIAException(e.Message, "MeasurementDataAccess", "Add_column_speed_for_Accelero_dynamic_2012November16()");
            }
            finally
            {
                if (rsSchema != null)
                {
                    rsSchema.Close();
                }
            }
        }

        /// <summary>
        /// Returns fixed UPDATE statements keyed on mes_softid that reset the mixer, resonant and
        /// filter settings in the ultrasound and accelerometer tables. It queries nothing, so no
        /// reader is opened and the finally block always finds rsSchema null.
        /// </summary>
        private string Clean_filter_and_mixer_settings_2012November16()
        {
            System.Data.IDataReader rsSchema = null;
            try
            {

                string sSQL = string.Empty;

                // Order matters within the basic ultrasound statements. Rows matched here get
                // mes_mixer 2 first, so the next statement's test mes_mixer not in (0, 1, 2) no
                // longer selects them unless their mes_softid matches its own value.
                sSQL += "update tbl_tran_measur_ultrabasic set mes_mixer = 2, mes_resonant = 0 where (mes_softid = '0x0219' or mes_softid = '0x0229') and mes_mixer is not null;";
                // Rows whose mes_mixer is null are not picked by the not in test, because
                // comparing null yields unknown in SQL; they change only through the mes_softid
                // match. A row with mes_mixer 7, for example, ends with mixer 1 and resonant
                // 38460.
                sSQL += "update tbl_tran_measur_ultrabasic set mes_mixer = 1, mes_resonant = 38460 where mes_softid = '0x020B' or mes_mixer not in (0, 1, 2);";

                // The extended ultrasound table gets only this second kind of reset, matched on
                // its own mes_softid value.
                sSQL += "update tbl_tran_measur_ultraextended set mes_mixer = 1, mes_resonant = 38460 where mes_softid = '0x030B' or mes_mixer not in (0, 1, 2);";

                // Every row of the static accelerometer table gets mixer 2 and resonant 0 with no
                // condition; only mes_filter then depends on mes_softid.
                sSQL += "update tbl_tran_measur_accelerobasic set mes_mixer = 2, mes_resonant = 0;";
                // Rows with any other mes_softid keep their current mes_filter.
                sSQL += "update tbl_tran_measur_accelerobasic set mes_filter = 170 where mes_softid = '0x0C01';";
                sSQL += "update tbl_tran_measur_accelerobasic set mes_filter = 180 where mes_softid = '0x0C02';";

                // Same unconditional reset followed by mes_softid-based filter values, applied to
                // the extended accelerometer table.
                sSQL += "update tbl_tran_measur_acceleroextended set mes_mixer = 2, mes_resonant = 0;";
                sSQL += "update tbl_tran_measur_acceleroextended set mes_filter = 170 where mes_softid = '0x0E01';";
                sSQL += "update tbl_tran_measur_acceleroextended set mes_filter = 180 where mes_softid = '0x0E02';";

                // Never empty, so the VersionUpdate case that appends this text always executes a
                // script.
                return sSQL;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "MeasurementDataAccess", "Clean_filter_and_mixer_settings_2012November16()");
            }
            finally
            {
                if (rsSchema != null)
                {
                    rsSchema.Close();
                }
            }
        }

        /// <summary>
        /// To call the specific method to update the DB version as per the versioning file
        /// </summary>
        /// <param name="CurrentVersion">UASVersions Enum</param>
        /// <returns>bool</returns>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            // Maps one version value to its work. Script-producing cases set sSQL. The wavefile
            // cases open a BackgroundProcess dialog and block in ShowDialog until it closes,
            // leaving sSQL empty. The other listed cases, and any value not listed, do nothing.
            // The result is true only when a non-empty script was executed without an exception.
            try
            {
                bool bResult = false;
                string sSQL = string.Empty;
                switch (CurrentVersion)
                {
                    case BLShared.UASVersions.Add_Humidity_Accelarometer_Tables_2010Mar12:
                    // Both values run the same table-creation script, so the rerun value repeats
                    // that version's work.
                    case BLShared.UASVersions.Add_Humidity_Accelarometer_Tables_2010Mar12_RerunForBugFix:
                        sSQL = Add_Humidity_Accelarometer_Tables_2010Mar12();
                        break;
                    case BLShared.UASVersions.Add_Compressed_Column_To_WaveFile_2010Aug19:
                        // The wavefile work runs inside the modal dialog. Because sSQL stays
                        // empty, VersionUpdate returns false for this case even after that work
                        // finishes.
                        BackgroundProcess Background = new BackgroundProcess(BackgroundProcess.Processes.ModifyWavefileStruct);
                        Background.ShowDialog();
                        break;
                    case BLShared.UASVersions.Compress_Existing_Wavefiles_2010Aug23:
                        BackgroundProcess CompressWavefiles = new BackgroundProcess(BackgroundProcess.Processes.CompressWavefiles);
                        CompressWavefiles.ShowDialog();
                        break;

                    case BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                        sSQL = Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17();
                        break;

                    case BLShared.UASVersions.Update_MeasurementNodes_names_and_Add_speed_for_vib_dyn_2012November16:
                        sSQL = Add_column_speed_for_Accelero_dynamic_2012November16();
                        // The speed-column script may be empty, but the cleanup script never is.
                        // This case therefore always executes a script and returns true unless
                        // execution throws.
                        sSQL += Clean_filter_and_mixer_settings_2012November16();
                        break;

                    // These versions need no work here; they leave the script empty and return
                    // false.
                    case BLShared.UASVersions.Add_ImageName_Column_To_SysImage_2010Oct01:
                        break;
                    case BLShared.UASVersions.Add_Sensor_Parameter_Columns_2009Oct27_RerunForBugFix:
                        break;
                    case BLShared.UASVersions.Add_Navigation_Pane_2010Mar08_RerunForBugFix:
                        break;
                    case BLShared.UASVersions.Rename_Sensors_Name_2011April27:
                        break;
                }
                // The joined script is sent in one call, and when nothing was gathered no database
                // call is made.
                if (sSQL != string.Empty)
                {
                    AttachAndExecuteSQL(sSQL);
                    bResult = true;
                }

                return bResult;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
        #endregion VersionUpdate
        #region methods
        #region General
        #region GetTableName
        /// <summary>
        /// Retrieves table name for a specified SensorGroups type
        /// </summary>
        /// <param name="CurrentType">
        /// SensorGroups.Temperature
        /// SensorGroups.Radiometer
        /// SensorGroups.Ultrasound_Basic
        /// SensorGroups.Ultrasound_Extended
        /// SensorGroups.Acoustic_Extended
        /// SensorGroups.Acoustic_Basic
        /// </param>
        /// <returns>Table name string.if not found returns an empty string</returns>
        private string GetTableName(RentaZo.Sensor.SensorBusinessLogic.SensorGroups CurrentType)
        {
            // Gives one table per sensor group. Any group without a case gets an empty string, and
            // the query methods here would then send SQL with no table name; the database error
            // reaches their callers as an exception.
            switch (CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    return "tbl_tran_measur_ultrabasic";
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    return "tbl_tran_measur_ultraextended";
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    return "tbl_tran_measur_acousticbasic";
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    return "tbl_tran_measur_acousticextended";
                case SensorBusinessLogic.SensorGroups.RPM:
                    return "tbl_tran_measur_rpmbasic";
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    return "tbl_tran_measur_tempbasic";
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    return "tbl_tran_measur_massflowbasic";
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return "tbl_tran_measur_humiditybasic";
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    return "tbl_tran_measur_accelerobasic";
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return "tbl_tran_measur_acceleroextended";
                default:
                    return string.Empty;
            }
        }
        #endregion GetTableName
        #region GetPrimeValueColumnName
        /// <summary>
        /// Retrieves Prime value column name for a specified measurement
        /// </summary>
        /// <param name="CurrentType">
        /// SensorGroups.Temperature
        /// SensorGroups.Radiometer
        /// SensorGroups.Ultrasound_Basic
        /// SensorGroups.Ultrasound_Extended
        /// SensorGroups.Acoustic_Extended
        /// SensorGroups.Acoustic_Basic
        /// </param>
        /// <returns>column name</returns>
        private string GetPrimeValueColumnName(SensorBusinessLogic.SensorGroups CurrentType)
        {
            // Every mapped group uses mes_rms except humidity, whose value column is mes_dry after
            // the column migration's rename. GetMeasurementID compares against this column, so
            // this mapping must stay in step with that rename. A group without a case gets an
            // empty name.
            switch (CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.RPM:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return "mes_dry";
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return "mes_rms";
                default:
                    return string.Empty;
            }
        }
        #endregion GetPrimeValueColumnName
        #region IsManualMeasurement
        /// <summary>
        /// Retrieves is manual flag for a specified measurement
        /// </summary>
        /// <param name="MeasurementID">ID</param>
        /// <param name="CurrentType">
        /// SensorGroups.Temperature
        /// SensorGroups.Radiometer
        /// SensorGroups.Ultrasound_Basic
        /// SensorGroups.Ultrasound_Extended
        /// SensorGroups.Acoustic_Extended
        /// SensorGroups.Acoustic_Basic
        /// </param>
        /// <returns>Is Manual flag</returns>
        public bool IsManualMeasurement(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            System.Data.IDataReader rsData = null;
            bool result = false;
            try
            {


                // Reads mes_flag for the row whose mes_id equals MeasurementID, written into the
                // SQL text as a number. When no row matches, result stays false.
                _sSQL = "select mes_flag from " + GetTableName(CurrentType) + " where mes_id=" + MeasurementID + ";";

                rsData = ExecuteReader(_sSQL);
                if (rsData.Read())
                {
                    // mes_flag is read as text and then as an integer: 0 means false, any other
                    // number true. A null flag gives an empty string, which Convert.ToInt32
                    // rejects, so it surfaces as GARRALIAException.
                    result = Convert.ToBoolean(Convert.ToInt32(rsData["mes_flag"].ToString()));
                }
                // Closed as soon as the flag is read; the finally block repeats the close and also
                // covers a failed read.
                rsData.Close();

                return result;
            }

            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "MeasurementDataAccess", "IsManualMeasurement(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)");
            }
            finally
            {
                if (rsData != null)
                {
                    rsData.Close();
                }
            }
        }
        #endregion IsManualMeasurement

        #region RetrieveSensitivity
        public double? RetrieveSensitivity(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            System.Data.IDataReader rsData = null;
            double? result = null;
            try
            {
                // Only the three extended groups have mes_sensivity queried; every other group
                // returns null without touching the database.
                switch (CurrentType)
                {
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        _sSQL = "select mes_sensivity from " + GetTableName(CurrentType) + " where mes_id=" + MeasurementID + ";";
                        rsData = ExecuteReader(_sSQL);
                        double dbl;
                        if (rsData.Read() && double.TryParse(rsData["mes_sensivity"].ToString(), out dbl))
                            result = Convert.ToDouble(rsData["mes_sensivity"].ToString());
                        rsData.Close();
                        break;
                }

                return result;
            }

            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "MeasurementDataAccess", "IsManualMeasurement(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)");
            }
            finally
            {
                if (rsData != null)
                {
                    rsData.Close();
                }
            }
        }
        #endregion RetrieveSensitivity

        #endregion General
        #region IsMeasurementExists
        /// <summary>
        /// Checks measurements existance in Database
        /// </summary>
        /// <param name="CategoryID">Measurement nodes category ID</param>
        /// <param name="PrimeValue">Prime value of measurement</param>
        /// <param name="MeasureDate">Date of measurement</param>
        /// <param name="CurrentType">
        /// SensorGroups.Temperature
        /// SensorGroups.Radiometer
        /// SensorGroups.Ultrasound_Basic
        /// SensorGroups.Ultrasound_Extended
        /// SensorGroups.Acoustic_Extended
        /// SensorGroups.Acoustic_Basic
        /// </param>
        /// <returns>true if exists else false.throws exception if error</returns>
        public bool IsMeasurementExists(int CategoryID, double PrimeValue, DateTime MeasureDate, RentaZo.Sensor.SensorBusinessLogic.SensorGroups CurrentType)
        {
            bool bIsExists = false;

            try
            {
                // The existence check is a GetMeasurementID lookup with the same node, value and
                // date, so both methods agree on what counts as the same measurement.
                int? nMeasurementID = GetMeasurementID(CategoryID, PrimeValue, MeasureDate, CurrentType);
                // For how the GetMeasurementID works it's either has value or null.
                if (nMeasurementID != null)
                {
                    bIsExists = true;
                }

                // Logged at Verbose after every check, found or not. The date here is formatted
                // with the current culture, not the invariant one used in the query.
                string sMessage = "Cheked for the measurement. DB " + _Database.DbType + " measurementnode id = " + CategoryID + "Prime value = " + PrimeValue + "datetime = " + MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss") + " Found - " + bIsExists;
                Log.Instance.LogMsg(sMessage, Log.Level.Verbose);

                return bIsExists;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }
        #endregion
        #region GetMeasurementID
        /// <summary>
        /// Obtains a measurement
        /// </summary>
        /// <param name="CategoryID">Measurement nodes category ID</param>
        /// <param name="PrimeValue">Prime value of measurement</param>
        /// <param name="MeasureDate">Date of measurement</param>
        /// <param name="CurrentType">
        /// SensorGroups.Temperature
        /// SensorGroups.Radiometer
        /// SensorGroups.Ultrasound_Basic
        /// SensorGroups.Ultrasound_Extended
        /// SensorGroups.Acoustic_Extended
        /// SensorGroups.Acoustic_Basic
        /// </param>
        /// <returns>measurement id if exists else null</returns>
        /// 	throw if error
        public int? GetMeasurementID(int CategoryID, double PrimeValue, DateTime MeasureDate, RentaZo.Sensor.SensorBusinessLogic.SensorGroups CurrentType)
        {
            int? MeasurementID = null;
            System.Data.IDataReader rsData = null;

            // A measurement is matched by node, exact prime value and timestamp to the second.
            // PrimeValue is formatted with BLShared.DefaultCulture, so the number text depends on
            // that culture rather than the thread's current culture. The comparison is plain
            // equality on a double: 12.5 matches only a stored 12.5.
            _sSQL = "select mes_id from " + GetTableName(CurrentType) + " where node_id=" + CategoryID;
            _sSQL += " and " + GetPrimeValueColumnName(CurrentType) + "=" + PrimeValue.ToString(BLShared.DefaultCulture);
            // The month is written as an abbreviated name in the invariant culture, for example
            // 05/Mar/2012 14:07:09. The database has to parse that text, and the literal carries
            // no fractions of a second.
            _sSQL += " and mes_datetime='" + MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "';";

            try
            {
                rsData = ExecuteReader(_sSQL, true);
                // Only the first row is read, so if several rows match, the id returned is
                // whichever one the database lists first.
                if (rsData.Read())
                {
                    MeasurementID = Convert.ToInt32(rsData["mes_id"].ToString());
                }
                // Closed before logging so the reader is not held open; the finally block repeats
                // the close for the error path.
                rsData.Close();

                // Logging
                string sMessage;

                // Every lookup is logged at Verbose, and the id is appended only when one was
                // found. The date again uses the current culture.
                sMessage = "reading from DB " + _Database.DbType + " measurementnode id = " + CategoryID + GetPrimeValueColumnName(CurrentType) + " = " + PrimeValue + "datetime = " + MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                if (MeasurementID != null) { sMessage = sMessage + " id found = " + MeasurementID; }
                Log.Instance.LogMsg(sMessage, Log.Level.Verbose);

                return MeasurementID;
            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                if (rsData != null)
                {
                    rsData.Close();
                }
            }
        }
        #endregion GetMeasurementID
        #region SaveMeasurement
        /// <summary>
        ///  Saves a measurement
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        /// <param name="CurrentType">
        /// SensorGroups.Temperature
        /// SensorGroups.Radiometer
        /// SensorGroups.Ultrasound_Basic
        /// SensorGroups.Ultrasound_Extended
        /// SensorGroups.Acoustic_Extended
        /// SensorGroups.Acoustic_Basic
        /// </param>
        /// <returns>new measurement id if Add OK else null</returns>
        /// 	throw if error
        public int? SaveMeasurement(MeasurementBase CurrentMeasurement, SensorBusinessLogic.SensorGroups CurrentType)
        {
            int? nReturnValue = null;

            try
            {
                // One transaction spans the type-specific save. It is committed only when that
                // save returns an id, and rolled back when the save returns null, when the group
                // is unknown, or when anything throws.
                _Database.BeginTransaction();
                switch (CurrentType)
                {
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                        // The as cast yields null instead of throwing when CurrentMeasurement is
                        // not a BasicMeasurement, so a mismatched object reaches the save method
                        // as null.
                        nReturnValue = SaveUltrasoundBasicMeasurement(CurrentMeasurement as BasicMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                        nReturnValue = SaveUltrasoundExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                        nReturnValue = SaveAcousticBasicMeasurement(CurrentMeasurement as BasicMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                        nReturnValue = SaveAcousticExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.RPM:
                        nReturnValue = SaveRPMBasicMeasurement(CurrentMeasurement as RPMMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Tempreture:
                        nReturnValue = SaveTemperatureMeasurement(CurrentMeasurement as TemperatureMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.MassFlow:
                        nReturnValue = SaveMassFlowBasicMeasurement(CurrentMeasurement as MFLMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                        nReturnValue = SaveHumidityMeasurement(CurrentMeasurement as HumidityMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                        nReturnValue = SaveAcceleroStaticMeasurement(CurrentMeasurement as AcceleroStaticMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        nReturnValue = SaveAcceleroDynamicMeasurement(CurrentMeasurement as AcceleroDynamicMeasurement);
                        break;
                    default:
                        // An unknown group is logged as an error and treated like a failed save,
                        // which leads to the rollback below.
                        Log.Instance.LogMsg("Unknown sensor group type " + CurrentType + " passed to SaveMeasurement function in MeasurementDataAccess", Log.Level.Error);
                        nReturnValue = null;
                        break;
                }

                if (nReturnValue != null)
                {
                    _Database.CommitTransaction();
                }
                else
                {
                    _Database.RollBackTransaction();
                }

                return nReturnValue;
            }
            catch (Exception e)
            {
                // Rolled back before rethrowing, so nothing from a failed save is committed.
                _Database.RollBackTransaction();

                throw e;
            }
        }
        #endregion SaveMeasurement
        #region AttachAndSaveMeasurement
        /// <summary>
        ///  Saves a measurement
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        /// <param name="CurrentType">
        /// SensorGroups.Temperature
        /// SensorGroups.Radiometer
        /// SensorGroups.Ultrasound_Basic
        /// SensorGroups.Ultrasound_Extended
        /// SensorGroups.Acoustic_Extended
        /// SensorGroups.Acoustic_Basic
        /// </param>
        /// <returns>new measurement id if Add OK else null</returns>
        /// 	throw if error
        public int? AttachAndSaveMeasurement(MeasurementBase CurrentMeasurement, SensorBusinessLogic.SensorGroups CurrentType)
        {
            int? nReturnValue = null;

            try
            {
                // Uses the same dispatch as SaveMeasurement but begins, commits and rolls back
                // nothing. Whether these writes are grouped with others depends on any transaction
                // the caller has already opened on _Database.
                switch (CurrentType)
                {
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                        nReturnValue = SaveUltrasoundBasicMeasurement(CurrentMeasurement as BasicMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                        nReturnValue = SaveUltrasoundExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                        nReturnValue = SaveAcousticBasicMeasurement(CurrentMeasurement as BasicMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                        nReturnValue = SaveAcousticExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.RPM:
                        nReturnValue = SaveRPMBasicMeasurement(CurrentMeasurement as RPMMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Tempreture:
                        nReturnValue = SaveTemperatureMeasurement(CurrentMeasurement as TemperatureMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.MassFlow:
                        nReturnValue = SaveMassFlowBasicMeasurement(CurrentMeasurement as MFLMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                        nReturnValue = SaveHumidityMeasurement(CurrentMeasurement as HumidityMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                        nReturnValue = SaveAcceleroStaticMeasurement(CurrentMeasurement as AcceleroStaticMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        nReturnValue = SaveAcceleroDynamicMeasurement(CurrentMeasurement as AcceleroDynamicMeasurement);
                        break;
                    default:
                        Log.Instance.LogMsg("Unknown sensor group type " + CurrentType + " passed to SaveMeasurement function in MeasurementDataAccess", Log.Level.Error);
                        nReturnValue = null;
                        break;
                }

                // Only successful saves are logged, with the new id and the measurement's ToString
                // text. An unknown group was already logged as an error in the switch.
                if (nReturnValue != null)
                {
                    string sLogMessage = "measurement data saved to DB " + _Database.DbType + " new id= " + nReturnValue + " info " + CurrentMeasurement.ToString();
                    Log.Instance.LogMsg(sLogMessage, Log.Level.Verbose);
                }

                return nReturnValue;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion AttachAndSaveMeasurement
        #region UpdateMeasurement
        /// <summary>
        /// To Update the measurement
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        /// <param name="CurrentType">
        /// SensorGroups.Temperature
        /// SensorGroups.Radiometer
        /// SensorGroups.Ultrasound_Basic
        /// SensorGroups.Ultrasound_Extended
        /// SensorGroups.Acoustic_Extended
        /// SensorGroups.Acoustic_Basic
        /// </param>
        /// <returns>true if Update else false</returns>
        /// 	throw if error
        public bool UpdateMeasurement(MeasurementBase CurrentMeasurement, SensorBusinessLogic.SensorGroups CurrentType)
        {
            bool bOperationSuccessful = false;

            try
            {

                // Same transaction rule as SaveMeasurement, driven by the boolean: true commits,
                // while false or an exception rolls back.
                _Database.BeginTransaction();
                switch (CurrentType)
                {
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                        bOperationSuccessful = UpdateUltrasoundBasicMeasurement(CurrentMeasurement as BasicMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                        bOperationSuccessful = UpdateUltrasoundExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                        bOperationSuccessful = UpdateAcousticBasicMeasurement(CurrentMeasurement as BasicMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                        bOperationSuccessful = UpdateAcousticExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.RPM:
                        bOperationSuccessful = UpdateRPMBasicMeasurement(CurrentMeasurement as RPMMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Tempreture:
                        bOperationSuccessful = UpdateTemperatureMeasurement(CurrentMeasurement as TemperatureMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.MassFlow:
                        bOperationSuccessful = UpdateMassFlowBasicMeasurement(CurrentMeasurement as MFLMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                        bOperationSuccessful = UpdateHumidityMeasurement(CurrentMeasurement as HumidityMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                        bOperationSuccessful = UpdateAcceleroStaticMeasurement(CurrentMeasurement as AcceleroStaticMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        bOperationSuccessful = UpdateAcceleroDynamicMeasurement(CurrentMeasurement as AcceleroDynamicMeasurement);
                        break;
                    default:
                        // An unknown group counts as a failed update, so the transaction is rolled
                        // back and nothing is committed.
                        Log.Instance.LogMsg("Unknown sensor group type " + CurrentType + " passed to UpdateMeasurement function in MeasurementDataAccess", Log.Level.Error);
                        bOperationSuccessful = false;
                        break;
                }

                if (bOperationSuccessful)
                {
                    _Database.CommitTransaction();
                }
                else
                {
                    _Database.RollBackTransaction();
                }

                return bOperationSuccessful;
            }
            catch (Exception e)
            {
                // Rolled back before the exception is rethrown to the caller, so a failed update
                // leaves no committed changes.
                _Database.RollBackTransaction();

                throw e;
            }
        }
        #endregion UpdateMeasurement
        #endregion methods
        #endregion Methods
    }
}
