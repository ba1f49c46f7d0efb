/*
 * Supplies MySQL ADO.NET objects behind the IDatabase interface. One connection is built from the
 * connection string at construction and shared. Commands, adapters and parameters are created
 * fresh on each call. Transactions begin on that shared connection.
 */
using System;
using System.Data;

using MySql.Data.MySqlClient;

namespace RentaZo.Database
{
    /// <summary>
    /// This class implements the IDatabase interface for a MySql database connection
    /// </summary>
    internal sealed class MySQL : DbBase, IDatabase, ICloneable
    {
        public MySQL(string ConnectionString)
            : base()
        {
            // The connection is created here but not opened; it must be open before GetTransaction
            // or a command that uses it is run.
            _DatabaseConnection = new MySqlConnection(ConnectionString);

            _DatabaseType = DAShared.DbTypes.MySQL;
        }

        #region IDatabase Public methods

        public System.Data.IDbConnection GetConnection()
        {
            return _DatabaseConnection;
        }

        public System.Data.IDbDataAdapter GetDataAdapter()
        {
            return new MySqlDataAdapter();
        }

        public System.Data.IDbCommand GetCommand()
        {
            return new MySqlCommand();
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
            return new MySqlParameter();
        }

        public string FormatParameterName(string ParameterName)
        {
            // MySQL placeholder prefix, so "Id" becomes "?Id".
            return "?" + ParameterName;
        }

        public string LastInsertID(string SequenceName)
        {
            // The sequence name is ignored; this SQL reads the last identity on the session, so it
            // must run on the same connection as the insert.
            return "Select @@Identity;";
        }

        public object Clone()
        {
           // Shallow copy: the clone shares the same connection object.
           return this.MemberwiseClone();
        }
        # endregion  IDatabase Public methods
    }
}
