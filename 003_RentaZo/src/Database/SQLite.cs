using System;
using System.Data;
using Mono.Data.Sqlite;

namespace RentaZo.Database
{
    /// <summary>
    /// The device database file (predmain.db) through Mono.Data.Sqlite. Each instance wraps a
    /// single connection, and GetConnection always returns that same object.
    /// </summary>
    internal sealed class SQLite : DbBase, IDatabase, ICloneable
    {
        public SQLite(string ConnectionString)
        {
            _DatabaseConnection = new SqliteConnection(ConnectionString);
            _DatabaseType = DAShared.DbTypes.SQLite;
        }

        #region IDatabase methods
        public IDbConnection GetConnection()
        {
            return _DatabaseConnection;
        }

        public IDbDataAdapter GetDataAdapter()
        {
            return new SqliteDataAdapter();
        }

        public IDbCommand GetCommand()
        {
            return new SqliteCommand();
        }

        public IDataReader GetDataReader(IDbCommand Command)
        {
            return Command.ExecuteReader();
        }

        public IDbTransaction GetTransaction()
        {
            return _DatabaseConnection.BeginTransaction();
        }

        public IDataParameter GetParameter()
        {
            return new SqliteParameter();
        }

        public string FormatParameterName(string ParameterName)
        {
            return "@" + ParameterName;
        }

        public string LastInsertID(string SequenceName)
        {
            // The rowid of the last insert on this connection; the argument is not used.
            return "SELECT last_insert_rowid();";
        }
        #endregion

        public object Clone()
        {
            // Shallow, like the other providers: the clone shares the connection.
            return this.MemberwiseClone();
        }
    }
}
