/*
 * Creates, upgrades and reads the PostgreSQL table tbl_mast_measurepara, which stores measurement
 * parameters as one row per parameter type, each with an option number and a comma-separated
 * value. Statements are built as strings and run through the inherited ExecuteSQL, ExecuteReader
 * and AttachAndExecuteSQL. CreateDatabaseObjects drops and recreates the table. VersionUpdate
 * picks one schema step by version and runs it only when that step built some SQL, and
 * InsertDefaultData supplies eight default rows. SaveMeasureParameter replaces every row from a
 * MeasurementParameter and GetMeasureParameter rebuilds one from the rows, so both sides must
 * agree on key and option numbers.
 */
using System;
using System.Data;
using RentaZo.Database;
using RentaZo.Base_Classes;

namespace RentaZo.MeasurementParameter
{
    /// <summary>
    /// Derives from DataAccess, whose ExecuteSQL, ExecuteReader and AttachAndExecuteSQL carry out
    /// every statement built here; this class opens no connection itself.
    /// </summary>
    public class MesParaDataAccess : DataAccess
    {
        #region Create Database Objects

        /// <summary>
        /// Holds whichever statement a public method built last; each public method overwrites it
        /// before use, so it carries nothing from one call to the next.
        /// </summary>
        string _sSQL = string.Empty;

        /// <summary>
        /// Builds the script without running it. The script first drops any existing table and
        /// sequence, then recreates both, so running it wipes every stored parameter. The sequence
        /// starts at 1 and feeds para_id through its DEFAULT, which is why no insert in this class
        /// supplies para_id.
        /// </summary>
        private string CreateMeasurePara()
        {
            string _sCreateSQL = "DROP TABLE IF EXISTS tbl_mast_measurepara;" + "DROP SEQUENCE IF EXISTS seq_measurepara;";
            // para_value is sized at 500 characters here, the same width the widening upgrade step
            // enforces on older tables.
            string _sAddedCreateSQL = "CREATE SEQUENCE seq_measurepara " +
                                        " INCREMENT 1 " +
                                        " MINVALUE 1 " +
                                        " MAXVALUE 9223372036854775807 " +
                                        " START 1 " +
                                        " CACHE 1;" +
                                        "ALTER TABLE seq_measurepara OWNER TO postgres;" +
                                        "CREATE TABLE tbl_mast_measurepara " +
                                        "(" +
                                        "para_id integer NOT NULL DEFAULT nextval('seq_measurepara'::regclass), " +
                                        "para_option smallint NOT NULL, " +
                                        " para_value character varying(500) NOT NULL, " +
                                        " para_key smallint NOT NULL," +
                    //Used to Identify the row which is selected by the user so that we can edit it.
                                        " uid uuid, active boolean DEFAULT true, " +
                                        " CONSTRAINT pk_measurepara PRIMARY KEY (para_id)" +
                                        ")WITH (OIDS=FALSE);" +
                                        "ALTER TABLE tbl_mast_measurepara OWNER TO postgres;";

            // The drop statements come first so that the script also runs on a database where the
            // table and sequence already exist.
            return _sCreateSQL + _sAddedCreateSQL;
        }

        #endregion

        #region Version Update



        /// <summary>
        /// Upgrade step: checks information_schema for a node_id column on the table in the session
        /// schema. Only when that column exists does it return SQL that drops the column, empties
        /// the table and reseeds the defaults. When the column is already gone it returns an empty
        /// string, which VersionUpdate treats as nothing to do, so running the step again builds no
        /// SQL.
        /// </summary>
        private string Make_MeasurePara_Global_2009May27()
        {
            IDataReader drMesPara = null;
            try
            {
                string _sAddedCreateSQL = string.Empty;
                // The schema name is quoted with EscapeSql before it goes into the literal, and
                // limiting the match to the session schema keeps a same-named table in another
                // schema from counting.
                drMesPara = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_measurepara' and table_schema='" + EscapeSql(DAShared.SessionSchema) + "' and column_name='node_id';");
                // Read returning true means the column still exists; the script built here is not
                // run in this method but handed back to VersionUpdate.
                if (drMesPara.Read())
                {
                    _sAddedCreateSQL = "ALTER TABLE tbl_mast_measurepara DROP COLUMN node_id;" +
                                        "delete from tbl_mast_measurepara;";
                    // InsertDefaultData starts with its own delete, so the script empties the
                    // table twice, which ends in the same state as emptying it once.
                    _sAddedCreateSQL += this.InsertDefaultData();
                }

                // The finally block closes the reader again, so it is also released when the query
                // or Read throws.
                drMesPara.Close();

                return _sAddedCreateSQL;
            }
            catch (Exception ex)
            {
                // Any failure is rewrapped as GARRALIAException carrying this class and method
                // name and only the original message.
                throw new GARRALIAException(ex.Message, "MesParaDataAccess", "Make_MeasurePara_Global_2009May27()");
            }
            finally
            {
                if (drMesPara != null)
                    drMesPara.Close();
            }
        }

        /// <summary>
        /// This Function builds the SQL that replaces the contents of the tbl_mast_measurepara Table with the Default Measurement Parameters.
        /// Called From VersionUpdate Functions and InsertDefaultParameters Function.
        /// </summary>
        /// <returns></returns>
        private string InsertDefaultData()
        {
            string _sAddedCreateSQL = string.Empty;

            // Deleting first makes the script replace whatever rows exist rather than add to them,
            // so afterwards the table holds exactly these eight rows.
            _sAddedCreateSQL += "delete from tbl_mast_measurepara;";

            // Each default row uses para_option 1 and a distinct para_key: keys 1 and 3 to 9 are
            // seeded and key 2 is not. para_id comes from the sequence default.
            _sAddedCreateSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue,MeasuredPeak,MeasuredRealPeak,CrestFactor,MeasurementDate,MeasurementTime,OperatorName',1);";
            _sAddedCreateSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'MeasurementDate,MeasurementTime,SampleRate,LengthInSeconds,OperatorName',3);";
            _sAddedCreateSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue,MeasuredRealPeak,CrestFactor,Speed,MeasurementDate,MeasurementTime,OperatorName',4);";
            _sAddedCreateSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue,DewPointValue,MeasuredRelativeHumidityValue,MeasurementDate,MeasurementTime,OperatorName',5);";
            _sAddedCreateSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'MeasurementDate,MeasurementTime,SampleRate,LengthInSeconds,OperatorName',6);";
            _sAddedCreateSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue,MeasurementDate,MeasurementTime,OperatorName',7);";
            _sAddedCreateSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue,MeasurementDate,MeasurementTime,OperatorName',8);";
            _sAddedCreateSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue,Emissivity,MeasurementDate,MeasurementTime,OperatorName',9);";

            // Only the script is returned; the caller decides whether it runs through ExecuteSQL
            // or AttachAndExecuteSQL.
            return _sAddedCreateSQL;
        }

        /// <summary>
        /// Upgrade step that widens para_value to 500 characters when it is narrower. Example: a
        /// varchar(255) column reports 255, and since 255 &lt; 500 the ALTER is returned; a column
        /// already at 500 gives an empty string, and VersionUpdate then does nothing.
        /// </summary>
        private string MesPara_NewColumns_And_Defaults2009June13()
        {
            IDataReader drColName = null;
            try
            {
                // This local _sSQL hides the field of the same name, so the field is left
                // untouched here.
                string _sSQL = string.Empty;
                // Stays 0 when the query returns no row, for example when the column is absent
                // from the session schema; 0 is below 500, so the ALTER is still built in that
                // case.
                int _iCharLen = 0;

                drColName = this.ExecuteReader("Select character_maximum_length from information_schema.columns where table_name='tbl_mast_measurepara' and table_schema='" + EscapeSql(DAShared.SessionSchema) + "' and column_name='para_value';");
                if (drColName.Read())
                {
                    // An unbounded varchar reports a NULL length, which ToString turns into an
                    // empty string, so Convert.ToInt32 throws and the error surfaces as
                    // GARRALIAException.
                    _iCharLen = Convert.ToInt32(drColName["character_maximum_length"].ToString());
                }
                drColName.Close();
                // Only a narrower length triggers the change; a column wider than 500 is left as
                // it is and never narrowed.
                if (_iCharLen < 500)
                {
                    // Only the declared type changes; PostgreSQL keeps existing values, since each
                    // fits within the wider limit.
                    _sSQL = "ALTER TABLE tbl_mast_measurepara ALTER para_value TYPE character varying(500);";                    
                }
                return _sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MesParaDataAccess", "MesPara_NewColumns_And_Defaults2009June13()");
            }
            finally
            {
                if (drColName != null)
                    drColName.Close();
            }
        }

        /// <summary>
        /// Runs at most one schema step for the given version and reports whether any SQL was
        /// executed. A version not listed in the switch leaves the script empty and returns false,
        /// and so does a listed step that finds nothing to change.
        /// </summary>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool _bUpdateDone = false;
                string _sAddedCreateSQL = string.Empty;

                switch (CurrentVersion)
                {
                    case BLShared.UASVersions.Make_MeasurePara_Global_2009May27:    //Remove Node_id From tbl_mast_measurepara As This is Global. Not Specific to Machine
                        _sAddedCreateSQL = this.Make_MeasurePara_Global_2009May27();
                        break;
                    case BLShared.UASVersions.MesPara_NewColumns_And_Defaults2009June13: //Widen para_value to 500 Characters
                        _sAddedCreateSQL = this.MesPara_NewColumns_And_Defaults2009June13();
                        break;
                    case BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                        // This step reseeds through InsertDefaultData unconditionally, so any
                        // parameters saved before it runs are replaced by the eight defaults.
                        _sAddedCreateSQL = this.InsertDefaultData();
                        break;
                }

                // An empty script means no step built SQL; in that case nothing is executed and
                // false is returned.
                if (_sAddedCreateSQL != string.Empty)
                {
                    // The whole script goes to AttachAndExecuteSQL in one call, and its statements
                    // run in the order they were joined.
                    this.AttachAndExecuteSQL(_sAddedCreateSQL);
                    _bUpdateDone = true;
                }
                return _bUpdateDone;

            }

            catch (Exception ex)
            {
                // Errors from the step builders arrive already wrapped and are wrapped a second
                // time here under this method's name.
                throw new GARRALIAException(ex.Message, "MesParaDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        #endregion

        #region Create Database Objects Call

        /// <summary>
        /// Recreates the table from scratch on every call, so any stored parameters are lost;
        /// InsertDefaultParameters must follow if default rows are wanted.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                // The script is kept in the shared field and run with ExecuteSQL, not with
                // AttachAndExecuteSQL as in VersionUpdate.
                this._sSQL = this.CreateMeasurePara();

                this.ExecuteSQL(this._sSQL);

                return true;
            }

            catch (Exception ex)
            {
                // Failures propagate as the same exception object rather than as
                // GARRALIAException, unlike the other methods here.
                throw ex;
            }
        }

        /// <summary>
        /// Inserts Default Parameters in DataBase
        /// </summary>
        /// <returns>True if Parameters inserted successfully</returns>
        public bool InsertDefaultParameters()
        {
            try
            {
                // Replaces every existing row with the eight defaults, because the script starts
                // with a delete; true is returned only after the script has run without throwing.
                this._sSQL = this.InsertDefaultData();
                this.ExecuteSQL(this._sSQL);
                return true;
            }

            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MesParaDataAccess", "InsertDefaultData()");
            }
        }

        #endregion

        #region Business Class DataAccess

        /// <summary>
        /// Doubles each single quote so a value can sit inside a SQL string literal, e.g. it's
        /// becomes it''s; null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Save Measurement Parameters in DataBase.
        /// </summary>
        /// <returns>True if Parameters saved successfully.</returns>
        public bool SaveMeasureParameter(MeasurementParameter CurrentParameter)
        {
            this._sSQL = string.Empty;

            // Every save starts by deleting all rows, so afterwards the table holds only what this
            // call writes.
            this._sSQL = "delete from tbl_mast_measurepara;";

            //When all the Data is 0 (Default / All) only the stored Parameters are removed

            if (((CurrentParameter.MeasureLimitType == MesParaBusinessLogic.MeasurementLimits.All) &&
                    (CurrentParameter.StaticUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All) &&
                    (CurrentParameter.DynamicUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All) &&
                    (CurrentParameter.StaticVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.All) &&
                    (CurrentParameter.DynamicVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.All) &&
                    (CurrentParameter.StaticHumidityColumnLimitType == MesParaBusinessLogic.ColumnLimits.All) &&
                    (CurrentParameter.RPMColumnLimitType == MesParaBusinessLogic.ColumnLimits.All) &&
                    (CurrentParameter.MFLColumnLimitType == MesParaBusinessLogic.ColumnLimits.All) &&
                    (CurrentParameter.TemperatureColumnLimitType == MesParaBusinessLogic.ColumnLimits.All) &&
                    (CurrentParameter.SensorLimitType == MesParaBusinessLogic.SensorLimits.All)))
            {
                // In this case only the delete runs and the table is left empty;
                // GetMeasureParameter then finds no rows and returns a MeasurementParameter with
                // whatever defaults its constructor sets.
                this.ExecuteSQL(this._sSQL);
                return true;
            }


            // Otherwise ten inserts follow, one per parameter type, and they are sent together
            // with the delete as one batch. MeasureLimit is always written with its own type and
            // text, even when that type is All, and a null MeasureLimit is formatted as an empty
            // literal. para_option takes the enum's GetHashCode, which GetMeasureParameter casts
            // back to the enum, so the two round-trip while that hash equals the numeric value, as
            // it does for an int-based enum.
            this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", CurrentParameter.MeasureLimitType.GetHashCode(), EscapeSql(CurrentParameter.MeasureLimit), Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.MeasureLimit));

            // For each column list, All writes option All with an empty value, and any other type
            // is stored as option Selected with the items joined by commas, e.g. Speed and
            // OperatorName become 'Speed,OperatorName'. Items must not contain commas, because
            // GetMeasureParameter splits on them.
            if (CurrentParameter.StaticUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.All.GetHashCode(), "", Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.StaticUSColumnLimit));
            else
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.Selected.GetHashCode(), EscapeSql(string.Join(",", CurrentParameter.StaticUSColumnLimit.ToArray())), Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.StaticUSColumnLimit));

            if (CurrentParameter.DynamicUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.All.GetHashCode(), "", Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.DynamicUSColumnLimit));
            else
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.Selected.GetHashCode(), EscapeSql(string.Join(",", CurrentParameter.DynamicUSColumnLimit.ToArray())), Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.DynamicUSColumnLimit));

            if (CurrentParameter.StaticVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.All.GetHashCode(), "", Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.StaticVibrationColumnLimit));
            else
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.Selected.GetHashCode(), EscapeSql(string.Join(",", CurrentParameter.StaticVibrationColumnLimit.ToArray())), Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.StaticVibrationColumnLimit));

            if (CurrentParameter.DynamicVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.All.GetHashCode(), "", Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.DynamicVibrationColumnLimit));
            else
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.Selected.GetHashCode(), EscapeSql(string.Join(",", CurrentParameter.DynamicVibrationColumnLimit.ToArray())), Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.DynamicVibrationColumnLimit));

            if (CurrentParameter.StaticHumidityColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.All.GetHashCode(), "", Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.StaticHumidityColumnLimit));
            else
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.Selected.GetHashCode(), EscapeSql(string.Join(",", CurrentParameter.StaticHumidityColumnLimit.ToArray())), Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.StaticHumidityColumnLimit));

            if (CurrentParameter.RPMColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.All.GetHashCode(), "", Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.RPMColumnLimit));
            else
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.Selected.GetHashCode(), EscapeSql(string.Join(",", CurrentParameter.RPMColumnLimit.ToArray())), Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.RPMColumnLimit));

            if (CurrentParameter.MFLColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.All.GetHashCode(), "", Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.MFLColumnLimit));
            else
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.Selected.GetHashCode(), EscapeSql(string.Join(",", CurrentParameter.MFLColumnLimit.ToArray())), Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.MFLColumnLimit));

            if (CurrentParameter.TemperatureColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.All.GetHashCode(), "", Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.TemperatureColumnLimit));
            else
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.ColumnLimits.Selected.GetHashCode(), EscapeSql(string.Join(",", CurrentParameter.TemperatureColumnLimit.ToArray())), Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.TemperatureColumnLimit));

            // The sensor list follows the same pattern but takes its option numbers from the
            // SensorLimits enum.
            if (CurrentParameter.SensorLimitType == MesParaBusinessLogic.SensorLimits.All)
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.SensorLimits.All.GetHashCode(), "", Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.SensorLimit));
            else
                this._sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});", MesParaBusinessLogic.SensorLimits.Selected.GetHashCode(), EscapeSql(string.Join(",", CurrentParameter.SensorLimit.ToArray())), Convert.ToInt32(MesParaBusinessLogic.ParameterTypes.SensorLimit));
                        

            // The batch runs only after every insert has been appended, and any exception from it
            // is rethrown without wrapping.
            try
            {
                this.ExecuteSQL(this._sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
         }


        /// <summary>
        /// Gets the Measurement Parameters from DataBase.
        /// </summary>
        /// <returns>Returns MeasurementParameter.</returns>
        public MeasurementParameter GetMeasureParameter()
        {
            IDataReader drMesPara = null;
            // Starts from a fresh MeasurementParameter, so a parameter type with no row keeps the
            // default its constructor gives it, and an empty table returns the object as
            // constructed.
            MeasurementParameter _parameter = new MeasurementParameter();

            _sSQL = "Select para_id, para_option, para_value, para_key from tbl_mast_measurepara;";

                        
            try
            {
                string _parametervalue = string.Empty;
                drMesPara = this.ExecuteReader(_sSQL);

                // Each row fills one parameter type; the order of rows matters only when a key
                // repeats.
                while (drMesPara.Read())
                {
                    MesParaBusinessLogic.ParameterTypes _para;

                    // para_key is cast to ParameterTypes to pick the target property; the switch
                    // has no default, so rows whose key matches no case are ignored.
                    _para = (MesParaBusinessLogic.ParameterTypes)Convert.ToInt32(drMesPara["para_key"].ToString());

                    switch (_para)
                    {
                        case MesParaBusinessLogic.ParameterTypes.MeasureLimit:
                            // MeasureLimit keeps its value as one string, unlike the list types
                            // below.
                            _parameter.MeasureLimitType = (MesParaBusinessLogic.MeasurementLimits)Convert.ToInt32(drMesPara["para_option"].ToString());
                            _parameter.MeasureLimit = drMesPara["para_value"].ToString();
                            break;
                        case MesParaBusinessLogic.ParameterTypes.StaticUSColumnLimit:
                            _parameter.StaticUSColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(drMesPara["para_option"].ToString());
                            _parametervalue = drMesPara["para_value"].ToString();
                            // The empty check matters: splitting an empty string yields one empty
                            // item, which would turn a stored All row into a one-element list.
                            if (_parametervalue != string.Empty)
                            {
                                // Items are added to the existing list rather than replacing it,
                                // so two rows with the same key give a combined list together with
                                // the later row's option.
                                string[] _values = _parametervalue.Split(',');

                                for (int i = 0; i < _values.Length; i++)
                                {
                                    _parameter.StaticUSColumnLimit.Add(_values[i]);
                                }
                            }
                            break;
                        case MesParaBusinessLogic.ParameterTypes.StaticVibrationColumnLimit:
                            _parameter.StaticVibrationColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(drMesPara["para_option"].ToString());
                            _parametervalue = drMesPara["para_value"].ToString();
                            if (_parametervalue != string.Empty)
                            {
                                string[] _values = _parametervalue.Split(',');

                                for (int i = 0; i < _values.Length; i++)
                                {
                                    _parameter.StaticVibrationColumnLimit.Add(_values[i]);
                                }
                            }
                            break;
                        case MesParaBusinessLogic.ParameterTypes.StaticHumidityColumnLimit:
                            _parameter.StaticHumidityColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(drMesPara["para_option"].ToString());
                            _parametervalue = drMesPara["para_value"].ToString();
                            if (_parametervalue != string.Empty)
                            {
                                string[] _values = _parametervalue.Split(',');

                                for (int i = 0; i < _values.Length; i++)
                                {
                                    _parameter.StaticHumidityColumnLimit.Add(_values[i]);
                                }
                            }
                            break;
                        case MesParaBusinessLogic.ParameterTypes.RPMColumnLimit:
                            _parameter.RPMColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(drMesPara["para_option"].ToString());
                            _parametervalue = drMesPara["para_value"].ToString();
                            if (_parametervalue != string.Empty)
                            {
                                string[] _values = _parametervalue.Split(',');

                                for (int i = 0; i < _values.Length; i++)
                                {
                                    _parameter.RPMColumnLimit.Add(_values[i]);
                                }
                            }
                            break;
                        case MesParaBusinessLogic.ParameterTypes.MFLColumnLimit:
                            _parameter.MFLColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(drMesPara["para_option"].ToString());
                            _parametervalue = drMesPara["para_value"].ToString();
                            if (_parametervalue != string.Empty)
                            {
                                string[] _values = _parametervalue.Split(',');

                                for (int i = 0; i < _values.Length; i++)
                                {
                                    _parameter.MFLColumnLimit.Add(_values[i]);
                                }
                            }
                            break;
                        case MesParaBusinessLogic.ParameterTypes.TemperatureColumnLimit:
                            _parameter.TemperatureColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(drMesPara["para_option"].ToString());
                            _parametervalue = drMesPara["para_value"].ToString();
                            if (_parametervalue != string.Empty)
                            {
                                string[] _values = _parametervalue.Split(',');

                                for (int i = 0; i < _values.Length; i++)
                                {
                                    _parameter.TemperatureColumnLimit.Add(_values[i]);
                                }
                            }
                            break;
                        case MesParaBusinessLogic.ParameterTypes.DynamicUSColumnLimit:
                            _parameter.DynamicUSColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(drMesPara["para_option"].ToString());
                            _parametervalue = drMesPara["para_value"].ToString();
                            if (_parametervalue != string.Empty)
                            {
                                string[] _values = _parametervalue.Split(',');

                                for (int i = 0; i < _values.Length; i++)
                                {
                                    _parameter.DynamicUSColumnLimit.Add(_values[i]);
                                }
                            }
                            break;
                        case MesParaBusinessLogic.ParameterTypes.DynamicVibrationColumnLimit:
                            _parameter.DynamicVibrationColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(drMesPara["para_option"].ToString());
                            _parametervalue = drMesPara["para_value"].ToString();
                            if (_parametervalue != string.Empty)
                            {
                                string[] _values = _parametervalue.Split(',');

                                for (int i = 0; i < _values.Length; i++)
                                {
                                    _parameter.DynamicVibrationColumnLimit.Add(_values[i]);
                                }
                            }
                            break;
                        case MesParaBusinessLogic.ParameterTypes.SensorLimit:
                            _parameter.SensorLimitType = (MesParaBusinessLogic.SensorLimits)Convert.ToInt32(drMesPara["para_option"].ToString());
                            // The sensor value goes into its own local but follows the same
                            // split-and-add rule as the column lists.
                            string _sensorparameter = drMesPara["para_value"].ToString();
                            if (_sensorparameter != string.Empty)
                            {
                                string[] _values = _sensorparameter.Split(',');

                                for (int i = 0; i < _values.Length; i++)
                                {
                                    _parameter.SensorLimit.Add(_values[i]);
                                }
                            }
                            break;
                    }
                 }
                // The reader is closed here on success and again in finally, which also releases
                // it when reading or converting throws.
                drMesPara.Close();
                return _parameter;
            }
            catch (Exception ex)
            {
                // Errors are rethrown without wrapping, unlike the version-update methods.
                throw ex;
            }
            finally
            {
                if (drMesPara != null)
                    drMesPara.Close();
            }
        }


        #endregion
    }
}
