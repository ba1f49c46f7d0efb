/*
 * Reads and writes operator rows in tbl_mast_operators and each operator's links to database nodes
 * in tbl_mast_operatordatabases, building SQL text with string formatting and running it through
 * the inherited helpers or through commands obtained from _Database. Saving or updating an
 * operator rewrites its whole link set (delete all rows for the op_id, then insert one per node)
 * inside the same transaction as the operator write. Some methods open the connection, own the
 * transaction and commit or roll back themselves, while overloads taking an IDbTransaction run on
 * the caller's transaction and never commit, roll back or close. Reads map rows to Operator
 * objects, close the reader, and then call GetAttachedDatabases, which collects node ids and hands
 * them to NodeBusinessLogic. Every method writes its statement into the one shared _sSQL field, so
 * a nested call overwrites the text its caller built.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using RentaZo.Base_Classes;
using RentaZo.Database;
using RentaZo.Node;
using RentaZo.Views.Operator;

#endregion

namespace RentaZo.Operator
{
    /// <summary>
    /// Data access for operators; _Database, ExecuteSQL and ExecuteReader are not declared here and
    /// come from the DataAccess base class.
    /// </summary>
    public class OperatorDataAccess : DataAccess
    {
        /// <summary>
        /// Scratch buffer for the statement being built; each method assigns it before use, so
        /// after a call it holds the last statement composed by any method, including nested ones
        /// such as AllowDeleteOperator or GetAttachedDatabases.
        /// </summary>
        private string _sSQL = string.Empty;
        /// <summary>
        /// Static, so it is shared by every instance; GetDefaultOperator fills it on the first
        /// lookup that finds a row and returns it afterwards without querying, while a failed
        /// lookup leaves it null so the next call queries again.
        /// </summary>
        private static Operator _DefaultOperator;

        /// <summary>
        /// Builds the script for the operator table: op_id defaults to nextval of seq_operators,
        /// and uq_operatorname makes the database reject a second row with the same op_name.
        /// </summary>
        private string CreateOperator()
        {
            string strDrop =
                @"DROP TABLE IF EXISTS tbl_mast_operators;DROP SEQUENCE IF EXISTS seq_operators;";

            string strCreate =
                @"CREATE SEQUENCE seq_operators INCREMENT 1 MINVALUE 1 MAXVALUE 9223372036854775807 START 1 CACHE 1; ALTER TABLE seq_operators OWNER TO postgres;CREATE TABLE tbl_mast_operators(op_id integer NOT NULL DEFAULT nextval('seq_operators'::regclass),op_name character varying(50) NOT NULL,op_active smallint NOT NULL, " +
                @"uid uuid, active boolean DEFAULT true, " +
                @"CONSTRAINT pk_operators PRIMARY KEY (op_id),CONSTRAINT uq_operatorname UNIQUE (op_name))WITH (OIDS=FALSE);ALTER TABLE tbl_mast_operators OWNER TO postgres;";


            // The drop statements come first so the create statements don't collide with existing
            // objects of the same names; any existing operator rows are removed with the table.
            return (strDrop + strCreate);
        }


        /// <summary>
        /// Builds the script for the link table between operators and nodes; both foreign keys use
        /// ON DELETE CASCADE, so deleting an operator or a node removes its link rows, and
        /// uq_operatordb allows a given node to be linked only once per operator.
        /// </summary>
        private string CreateOperatorDatabase()
        {
            string strDrop =
                @"DROP TABLE IF EXISTS tbl_mast_operatordatabases;DROP SEQUENCE IF EXISTS seq_operatordatabase;";

            string strCreate =
                @"CREATE SEQUENCE seq_operatordatabase  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 8  CACHE 1;ALTER TABLE seq_operatordatabase OWNER TO postgres;CREATE TABLE tbl_mast_operatordatabases (  opdb_id integer NOT NULL DEFAULT nextval('seq_operatordatabase'::regclass),  op_id integer NOT NULL,  node_id integer NOT NULL," +
                @" uid uuid, active boolean DEFAULT true, " +
                @" CONSTRAINT pk_operatordb PRIMARY KEY (opdb_id),  CONSTRAINT fk_nodes FOREIGN KEY (node_id)      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE,  CONSTRAINT fk_operators FOREIGN KEY (op_id)      REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE,  CONSTRAINT uq_operatordb UNIQUE (op_id, node_id))WITH (OIDS=FALSE);ALTER TABLE tbl_mast_operatordatabases OWNER TO postgres;";


            return (strDrop + strCreate);
        }

        /// <summary>
        /// The operator script is concatenated before the link script because fk_operators in the
        /// link table references tbl_mast_operators, which must already exist; both scripts go to
        /// the database in a single ExecuteSQL call.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                _sSQL = CreateOperator();
                _sSQL += CreateOperatorDatabase();
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces all link rows of one operator with the given nodes, as one delete followed by
        /// one insert per node in a single command on the caller's transaction; it neither opens,
        /// closes nor commits. Example: OperatorID 5 with nodes 2 and 7 gives "delete ... where
        /// op_id=5;insert ... values (5,2);insert ... values (5,7);". An empty list sends only the
        /// delete, leaving the operator with no links; a null list throws at Databases.Count; a
        /// node listed twice makes the second insert break uq_operatordb and the exception reaches
        /// the caller.
        /// </summary>
        private bool SaveAttachedDatabases(int OperatorID, List<DatabaseNode> Databases, IDbTransaction Trans)
        {
            _sSQL = string.Format("delete from tbl_mast_operatordatabases where op_id={0};", OperatorID);
            for (int i = 0; i < Databases.Count; i++)
            {
                _sSQL += string.Format("insert into tbl_mast_operatordatabases (op_id,node_id) values ({0},{1});",
                                       OperatorID, Databases[i].NodeID);
            }
            IDbCommand iDbCommand = _Database.GetCommand();
            iDbCommand.CommandText = _sSQL;
            iDbCommand.Connection = _Database.GetConnection();
            iDbCommand.Transaction = Trans;
            try
            {
                // The affected row count is ignored; the method returns true whenever the command
                // runs without throwing.
                iDbCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same delete-then-insert as the list overload, but leaves exactly one link row, pointing
        /// at DatabaseID.
        /// </summary>
        private bool SaveAttachedDatabases(int OperatorID, int DatabaseID, IDbTransaction Trans)
        {
            _sSQL = string.Format("delete from tbl_mast_operatordatabases where op_id={0};", OperatorID);
            _sSQL += string.Format("insert into tbl_mast_operatordatabases (op_id,node_id) values ({0},{1});",
                                   OperatorID, DatabaseID);
            IDbCommand iDbCommand = _Database.GetCommand();
            iDbCommand.CommandText = _sSQL;
            iDbCommand.Connection = _Database.GetConnection();
            iDbCommand.Transaction = Trans;
            try
            {
                iDbCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts an operator and its links in a transaction it owns: the insert and the statement
        /// from LastInsertID are sent as one command so a single reader returns the new op_id, the
        /// links are written with that id, and only then is the transaction committed. Returns the
        /// new id, or null after a rollback when the reader returned no row; any exception rolls
        /// back and is rethrown, so an operator row never stays committed without its link rows.
        /// </summary>
        private int? SaveNewOperator(Operator CurrentOperator)
        {
            IDataReader iDataReader = null;
            IDbTransaction iDbTransaction = null;
            int? iRet = null;
            // Apostrophes in the name are doubled so the name stays inside the SQL string literal,
            // e.g. O'Neil is sent as 'O''Neil'; the bool is stored in the smallint column as 1 for
            // true and 0 for false.
            _sSQL = string.Format("Insert into tbl_mast_operators (op_name,op_active) values ('{0}',{1});",
                                  CurrentOperator.OperatorName.Replace("'", "''"),
                                  Convert.ToInt32(CurrentOperator.OperatorActive));

            // Appends the statement whose result carries the new id; the first column of its first
            // row is what the reader below reads.
            _sSQL += _Database.LastInsertID("");
            IDbCommand iDbCommand = _Database.GetCommand();
            iDbCommand.CommandText = _sSQL;
            iDbCommand.Connection = _Database.GetConnection();
            _Database.OpenConnection();
            iDbTransaction = _Database.GetTransaction();
            iDbCommand.Transaction = iDbTransaction;
            try
            {
                iDataReader = iDbCommand.ExecuteReader();
                if (iDataReader.Read())
                {
                    // The value goes through its text form before conversion, so a result of 12 is
                    // read as "12" and converted back to the int 12.
                    iRet = Convert.ToInt32(iDataReader[0].ToString());
                }
                // Closed here, before SaveAttachedDatabases issues another command on the same
                // connection, so that command doesn't run while this reader is still open.
                iDataReader.Close();
                if (iRet != null)
                {
                    SaveAttachedDatabases(Convert.ToInt32(iRet), CurrentOperator.AttachedDatabases, iDbTransaction);
                    iDbTransaction.Commit();
                }
                else
                {
                    iDbTransaction.Rollback();
                }
                return iRet;
            }
            catch (Exception ex)
            {
                // Undoes the operator insert as well as any link rows already written in this
                // transaction.
                iDbTransaction.Rollback();
                throw ex;
            }
            finally
            {
                // The finally block runs on every path, so the reader is closed, the transaction
                // disposed and the connection closed whether the save committed, rolled back or
                // threw.
                if (iDataReader != null) iDataReader.Close();
                if (iDbTransaction != null) iDbTransaction.Dispose();
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// Inserts an operator on the caller's transaction and links it to the single node
        /// DatabaseID. It never opens or closes the connection, commits or rolls back, so the
        /// caller must have opened the connection that Trans belongs to and decides whether the
        /// insert is kept. When no id is read, no link row is written and null is returned, but the
        /// insert stays part of Trans.
        /// </summary>
        public int? SaveOperator(int DatabaseID, Operator CurrentOperator, IDbTransaction Trans)
        {
            IDataReader iDataReader = null;
            int? iRet = null;

            _sSQL = string.Format("Insert into tbl_mast_operators (op_name,op_active) values ('{0}',{1});",
                                  CurrentOperator.OperatorName.Replace("'", "''"),
                                  Convert.ToInt32(CurrentOperator.OperatorActive));
            _sSQL += _Database.LastInsertID("");
            IDbCommand iDbCommand = _Database.GetCommand();
            iDbCommand.CommandText = _sSQL;
            iDbCommand.Connection = _Database.GetConnection();
            iDbCommand.Transaction = Trans;
            try
            {
                iDataReader = iDbCommand.ExecuteReader();
                if (iDataReader.Read())
                {
                    iRet = Convert.ToInt32(iDataReader[0].ToString());
                }
                iDataReader.Close();
                if (iRet != null)
                {
                    SaveAttachedDatabases(Convert.ToInt32(iRet), DatabaseID, Trans);
                }

                // Logged only on success; when no id was read the message shows an empty id.
                Log.Instance.LogMsg("operator saved to DB " + _Database.DbType + " new id= " + iRet + " info " +
                                    CurrentOperator,
                                    Log.Level.Verbose);
                return iRet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Inserts only the operator row, with no link rows and no explicit transaction. With
        /// PreserveID the given OperatorID is written into op_id, so the seq_operators default
        /// isn't used for this row; otherwise the column default assigns the id.
        /// </summary>
        public bool SaveOperatorOnly(Operator CurrentOperator, bool PreserveID)
        {
            if (PreserveID)
            {
                _sSQL = string.Format(
                    "Insert into tbl_mast_operators (op_id, op_name) values ({0},'{1}');",
                    CurrentOperator.OperatorID,
                    CurrentOperator.OperatorName.Replace("'", "''"),
                    Convert.ToInt32(CurrentOperator.OperatorActive));
            }
            else
            {
                _sSQL = string.Format(
                    "Insert into tbl_mast_operators (op_name) values ('{0}');",
                    CurrentOperator.OperatorName.Replace("'", "''"),
                    Convert.ToInt32(CurrentOperator.OperatorActive));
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
        /// Thin wrapper over SaveNewOperator: true when a new id came back and everything was
        /// committed, false when the insert returned no id and was rolled back; exceptions
        /// propagate unchanged.
        /// </summary>
        public bool SaveOperator(Operator CurrentOperator)
        {
            if (SaveNewOperator(CurrentOperator) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// After a committed insert the operator is read back with GetOperator(int), so the
        /// returned object holds the stored values plus freshly loaded attached databases rather
        /// than the passed-in instance; null when no id was obtained.
        /// </summary>
        public Operator SaveAndGetOperator(Operator CurrentOperator)
        {
            Operator operatorRet = null;

            int? intNew = SaveNewOperator(CurrentOperator);
            if (intNew != null)
            {
                operatorRet = GetOperator(Convert.ToInt32(intNew));
            }
            return operatorRet;
        }

        /// <summary>
        /// Updates name and active flag by op_id and rewrites the link set in one transaction it
        /// owns, committing both or neither. If no row has that op_id the update changes nothing;
        /// with an empty list only the delete runs and true is still returned, while with nodes the
        /// inserts break fk_operators and everything rolls back.
        /// </summary>
        public bool UpdateOperator(Operator CurrentOperator)
        {
            IDbTransaction iDbTransaction = null;
            _sSQL =
                string.Format("update tbl_mast_operators set op_name='{0}',op_active={1} where op_id={2};",
                              CurrentOperator.OperatorName.Replace("'", "''"),
                              Convert.ToInt32(CurrentOperator.OperatorActive),
                              CurrentOperator.OperatorID);

            IDbCommand iDbCommand = _Database.GetCommand();
            iDbCommand.CommandText = _sSQL;
            iDbCommand.Connection = _Database.GetConnection();
            _Database.OpenConnection();
            iDbTransaction = _Database.GetTransaction();
            iDbCommand.Transaction = iDbTransaction;
            try
            {
                iDbCommand.ExecuteNonQuery();
                SaveAttachedDatabases(Convert.ToInt32(CurrentOperator.OperatorID), CurrentOperator.AttachedDatabases, iDbTransaction);
                iDbTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rolls back both the update and any link rows written before the failure, then
                // rethrows.
                iDbTransaction.Rollback();
                throw ex;
            }
            finally
            {
                if (iDbTransaction != null) iDbTransaction.Dispose();
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// Caller-transaction variant of the update: same update statement, but the link set is
        /// replaced by a single link to DatabaseID, and nothing is committed, rolled back or closed
        /// here.
        /// </summary>
        public bool UpdateOperator(int DatabaseID, Operator CurrentOperator, IDbTransaction Trans)
        {
            _sSQL =
                string.Format("update tbl_mast_operators set op_name='{0}',op_active={1} where op_id={2};",
                              CurrentOperator.OperatorName.Replace("'", "''"),
                              Convert.ToInt32(CurrentOperator.OperatorActive),
                              CurrentOperator.OperatorID);

            IDbCommand iDbCommand = _Database.GetCommand();
            iDbCommand.CommandText = _sSQL;
            iDbCommand.Connection = _Database.GetConnection();
            iDbCommand.Transaction = Trans;
            try
            {
                iDbCommand.ExecuteNonQuery();
                SaveAttachedDatabases(Convert.ToInt32(CurrentOperator.OperatorID), DatabaseID, Trans);
                Log.Instance.LogMsg("operator updated to DB " + _Database.DbType + " info " + CurrentOperator, Log.Level.Verbose);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes an operator only when no measurement row references it; the ON DELETE CASCADE on
        /// fk_operators then drops its link rows. Otherwise the row is kept and only op_active is
        /// set to 0, so measurement rows still find their mes_op_id. Returns true in both cases, so
        /// the caller can't tell which of the two happened.
        /// </summary>
        public bool DeleteOperator(int OperatorID)
        {
            if (AllowDeleteOperator(OperatorID))
            {
                _sSQL = string.Format("delete from tbl_mast_operators where op_id={0};", OperatorID);
            }
            else
            {
                _sSQL = string.Format("update tbl_mast_operators set op_active=0 where op_id={0};", OperatorID);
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
        /// Looks up by exact op_name; uq_operatorname allows at most one match, and only the first
        /// row is read. Attached databases are loaded after the reader is closed; null is returned
        /// when no row matches, and then no attached lookup runs.
        /// </summary>
        public Operator GetOperator(string OperatorName)
        {
            IDataReader iDataReader = null;
            _sSQL =
                string.Format(
                    "select op_id, op_name, op_active from tbl_mast_operators where op_name='{0}';",
                    OperatorName.Replace("'", "''"));
            Operator operMast = null;
            try
            {
                iDataReader = ExecuteReader(_sSQL, true);
                if (iDataReader.Read())
                {
                    operMast = new Operator();
                    operMast.OperatorID = Convert.ToInt32(iDataReader["op_id"].ToString());
                    operMast.OperatorName = iDataReader["op_name"].ToString();
                    // op_active is read as text, converted to int and then to bool, so any nonzero
                    // value maps to true: "1" gives 1 and then true, "0" gives false.
                    operMast.OperatorActive = Convert.ToBoolean(Convert.ToInt32(iDataReader["op_active"].ToString()));
                }
                iDataReader.Close();

                if (operMast != null) operMast.AttachedDatabases = GetAttachedDatabases(Convert.ToInt32(operMast.OperatorID));
                if (operMast != null)
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType + " Info - " + operMast, Log.Level.Verbose);
                }
                else
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType + " Info - no operator for operatorname " + OperatorName, Log.Level.Verbose);
                }
                return operMast;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Same mapping, logging and attached-database loading as the name lookup, keyed on op_id
        /// instead of op_name.
        /// </summary>
        public Operator GetOperator(int OperatorID)
        {
            IDataReader iDataReader = null;
            _sSQL = string.Format("select op_id, op_name, op_active from tbl_mast_operators where op_id={0};", OperatorID);
            Operator operMast = null;
            try
            {
                iDataReader = ExecuteReader(_sSQL, true);
                if (iDataReader.Read())
                {
                    operMast = new Operator();
                    operMast.OperatorID = Convert.ToInt32(iDataReader["op_id"].ToString());
                    operMast.OperatorName = iDataReader["op_name"].ToString();
                    operMast.OperatorActive = Convert.ToBoolean(Convert.ToInt32(iDataReader["op_active"].ToString()));
                }
                iDataReader.Close();

                if (operMast != null) operMast.AttachedDatabases = GetAttachedDatabases(Convert.ToInt32(operMast.OperatorID));
                if (operMast != null)
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType + " Info - " + operMast, Log.Level.Verbose);
                }
                else
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType + " Info - no operator for id-" + OperatorID, Log.Level.Verbose);
                }
                return operMast;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Looks up the operator named BLShared.DefaultOperatorName and caches it in the static
        /// _DefaultOperator. Unlike the other single lookups it doesn't load AttachedDatabases.
        /// Once cached, later changes to that row in the database aren't seen through this method,
        /// because it returns the cached object without querying.
        /// </summary>
        public Operator GetDefaultOperator()
        {
            IDataReader iDataReader = null;
            try
            {
                if (_DefaultOperator == null)
                {
                    Operator operMast = null;
                    _sSQL =
                        "select op_id, op_name, op_active from tbl_mast_operators where op_name='" +
                        BLShared.DefaultOperatorName + "';";
                    iDataReader = ExecuteReader(_sSQL, true);
                    if (iDataReader.Read())
                    {
                        operMast = new Operator();
                        operMast.OperatorID = Convert.ToInt32(iDataReader["op_id"].ToString());
                        operMast.OperatorName = iDataReader["op_name"].ToString();
                        operMast.OperatorActive = Convert.ToBoolean(Convert.ToInt32(iDataReader["op_active"].ToString()));
                    }
                    iDataReader.Close();
                    if (operMast != null)
                    {
                        Log.Instance.LogMsg("default operator read from DB - " + _Database.DbType + " Info - " + operMast, Log.Level.Verbose);
                    }
                    else
                    {
                        Log.Instance.LogMsg("default operator read from DB - " + _Database.DbType + " Info - default operator not found !", Log.Level.Verbose);
                    }
                    _DefaultOperator = operMast;
                }
                return _DefaultOperator;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Same as GetOperator(int) except that the extra query for attached databases runs only
        /// when WithDatabases is true, leaving AttachedDatabases as the Operator constructor sets
        /// it otherwise.
        /// </summary>
        public Operator GetOperator(int OperatorID, bool WithDatabases)
        {
            IDataReader iDataReader = null;
            _sSQL = string.Format("select op_id, op_name, op_active from tbl_mast_operators where op_id={0};", OperatorID);
            Operator operMast = null;
            try
            {
                iDataReader = ExecuteReader(_sSQL, true);
                if (iDataReader.Read())
                {
                    operMast = new Operator();
                    operMast.OperatorID = Convert.ToInt32(iDataReader["op_id"].ToString());
                    operMast.OperatorName = iDataReader["op_name"].ToString();
                    operMast.OperatorActive = Convert.ToBoolean(Convert.ToInt32(iDataReader["op_active"].ToString()));
                }
                iDataReader.Close();

                if (operMast != null)
                {
                    if (WithDatabases)
                    {
                        operMast.AttachedDatabases = GetAttachedDatabases(Convert.ToInt32(operMast.OperatorID));
                    }

                }
                if (operMast != null)
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType + " Info - " + operMast, Log.Level.Verbose);
                }
                else
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType + " Info - no operator exists for id - " + OperatorID, Log.Level.Verbose);
                }
                return operMast;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Returns every operator regardless of op_active, in the order the database returns them
        /// since there is no ORDER BY; each row is logged, and an empty table gives an empty list.
        /// </summary>
        public List<Operator> GetOperators()
        {
            IDataReader iDataReader = null;
            List<Operator> operMastList = new List<Operator>();
            _sSQL = "select op_id, op_name, op_active from tbl_mast_operators;";
            try
            {
                iDataReader = ExecuteReader(_sSQL);
                while (iDataReader.Read())
                {
                    Operator operMast = new Operator();
                    operMast.OperatorID = Convert.ToInt32(iDataReader["op_id"].ToString());
                    operMast.OperatorName = iDataReader["op_name"].ToString();
                    operMast.OperatorActive = Convert.ToBoolean(Convert.ToInt32(iDataReader["op_active"].ToString()));
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType + " Info - " + operMast, Log.Level.Verbose);
                    operMastList.Add(operMast);
                }
                iDataReader.Close();
                // Runs after the reader is closed because GetAttachedDatabases opens its own
                // reader; this issues one extra query per operator.
                for (int i = 0; i < operMastList.Count; i++)
                {
                    operMastList[i].AttachedDatabases = GetAttachedDatabases(Convert.ToInt32(operMastList[i].OperatorID));
                }
                return operMastList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Doesn't select op_active; every returned operator's OperatorActive is set to MakeActive,
        /// whatever is stored. Attached databases are loaded only when WithDatabases is true.
        /// </summary>
        public List<Operator> GetOperators(bool WithDatabases, bool MakeActive)
        {
            IDataReader iDataReader = null;
            List<Operator> operMastList = new List<Operator>();
            _sSQL = "select op_id, op_name from tbl_mast_operators;";
            try
            {
                iDataReader = ExecuteReader(_sSQL);
                while (iDataReader.Read())
                {
                    Operator operMast = new Operator();
                    operMast.OperatorID = Convert.ToInt32(iDataReader["op_id"].ToString());
                    operMast.OperatorName = iDataReader["op_name"].ToString();
                    operMast.OperatorActive = MakeActive;
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType + " Info - " + operMast, Log.Level.Verbose);
                    operMastList.Add(operMast);
                }
                iDataReader.Close();
                if (WithDatabases)
                {
                    for (int i = 0; i < operMastList.Count; i++)
                    {
                        operMastList[i].AttachedDatabases = GetAttachedDatabases(Convert.ToInt32(operMastList[i].OperatorID));
                    }
                }
                return operMastList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Joins operators to the link table to list those linked to node DatabaseID. With
        /// OnlyActiveOperators the filter is op_active=1, so a row holding another nonzero value is
        /// left out even though the mapping below would read it as active. AttachedDatabases is not
        /// loaded on the returned objects.
        /// </summary>
        public List<Operator> GetAttachedOperators(int DatabaseID, bool OnlyActiveOperators)
        {
            IDataReader iDataReader = null;
            List<Operator> operMasts = new List<Operator>();
            if (OnlyActiveOperators)
            {
                _sSQL =
                    string.Format(
                        "select a.op_id, a.op_name, a.op_active from tbl_mast_operators a,tbl_mast_operatordatabases b " +
                        "where a.op_id=b.op_id and a.op_active=1 and b.node_id={0};", DatabaseID);
            }
            else
            {

                _sSQL =
                    string.Format(
                        "select a.op_id, a.op_name, a.op_active from tbl_mast_operators a,tbl_mast_operatordatabases b " +
                        "where a.op_id=b.op_id and b.node_id={0};", DatabaseID);
            }



            try
            {
                iDataReader = ExecuteReader(_sSQL);
                while (iDataReader.Read())
                {
                    Operator operMast = new Operator();
                    operMast.OperatorID = Convert.ToInt32(iDataReader["op_id"].ToString());
                    operMast.OperatorName = iDataReader["op_name"].ToString();
                    operMast.OperatorActive = Convert.ToBoolean(Convert.ToInt32(iDataReader["op_active"].ToString()));
                    operMasts.Add(operMast);
                }
                iDataReader.Close();

                return operMasts;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Each id is parsed with NumberStyles.Integer and the invariant culture and then written
        /// back out, so only integer text reaches the query: " 7" becomes "7" and "+12" becomes
        /// "12", while text like "abc" throws FormatException before any query runs. Ids with no
        /// row are simply absent from the result, a null array throws in the foreach, and an empty
        /// array produces an empty in () list in the query text.
        /// </summary>
        public List<Operator> GetOperators(string[] OperatorIDs)
        {
            IDataReader iDataReader = null;
            List<Operator> operMasts = new List<Operator>();
            List<string> operatorIDList = new List<string>();
            foreach (string operatorID in OperatorIDs)
            {
                operatorIDList.Add(int.Parse(operatorID, NumberStyles.Integer, CultureInfo.InvariantCulture)
                                      .ToString(CultureInfo.InvariantCulture));
            }
            _sSQL =
                string.Format(
                    "select op_id, op_name, op_active from tbl_mast_operators where op_id in ({0});",
                    string.Join(",", operatorIDList));
            try
            {
                iDataReader = ExecuteReader(_sSQL);
                while (iDataReader.Read())
                {
                    Operator operMast = new Operator();
                    operMast.OperatorID = Convert.ToInt32(iDataReader["op_id"].ToString());
                    operMast.OperatorName = iDataReader["op_name"].ToString();
                    operMast.OperatorActive = Convert.ToBoolean(Convert.ToInt32(iDataReader["op_active"].ToString()));
                    operMasts.Add(operMast);
                }
                iDataReader.Close();
                for (int i = 0; i < operMasts.Count; i++)
                {
                    operMasts[i].AttachedDatabases = GetAttachedDatabases(Convert.ToInt32(operMasts[i].OperatorID));
                }
                return operMasts;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Lists operators with op_active=1 except the default operator, as OperatorView objects
        /// without attached databases.
        /// </summary>
        public List<OperatorView> GetOperatorViews()
        {
            IDataReader iDataReader = null;
            List<OperatorView> operMasts = new List<OperatorView>();
            _sSQL =
                "select op_id, op_name, op_active from tbl_mast_operators where op_active=1 and op_name <> '" +
                BLShared.DefaultOperatorName + "';";
            try
            {
                iDataReader = ExecuteReader(_sSQL);
                while (iDataReader.Read())
                {
                    OperatorView operMast = new OperatorView();
                    operMast.OperatorID = Convert.ToInt32(iDataReader["op_id"].ToString());
                    operMast.OperatorName = iDataReader["op_name"].ToString();
                    operMast.OperatorActive = Convert.ToBoolean(Convert.ToInt32(iDataReader["op_active"].ToString()));
                    operMasts.Add(operMast);
                }
                iDataReader.Close();
                return operMasts;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Checks whether the name is already taken. For a new operator any row with that name
        /// counts; for an existing one its own op_id is excluded, so keeping the current name is
        /// not a clash. Example: operator 4 named "Ann" checked with IsNewOperator false returns
        /// false unless some other row is also named "Ann".
        /// </summary>
        public bool OperatorExsits(Operator CurrentOperator, bool IsNewOperator)
        {
            IDataReader iDataReader = null;
            if (IsNewOperator)
            {
                _sSQL =
                    string.Format(
                        "select op_id from tbl_mast_operators where op_name='{0}';",
                        CurrentOperator.OperatorName.Replace("'", "''"));
            }
            else
            {
                _sSQL =
                    string.Format(
                        "select op_id from tbl_mast_operators where op_name='{0}' and op_id<>{1};",
                        CurrentOperator.OperatorName.Replace("'", "''"), CurrentOperator.OperatorID);
            }
            try
            {
                iDataReader = ExecuteReader(_sSQL);
                if (iDataReader.Read())
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Name-only check with no id exclusion; the result is logged before it is returned.
        /// </summary>
        public bool OperatorExsits(string OperatorName)
        {
            bool boolRet = false;
            IDataReader iDataReader = null;
            _sSQL =
                string.Format("select op_id from tbl_mast_operators where op_name='{0}';",
                              OperatorName.Replace("'", "''"));
            try
            {
                iDataReader = ExecuteReader(_sSQL, true);
                if (iDataReader.Read())
                {
                    boolRet = true;
                }
                Log.Instance.LogMsg("reading from DB " + _Database.DbType + " operator name = " + OperatorName +
                                    " exists = " + boolRet,
                                    Log.Level.Verbose);
                return boolRet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Returns false when any of the seven measurement tables has a row whose mes_op_id is this
        /// operator, and true when none does. UNION merges equal mes_id values, but only whether at
        /// least one row comes back matters here.
        /// </summary>
        private bool AllowDeleteOperator(int OperatorID)
        {
            IDataReader iDataReader = null;
            _sSQL = string.Format("select mes_id from tbl_tran_measur_ultraextended where mes_op_id={0}", OperatorID);
            _sSQL += string.Format(" union select mes_id from tbl_tran_measur_ultrabasic where mes_op_id={0}",
                                   OperatorID);
            _sSQL += string.Format(" union select mes_id from tbl_tran_measur_acousticextended where mes_op_id={0}",
                                   OperatorID);
            _sSQL += string.Format(" union select mes_id from tbl_tran_measur_acousticbasic where mes_op_id={0}",
                                   OperatorID);
            _sSQL += string.Format(" union select mes_id from tbl_tran_measur_rpmbasic where mes_op_id={0}", OperatorID);
            _sSQL += string.Format(" union select mes_id from tbl_tran_measur_tempbasic where mes_op_id={0}", OperatorID);
            _sSQL += string.Format(" union select mes_id from tbl_tran_measur_massflowbasic where mes_op_id={0}",
                                   OperatorID);
            try
            {
                iDataReader = ExecuteReader(_sSQL);
                if (iDataReader.Read())
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iDataReader != null) iDataReader.Close();
            }
        }

        /// <summary>
        /// Reads the node ids linked to the operator, closes the reader, and then resolves them
        /// through NodeBusinessLogic.RetrieveDatabases. With no link rows RetrieveDatabases isn't
        /// called and an empty list is returned; ids are passed as strings because that is what
        /// RetrieveDatabases takes.
        /// </summary>
        public List<DatabaseNode> GetAttachedDatabases(int OperatorID)
        {
            NodeBusinessLogic _logic = new NodeBusinessLogic();
            IDataReader r = null;
            List<string> databaseIDs = new List<string>();
            List<DatabaseNode> attachedDatabases = new List<DatabaseNode>();

           
            _sSQL =
                 string.Format(
                     "select node_id from tbl_mast_operatordatabases where op_id={0};", OperatorID);

            try
            {
                r = ExecuteReader(_sSQL, true);
                while (r.Read())
                {
                    // The value is collected through its text form, so node 7 is passed on as "7".
                    databaseIDs.Add(r["node_id"].ToString());
                }
                r.Close();
                if (databaseIDs.Count > 0) attachedDatabases = _logic.RetrieveDatabases(databaseIDs.ToArray());
                return attachedDatabases;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (r != null) r.Close();
            }
        }
    }
}
