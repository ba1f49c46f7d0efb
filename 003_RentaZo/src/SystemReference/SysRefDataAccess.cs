/*
 * Builds SQL text for a PostgreSQL database and runs it for system reference data. It covers
 * creating three lookup tables, dropping, recreating and renaming schemas, and saving and reading
 * alarm colors, FFT point settings and window types. Statements are built in the shared _sSQL
 * field and passed to ExecuteSQL or ExecuteReader, which are inherited from DataAccess. Text
 * values are embedded directly in the SQL after EscapeLiteral or EscapeIdentifier doubles their
 * quote characters. A schema rename runs in a fixed order: CleanForSchemaMove may first drop the
 * target schema, then ReNameSchema checks both names and issues ALTER SCHEMA.
 */
using System;
using System.Collections.Generic;
using RentaZo.Database;
using System.Data;
using RentaZo.Node;
using RentaZo.SystemConfig;

namespace RentaZo.SystemReference
{
    /// <summary>
    /// class used for accessing database operations for system reference module
    /// </summary>
    public class SysRefDataAccess : DataAccess
    {
        /// <summary>
        /// Holds the statement currently being built. Each method overwrites it before executing,
        /// so a nested call such as CleanDatabaseSchema inside CleanForSchemaMove replaces whatever
        /// the caller had stored; ReNameSchema rebuilds it after that call for this reason.
        /// </summary>
        private string _sSQL = string.Empty;

        /// <summary>
        /// Escapes a value for use inside a quoted SQL string literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeLiteral(string value)
        {
            // Doubles every single quote so the value cannot end the surrounding '...' literal,
            // e.g. O'Neil becomes O''Neil. Null passes through as null, which concatenates as
            // empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL identifier
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeIdentifier(string value)
        {
            // Doubles every double quote so the value stays inside the surrounding "..."
            // identifier, e.g. a"b becomes a""b and is written as "a""b".
            return value == null ? null : value.Replace("\"", "\"\"");
        }

        #region "Creation of database objects"

        /// <summary>
        /// Create script to create database objects for fft point table
        /// </summary>
        /// <returns></returns>
        private string CreateFFTPoints()
        {
            // Dropping first makes the script rerunnable, but any existing rows are lost.
            string _drop = "DROP TABLE IF EXISTS tbl_mast_fftpoints;";
            // fft_id is the primary key. The uid and active columns are not filled by
            // SaveFFTPoints, so active takes its default of true.
            string _create = "CREATE TABLE tbl_mast_fftpoints (fft_id integer NOT NULL, " +
                              "fft_points integer NOT NULL, " +
                              "fft_lines integer NOT NULL, " +
                              "uid uuid, active boolean DEFAULT true, " +
                              "CONSTRAINT pk_fftpoints PRIMARY KEY (fft_id)) " +
                              "WITH (OIDS=FALSE);" +
                              "ALTER TABLE tbl_mast_fftpoints OWNER TO postgres;";
            // Returns drop and create as one string so the caller can batch it with the other
            // scripts.
            return _drop + _create;
        }

        /// <summary>
        /// Create script to create database objects for window table
        /// </summary>
        /// <returns></returns>
        private string CreateWindowType()
        {
            // Dropping first lets this script run again on a database that already has the table.
            string _drop = "DROP TABLE IF EXISTS tbl_mast_funwindows;";
            // win_id is the key and win_code must also be unique, so SaveWindowTypes fails on a
            // repeated code or ID.
            string _create = "CREATE TABLE tbl_mast_funwindows (win_id integer NOT NULL, " +
                              "win_code character varying(20) NOT NULL, " +
                              "win_name character varying(50) NOT NULL, " +
                              "uid uuid, active boolean DEFAULT true, " +
                              "CONSTRAINT pk_funwindows PRIMARY KEY (win_id), " +
                              "CONSTRAINT uq_funwindows UNIQUE (win_code))" +
                              "WITH (OIDS=FALSE);" +
                              "ALTER TABLE tbl_mast_funwindows OWNER TO postgres;";
            return _drop + _create;
        }

        /// <summary>
        /// Create script to create database objects for alarm color table
        /// </summary>
        /// <returns></returns>
        private string CreateAlarmColors()
        {
            // Dropping first lets this script run again on a database that already has the table.
            string _drop = "DROP TABLE IF EXISTS tbl_mast_alarmcolors;";
            // PostgreSQL accepts the table constraint placed between column definitions. The
            // unique al_color means a repeated color name makes SaveAlarmColors fail.
            string _create = "CREATE TABLE tbl_mast_alarmcolors (" +
                              "al_id integer NOT NULL," +
                              "al_color character varying(10) NOT NULL," +
                              "CONSTRAINT pk_alarmcolors PRIMARY KEY (al_id), " +
                              "uid uuid, active boolean DEFAULT true, " +
                              "CONSTRAINT uq_colorname UNIQUE (al_color))" +
                              "WITH (OIDS=FALSE);" +
                              "ALTER TABLE tbl_mast_alarmcolors OWNER TO postgres;";
            return _drop + _create;
        }

        /// <summary>
        /// Program to create database objects
        /// </summary>
        /// <returns></returns>
        public bool CreateDatabaseObjects()
        {
            // The three scripts have no foreign keys between them, so their order in the batch
            // does not matter. Running them as a single ExecuteSQL call sends one combined
            // statement string.
            try
            {
                // All three tables are dropped and recreated, so previously saved lookup values
                // must be saved again afterwards.
                _sSQL = CreateFFTPoints() + CreateWindowType() + CreateAlarmColors();
                ExecuteSQL(_sSQL);
                // Returns true only when ExecuteSQL does not throw; a failure surfaces as an
                // exception, not as false.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region "Drop and create schema"

        /// <summary>
        /// Create database schema. Drops the session schema if it exists and creates it again
        /// </summary>
        /// <returns></returns>
        public bool CreateDatabaseSchema()
        {
            try
            {
                // CleanDatabaseSchema either returns true or throws, so the session schema is set
                // whenever this line completes.
                if (this.CleanDatabaseSchema(DAShared.SessionSchema, true))
                {
                    // Points the session at the freshly created, empty schema named by
                    // DAShared.SessionSchema.
                    SysConfigDataAccess objSysConfigDataAccess = new SysConfigDataAccess();
                    objSysConfigDataAccess.SetSessionSchema(DAShared.SessionSchema);
                }
                // Always true on completion; errors propagate as exceptions.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Drops the named schema with CASCADE, which removes every object inside it. When
        /// CreateNew is true, it recreates the schema owned by postgres. Both steps go in one
        /// batch, so a recreated schema is always empty.
        /// </summary>
        public bool CleanDatabaseSchema(string SchemaName, bool CreateNew)
        {
            //Drop existing schema
            _sSQL = "DROP SCHEMA IF EXISTS \"" + EscapeIdentifier(SchemaName) + "\" CASCADE;";
            //CreateNew new schema
            if (CreateNew)
            {
                // The schema name is escaped as an identifier each time it appears, because a
                // quote in the name would otherwise end the identifier early.
                _sSQL = _sSQL + "CREATE SCHEMA \"" + EscapeIdentifier(SchemaName) + "\" AUTHORIZATION postgres;" +
                                "GRANT ALL ON SCHEMA \"" + EscapeIdentifier(SchemaName) + "\" TO postgres;";
                // Only the public schema also gets access for the PUBLIC role and its standard
                // comment restored, matching the usual default state of that schema.
                if (SchemaName == "public")
                {
                    _sSQL += "GRANT ALL ON SCHEMA public TO public;" +
                                "COMMENT ON SCHEMA public IS 'standard public schema';";
                }
            }
            try
            {
                //Purpose : To drop and CreateNew a schema if require.
                ExecuteSQL(_sSQL);
                // Returns true or throws; callers such as CreateDatabaseSchema rely on this.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reports whether a schema with exactly this name appears in information_schema.schemata.
        /// An empty name returns false without querying.
        /// </summary>
        public bool IsSchemaNameExists(string schemaname)
        {
            IDataReader _dr = null;
            try
            {
                bool OldNameExists = false;
                if (schemaname != string.Empty)
                {
                    // The name is compared as a string literal, so it is escaped with
                    // EscapeLiteral, not EscapeIdentifier.
                    _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(schemaname) + "';";
                    _dr = this.ExecuteReader(_sSQL);
                    // One returned row is enough to prove that the schema exists.
                    if (_dr.Read())
                    {
                        OldNameExists = true;
                    }
                    _dr.Close();
                }
                return OldNameExists;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally block closes the reader even when ExecuteReader or Read throws; in
                // the normal path the reader was already closed above.
                if (_dr != null)
                {
                    _dr.Close();
                }
            }
        }

        /// <summary>
        /// In SQL, changing the named schema changes the ability to access all the tables in the schema. 
        /// This is important when a query is stored as a view or a named query.
        /// Default access may be lost if named schema is changed.
        /// You will not be able to connect if the schema name in odbc manager doesn't match the withe schema in the database.
        /// </summary>
        /// <param name="OldName"></param>
        /// <param name="NewName"></param>
        /// <returns></returns>
        public bool EditSchema(string OldName, string NewName)
        {
            // Renames OldName to NewName only when NewName is not already a schema. Unlike
            // ReNameSchema, it does not clean up the target and does not pre-check that OldName
            // exists.
            IDataReader _dr = null;
            try
            {
                bool ValidName = false;
                bool NewNameExists = false;
                // Either name being empty skips all work and returns false.
                if (OldName != string.Empty && NewName != string.Empty)
                {
                    _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(NewName) + "';";
                    _dr = this.ExecuteReader(_sSQL);
                    // An existing target aborts the rename and logs the reason; the method then
                    // returns false.
                    if (_dr.Read())
                    {
                        NewNameExists = true;
                        Log.Instance.LogMsg("Error with rename schema. NewName - " + NewName + " already exists with database.", Log.Level.Error);
                    }
                    // The reader is closed before ExecuteSQL runs, so the connection is not still
                    // busy reading when the ALTER is sent.
                    _dr.Close();
                    if (!NewNameExists)
                    {
                        // If OldName does not exist, PostgreSQL rejects this statement and the
                        // catch logs both names and rethrows.
                        _sSQL = "ALTER SCHEMA \"" + EscapeIdentifier(OldName) + "\" RENAME TO \"" + EscapeIdentifier(NewName) + "\";";
                        this.ExecuteSQL(_sSQL);
                        ValidName = true;
                    }
                }
                return ValidName;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error occured while trying to rename the schema name." + "Old Name - " + OldName + ", New Name - " + NewName + "\n" + ex.Message, Log.Level.Error);
                throw ex;
            }
            finally
            {
                if (_dr != null)
                {
                    _dr.Close();
                }
            }
        }

        /// <summary>
        /// This method renames the Schema 
        /// (drops the default schema and renames it with the given new name)
        /// </summary>
        /// <param name="OldName"></param>
        /// <param name="NewName"></param>
        public bool ReNameSchema(string OldName, string NewName)
        {
            // Returns true only when OldName exists and NewName does not once CleanForSchemaMove
            // has run. Empty names are logged and return false.
            IDataReader _dr = null;
            try
            {
                bool Success = false;
                bool NewExists = false;
                bool OldExists = false;
                if (OldName != string.Empty && NewName != string.Empty)
                {
                    // This must run before the existence checks, since it may drop NewName. For
                    // example, an empty NewName schema with no configuration objects is dropped
                    // here, so the check below finds no NewName and the rename can go ahead.
                    this.CleanForSchemaMove(OldName, NewName);
                    _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(NewName) + "';";
                    _dr = this.ExecuteReader(_sSQL);
                    // NewName still existing here means CleanForSchemaMove kept it, e.g. because
                    // it holds databases, so the rename is refused.
                    if (_dr.Read())
                    {
                        NewExists = true;
                        Log.Instance.LogMsg("Error with rename schema. NewName - " + NewName + " already exists with database.", Log.Level.Error);
                    }
                    else
                    {
                        NewExists = false;
                    }
                    _dr.Close();
                    // The old schema is checked separately so each missing or conflicting name
                    // gets its own log entry before the combined decision.
                    _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(OldName) + "';";
                    _dr = this.ExecuteReader(_sSQL);
                    if (_dr.Read())
                    {
                        OldExists = true;
                    }
                    else
                    {
                        OldExists = false;
                        Log.Instance.LogMsg("Error with rename schema. OldName - " + OldName + " not exists with database.", Log.Level.Error);
                    }
                    _dr.Close();
                    if (OldExists && !NewExists)
                    {
                        // The rename and the reset of the schema comment to an empty string run as
                        // one batch.
                        _sSQL = "ALTER SCHEMA \"" + EscapeIdentifier(OldName) + "\" RENAME TO \"" + EscapeIdentifier(NewName) + "\"; COMMENT ON SCHEMA \"" + EscapeIdentifier(NewName) + "\" IS '';";
                        this.ExecuteSQL(_sSQL);
                        Success = true;
                    }
                    else
                    {
                        Success = false;
                    }
                }
                else
                {
                    Log.Instance.LogMsg("One or both the given schema names are empty. Old Name - " + OldName + ", New Name - " + NewName, Log.Level.Error);
                }
                return Success;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error occured while trying to rename the schema name." + "Old Name - " + OldName + ", New Name - " + NewName + "\n" + ex.Message, Log.Level.Error);
                throw ex;
            }
            finally
            {
                if (_dr != null)
                {
                    _dr.Close();
                }
            }
        }

        /// <summary>
        /// Decides whether an existing NewName schema may be dropped before a rename. It keeps
        /// NewName if NewName holds databases, or if NewName is configured while OldName holds
        /// none. Otherwise it drops NewName, which is a no-op drop when NewName does not exist.
        /// </summary>
        private void CleanForSchemaMove(string OldName, string NewName)
        {
            IDataReader _dr = null;
            try
            {
                bool NewExists = false;
                bool NewIsConfigured = false;
                bool NewContainsData = false;
                bool OldExists = false;
                bool OldContainsData = false;
                // Deletion is the default; only the two keep cases below clear this flag.
                bool QualifiedForDeletion = true;
                SysConfigDataAccess objSysConfigDataAccess = new SysConfigDataAccess();
                // Saves the current session schema so it can be restored after the probes, which
                // switch to other schemas.
                string sessionschema = DAShared.SessionSchema;
                _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(NewName) + "';";
                _dr = this.ExecuteReader(_sSQL);
                if (_dr.Read())
                {
                    NewExists = true;
                }
                _dr.Close();
                if (NewExists)
                {
                    // Switches the session schema to NewName before the configuration and node
                    // checks, and switches back afterwards.
                    objSysConfigDataAccess.SetSessionSchema(NewName);
                    #region "Check if new schema exists and have data"

                    if (objSysConfigDataAccess.IsConfigurationObjectExists(NewName))
                    {
                        NewIsConfigured = true;
                        Log.Instance.LogMsg("Schema " + NewName + " is a valid schema with database objects.", Log.Level.Verbose);
                        NodeDataAccess objNodeDataAccess = new NodeDataAccess();
                        // Any database node returned counts as data, e.g. a count of 1 marks
                        // NewName as holding data.
                        List<DatabaseNode> Databases = objNodeDataAccess.GetDatabases(false);
                        if (Databases.Count > 0)
                        {
                            Log.Instance.LogMsg("Schema " + NewName + " has data.", Log.Level.Verbose);
                            NewContainsData = true;
                        }
                    }
                    #endregion

                    objSysConfigDataAccess.SetSessionSchema(sessionschema);
                }
                // The old schema is probed only when NewName is configured but empty, the one case
                // where the old schema's contents decide the result.
                if (!NewContainsData)
                {
                    if (NewIsConfigured)
                    {
                        _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(OldName) + "';";
                        _dr = this.ExecuteReader(_sSQL);
                        if (_dr.Read())
                        {
                            OldExists = true;
                        }
                        _dr.Close();
                        if (OldExists)
                        {
                            // Switches the session schema to OldName for the same checks, then
                            // restores the saved schema.
                            objSysConfigDataAccess.SetSessionSchema(OldName);
                            #region "Check if old schema exists and have data"

                            if (objSysConfigDataAccess.IsConfigurationObjectExists(OldName))
                            {
                                Log.Instance.LogMsg("Schema " + NewName + " is a valid schema with database objects.", Log.Level.Verbose);
                                NodeDataAccess objNodeDataAccess = new NodeDataAccess();
                                List<DatabaseNode> Databases = objNodeDataAccess.GetDatabases(false);
                                if (Databases.Count > 0)
                                {
                                    Log.Instance.LogMsg("Schema " + NewName + " has data.", Log.Level.Verbose);
                                    OldContainsData = true;
                                }
                            }
                            #endregion

                            objSysConfigDataAccess.SetSessionSchema(sessionschema);
                        }
                    }
                }
                // Worked cases: new has data -> keep; new configured and empty, old has no data ->
                // keep; new configured and empty, old has data -> drop; new missing or
                // unconfigured -> drop.
                if (NewContainsData)
                {
                    QualifiedForDeletion = false;
                }
                else if (NewIsConfigured && !OldContainsData)
                {
                    QualifiedForDeletion = false;
                }
                if (QualifiedForDeletion)
                {
                    Log.Instance.LogMsg("Schema " + NewName + " dropped.", Log.Level.Verbose);
                    // Drops without recreating, so NewName no longer exists when ReNameSchema
                    // checks it.
                    this.CleanDatabaseSchema(NewName, false);
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error occured while trying to clean schema for move. New Name - " + NewName + "\n" + ex.Message, Log.Level.Error);
                throw ex;
            }
            finally
            {
                if (_dr != null)
                {
                    _dr.Close();
                }
            }
        }

        #endregion

        #region "Save lookup values"

        /// <summary>
        /// Builds one insert per color and runs them as a single batch. The al_id is the list
        /// index, e.g. ["Red","Green"] gives rows (0,'Red') and (1,'Green'). A repeated color or an
        /// already-used index violates a constraint.
        /// </summary>
        public bool SaveAlarmColors(List<string> AlarmColors)
        {
            _sSQL = string.Empty;
            for (int i = 0; i < AlarmColors.Count; i++)
            {
                // Each color is embedded as a quoted literal, so its quotes are doubled first.
                _sSQL += string.Format("insert into tbl_mast_alarmcolors (al_id, al_color) values ({0},'{1}');", i, EscapeLiteral(AlarmColors[i]));
            }
            try
            {
                //Purpose : To Save Alarm Color
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Save fft points
        /// </summary>
        /// <param name="FFTPoints"></param>
        /// <returns></returns>
        public bool SaveFFTPoints(List<FFTPoint> FFTPoints)
        {
            _sSQL = string.Empty;
            // IDs, point counts and line counts come straight from each item; the numbers are
            // inserted without quotes.
            for (int i = 0; i < FFTPoints.Count; i++)
            {
                _sSQL += string.Format("insert into tbl_mast_fftpoints (fft_id, fft_points, fft_lines) values ({0},{1},{2});", FFTPoints[i].PointID, FFTPoints[i].PointNumber, FFTPoints[i].PointLines);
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
        /// Saves each window type with its own ID, code and name in one batch. A repeated ID or
        /// code breaks the primary key or the unique constraint.
        /// </summary>
        public bool SaveWindowTypes(List<WindowType> WindowTypes)
        {
            _sSQL = string.Empty;
            for (int i = 0; i < WindowTypes.Count; i++)
            {
                // Code and name are quoted literals and are escaped. The ID is a number and is
                // written as it is.
                _sSQL += string.Format("insert into tbl_mast_funwindows (win_id, win_code, win_name) values ({0},'{1}','{2}');", WindowTypes[i].WindowTypeID, EscapeLiteral(WindowTypes[i].WindowTypeCode), EscapeLiteral(WindowTypes[i].WindowTypeName));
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

        #region "Get Lookup Values"

        /// <summary>
        /// Get the window type list
        /// </summary>
        /// <returns></returns>
        public List<WindowType> GetWindowTypes()
        {
            // Reads every window type row into a new list; an empty table gives an empty list, not
            // null.
            IDataReader _dr = null;
            List<WindowType> objPointFormatList = new List<WindowType>();
            _sSQL = "select win_id, win_code, win_name from tbl_mast_funwindows;";
            try
            {
                _dr = this.ExecuteReader(_sSQL);
                while (_dr.Read())
                {
                    WindowType objPointFormat = new WindowType();
                    // The ID goes through ToString and Convert.ToInt32, so the column value must
                    // be text that parses as an integer.
                    objPointFormat.WindowTypeID = Convert.ToInt32(_dr["win_id"].ToString());
                    objPointFormat.WindowTypeCode = _dr["win_code"].ToString();
                    objPointFormat.WindowTypeName = _dr["win_name"].ToString();
                    objPointFormatList.Add(objPointFormat);
                }
                _dr.Close();
                return objPointFormatList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_dr != null)
                {
                    _dr.Close();
                }
            }
        }
        /// <summary>
        /// Get the list of fft points available
        /// </summary>
        /// <returns></returns>
        public List<FFTPoint> GetFFTPoints()
        {
            // Reads all FFT point rows into a new list; an empty table gives an empty list.
            IDataReader _dr = null;
            List<FFTPoint> objPointFormatList = new List<FFTPoint>();
            _sSQL = "select fft_id, fft_points, fft_lines from tbl_mast_fftpoints;";
            try
            {
                _dr = this.ExecuteReader(_sSQL);
                while (_dr.Read())
                {
                    FFTPoint objPointFormat = new FFTPoint();
                    objPointFormat.PointID = Convert.ToInt32(_dr["fft_id"].ToString());
                    objPointFormat.PointNumber = Convert.ToInt32(_dr["fft_points"].ToString());
                    objPointFormat.PointLines = Convert.ToInt32(_dr["fft_lines"].ToString());
                    objPointFormatList.Add(objPointFormat);
                }
                _dr.Close();
                return objPointFormatList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_dr != null)
                {
                    _dr.Close();
                }
            }
        }

        /// <summary>
        /// Looks up a row by its fft_points value, not by fft_id; e.g. an argument of 512 finds the
        /// row whose fft_points is 512. Returns null when no row matches.
        /// </summary>
        public FFTPoint GetFFTPoint(int FFTPoints)
        {
            IDataReader _dr = null;
            FFTPoint _objPointFormat = null;
            _sSQL = string.Format("select fft_id, fft_points, fft_lines from tbl_mast_fftpoints where fft_points={0};", FFTPoints);
            try
            {
                _dr = this.ExecuteReader(_sSQL);
                // Only the first matching row is read; fft_points is not declared unique.
                if (_dr.Read())
                {
                    _objPointFormat = new FFTPoint();
                    _objPointFormat.PointID = Convert.ToInt32(_dr["fft_id"].ToString());
                    _objPointFormat.PointNumber = Convert.ToInt32(_dr["fft_points"].ToString());
                    _objPointFormat.PointLines = Convert.ToInt32(_dr["fft_lines"].ToString());
                }
                _dr.Close();
                return _objPointFormat;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_dr != null)
                {
                    _dr.Close();
                }
            }
        }

        #endregion
    }
}
