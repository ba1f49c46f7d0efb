using System;
using RentaZo.Base_Classes;

namespace RentaZo.Database
{
    /// <summary>
    /// Maps a provider name to an IDatabase.
    /// </summary>
    sealed class DatabaseFactory
    {
        // This function selectes the correct database given the connection
        public static IDatabase GetDatabase(DBConnection Connection)
        {
            // Figure out which type of database to connect to
            IDatabase database = null;

            // Build the connection string
            String strConnection = String.Format("server={0};port={1};database={2};userid={3};pwd={4}", Connection.ServerHost, Connection.ServerPort, Connection.Database, Connection.UserName, Connection.Password);

            // The match is exact and case-sensitive. SQLite is not handled here, and any other
            // name returns null. The string reads like "server=h;port=p;database=d;userid=u;pwd=x".
            switch (Connection.Provider)
            {
                case "MySQL":
                    database = new MySQL(strConnection);
                    break;
                case "PostGreSQL":
                    database = new PostGreSQL(strConnection);
                    break;
            }

            return database;
        }

        // This function selectes the correct database given the provider and connection string
        public static IDatabase GetDatabase(string Provider, string ConnectionString)
        {
            // Figure out which type of database to connect to
            IDatabase database = null;

            // Exact, case-sensitive match. The string is passed on unchanged. An unknown provider
            // returns null, so callers must check.
            switch (Provider)
            {
                case "MySQL":
                    database = new MySQL(ConnectionString);
                    break;
                case "PostGreSQL":
                    database = new PostGreSQL(ConnectionString);
                    break;
                case "SQLite":
                    database = new SQLite(ConnectionString);
                    break;
            }

            return database;
        }


    }
}
