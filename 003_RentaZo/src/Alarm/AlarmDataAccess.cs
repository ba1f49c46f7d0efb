/*
 * Stores and loads alarm definitions in a PostgreSQL database by building SQL text and running it
 * through the inherited DataAccess helpers and the _Database object. An alarm is one row in
 * tbl_mast_alarmheader plus optional absolute, safe and relative detail rows keyed by ah_id, and
 * the relative detail has level rows of its own. Saves insert the header first to obtain its ID,
 * updates change the header in place and then delete and re-insert the details, and loads read the
 * header before filling each part in turn. The class also returns scripts that create the tables
 * or upgrade an existing schema, keeps the in-memory alarm-level and category caches in step, and
 * computes and stores per-node reference values for relative alarms. Methods taking an
 * IDbTransaction leave opening, committing and closing to their caller, while the transaction-less
 * SaveNewAlarm and UpdateAlarm open the connection, run their own transaction and close it in
 * finally.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using RentaZo.Database;
using AlarmBL = RentaZo.Alarm.AlarmBusinessLogic;
using RentaZo.Base_Classes;

namespace RentaZo.Alarm
{
    /// <summary>
    /// Relies on the DataAccess base for ExecuteReader, ExecuteSQL, AttachAndExecuteSQL and the
    /// _Database member. Most methods catch any exception and rethrow GARRALIAException with the
    /// message and a class and method label, so callers mostly see that one exception type.
    /// </summary>
    public class AlarmDataAccess : DataAccess
    {
        #region "Private Function"

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal: a'b becomes
        /// a''b. A null stays null, and string.Format later renders null as nothing, so a null
        /// SoftID ends up as '' in the SQL text.
        /// </summary>
        private static string QuoteSafe(string Value)
        {
            return Value == null ? null : Value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a string array of IDs into a comma list for an SQL IN clause, keeping only entries
        /// that int.TryParse accepts. With default integer parsing, surrounding spaces and a
        /// leading sign are allowed: {"12", " 7", "x", "-3"} gives "12,7,-3". An empty array, or
        /// one with no numeric entry, gives an empty string, which the callers place between the
        /// parentheses as is. A null array throws in the foreach, and the caller's catch wraps it.
        /// </summary>
        private static string JoinIDs(string[] IDs)
        {
            List<string> _IDs = new List<string>();
            foreach (string _ID in IDs)
            {
                int _Parsed;
                if (int.TryParse(_ID, out _Parsed))
                    _IDs.Add(_Parsed.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return string.Join(",", _IDs.ToArray());
        }

        /// <summary>
        /// Returns a drop-then-create script for the alarm header table and its ID sequence, so
        /// running it wipes any existing header rows. The table is dropped before the sequence
        /// because the ah_id default refers to the sequence, and the sequence is created before the
        /// table for the same reason. The soft_id foreign key needs tbl_mast_sensors to exist
        /// already.
        /// </summary>
        private string CreateAlarmHeader()
        {
            string SQL_to_Del = "DROP TABLE IF EXISTS tbl_mast_alarmheader;" +
                                "DROP SEQUENCE IF EXISTS seq_alarmheader;";
            // ON UPDATE CASCADE carries a changed sensor soft_id into the header rows, while ON
            // DELETE NO ACTION makes the database refuse to delete a sensor that still has alarms,
            // until the delete-cascade script further down replaces this constraint. uq_alarmname
            // makes an alarm name unique across all sensors, which is why AlarmNameExsits and
            // GetAlarmID can expect at most one row per name.
            string SQL_to_Add = "CREATE SEQUENCE seq_alarmheader " +
                                    " INCREMENT 1 " +
                                    " MINVALUE 1 " +
                                    " MAXVALUE 9223372036854775807 " +
                                    " START 1 " +
                                    " CACHE 1;" +
                                "ALTER TABLE seq_alarmheader OWNER TO postgres;" +
                                "CREATE TABLE tbl_mast_alarmheader (" +
                                    " ah_id integer NOT NULL DEFAULT nextval('seq_alarmheader'::regclass)," +
                                    " ah_name character varying(50) NOT NULL," +
                                    " trigger_on smallint NOT NULL," +
                                    " soft_id character varying(6) NOT NULL," +
                                    " uid uuid," +
                                    " active boolean DEFAULT true," +
                                    " CONSTRAINT pk_alarmheader PRIMARY KEY (ah_id)," +
                                    " CONSTRAINT fk_sensors FOREIGN KEY (soft_id) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE" +
                                        "  ON UPDATE CASCADE ON DELETE NO ACTION," +
                                    " CONSTRAINT uq_alarmname UNIQUE (ah_name)" +
                                ")" +
                                "WITH (" +
                                    "OIDS=FALSE" +
                                ");" +
                                "ALTER TABLE tbl_mast_alarmheader OWNER TO postgres;";

            return (SQL_to_Del + SQL_to_Add);
        }

        /// <summary>
        /// Script for the absolute-mode table, one row per alarm level holding a threshold, linked
        /// to the header by ah_id and to tbl_mast_alarmlevels by level_id. Both keys cascade on
        /// delete, so removing a header or a level also removes its threshold rows; DeleteAlarm
        /// relies on the first of these. It must run after CreateAlarmHeader, and
        /// tbl_mast_alarmlevels must already exist.
        /// </summary>
        private string CreateAbsoluteAlarm()
        {
            string SQL_to_Del = "DROP TABLE IF EXISTS tbl_mast_absolutealarm;" +
                                "DROP SEQUENCE IF EXISTS seq_absolutealarm;";
            string SQL_to_Add = "CREATE SEQUENCE seq_absolutealarm " +
                                    " INCREMENT 1 " +
                                    " MINVALUE 1 " +
                                    " MAXVALUE 9223372036854775807 " +
                                    " START 1 " +
                                    " CACHE 1;" +
                                "ALTER TABLE seq_absolutealarm OWNER TO postgres;" +
                                "CREATE TABLE tbl_mast_absolutealarm (" +
                                    " det_id integer NOT NULL DEFAULT nextval('seq_absolutealarm'::regclass), " +
                                    " ah_id integer NOT NULL, " +
                                    " level_id integer NOT NULL, " +
                                    " th_value double precision NOT NULL, " +
                                    " valid_on smallint NOT NULL," +
                                    " uid uuid," +
                                    " active boolean DEFAULT true," +
                                    " CONSTRAINT pk_absolutealarm PRIMARY KEY (det_id), " +
                                    " CONSTRAINT fk_alarmheader FOREIGN KEY (ah_id) " +
                                        "     REFERENCES tbl_mast_alarmheader (ah_id) MATCH SIMPLE " +
                                        "     ON UPDATE NO ACTION ON DELETE CASCADE, " +
                                    " CONSTRAINT fk_alarmlevels FOREIGN KEY (level_id) " +
                                        "     REFERENCES tbl_mast_alarmlevels (al_id) MATCH SIMPLE " +
                                        "     ON UPDATE NO ACTION ON DELETE CASCADE" +
                                ")" +
                                "WITH (" +
                                    "OIDS=FALSE" +
                                ");" +
                                "ALTER TABLE tbl_mast_absolutealarm OWNER TO postgres;";

            return (SQL_to_Del + SQL_to_Add);
        }

        /// <summary>
        /// Script for the relative-mode tables: one detail row per alarm in tbl_mast_relativealarm
        /// and its level rows in tbl_mast_relativelevels, linked by det_id. The level table is
        /// dropped first because its foreign key points at the detail table, and it is created last
        /// for the same reason. Deleting a header cascades to its detail row and from there to the
        /// levels, which UpdateRelativeModeAlarm relies on when it deletes only the detail row.
        /// </summary>
        private string CreateRelativeAlarms()
        {
            string SQL_to_Del = "DROP TABLE IF EXISTS tbl_mast_relativelevels;" +
                                "DROP TABLE IF EXISTS tbl_mast_relativealarm;" +
                                "DROP SEQUENCE IF EXISTS seq_relativelevels;" +
                                "DROP SEQUENCE IF EXISTS seq_relativealarm;";
            string SQL_to_Add = "CREATE SEQUENCE seq_relativealarm " +
                                    " INCREMENT 1 " +
                                    " MINVALUE 1 " +
                                    " MAXVALUE 9223372036854775807 " +
                                    " START 1 " +
                                    " CACHE 1;" +
                                "ALTER TABLE seq_relativealarm OWNER TO postgres;" +
                                "CREATE SEQUENCE seq_relativelevels " +
                                    " INCREMENT 1 " +
                                    " MINVALUE 1 " +
                                    " MAXVALUE 9223372036854775807 " +
                                    " START 1 " +
                                    " CACHE 1;" +
                                "ALTER TABLE seq_relativelevels OWNER TO postgres;" +
                                "CREATE TABLE tbl_mast_relativealarm (" +
                                    "  det_id integer NOT NULL DEFAULT nextval('seq_relativealarm'::regclass), " +
                                    " ah_id integer NOT NULL, " +
                                    " is_refvalue smallint NOT NULL, " +
                                    " refval_id integer," +
                                    " uid uuid," +
                                    " active boolean DEFAULT true," +
                                    " CONSTRAINT pk_relativealarm PRIMARY KEY (det_id), " +
                                    " CONSTRAINT fk_alarmheader FOREIGN KEY (ah_id) " +
                                        "     REFERENCES tbl_mast_alarmheader (ah_id) MATCH SIMPLE " +
                                        "     ON UPDATE NO ACTION ON DELETE CASCADE" +
                                ")" +
                                "WITH (" +
                                    "OIDS=FALSE" +
                                ");" +
                                "ALTER TABLE tbl_mast_relativealarm OWNER TO postgres;" +
                                "CREATE TABLE tbl_mast_relativelevels (" +
                                    "  rl_id integer NOT NULL DEFAULT nextval('seq_relativelevels'::regclass), " +
                                    " det_id integer NOT NULL, " +
                                    " rl_type smallint NOT NULL, " +
                                    " warning_value double precision, " +
                                    " danger_value double precision," +
                                    " uid uuid," +
                                    " active boolean DEFAULT true," +
                                    " CONSTRAINT pk_relativelevels PRIMARY KEY (rl_id), " +
                                    " CONSTRAINT fk_relativeheader FOREIGN KEY (det_id) " +
                                        "     REFERENCES tbl_mast_relativealarm (det_id) MATCH SIMPLE " +
                                        "     ON UPDATE NO ACTION ON DELETE CASCADE" +
                                ")" +
                                "WITH (" +
                                    "OIDS=FALSE" +
                                ");" +
                                "ALTER TABLE tbl_mast_relativelevels OWNER TO postgres;";

            return (SQL_to_Del + SQL_to_Add);
        }

        /// <summary>
        /// Script for the safe-mode table, holding one lower and one upper limit per alarm plus two
        /// smallint flags telling whether each limit applies; SaveSafeModeAlarm writes the flags as
        /// 0 or 1. Rows go with their header through the cascading foreign key.
        /// </summary>
        private string CreateSafeAlarm()
        {
            string SQL_to_Del = "DROP TABLE IF EXISTS tbl_mast_safealarm;" +
                                "DROP SEQUENCE IF EXISTS seq_safealarm;";
            string SQL_to_Add = "CREATE SEQUENCE seq_safealarm " +
                                    "  INCREMENT 1 " +
                                    " MINVALUE 1 " +
                                    " MAXVALUE 9223372036854775807 " +
                                    " START 1 " +
                                    " CACHE 1;" +
                                "ALTER TABLE seq_safealarm OWNER TO postgres;" +
                                "CREATE TABLE tbl_mast_safealarm (" +
                                    " det_id integer NOT NULL DEFAULT nextval('seq_safealarm'::regclass)," +
                                    " ah_id integer NOT NULL," +
                                    " lower_limit double precision NOT NULL, " +
                                    " upper_limit double precision NOT NULL, " +
                                    " has_lowlimit smallint NOT NULL, " +
                                    " has_uplimit smallint NOT NULL," +
                                    " uid uuid," +
                                    " active boolean DEFAULT true," +
                                    " CONSTRAINT pk_safealarm PRIMARY KEY (det_id), " +
                                    " CONSTRAINT fk_safealarmheader FOREIGN KEY (ah_id) " +
                                        "     REFERENCES tbl_mast_alarmheader (ah_id) MATCH SIMPLE " +
                                        "     ON UPDATE NO ACTION ON DELETE CASCADE" +
                                ")" +
                                "WITH (" +
                                    "OIDS=FALSE" +
                                ");" +
                                "ALTER TABLE tbl_mast_safealarm OWNER TO postgres;";

            return (SQL_to_Del + SQL_to_Add);
        }

        /// <summary>
        /// Builds a one-statement upgrade that sets trigger_on to FieldsOnTrigger.Value for each
        /// alarm whose sensor has a sensor type with st_key 4, 5 or 6, found through the two nested
        /// subqueries. The trigger_on&lt;&gt; test skips rows already holding that value, so a
        /// second run changes nothing. It only returns SQL; VersionUpdate runs it.
        /// </summary>
        public string Correct_NonUltrasonic_Alarm_Trriger2009Aug28()
        {
            string strSQL = string.Empty;
            // GetHashCode supplies the enum's numeric value, the same number that the loaders cast
            // back to FieldsOnTrigger; for an int-based enum, GetHashCode returns the member's
            // underlying value.
            strSQL = "update tbl_mast_alarmheader set trigger_on=" + AlarmBL.FieldsOnTrigger.Value.GetHashCode() +
                     " where soft_id in (Select soft_id from tbl_mast_sensors where st_id in (select st_id from tbl_mast_sensortypes where st_key in (4,5,6))) and trigger_on<>" +
                     AlarmBL.FieldsOnTrigger.Value.GetHashCode() + ";";
            return strSQL;
        }

        /// <summary>
        /// Builds seven updates that give each sensor-type key its own trigger field. Keys 4, 5 and
        /// 6 get RPM, Temperature and MFL wherever they differ, which overrides the Value trigger
        /// that the single-statement correction above wrote for those keys. Keys 9 and 8 are only
        /// remapped from USRMS or USMaxRMS: for key 9 these become RMSAcceleration and
        /// PeakAcceleration, for key 8 RelativeHumidity and Dry. Rows of keys 8 and 9 holding any
        /// other trigger are left alone.
        /// </summary>
        public string Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()
        {
            string strSQL = string.Empty;          
            strSQL += "update tbl_mast_alarmheader set trigger_on=" + AlarmBL.FieldsOnTrigger.RPM.GetHashCode() +
                     " where soft_id in (Select soft_id from tbl_mast_sensors where st_id in (select st_id from tbl_mast_sensortypes where st_key = 4)) and trigger_on<>" +
                     AlarmBL.FieldsOnTrigger.RPM.GetHashCode() + ";";
            strSQL += "update tbl_mast_alarmheader set trigger_on=" + AlarmBL.FieldsOnTrigger.Temperature.GetHashCode() +
                     " where soft_id in (Select soft_id from tbl_mast_sensors where st_id in (select st_id from tbl_mast_sensortypes where st_key = 5)) and trigger_on<>" +
                     AlarmBL.FieldsOnTrigger.Temperature.GetHashCode() + ";";
            strSQL += "update tbl_mast_alarmheader set trigger_on=" + AlarmBL.FieldsOnTrigger.MFL.GetHashCode() +
                     " where soft_id in (Select soft_id from tbl_mast_sensors where st_id in (select st_id from tbl_mast_sensortypes where st_key = 6)) and trigger_on<>" +
                     AlarmBL.FieldsOnTrigger.MFL.GetHashCode() + ";";
            // These key 9 and key 8 statements test trigger_on= instead of <>, so each one moves
            // only rows still holding the old field it names, and rows already holding a new field
            // are not matched again.
            strSQL += "update tbl_mast_alarmheader set trigger_on=" + AlarmBL.FieldsOnTrigger.RMSAcceleration.GetHashCode() +
                     " where soft_id in (Select soft_id from tbl_mast_sensors where st_id in (select st_id from tbl_mast_sensortypes where st_key = 9)) and trigger_on=" +
                     AlarmBL.FieldsOnTrigger.USRMS.GetHashCode() + ";";
            strSQL += "update tbl_mast_alarmheader set trigger_on=" + AlarmBL.FieldsOnTrigger.PeakAcceleration.GetHashCode() +
                     " where soft_id in (Select soft_id from tbl_mast_sensors where st_id in (select st_id from tbl_mast_sensortypes where st_key = 9)) and trigger_on=" +
                     AlarmBL.FieldsOnTrigger.USMaxRMS.GetHashCode() + ";";
            strSQL += "update tbl_mast_alarmheader set trigger_on=" + AlarmBL.FieldsOnTrigger.RelativeHumidity.GetHashCode() +
                     " where soft_id in (Select soft_id from tbl_mast_sensors where st_id in (select st_id from tbl_mast_sensortypes where st_key = 8)) and trigger_on=" +
                     AlarmBL.FieldsOnTrigger.USRMS.GetHashCode() + ";";
            strSQL += "update tbl_mast_alarmheader set trigger_on=" + AlarmBL.FieldsOnTrigger.Dry.GetHashCode() +
                     " where soft_id in (Select soft_id from tbl_mast_sensors where st_id in (select st_id from tbl_mast_sensortypes where st_key = 8)) and trigger_on=" +
                     AlarmBL.FieldsOnTrigger.USMaxRMS.GetHashCode() + ";";
            return strSQL;
        }

        /// <summary>
        /// Renames alarm levels 3 and 4 in three steps: level 4 first gets a placeholder name,
        /// level 3 becomes 'Alert', and level 4 then becomes 'Warning'. The placeholder is
        /// overwritten within the same script, so the end state is level 3 'Alert' and level 4
        /// 'Warning'. The order matters: if the first statement ran last, level 4 would be left as
        /// 'Alert2'.
        /// </summary>
        public string Invert_Warning_Alert_Alarm_levels_2009Sept28()
        {
            string strSQL = string.Empty;
            strSQL += "update tbl_mast_alarmlevels set al_name = 'Alert2' where al_id = 4;";
            strSQL += "update tbl_mast_alarmlevels set al_name = 'Alert' where al_id = 3;";
            strSQL += "update tbl_mast_alarmlevels set al_name = 'Warning' where al_id = 4;";
            return strSQL;
        }

        /// <summary>
        /// Checks information_schema for an alert_value column on tbl_mast_relativelevels in the
        /// session schema and returns a rename to warning_value only when that column exists. On a
        /// schema that already has warning_value the query finds no row and an empty string comes
        /// back, which VersionUpdate treats as nothing to run, so the step can be repeated. Unlike
        /// the other script builders, this one reads the database while building its result.
        /// </summary>
        public string Modify_alert_value_column_2009Sept29()
        {
            IDataReader _dataReader = null;
            try
            {
                string strSQL = string.Empty;
                // The schema name goes through QuoteSafe because it is placed inside a quoted
                // literal; the schema filter keeps a same-named table in some other schema from
                // matching.
                _dataReader = this.ExecuteReader("Select column_name from information_schema.columns where  table_name='tbl_mast_relativelevels' and table_schema='" + QuoteSafe(DAShared.SessionSchema) + "' and column_name='alert_value';");
                if (_dataReader.Read())
                {
                    strSQL += "ALTER TABLE tbl_mast_relativelevels RENAME COLUMN alert_value TO warning_value;";
                }
                _dataReader.Close();
                return strSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "Modify_alert_value_column_2009Sept29()");
            }
            finally
            {
                // Covers the path where ExecuteReader or Read throws, which skips the Close inside
                // the try.
                if (_dataReader != null)
                    _dataReader.Close();
            }
        }

        /// <summary>
        /// Returns a script that replaces fk_sensors so that deleting a sensor also deletes its
        /// alarm headers, and through the child keys their detail rows; ON UPDATE changes from
        /// CASCADE to NO ACTION at the same time. The constraint is dropped and added again under
        /// the same name, because its referential actions cannot be edited in place. The drop has
        /// no IF EXISTS, so the script expects fk_sensors to be present.
        /// </summary>
        public string Alarm_DeleteCascade_With_Sensors_2009Oct28()
        {
            try
            {
                string strSQL = string.Empty;
                strSQL = "ALTER TABLE tbl_mast_alarmheader DROP CONSTRAINT fk_sensors;";
                strSQL += "ALTER TABLE tbl_mast_alarmheader ADD CONSTRAINT fk_sensors FOREIGN KEY (soft_id) REFERENCES tbl_mast_sensors (soft_id)" +
                            "    ON UPDATE NO ACTION ON DELETE CASCADE;";
                return strSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "Alarm_DeleteCascade_With_Sensors_2009Oct28()");
            }
        }

        #endregion
        #region "Public Function"

        /// <summary>
        /// This function need to be called once when the application is started for the
        /// first time.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                // The header table comes first because the three detail scripts declare foreign
                // keys to tbl_mast_alarmheader, so it must exist before they run. All four scripts
                // go to the database in one ExecuteSQL call, and each starts by dropping its own
                // tables, so calling this on a populated database erases its alarm data.
                string SQLString = CreateAlarmHeader() + CreateAbsoluteAlarm()
                                   + CreateRelativeAlarms() + CreateSafeAlarm();
                this.ExecuteSQL(SQLString);
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "CreateDatabaseObjects()");
            }
        }

        /// <summary>
        /// Maps one upgrade step to the method that builds its script and runs that script through
        /// AttachAndExecuteSQL. Any other step value, or a builder that returns an empty string,
        /// leaves SQLString empty, so nothing is sent and false comes back; true means a non-empty
        /// script ran without throwing. One step is handled per call, so the caller sets which
        /// steps run and in what order.
        /// </summary>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool Updated = false;
                string SQLString = string.Empty;

                switch (CurrentVersion)
                {
                    case BLShared.UASVersions.Correct_NonUltrasonic_Alarm_Trriger2009Aug28:
                        SQLString = this.Correct_NonUltrasonic_Alarm_Trriger2009Aug28();
                        break;
                    case BLShared.UASVersions.Invert_Warning_Alert_Alarm_levels_2009Sept28:
                        SQLString = this.Invert_Warning_Alert_Alarm_levels_2009Sept28();
                        break;
                    case BLShared.UASVersions.Modify_alert_value_column_2009Sept29:
                        SQLString = this.Modify_alert_value_column_2009Sept29();
                        break;
                    case BLShared.UASVersions.Alarm_DeleteCascade_With_Sensors_2009Oct28:
                        SQLString = this.Alarm_DeleteCascade_With_Sensors_2009Oct28();
                        break;
                    case BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                        SQLString = this.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17();
                        break;                    
                }

                if (SQLString != string.Empty)
                {
                    this.AttachAndExecuteSQL(SQLString);
                    Updated = true;
                }

                return Updated;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MesParaDataAccess",
                    "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Inserts a new header and its detail parts in a transaction this method owns and returns
        /// the new ah_id, or null when no ID came back. The insert and the ID query are sent as one
        /// command and read with a reader, so the first column of the first row is the generated
        /// ID. Details are saved only after the reader is closed, since they send further commands
        /// on the same connection and transaction. A failure in any detail insert also undoes the
        /// header insert.
        /// </summary>
        private int? SaveNewAlarm(Alarm CurrentAlarm)
        {
            IDataReader _dataReader = null;
            IDbTransaction _Transaction = null;
            int? _AlarmID = null;

            try
            {
                string SQLString = "insert into tbl_mast_alarmheader (ah_name, trigger_on, soft_id) " +
                                    "values ('{0}',{1},'{2}');";
                // AlarmName is escaped inline and SoftID through QuoteSafe, and TriggerField goes
                // in as its numeric value. A null AlarmName or AlarmSensor throws here, before any
                // transaction exists, so the catch has nothing to roll back and just wraps the
                // error.
                SQLString = string.Format(SQLString,
                    CurrentAlarm.AlarmName.Replace("'", "''"), CurrentAlarm.TriggerField.GetHashCode(),
                    QuoteSafe(CurrentAlarm.AlarmSensor.SoftID));
                // LastInsertID("") appends a statement whose first result column is read below as
                // the new ah_id.
                SQLString += this._Database.LastInsertID("");
                IDbCommand _Command = this._Database.GetCommand();
                _Command.CommandText = SQLString;
                _Command.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                _Transaction = this._Database.GetTransaction();
                _Command.Transaction = _Transaction;
                // ExecuteReader instead of ExecuteNonQuery, because the command ends with the ID
                // query whose row must be read.
                _dataReader = _Command.ExecuteReader();
                if (_dataReader.Read())
                {
                    // The value is read through ToString and Convert.ToInt32, which works whether
                    // the provider hands it over as int or long; ah_id is an integer column, so it
                    // fits Int32 even though the sequence's MAXVALUE is larger.
                    _AlarmID = Convert.ToInt32(_dataReader[0].ToString());
                }
                _dataReader.Close();

                // Each detail part is optional and saved only when present, so an alarm may carry
                // any mix of absolute, safe and relative parts. The boolean results of the detail
                // saves are not checked; only an exception keeps the commit from running.
                if (_AlarmID != null)
                {
                    if (CurrentAlarm.AbsoluteModeAlarm != null)
                        this.SaveAbsoluteModeAlarm(CurrentAlarm.AbsoluteModeAlarm, Convert.ToInt32(_AlarmID),
                            _Transaction);
                    if (CurrentAlarm.SafeModeAlarm != null)
                        this.SaveSafeModeAlarm(CurrentAlarm.SafeModeAlarm, Convert.ToInt32(_AlarmID),
                            _Transaction);
                    if (CurrentAlarm.RelativeModeAlarm != null)
                        this.SaveRelativeModeAlarm(CurrentAlarm.RelativeModeAlarm, Convert.ToInt32(_AlarmID),
                            _Transaction);
                    // Commit comes only after every present detail part was written; an exception
                    // in any of them jumps to the catch with the transaction still open for the
                    // rollback there.
                    _Transaction.Commit();
                }
                else
                {
                    // No ID means there is nothing to link details to, so the header insert is
                    // undone and null is returned.
                    _Transaction.Rollback();
                }

                return _AlarmID;
            }
            catch (Exception ex)
            {
                // Undoes whatever part of the header and details was written before the failure,
                // then rethrows wrapped.
                if (_Transaction != null)
                    _Transaction.Rollback();
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "SaveNewAlarm(Alarm CurrentAlarm)");
            }
            finally
            {
                // Runs on every path, including after a commit: the reader, the transaction object
                // and the connection opened above are all released here.
                if (_dataReader != null)
                    _dataReader.Close();
                if (_Transaction != null)
                    _Transaction.Dispose();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Same insert sequence as the overload above, but inside a transaction owned by the
        /// caller: nothing here opens or closes the connection, commits or rolls back. Trans must
        /// belong to the connection that _Database.GetConnection() returns, and that connection
        /// must already be open. On a null ID the header insert stays pending in the caller's
        /// transaction, and after an exception the caller has to roll back. Reached through
        /// SaveAndGetAlarmID.
        /// </summary>
        private int? SaveNewAlarm(Alarm CurrentAlarm, IDbTransaction Trans)
        {
            IDataReader _dataReader = null;
            int? _AlarmID = null;

            try
            {
                string SQLString = "insert into tbl_mast_alarmheader (ah_name, trigger_on, soft_id) " +
                                    "values ('{0}',{1},'{2}');";
                SQLString = string.Format(SQLString,
                    CurrentAlarm.AlarmName.Replace("'", "''"), CurrentAlarm.TriggerField.GetHashCode(),
                    QuoteSafe(CurrentAlarm.AlarmSensor.SoftID));
                SQLString += this._Database.LastInsertID("");
                IDbCommand _Command = this._Database.GetCommand();
                _Command.CommandText = SQLString;
                _Command.Connection = this._Database.GetConnection();
                _Command.Transaction = Trans;
                _dataReader = _Command.ExecuteReader();
                if (_dataReader.Read())
                {
                    _AlarmID = Convert.ToInt32(_dataReader[0].ToString());
                }
                _dataReader.Close();

                if (_AlarmID != null)
                {
                    if (CurrentAlarm.AbsoluteModeAlarm != null)
                        this.SaveAbsoluteModeAlarm(CurrentAlarm.AbsoluteModeAlarm, Convert.ToInt32(_AlarmID),
                            Trans);
                    if (CurrentAlarm.SafeModeAlarm != null)
                        this.SaveSafeModeAlarm(CurrentAlarm.SafeModeAlarm, Convert.ToInt32(_AlarmID),
                            Trans);
                    if (CurrentAlarm.RelativeModeAlarm != null)
                        this.SaveRelativeModeAlarm(CurrentAlarm.RelativeModeAlarm, Convert.ToInt32(_AlarmID),
                            Trans);
                }

                return _AlarmID;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "SaveNewAlarm(Alarm CurrentAlarm,IDbTransaction Trans)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
            }
        }

        /// <summary>
        /// Like the first overload, except that with PreserveID true the caller's
        /// CurrentAlarm.AlarmID is written as ah_id instead of letting seq_alarmheader supply one.
        /// With PreserveID false the two overloads do the same thing. The connection and
        /// transaction are opened, committed or rolled back and closed here, just as in the first
        /// overload.
        /// </summary>
        private int? SaveNewAlarm(Alarm CurrentAlarm, bool PreserveID)
        {
            IDataReader _dataReader = null;
            IDbTransaction _Transaction = null;
            int? _AlarmID = null;
            string SQLString = string.Empty;

            try
            {
                if (PreserveID)
                {
                    SQLString = "insert into tbl_mast_alarmheader (ah_id, ah_name, trigger_on, soft_id) " +
                                        "values ({0},'{1}',{2},'{3}');";
                    // A null AlarmID formats as nothing, giving values (,'...') which the database
                    // rejects; the error surfaces as GARRALIAException after the rollback.
                    SQLString = string.Format(SQLString, CurrentAlarm.AlarmID, CurrentAlarm.AlarmName.Replace("'", "''"),
                        CurrentAlarm.TriggerField.GetHashCode(), QuoteSafe(CurrentAlarm.AlarmSensor.SoftID));
                }
                else
                {
                    SQLString = "insert into tbl_mast_alarmheader (ah_name, trigger_on, soft_id) " +
                                        "values ('{0}',{1},'{2}');";
                    SQLString = string.Format(SQLString,
                        CurrentAlarm.AlarmName.Replace("'", "''"), CurrentAlarm.TriggerField.GetHashCode(),
                        QuoteSafe(CurrentAlarm.AlarmSensor.SoftID));
                }
                SQLString += this._Database.LastInsertID("");
                IDbCommand _Command = this._Database.GetCommand();
                _Command.CommandText = SQLString;
                _Command.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                _Transaction = this._Database.GetTransaction();
                _Command.Transaction = _Transaction;
                _dataReader = _Command.ExecuteReader();
                if (_dataReader.Read())
                {
                    _AlarmID = Convert.ToInt32(_dataReader[0].ToString());
                }
                _dataReader.Close();

                if (_AlarmID != null)
                {
                    if (CurrentAlarm.AbsoluteModeAlarm != null)
                        this.SaveAbsoluteModeAlarm(CurrentAlarm.AbsoluteModeAlarm, Convert.ToInt32(_AlarmID),
                            _Transaction);
                    if (CurrentAlarm.SafeModeAlarm != null)
                        this.SaveSafeModeAlarm(CurrentAlarm.SafeModeAlarm, Convert.ToInt32(_AlarmID),
                            _Transaction);
                    if (CurrentAlarm.RelativeModeAlarm != null)
                        this.SaveRelativeModeAlarm(CurrentAlarm.RelativeModeAlarm, Convert.ToInt32(_AlarmID),
                            _Transaction);
                    _Transaction.Commit();
                }
                else
                {
                    _Transaction.Rollback();
                }

                return _AlarmID;
            }
            catch (Exception ex)
            {
                if (_Transaction != null)
                    _Transaction.Rollback();
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "SaveNewAlarm(Alarm CurrentAlarm, bool PreserveID)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                if (_Transaction != null)
                    _Transaction.Dispose();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Public entry to the transaction-taking insert: the caller passes an open transaction,
        /// gets the new ah_id or null, and then commits or rolls back itself. A failure arrives
        /// wrapped twice, once by the inner method and once here.
        /// </summary>
        public int? SaveAndGetAlarmID(Alarm CurrentAlarm, IDbTransaction Trans)
        {
            try
            {
                return this.SaveNewAlarm(CurrentAlarm, Trans);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "SaveAndGetAlarmID(Alarm CurrentAlarm,IDbTransaction Trans)");
            }
        }

        /// <summary>
        /// Runs the self-contained save and turns its result into a flag: true only when a header
        /// ID came back, which in that overload also means the transaction was committed.
        /// </summary>
        public bool SaveAlarm(Alarm CurrentAlarm)
        {
            try
            {
                if (this.SaveNewAlarm(CurrentAlarm) != null)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "SaveAlarm(Alarm CurrentAlarm)");
            }
        }

        /// <summary>
        /// Same as SaveAlarm above, with the choice between a sequence-made and a caller-given
        /// ah_id passed through.
        /// </summary>
        public bool SaveAlarm(Alarm CurrentAlarm, bool PreserveID)
        {
            try
            {
                if (this.SaveNewAlarm(CurrentAlarm, PreserveID) != null)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "SaveAlarm(Alarm CurrentAlarm, bool PreserveID)");
            }
        }

        /// <summary>
        /// Saves and then reloads the alarm by its new ID through GetAlarm, so the returned object
        /// holds what the database now has: the generated header and detail IDs, the sensor fetched
        /// by soft ID and the alarm levels resolved through GetAlarmLevel. It returns null when the
        /// save gave no ID or the reload finds no row. The save has closed its connection by then,
        /// and the reload runs its own queries.
        /// </summary>
        public Alarm SaveAndGetAlarm(Alarm CurrentAlarm)
        {
            try
            {
                Alarm _Alarm = null;

                int? _AlarmID = this.SaveNewAlarm(CurrentAlarm);
                if (_AlarmID != null)
                    _Alarm = this.GetAlarm(Convert.ToInt32(_AlarmID));
                return _Alarm;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "SaveAndGetAlarm(Alarm CurrentAlarm)");
            }
        }

        /// <summary>
        /// Writes one threshold row per entry of AbsoluteLevels, sent as a single batch of inserts
        /// on the caller's transaction. Each row takes the level's LevelID, the threshold and the
        /// ValidOn enum's numeric value. The whole text is built before anything is sent, so a
        /// level with no ThresholdValue throws InvalidOperationException at .Value and no row of
        /// the batch reaches the database. Returns true whenever the batch ran.
        /// </summary>
        private bool SaveAbsoluteModeAlarm(AbsoluteModeAlarm CurrentAlarm, int AlarmHeaderID, IDbTransaction Trans)
        {
            string SQLString = string.Empty;
            bool Updated;

            try
            {
                // Each entry also needs its AbsoluteAlarmLevel set, since .LevelID is read from it
                // while building the text.
                for (int i = 0; i < CurrentAlarm.AbsoluteLevels.Count; i++)
                {
                    SQLString += string.Format("insert into tbl_mast_absolutealarm (ah_id, level_id, " +
                                                   "th_value, valid_on) values ({0},{1},{2},{3});",
                                                   AlarmHeaderID, CurrentAlarm.AbsoluteLevels[i].AbsoluteAlarmLevel.LevelID,
                                                   CurrentAlarm.AbsoluteLevels[i].ThresholdValue.Value.ToString(BLShared.DefaultCulture),
                                                   CurrentAlarm.AbsoluteLevels[i].ValidOn.GetHashCode());
                }
                IDbCommand _Command = this._Database.GetCommand();
                _Command.CommandText = SQLString;
                _Command.Connection = this._Database.GetConnection();
                _Command.Transaction = Trans;
                _Command.ExecuteNonQuery();
                Updated = true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "SaveAbsoluteModeAlarm(AbsoluteModeAlarm CurrentAlarm, int AlarmHeaderID, IDbTransaction Trans)");
            }

            return Updated;
        }

        /// <summary>
        /// Inserts the single safe-mode row for the header on the caller's transaction. Both limits
        /// must have values, since .Value throws on an empty nullable and the table makes all four
        /// columns NOT NULL. The flags are stored as Convert.ToInt32 of the bool: IncludeLowerLimit
        /// true and IncludeUpperLimit false give has_lowlimit 1 and has_uplimit 0, which
        /// GetSafeModeAlarm turns back into bools.
        /// </summary>
        private bool SaveSafeModeAlarm(SafeModeAlarm CurrentAlarm, int AlarmHeaderID, IDbTransaction Trans)
        {
            string SQLString = string.Empty;
            bool Updated;

            try
            {
                SQLString = "insert into tbl_mast_safealarm (ah_id, lower_limit, " +
                            "upper_limit, has_lowlimit, has_uplimit) values ({0},{1},{2},{3},{4});";
                SQLString = string.Format(SQLString, AlarmHeaderID,
                    CurrentAlarm.LowerLimit.Value.ToString(BLShared.DefaultCulture),
                    CurrentAlarm.UpperLimit.Value.ToString(BLShared.DefaultCulture),
                    Convert.ToInt32((bool)CurrentAlarm.IncludeLowerLimit),
                    Convert.ToInt32((bool)CurrentAlarm.IncludeUpperLimit));
                IDbCommand _Command = this._Database.GetCommand();
                _Command.CommandText = SQLString;
                _Command.Connection = this._Database.GetConnection();
                _Command.Transaction = Trans;
                _Command.ExecuteNonQuery();
                Updated = true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "SaveSafeModeAlarm(SafeModeAlarm CurrentAlarm, int AlarmHeaderID, IDbTransaction Trans)");
            }

            return Updated;
        }

        /// <summary>
        /// Inserts the relative-mode detail row, reads back its det_id the same way SaveNewAlarm
        /// reads ah_id, then writes one level row per RelativeLevels entry against that det_id.
        /// refval_id is written only when a Reference is set; otherwise the column stays NULL,
        /// which GetRelativeModeAlarm reads back as no reference. Returns false, without inserting
        /// levels, if no det_id came back.
        /// </summary>
        private bool SaveRelativeModeAlarm(RelativeModeAlarm CurrentAlarm, int AlarmHeaderID, IDbTransaction Trans)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;
            int? _DetailID = null;

            try
            {
                // Mode is written in both branches, so a ReferenceValue mode with no Reference is
                // stored as such; GetRelativeModeAlarm later loads that row as PreviousValue
                // because refval_id is NULL.
                if (CurrentAlarm.Reference == null)
                {
                    SQLString = "insert into tbl_mast_relativealarm (ah_id, is_refvalue) " +
                                                "values ({0},{1});";
                    // is_refvalue holds the numeric value of Mode, not a yes or no flag, and
                    // GetRelativeModeAlarm casts it back to RelativeModes.
                    SQLString = string.Format(SQLString, AlarmHeaderID,
                        CurrentAlarm.Mode.GetHashCode());
                }
                else
                {
                    SQLString = "insert into tbl_mast_relativealarm (ah_id, is_refvalue, refval_id) " +
                                "values ({0},{1},{2});";
                    SQLString = string.Format(SQLString, AlarmHeaderID,
                        CurrentAlarm.Mode.GetHashCode(), CurrentAlarm.Reference.ReferenceID);
                }
                SQLString += this._Database.LastInsertID("");
                IDbCommand _Command = this._Database.GetCommand();
                _Command.CommandText = SQLString;
                _Command.Connection = this._Database.GetConnection();
                _Command.Transaction = Trans;
                _dataReader = _Command.ExecuteReader();
                if (_dataReader.Read())
                {
                    _DetailID = Convert.ToInt32(_dataReader[0].ToString());
                }
                // The reader has to be closed before the level batch, which is a second command on
                // the same connection and transaction.
                _dataReader.Close();

                if (_DetailID != null)
                {
                    SQLString = string.Empty;
                    // Each level stores its type and its warning and danger differences, formatted
                    // with DefaultCulture like the other numbers in SQL; a difference with no
                    // value throws at .Value before the batch is sent.
                    for (int i = 0; i < CurrentAlarm.RelativeLevels.Count; i++)
                    {
                        SQLString += string.Format("insert into tbl_mast_relativelevels " +
                            "(det_id, rl_type, warning_value, danger_value) values " +
                                            "({0},{1},{2},{3});",
                                            _DetailID, CurrentAlarm.RelativeLevels[i].LevelType.GetHashCode(),
                                            CurrentAlarm.RelativeLevels[i].WarningDifference.Value.ToString(BLShared.DefaultCulture),
                                            CurrentAlarm.RelativeLevels[i].DangerDifference.Value.ToString(BLShared.DefaultCulture));
                    }
                    IDbCommand _Command1 = this._Database.GetCommand();
                    _Command1.CommandText = SQLString;
                    _Command1.Connection = this._Database.GetConnection();
                    _Command1.Transaction = Trans;
                    _Command1.ExecuteNonQuery();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "SaveRelativeModeAlarm(RelativeModeAlarm CurrentAlarm, int AlarmHeaderID, IDbTransaction Trans)");
            }
        }

        /// <summary>
        /// Rewrites an existing alarm in a transaction this method owns: the header row is updated
        /// in place by AlarmID, then each detail kind is deleted and inserted again from the
        /// current object, so detail rows get new det_id values on every update. It returns true
        /// after the commit, without looking at the detail methods' results. Any failure rolls
        /// everything back, and the finally releases the transaction and the connection.
        /// </summary>
        public bool UpdateAlarm(Alarm CurrentAlarm)
        {
            IDbTransaction _Transaction = null;
            try
            {
                // If no header has this AlarmID, the update matches nothing and the detail deletes
                // find nothing; a detail insert then fails on its foreign key to the header, while
                // an alarm with no detail parts still returns true.
                string SQLString = "update tbl_mast_alarmheader set ah_name='{0}', trigger_on={1}, soft_id='{2}' " +
                                "where ah_id={3};";
                SQLString = string.Format(SQLString, CurrentAlarm.AlarmName.Replace("'", "''"),
                                CurrentAlarm.TriggerField.GetHashCode(), QuoteSafe(CurrentAlarm.AlarmSensor.SoftID),
                                CurrentAlarm.AlarmID);
                IDbCommand _Command = this._Database.GetCommand();
                _Command.CommandText = SQLString;
                _Command.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();
                _Transaction = this._Database.GetTransaction();
                _Command.Transaction = _Transaction;
                _Command.ExecuteNonQuery();
                // The order of the three detail calls does not matter for the foreign keys, since
                // each one touches its own table, keyed only to the header.
                this.UpdateAbsoluteModeAlarm(CurrentAlarm, _Transaction);
                this.UpdateSafeModeAlarm(CurrentAlarm, _Transaction);
                this.UpdateRelativeModeAlarm(CurrentAlarm, _Transaction);
                _Transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (_Transaction != null)
                    _Transaction.Rollback();
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "UpdateAlarm(Alarm CurrentAlarm)");
            }
            finally
            {
                if (_Transaction != null)
                    _Transaction.Dispose();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// The same steps on a caller-owned transaction, with no commit, rollback or connection
        /// handling here. After an exception the caller must roll back, because the header update
        /// may already have run.
        /// </summary>
        public bool UpdateAlarm(Alarm CurrentAlarm, IDbTransaction Trans)
        {
            try
            {
                string SQLString = "update tbl_mast_alarmheader set ah_name='{0}', trigger_on={1}, soft_id='{2}' " +
                            "where ah_id={3};";
                SQLString = string.Format(SQLString, CurrentAlarm.AlarmName.Replace("'", "''"),
                                CurrentAlarm.TriggerField.GetHashCode(), QuoteSafe(CurrentAlarm.AlarmSensor.SoftID),
                                CurrentAlarm.AlarmID);
                IDbCommand _Command = this._Database.GetCommand();
                _Command.CommandText = SQLString;
                _Command.Connection = this._Database.GetConnection();
                _Command.Transaction = Trans;
                _Command.ExecuteNonQuery();
                this.UpdateAbsoluteModeAlarm(CurrentAlarm, Trans);
                this.UpdateSafeModeAlarm(CurrentAlarm, Trans);
                this.UpdateRelativeModeAlarm(CurrentAlarm, Trans);
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "UpdateAlarm(Alarm CurrentAlarm, IDbTransaction Trans)");
            }
        }

        /// <summary>
        /// Replaces the alarm's absolute thresholds: all rows for the header are deleted first,
        /// then the current levels are inserted. When the alarm no longer has an absolute part, the
        /// delete alone removes the old rows and false is returned, so false here is not a failure.
        /// </summary>
        private bool UpdateAbsoluteModeAlarm(Alarm CurrentAlarm, IDbTransaction Trans)
        {
            try
            {
                string SQLString = string.Empty;
                SQLString = string.Format("delete from tbl_mast_absolutealarm where ah_id={0};", CurrentAlarm.AlarmID);
                IDbCommand _Command = this._Database.GetCommand();
                _Command.CommandText = SQLString;
                _Command.Connection = this._Database.GetConnection();
                _Command.Transaction = Trans;
                _Command.ExecuteNonQuery();
                if (CurrentAlarm.AbsoluteModeAlarm != null)
                    return this.SaveAbsoluteModeAlarm(CurrentAlarm.AbsoluteModeAlarm,
                        Convert.ToInt32(CurrentAlarm.AlarmID), Trans);
                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "UpdateAbsoluteModeAlarm(Alarm CurrentAlarm, IDbTransaction Trans)");
            }
        }

        /// <summary>
        /// The same delete-then-insert replacement for the safe-mode row; false again only means
        /// the alarm now has no safe part.
        /// </summary>
        private bool UpdateSafeModeAlarm(Alarm CurrentAlarm, IDbTransaction Trans)
        {
            try
            {
                string SQLString = string.Empty;
                SQLString = string.Format("delete from tbl_mast_safealarm where ah_id={0};", CurrentAlarm.AlarmID);
                IDbCommand _Command = this._Database.GetCommand();
                _Command.CommandText = SQLString;
                _Command.Connection = this._Database.GetConnection();
                _Command.Transaction = Trans;
                _Command.ExecuteNonQuery();
                if (CurrentAlarm.SafeModeAlarm != null)
                    return this.SaveSafeModeAlarm(CurrentAlarm.SafeModeAlarm,
                        Convert.ToInt32(CurrentAlarm.AlarmID), Trans);
                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "UpdateSafeModeAlarm(Alarm CurrentAlarm, IDbTransaction Trans)");
            }
        }

        /// <summary>
        /// Deletes only the relative detail row; its level rows go with it through the ON DELETE
        /// CASCADE key of tbl_mast_relativelevels, so the insert that follows starts from an empty
        /// set. Returns false when the alarm has no relative part or when the new detail ID cannot
        /// be read.
        /// </summary>
        private bool UpdateRelativeModeAlarm(Alarm CurrentAlarm, IDbTransaction Trans)
        {
            try
            {
                string SQLString = string.Empty;
                SQLString = string.Format("delete from tbl_mast_relativealarm where ah_id={0};", CurrentAlarm.AlarmID);
                IDbCommand _Command = this._Database.GetCommand();
                _Command.CommandText = SQLString;
                _Command.Connection = this._Database.GetConnection();
                _Command.Transaction = Trans;
                _Command.ExecuteNonQuery();
                if (CurrentAlarm.RelativeModeAlarm != null)
                    return this.SaveRelativeModeAlarm(CurrentAlarm.RelativeModeAlarm,
                        Convert.ToInt32(CurrentAlarm.AlarmID), Trans);
                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "UpdateRelativeModeAlarm(Alarm CurrentAlarm, IDbTransaction Trans)");
            }
        }

        /// <summary>
        /// Deletes the header row only; the absolute, safe and relative detail rows follow through
        /// their ON DELETE CASCADE keys, and relative levels follow the relative detail. Returns
        /// true even when no row had this ID. The in-memory alarm and category lists that
        /// AttachAlarm and DetachAlarm keep are not touched here.
        /// </summary>
        public bool DeleteAlarm(int CurrentAlarmID)
        {
            try
            {
                string SQLString = "Delete from tbl_mast_alarmheader where ah_id={0};";
                SQLString = string.Format(SQLString, CurrentAlarmID);
                this.ExecuteSQL(SQLString);
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "DeleteAlarm(int CurrentAlarmID)");
            }
        }

        /// <summary>
        /// Tells whether another alarm already uses CurrentAlarm's name. For an unsaved alarm
        /// (AlarmID null) any row counts. For a saved one only a row with a different ah_id counts,
        /// so keeping the same name on update passes: for alarm 7 named "Pump", rows [7] give false
        /// and rows [7, 9] give true. The loop ends once a different ID has been seen.
        /// </summary>
        public bool AlarmNameExsits(Alarm CurrentAlarm)
        {
            IDataReader _dataReader = null;
            bool _Exists = false;

            try
            {
                string SQLString = "Select ah_id from tbl_mast_alarmheader where ah_name='{0}';";
                SQLString = string.Format(SQLString, CurrentAlarm.AlarmName.Replace("'", "''"));
                _dataReader = this.ExecuteReader(SQLString, true);
                if (CurrentAlarm.AlarmID == null)
                {
                    if (_dataReader.Read())
                        _Exists = true;
                }
                else
                    while (_dataReader.Read() && !_Exists)
                    {
                        // The nullable comparison with AlarmID uses lifted operators; _DBAlarmID
                        // itself is never null, since Convert.ToInt32 returns a number or throws.
                        int? _DBAlarmID = Convert.ToInt32(_dataReader["ah_id"].ToString());
                        if (_DBAlarmID != CurrentAlarm.AlarmID)
                            _Exists = true;
                    }
                return _Exists;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "AlarmNameExsits(Alarm CurrentAlarm)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
            }
        }

        /// <summary>
        /// Tells whether any alarm already watches the same trigger field on the same sensor. It
        /// does not exclude CurrentAlarm's own row, so a saved alarm with unchanged trigger and
        /// sensor matches itself; only the name check looks at AlarmID.
        /// </summary>
        public bool AlarmExsits(Alarm CurrentAlarm)
        {
            IDataReader _dataReader = null;
            bool _Exists = false;

            try
            {
                string SQLString = "Select ah_id from tbl_mast_alarmheader where trigger_on={0} and soft_id='{1}';";
                SQLString = string.Format(SQLString, CurrentAlarm.TriggerField.GetHashCode(), QuoteSafe(CurrentAlarm.AlarmSensor.SoftID));
                _dataReader = this.ExecuteReader(SQLString, true);
                if (_dataReader.Read())
                    _Exists = true;
                return _Exists;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "AlarmExsits(Alarm CurrentAlarm)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
            }
        }

        /// <summary>
        /// Finds an alarm by name, trigger field and sensor together and returns the first matching
        /// ah_id, or null when nothing matches. Because of uq_alarmname, at most one row can carry
        /// the name.
        /// </summary>
        public int? GetAlarmID(string AlarmName, AlarmBL.FieldsOnTrigger TriggerField,string SoftID)
        {
            IDataReader _dataReader = null;
            int? _AlarmID = null;

            try
            {
                string SQLString = "Select ah_id from tbl_mast_alarmheader where ah_name='{0}' and trigger_on={1} and soft_id='{2}';";
                SQLString = string.Format(SQLString, AlarmName.Replace("'", "''"), TriggerField.GetHashCode(),QuoteSafe(SoftID));
                _dataReader = this.ExecuteReader(SQLString, true);
                if (_dataReader.Read())
                {
                    _AlarmID = Convert.ToInt32(_dataReader["ah_id"].ToString());
                }
                return _AlarmID;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "GetAlarmID(string AlarmName, AlarmBusinessLogic.FieldsOnTrigger TriggerField,string SoftID)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
            }
        }

        /// <summary>
        /// Loads every header as a light AlarmBase holding ID, name, trigger and sensor, with no
        /// detail parts. Soft IDs are kept in _SoftIDs at the same index as their alarm, and
        /// sensors are fetched only after the reader is closed, so no reader stays open while
        /// RetrieveSensor runs. Row order is whatever the database returns, as the query has no
        /// ORDER BY.
        /// </summary>
        public List<AlarmBase> GetAlarmNameList()
        {
            IDataReader _dataReader = null;
            List<AlarmBase> _Alarms = new List<AlarmBase>();
            List<string> _SoftIDs = new List<string>();
            Sensor.SensorBusinessLogic _SensorBL = new Sensor.SensorBusinessLogic();
            string SQLString = "Select ah_id, ah_name, trigger_on, soft_id from tbl_mast_alarmheader;";

            try
            {
                _dataReader = this.ExecuteReader(SQLString);
                while (_dataReader.Read())
                {
                    AlarmBase _Alarm = new AlarmBase();
                    _Alarm.AlarmID = Convert.ToInt32(_dataReader["ah_id"].ToString());
                    _Alarm.AlarmName = _dataReader["ah_name"].ToString();
                    // trigger_on is parsed from text and cast to FieldsOnTrigger; a number with no
                    // matching member still casts, because C# enums accept any value of their
                    // underlying type.
                    _Alarm.TriggerField = (AlarmBL.FieldsOnTrigger)Convert.ToInt32(_dataReader["trigger_on"].ToString());
                    _SoftIDs.Add(_dataReader["soft_id"].ToString());
                    _Alarms.Add(_Alarm);
                }
                _dataReader.Close();
                for (int i = 0; i < _Alarms.Count; i++)
                {
                    _Alarms[i].AlarmSensor = _SensorBL.RetrieveSensor(_SoftIDs[i]);
                }
                return _Alarms;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetAlarmNameList()");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
            }
        }

        /// <summary>
        /// Searches for AlarmLevel in Memory if not found it query it from DB
        /// and adds it to the Memory
        /// </summary>
        /// <param name="LevelID">Level ID of the Alarm Level being requested</param>
        /// <returns>AlarmLevel (NULL if not found)</returns>
        public AlarmLevel GetAlarmLevel(int LevelID)
        {
            IDataReader _dataReader = null;
            AlarmLevel _Level = null;

            try
            {
                _Level = AlarmBL.FindAlarmLevel(LevelID);
                if (_Level == null)
                {
                    // Joins each level to its color by a.al_color = b.al_id and each color to its
                    // icon by b.al_color = c.ai_key, so a level lacking a color or icon row is not
                    // found and null is returned.
                    string SQLString = "Select a.al_id as level_id, al_name as level_name," +
                    " b.al_id as color_id, b.al_color as color_name, ai_data as color_icon from tbl_mast_alarmlevels a," +
                    "tbl_mast_alarmcolors b,tbl_mast_alarmicons c where a.al_color=b.al_id and b.al_color=c.ai_key" +
                    " and a.al_id={0};";
                    SQLString = string.Format(SQLString, LevelID);
                    _dataReader = this.ExecuteReader(SQLString);
                    if (_dataReader.Read())
                    {
                        _Level = new AlarmLevel();
                        _Level.LevelID = Convert.ToInt32(_dataReader["level_id"].ToString());
                        _Level.LevelName = _dataReader["level_name"].ToString();
                        AlarmColor _Color = new AlarmColor();
                        _Color.ColorID = Convert.ToInt32(_dataReader["color_id"].ToString());
                        _Color.ColorName = _dataReader["color_name"].ToString();
                        // The icon column must hold data, as its value is cast straight to Byte[]
                        // to build the SysImage.
                        SystemImage.SysImage _Icon = new SystemImage.SysImage((Byte[])_dataReader["color_icon"]);
                        _Color.ColorIcon = _Icon;
                        _Level.LevelColor = _Color;
                        // Once added to AlarmBL's cache, later requests for this ID are answered
                        // by FindAlarmLevel without a query.
                        AlarmBL.AddAlarmLevel(_Level);
                    }
                }
                return _Level;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetAlarmLevel(int LevelID)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                // The connection is closed even when the level came from the cache and no query
                // ran.
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the levels with al_id above 2 in ascending ID order, each paired with its color
        /// and icon through the same joins as GetAlarmLevel. For each row the level already in
        /// AlarmBL's cache is reused, so callers share one AlarmLevel instance per ID; only
        /// uncached levels are built from the row and added to the cache.
        /// </summary>
        public List<AlarmLevel> GetAlarmLevels()
        {
            IDataReader _dataReader = null;
            List<AlarmLevel> _AlarmLevels = new List<AlarmLevel>();
            string SQLString = "Select a.al_id as level_id, al_name as level_name," +
                                " b.al_id as color_id, b.al_color as color_name, ai_data as color_icon from tbl_mast_alarmlevels a," +
                                "tbl_mast_alarmcolors b,tbl_mast_alarmicons c where a.al_color=b.al_id and b.al_color=c.ai_key" +
                                " and a.al_id >2 order by a.al_id;";

            try
            {
                _dataReader = this.ExecuteReader(SQLString);
                while (_dataReader.Read())
                {
                    AlarmLevel _Level = AlarmBL.FindAlarmLevel(Convert.ToInt32(_dataReader["level_id"].ToString()));
                    if (_Level == null)
                    {
                        _Level = new AlarmLevel();
                        _Level.LevelID = Convert.ToInt32(_dataReader["level_id"].ToString());
                        _Level.LevelName = _dataReader["level_name"].ToString();
                        AlarmColor _Color = new AlarmColor();
                        _Color.ColorID = Convert.ToInt32(_dataReader["color_id"].ToString());
                        _Color.ColorName = _dataReader["color_name"].ToString();
                        SystemImage.SysImage _Icon = new SystemImage.SysImage((Byte[])_dataReader["color_icon"]);
                        _Color.ColorIcon = _Icon;
                        _Level.LevelColor = _Color;
                        AlarmBL.AddAlarmLevel(_Level);
                    }
                    _AlarmLevels.Add(_Level);
                }
                return _AlarmLevels;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetAlarmLevels()");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Loads one complete alarm: the header row, then the sensor by soft ID, then the absolute,
        /// safe and relative parts, each by its own query after the header reader is closed.
        /// Returns null when no header has this ID, and the detail loads are then skipped. Each
        /// detail loader closes the connection in its own finally.
        /// </summary>
        public Alarm GetAlarm(int AlarmID)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;
            string _SoftID = string.Empty;
            Sensor.SensorBusinessLogic _SensorBL = new Sensor.SensorBusinessLogic();
            Alarm _Alarm = null;

            try
            {
                SQLString = string.Format("select ah_id, ah_name, trigger_on, soft_id from tbl_mast_alarmheader where ah_id={0};", AlarmID);
                _dataReader = this.ExecuteReader(SQLString);
                if (_dataReader.Read())
                {
                    _Alarm = new Alarm();
                    _Alarm.AlarmID = Convert.ToInt32(_dataReader["ah_id"].ToString());
                    _Alarm.AlarmName = _dataReader["ah_name"].ToString();
                    _Alarm.TriggerField = (AlarmBL.FieldsOnTrigger)Convert.ToInt32(_dataReader["trigger_on"].ToString());
                    _SoftID = _dataReader["soft_id"].ToString();
                }
                _dataReader.Close();
                if (_Alarm != null)
                {
                    _Alarm.AlarmSensor = _SensorBL.RetrieveSensor(_SoftID);
                    this.GetAbsoluteModeAlarm(_Alarm);
                    this.GetSafeModeAlarm(_Alarm);
                    this.GetRelativeModeAlarm(_Alarm);
                }
                return _Alarm;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetAlarm(int AlarmID)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
            }
        }

        /// <summary>
        /// The same load as GetAlarm for every header: all headers are read first, with soft IDs
        /// kept by index, and then each alarm gets its sensor and three detail parts. That is at
        /// least four lookups per alarm, plus level and reference lookups inside the detail
        /// loaders.
        /// </summary>
        public List<Alarm> GetAlarms()
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;
            List<string> _SoftIDs = new List<string>();
            Sensor.SensorBusinessLogic _SensorBL = new Sensor.SensorBusinessLogic();
            List<Alarm> _Alarms = new List<Alarm>();

            SQLString = "select ah_id, ah_name, trigger_on, soft_id from tbl_mast_alarmheader;";
            try
            {
                _dataReader = this.ExecuteReader(SQLString);
                while (_dataReader.Read())
                {
                    Alarm _Alarm = new Alarm();
                    _Alarm.AlarmID = Convert.ToInt32(_dataReader["ah_id"].ToString());
                    _Alarm.AlarmName = _dataReader["ah_name"].ToString();
                    _Alarm.TriggerField = (AlarmBL.FieldsOnTrigger)Convert.ToInt32(_dataReader["trigger_on"].ToString());
                    _SoftIDs.Add(_dataReader["soft_id"].ToString());
                    _Alarms.Add(_Alarm);
                }
                _dataReader.Close();
                for (int i = 0; i < _Alarms.Count; i++)
                {
                    _Alarms[i].AlarmSensor = _SensorBL.RetrieveSensor(_SoftIDs[i]);
                    this.GetAbsoluteModeAlarm(_Alarms[i]);
                    this.GetSafeModeAlarm(_Alarms[i]);
                    this.GetRelativeModeAlarm(_Alarms[i]);
                }
                return _Alarms;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetAlarms()");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
            }
        }

        /// <summary>
        /// Loads full alarms for a list of IDs; JoinIDs drops entries that aren't numbers, so {"3",
        /// "abc", "5"} queries ah_id in (3,5). IDs with no header are simply absent from the
        /// result, and the order follows the database, not the input array.
        /// </summary>
        public List<Alarm> GetAlarms(string[] AlarmIDs)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;
            List<string> _SoftIDs = new List<string>();
            Sensor.SensorBusinessLogic _SensorBL = new Sensor.SensorBusinessLogic();
            List<Alarm> _Alarms = new List<Alarm>();

            try
            {
                string _Alms = JoinIDs(AlarmIDs);
                SQLString = string.Format("select ah_id, ah_name, trigger_on, soft_id from tbl_mast_alarmheader where ah_id in ({0});",
                    _Alms);
                _dataReader = this.ExecuteReader(SQLString);
                while (_dataReader.Read())
                {
                    Alarm _Alarm = new Alarm();
                    _Alarm.AlarmID = Convert.ToInt32(_dataReader["ah_id"].ToString());
                    _Alarm.AlarmName = _dataReader["ah_name"].ToString();
                    _Alarm.TriggerField = (AlarmBL.FieldsOnTrigger)Convert.ToInt32(_dataReader["trigger_on"].ToString());
                    _SoftIDs.Add(_dataReader["soft_id"].ToString());
                    _Alarms.Add(_Alarm);
                }
                _dataReader.Close();
                for (int i = 0; i < _Alarms.Count; i++)
                {
                    _Alarms[i].AlarmSensor = _SensorBL.RetrieveSensor(_SoftIDs[i]);
                    this.GetAbsoluteModeAlarm(_Alarms[i]);
                    this.GetSafeModeAlarm(_Alarms[i]);
                    this.GetRelativeModeAlarm(_Alarms[i]);
                }
                return _Alarms;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetAlarms(string[] AlarmIDs)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
            }
        }

        /// <summary>
        /// With WithAlarmLevel false only header fields and the sensor are filled, and the three
        /// detail queries per alarm are skipped; with true it behaves like GetAlarms(string[]).
        /// </summary>
        public List<Alarm> GetAlarms(string[] AlarmIDs, bool WithAlarmLevel)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;
            List<string> _SoftIDs = new List<string>();
            Sensor.SensorBusinessLogic _SensorBL = new Sensor.SensorBusinessLogic();
            List<Alarm> _Alarms = new List<Alarm>();

            try
            {
                string _Alms = JoinIDs(AlarmIDs);
                SQLString = string.Format("select ah_id, ah_name, trigger_on, soft_id from tbl_mast_alarmheader where ah_id in ({0});",
                    _Alms);
                _dataReader = this.ExecuteReader(SQLString);
                while (_dataReader.Read())
                {
                    Alarm _Alarm = new Alarm();
                    _Alarm.AlarmID = Convert.ToInt32(_dataReader["ah_id"].ToString());
                    _Alarm.AlarmName = _dataReader["ah_name"].ToString();
                    _Alarm.TriggerField = (AlarmBL.FieldsOnTrigger)Convert.ToInt32(_dataReader["trigger_on"].ToString());
                    _SoftIDs.Add(_dataReader["soft_id"].ToString());
                    _Alarms.Add(_Alarm);
                }
                _dataReader.Close();
                for (int i = 0; i < _Alarms.Count; i++)
                {
                    _Alarms[i].AlarmSensor = _SensorBL.RetrieveSensor(_SoftIDs[i]);
                    if (WithAlarmLevel)
                    {
                        this.GetAbsoluteModeAlarm(_Alarms[i]);
                        this.GetSafeModeAlarm(_Alarms[i]);
                        this.GetRelativeModeAlarm(_Alarms[i]);
                    }
                }
                return _Alarms;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetAlarms(string[] AlarmIDs, bool WithAlarmLevel)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
            }
        }

        /// <summary>
        /// Rebuilds the absolute part from its rows ordered by level_id. The AbsoluteModeAlarm
        /// object is created on the first row only, so an alarm with no rows gets AbsoluteModeAlarm
        /// set to null, replacing any value it held. Level IDs are kept in _LevelIDs at the same
        /// index as each level and resolved through GetAlarmLevel after the reader is closed,
        /// because that call may run its own query.
        /// </summary>
        private void GetAbsoluteModeAlarm(Alarm CurrentAlarm)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;
            List<int> _LevelIDs = new List<int>();

            try
            {
                SQLString = string.Format("select det_id, level_id, th_value, valid_on from tbl_mast_absolutealarm where ah_id={0} order by level_id;"
                                            , CurrentAlarm.AlarmID);
                AbsoluteModeAlarm _AbsoluteModeAlarm = null;
                _dataReader = this.ExecuteReader(SQLString);
                while (_dataReader.Read())
                {
                    if (_AbsoluteModeAlarm == null)
                        _AbsoluteModeAlarm = new AbsoluteModeAlarm();
                    AbsoluteLevel _AbsoluteLevel = new AbsoluteLevel();
                    _AbsoluteLevel.AbsoluteLevelID = Convert.ToInt32(_dataReader["det_id"].ToString());
                    _LevelIDs.Add(Convert.ToInt32(_dataReader["level_id"].ToString()));
                    _AbsoluteLevel.ThresholdValue = Convert.ToDouble(_dataReader["th_value"].ToString());
                    // valid_on is cast back to AlarmBL.ValidOn, the reverse of the numeric write
                    // in SaveAbsoluteModeAlarm.
                    _AbsoluteLevel.ValidOn = (AlarmBL.ValidOn)Convert.ToInt32(_dataReader["valid_on"].ToString());
                    _AbsoluteModeAlarm.AbsoluteLevels.Add(_AbsoluteLevel);
                }
                _dataReader.Close();
                if (_AbsoluteModeAlarm != null)
                {
                    for (int i = 0; i < _AbsoluteModeAlarm.AbsoluteLevels.Count; i++)
                    {
                        _AbsoluteModeAlarm.AbsoluteLevels[i].AbsoluteAlarmLevel = this.GetAlarmLevel(_LevelIDs[i]);
                    }
                }
                CurrentAlarm.AbsoluteModeAlarm = _AbsoluteModeAlarm;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetAbsoluteModeAlarm(Alarm CurrentAlarm)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Reads the first safe-mode row for the header, if there is one. Unlike the absolute
        /// loader, it leaves CurrentAlarm.SafeModeAlarm untouched when no row exists, so the part
        /// is null afterwards only if it was null before. Each smallint flag goes through
        /// Convert.ToInt32 and then Convert.ToBoolean: 0 gives false and any other number true.
        /// </summary>
        private void GetSafeModeAlarm(Alarm CurrentAlarm)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;

            try
            {
                SQLString = string.Format("select det_id, lower_limit, upper_limit, has_lowlimit, has_uplimit from tbl_mast_safealarm " +
                                            "where ah_id={0};", CurrentAlarm.AlarmID);
                _dataReader = this.ExecuteReader(SQLString);
                if (_dataReader.Read())
                {
                    SafeModeAlarm _SafeModeAlarm = new SafeModeAlarm();
                    _SafeModeAlarm.SafeModeID = Convert.ToInt32(_dataReader["det_id"].ToString());
                    _SafeModeAlarm.LowerLimit = Convert.ToDouble(_dataReader["lower_limit"].ToString());
                    _SafeModeAlarm.UpperLimit = Convert.ToDouble(_dataReader["upper_limit"].ToString());
                    _SafeModeAlarm.IncludeLowerLimit = Convert.ToBoolean(Convert.ToInt32(_dataReader["has_lowlimit"].ToString()));
                    _SafeModeAlarm.IncludeUpperLimit = Convert.ToBoolean(Convert.ToInt32(_dataReader["has_uplimit"].ToString()));
                    CurrentAlarm.SafeModeAlarm = _SafeModeAlarm;
                }
                _dataReader.Close();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetSafeModeAlarm(Alarm CurrentAlarm)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Loads the relative part in three stages: the detail row, then its reference, then its
        /// levels by det_id. A ReferenceValue mode is changed to PreviousValue when refval_id is
        /// NULL or when GetAlarmReference returns null, so a loaded alarm still in ReferenceValue
        /// mode always has a Reference, which GetRelativeValues depends on. With no detail row,
        /// CurrentAlarm.RelativeModeAlarm is left as it was.
        /// </summary>
        private void GetRelativeModeAlarm(Alarm CurrentAlarm)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;
            int? _ReferenceID = null;
            RelativeModeAlarm _RelativeModeAlarm = null;

            try
            {
                SQLString = string.Format("select det_id, is_refvalue, refval_id from tbl_mast_relativealarm " +
                                            "where ah_id={0};", CurrentAlarm.AlarmID);
                _dataReader = this.ExecuteReader(SQLString);
                if (_dataReader.Read())
                {
                    _RelativeModeAlarm = new RelativeModeAlarm();
                    _RelativeModeAlarm.RelativeModeID = Convert.ToInt32(_dataReader["det_id"].ToString());
                    _RelativeModeAlarm.Mode = (AlarmBL.RelativeModes)Convert.ToInt32(_dataReader["is_refvalue"].ToString());
                    if (_RelativeModeAlarm.Mode == AlarmBL.RelativeModes.ReferenceValue)
                    {
                        // A NULL refval_id comes back as DBNull, whose ToString is an empty
                        // string; that is how a missing reference is detected here.
                        if (_dataReader["refval_id"].ToString() != string.Empty)
                            _ReferenceID = Convert.ToInt32(_dataReader["refval_id"].ToString());
                        else
                            _RelativeModeAlarm.Mode = AlarmBL.RelativeModes.PreviousValue;     //This will allow a new value to be set.
                    }
                    CurrentAlarm.RelativeModeAlarm = _RelativeModeAlarm;
                }
                _dataReader.Close();
                if (_RelativeModeAlarm != null)
                {
                    if (_RelativeModeAlarm.Mode == AlarmBL.RelativeModes.ReferenceValue)
                    {
                        // _ReferenceID was set whenever Mode is still ReferenceValue at this
                        // point, so the conversion reads a real ID.
                        _RelativeModeAlarm.Reference = this.GetAlarmReference(CurrentAlarm.TriggerField, Convert.ToInt32(_ReferenceID));
                        if (_RelativeModeAlarm.Reference == null)    //Deleted in the main screen so allow a new value to be set.
                            _RelativeModeAlarm.Mode = AlarmBL.RelativeModes.PreviousValue;
                    }
                    // Levels are loaded even after a change to PreviousValue, and with no ORDER BY
                    // they arrive in database order.
                    SQLString = string.Format("select rl_id, rl_type, warning_value, danger_value from tbl_mast_relativelevels where " +
                                                "det_id={0};", _RelativeModeAlarm.RelativeModeID);
                    _dataReader = this.ExecuteReader(SQLString);
                    while (_dataReader.Read())
                    {
                        // The level type, cast from rl_type, goes into the RelativeLevel
                        // constructor; this reverses the numeric write in SaveRelativeModeAlarm.
                        RelativeLevel _RelativeLevel = new RelativeLevel((AlarmBL.RelativeLevelTypes)Convert.ToInt32(_dataReader["rl_type"].ToString()));
                        _RelativeLevel.RelativeLevelID = Convert.ToInt32(_dataReader["rl_id"].ToString());
                        _RelativeLevel.WarningDifference = Convert.ToDouble(_dataReader["warning_value"].ToString());
                        _RelativeLevel.DangerDifference = Convert.ToDouble(_dataReader["danger_value"].ToString());
                        _RelativeModeAlarm.RelativeLevels.Add(_RelativeLevel);
                    }
                    _dataReader.Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetRelativeModeAlarm(Alarm CurrentAlarm)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// True when at least one row in tbl_mast_alarminnode links this alarm to any node.
        /// </summary>
        public bool IsAlarmAttached(int CurrentAlarmID)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;

            try
            {
                SQLString = string.Format("select an_id from tbl_mast_alarminnode where ah_id={0};", CurrentAlarmID);
                _dataReader = this.ExecuteReader(SQLString);
                if (_dataReader.Read())
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "IsAlarmAttached(int CurrentAlarmID)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Counts as attached when this alarm is linked to the node, or when any alarm linked to
        /// the node has the same trigger field and sensor. The second check needs the alarm to
        /// exist: GetAlarm returns null for an unknown ID, the dereference then throws, and the
        /// error surfaces as GARRALIAException.
        /// </summary>
        public bool IsAlarmAttached(int CurrentAlarmID, int CategoryID)
        {
            IDataReader _dataReader = null;
            bool _Attached = false;
            string SQLString = string.Empty;

            try
            {
                SQLString = string.Format("select an_id from tbl_mast_alarminnode where ah_id={0} and node_id={1};", CurrentAlarmID,CategoryID);
                _dataReader = this.ExecuteReader(SQLString);
                if (_dataReader.Read())
                {
                    _Attached = true;
                }
                _dataReader.Close();
                if (!_Attached)
                {
                    // GetAlarm loads the full alarm with all its detail parts, though only
                    // TriggerField and the sensor's SoftID are used below.
                    Alarm _Alarm = this.GetAlarm(CurrentAlarmID);
                    // Example of the second check: alarm 5 watches RPM on sensor S and is not
                    // linked to node 12, but alarm 8 with the same trigger and sensor is; the
                    // subquery finds 8 and the method returns true.
                    SQLString = "select ah_id from tbl_mast_alarmheader where ah_id in (select ah_id from tbl_mast_alarminnode" +
                                " where node_id={0}) and trigger_on={1} and soft_id='{2}'";
                    SQLString = string.Format(SQLString, CategoryID,_Alarm.TriggerField.GetHashCode(),QuoteSafe(_Alarm.AlarmSensor.SoftID));
                    _dataReader = this.ExecuteReader(SQLString);
                    if (_dataReader.Read())
                    {
                        _Attached = true;
                    }
                    _dataReader.Close();
                }
                return _Attached;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "IsAlarmAttached(int CurrentAlarmID, int CategoryID)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// The same two checks over several nodes at once, with JoinIDs building both IN lists:
        /// true when this alarm, or any alarm with its trigger field and sensor, is linked to any
        /// of the given nodes. As in the single-node overload, an unknown alarm ID makes the second
        /// check throw.
        /// </summary>
        public bool IsAlarmAttached(int CurrentAlarmID, string[] CategoryIDs)
        {
            IDataReader _dataReader = null;
            bool _Attached = false;
            string SQLString = string.Empty;

            try
            {
                SQLString = string.Format("select an_id from tbl_mast_alarminnode where ah_id={0} and node_id in ({1});", 
                    CurrentAlarmID, JoinIDs(CategoryIDs));
                _dataReader = this.ExecuteReader(SQLString);
                if (_dataReader.Read())
                {
                    _Attached = true;
                }
                _dataReader.Close();
                if (!_Attached)
                {
                    Alarm _Alarm = this.GetAlarm(CurrentAlarmID);
                    SQLString = "select ah_id from tbl_mast_alarmheader where ah_id in (select ah_id from tbl_mast_alarminnode" +
                                " where node_id in ({0})) and trigger_on={1} and soft_id='{2}'";
                    SQLString = string.Format(SQLString, JoinIDs(CategoryIDs), _Alarm.TriggerField.GetHashCode(), QuoteSafe(_Alarm.AlarmSensor.SoftID));
                    _dataReader = this.ExecuteReader(SQLString);
                    if (_dataReader.Read())
                    {
                        _Attached = true;
                    }
                    _dataReader.Close();
                }
                return _Attached;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "IsAlarmAttached(int CurrentAlarmID, string[] CategoryIDs)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Builds the reference measurement for a relative alarm: reads ref_id's row in
        /// tbl_mast_mesreference, fetches its sensor, loads the measurement through a
        /// MeasurementBusinessLogic for that node and sensor group, and picks the reading that
        /// matches TriggerField. It returns null when the reference row or the measurement is
        /// missing, which GetRelativeModeAlarm treats as a deleted reference. A trigger field
        /// outside the sensor's group leaves ReferenceValue unset while the reference is still
        /// returned.
        /// </summary>
        public AlarmReference GetAlarmReference(AlarmBL.FieldsOnTrigger TriggerField, int ReferenceID)
        {
            AlarmReference _AlarmReference = null;
            IDataReader _dataReader = null;
            Sensor.SensorBusinessLogic _SensorBL=new Sensor.SensorBusinessLogic();
            string SQLString = string.Empty;
            string _SoftID = string.Empty;

            try
            {
                SQLString = string.Format("select mes_id, node_id, soft_id from tbl_mast_mesreference where ref_id={0};", ReferenceID);
                _dataReader = this.ExecuteReader(SQLString);
                if (_dataReader.Read())
                {
                    _AlarmReference = new AlarmReference();
                    _AlarmReference.ReferenceID = ReferenceID;
                    _AlarmReference.MeasurementID = Convert.ToInt32(_dataReader["mes_id"].ToString());
                    _AlarmReference.NodeID = Convert.ToInt32(_dataReader["node_id"].ToString());
                    _SoftID = _dataReader["soft_id"].ToString();
                }
                _dataReader.Close();
                if (_AlarmReference != null)
                {
                    _AlarmReference.Sensor = _SensorBL.RetrieveSensor(_SoftID);
                    // The sensor must be fetched first, because the measurement logic is built
                    // from the node and the sensor's group type; a null sensor would throw when
                    // SensorGroupType is read.
                    Measurement.MeasurementBusinessLogic _MeasurementBL = new Measurement.MeasurementBusinessLogic(Convert.ToInt32(_AlarmReference.NodeID), _AlarmReference.Sensor.SensorGroupType);
                    Measurement.MeasurementBase _MeasurementBase = _MeasurementBL.RetrieveMeasurementBasicDetails(Convert.ToInt32(_AlarmReference.MeasurementID));
                    if (_MeasurementBase != null)
                    {
                        // Acoustic_Basic and Ultrasound_Basic both use BasicMeasurement, so they share
                        // one mapping of trigger field to reading.
                        if (_AlarmReference.Sensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                                _AlarmReference.Sensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                        {
                            // The as-cast yields null when the measurement is not of the expected
                            // type, and ReferenceValue is then left unset instead of failing.
                            Measurement.BasicMeasurement _BasicMeasurement = _MeasurementBase as Measurement.BasicMeasurement;
                            if (_BasicMeasurement != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.USRMS:
                                        _AlarmReference.ReferenceValue = _BasicMeasurement.MeasuredPrimeValue;
                                        break;
                                    case AlarmBL.FieldsOnTrigger.USMaxRMS:
                                        _AlarmReference.ReferenceValue = _BasicMeasurement.MeasuredPeakValue;
                                        break;
                                    case AlarmBL.FieldsOnTrigger.USPeak:
                                        _AlarmReference.ReferenceValue = _BasicMeasurement.RealPeakValue;
                                        break;
                                    case AlarmBL.FieldsOnTrigger.USCrestFactor:
                                        _AlarmReference.ReferenceValue = _BasicMeasurement.CrestFactor;
                                        break;
                                }
                            }
                        }
                        // The group tests are separate ifs, not else-ifs; since a sensor has one
                        // SensorGroupType, at most one branch runs.
                        if (_AlarmReference.Sensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                        {
                            Measurement.AcceleroStaticMeasurement _AccelerometerMeasurement = _MeasurementBase as Measurement.AcceleroStaticMeasurement;
                            if (_AccelerometerMeasurement != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.RMSAcceleration:
                                        _AlarmReference.ReferenceValue = _AccelerometerMeasurement.MeasuredPrimeValue;
                                        break;
                                    case AlarmBL.FieldsOnTrigger.PeakAcceleration:
                                        _AlarmReference.ReferenceValue = _AccelerometerMeasurement.RealPeakValue;
                                        break;
                                    case AlarmBL.FieldsOnTrigger.CrestFactorAcceleration:
                                        _AlarmReference.ReferenceValue = _AccelerometerMeasurement.CrestFactor;
                                        break;
                                    case AlarmBL.FieldsOnTrigger.RMSSpeed:
                                        _AlarmReference.ReferenceValue = _AccelerometerMeasurement.Speed;
                                        break;
                                }
                            }
                        }
                        if (_AlarmReference.Sensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                        {
                            Measurement.HumidityMeasurement _HumidityMeasurement = _MeasurementBase as Measurement.HumidityMeasurement;
                            if (_HumidityMeasurement != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.Dry:
                                        _AlarmReference.ReferenceValue = _HumidityMeasurement.MeasuredPrimeValue;
                                        break;
                                    case AlarmBL.FieldsOnTrigger.RelativeHumidity:
                                        _AlarmReference.ReferenceValue = _HumidityMeasurement.MeasuredRelativeHumidityValue;
                                        break;

                                }
                            }
                        }
                        if (_AlarmReference.Sensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            Measurement.TemperatureMeasurement _TemperatureMeasurement = _MeasurementBase as Measurement.TemperatureMeasurement;
                            if (_TemperatureMeasurement != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.Temperature:
                                        _AlarmReference.ReferenceValue = _TemperatureMeasurement.MeasuredPrimeValue;
                                        break;
                                }
                            }
                        }
                        if (_AlarmReference.Sensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.RPM)
                        {
                            Measurement.RPMMeasurement _RPM = _MeasurementBase as Measurement.RPMMeasurement;
                            if (_RPM != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.RPM:
                                        _AlarmReference.ReferenceValue = _RPM.MeasuredPrimeValue;
                                        break;
                                }
                            }
                        }
                        if (_AlarmReference.Sensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.MassFlow)
                        {
                            Measurement.MFLMeasurement _MFL = _MeasurementBase as Measurement.MFLMeasurement;
                            if (_MFL != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.MFL:
                                        _AlarmReference.ReferenceValue = _MFL.MeasuredPrimeValue;
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A reference whose measurement no longer exists is dropped, so the caller
                        // sees it the same way as a missing reference row.
                        _AlarmReference = null;
                    }
                }
                return _AlarmReference;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "GetAlarmReference(AlarmBusinessLogic.FieldsOnTrigger TriggerField, int ReferenceID)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Lists every stored reference for a sensor as display rows: the category path of its node
        /// and the matching reading, rounded to 2 decimals and formatted with
        /// BLShared.CurrentCulture. All references are read before the per-reference lookups begin,
        /// so the reader is closed by then. A reference whose measurement is missing is left out;
        /// one whose trigger doesn't match the measurement group gets a view with no
        /// ReferenceValue.
        /// </summary>
        public List<Views.Alarm.AlarmReferenceView> GetAlarmReferenceViews(AlarmBL.FieldsOnTrigger TriggerField, string SoftID)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;
            List<Views.Alarm.AlarmReferenceView> _AlarmReferenceViews = new List<Views.Alarm.AlarmReferenceView>();
            List<AlarmReference> _TempReferences = new List<AlarmReference>();
            Measurement.MeasurementBusinessLogic _MeasurementBL = null;
            Measurement.MeasurementBase _MeasurementBase = null;
            Node.NodeBusinessLogic _NodeBL = new Node.NodeBusinessLogic();

            try
            {
                SQLString = string.Format("select ref_id, mes_id, node_id from tbl_mast_mesreference where soft_id='{0}'", QuoteSafe(SoftID));
                _dataReader = this.ExecuteReader(SQLString);
                while (_dataReader.Read())
                {
                    AlarmReference _TempRef = new AlarmReference();
                    _TempRef.ReferenceID = Convert.ToInt32(_dataReader["ref_id"].ToString());
                    _TempRef.MeasurementID = Convert.ToInt32(_dataReader["mes_id"].ToString());
                    _TempRef.NodeID = Convert.ToInt32(_dataReader["node_id"].ToString());
                    _TempReferences.Add(_TempRef);
                }
                _dataReader.Close();
                for (int i = 0; i < _TempReferences.Count; i++)
                {
                    Views.Alarm.AlarmReferenceView _AlarmReferenceView = new Views.Alarm.AlarmReferenceView();
                    _AlarmReferenceView.ReferenceID = _TempReferences[i].ReferenceID;
                    // The category path is fetched for each reference, including ones later left
                    // out because their measurement is missing.
                    _AlarmReferenceView.CategoryPath = _NodeBL.RetrieveNodeFullPath(Convert.ToInt32(_TempReferences[i].NodeID));
                    // Unlike GetAlarmReference, the measurement logic is built from the node
                    // alone, and the branch is chosen by its CurrentType instead of the sensor's
                    // group.
                    _MeasurementBL = new Measurement.MeasurementBusinessLogic(Convert.ToInt32(_TempReferences[i].NodeID));
                    _MeasurementBase = _MeasurementBL.RetrieveMeasurementBasicDetails(Convert.ToInt32(_TempReferences[i].MeasurementID));
                    if (_MeasurementBase != null)
                    {
                        if (_MeasurementBL.CurrentType == Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                                _MeasurementBL.CurrentType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                        {
                            Measurement.BasicMeasurement _BasicMeasurement = _MeasurementBase as Measurement.BasicMeasurement;
                            if (_BasicMeasurement != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.USRMS:
                                        // Example: 3.14159 rounds to 3.14 and shows as "3.14" or
                                        // "3,14" depending on the current culture; Math.Round
                                        // rounds exact midpoints to even by default. A null
                                        // reading leaves the text unset.
                                        if (_BasicMeasurement.MeasuredPrimeValue != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_BasicMeasurement.MeasuredPrimeValue, 2).ToString(BLShared.CurrentCulture   );
                                        break;
                                    case AlarmBL.FieldsOnTrigger.USMaxRMS:
                                        if (_BasicMeasurement.MeasuredPeakValue != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_BasicMeasurement.MeasuredPeakValue, 2).ToString(BLShared.CurrentCulture);
                                        break;
                                    case AlarmBL.FieldsOnTrigger.USPeak:
                                        if (_BasicMeasurement.RealPeakValue != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_BasicMeasurement.RealPeakValue, 2).ToString(BLShared.CurrentCulture);
                                        break;
                                    case AlarmBL.FieldsOnTrigger.USCrestFactor:
                                        if (_BasicMeasurement.CrestFactor != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_BasicMeasurement.CrestFactor, 2).ToString(BLShared.CurrentCulture);
                                        break;
                                }
                            }
                        }
                        if (_MeasurementBL.CurrentType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                        {
                            Measurement.AcceleroStaticMeasurement _AccelerometerMeasurement = _MeasurementBase as Measurement.AcceleroStaticMeasurement;
                            if (_AccelerometerMeasurement != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.RMSAcceleration:
                                        if (_AccelerometerMeasurement.MeasuredPrimeValue != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_AccelerometerMeasurement.MeasuredPrimeValue, 2).ToString(BLShared.CurrentCulture);
                                        break;
                                    case AlarmBL.FieldsOnTrigger.PeakAcceleration:
                                        if (_AccelerometerMeasurement.RealPeakValue != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_AccelerometerMeasurement.RealPeakValue, 2).ToString(BLShared.CurrentCulture);
                                        break;
                                    case AlarmBL.FieldsOnTrigger.CrestFactorAcceleration:
                                        if (_AccelerometerMeasurement.CrestFactor != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_AccelerometerMeasurement.CrestFactor, 2).ToString(BLShared.CurrentCulture);
                                        break;
                                    case AlarmBL.FieldsOnTrigger.RMSSpeed:
                                        if (_AccelerometerMeasurement.Speed != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_AccelerometerMeasurement.Speed, 2).ToString(BLShared.CurrentCulture);
                                        break;
                                }
                            }
                        }
                        if (_MeasurementBL.CurrentType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                        {
                            Measurement.HumidityMeasurement _HumidityMeasurement = _MeasurementBase as Measurement.HumidityMeasurement;
                            if (_HumidityMeasurement != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.Dry:
                                        if (_HumidityMeasurement.MeasuredPrimeValue != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_HumidityMeasurement.MeasuredPrimeValue, 2).ToString(BLShared.CurrentCulture);
                                        break;
                                    case AlarmBL.FieldsOnTrigger.RelativeHumidity:
                                        if (_HumidityMeasurement.MeasuredRelativeHumidityValue != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_HumidityMeasurement.MeasuredRelativeHumidityValue, 2).ToString(BLShared.CurrentCulture);
                                        break;
                                }
                            }
                        }
                        if (_MeasurementBL.CurrentType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            Measurement.TemperatureMeasurement _TemperatureMeasurement = _MeasurementBase as Measurement.TemperatureMeasurement;
                            if (_TemperatureMeasurement != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.Temperature:
                                        if (_TemperatureMeasurement.MeasuredPrimeValue != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_TemperatureMeasurement.MeasuredPrimeValue, 2).ToString(BLShared.CurrentCulture);
                                        break;
                                }
                            }
                        }
                        if (_MeasurementBL.CurrentType == Sensor.SensorBusinessLogic.SensorGroups.RPM)
                        {
                            Measurement.RPMMeasurement _RPM = _MeasurementBase as Measurement.RPMMeasurement;
                            if (_RPM != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.RPM:
                                        if (_RPM.MeasuredPrimeValue != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_RPM.MeasuredPrimeValue, 2).ToString(BLShared.CurrentCulture); ;
                                        break;
                                }
                            }
                        }
                        if (_MeasurementBL.CurrentType == Sensor.SensorBusinessLogic.SensorGroups.MassFlow)
                        {
                            Measurement.MFLMeasurement _MFL = _MeasurementBase as Measurement.MFLMeasurement;
                            if (_MFL != null)
                            {
                                switch (TriggerField)
                                {
                                    case AlarmBL.FieldsOnTrigger.MFL:
                                        if (_MFL.MeasuredPrimeValue != null)
                                            _AlarmReferenceView.ReferenceValue = Math.Round((double)_MFL.MeasuredPrimeValue, 2).ToString(BLShared.CurrentCulture); ;
                                        break;
                                }
                            }
                        }
                        _AlarmReferenceViews.Add(_AlarmReferenceView);
                    }

                }
                return _AlarmReferenceViews;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "GetAlarmReferenceViews(AlarmBusinessLogic.FieldsOnTrigger TriggerField, string SoftID)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }             

        /// <summary>
        /// Links the alarm to one category in tbl_mast_alarminnode, then mirrors the link in
        /// memory: the alarm comes from AlarmBL's cache, or from GetAlarm when not cached, and is
        /// added to the CategoryView held in Node.NodeDataAccess.TreeNodes. If the tree entry is
        /// not a CategoryView or the alarm cannot be loaded, only the database row is written.
        /// Nothing here checks whether the link already exists.
        /// </summary>
        public bool AttachAlarm(int CategoryID, int AlarmID)
        {
            string SQLString = string.Empty;
            try
            {
                SQLString = string.Format("insert into tbl_mast_alarminnode (ah_id, node_id) " + 
                                             "values ({0},{1});",AlarmID,CategoryID);
                this.ExecuteSQL(SQLString);
                Alarm _Alarm = AlarmBL.FindAlarm(AlarmID);
                if (_Alarm == null)
                    _Alarm = this.GetAlarm(AlarmID);
                Views.TreeView.CategoryView _Category = Node.NodeDataAccess.TreeNodes[CategoryID] as Views.TreeView.CategoryView;
                if (_Category != null && _Alarm != null)
                    _Category.AttachedAlarms.Add(_Alarm);
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "AttachAlarm(int CategoryID, int AlarmID)");
            }
        }

        /// <summary>
        /// Attaches the alarm to several categories with one batch of inserts. Each ID goes through
        /// Convert.ToInt32 while the batch is built, so a non-numeric ID throws before any SQL
        /// runs. Afterwards the same Alarm instance is added to every CategoryView that
        /// Node.NodeBusinessLogic.RetrieveCategories returns for the raw ID strings.
        /// </summary>
        public bool AttachAlarm(string[] CategoryIDs, int AlarmID)
        {
            string SQLString = string.Empty;
            List<string> _CategoryIDs = new List<string>() ;
            try
            {
                for (int i = 0; i < CategoryIDs.Length; i++)
                {
                    _CategoryIDs.Add(CategoryIDs[i]);
                    SQLString += string.Format("insert into tbl_mast_alarminnode (ah_id, node_id) " +
                                                 "values ({0},{1});", AlarmID, Convert.ToInt32(CategoryIDs[i]));
                }
                this.ExecuteSQL(SQLString);
                Alarm _Alarm = AlarmBL.FindAlarm(AlarmID);
                if (_Alarm == null)
                    _Alarm = this.GetAlarm(AlarmID);
                List<Views.TreeView.CategoryView> _Categories = Node.NodeBusinessLogic.RetrieveCategories(_CategoryIDs);
                for (int i = 0; i < _Categories.Count; i++)
                {
                    _Categories[i].AttachedAlarms.Add(_Alarm);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "AttachAlarm(string[] CategoryIDs, int AlarmID)");
            }
        }

        /// <summary>
        /// Deletes the link row, then removes the alarm from the cached category's AttachedAlarms
        /// by matching AlarmID instead of by reference, since the list may hold a different Alarm
        /// instance than any the caller has. Only the first entry with that ID is removed. Returns
        /// true even when no link existed.
        /// </summary>
        public bool DetachAlarm(int CategoryID, int AlarmID)
        {
            string SQLString = string.Empty;
            try
            {
                SQLString = string.Format("delete from tbl_mast_alarminnode where ah_id={0} and node_id={1};",
                                            AlarmID, CategoryID);
                this.ExecuteSQL(SQLString);
                Views.TreeView.CategoryView _Category = Node.NodeDataAccess.TreeNodes[CategoryID] as Views.TreeView.CategoryView;
                if (_Category != null)
                {
                    Alarm _Alarm = _Category.AttachedAlarms.Find(delegate(Alarm CurAlarm)
                    {
                        return (CurAlarm.AlarmID == AlarmID);
                    });
                    if (_Alarm != null)
                        _Category.AttachedAlarms.Remove(_Alarm);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "DetachAlarm(int CategoryID, int AlarmID)");
            }
        }

        /// <summary>
        /// Removes all links of a category, but only when the category is in TreeNodes as a
        /// CategoryView with at least one alarm in its in-memory list; otherwise nothing is deleted
        /// and false is returned, even if link rows exist in the database. On success both the rows
        /// and the in-memory list are cleared.
        /// </summary>
        public bool DetachAllAlarms(int CategoryID)
        {
            string SQLString = string.Empty;
            bool Detached = false;
            try
            {
                Views.TreeView.CategoryView _Category = Node.NodeDataAccess.TreeNodes[CategoryID] as Views.TreeView.CategoryView;
                if (_Category != null)
                {
                    if (_Category.AttachedAlarms.Count > 0)
                    {
                        SQLString = string.Format("delete from tbl_mast_alarminnode where node_id={0};", CategoryID);
                        this.ExecuteSQL(SQLString);
                        _Category.AttachedAlarms.Clear();
                        Detached = true;
                    }
                }
                return Detached;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "DetachAllAlarms(int CategoryID)");
            }
        }

        /// <summary>
        /// Loads full alarms for one sensor. Each alarm gets its sensor from the SoftID parameter,
        /// which equals the row's soft_id because the query filters on it; RetrieveSensor is still
        /// called once per alarm.
        /// </summary>
        public List<Alarm> GetAlarmsBySoftID(string SoftID)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;
            Sensor.SensorBusinessLogic _SensorBL = new Sensor.SensorBusinessLogic();
            List<Alarm> _Alarms = new List<Alarm>();

            try
            {
                SQLString = string.Format("select ah_id, ah_name, trigger_on, soft_id from tbl_mast_alarmheader where soft_id='{0}';", QuoteSafe(SoftID));
                _dataReader = this.ExecuteReader(SQLString);
                while (_dataReader.Read())
                {
                    Alarm _Alarm = new Alarm();
                    _Alarm.AlarmID = Convert.ToInt32(_dataReader["ah_id"].ToString());
                    _Alarm.AlarmName = _dataReader["ah_name"].ToString();
                    _Alarm.TriggerField = (AlarmBL.FieldsOnTrigger)Convert.ToInt32(_dataReader["trigger_on"].ToString());
                    _Alarms.Add(_Alarm);
                }
                _dataReader.Close();
                for (int i = 0; i < _Alarms.Count; i++)
                {
                    _Alarms[i].AlarmSensor = _SensorBL.RetrieveSensor(SoftID);
                    this.GetAbsoluteModeAlarm(_Alarms[i]);
                    this.GetSafeModeAlarm(_Alarms[i]);
                    this.GetRelativeModeAlarm(_Alarms[i]);
                }
                return _Alarms;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetAlarmsBySoftID(string SoftID)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Finds the sensor set for a category through tbl_mast_categorydetail and returns every
        /// alarm defined on that sensor, not only those linked to the category in
        /// tbl_mast_alarminnode. Only the first detail row is used; with no row, or an empty
        /// soft_id, an empty list comes back without a second query.
        /// </summary>
        public List<Alarm> GetAlarmsByCategoryID(int CategoryID)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;
            string _SoftID = string.Empty;
            List<Alarm> _Alarms = new List<Alarm>();
            
            try
            {
                SQLString = string.Format("select soft_id from tbl_mast_categorydetail where node_id={0};", CategoryID);
                _dataReader = this.ExecuteReader(SQLString);
                if (_dataReader.Read())
                {
                    _SoftID = _dataReader["soft_id"].ToString();
                }
                _dataReader.Close();
                if (_SoftID != string.Empty)
                {
                    _Alarms = this.GetAlarmsBySoftID(_SoftID);
                }
                return _Alarms;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetAlarmsByCategoryID(int CategoryID)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the nodes linked to an alarm, reading their IDs as strings and passing them
        /// together to RetrieveNodeList; with no links it returns an empty list without calling it.
        /// </summary>
        public List<Node.NodeBase> GetAttachedNodes(int AlarmID)
        {
            IDataReader _dataReader = null;
            string SQLString = string.Empty;
            List<string> _StringIDs = new List<string>();
            List<Node.NodeBase> _Nodes = new List<Node.NodeBase>();
            Node.NodeBusinessLogic _NodeBL = new Node.NodeBusinessLogic();
            try
            {
                SQLString = string.Format("select node_id from tbl_mast_alarminnode where ah_id={0};", AlarmID);
                _dataReader = this.ExecuteReader(SQLString);
                while (_dataReader.Read())
                {
                    _StringIDs.Add(_dataReader["node_id"].ToString()); 
                }
                _dataReader.Close();
                if (_StringIDs.Count > 0)
                {
                    _Nodes = _NodeBL.RetrieveNodeList(_StringIDs.ToArray());
                }
                return _Nodes;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetAttachedNodes(int AlarmID)");
            }
            finally
            {
                if (_dataReader != null)
                    _dataReader.Close();
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Builds a map from node ID to reference value for the relative alarms attached to any of
        /// the selected NodeIds. The mode picks the source: ReferenceValue uses the stored
        /// reference's value, LatestValue and StartingValue call the node's
        /// RetrieveMaximumMeasurementValue with 1 and 0, and other modes add nothing. The first
        /// alarm that gives a node a value wins, since later ones skip keys already present. Alarms
        /// without a relative part are passed over.
        /// </summary>
        public Hashtable GetRelativeValues(List<Alarm> Alarms, List<string> NodeIds)
        {           
            Hashtable _RelativeValues = new Hashtable();
            Measurement.MeasurementBusinessLogic _MeasurementBL = null;
            double? _RefValue = null;

            try
            {
                // Example: alarm A in LatestValue mode on nodes 4 and 5, then alarm B with
                // reference value 7.5 on nodes 5 and 6, and NodeIds {"4","5","6"}: nodes 4 and 5
                // get A's values and node 6 gets 7.5, since B finds 5 already taken. Had A
                // returned null for node 5, B would fill it.
                for (int i = 0; i < Alarms.Count; i++)
                {
                    if (Alarms[i].RelativeModeAlarm != null)
                    {
                        // _RefValue is reset per alarm, not per node: in ReferenceValue mode it is
                        // the same for all of an alarm's nodes, while LatestValue and
                        // StartingValue assign it again for each node.
                        _RefValue = null;
                        List<Node.NodeBase> _ChildNodes = this.GetAttachedNodes(Convert.ToInt32(Alarms[i].AlarmID));
                        for (int j = 0; j < _ChildNodes.Count; j++)
                        {
                            // The match is on exact strings, so NodeIds must hold IDs written the
                            // way NodeID.ToString() writes them, such as "12" and not " 12".
                            if (NodeIds.IndexOf(_ChildNodes[j].NodeID.ToString()) >= 0)      //Is there inside the selected Node
                            {
                                if (!_RelativeValues.ContainsKey(_ChildNodes[j].NodeID.ToString()))
                                {
                                    if (Alarms[i].RelativeModeAlarm.Mode == AlarmBL.RelativeModes.ReferenceValue)
                                    {
                                        // This dereference depends on Reference being set whenever
                                        // Mode is ReferenceValue, which GetRelativeModeAlarm
                                        // ensures for alarms it loaded; an alarm built elsewhere
                                        // without a Reference would throw here.
                                        _RefValue = Alarms[i].RelativeModeAlarm.Reference.ReferenceValue;
                                    }
                                    else if (Alarms[i].RelativeModeAlarm.Mode == AlarmBL.RelativeModes.LatestValue)
                                    {
                                        // A new MeasurementBusinessLogic is built for each node,
                                        // so each node's own measurements are queried.
                                        _MeasurementBL = new Measurement.MeasurementBusinessLogic(Convert.ToInt32(_ChildNodes[j].NodeID));
                                        _RefValue = _MeasurementBL.RetrieveMaximumMeasurementValue(Alarms[i].TriggerField, 1);
                                    }
                                    else if (Alarms[i].RelativeModeAlarm.Mode == AlarmBL.RelativeModes.StartingValue)
                                    {
                                        _MeasurementBL = new Measurement.MeasurementBusinessLogic(Convert.ToInt32(_ChildNodes[j].NodeID));
                                        _RefValue = _MeasurementBL.RetrieveMaximumMeasurementValue(Alarms[i].TriggerField, 0);
                                    }
                                    if (_RefValue != null)
                                    {
                                        // Both key and value are stored as strings. The value
                                        // is formatted with BLShared.DefaultCulture, like other
                                        // numbers embedded in SQL, and SaveRelatieveValues writes
                                        // both into SQL text as they are.
                                        _RelativeValues.Add(_ChildNodes[j].NodeID.ToString(), _RefValue.Value.ToString(BLShared.DefaultCulture));
                                    }
                                }
                            }
                        }
                    }
                }                
                return _RelativeValues;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "GetRelativeValues(List<Alarm> Alarms)");
            }
        }

        /// <summary>
        /// Writes one tbl_mast_relative_values row per map entry in a single batch, putting the key
        /// and value text into the SQL as they are, so the map must hold only numeric strings, as
        /// GetRelativeValues produces. Hashtable enumeration order is not defined, so the insert
        /// order can vary. An empty map sends nothing and still returns true.
        /// </summary>
        public bool SaveRelatieveValues(Hashtable RelativeVales)
        {
            string SQLString;
            try
            {
                SQLString = string.Empty;
                foreach  (DictionaryEntry _Value in RelativeVales)
                {
                    SQLString += "insert into tbl_mast_relative_values (node_id,latest_value) values (" + _Value.Key +
                                    "," + _Value.Value + ");";
                }
                if (SQLString != string.Empty)
                    this.ExecuteSQL(SQLString);
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "SaveRelatieveValues(Hashtable RelativeVales)");
            }
        }
        #endregion
    }
}
