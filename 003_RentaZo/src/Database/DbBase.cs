using System;
using System.Data;

namespace RentaZo.Database
{
    /// <summary>
    /// Shared part of the providers (PostGreSQL, MySQL, SQLite): the one connection of the
    /// instance, the transaction begun on it, and which backend it is. DataAccess objects share one
    /// instance through DAShared, so opening an open connection does nothing, and closing leaves it
    /// open while a transaction or a transaction scope still needs it.
    /// </summary>
    internal abstract class DbBase
    {
        protected IDbConnection _DatabaseConnection = null;
        protected DAShared.DbTypes _DatabaseType = DAShared.DbTypes.None;
        private IDbTransaction _Transaction = null;
        private int _TransactionLevel = 0;
        private bool _TransactionScopeEnabled = false;

        public virtual bool OpenConnection()
        {
            if (_DatabaseConnection.State != ConnectionState.Open)
                _DatabaseConnection.Open();
            return true;
        }

        public bool CloseConnection()
        {
            // Closing would end the transaction (or leave the ambient scope), so it waits for
            // CommitTransaction/RollBackTransaction, or for TransactionScopeEnabled to go false.
            if ((_Transaction == null) && !_TransactionScopeEnabled)
                _DatabaseConnection.Close();
            return true;
        }

        /// <summary>
        /// A transaction begun while another runs joins it (a restore saves each measurement in
        /// its own Begin/Commit inside the restore's transaction): only the outermost commit
        /// commits, and any rollback undoes the whole.
        /// </summary>
        public bool BeginTransaction()
        {
            OpenConnection();
            if (_Transaction == null)
                _Transaction = _DatabaseConnection.BeginTransaction();
            _TransactionLevel++;
            return true;
        }

        /// <summary>
        /// False when no transaction was begun (callers roll back in catch blocks that may run
        /// before BeginTransaction).
        /// </summary>
        public bool CommitTransaction()
        {
            if (_Transaction == null)
                return false;
            if (--_TransactionLevel > 0)
                return true;
            try
            {
                _Transaction.Commit();
            }
            finally
            {
                EndTransaction();
            }
            return true;
        }

        public bool RollBackTransaction()
        {
            if (_Transaction == null)
                return false;
            try
            {
                // A transaction whose connection was closed under it has already ended.
                if (_DatabaseConnection.State == ConnectionState.Open)
                    _Transaction.Rollback();
            }
            finally
            {
                EndTransaction();
            }
            return true;
        }

        private void EndTransaction()
        {
            _Transaction.Dispose();
            _Transaction = null;
            _TransactionLevel = 0;
            CloseConnection();
        }

        /// <summary>
        /// Puts the command into the current transaction (none when no transaction was begun).
        /// </summary>
        public bool Attach(IDbCommand Command)
        {
            Command.Transaction = _Transaction;
            return true;
        }

        public DAShared.DbTypes DbType
        {
            get { return _DatabaseType; }
        }

        public IDbTransaction CurrentTransaction
        {
            get { return _Transaction; }
        }

        /// <summary>
        /// True while a System.Transactions scope runs the work: the connection then stays open
        /// until the flag is reset and CloseConnection is called again.
        /// </summary>
        public bool TransactionScopeEnabled
        {
            get { return _TransactionScopeEnabled; }
            set { _TransactionScopeEnabled = value; }
        }
    }
}
