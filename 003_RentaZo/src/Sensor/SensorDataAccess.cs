/*
 * Reads and writes sensor groups (tbl_mast_sensortypes) and sensors (tbl_mast_sensors) by building
 * SQL text, running it through the inherited ExecuteSQL and ExecuteReader, and mapping the rows
 * onto Sensor, SensorGroup and SensorView objects. Most write methods add one statement per item
 * to the shared _sSQL field and send the whole batch in a single ExecuteSQL call. Most sensor read
 * methods close their reader first and then look up each sensor's group type with a second query.
 * Schema work sits beside the data work: CreateDatabaseObjects drops and recreates both tables and
 * their sequences, VersionUpdate picks a migration builder by version value and runs the SQL it
 * returns, and ReplaceSoftID_FK_Constraints rebuilds the soft_id foreign keys with cascading
 * update and delete. The private insert-with-ID path raises SensorCounter once per sensor, and
 * each raise calls the replaceable SensorCounterDelegate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RentaZo.Database;
using RentaZo.Base_Classes;
using RentaZo.Views.Sensor;

namespace RentaZo.Sensor
{
    /// <summary>
    /// Data Access Layer Specific to Sensor Level
    /// </summary>
    public class SensorDataAccess : DataAccess
    {
        /// <summary>
        /// Callback that the SensorCounter setter calls on every assignment. The constructor points
        /// it at the empty IncreaseSensorCounter, so a counter update works before any caller has
        /// set its own delegate. Setting it to null through SensorCounterDelegate makes the next
        /// counter assignment throw.
        /// </summary>
        SensorInsertConuterDelegate _SensorCounterDelegate;
        /// <summary>
        /// Backing value of SensorCounter. Only the private SaveSensors overload that takes
        /// SaveWithID increases it, by one per sensor. Nothing in this class resets it, so it keeps
        /// growing across calls on the same instance.
        /// </summary>
        private int _SenCnt;
        /// <summary>
        /// Shared scratch buffer for the SQL each method builds. Methods called from inside another
        /// one (GetSensor, GetSensorGroupType) assign it again, so its text is only meaningful
        /// right after the assignment that set it. A caller that appends with += after such a
        /// nested call builds on the nested method's text.
        /// </summary>
        private string _sSQL = string.Empty;


        public SensorDataAccess()
            : base()
        {
            // Installs the no-op default so that the SensorCounter setter always has a delegate to
            // invoke.
            _SensorCounterDelegate = new SensorInsertConuterDelegate(IncreaseSensorCounter);
        }

        #region Internal Methods

        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal. For example
        /// O'Neil becomes O''Neil. A null input returns null, which string.Format then writes as
        /// nothing between the quotes.
        /// </summary>
        private static string EscapeSQL(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns DDL text only and runs nothing. The DROP statements come first so the CREATE
        /// statements that follow do not meet an existing table or sequence. The sequence is
        /// created before the table because the st_id default calls nextval on it.
        /// </summary>
        private string CreateSensorGroup()
        {
            string sSQL1 = "DROP TABLE IF EXISTS tbl_mast_sensortypes;DROP SEQUENCE IF EXISTS seq_sensortypes;";

            // st_key holds the integer form of a SensorBusinessLogic.SensorGroups value. The save
            // methods write it with GetHashCode(), and the read methods cast it back to the enum.
            string sSQL2 = "CREATE SEQUENCE seq_sensortypes  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE seq_sensortypes OWNER TO postgres;CREATE TABLE tbl_mast_sensortypes(st_id integer NOT NULL DEFAULT nextval('seq_sensortypes'::regclass),  st_name character varying(50) NOT NULL,st_unit character varying(10) NOT NULL,st_key smallint NOT NULL, uid uuid, active boolean DEFAULT true, CONSTRAINT pk_sensortypes PRIMARY KEY (st_id))WITH (OIDS=FALSE);ALTER TABLE tbl_mast_sensortypes OWNER TO postgres;";

            return sSQL1 + sSQL2;
        }

        /// <summary>
        /// Builds the DDL for the sensor table in the same drop-then-create shape as
        /// CreateSensorGroup. It must run after the group DDL because fk_sensortypes references
        /// tbl_mast_sensortypes.
        /// </summary>
        private string CreateSensor()
        {
            string sSQL1 = "DROP TABLE IF EXISTS tbl_mast_sensors;DROP SEQUENCE IF EXISTS seq_sensors;";

            // soft_id is unique (uk_softid) and at most six characters long, and hard_id is at
            // most fifteen. Deleting a group cascades to its sensors through fk_sensortypes. The
            // para_one to para_four columns are also added later by
            // Add_Sensor_Parameter_Columns_2009Oct27 for tables created without them.
            string sSQL2 = "CREATE SEQUENCE seq_sensors  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE seq_sensors OWNER TO postgres;CREATE TABLE tbl_mast_sensors ( sen_id integer NOT NULL DEFAULT nextval('seq_sensors'::regclass),  st_id integer NOT NULL,  sen_name character varying(100) NOT NULL,  soft_id character varying(6) NOT NULL,  hard_id character varying(15) NOT NULL, uid uuid, active boolean  DEFAULT true, para_one integer, para_two integer, para_three integer, para_four integer,  CONSTRAINT pk_sensors PRIMARY KEY (sen_id),  CONSTRAINT fk_sensortypes FOREIGN KEY (st_id)      REFERENCES tbl_mast_sensortypes (st_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE,  CONSTRAINT uk_softid UNIQUE (soft_id))WITH (OIDS=FALSE);ALTER TABLE tbl_mast_sensors OWNER TO postgres;";

            return sSQL1 + sSQL2;
        }

        /// <summary>
        /// Destroys any existing rows in both tables, because the generated script drops them
        /// before recreating them. It returns true only after ExecuteSQL finishes; any error is
        /// rethrown rather than turned into false.
        /// </summary>
        public Boolean CreateDatabaseObjects()
        {
            try
            {
                // Group DDL is concatenated before sensor DDL so the referenced table exists when
                // the foreign key is declared.
                this._sSQL = CreateSensorGroup() +
                             CreateSensor();

                this.ExecuteSQL(this._sSQL);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Builds the ALTER statements needed to add any of the four parameter columns that the
        /// current session schema lacks, and returns them without running them. It checks each
        /// column separately, so running it again on an up-to-date schema returns an empty string.
        /// For example, if para_one and para_two already exist, the result holds only the ALTERs
        /// for para_three and para_four.
        /// </summary>
        private string Add_Sensor_Parameter_Columns_2009Oct27()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;
                bool bFieldExists = false;
                // Only the presence of a row matters here. Any row from information_schema for
                // this schema, table and column name means the column already exists.
                reader = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_schema='" + DAShared.SessionSchema + "' and table_name='tbl_mast_sensors' and column_name='para_one';");
                if (reader.Read())
                {
                    bFieldExists = true;
                }
                reader.Close();
                if (!bFieldExists)
                {
                    sSQL += "ALTER TABLE tbl_mast_sensors ADD COLUMN para_one integer;";
                }

                // The flag and the reader are reused for each column. The reader is closed before
                // the next ExecuteReader, and the finally block closes it again in case an
                // exception interrupts the sequence.
                bFieldExists = false;
                reader = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_schema='" + DAShared.SessionSchema + "' and table_name='tbl_mast_sensors' and column_name='para_two';");
                if (reader.Read())
                {
                    bFieldExists = true;
                }
                reader.Close();
                if (!bFieldExists)
                {
                    sSQL += "ALTER TABLE tbl_mast_sensors ADD COLUMN para_two integer;";
                }

                bFieldExists = false;
                reader = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_schema='" + DAShared.SessionSchema + "' and table_name='tbl_mast_sensors' and column_name='para_three';");
                if (reader.Read())
                {
                    bFieldExists = true;
                }
                reader.Close();
                if (!bFieldExists)
                {
                    sSQL += "ALTER TABLE tbl_mast_sensors ADD COLUMN para_three integer;";
                }

                bFieldExists = false;
                reader = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_schema='" + DAShared.SessionSchema + "' and table_name='tbl_mast_sensors' and column_name='para_four';");
                if (reader.Read())
                {
                    bFieldExists = true;
                }
                reader.Close();
                if (!bFieldExists)
                {
                    sSQL += "ALTER TABLE tbl_mast_sensors ADD COLUMN para_four integer;";
                }

                // The ALTER statements are joined with no separator other than their own trailing
                // semicolons, so the caller can run them as one batch.
                return sSQL;
            }
            catch (Exception eDataAccess)
            {
                // Any failure is rethrown as the project's exception type carrying the message
                // plus class and method labels. The original exception object itself is not passed
                // along.
                throw new GARRALIAException(eDataAccess.Message, "SensorDataAccess", "Add_Sensor_Parameter_Columns_2009Oct27()");
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Returns a setval statement that raises seq_sensors to at least 99, or an empty string
        /// when it is already at 99 or higher. It reads the current value and does not change it
        /// here.
        /// </summary>
        private string Change_SensorSequence_ForCurrent_Value()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;
                int nCurValue = 0;
                // last_value is the sequence's most recent value. If no row comes back, nCurValue
                // stays 0 and the statement is still produced.
                reader = this.ExecuteReader("select last_value from seq_sensors;");
                if (reader.Read())
                {
                    nCurValue = Convert.ToInt32(reader["last_value"].ToString());
                }
                reader.Close();

                // Trace: last_value 12 produces setval 99, while last_value 99 or 150 produces an
                // empty string and leaves the sequence untouched.
                if (nCurValue < 99)
                {
                    // The third setval argument true marks 99 as already used, so the next
                    // nextval, and therefore the next default sen_id, is 100. The schema name is
                    // double-quoted inside the regclass literal so case and special characters in
                    // it are kept.
                    sSQL = "SELECT setval('\"" + DAShared.SessionSchema + "\".seq_sensors', 99, true);";
                }

                return sSQL;
            }
            catch (Exception eDataAccess)
            {
                throw new GARRALIAException(eDataAccess.Message, "SensorDataAccess", "Change_SensorSeq_Current_Value_2009Oct27()");
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Moves seq_sensors back to the highest existing sen_id below 100, so that new default ids
        /// continue inside that range. It returns an empty string when no such id exists.
        /// </summary>
        private string Change_SensorSequence_ForNew_Sensors()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;
                int nCurValue = 0;
                // max() returns a single row even on an empty match, and its value is then NULL.
                // That is why the value is checked for empty text below instead of relying on
                // Read() alone.
                reader = this.ExecuteReader("select max(sen_id) as last_value from tbl_mast_sensors where sen_id<100;");
                if (reader.Read()) //heer sensors with ids less than 100 are new sensor scheme, so max value in the of them is taken
                {
                    if (reader["last_value"].ToString() != string.Empty)
                    {
                        nCurValue = Convert.ToInt32(reader["last_value"].ToString());
                    }
                }
                reader.Close();

                // With no id below 100 there is nothing to align, and setval below the sequence
                // minimum of 1 would fail.
                if (nCurValue > 0 && nCurValue < 100)
                {
                    // Trace: if the highest id below 100 is 42, setval(…, 42, true) makes the next
                    // nextval 43. This holds even when the sequence had already passed 100.
                    sSQL = "SELECT setval('\"" + DAShared.SessionSchema + "\".seq_sensors', " + nCurValue.ToString() + ", true);";
                }

                return sSQL;
            }
            catch (Exception eDataAccess)
            {
                throw new GARRALIAException(eDataAccess.Message, "SensorDataAccess", "Change_SensorSeq_Current_Value_2009Oct27()");
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        #endregion

        /// <summary>
        /// Updates Database with Version Numbers
        /// </summary>
        /// <param name="CurrentVersion">Version Number</param>
        /// <returns>True if Version is Accepted</returns>
        public Boolean VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            // Chooses a migration builder from the version value, runs whatever SQL it returns
            // through AttachAndExecuteSQL, and returns true only when there was SQL to run. Values
            // with no case, and builders that find nothing to change, both give false. Example: if
            // all four parameter columns already exist, the column case builds an empty string and
            // nothing is executed.
            bool bResult = false;
            string sSQL = string.Empty;

            try
            {
                switch (CurrentVersion)
                {
                    // Both the first run and the rerun of the parameter-column migration go to the
                    // same builder. Because that builder checks for each column before adding it,
                    // the rerun adds only what is still missing.
                    case BLShared.UASVersions.Add_Sensor_Parameter_Columns_2009Oct27:
                    case BLShared.UASVersions.Add_Sensor_Parameter_Columns_2009Oct27_RerunForBugFix:
                        sSQL = this.Add_Sensor_Parameter_Columns_2009Oct27();
                        break;
                    case BLShared.UASVersions.Change_SensorSeq_Current_Value_2009Oct27:
                        sSQL = this.Change_SensorSequence_ForCurrent_Value();
                        break;
                    // Three separate version values all realign the sequence through
                    // Change_SensorSequence_ForNew_Sensors. Beyond that, this method runs no SQL
                    // specific to any one of them.
                    case BLShared.UASVersions.Add_Humidity_Accelarometer_SensorTypes_2010Mar11:
                    case BLShared.UASVersions.Add_Needle_USSensors_Modify_Existing_Names_2010May31: //names changed to UW
                    case BLShared.UASVersions.Change_Accelerometer_mVG_Sensors_2010June03: //names changed to (g)
                        sSQL = this.Change_SensorSequence_ForNew_Sensors();
                        break;

                    default:
                        break;
                }

                // An empty string means the builder found nothing to do. In that case no call
                // reaches the database and bResult stays false.
                if (sSQL != string.Empty)
                {
                    this.AttachAndExecuteSQL(sSQL);
                    bResult = true;
                }



                return bResult;
            }
            catch (Exception eDataAccess)
            {
                // Wraps any failure from the builders or the execution in the project's exception
                // type, with source labels attached.
                throw new GARRALIAException(eDataAccess.Message, "SysConfigDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Runs the same "raise seq_sensors to at least 99" step as the matching VersionUpdate
        /// case, but through ExecuteSQL and outside the version mapping. It returns true whether or
        /// not any SQL was needed.
        /// </summary>
        public Boolean SetSensorAutoID()
        {
            string sSQL = this.Change_SensorSequence_ForCurrent_Value();
            if (sSQL != string.Empty)
            {
                this.ExecuteSQL(sSQL);
            }
            return true;
        }


        #region Public Methods

        /// <summary>
        /// Saves a Sensor Group in the Database
        /// </summary>
        /// <param name="CurrentGroup">Sensor Group to Save</param>
        /// <returns>ID of the saved Sensor Group if true; Null otherwise</returns>
        public Nullable<int> SaveSensorGroup(SensorGroup CurrentGroup)
        {
            // Inserts one group and returns its new st_id, taken from the first column of the
            // first row that the combined batch produces. It returns null when the batch yields no
            // row. The group type is stored as its integer value, and GetSensorGroup and
            // GetSensorGroupType cast that value back.
            IDataReader reader = null;
            Nullable<int> result = null;
            this._sSQL = string.Format("insert into tbl_mast_sensortypes (st_name, st_unit, st_key) values('{0}','{1}',{2});",
                            EscapeSQL(CurrentGroup.SensorGroupName),
                            EscapeSQL(CurrentGroup.SensorGroupUnit),
                            CurrentGroup.SensorGroupType.GetHashCode());
            // LastInsertID supplies extra SQL appended after the insert. The insert and this id
            // query go out together in one ExecuteReader call, and the id is read from reader[0].
            this._sSQL += this._Database.LastInsertID(string.Empty);

            try
            {
                reader = this.ExecuteReader(this._sSQL);
                if (reader.Read())
                {
                    result = new Nullable<int>(Convert.ToInt32(reader[0].ToString()));
                }
                reader.Close();

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Saves a Single Sensor Group in the Database With Specified ID
        /// </summary>
        /// <param name="CurrentGroup">Sensor Group to Save</param>
        /// <returns>Saved Sensor Group ID if Succedded; Null otherwise</returns>
        private Nullable<int> SaveSensorGroup(SensorGroup CurrentGroup, Boolean SaveWithID)
        {
            // Same as the public overload, except that SaveWithID writes
            // CurrentGroup.SensorGroupID into st_id instead of leaving st_id to the sequence
            // default. An explicit st_id does not call nextval, so seq_sensortypes is not advanced
            // by that insert.
            IDataReader reader = null;
            Nullable<int> result = null;
            if (SaveWithID)
            {
                // SensorGroupID is a nullable int. If it has no value, it formats as nothing
                // between the commas, so SaveWithID needs the id to be set.
                this._sSQL = string.Format("insert into tbl_mast_sensortypes (st_id, st_name, st_unit, st_key) values({0},'{1}','{2}',{3});",
                                CurrentGroup.SensorGroupID,
                                EscapeSQL(CurrentGroup.SensorGroupName),
                                EscapeSQL(CurrentGroup.SensorGroupUnit),
                                CurrentGroup.SensorGroupType.GetHashCode());
            }
            else
            {
                this._sSQL = string.Format("insert into tbl_mast_sensortypes (st_name, st_unit, st_key) values('{0}','{1}',{2});",
                                EscapeSQL(CurrentGroup.SensorGroupName),
                                EscapeSQL(CurrentGroup.SensorGroupUnit),
                                CurrentGroup.SensorGroupType.GetHashCode());
            }
            // The id query is appended in both branches, so the return value is built the same way
            // whether or not an explicit id was written.
            this._sSQL += this._Database.LastInsertID(string.Empty);

            try
            {
                reader = this.ExecuteReader(this._sSQL);
                if (reader.Read())
                {
                    result = new Nullable<int>(Convert.ToInt32(reader[0].ToString()));
                }
                reader.Close();

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Saves a List of Sensors under a Group in the Database
        /// </summary>
        /// <param name="GroupID">ID of the Sensor Group, to which the Sensors should be saved</param>
        /// <param name="CurrentSensors">List of Sensors to Save</param>
        /// <returns>True if Succedded; False otherwise</returns>
        public Boolean SaveSensors(int GroupID, List<Sensor> CurrentSensors)
        {
            // Builds one insert per sensor under GroupID and sends them all in a single ExecuteSQL
            // call. An empty list therefore reaches ExecuteSQL as an empty string. The method
            // returns true or rethrows; it never returns false.
            this._sSQL = string.Empty;
            for (int i = 0; i < CurrentSensors.Count; i++)
            {
                List<String> items = new List<String>();
                String strSQL = "insert into tbl_mast_sensors (st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four) values ({0},'{1}','{2}','{3}',{4},{5},{6},{7});";
                items.Add(GroupID.ToString());
                // SensorName goes through Replace directly, so a null name throws here, while
                // SoftID and HardID go through EscapeSQL. The effect of doubling the quotes is the
                // same in both cases.
                items.Add(CurrentSensors[i].SensorName.Replace("'", "''"));
                items.Add(EscapeSQL(CurrentSensors[i].SoftID));
                items.Add(EscapeSQL(CurrentSensors[i].HardID));

                // A missing parameter becomes the SQL literal null, and a present one becomes its
                // number. Example: ParameterOne 5 with the other three missing ends the values
                // list as 5,null,null,null.
                if (CurrentSensors[i].ParameterOne == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterOne.ToString());

                if (CurrentSensors[i].ParameterTwo == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterTwo.ToString());

                if (CurrentSensors[i].ParameterThree == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterThree.ToString());

                if (CurrentSensors[i].ParameterFour == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterFour.ToString());

                // The eight items fill the placeholders {0} to {7} in list order, so the Add calls
                // above must stay in the same order as the columns in strSQL.
                this._sSQL += String.Format(strSQL, items.ToArray());
            }

            try
            {
                this.ExecuteSQL(this._sSQL);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Rewrites every listed sensor's name, ids, parameters and group, matched by sen_id, in
        /// one batch. Each sensor needs SensorID set, because an empty nullable formats as nothing
        /// after sen_id=. An empty list sends an empty string to ExecuteSQL.
        /// </summary>
        public Boolean UpdateSensors(List<Sensor> CurrentSensors)
        {
            this._sSQL = string.Empty;
            for (int i = 0; i < CurrentSensors.Count; i++)
            {
                List<String> items = new List<String>();
                String strSQL = "update tbl_mast_sensors set sen_name='{0}', soft_id='{1}', hard_id='{2}', para_one={3}, para_two={4}, para_three={5}, para_four={6}, st_id={7} where sen_id={8};";
                
                items.Add(CurrentSensors[i].SensorName.Replace("'", "''"));
                items.Add(EscapeSQL(CurrentSensors[i].SoftID));
                items.Add(EscapeSQL(CurrentSensors[i].HardID));

                if (CurrentSensors[i].ParameterOne == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterOne.ToString());

                if (CurrentSensors[i].ParameterTwo == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterTwo.ToString());

                if (CurrentSensors[i].ParameterThree == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterThree.ToString());

                if (CurrentSensors[i].ParameterFour == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterFour.ToString());

                // Group id and sensor id are added last because they fill {7} (st_id) and {8} (the
                // sen_id in the WHERE clause) in strSQL.
                items.Add(CurrentSensors[i].SensorGroupID.ToString());
                items.Add(CurrentSensors[i].SensorID.ToString());

                this._sSQL += String.Format(strSQL, items.ToArray());
            }

            try
            {
                this.ExecuteSQL(this._sSQL);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Renames a sensor and the node that carries its name, and updates its hard id, in one
        /// batch. It returns false only when CurrentSensor is null or has no SensorID. NewSensor
        /// must not be null, since its fields are read unconditionally. When neither the name, the
        /// extension flag nor the hard id has changed, ExecuteSQL receives an empty string and the
        /// method still returns true.
        /// </summary>
        public Boolean UpdateSensor(Sensor CurrentSensor, Sensor NewSensor, Boolean SensorNameExtensionChanged)
        {
            Boolean result = false;

            try
            {
                if (CurrentSensor != null)
                {
                    if (CurrentSensor.SensorID != null)
                    {
                        this._sSQL = string.Empty;

                        // SensorNameExtensionChanged forces the rename step even when the plain
                        // name is unchanged. This lets the node name be rewritten when only its
                        // suffix rule changes.
                        if (CurrentSensor.SensorName != NewSensor.SensorName || SensorNameExtensionChanged)
                        {
                            String sDynamic = string.Empty;
                            String sStaticDynamic = string.Empty;

                            // The sensor row is renamed by sen_id. The node rename below matches
                            // nodes by their old full name, so it depends on node names having
                            // been built from CurrentSensor.SensorName.
                            this._sSQL = string.Format("update tbl_mast_sensors set sen_name='{0}' where sen_id={1};", EscapeSQL(NewSensor.SensorName), CurrentSensor.SensorID.Value);
                            // Trace for an extended sensor: old name Pump1, new name Pump2 and
                            // NewSensor heterodyned. The node named Pump1(Dynamic) is renamed to
                            // Pump2(Ht); if NewSensor is raw, it becomes Pump2(Rw). If NewSensor
                            // has neither flag, sStaticDynamic stays empty and no node is renamed.
                            if (CurrentSensor.IsExtended)
                            {
                                sDynamic = CurrentSensor.SensorName + "(Dynamic)";
                                if (NewSensor.IsDynamicHeterodyned) sStaticDynamic = NewSensor.SensorName + "(Ht)"; else if (NewSensor.IsDynamicRaw) sStaticDynamic = NewSensor.SensorName + "(Rw)";
                            }
                            else
                            {
                                sDynamic = CurrentSensor.SensorName + "(Static)";
                                // For basic accelerometer, basic acoustic and None groups, the
                                // node Pump1(Static) becomes Pump2(St), or Pump1(St) when the new
                                // name is empty. Every other group renames its node to the bare
                                // new name.
                                if(CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                                   CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                                   CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.None)
                                {
                                    if (NewSensor.SensorName != String.Empty) sStaticDynamic = NewSensor.SensorName + "(St)"; else sStaticDynamic = CurrentSensor.SensorName + "(St)";
                                }
                                else //The new sensor name change is applied to single dynamic nodes
                                    sStaticDynamic = NewSensor.SensorName;
                            }

                            // The node statement is added only when a target name was chosen, and
                            // both names are escaped because both are string literals here.
                            if (sStaticDynamic != string.Empty) this._sSQL += string.Format("update tbl_mast_nodes set node_name='{0}' where node_name='{1}';", EscapeSQL(sStaticDynamic), EscapeSQL(sDynamic));
                        }
                        if (CurrentSensor.HardID != NewSensor.HardID)
                        {
                            // The hard id change is applied on its own, so a call can change only
                            // the hard id, only the name, or both in the same batch.
                            this._sSQL += string.Format("update tbl_mast_sensors set hard_id='{0}' where sen_id='{1}';", EscapeSQL(NewSensor.HardID), CurrentSensor.SensorID.Value);
                        }

                        this.ExecuteSQL(this._sSQL);
                        result = true;
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Renames every node linked to CurrentSensor's soft id through tbl_mast_categorydetail,
        /// using a suffix taken from CurrentSensor's own flags. NewSensor supplies the name only
        /// for groups outside the basic accelerometer, basic acoustic and None set. It returns
        /// false only when CurrentSensor is null or has no SensorID.
        /// </summary>
        public Boolean UpdateMeasurementNodeNamesExtension_2012November16(Sensor CurrentSensor, Sensor NewSensor)
        {
            Boolean result = false;

            try
            {
                if (CurrentSensor != null)
                {
                    if (CurrentSensor.SensorID != null)
                    {
                        this._sSQL = string.Empty;

                        String sStaticDynamic = string.Empty;

                        if (CurrentSensor.IsExtended)
                        {
                            // Extended sensors get (DY-Ht) when heterodyned and (DY-Rw) when raw.
                            // Example: Pump1 heterodyned gives Pump1(DY-Ht).
                            if (CurrentSensor.IsDynamicHeterodyned) sStaticDynamic = CurrentSensor.SensorName + "(DY-Ht)"; else if (CurrentSensor.IsDynamicRaw) sStaticDynamic = CurrentSensor.SensorName + "(DY-Rw)";
                        }
                        else
                        {
                            if (CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                                   CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                                   CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.None)
                            {
                                // Basic-type sensors get (ST-Rw) only when IsStaticRaw is true and
                                // IsStaticHeterodyned is false. Every other combination gives
                                // (ST-Ht), so Pump1 with neither flag becomes Pump1(ST-Ht).
                                if (CurrentSensor.IsStaticHeterodyned) sStaticDynamic = CurrentSensor.SensorName + "(ST-Ht)"; else if (CurrentSensor.IsStaticRaw) sStaticDynamic = CurrentSensor.SensorName + "(ST-Rw)"; else sStaticDynamic = CurrentSensor.SensorName + "(ST-Ht)";
                            }
                            else //The new sensor name change is applied to single dynamic nodes
                                sStaticDynamic = NewSensor.SensorName;
                        }

                        // Unlike UpdateSensor, nodes are found through the soft id link in
                        // tbl_mast_categorydetail rather than by their current name. The statement
                        // is also appended even when sStaticDynamic stayed empty.
                        this._sSQL += string.Format("update tbl_mast_nodes set node_name='{0}' where node_id in (select node_id from tbl_mast_categorydetail where soft_id ='{1}');", EscapeSQL(sStaticDynamic), EscapeSQL(CurrentSensor.SoftID));

                        this.ExecuteSQL(this._sSQL);
                        result = true;
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Moves a sensor from oldSoftID to newSoftID. If another sensor already holds newSoftID,
        /// that sensor is deleted first, because uk_softid does not allow two rows with the same
        /// value. When the two ids are equal, or no sensor has oldSoftID, nothing is appended and
        /// the method still returns true.
        /// </summary>
        public Boolean UpdateSensorSoftID(String oldSoftID, String newSoftID)
        {
            try
            {
                this._sSQL = string.Empty;
                if (oldSoftID != newSoftID)
                {
                    // Both lookups run GetSensor, which assigns _sSQL itself, so the text built
                    // below is appended to whatever the last nested lookup left in the field.
                    Sensor OldSensor = GetSensor(oldSoftID);
                    if (OldSensor != null)
                    {
                        Sensor NewSensor = GetSensor(newSoftID);
                        if (NewSensor != null)
                        {
                            // The delete comes before the update in the batch, so the unique soft
                            // id is free by the time the rename runs. With the constraints from
                            // ReplaceSoftID_FK_Constraints in place, this delete also cascades to
                            // rows that reference the deleted soft id.
                            this._sSQL += string.Format("delete from tbl_mast_sensors where soft_id='{0}';", EscapeSQL(newSoftID));
                        }
                        // Under the ON UPDATE CASCADE keys from ReplaceSoftID_FK_Constraints, this
                        // rename carries the new soft id into every referencing table.
                        this._sSQL += string.Format("update tbl_mast_sensors set soft_id='{0}' where soft_id='{1}';", EscapeSQL(newSoftID), EscapeSQL(oldSoftID));
                    }
                }

                this.ExecuteSQL(this._sSQL);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Drops and re-adds fk_sensors on thirteen tables so that each one references
        /// tbl_mast_sensors.soft_id with ON UPDATE CASCADE and ON DELETE CASCADE. All the drops
        /// come before all the adds, and everything goes out as one ExecuteSQL batch. DROP
        /// CONSTRAINT without IF EXISTS fails in PostgreSQL when a table lacks fk_sensors, so every
        /// listed table must already have that constraint.
        /// </summary>
        public Boolean ReplaceSoftID_FK_Constraints()
        {
            try
            {
                this._sSQL = string.Empty;
                this._sSQL += "ALTER TABLE tbl_mast_alarmheader DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_mast_categorydetail DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_mast_mesreference DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_accelerobasic DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_acceleroextended DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_acousticbasic DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_acousticextended DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_humiditybasic DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_massflowbasic DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_rpmbasic DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_tempbasic DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_ultrabasic DROP CONSTRAINT fk_sensors;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_ultraextended DROP CONSTRAINT fk_sensors;";

                // The master tables (alarm header, category detail, measurement reference) key on
                // a column named soft_id. The ten measurement tables that follow key on
                // mes_softid, so the column name differs in the two sets of statements.
                this._sSQL += "ALTER TABLE tbl_mast_alarmheader ADD CONSTRAINT fk_sensors FOREIGN KEY (soft_id) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_mast_categorydetail ADD CONSTRAINT fk_sensors FOREIGN KEY (soft_id) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_mast_mesreference ADD CONSTRAINT fk_sensors FOREIGN KEY (soft_id) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_accelerobasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_acceleroextended ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_acousticbasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_acousticextended ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_humiditybasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_massflowbasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_rpmbasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_tempbasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_ultrabasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                this._sSQL += "ALTER TABLE tbl_tran_measur_ultraextended ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";


                this.ExecuteSQL(this._sSQL);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Saves a List of Sensors under a Group in the Database ; Insert with Sensor ID
        /// </summary>
        /// <param name="GroupID">ID of the Sensor Group, to which the Sensors should be saved</param>
        /// <param name="CurrentSensors">List of Sensors to Save</param>
        /// <returns>True if Succedded; False otherwise</returns>
        private Boolean SaveSensors(int GroupID, List<Sensor> CurrentSensors, Boolean SaveWithID)
        {
            // Same batch insert as the public SaveSensors, except that SaveWithID also writes each
            // sensor's SensorID into sen_id. In that case the placeholders shift by one, so the id
            // must be the first item added.
            this._sSQL = string.Empty;
            for (int i = 0; i < CurrentSensors.Count; i++)
            {
                List<String> items = new List<String>();
                String strSQL = string.Empty;

                if (SaveWithID)
                {
                    strSQL = "insert into tbl_mast_sensors (sen_id, st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four) values ({0},{1},'{2}','{3}','{4}',{5},{6},{7},{8});";
                    // Adding the id before GroupID makes it fill {0}. The remaining items then
                    // fill {1} to {8}, matching the longer column list.
                    items.Add(CurrentSensors[i].SensorID.ToString());
                }
                else
                {
                    strSQL = "insert into tbl_mast_sensors (st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four) values ({0},'{1}','{2}','{3}',{4},{5},{6},{7});";
                }

                items.Add(GroupID.ToString());
                items.Add(CurrentSensors[i].SensorName.Replace("'", "''"));
                items.Add(EscapeSQL(CurrentSensors[i].SoftID));
                items.Add(EscapeSQL(CurrentSensors[i].HardID));

                if (CurrentSensors[i].ParameterOne == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterOne.ToString());

                if (CurrentSensors[i].ParameterTwo == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterTwo.ToString());

                if (CurrentSensors[i].ParameterThree == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterThree.ToString());

                if (CurrentSensors[i].ParameterFour == null)
                    items.Add("null");
                else
                    items.Add(CurrentSensors[i].ParameterFour.ToString());

                this._sSQL += String.Format(strSQL, items.ToArray());
                // The counter, and with it SensorCounterDelegate, is raised while each statement
                // is built, before anything is sent. It therefore counts sensors queued for the
                // batch, not rows confirmed in the database.
                this.SensorCounter += 1;
            }

            try
            {
                this.ExecuteSQL(this._sSQL);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Saves a List of Sensor Goups alng with Sensors to the Database
        /// </summary>
        /// <param name="SensorGroups">List of Sensors to Save</param>
        /// <returns>True if Succedded, False otherwise</returns>
        public Boolean SaveAllSensorsWithGroups(List<SensorGroup> SensorGroups)
        {
            // Saves each group in list order and then its sensors under the st_id the group insert
            // returned. A group whose insert yields no id is skipped together with its sensors.
            // Each group and its sensors go to the database in separate calls, so an exception
            // stops the loop after earlier groups have already been written.
            try
            {
                for (int i = 0; i < SensorGroups.Count; i++)
                {
                    Nullable<int> GroupID = this.SaveSensorGroup(SensorGroups[i]);
                    if (GroupID != null)
                    {
                        this.SaveSensors(Convert.ToInt32(GroupID), SensorGroups[i].Sensors);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same loop as the overload above, but SaveWithID is passed to both the group and the
        /// sensor inserts. The sensors' st_id is still the value returned by the group save, not
        /// taken from the sensor objects.
        /// </summary>
        public Boolean SaveAllSensorsWithGroups(List<SensorGroup> SensorGroups, Boolean SaveWithID)
        {
            try
            {
                for (int i = 0; i < SensorGroups.Count; i++)
                {
                    Nullable<int> GroupID = this.SaveSensorGroup(SensorGroups[i], SaveWithID);
                    if (GroupID != null)
                    {
                        this.SaveSensors(Convert.ToInt32(GroupID), SensorGroups[i].Sensors, SaveWithID);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Deletes a Sensor
        /// </summary>
        /// <param name="SensorID">ID of the Sensor to Delete</param>
        /// <returns>True if Succedded; False Otherwise</returns>
        public Boolean DeleteSensor(int SensorID)
        {
            // Deletes by sen_id. The database cascades the delete to rows whose foreign keys
            // reference this sensor with ON DELETE CASCADE. It returns true or rethrows; a sen_id
            // that matches no row still returns true.
            try
            {
                this._sSQL = string.Format("delete from tbl_mast_sensors where sen_id={0}", SensorID);
                this.ExecuteSQL(this._sSQL);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Gets a Sensor
        /// </summary>
        /// <param name="SensorID">ID of the Sensor to Retrieve</param>
        /// <returns>The Retrieved Sensor</returns>
        public Sensor GetSensor(int SensorID)
        {
            // Returns null when no row has this sen_id. Parameter columns that are NULL in the
            // database read as empty text, because DBNull.ToString() is empty, and their
            // properties are then left unset.
            IDataReader reader = null;
            Sensor result = null;
            this._sSQL = string.Format("Select sen_id, st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four from tbl_mast_sensors where sen_id={0};", SensorID);

            try
            {
                reader = this.ExecuteReader(this._sSQL);
                if(reader.Read())
                {
                    result = new Sensor();
                    result.SensorID = new Nullable<int>(Convert.ToInt32(reader["sen_id"].ToString()));
                    result.SensorGroupID = new Nullable<int>(Convert.ToInt32(reader["st_id"].ToString()));
                    result.SensorName = reader["sen_name"].ToString();
                    result.SoftID = reader["soft_id"].ToString();
                    result.HardID = reader["hard_id"].ToString();

                    if (reader["para_one"].ToString() != string.Empty)
                    {
                        result.ParameterOne = new Nullable<int>(Convert.ToInt32(reader["para_one"].ToString()));
                    }
                    if (reader["para_two"].ToString() != string.Empty)
                    {
                        result.ParameterTwo = new Nullable<int>(Convert.ToInt32(reader["para_two"].ToString()));
                    }
                    if (reader["para_three"].ToString() != string.Empty)
                    {
                        result.ParameterThree = new Nullable<int>(Convert.ToInt32(reader["para_three"].ToString()));
                    }
                    if (reader["para_four"].ToString() != string.Empty)
                    {
                        result.ParameterFour = new Nullable<int>(Convert.ToInt32(reader["para_four"].ToString()));
                    }
                }
                reader.Close();

                // The group type is looked up only after the reader is closed, because
                // GetSensorGroupType issues a query of its own. It is looked up by soft id, not by
                // the st_id already read.
                if (result != null)
                {
                    result.SensorGroupType = this.GetSensorGroupType(result.SoftID);
                }

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Gets a Sensor
        /// </summary>
        /// <param name="SoftID">Software ID of the Sensor to Retrieve</param>
        /// <returns>The Retrieved Sensor</returns>
        public Sensor GetSensor(string SoftID)
        {
            // Same mapping as GetSensor(int), but matched on the unique soft_id, so at most one
            // row can come back. This is the lookup UpdateSensorSoftID uses to test whether an id
            // is taken.
            IDataReader reader = null;
            Sensor result = null;
            this._sSQL = string.Format("Select sen_id, st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four from tbl_mast_sensors where soft_id='{0}';", EscapeSQL(SoftID));

            try
            {
                reader = this.ExecuteReader(this._sSQL, true);
                if (reader.Read())
                {
                    result = new Sensor();
                    result.SensorID = new Nullable<int>(Convert.ToInt32(reader["sen_id"].ToString()));
                    result.SensorGroupID = new Nullable<int>(Convert.ToInt32(reader["st_id"].ToString()));
                    result.SensorName = reader["sen_name"].ToString();
                    result.SoftID = reader["soft_id"].ToString();
                    result.HardID = reader["hard_id"].ToString();

                    if (reader["para_one"].ToString() != string.Empty)
                    {
                        result.ParameterOne = new Nullable<int>(Convert.ToInt32(reader["para_one"].ToString()));
                    }
                    if (reader["para_two"].ToString() != string.Empty)
                    {
                        result.ParameterTwo = new Nullable<int>(Convert.ToInt32(reader["para_two"].ToString()));
                    }
                    if (reader["para_three"].ToString() != string.Empty)
                    {
                        result.ParameterThree = new Nullable<int>(Convert.ToInt32(reader["para_three"].ToString()));
                    }
                    if (reader["para_four"].ToString() != string.Empty)
                    {
                        result.ParameterFour = new Nullable<int>(Convert.ToInt32(reader["para_four"].ToString()));
                    }
                }
                reader.Close();

                if (result != null)
                {
                    result.SensorGroupType = this.GetSensorGroupType(result.SoftID);
                }

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Gets all Sensors
        /// </summary>
        /// <returns>All Sensors</returns>
        public List<Sensor> GetAllSensors()
        {
            // Loads every sensor row first, then runs one group-type query per sensor once the
            // reader is closed. Twenty sensors therefore take twenty-one queries. Rows come back
            // in whatever order the database returns them.
            IDataReader reader = null;
            List<Sensor> result = new List<Sensor>();
            this._sSQL = "Select sen_id, st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four from tbl_mast_sensors;";

            try
            {
                reader = this.ExecuteReader(this._sSQL);
                while (reader.Read())
                {
                    Sensor CurrentSensor = new Sensor();
                    CurrentSensor.SensorID = new Nullable<int>(Convert.ToInt32(reader["sen_id"].ToString()));
                    CurrentSensor.SensorGroupID = new Nullable<int>(Convert.ToInt32(reader["st_id"].ToString()));
                    CurrentSensor.SensorName = reader["sen_name"].ToString();
                    CurrentSensor.SoftID = reader["soft_id"].ToString();
                    CurrentSensor.HardID = reader["hard_id"].ToString();

                    if (reader["para_one"].ToString() != string.Empty)
                    {
                        CurrentSensor.ParameterOne = new Nullable<int>(Convert.ToInt32(reader["para_one"].ToString()));
                    }
                    if (reader["para_two"].ToString() != string.Empty)
                    {
                        CurrentSensor.ParameterTwo = new Nullable<int>(Convert.ToInt32(reader["para_two"].ToString()));
                    }
                    if (reader["para_three"].ToString() != string.Empty)
                    {
                        CurrentSensor.ParameterThree = new Nullable<int>(Convert.ToInt32(reader["para_three"].ToString()));
                    }
                    if (reader["para_four"].ToString() != string.Empty)
                    {
                        CurrentSensor.ParameterFour = new Nullable<int>(Convert.ToInt32(reader["para_four"].ToString()));
                    }

                    result.Add(CurrentSensor);
                }
                reader.Close();

                // This second pass is kept separate from the read loop because each
                // GetSensorGroupType call opens its own reader.
                for (int i = 0; i < result.Count; i++)
                {
                    result[i].SensorGroupType = this.GetSensorGroupType(result[i].SoftID);
                }

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Gets All Sensors in a Sensor Group
        /// </summary>
        /// <param name="GroupID">ID of the Sensor Group</param>
        /// <returns>List of Sensors in the Given Sensor Group</returns>
        public List<Sensor> GetAllSensorsInSensorGroup(int GroupID, string SensorName) 
        {
            // An empty SensorName returns every sensor in the group, while any other value matches
            // the name exactly. A null SensorName is not equal to the empty string, so it reaches
            // Replace and throws. Group types are filled in a second pass, as in GetAllSensors.
            IDataReader reader = null;
            List<Sensor> result = new List<Sensor>();
            
            if(SensorName == string.Empty)
            {
                this._sSQL = string.Format("Select sen_id, st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four from tbl_mast_sensors where st_id={0};", GroupID);    
            }
            else
            {
                this._sSQL = string.Format("Select sen_id, st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four from tbl_mast_sensors where st_id={0} and sen_name='{1}';", GroupID, SensorName.Replace("'", "''"));
            }

            try
            {
                reader = this.ExecuteReader(this._sSQL);
                while (reader.Read())
                {
                    Sensor CurrentSensor = new Sensor();
                    CurrentSensor.SensorID = new Nullable<int>(Convert.ToInt32(reader["sen_id"].ToString()));
                    CurrentSensor.SensorGroupID = new Nullable<int>(Convert.ToInt32(reader["st_id"].ToString()));
                    CurrentSensor.SensorName = reader["sen_name"].ToString();
                    CurrentSensor.SoftID = reader["soft_id"].ToString();
                    CurrentSensor.HardID = reader["hard_id"].ToString();

                    if (reader["para_one"].ToString() != string.Empty)
                    {
                        CurrentSensor.ParameterOne = new Nullable<int>(Convert.ToInt32(reader["para_one"].ToString()));
                    }
                    if (reader["para_two"].ToString() != string.Empty)
                    {
                        CurrentSensor.ParameterTwo = new Nullable<int>(Convert.ToInt32(reader["para_two"].ToString()));
                    }
                    if (reader["para_three"].ToString() != string.Empty)
                    {
                        CurrentSensor.ParameterThree = new Nullable<int>(Convert.ToInt32(reader["para_three"].ToString()));
                    }
                    if (reader["para_four"].ToString() != string.Empty)
                    {
                        CurrentSensor.ParameterFour = new Nullable<int>(Convert.ToInt32(reader["para_four"].ToString()));
                    }

                    result.Add(CurrentSensor);
                }
                reader.Close();

                for (int i = 0; i < result.Count; i++)
                {
                    result[i].SensorGroupType = this.GetSensorGroupType(result[i].SoftID);
                }

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Gets a Sensor Group by ID
        /// </summary>
        /// <param name="GroupID">ID of the Sensor Group to Retrieve</param>
        /// <returns>Retreived Sensor Group</returns>
        public SensorGroup GetSensorGroup(int GroupID)
        {
            // Returns null when no group has this st_id. st_key is cast back to the enum that
            // SaveSensorGroup stored through GetHashCode().
            IDataReader reader = null;
            SensorGroup result = null;
            this._sSQL = string.Format("select st_id, st_name, st_unit, st_key from tbl_mast_sensortypes where st_id={0};", GroupID);

            try
            {
                reader = this.ExecuteReader(this._sSQL);
                if (reader.Read())
                {
                    result = new SensorGroup();
                    result.SensorGroupID = new Nullable<int>(Convert.ToInt32(reader["st_id"].ToString()));
                    result.SensorGroupName = reader["st_name"].ToString();
                    result.SensorGroupUnit = reader["st_unit"].ToString();
                    result.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(reader["st_key"].ToString());
                }
                reader.Close();

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Gets a Sensor Group by Sensor Group Type
        /// </summary>
        /// <param name="Type">Type of the Sensor Group to Retrieve</param>
        /// <returns>Retreived Sensor Group</returns>
        public SensorGroup GetSensorGroup(SensorBusinessLogic.SensorGroups Type)
        {
            // Looks a group up by its stored type key rather than its id. If several groups share
            // one key, the first row returned wins, and with no ORDER BY which row that is comes
            // down to the database.
            IDataReader reader = null;
            SensorGroup result = null;
            this._sSQL = string.Format("select st_id, st_name, st_unit, st_key from tbl_mast_sensortypes where st_key={0};", Type.GetHashCode());

            try
            {
                reader = this.ExecuteReader(this._sSQL);
                if (reader.Read())
                {
                    result = new SensorGroup();
                    result.SensorGroupID = new Nullable<int>(Convert.ToInt32(reader["st_id"].ToString()));
                    result.SensorGroupName = reader["st_name"].ToString();
                    result.SensorGroupUnit = reader["st_unit"].ToString();
                    result.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(reader["st_key"].ToString());
                }
                reader.Close();

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Gets a Sensor Group With Sensors Belonging to It
        /// </summary>
        /// <param name="GroupID">ID of the Sensor Group to Retrieve</param>
        /// <returns>Retreived Sensor Group</returns>
        public SensorGroup GetSensorGroupWithSensors(int GroupID)
        {
            // GetSensorGroup returns null for an unknown id, and setting Sensors on that null then
            // throws. This method therefore needs an existing GroupID.
            SensorGroup CurrentGroup = this.GetSensorGroup(GroupID);
            CurrentGroup.Sensors = this.GetAllSensorsInSensorGroup(GroupID, string.Empty);

            return CurrentGroup;
        }

        /// <summary>
        /// Gets All Sensor Groups
        /// </summary>
        /// <returns>List of Sensor Groups in the Database</returns>
        public List<SensorGroup> GetAllSensorGroups()
        {
            // Reads every group without sensors and without ordering. An empty table gives an
            // empty list, not null.
            IDataReader reader = null;
            List<SensorGroup> result = new List<SensorGroup>();
            this._sSQL = "select st_id, st_name, st_unit, st_key from tbl_mast_sensortypes;";

            try
            {
                reader = this.ExecuteReader(this._sSQL);
                while (reader.Read())
                {
                    SensorGroup CurrentGroup = new SensorGroup();
                    CurrentGroup.SensorGroupID = new Nullable<int>(Convert.ToInt32(reader["st_id"].ToString()));
                    CurrentGroup.SensorGroupName = reader["st_name"].ToString();
                    CurrentGroup.SensorGroupUnit = reader["st_unit"].ToString();
                    CurrentGroup.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(reader["st_key"].ToString());

                    result.Add(CurrentGroup);
                }
                reader.Close();

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Gets a List of Sensor Groups With Sensors
        /// </summary>
        /// <returns>List of Sensor Groups with Sensors</returns>
        public List<SensorGroup> GetAllSensorGroupsWithSensors()
        {
            // Runs one sensor query per group after the group list is loaded, each one with an
            // empty name filter, so every group gets all of its sensors.
            List<SensorGroup> result = this.GetAllSensorGroups();
            for (int i = 0; i < result.Count; i++)
            {
                result[i].Sensors = this.GetAllSensorsInSensorGroup(Convert.ToInt32(result[i].SensorGroupID), string.Empty);
            }

            return result;
        }

        /// <summary>
        /// Joins sensor and group in one query to return a flat view of one sensor, or null when
        /// the soft id is not found. Parameter columns are not selected, so the view carries no
        /// parameter values.
        /// </summary>
        public SensorView GetSensorView(string SoftID)
        {
            SensorView result = null;
            IDataReader reader = null;
            this._sSQL = "select t.st_id, t.st_name, t.st_unit, t.st_key, s.sen_id, s.sen_name, s.soft_id, s.hard_id from tbl_mast_sensortypes t,tbl_mast_sensors s where t.st_id=s.st_id and s.soft_id='{0}';";
            this._sSQL = string.Format(this._sSQL, EscapeSQL(SoftID));

            try
            {
                reader = this.ExecuteReader(this._sSQL);
                if (reader.Read())
                {
                    result = new SensorView();
                    result.SensorID = new Nullable<int>(Convert.ToInt32(reader["sen_id"].ToString()));
                    result.SensorName = reader["sen_name"].ToString();
                    result.SoftID = reader["soft_id"].ToString();
                    result.HardID = reader["hard_id"].ToString();
                    result.SensorGroupID = new Nullable<int>(Convert.ToInt32(reader["st_id"].ToString()));
                    result.SensorGroupName = reader["st_name"].ToString();
                    result.SensorGroupUnit = reader["st_unit"].ToString();
                    result.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(reader["st_key"].ToString());
                }
                reader.Close();

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Returns a List of Sensor View Objects of All Sensors
        /// </summary>
        /// <returns>List of Sensor View Objects</returns>
        public List<SensorView> GetAllSensorViews()
        {
            // Returns the joined view for every sensor that has a matching group row, in no
            // particular order.
            List<SensorView> result = new List<SensorView>();
            IDataReader reader = null;

            try
            {
                this._sSQL = "select t.st_id, t.st_name, t.st_unit, t.st_key, s.sen_id, s.sen_name, s.soft_id, s.hard_id from tbl_mast_sensortypes t,tbl_mast_sensors s where t.st_id=s.st_id;";

                reader = this.ExecuteReader(this._sSQL);
                while (reader.Read())
                {
                    SensorView CurrentView = new SensorView();
                    CurrentView.SensorID = new Nullable<int>(Convert.ToInt32(reader["sen_id"].ToString()));
                    CurrentView.SensorName = reader["sen_name"].ToString();
                    CurrentView.SoftID = reader["soft_id"].ToString();
                    CurrentView.HardID = reader["hard_id"].ToString();
                    CurrentView.SensorGroupID = new Nullable<int>(Convert.ToInt32(reader["st_id"].ToString()));
                    CurrentView.SensorGroupName = reader["st_name"].ToString();
                    CurrentView.SensorGroupUnit = reader["st_unit"].ToString();
                    CurrentView.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(reader["st_key"].ToString());

                    result.Add(CurrentView);
                }
                reader.Close();
                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Returns a List of Sensor View Objects of All Sensors
        /// </summary>
        /// <returns>List of Sensor View Objects</returns>
        public List<SensorView> GetAllSensorViews(Boolean IsExtended)
        {
            // Restricts the views to a fixed set of type keys and orders them by sensor name.
            // Extended covers three types. Non-extended covers seven basic, mass flow, RPM and
            // temperature types. A group whose key is in neither list, such as None, never appears
            // in either result.
            List<SensorView> result = new List<SensorView>();
            IDataReader reader = null;

            List<String> categoryItems = new List<String>();

            if (IsExtended)
            {
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Acoustic_Extended.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Ultrasound_Extended.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Accelerometer_Extended.GetHashCode().ToString());
            }
            else
            {
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Acoustic_Basic.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Ultrasound_Basic.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.MassFlow.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.RPM.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Tempreture.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Humidity_Temperature.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Accelerometer_Basic.GetHashCode().ToString());
            }

            try
            {
                // The keys are joined into an IN list, for example (k1,k2,k3) for the extended
                // case. The list is never empty, because both branches add at least three values.
                this._sSQL = string.Format("select t.st_id, t.st_name, t.st_unit, t.st_key, s.sen_id, s.sen_name, s.soft_id, s.hard_id from tbl_mast_sensortypes t,tbl_mast_sensors s where t.st_id=s.st_id and t.st_key in ({0}) order by s.sen_name;", string.Join(",", categoryItems.ToArray()));

                reader = this.ExecuteReader(this._sSQL);
                while (reader.Read())
                {
                    SensorView CurrentView = new SensorView();
                    CurrentView.SensorID = new Nullable<int>(Convert.ToInt32(reader["sen_id"].ToString()));
                    CurrentView.SensorName = reader["sen_name"].ToString();
                    CurrentView.SoftID = reader["soft_id"].ToString();
                    CurrentView.HardID = reader["hard_id"].ToString();
                    CurrentView.SensorGroupID = new Nullable<int>(Convert.ToInt32(reader["st_id"].ToString()));
                    CurrentView.SensorGroupName = reader["st_name"].ToString();
                    CurrentView.SensorGroupUnit = reader["st_unit"].ToString();
                    CurrentView.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(reader["st_key"].ToString());

                    result.Add(CurrentView);
                }
                reader.Close();
                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Returns a List of Sensor View Objects of All Sensors
        /// </summary>
        /// <returns>List of Sensor View Objects</returns>
        public List<SensorView> GetAllSensorViews(Boolean IsExtended, Boolean IsRaw)
        {
            // Runs the same keyed query as the single-flag overload and then filters the rows.
            // Non-extended results are all kept and IsRaw is ignored. Extended rows are kept only
            // when the dynamic flag matches IsRaw: IsDynamicRaw when IsRaw is true,
            // IsDynamicHeterodyned when it is false.
            List<SensorView> result = new List<SensorView>();
            IDataReader reader = null;

            List<String> categoryItems = new List<String>();

            if (IsExtended)
            {
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Acoustic_Extended.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Ultrasound_Extended.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Accelerometer_Extended.GetHashCode().ToString());
            }
            else
            {
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Acoustic_Basic.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Ultrasound_Basic.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.MassFlow.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.RPM.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Tempreture.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Humidity_Temperature.GetHashCode().ToString());
                categoryItems.Add(SensorBusinessLogic.SensorGroups.Accelerometer_Basic.GetHashCode().ToString());
            }

            try
            {
                this._sSQL = string.Format("select t.st_id, t.st_name, t.st_unit, t.st_key, s.sen_id, s.sen_name, s.soft_id, s.hard_id from tbl_mast_sensortypes t,tbl_mast_sensors s where t.st_id=s.st_id and t.st_key in ({0}) order by s.sen_name;", string.Join(",", categoryItems.ToArray()));

                reader = this.ExecuteReader(this._sSQL);
                while (reader.Read())
                {
                    SensorView CurrentView = new SensorView();
                    CurrentView.SensorID = new Nullable<int>(Convert.ToInt32(reader["sen_id"].ToString()));
                    CurrentView.SensorName = reader["sen_name"].ToString();
                    CurrentView.SoftID = reader["soft_id"].ToString();
                    CurrentView.HardID = reader["hard_id"].ToString();
                    CurrentView.SensorGroupID = new Nullable<int>(Convert.ToInt32(reader["st_id"].ToString()));
                    CurrentView.SensorGroupName = reader["st_name"].ToString();
                    CurrentView.SensorGroupUnit = reader["st_unit"].ToString();
                    CurrentView.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(reader["st_key"].ToString());

                    // The flags are read from a new Sensor whose only assigned field is SoftID, so
                    // the filter can depend only on what Sensor derives from the soft id.
                    Sensor CurrentSensor = new Sensor();
                    CurrentSensor.SoftID = CurrentView.SoftID;
                    if (!IsExtended || (IsExtended && IsRaw == true && CurrentSensor.IsDynamicRaw == true) || (IsExtended && IsRaw == false && CurrentSensor.IsDynamicHeterodyned==true))
                        result.Add(CurrentView);
                }
                reader.Close();
                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        #region TypeFunctions

        /// <summary>
        /// Retrieves Sensor Group Titpe
        /// </summary>
        /// <param name="SensorGroupID">Sensor Group ID</param>
        /// <returns>Sensor Group Type</returns>
        public SensorBusinessLogic.SensorGroups GetSensorGroupType(int SensorGroupID)
        {
            // Returns SensorGroups.None when no group has this id, so a caller cannot tell a
            // missing group from one stored with the None key.
            IDataReader reader = null;
            SensorBusinessLogic.SensorGroups result = SensorBusinessLogic.SensorGroups.None;

            this._sSQL = string.Format("select st_key from tbl_mast_sensortypes where st_id={0};", SensorGroupID);

            try
            {
                reader = this.ExecuteReader(this._sSQL);
                if (reader.Read())
                {
                    result = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(reader["st_key"].ToString());
                }
                reader.Close();

                return result;
            }
            catch (Exception eGetSensorGroupType)
            {
                throw eGetSensorGroupType;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Retrieves Sensor Group Titpe
        /// </summary>
        /// <param name="SoftID">Software ID of the Sensor</param>
        /// <returns>Sensor Group Type</returns>
        public SensorBusinessLogic.SensorGroups GetSensorGroupType(string SoftID)
        {
            // Finds a sensor's group type through the join on soft_id, and also falls back to None
            // when the soft id is unknown. Every sensor read method above calls it once per
            // sensor, and each call overwrites _sSQL.
            IDataReader reader = null;
            SensorBusinessLogic.SensorGroups result = SensorBusinessLogic.SensorGroups.None;

            this._sSQL = "select t.st_key from tbl_mast_sensortypes t,tbl_mast_sensors s where t.st_id=s.st_id and s.soft_id='{0}';";
            this._sSQL = string.Format(this._sSQL, EscapeSQL(SoftID));

            try
            {
                reader = this.ExecuteReader(this._sSQL, true);
                if (reader.Read())
                {
                    result = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(reader["st_key"].ToString());
                }
                reader.Close();

                return result;
            }
            catch (Exception eGetSensorGroupType)
            {
                throw eGetSensorGroupType;
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        #endregion

        #endregion

        #region SensorCounter

        /// <summary>
        /// Default target of SensorCounterDelegate. It ignores the count, so raising the counter
        /// does nothing until a caller installs its own delegate.
        /// </summary>
        private void IncreaseSensorCounter(int Counter)
        { }

        /// <summary>
        /// Every assignment, including an assignment of the same value, stores the value and then
        /// calls the delegate with it. The += in the private SaveSensors therefore fires one
        /// notification per sensor.
        /// </summary>
        public int SensorCounter
        {
            get { return _SenCnt; }
            set 
            { 
                _SenCnt = value;
                _SensorCounterDelegate(_SenCnt);
            }
        }

        /// <summary>
        /// Lets a caller watch the insert count by swapping in its own handler. The handler runs
        /// synchronously inside the statement-building loop, and a null value makes the next
        /// counter update throw.
        /// </summary>
        public SensorInsertConuterDelegate SensorCounterDelegate
        {
            get { return _SensorCounterDelegate; }
            set { _SensorCounterDelegate = value; }
        }

        #endregion
    }
}
