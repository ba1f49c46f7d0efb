/*
 * Builds and runs the PostgreSQL statements behind the system-configuration store. It creates the
 * configuration, alarm-icon, alarm-level and user-owned-sensor tables, applies stepwise upgrade
 * scripts, switches, drops and lists schemas, inspects connected clients, and reads and writes
 * rows of tbl_mast_sysconfig. Most methods assemble SQL text with String.Format, pass free text
 * through QuoteText or QuoteIdentifier, and hand the result to the inherited ExecuteSQL or
 * ExecuteReader; the alarm-icon writers use parameterized commands from _Database instead. Upgrade
 * builders return a script, or an empty string when their row or table already exists, and
 * VersionUpdate picks one by version and executes whatever is non-empty. Settings rows are
 * addressed by the pair (config_type, config_key), so inserting an existing pair fails on the
 * unique constraint, while updating a missing pair changes nothing.
 */
namespace RentaZo.SystemConfig
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	
	using RentaZo.Database;

	/// <summary>
	/// Gets ExecuteSQL, ExecuteReader, AttachAndExecuteSQL and the _Database helper from the
	/// DataAccess base; every method here goes through one of them.
	/// </summary>
	public class SysConfigDataAccess : DataAccess
	{
		/// <summary>
		/// Scratch buffer for the SQL text a method is building; each method that uses it assigns
		/// it before use, so nothing from an earlier call is read.
		/// </summary>
		private string _sSQL = string.Empty;
		#region Constructor
		public SysConfigDataAccess()
		{
		}
		#endregion

		#region SQL Text Escaping
		/// <summary>
		/// Makes a value fit inside a single-quoted SQL literal by doubling each single quote, so
		/// "it's" becomes "it''s"; the caller still supplies the surrounding quotes. A null input
		/// returns null, which String.Format writes as an empty string.
		/// </summary>
		private static string QuoteText(object value)
		{
			return value == null ? null : value.ToString().Replace("'", "''");
		}

		/// <summary>
		/// Makes a name fit inside a double-quoted SQL identifier by doubling each double quote, so
		/// a"b becomes a""b; the caller adds the outer quotes.
		/// </summary>
		private static string QuoteIdentifier(string value)
		{
			return value == null ? null : value.Replace("\"", "\"\"");
		}
		#endregion

		#region Database Creation SQL

        #region CreateSysConfig
        /// <summary>
        /// Returns, without running it, the script for the settings table that every other settings
        /// method in this class reads and writes.
        /// </summary>
        private string CreateSysConfig()
        {
            // Dropping first lets the script run against a schema that already has the table, at
            // the cost of discarding its rows.
            string sSQL = "DROP TABLE IF EXISTS tbl_mast_sysconfig;";
            // The unique (config_type, config_key) constraint is what lets the update, select and
            // existence checks below address a setting by that pair alone; config_id is supplied
            // by callers and has no default.
            sSQL += "CREATE TABLE tbl_mast_sysconfig (" +
                "config_id integer NOT NULL," +
                "config_type integer NOT NULL," +
                "config_key integer NOT NULL," +
                "config_value character varying(200) NOT NULL, " +
                "uid uuid, " +
                "active boolean DEFAULT true, " +
                "CONSTRAINT pk_configuration PRIMARY KEY (config_id), " +
                "CONSTRAINT uq_configuration UNIQUE (config_type, config_key))" +
                "WITH (OIDS=FALSE);" +
                "ALTER TABLE tbl_mast_sysconfig OWNER TO postgres;";
            return sSQL;
        }
        #endregion

        #region CreateAlarmIcons
        /// <summary>
        /// Returns the script for the alarm-icon table; ai_key is limited to 10 characters and
        /// ai_data holds the raw image bytes written by SaveAlarmIcon and UpdateAlarmIcon.
        /// </summary>
        private string CreateAlarmIcons()
		{
			string sSQL = "DROP TABLE IF EXISTS tbl_mast_alarmicons;";
			sSQL += "CREATE TABLE tbl_mast_alarmicons (" +
				"ai_id integer NOT NULL, " +
				"ai_key character varying(10) NOT NULL, " +
				"ai_data bytea NOT NULL, " +
                "uid uuid, " +
                "active boolean DEFAULT true, " +
                "CONSTRAINT pk_alarmicons PRIMARY KEY (ai_id),  " +
                "CONSTRAINT uq_iconkey UNIQUE (ai_key))" +
                "WITH (OIDS=FALSE);" +
                "ALTER TABLE tbl_mast_alarmicons OWNER TO postgres;";
			return sSQL;
		}
		#endregion

        #region CreateAlarmLevels
        /// <summary>
        /// Returns the script for the alarm-level table, whose al_color points at
        /// tbl_mast_alarmcolors.al_id; none of the scripts combined in CreateDatabaseObjects
        /// creates that table, so it must already exist when this runs.
        /// </summary>
        private string CreateAlarmLevels()
		{
			string sSQL = "DROP TABLE IF EXISTS tbl_mast_alarmlevels;";
			sSQL += "CREATE TABLE tbl_mast_alarmlevels (" +
				"al_id integer NOT NULL, " +
				"al_name character varying(20) NOT NULL, " +
				"al_color integer NOT NULL, " +
                "uid uuid, " +
                "active boolean DEFAULT true, " +
                "CONSTRAINT pk_alarmlevels PRIMARY KEY (al_id), " +
                "CONSTRAINT fk_alarmcolor FOREIGN KEY (al_color) " +
                "REFERENCES tbl_mast_alarmcolors (al_id) MATCH SIMPLE " +
                "ON UPDATE NO ACTION ON DELETE NO ACTION, " +
                "CONSTRAINT uq_levelname UNIQUE (al_name))" +
                "WITH (OIDS=FALSE);" +
                "ALTER TABLE tbl_mast_alarmlevels OWNER TO postgres;";
			return sSQL;
		}
		#endregion

        #region Create User Owned Sensors
        private string CreateUserOwnedSensors()
        {
            // The table is dropped before its sequence because the table's column default depends
            // on the sequence, and PostgreSQL refuses to drop a sequence that still has a
            // dependent default without CASCADE.
            string s = "DROP TABLE IF EXISTS tbl_mast_userowned_sensors;DROP SEQUENCE IF EXISTS seq_userownedsensors;";
            // owned_id draws from the sequence when no value is given, and ON DELETE CASCADE
            // removes a user's row here when that user is deleted from tbl_mast_usermaster, which
            // must already exist.
            s += "CREATE SEQUENCE seq_userownedsensors " +
                " INCREMENT 1 " +
                " MINVALUE 1 " +
                " MAXVALUE 9223372036854775807 " +
                " START 1 " +
                " CACHE 1;" +
                "ALTER TABLE seq_userownedsensors OWNER TO postgres;" + 
                "CREATE TABLE tbl_mast_userowned_sensors" +
                "(" +
                "  owned_id integer NOT NULL DEFAULT nextval('seq_userownedsensors'::regclass)," +
                "  user_id integer NOT NULL," +
                "  basic_sensors character varying(500) NOT NULL," +
                "  ext_sensors character varying(500) NOT NULL," +
                "  CONSTRAINT pk_userowned PRIMARY KEY (owned_id)," +
                "  CONSTRAINT fk_user FOREIGN KEY (user_id)" +
                "      REFERENCES tbl_mast_usermaster (user_id) MATCH SIMPLE" +
                "      ON UPDATE NO ACTION ON DELETE CASCADE" +
                ")" +
                "WITH (OIDS=FALSE);" +
                "ALTER TABLE tbl_mast_userowned_sensors OWNER TO postgres;";
            return s;
        }
        #endregion

        #region CreateDatabaseObjects
        /// <summary>
        /// Recreates all four tables in one ExecuteSQL batch; because each script starts with DROP
        /// TABLE IF EXISTS, running it on a populated schema empties those tables.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                // Order matters: the alarm-level script needs its referenced color table in place
                // and the sensors script needs the user table, and each script drops before it
                // creates.
                _sSQL = CreateSysConfig() + CreateAlarmIcons() + CreateAlarmLevels() + CreateUserOwnedSensors();
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #endregion

        #region Database Update Type 1 SQL

        #region System_Setting_Change_2009Aug12
        /// <summary>
        /// Upgrade step that builds ten UPDATE statements setting config_value to '0': one for the
        /// main graph's ShowUSCrestFacAxis and three (ShowUSCrestFacAxis, ShowEvents, ShowAlarms)
        /// for each of the three overlays.
        /// </summary>
        private string System_Setting_Change_2009Aug12()
        {
            try
            {
                string s = String.Empty;
                // Each statement finds its row by the type code and setting code from the enums'
                // GetHashCode values; a row that does not exist is left absent rather than
                // created.
                s += String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    0,
                    SysConfigBusinessLogic.SysConfigTypes.
                    StaticTrending_MainGraph.GetHashCode(),
                    SysConfigBusinessLogic.StaticTrendingGraphSettings.
                    ShowUSCrestFacAxis.GetHashCode());

                s += String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    0,
                    SysConfigBusinessLogic.SysConfigTypes.
                    StaticTrending_OverlayOne.GetHashCode(),
                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.
                    ShowUSCrestFacAxis.GetHashCode());

                s += String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    0,
                    SysConfigBusinessLogic.SysConfigTypes.
                    StaticTrending_OverlayOne.GetHashCode(),
                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.
                    ShowEvents.GetHashCode());

                s += String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    0,
                    SysConfigBusinessLogic.SysConfigTypes.
                    StaticTrending_OverlayOne.GetHashCode(),
                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.
                    ShowAlarms.GetHashCode());

                s += String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    0,
                    SysConfigBusinessLogic.SysConfigTypes.
                    StaticTrending_OverlayTwo.GetHashCode(),
                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.
                    ShowUSCrestFacAxis.GetHashCode());

                s += String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    0,
                    SysConfigBusinessLogic.SysConfigTypes.
                    StaticTrending_OverlayTwo.GetHashCode(),
                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.
                    ShowEvents.GetHashCode());

                s += String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    0,
                    SysConfigBusinessLogic.SysConfigTypes.
                    StaticTrending_OverlayTwo.GetHashCode(),
                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.
                    ShowAlarms.GetHashCode());

                s += String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    0,
                    SysConfigBusinessLogic.SysConfigTypes.
                    StaticTrending_OverlayThree.GetHashCode(),
                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.
                    ShowUSCrestFacAxis.GetHashCode());

                s += String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    0,
                    SysConfigBusinessLogic.SysConfigTypes.
                    StaticTrending_OverlayThree.GetHashCode(),
                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.
                    ShowEvents.GetHashCode());

                s += String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    0,
                    SysConfigBusinessLogic.SysConfigTypes.
                    StaticTrending_OverlayThree.GetHashCode(),
                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.
                    ShowAlarms.GetHashCode());

                return s;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "System_Setting_Change_2009Aug12()");
            }
        }
        #endregion

        #region Insert_SystemSetting_LatestVersion_2009Oct06
        /// <summary>
        /// Insert-if-missing builder, the same shape as the later Insert_ builders: look up the
        /// (Default_Settings, DatabaseVersion) pair, and return an INSERT only when no row has it,
        /// otherwise an empty string.
        /// </summary>
        private string Insert_SystemSetting_LatestVersion_2009Oct06()
        {
            IDataReader dReader = null;
            try
            {
                bool bInsert = true;
                string sSQL = String.Empty;
                sSQL = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                sSQL = String.Format(sSQL,
                    SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.DatabaseVersion.GetHashCode());

                // Any row returned means the setting is present; the reader only needs to be read
                // once, not iterated.
                dReader = ExecuteReader(sSQL);
                if (dReader.Read())
                {
                    bInsert = false;
                }
                // Closed explicitly on the normal path; the finally block closes it again only to
                // cover a throw between ExecuteReader and here.
                dReader.Close();

                if (bInsert)
                {
                    // Writes config_id 115 with value '0'; the bool true formats as True, which
                    // PostgreSQL reads as the boolean keyword. Whatever row already holds
                    // config_id 115 would make this insert fail on the primary key.
                    sSQL = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    sSQL = String.Format(sSQL, 115,
                        SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.DatabaseVersion.GetHashCode(), 
                        "0", true);
                }
                else
                {
                    // The empty string is the signal VersionUpdate uses to skip execution, so
                    // running this step a second time does nothing.
                    sSQL = "";
                }
                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_LatestVersion_2009Oct06()");
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
        }
        #endregion

        #region Insert_SystemSetting_TempUnit_2009Oct12
        /// <summary>
        /// Same insert-if-missing shape for the TemperatureUnit setting, inserting config_id 116
        /// with value '0' when absent.
        /// </summary>
        private string Insert_SystemSetting_TempUnit_2009Oct12()
        {
            IDataReader dReader = null;
            try
            {
                bool bInsert = true;
                string sSQL = String.Empty;
                sSQL = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                sSQL = String.Format(sSQL,
                    SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.TemperatureUnit.GetHashCode());

                dReader = ExecuteReader(sSQL);
                if (dReader.Read())
                {
                    bInsert = false;
                }
                dReader.Close();

                if (bInsert)
                {
                    sSQL = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    sSQL = String.Format(sSQL, 116,
                        SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.TemperatureUnit.GetHashCode(),
                        "0", true);
                }
                else
                {
                    sSQL = "";
                }
                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_LatestVersion_2009Oct06()");
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
        }
        #endregion

        #region UpdateAlarmIcon_2009Nov06
        /// <summary>
        /// Rewrites the stored images of the four alarm icons keyed Green, Blue, Orange and Red
        /// from embedded resources; each UpdateAlarmIcon call opens and closes the connection on
        /// its own, so a failure partway leaves the earlier icons already changed.
        /// </summary>
        private bool UpdateAlarmIcon_2009Nov06()
        {
            try
            {
                UpdateAlarmIcon("Green", Properties.Resources.Alarm_Normal);
                UpdateAlarmIcon("Blue", Properties.Resources.Alarm_Alert);
                UpdateAlarmIcon("Orange", Properties.Resources.Alarm_Warning);
                UpdateAlarmIcon("Red", Properties.Resources.Alarm_Danger);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Add_User_Owned_Sensors_2009Nov09
        /// <summary>
        /// Returns the create script for tbl_mast_userowned_sensors only when information_schema
        /// shows no such table in the session schema, otherwise an empty string.
        /// </summary>
        private string Add_User_Owned_Sensors_2009Nov09()
        {
            IDataReader dReader = null;
            try
            {
                bool bInsert = true;
                // The schema name comes from DAShared.SessionSchema, so the check looks only at
                // the schema currently in use; a table of that name in another schema does not
                // count.
                string sSQL = "Select table_name from information_schema.tables where table_name='tbl_mast_userowned_sensors' " +
                    "and table_schema='" + DAShared.SessionSchema + "';";

                dReader = ExecuteReader(sSQL);
                if (dReader.Read())
                {
                    bInsert = false;
                }
                dReader.Close();

                sSQL = string.Empty;
                if (bInsert)
                {
                    // The create script begins with its own DROP statements, which are harmless
                    // here because the table was just found absent.
                    sSQL = CreateUserOwnedSensors();
                }
                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Add_User_Owned_Sensors_2009Nov09()");
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
        }
        #endregion

        #region Insert_SystemSetting_TDPoints_2009Nov30
        /// <summary>
        /// Insert-if-missing builder for TDNumberOfPoints: when absent it inserts config_id 117
        /// with the default value "10000".
        /// </summary>
        public string Insert_SystemSetting_TDPoints_2009Nov30()
        {
            IDataReader dReader = null;
            try
            {
                bool bInsert = true;
                string sSQL = String.Empty;
                sSQL = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                sSQL = String.Format(sSQL,
                    SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints.GetHashCode());

                dReader = ExecuteReader(sSQL);
                if (dReader.Read())
                {
                    bInsert = false;
                }
                dReader.Close();

                if (bInsert)
                {
                    sSQL = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    sSQL = String.Format(sSQL, 117,
                        SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints.GetHashCode(),
                        "10000", true);
                }
                else
                {
                    sSQL = "";
                }
                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_LatestVersion_2009Oct06()");
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
        }
        #endregion

        #region Insert_SystemSetting_Allowed_TrialLaunches_2010Jav20
        /// <summary>
        /// Insert-if-missing builder for TrialLaunches: when absent it inserts config_id 118 with
        /// value "0".
        /// </summary>
        public string Insert_SystemSetting_Allowed_TrialLaunches_2010Jav20()
        {
            IDataReader dReader = null;
            try
            {
                bool bInsert = true;
                string sSQL = String.Empty;
                sSQL = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                sSQL = String.Format(sSQL,
                    SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.TrialLaunches.GetHashCode());

                dReader = ExecuteReader(sSQL);
                if (dReader.Read())
                {
                    bInsert = false;
                }
                dReader.Close();

                if (bInsert)
                {
                    sSQL = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    sSQL = String.Format(sSQL, 118,
                        SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.TrialLaunches.GetHashCode(),
                        "0", true);
                }
                else
                {
                    sSQL = "";
                }
                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_LatestVersion_2009Oct06()");
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
        }
        #endregion

        #region Insert_SystemSetting_InitDate_DemoData_2010Jan21
        /// <summary>
        /// Insert-if-missing builder for DemoDataInitDate: when absent it inserts config_id 119
        /// with an empty value, which config_value's NOT NULL rule still accepts.
        /// </summary>
        public string Insert_SystemSetting_InitDate_DemoData_2010Jan21()
        {
            IDataReader dReader = null;
            try
            {
                bool bInsert = true;
                string sSQL = String.Empty;
                sSQL = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                sSQL = String.Format(sSQL,
                    SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.DemoDataInitDate.GetHashCode());

                dReader = ExecuteReader(sSQL);
                if (dReader.Read())
                {
                    bInsert = false;
                }
                dReader.Close();

                if (bInsert)
                {
                    sSQL = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    sSQL = String.Format(sSQL, 119,
                        SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.DemoDataInitDate.GetHashCode(),
                        "", true);
                }
                else
                {
                    sSQL = "";
                }
                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_LatestVersion_2009Oct06()");
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
        }
        #endregion

        #region Insert_SystemSetting_VelocityUnit_2010Mar22
        /// <summary>
        /// Insert-if-missing builder for VelocityUnit: when absent it inserts config_id 120 with
        /// value "0".
        /// </summary>
        private string Insert_SystemSetting_VelocityUnit_2010Mar22()
        {
            IDataReader dReader = null;
            try
            {
                bool bInsert = true;
                string sSQL = String.Empty;
                sSQL = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                sSQL = String.Format(sSQL,
                    SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.VelocityUnit.GetHashCode());

                dReader = ExecuteReader(sSQL);
                if (dReader.Read())
                {
                    bInsert = false;
                }
                dReader.Close();

                if (bInsert)
                {
                    sSQL = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    sSQL = String.Format(sSQL, 120,
                         SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                         SysConfigBusinessLogic.DefaultSettings.VelocityUnit.GetHashCode(),
                        "0", true);
                }
                else
                {
                    sSQL = "";
                }
                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_LatestVersion_2009Oct06()");
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
        }
        #endregion

        #region Insert_SystemSetting_AccelerationUnit_2012July09
        /// <summary>
        /// Insert-if-missing builder for AccelerationUnit: when absent it inserts config_id 401
        /// with value "0".
        /// </summary>
        private string Insert_SystemSetting_AccelerationUnit_2012July09()
        {
          IDataReader dReader = null;
          try
          {
            bool bInsert = true;
            string sSQL = String.Empty;
            sSQL = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
            sSQL = String.Format(sSQL,
                SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                SysConfigBusinessLogic.DefaultSettings.AccelerationUnit.GetHashCode());

            dReader = ExecuteReader(sSQL);
            if (dReader.Read())
            {
              bInsert = false;
            }
            dReader.Close();

            if (bInsert)
            {
              sSQL = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
              sSQL = String.Format(sSQL, 401,
                   SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                   SysConfigBusinessLogic.DefaultSettings.AccelerationUnit.GetHashCode(),
                  "0", true);
            }
            else
            {
              sSQL = "";
            }
            return sSQL;
          }
          catch (Exception ex)
          {
            throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_AccelerationUnit_2012July09()");
          }
          finally
          {
            if (dReader != null)
            {
              dReader.Close();
            }
          }
        }
        #endregion
        #endregion

        #region Database Update Type 2 XML Based SQL

        #region Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17
        /// <summary>
        /// Replaces the static-trending settings with the rows shipped in the embedded SystemConfig
        /// XML resource: one DELETE, then one INSERT per matching resource row, all returned as a
        /// single script.
        /// </summary>
        private string Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()
        {
            try
            {
                string sSQL = string.Empty;
                // The delete uses literal type codes 2 through 5 while the loop below keeps rows
                // by the four StaticTrending enum values; the two sets must name the same types,
                // or surviving rows would clash with the reinserted pairs on the unique
                // constraint.
                sSQL += String.Format("delete from tbl_mast_sysconfig where config_type=2 or config_type=3 or config_type=4 or config_type=5;");

                List<SysConfig> configList = new List<SysConfig>();
                XmlSerializer xmls = null;
                Stream xmlStream = null;

                // The serializer is built for List<SysConfig>, so the resource's root element must
                // describe that list for Deserialize to succeed.
                xmls = new XmlSerializer(configList.GetType());
                xmlStream = new MemoryStream(RentaZo.Properties.Resources.SystemConfig);
                configList = (List<SysConfig>)xmls.Deserialize(xmlStream);
                for (int i = 0; i < configList.Count; i++)
                {
                    // Rows of any other configuration type in the resource are skipped, leaving
                    // those types as they are in the database.
                    if (configList[i].SysConfigTypeID != SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph.GetHashCode() &&
                        configList[i].SysConfigTypeID != SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne.GetHashCode() &&
                        configList[i].SysConfigTypeID != SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo.GetHashCode() &&
                        configList[i].SysConfigTypeID != SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree.GetHashCode())
                    {
                        continue;
                    }

                    // No active column is given, so the table default of true applies to each
                    // reinserted row.
                    sSQL += string.Format("insert into tbl_mast_sysconfig (config_id, config_type, config_key, config_value) values ({0},{1},{2},'{3}');", configList[i].SysConfigID, configList[i].SysConfigTypeID, configList[i].SysConfigSettingID, configList[i].ConfigValue);
                }
                                
                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "System_Setting_Change_2009Aug12()");
            }
        }
        #endregion

        #endregion

        #region VersionUpdate
        /// <summary>
        /// Runs the single upgrade step named by CurrentVersion and returns true when something was
        /// executed, false when the step had nothing to do or the version has no case here.
        /// </summary>
        public bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // Stays false unless a step runs; for example, when the DatabaseVersion row
                // already exists its builder returns "" and the method returns false.
                bool bResult = false;
                string sSQL = string.Empty;
                switch (CurrentVersion)
                {
                    case Base_Classes.BLShared.UASVersions.System_Setting_Change_2009Aug12:
                        sSQL = System_Setting_Change_2009Aug12();
                        break;
                    case Base_Classes.BLShared.UASVersions.Insert_SystemSetting_LatestVersion_2009Oct06:
                        sSQL = Insert_SystemSetting_LatestVersion_2009Oct06();
                        break;
                    case Base_Classes.BLShared.UASVersions.Insert_SystemSetting_TempUnit_2009Oct12:
                        sSQL = Insert_SystemSetting_TempUnit_2009Oct12();
                        break;
                    case Base_Classes.BLShared.UASVersions.UpdateAlarmIcon_2009Nov06:
                        // The alarm-icon step writes directly instead of returning SQL, so sSQL
                        // stays empty and this assignment alone decides the result.
                        bResult = UpdateAlarmIcon_2009Nov06();
                        break;
                    case Base_Classes.BLShared.UASVersions.Add_User_Owned_Sensors_2009Nov09:
                        sSQL = Add_User_Owned_Sensors_2009Nov09();
                        break;
                    case Base_Classes.BLShared.UASVersions.Insert_SystemSetting_TDPoints_2009Nov30:
                        sSQL = Insert_SystemSetting_TDPoints_2009Nov30();
                        break;
                    case Base_Classes.BLShared.UASVersions.Insert_SystemSetting_Allowed_TrialLaunches_2010Jan20:
                        sSQL = Insert_SystemSetting_Allowed_TrialLaunches_2010Jav20();
                        break;
                    case Base_Classes.BLShared.UASVersions.Insert_SystemSetting_InitDate_DemoData_2010Jan21:
                        sSQL = Insert_SystemSetting_InitDate_DemoData_2010Jan21();
                        break;
                    case Base_Classes.BLShared.UASVersions.Insert_SystemSetting_AccelerationUnit_2010Mar22:
                        sSQL = Insert_SystemSetting_VelocityUnit_2010Mar22();
                        break;
                    case Base_Classes.BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                        sSQL = Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17();
                        // Both scripts are concatenated so they run in one AttachAndExecuteSQL
                        // call; the acceleration builder's existence check has already run by the
                        // time the combined script executes.
                        sSQL += Insert_SystemSetting_AccelerationUnit_2012July09();
                        break;
                }

                // An empty script means the step found its change already present, so the database
                // is left untouched.
                if (sSQL != string.Empty)
                {
                    AttachAndExecuteSQL(sSQL);
                    bResult = true;
                }
                return bResult;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
        #endregion

        #region Database Query Related Functions

        #region Set SessionSchema
        /// <summary>
        /// Points PostgreSQL's search_path at the given schema, so the unqualified table names used
        /// throughout this class resolve inside it for the rest of the session.
        /// </summary>
        public bool SetSessionSchema(string SchemaName)
		{
            IDataReader dReader = null;
			try
			{
                // The name is double-quoted, so it is matched exactly and case-sensitively instead
                // of being folded to lower case.
                string sSQL = "SET search_path TO \"" + QuoteIdentifier(SchemaName) + "\";";
				ExecuteSQL(sSQL);
				return true;
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "SetSessionSchema(string SchemaName)");
			}
			finally
			{
				if (dReader != null)
				{
					dReader.Close();
				}
			}
		}
		#endregion

		#region DropSchemaCascade
		/// <summary>
		/// Removes the named schema together with every object inside it; IF EXISTS makes a missing
		/// schema a no-op rather than an error.
		/// </summary>
		public bool DropSchemaCascade(string SchemaName)
		{
			IDataReader dReader = null;
			try
			{
                string sSQL = "DROP SCHEMA IF EXISTS \"" + QuoteIdentifier(SchemaName) + "\" cascade;";
				ExecuteSQL(sSQL);
				return true;
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "DropSchemaCascade(string SchemaName)");
			}
			finally
			{
				if (dReader != null)
				{
					dReader.Close();
				}
			}
		}
		#endregion

		#region IsConfigurationObjectExists
		/// <summary>
		/// Returns true when information_schema lists a tbl_mast_sysconfig table in the given
		/// schema, meaning the configuration objects have been created there.
		/// </summary>
		public bool IsConfigurationObjectExists(string SchemaName)
		{
			IDataReader dReader = null;
			try
			{
				bool bResult = false;
                // The schema name sits inside a single-quoted literal, hence QuoteText rather than
                // QuoteIdentifier, and the comparison is exact, so case must match the stored
                // name.
                string sSQL = "Select table_name from information_schema.tables where table_name='tbl_mast_sysconfig' and " +
                    "table_schema='" + QuoteText(SchemaName) + "';";
				dReader = ExecuteReader(sSQL);
				if (dReader.Read())
				{
					bResult = true;
				}
				return bResult;

			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "IsConfigurationObjectExists(string SchemaName)");
			}
			finally
			{
				if (dReader != null)
				{
					dReader.Close();
				}
			}
		}

		/// <summary>
		/// Same check for whatever schema DAShared.SessionSchema currently names.
		/// </summary>
		public bool IsConfigurationObjectExists()
		{
            try
            {
                return IsConfigurationObjectExists(DAShared.SessionSchema);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "IsConfigurationExists()");
            }

		}
		#endregion

		#region SchemaList
		/// <summary>
		/// Lists the database's schemas except those in IgnoreList, sorted by their display text.
		/// </summary>
		public List<Schema> SchemaList(List<string> IgnoreList)
		{
			IDataReader dReader = null;
			try
			{
                List<Schema> sSchemas = new List<Schema>();
                // IgnoreList entries are joined with commas straight into NOT IN, so each entry
                // must already be a quoted SQL literal such as 'public', and the list must be
                // non-empty, since "not in ()" is a syntax error in PostgreSQL.
                string sSQL = "Select schema_name from information_schema.schemata where schema_name not in (" + String.Join(",", IgnoreList.ToArray()) + ");";
				dReader = ExecuteReader(sSQL);
				while (dReader.Read())
				{
					Schema objSchema = new Schema();
					objSchema.SchemaCode = dReader["schema_name"].ToString();
					// The display text is everything after the first underscore, so a schema named
					// abc_site_one shows as site_one; a name without an underscore is shown whole.
					if (dReader["schema_name"].ToString().IndexOf("_") >= 0)
					{
						objSchema.SchemaText = dReader["schema_name"].ToString().Substring(dReader["schema_name"].ToString().IndexOf("_") + 1);
					}
					else
					{
						objSchema.SchemaText = dReader["schema_name"].ToString();
					}
					sSchemas.Add(objSchema);
				}
				dReader.Close();
				//Sort
				sSchemas.Sort(delegate(Schema x, Schema y)
				{
					return x.SchemaText.CompareTo(y.SchemaText);
				});
				return sSchemas;
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "SchemaList(List<string> IgnoreList)");
			}
			finally
			{
				if (dReader != null)
				{
					dReader.Close();
				}
			}
		}
		#endregion

		#region IsDBAlreadyUsed
        /// <summary>
        /// Get the Number Of Users Using the DB
        /// </summary>
        public bool IsDBAlreadyUsed(string ipAddress)
		{
			IDataReader dReader = null;
			try
			{
				// Counts distinct client addresses across all server sessions; count(distinct)
				// ignores NULL addresses, so local socket connections without an address are not
				// counted.
				string sSQL = "select count(distinct client_addr) from pg_stat_activity;";
				Int32? UsedCount = null;

				dReader = ExecuteReader(sSQL);
				if (dReader.Read())
				{
					// PostgreSQL names an unaliased count(...) column "count", which is the key
					// read here.
					UsedCount = Convert.ToInt32(dReader["count"].ToString());
				}
				// Another machine is considered connected when more than one distinct address is
				// seen; a null count compares as false, so a query returning no row also gives
				// false.
				if (UsedCount > 1 && UsedCount != null)
				{
					return true;
				}

				return false;
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "IsDBAlreadyUsed(string ipAddress)");
			}
			finally
			{
				if (dReader != null)
				{
					dReader.Close();
				}
			}
		}
        /// <summary>
        /// Get the Number of Unique IP Address connected to the Database
        /// </summary>
        /// <param name="ipAddress">localhost or 127.0.0.1 should be passed if the 
        /// DB is on the same machine as the application is running</param>
        public bool IsDBAlreadyUsedByIP(string ipAddress)
        {
            IDataReader dReader = null;
            try
            {
                // client_addr is an inet column, so the host name localhost is mapped to its
                // loopback address before being compared as text.
                if (ipAddress == "localhost")
                {
                    ipAddress = "127.0.0.1";
                }
                string sSQL = "select count(distinct client_addr) from pg_stat_activity " +
                        "where client_addr = '" + QuoteText(ipAddress) + "';";
                Int32? UsedCount = null;

                dReader = ExecuteReader(sSQL);
                if (dReader.Read())
                {
                    UsedCount = Convert.ToInt32(dReader["count"].ToString());
                }
                if (UsedCount > 1 && UsedCount != null)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "IsDBAlreadyUsed(string ipAddress)");
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
        }
		#endregion

		#region Get List of Machines that has the Database Connections
		/// <summary>
		/// Maps each distinct client address in pg_stat_activity to a host name, using the
		/// configured server host for the loopback address and a reverse DNS lookup for any other
		/// address.
		/// </summary>
		public List<string> GetMachinesNameConnectedToDb()
		{
            List<string> MachinesHostNameConnected = new List<string>();
			IDataReader dReader = null;
			try
			{
                string sSQL = "select distinct client_addr from pg_stat_activity;";
				dReader = ExecuteReader(sSQL);

				while (dReader.Read())
				{
                    string sHostName = "";
                    string sClientAddr = dReader["client_addr"].ToString();
                    // A NULL address reads as "" through DBNull's ToString and is skipped, as is
                    // any address containing "::", which excludes IPv6 forms such as ::1.
                    if (sClientAddr != "" && !sClientAddr.Contains("::"))
                    {
                        if (sClientAddr == "127.0.0.1")
                        {
                            // A loopback client runs on the database server itself, so its name is
                            // taken from the connection settings instead of DNS.
                            sHostName = DAShared.GetDBConnection().ServerHost;
                        }
                        else
                        {
                            // A failed reverse lookup throws and is rethrown as GARRALIAException
                            // below, so one unresolvable address loses the whole list.
                            System.Net.IPHostEntry ipHostEntry = System.Net.Dns.GetHostByAddress(sClientAddr);
                            sHostName = ipHostEntry.HostName;
                        }
                        MachinesHostNameConnected.Add(sHostName);
                    }
				}
				return MachinesHostNameConnected;
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "GetMachinesNameConnectedToDb()");
			}
			finally
			{
				if (dReader != null)
				{
					dReader.Close();
				}
			}
		}
		#endregion

		#endregion

		#region Save Alarm Icons into the Database
		/// <summary>
		/// Overwrites the image bytes of the icon row whose ai_key matches, using parameters so the
		/// binary data is passed unchanged; a key with no row updates nothing and still returns
		/// true.
		/// </summary>
		private bool UpdateAlarmIcon(string IconKey, byte[] ImageData)
		{
			// The command is built and the connection opened before the try, so a failure in these
			// steps propagates as it is and skips the CloseConnection in the finally.
			System.Data.IDbCommand oInsertCmd = _Database.GetCommand();
			oInsertCmd.CommandText = "update tbl_mast_alarmicons set ai_data=" + _Database.FormatParameterName("ai_data") + " where ai_key=" + _Database.FormatParameterName("ai_key") + ";";
			oInsertCmd.Connection = _Database.GetConnection();
			_Database.OpenConnection();
			// Enlists the command in whatever transaction _Database is currently holding, so this
			// update commits or rolls back with it.
			oInsertCmd.Transaction = _Database.CurrentTransaction;
			try
			{
				System.Data.IDataParameter oIDParam = _Database.GetParameter();
				oIDParam.ParameterName = _Database.FormatParameterName("ai_key");
				oIDParam.Value = IconKey;
				System.Data.IDataParameter oDataParam = _Database.GetParameter();
				oDataParam.ParameterName = _Database.FormatParameterName("ai_data");
				oDataParam.Value = ImageData;

				oInsertCmd.Parameters.Add(oIDParam);
				oInsertCmd.Parameters.Add(oDataParam);
				oInsertCmd.ExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				throw new Exception("Error Occured while trying to Save System Image into the Database", ex);
			}
			finally
			{
				_Database.CloseConnection();
			}
		}

		/// <summary>
		/// Inserts one icon row with parameterized id, key and image; a duplicate ai_id or ai_key
		/// breaks the table's primary-key or unique constraint and surfaces as the wrapped
		/// exception below.
		/// </summary>
		public bool SaveAlarmIcon(int IconID, string IconKey, byte[] ImageData)
		{
			System.Data.IDbCommand oInsertCmd = _Database.GetCommand();
			oInsertCmd.CommandText = "Insert into tbl_mast_alarmicons (ai_id, ai_key, ai_data) values (" +
				_Database.FormatParameterName("ai_id") + "," +
				_Database.FormatParameterName("ai_key") + "," +
				_Database.FormatParameterName("ai_data") + ")";

			oInsertCmd.Connection = _Database.GetConnection();
			// Unlike UpdateAlarmIcon, no transaction is assigned, so the insert runs outside any
			// transaction _Database may hold.
			_Database.OpenConnection();
			try
			{
				System.Data.IDataParameter oIDParam = _Database.GetParameter();
				oIDParam.ParameterName = _Database.FormatParameterName("ai_id");
				oIDParam.Value = IconID;
				System.Data.IDataParameter oKeyParam = _Database.GetParameter();
				oKeyParam.ParameterName = _Database.FormatParameterName("ai_key");
				oKeyParam.Value = IconKey;
				System.Data.IDataParameter oDataParam = _Database.GetParameter();
				oDataParam.ParameterName = _Database.FormatParameterName("ai_data");
				oDataParam.Value = ImageData;

				oInsertCmd.Parameters.Add(oIDParam);
				oInsertCmd.Parameters.Add(oKeyParam);
				oInsertCmd.Parameters.Add(oDataParam);
				oInsertCmd.ExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				throw new Exception("Error Occured while trying to Save System Image into the Database", ex);
			}
			finally
			{
				_Database.CloseConnection();
			}
		}
		#endregion

		#region Save Alarm Levels into the Database

		/// <summary>
		/// Inserts an alarm level linked to the color whose al_color text equals ColorKey,
		/// returning false without inserting when no such color exists.
		/// </summary>
		public bool SaveAlarmLevel(string ColorKey, int LevelID, string LevelName)
		{
			IDataReader dReader = null;
			int? iColorID = null;
			bool bResult = false;
			// The color is looked up by its text and its al_id is what the level stores,
			// satisfying the foreign key; for example, a color row ("Red", al_id 4) makes the new
			// level's al_color 4.
			_sSQL = String.Format("select al_id from tbl_mast_alarmcolors where al_color='{0}';",
				QuoteText(ColorKey));
			try
			{
				dReader = ExecuteReader(_sSQL);
				// Only the first matching color row is used if several share the same text.
				if (dReader.Read())
				{
					iColorID = Convert.ToInt32(dReader["al_id"].ToString());
				}
				dReader.Close();
				if (iColorID != null)
				{
					_sSQL = String.Format("insert into tbl_mast_alarmlevels (al_id, al_name, al_color) values({0},'{1}',{2});", LevelID, QuoteText(LevelName), Convert.ToInt32(iColorID));
					ExecuteSQL(_sSQL);
					bResult = true;
				}
				return bResult;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (dReader != null)
				{
					dReader.Close();
				}
			}
		}
		#endregion

		#region Save System Settings

		/// <summary>
		/// Inserts every setting in the list as one batched script sent in a single ExecuteSQL
		/// call; config values are quoted, and any pair that already exists fails on the unique
		/// constraint.
		/// </summary>
		public bool SaveSystemSettings(List<SysConfig> SysConfigList)
		{
			_sSQL = String.Empty;
			for (int iIndex = 0; iIndex < SysConfigList.Count; iIndex++)
			{
                _sSQL += String.Format("insert into tbl_mast_sysconfig (config_id, config_type, config_key, config_value) values ({0},{1},{2},'{3}');", 
                    SysConfigList[iIndex].SysConfigID, SysConfigList[iIndex].SysConfigTypeID,
				SysConfigList[iIndex].SysConfigSettingID, QuoteText(SysConfigList[iIndex].ConfigValue));
			}

			try
			{
				ExecuteSQL(_sSQL);
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Same batched insert, limited to entries whose type code equals sysconfigType's
		/// GetHashCode value; an empty match produces an empty script.
		/// </summary>
		public bool SaveSystemSettings(List<SysConfig> SysConfigList, SysConfigBusinessLogic.SysConfigTypes sysconfigType)
		{
			_sSQL = String.Empty;
			for (int iIndex = 0; iIndex < SysConfigList.Count; iIndex++)
			{
				if (SysConfigList[iIndex].SysConfigTypeID.Value == sysconfigType.GetHashCode())
				{
					_sSQL += String.Format("insert into tbl_mast_sysconfig (config_id, config_type, config_key, config_value) values ({0},{1},{2},'{3}');",
						SysConfigList[iIndex].SysConfigID, SysConfigList[iIndex].SysConfigTypeID,
					SysConfigList[iIndex].SysConfigSettingID, QuoteText(SysConfigList[iIndex].ConfigValue));
				}
			}

			try
			{
				ExecuteSQL(_sSQL);
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region Delete System Settings

		/// <summary>
		/// Deletes every row of one configuration type; doing this before SaveSystemSettings for
		/// that type lets the type's rows be replaced without unique-constraint conflicts.
		/// </summary>
		public bool DeleteSystemSettings(SysConfigBusinessLogic.SysConfigTypes sysConfigType)
		{
			_sSQL = String.Empty;
			_sSQL += String.Format("delete from tbl_mast_sysconfig where config_type={0};",
				sysConfigType.GetHashCode());
			try
			{
				ExecuteSQL(_sSQL);
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region Update System Settings

		/// <summary>
		/// Updates the value of each listed setting by its (type, key) pair in one batch; entries
		/// without a matching row are not created.
		/// </summary>
		public bool UpdateSystemSettings(List<SysConfig> SysConfigList)
		{
			_sSQL = String.Empty;
			for (int iIndex = 0; iIndex < SysConfigList.Count; iIndex++)
			{
                _sSQL += String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    QuoteText(SysConfigList[iIndex].ConfigValue), SysConfigList[iIndex].SysConfigTypeID,
                    SysConfigList[iIndex].SysConfigSettingID);
			}

			try
			{
				ExecuteSQL(_sSQL);
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// Single-setting form of UpdateSystemSettings, run through ExecuteSQL.
        /// </summary>
        public bool UpdateSystemSetting(SysConfig CurrentConfig)
        {
            _sSQL = String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                    "where config_type={1} and config_key={2};",
                    QuoteText(CurrentConfig.ConfigValue), CurrentConfig.SysConfigTypeID,
                    CurrentConfig.SysConfigSettingID);

            try
            {
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the same update on the caller's transaction instead of through ExecuteSQL, so the
        /// change commits or rolls back with the rest of the caller's work.
        /// </summary>
        public bool UpdateSystemSetting(SysConfig CurrentConfig, System.Data.IDbTransaction Trans)
        {
            _sSQL = String.Format("update tbl_mast_sysconfig set config_value='{0}' " +
                   "where config_type={1} and config_key={2};",
                   QuoteText(CurrentConfig.ConfigValue), CurrentConfig.SysConfigTypeID,
                   CurrentConfig.SysConfigSettingID);

            // The connection is neither opened nor closed here; the caller must already have it
            // open, as ADO.NET requires for ExecuteNonQuery and for the transaction to be usable.
            System.Data.IDbCommand _DbCommand = _Database.GetCommand();
            _DbCommand.CommandText = _sSQL;
            _DbCommand.Connection = _Database.GetConnection();
            _DbCommand.Transaction = Trans;
            try
            {
                _DbCommand.ExecuteNonQuery();
                // The verbose log line is written only after the update succeeds.
                Log.Instance.LogMsg("updated system settings for DB " + _Database.DbType.ToString(), Log.Level.Verbose);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
		#endregion

		#region Get System Setting

        /// <summary>
        /// Returns the setting for one (type, key) pair, or null when no row matches, so callers
        /// must handle the missing case.
        /// </summary>
        public SysConfig GetSystemSetting(Int32 ConfigTypeID, Int32 ConfigSettingTypeID)
        {
            IDataReader dReader = null;
            SysConfig oSysConfig = null;
            _sSQL = String.Format("select config_id, config_value from tbl_mast_sysconfig " +
                "where config_type={0} and config_key={1};",
                ConfigTypeID, ConfigSettingTypeID);
            try
            {
                dReader = ExecuteReader(_sSQL);
                if (dReader.Read())
                {
                    oSysConfig = new SysConfig(Convert.ToInt32(dReader["config_id"].ToString()),
                        ConfigTypeID, ConfigSettingTypeID, dReader["config_value"].ToString());
                }
                dReader.Close();
                // The returned object takes its type and key codes from the arguments; only
                // config_id and config_value come from the row.
                return oSysConfig;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
        }
        
        /// <summary>
        /// Returns all settings of one type in the order the database returns them, which this
        /// query does not fix; an unknown type gives an empty list.
        /// </summary>
        public List<SysConfig> GetSystemSettings(Int32 ConfigTypeID)
		{
			IDataReader dReader = null;
			List<SysConfig> oSysConfigList = new List<SysConfig>();
            _sSQL = String.Format("select config_id, config_key, config_value from tbl_mast_sysconfig " +
                "where config_type={0};", ConfigTypeID);
			try
			{
				dReader = ExecuteReader(_sSQL, true);
				while (dReader.Read())
				{
					// Each row's key and id are parsed from their string form, and the type code
					// is taken from the argument.
					SysConfig oSysConfig = new SysConfig(Convert.ToInt32(dReader["config_id"].ToString()),
						ConfigTypeID, Convert.ToInt32(dReader["config_key"].ToString()),
						dReader["config_value"].ToString());
					oSysConfigList.Add(oSysConfig);
				}
				dReader.Close();
				return oSysConfigList;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (dReader != null)
				{
					dReader.Close();
				}
			}
		}

		/// <summary>
		/// Returns every row of the settings table, with type and key parsed per row, for callers
		/// that need the whole configuration at once.
		/// </summary>
		public List<SysConfig> GetAllSystemSettings()
		{
			IDataReader dReader = null;
			List<SysConfig> oSysConfigList = new List<SysConfig>();
			_sSQL = "select config_id, config_type, config_key, config_value from tbl_mast_sysconfig;";
			try
			{
				dReader = ExecuteReader(_sSQL);
				while (dReader.Read())
				{
					SysConfig oSysConfig = new SysConfig(Convert.ToInt32(dReader["config_id"].ToString()),
						Convert.ToInt32(dReader["config_type"].ToString()), Convert.ToInt32(dReader["config_key"].ToString()),
						dReader["config_value"].ToString());
					oSysConfigList.Add(oSysConfig);
				}
				dReader.Close();
				return oSysConfigList;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (dReader != null)
				{
					dReader.Close();
				}
			}
		}
		#endregion
	}
}
