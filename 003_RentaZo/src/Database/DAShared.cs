/*
 * Holds the application's single database object, its connection settings and a saved copy of the
 * original database in static fields. ReadConnection loads the settings from the XML configuration
 * and forces the host to localhost when no network, dealer or development licence is active.
 * CreateDatabase turns those settings into a database object through DatabaseFactory. Getters that
 * find state missing log a warning and build it on demand. The check methods open a connection,
 * reject a PostgreSQL database already used by other machines, and close the connection again.
 * RegisterDatabase swaps in another database object, and RegisterOriginalDatabase restores a clone
 * of the preserved one.
 */
using System;
using System.Resources;
using RentaZo.Base_Classes.License;
using System.Windows.Forms;
using RentaZo.SystemConfig;
using System.Collections.Generic;
using RentaZo.Base_Classes;

namespace RentaZo.Database
{
    public static class DAShared
    {
        #region Private Fields

	    /// <summary>
	    /// Localized error texts come from this manager and are always looked up in
	    /// BLShared.CurrentUICulture.
	    /// </summary>
	    private static ResourceManager _ResManager = new ResourceManager("RentaZo.Database.DatabaseStrings", System.Reflection.Assembly.GetExecutingAssembly());
 		/// <summary>
 		/// This stays null until CreateDatabase or RegisterDatabase sets it. GetDatabase and
 		/// CheckDatabaseConnection create it on demand.
 		/// </summary>
 		private static IDatabase _Database = null;
 		/// <summary>
 		/// This is set only by the first RegisterDatabase call that asks to preserve the original.
 		/// Nothing in this class clears it.
 		/// </summary>
 		private static IDatabase _MirrorDatabase = null;
        /// <summary>
        /// This is set by ReadConnection or by CreateDatabase(DBConnection).
        /// </summary>
        private static DBConnection _Connection = null;

		public enum DbTypes
		{
            PostGreSQL,
            SQLite,
            MySQL,
            None,
            Access
		};

        #endregion

        #region Private Functions

        /// <summary>
        /// If loading fails, the original message is logged and a generic localized exception is
        /// thrown, and _Connection is left as it was.
        /// </summary>
        static void ReadConnection()
        {
            RentaZo.Base_Classes.XML.XMLAppConfig XMLAppConfig = new RentaZo.Base_Classes.XML.XMLAppConfig();
            DBConnection Connection = new DBConnection();

			try        // Read the database parameters from the configuration file
			{
				XMLAppConfig.LoadDataBaseParameters(ref Connection);
				// The field is assigned before the licence check, so it refers to the same object
				// that may be rewritten to localhost below.
				_Connection = Connection;
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error loading database parameters from configuration file: " + ex.Message, Log.Level.Error);
				throw new Exception(_ResManager.GetString("String1", BLShared.CurrentUICulture));
			}

            // When the host is null, the licence check is skipped entirely.
            if (Connection.ServerHost != null)
            {
                if ((Connection.ServerHost.ToLower() != "localhost")
                   && (!LicenseLogic.p_StaticNetworkLicence && !LicenseLogic.p_DynamicNetworkLicence && !LicenseLogic.p_StaticNetworkKMUSLicence && !LicenseLogic.p_DynamicNetworkKMUSLicence
                   && !LicenseLogic.p_DealerLicence && !LicenseLogic.p_DevelopmentLicence))
               {
                    Connection.ServerHost = "localhost";
                    // Stored back to the file so that later reads and the next start already use
                    // localhost.
                    // (a new instance: the load above closed this one's document)
                    new RentaZo.Base_Classes.XML.XMLAppConfig().StoreDataBaseParameters(Connection);
                    _Connection = Connection;
                    Log.Instance.LogMsg("No network license active but remote database server found in configuration file, overruling to localhost.", Log.Level.Error);
                    // The message box is modal, so the caller waits until the user dismisses it.
                    MessageBox.Show(_ResManager.GetString("String2", BLShared.CurrentUICulture), _ResManager.GetString("String3", BLShared.CurrentUICulture));
               }
           }
        }

        //--------------------------------------------------------------

        // Private function to create Database object with given connection settings
        static void CreateDBObject()
        {
            // The factory chooses the concrete IDatabase from _Connection. Its exceptions
            // propagate to the CreateDatabase overloads, which wrap them.
            _Database = DatabaseFactory.GetDatabase(_Connection);
        }


        #endregion

        //---------------------------------------------------------------------
        // PUBLIC METHODS

    
        #region Public Methods

        /// <summary>
        /// Creates a Database object
        /// </summary>
        /// <returns></returns>
        public static Boolean CreateDatabase()
        {
            // This call is outside the try block, so configuration errors reach the caller with
            // their own message. Only factory failures become String4. The method returns true or
            // throws, and never returns false.
            ReadConnection();
			
			try          // Create Database object
			{
				CreateDBObject();
				return true;
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error creating database object: " + ex.Message, Log.Level.Error);
				throw new Exception(_ResManager.GetString("String4", BLShared.CurrentUICulture));
			}
        }

        //----------------------------------------------------------------

        /// <summary>
        /// Creates a Database object from given connection object
        /// </summary>
        /// <param name="Connection"></param>
        /// <returns></returns>
        public static Boolean CreateDatabase(DBConnection Connection)
        {
			try          // Create Database object
			{
				// The connection is stored before the factory call, so _Connection keeps these
				// settings even if creation fails. The configuration file is not read.
				_Connection = Connection;
				CreateDBObject();
				return true;
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error creating database object: " + ex.Message, Log.Level.Error);
				throw new Exception(_ResManager.GetString("String4", BLShared.CurrentUICulture));
			}
        }

        //--------------------------------------------------------------

        /// <summary>
        /// This function returns the database object
        /// </summary>
        /// <returns>IDatabase</returns>
        public static IDatabase GetDatabase()
        {
            // If the lazy CreateDatabase call throws, the exception reaches whoever called
            // GetDatabase.
            if (_Database == null)
            {
                Log.Instance.LogMsg("Invalid attempt to get the Database object, since its not yet created: try to access DB object before creating it",Log.Level.Warning);
                CreateDatabase();
            }

            return _Database;
        }

        //--------------------------------------------------------------

        public static DBConnection GetDBConnection()
        {
            // This may return null, because unlike ConnectionSettings it never loads the
            // configuration.
            return _Connection;
        }

        //--------------------------------------------------------------

        public static string GetDBHostName()
        {
            string strDBHostName = "";

            // _Connection must already be set. A null host yields "". Any casing of localhost is
            // returned as "localhost" (for example "LocalHost" becomes "localhost"), and other
            // hosts are returned as stored.
            if (_Connection.ServerHost != null)
            {
                //Read the ServerHost name from Connection while current connection is not to localhost
                if (_Connection.ServerHost.ToLower() != "localhost")
                {
                    strDBHostName = _Connection.ServerHost;
                }
                else
                {
                    strDBHostName = "localhost";
                }
            }

            return strDBHostName;
        }

        //--------------------------------------------------------------

        /// <summary>
        /// This function checks wheter DB connection to the specified Server Host is possible
        /// </summary>
        /// <returns>bool</returns>
        public static Boolean CheckDatabaseConnection()
        {
            if (_Database == null)
            {
                Log.Instance.LogMsg("Invalid attempt to open the database connection, since Database object not yet created: try to open DB connection before creating the DB object", Log.Level.Warning);
                CreateDatabase();
            }
			
            try
            {
                _Database.OpenConnection();

                // Only PostgreSQL gets the in-use check. For other types, success means the
                // connection opened.
                if (_Database.DbType == DbTypes.PostGreSQL)
                {
                    SysConfigDataAccess ConfigData = new SysConfigDataAccess();

                    // The stored message contains a literal backslash-n, which is turned into a
                    // real line break. The connected machine names are appended, for example
                    // "(PC1, PC2)".
                    if ((ConfigData.IsDBAlreadyUsed("")) || (ConfigData.IsDBAlreadyUsedByIP(_Connection.ServerHost)))
                    {
                        List<String> items = ConfigData.GetMachinesNameConnectedToDb();
                        string machines = "(" + string.Join(", ", items.ToArray()) + ")";
                        throw new DBUsedException(_ResManager.GetString("MsgDBAlreadyUsed", BLShared.CurrentUICulture).Replace("\\n", "\n") + machines, "DAShared", "CheckDatabaseConnection");
                    }
                }

                return true;
            }
			catch (DBUsedException ex)
            {
                // This is rethrown so callers receive the DBUsedException itself instead of the
                // generic wrapped exception below.
                throw ex;
            }
			catch (Exception ex)
            {
                // An exception whose message contains this text passes through unchanged. Every
                // other failure is wrapped as String5, with the original kept as the inner
                // exception.
                if (ex.Message.Contains("DB is currently used by another user."))
                {
                    throw ex;
                }
                throw new Exception(_ResManager.GetString("String5", BLShared.CurrentUICulture), ex);
            }
			finally
			{
				// The connection is closed on every path, success included, so this method only
				// probes the connection and leaves nothing open.
				_Database.CloseConnection();
			}
        }

        //--------------------------------------------------------------

        /// <summary>
        /// Checks whether the database is existing and is ready for useage
        /// </summary>
        public static void CheckDatabaseIsReady()
        {
			try
			{
				// CheckDatabaseConnection returns true or throws, so whenever no exception occurs
				// this branch always runs.
				if (CheckDatabaseConnection())
				{
					// Now do some logic checks

					SysConfigDataAccess DataAccess = new SysConfigDataAccess();
					// The schema is set first so the existence check below queries the schema this
					// session uses.
					DataAccess.SetSessionSchema(SessionSchema);

					// check if config object exists in Config Table
					if (!DataAccess.IsConfigurationObjectExists())
						throw new Exception(_ResManager.GetString("String6", BLShared.CurrentUICulture));
				}
			}
            catch (DBUsedException ex)
            {
                throw ex;
            }
			catch (Exception ex)
			{
                // Any other failure, including the String6 exception thrown just above, is wrapped
                // in a further String6 exception with the first one as inner.
                throw new Exception(_ResManager.GetString("String6", BLShared.CurrentUICulture), ex);
			}
        }

        //--------------------------------------------------------------

        public static DBConnection ConnectionSettings
        {
            get
            {
                // This reads the configuration lazily, including the localhost rule and possible
                // message box in ReadConnection.
                if (_Connection == null)
                {
                    Log.Instance.LogMsg("Invalid attempt to read database connection settings, since Database connection setting object not yet created: try to read connection settings before creating the object", Log.Level.Warning);
                    ReadConnection();
                }

                return _Connection;
            }
        }

        //--------------------------------------------------------------

        public static string SessionSchema
        {
            get
            {
                if (_Connection == null)
                {
                    Log.Instance.LogMsg("Invalid attempt to read database connection settings, since Database connection setting object not yet created: try to read connection settings before creating the object", Log.Level.Warning);
                    ReadConnection();
                }

                // The default is the serial number plus "_default", so serial "12345" gives
                // "12345_default". A non-empty configured Schema replaces it.
                string strTemp = LicenseLogic.p_SerialNumber + "_" + "default";

                if ((_Connection.Schema != null) && (_Connection.Schema != string.Empty))
                {
                    strTemp = _Connection.Schema;
                }

                return strTemp;
            }
        }

        /// <summary>
        /// Registers a given DB connection
        /// </summary>
        /// <param name="Database">IDatabase database object to register</param>
        /// <param name="PreserveOriginal">bool flag to indicate wheter the original database object should be saved for later use</param>
        public static void RegisterDatabase(IDatabase Database, bool PreserveOriginal)
        {
 
            // Only the first preserving call saves a mirror, and later calls keep that first copy.
            // _Database must already exist when the mirror is taken.
            if( (PreserveOriginal) && (_MirrorDatabase == null))
                _MirrorDatabase = (IDatabase)_Database.Clone();

            // The passed object replaces the current one whether or not a mirror was saved.
            _Database = Database;
        }

        //-----------------------------------------------------------------------

        /// <summary>
        /// This function registers the original database object if its available, otherwise calls the CreateDatabase() function 
        /// </summary>
        public static Boolean RegisterOriginalDatabase()
        {
            // Without a mirror, the database is rebuilt from the configuration file. With one, a
            // clone is used, so the mirror stays unchanged for later restores.
            if( _MirrorDatabase == null )
            {
                Log.Instance.LogMsg("Invalid attempt to register original database , since Database object not yet created: try to access DB before creating the DB object",Log.Level.Warning);
                CreateDatabase();
            }
            else
                _Database = (IDatabase)_MirrorDatabase.Clone();

			// The connection is opened and closed again to verify the restored database. A failure
			// is wrapped as String5.
			try
			{
				_Database.OpenConnection();
				return true;
			}
			catch (Exception ex)
			{
				throw new Exception(_ResManager.GetString("String5", BLShared.CurrentUICulture), ex);
			}
			finally
			{
				_Database.CloseConnection();
			}
        }

        #endregion
   }
}
