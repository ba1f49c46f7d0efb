using System;
using System.Data;
using System.Windows.Forms;
using RentaZo.Base_Classes;

namespace RentaZo.Database
{
    /// <summary>
    /// Summary description for DataAccess.
    /// </summary>
    public class DataAccess
    {
        /// <summary>
        /// This is taken from DAShared once, in the constructor, and the instance keeps using that
        /// database object afterwards.
        /// </summary>
        protected IDatabase _Database;
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.Database.DatabaseStrings", System.Reflection.Assembly.GetExecutingAssembly());

        #region <Constructors/>
        public DataAccess()
        {
            _Database = DAShared.GetDatabase();
        }
        #endregion

        #region <ExecuteNonQuery/>
        /// <summary>
        /// This returns true or throws; it never returns false.
        /// </summary>
        public bool ExecuteNonQuery(string ExecuteSQL, bool IsAttach)
        {
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = ExecuteSQL;
            cmd.Connection = _Database.GetConnection();
            cmd.CommandTimeout = 0;//300 seconds, did change to infinity, since since it is dangerous, to not say bad!
            _Database.OpenConnection();
            if (IsAttach) 
                _Database.Attach(cmd);

            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                // The error is logged, then rethrown as a plain Exception whose message holds the
                // localized text and the original exception's text. The original is not set as
                // InnerException, so callers cannot catch by its specific type.
                Log.Instance.LogMsg("Exception during ExecuteNonQuery: " + e, Log.Level.Error);
                throw new Exception(_ResManager.GetString("String8", BLShared.CurrentUICulture) + e);
            }
        }
        #endregion

        #region <ExecuteReader/>
        private IDataReader ExecuteReader(string ExecuteSQL, bool IsAttach, bool PreserveConnection)
        {
            // ********************
            // Initialisation du Reader
            // ********************
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = ExecuteSQL;
            cmd.Connection = _Database.GetConnection();
            cmd.CommandTimeout = 0;//300 seconds, did change to infinity, since since it is dangerous, to not say bad!
            _Database.OpenConnection();
            if (IsAttach)  
                _Database.Attach(cmd);

            try
            {
                // With PreserveConnection, the connection stays open after the reader is closed.
                // Otherwise CommandBehavior.CloseConnection makes closing the reader close the
                // connection too.
                if (PreserveConnection)
                    return cmd.ExecuteReader();
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);

            }
            catch (Exception e)
            {
                Log.Instance.LogMsg(String.Format("Exception during ExecuteReader : {0} => {1}", ExecuteSQL, e), Log.Level.Error);
                throw new Exception(String.Format(_ResManager.GetString("String7", BLShared.CurrentUICulture) + " : {0} => {1}", ExecuteSQL, e));
            }
        }
        #endregion

        #region <Execute SQL methods/>
        /// <summary>
        /// Methode permettant l'execution de commandes SQL  (insert/update)
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns></returns>
        protected bool ExecuteSQL(string ExecuteSQL)
        {
            // These wrappers only choose the IsAttach flag. The catch just rethrows, so errors
            // surface as the Exception built by ExecuteNonQuery.
            try
            {
                return ExecuteNonQuery(ExecuteSQL, false);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Methode permettant l'execution de commandes SQL (insert/update)
        /// avec la liaison de champ d'un objet au registre correspondant
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns></returns>
        protected bool AttachAndExecuteSQL(string ExecuteSQL)
        {
            try
            {
                return ExecuteNonQuery(ExecuteSQL, true);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Methode permettant l'execution de commandes SQL (select)
        /// et retournant un objet IDataReader
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns></returns>
        protected IDataReader ExecuteReader(string ExecuteSQL)
        {
            // The connection is preserved, so closing the returned reader leaves it open for later
            // commands.
            try
            {
                return ExecuteReader(ExecuteSQL, false, true);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// With false, closing the returned reader also closes the connection obtained from
        /// _Database.GetConnection().
        /// </summary>
        public IDataReader ExecuteReader(string ExecuteSQL, Boolean PreserveConnection)
        {
            try
            {
                return ExecuteReader(ExecuteSQL, false, PreserveConnection);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Methode permettant l'execution de commandes SQL (select)
        /// avec la liaison de champ d'un objet au registre correspondant
        /// et retournant un objet IDataReader
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns></returns>
        protected IDataReader AttachAndExecuteReader(string ExecuteSQL)
        {
            try
            {
                // The attach variant also preserves the connection.
                return ExecuteReader(ExecuteSQL, true, true);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        #region <Properties/>
        public IDatabase p_Database
        {
            get { return _Database; }
        }
        #endregion
    }
}
