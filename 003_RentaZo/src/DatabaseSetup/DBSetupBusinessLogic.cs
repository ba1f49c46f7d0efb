/*
 * Stores database connection settings, prepares the database and checks that the PostgreSQL
 * service is running, reporting problems to the user in message boxes. A DBConnection built in the
 * constructor is passed to the data-access layer for connection checks and object creation, then
 * saved to the XML application configuration by ApplySettings. The static service helpers share
 * the static _RealServiceName: IsMatch sets it while ValidateService scans a host's services, and
 * ServicePath then reads it through DatabaseServicePath to find the install directory with a WMI
 * query. Most failures are logged and rethrown, while the service helpers show the error and
 * return false or null.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Windows.Forms;
using System.IO;
using System.Management;
using RentaZo.Base_Classes;
using System.Resources;
using System.Reflection;
using RentaZo.Base_Classes.XML;

namespace RentaZo.DatabaseSetup
{
    /// <summary>
    /// this class will  connects to the database and will create  tables  and disconnect and shows messages  with message boxes
    /// </summary>
    public class DbSetupBusinessLogic
    {
        #region Setting File Section

        /// <summary>
        /// Created only when the constructor gets SetupTypes.InitDatabase, so the instance methods
        /// that use it need that setup type.
        /// </summary>
        private DbSetupDataAccess _DataAccess;
        /// <summary>
        /// Filled from the constructor arguments and reused by the private ApplySettings, so the
        /// stored configuration matches the connection that was checked.
        /// </summary>
        private DBConnection _Connection;
        /// <summary>
        /// Shared by the static service helpers to load localized message box titles and texts for
        /// BLShared.CurrentUICulture.
        /// </summary>
        private static ResourceManager _ResManager = new ResourceManager("RentaZo.DatabaseSetup.DbSetupStrings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Chooses what the constructor prepares: InitDatabase also builds the data-access object,
        /// while ApplaySetting only fills the connection.
        /// </summary>
        public enum SetupTypes
        {
            InitDatabase,
            ApplaySetting

        }

        /// <summary>
        /// creates an instance of this type
        /// </summary>
        public DbSetupBusinessLogic(SetupTypes Type, string DbProvider, string ServerHostName, string ServerPort, string DatabaseName, string SchemaName, string DbUserName, string UserPassword)
        {
            // The connection is fully populated before the switch so DbSetupDataAccess receives
            // every parameter.
            try
            {
                _Connection = new DBConnection();

                _Connection.Provider = DbProvider;
                _Connection.ServerHost = ServerHostName;
                _Connection.ServerPort = ServerPort;
                _Connection.Database = DatabaseName;
                _Connection.Schema = SchemaName;
                _Connection.UserName = DbUserName;
                _Connection.Password = UserPassword;

                switch (Type)
                {
                    case SetupTypes.InitDatabase:

                        _DataAccess = new DbSetupDataAccess(_Connection);
                        break;


                }
            }
            catch (Exception ex)
            {
                // The error is logged before it is rethrown, so the caller still sees the failure.
                Log.Instance.LogMsg("Error creating database object: " + ex.Message, Log.Level.Error);
                throw ex;
            }
        }

        

        #endregion

        /// <summary>
        /// Unlike InitializeDatabase, it creates the database objects without asking whether they
        /// are needed. It returns false if the connection check or object creation fails, and the
        /// settings are stored only after both succeed.
        /// </summary>
        public bool ForceInitializeDatabase()
        {
            try
            {
                bool UpdateConfigOK = false;
                if (_DataAccess.CheckDatabaseConnection())
                {
                    // The schema move result only decides whether a log line is written;
                    // initialization goes on either way.
                    if (BLShared.MovePublicSchemaToDefault())
                        Log.Instance.LogMsg("Moved public schema to default during ForceInitializeDatabase.",Log.Level.Verbose);

                    if (_DataAccess.CreateDatabaseObjects())
                    {
                        UpdateConfigOK = ApplySettings();
                    }                   
                }
                return UpdateConfigOK;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error creating database object: " + ex.Message, Log.Level.Error);
                throw ex;
            }
        }


        /// <summary>
        /// Initializes the database.
        /// When reinitialisation is allowed and needed, the database objects are created before the settings are applied.
        /// </summary>
        public bool InitializeDatabase(bool ReInintAllowed)
        {
            try
            {
                bool UpdateConfigOK = false;
                if (_DataAccess.CheckDatabaseConnection())
                {
                    // Without permission to reinitialize, the schema is left alone and only the
                    // connection settings are stored.
                    if (ReInintAllowed)
                    {
                        if (BLShared.MovePublicSchemaToDefault())
                            Log.Instance.LogMsg("Moved public schema to default during InitializeDatabase.",Log.Level.Verbose);

                        // Objects are created only when the data layer reports they are needed;
                        // otherwise the existing database is kept and just the settings are
                        // stored.
                        if (_DataAccess.InitializeDatabaseNeeded())
                        {
                            if (_DataAccess.CreateDatabaseObjects())
                                UpdateConfigOK = ApplySettings();

                        }
                        else
                            UpdateConfigOK = ApplySettings();
                    }
                    else
                        UpdateConfigOK = ApplySettings();
                }
                else
                    UpdateConfigOK = false;

                return UpdateConfigOK;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error initializing database object: " + ex.Message, Log.Level.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Initializes the database and updates to this phase db
        /// </summary>
        public static  bool InitializeAndUpdateDatabase()
        {
            try
            {
                bool UpdateConfigOK = false;
                // Being static, this uses the parameterless data-access constructor instead of an
                // instance connection.
                DbSetupDataAccess dataAccess = new DbSetupDataAccess();

                if (dataAccess.CreateDatabaseObjects())
                {
                    // The version is reset to Initial after fresh objects exist and before the
                    // version updates run.
                    BLShared.CurrentVersion = BLShared.UASVersions.Initial;
                    UpdateConfigOK = NewVersionUpdates();
                }

                return UpdateConfigOK;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error initializing database object: " + ex.Message, Log.Level.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Runs the data layer's version update and returns its result.
        /// </summary>
        public static bool NewVersionUpdates()
        {
            try
            {
                return DbSetupDataAccess.VersionUpdate();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as GARRALIAException carrying only the original message.
                throw new GARRALIAException(ex.Message, "DbSetupBusinessLogic", "NewVersionUpdates()");
            }
        }

        /// <summary>
        /// Applys the settings.
        /// </summary>
        private bool ApplySettings()
        {
            // Instance wrapper that saves this object's own connection through the static
            // overload.
            try
            {
                return ApplySettings(_Connection);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("storing database configuration parameters.", Log.Level.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Applys the settings.
        /// </summary>
        public static bool ApplySettings(DBConnection Connection)
        {
            // Returns true once the parameters are written; on any failure it logs and rethrows,
            // so it never returns false.
            try
            {
                //store the connection parameters in the application configuration
                XMLAppConfig xml = new XMLAppConfig();
                xml.StoreDataBaseParameters(Connection);
                Log.Instance.LogMsg("frmDbSetup: Database connection was successful. Need to restart the Application", Log.Level.Verbose);

                return true;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("storing database configuration parameters.", Log.Level.Error);
                throw ex;
            }
        }


        /// <summary>
        /// Validates the service.
        /// </summary>
        /// <param name="HostName">Name of the host.</param>
        public static bool ValidateService(string HostName)
        {
            string Host = string.Empty;

            // Only the exact, case-sensitive string "localhost" is checked, using the local
            // computer name; any other host returns true at once without querying its services.
            if (HostName == "localhost")
                Host = SystemInformation.ComputerName;
            else
            {
                Host = HostName;
                return true;
            }

            try
            {
                ServiceController[] scServices;
                scServices = ServiceController.GetServices(Host);


                // IsMatch stores the matching service name in _RealServiceName as a side effect,
                // and the ServiceController below is opened with that name.
                if (Array.Exists<ServiceController>(scServices, IsMatch))
                {
                    // Open the matched service and check its status.

                    ServiceController sc = new ServiceController(_RealServiceName, Host);

                    if (sc.Status != ServiceControllerStatus.Running)
                    {
                        Log.Instance.LogMsg("frmDbSetup: PostGreSQL Service is currently not running on the given host.", Log.Level.Error);

                        // Resource texts hold a literal backslash followed by n, which the Replace
                        // call turns into a real line break.
                        DialogResult ServiceStartresult = MessageBox.Show(_ResManager.GetString("String1", BLShared.CurrentUICulture).Replace("\\n", "\n"), _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (ServiceStartresult == DialogResult.Yes)
                        {

                            // The service gets 5 seconds to reach Running after Start.
                            TimeSpan timeout = new TimeSpan(0, 0, 5);

                            DateTime CurrentTime = System.DateTime.Now;

                            sc.Start();

                            // Polls with Refresh because Status is cached; a service running after
                            // 2 seconds ends the loop early, otherwise the loop stops once 5
                            // seconds have passed.
                            while (sc.Status != ServiceControllerStatus.Running)
                            {
                                sc.Refresh();
                                if (System.DateTime.Now.Subtract(CurrentTime) >= timeout)
                                    break;
                            }

                            // The final status decides the result, so a service that needed longer
                            // than the timeout is reported as failed.
                            if (sc.Status == ServiceControllerStatus.Running)
                            {
                                Log.Instance.LogMsg("frmDbSetup: PostGreSQL Service is sucessfully started on the given host.", Log.Level.Error);
                                return true;
                            }
                            else
                            {
                                Log.Instance.LogMsg("frmDbSetup: PostGreSQL Service starts, failed on the given host.", Log.Level.Error);
                                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                        else
                            return false;
                    }
                    else
                        return true;
                }
                else
                {
                    // No service on the host has a name containing either search string.
                    MessageBox.Show(_ResManager.GetString("String3", BLShared.CurrentUICulture), _ResManager.GetString("String4", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an unreachable host, is shown to the user and turned into
                // false.
                MessageBox.Show(ex.Message.ToString(), _ResManager.GetString("String5", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Gets the install directory of the database service.
        /// </summary>
        public static string DatabaseServicePath(string HostName)
        {
           
                // The path lookup uses the name found during validation; for a host other than
                // "localhost" no search runs, so _RealServiceName keeps whatever value it held
                // before.
                if (ValidateService(HostName))
                    return ServicePath(_RealServiceName);
                else
                    return string.Empty;
           
        }

        /// <summary>
        /// Helper function for serivce search.
        /// </summary>
        /// <param name="sc">Service controller.</param>
        private static bool IsMatch(ServiceController sc)
        {
            // Contains is case-sensitive, and Array.Exists stops at the first match, so the first
            // matching service in the array supplies the name.
            if (sc.ServiceName.Contains(_SearchServiceName) || sc.ServiceName.Contains(_SearchServiceName2))
            {
                _RealServiceName = sc.ServiceName.ToString();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The two substrings a service name is searched for.
        /// </summary>
        private static string _SearchServiceName = "postgresql";
        private static string _SearchServiceName2 = "pgsql";
        /// <summary>
        /// Written by IsMatch and read by ValidateService and DatabaseServicePath; it starts empty.
        /// </summary>
        private static string _RealServiceName = string.Empty;

        /// <summary>
        /// Helper function to get service path.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        private static string ServicePath(string serviceName)
        {
            string serviceExePath = null;

            try
            {
                // Backslashes and double quotes are escaped so the name can sit inside the quoted
                // string of the WQL query.
                string escapedName = serviceName.Replace("\\", "\\\\").Replace("\"", "\\\"");

                using (ManagementObjectSearcher moSearcher = new ManagementObjectSearcher("SELECT PathName from Win32_Service where Name =\"" + escapedName + "\""))
                {
                    // If several services match, the last one's PathName is kept; with none, the
                    // path stays null.
                    foreach (ManagementObject moService in moSearcher.Get())
                    {
                        serviceExePath = moService["PathName"].ToString();
                    }
                }

                if (!string.IsNullOrEmpty(serviceExePath))
                    serviceExePath = Path.GetDirectoryName(serviceExePath.Substring(0, serviceExePath.IndexOf("exe") + ("exe".Length)));

            }
            catch (Exception ex)
            {
                // On failure the error is shown and the method returns whatever path was found so
                // far, usually null.
                MessageBox.Show(ex.Message.ToString(), _ResManager.GetString("String5", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            return serviceExePath;
        }
    }
}
