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

        private readonly string _ConnectionString;

        public PostGreSQL(string ConnectionString)
        {
            _ConnectionString = ConnectionString;
            _DatabaseConnection = new NpgsqlConnection(ConnectionString);
            _DatabaseType = DAShared.DbTypes.PostGreSQL;
        }

        #endregion

        #region IDatabase methods
        /// <summary>
        /// Npgsql's pool may give any Open another physical session (a new one once it pruned the
        /// idle one, or another one while a second connection holds the first), so each session
        /// starts on the program's current schema rather than on a SET search_path made in another.
        /// A pooled session is reset on close, back to the schema of its pool.
        /// </summary>
        public override bool OpenConnection()
        {
            if (_DatabaseConnection.State != ConnectionState.Open)
                _DatabaseConnection.ConnectionString = new NpgsqlConnectionStringBuilder(_ConnectionString) { SearchPath = "\"" + DAShared.SessionSchema.Replace("\"", "\"\"") + "\"" }.ToString();
            return base.OpenConnection();
        }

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
