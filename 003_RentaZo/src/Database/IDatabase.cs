/*
 * Abstracts a database provider behind ADO.NET interfaces. It supplies factories for connections,
 * adapters, commands, readers, transactions and parameters, plus connection and transaction
 * control that reports success as bool, and the provider's DbTypes value.
 */
using System;
using System.Data;

namespace RentaZo.Database
{
	public interface IDatabase : ICloneable
	{
		IDbConnection GetConnection();
		IDbDataAdapter GetDataAdapter();
		IDbCommand GetCommand();
		IDataReader GetDataReader(IDbCommand Command);
		IDbTransaction GetTransaction();
		IDataParameter GetParameter();
		string FormatParameterName(string ParameterName);
		string LastInsertID(string SequenceName = "");
		bool OpenConnection();
		bool CloseConnection();
		bool BeginTransaction();
		bool CommitTransaction();
		bool RollBackTransaction();
		bool Attach(IDbCommand Command);

		DAShared.DbTypes DbType { get; }

		IDbTransaction CurrentTransaction { get; }

		bool TransactionScopeEnabled { get; set; }
	}
}
