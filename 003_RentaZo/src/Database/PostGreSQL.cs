using System;
using System.Data;
using Npgsql;

namespace RentaZo.Database
{
    /// <summary>
    /// Each instance wraps a single connection, and GetConnection always returns that same object.
    /// </summary>
    internal sealed class PostGreSQL : DbBase, IDatabase, ICloneable
    {
        #region constructors

        public PostGreSQL(string ConnectionString)
        {
            // The session keeps its search_path (SET once by SetSessionSchema) across Close/Open:
            // Npgsql 4 would reset a pooled session on close unless told not to, and would close
            // the last idle session after 5 minutes unless one is kept in the pool.
            _DatabaseConnection = new NpgsqlConnection(ConnectionString + ";No Reset On Close=true;Minimum Pool Size=1");
            _DatabaseType = DAShared.DbTypes.PostGreSQL;
        }

        #endregion

        #region IDatabase methods
        public IDbConnection GetConnection()
        {
            return _DatabaseConnection;
        }

        public IDbDataAdapter GetDataAdapter()
        {
            return new NpgsqlDataAdapter();
        }

        public IDbCommand GetCommand()
        {
            return new NpgsqlCommand();
        }

        public IDataReader GetDataReader(IDbCommand Command)
        {
            return Command.ExecuteReader();
        }

        public IDbTransaction GetTransaction()
        {
            // An ADO.NET transaction can only begin on an open connection.
            return _DatabaseConnection.BeginTransaction();
        }

        public IDataParameter GetParameter()
        {
            return new NpgsqlParameter();
        }

        public string FormatParameterName(string ParameterName)
        {
            // Command text must use @name placeholders to match the names this produces.
            return "@" + ParameterName;
        }

        public string LastInsertID(string SequenceName)
        {
            // lastval() gives the value most recently taken from any sequence in this session, so
            // it must run on the same connection right after the insert. The argument is not used.
            return "SELECT lastval();";
        }
        #endregion

        #region ICloneable Interface implementation

        public object Clone()
        {
            // The copy is shallow, so the clone shares the same connection object.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
