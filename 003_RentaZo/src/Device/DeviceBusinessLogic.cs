/*
 * Wraps a device data-access object that moves data between a connected device and a local SQLite
 * file plus a wave file folder. The constructor picks the file path and connection string by
 * connected device type, prepares folders for the chosen mode, and builds _DataAccess, which most
 * properties and both Export and Import forward to. Export mode empties the wave file folder and
 * removes any earlier database file before export objects are created. Import mode only ensures
 * the data folder exists and gives the device address to the data access object. Callers construct
 * in a mode, set the progress callbacks, then call the matching Export or Import.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using RentaZo.Base_Classes;


namespace RentaZo.Device
{
    public class DeviceBusinessLogic
    {
        #region "Variables"
  
        /// <summary>
        /// Stays null until the constructor's setup succeeds for Export or Import. Every forwarding
        /// property and both Export and Import dereference it, so an enum value outside Modes
        /// leaves them throwing.
        /// </summary>
        private DeviceDataAccess _DataAccess;
        private string _DataFile;
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.Device.DeviceStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Built from the public folder, then Documents, the company label and UAS\Data. If the
        /// public folder is C:\Users\Public, this gives
        /// C:\Users\Public\Documents\&lt;label&gt;\UAS\Data; the wave folder and both database
        /// paths sit under the same path.
        /// </summary>
        private string _DataFolder = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UAS\\Data";
        private string _WaveFileFolder = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UAS\\Data" + "\\WaveFiles";
        /// <summary>
        /// Selected in the constructor when the device type is GARRALIA270_mk1. Its Data Source is
        /// the same file that _DataFile names for that type, which SetupExportEnvironment deletes
        /// before export.
        /// </summary>
        private string _DeviceConnectionString_garralia270_mk1 = "Data Source=" + BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UAS\\Data" + "\\predmain.db" + ";Version=3;New=True;Compress=True;";
        private string _DeviceConnectionString_garralia270_mk2 = "Data Source=" + BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UAS\\Data" + "\\predmain_garralia270_mk2.db" + ";Version=3;New=True;Compress=True;";
        private string _DeviceIPAddress = "192.168.200.1";

        #endregion

        #region "Constructor"

        /// <summary>
        /// Constructor to Create an instance of DeviceBusinessLogic. The ipAddress is device ipAddress.
        /// </summary>
        /// <param name="CurrentMode"></param>
        /// <param name="ipAddr"></param>
        public DeviceBusinessLogic(Modes CurrentMode, string ipAddr)
        {
            try
            {
                #region "Set File String"
                // Only the two GARRALIA270 types pick a file and a connection string. For any other
                // type, _DataFile stays null and the connection string stays empty.
                if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1)
                    _DataFile = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UAS\\Data" + "\\predmain.db";
                else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2)
                    _DataFile = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UAS\\Data" + "\\predmain_garralia270_mk2.db";
                #endregion

                #region "Device Connection String"
                string strDeviceConnetionString=string.Empty;
                if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1)
                    strDeviceConnetionString = this._DeviceConnectionString_garralia270_mk1;
                else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2)
                    strDeviceConnetionString = this._DeviceConnectionString_garralia270_mk2;
                #endregion
                // Set before the mode branches because only the import data access object receives
                // the address; the export one is built without it.
                _DeviceIPAddress = ipAddr;
                if (CurrentMode.Equals(Modes.Export))
                {
                    // SetupExportEnvironment returns true or throws, and a throw lands in the
                    // catch below, so the data access object is built only after the folders are
                    // prepared.
                    if (SetupExportEnvironment())
                    {
                        _DataAccess = new DeviceDataAccess(strDeviceConnetionString, _WaveFileFolder, _DataFolder);
                        // Called once here, right after construction, so the export objects exist
                        // before Export() calls ExportData.
                        _DataAccess.CreateExportObjects();
                    }

                }
                else if (CurrentMode.Equals(Modes.Import))
                {
                    if (SetupImportEnvironment())
                    {
                        // Unlike export, no setup call follows construction; Import() goes
                        // straight to ImportData.
                        _DataAccess = new DeviceDataAccess(strDeviceConnetionString, _WaveFileFolder, _DataFolder, _DeviceIPAddress);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message of the original exception is carried into the GARRALIAException. If
                // setup throws, _DataAccess stays null, and the properties that forward to it will
                // throw.
                throw new GARRALIAException(ex.Message, "DeviceBusinessLogic", "DeviceBusinessLogic(Modes CurrentMode, String ipAddr)");
            }
        }

        #endregion

        #region "Properties"

        public List<string> CategoryIDs
        {
            get
            {
                return _DataAccess.CategoryIDs;
            }
        }

        /// <summary>
        /// Null when the connected device type is neither GARRALIA270 variant.
        /// </summary>
        public string SQLiteFileName
        {
            get { return _DataFile; }
        }

        public string DeviceIPAddress
        {
            get
            {
                return _DeviceIPAddress;
            }
            set
            {
                _DeviceIPAddress = value;
                // Only this field changes. _DataAccess got ipAddr in the constructor, and this
                // setter does not pass the new value on to it.
                Log.Instance.LogMsg("IPaddress of device set to " + _DeviceIPAddress + " in case of additional wave file transfers.", Log.Level.Verbose);
            }
        }

        public bool ErrorsWarningsOccured
        {
            get
            {
                return _DataAccess.ErrorsWarningsOccured;
            }
        }

        #endregion

        #region "Environment"

        /// <summary>
        /// Sets up the environment for exporting to the Ultransalysis Suite. It make sure the data folder exists,
        /// recreates the wavefile folder, and deletes the ultrawave suite export file if it exists.
        /// </summary>
        /// <returns></returns>
        private bool SetupExportEnvironment()
        {
            // Order matters: the data folder must exist before the wave folder beneath it is
            // recreated. The wave folder is deleted recursively and recreated empty, and the old
            // database file is removed, so each export starts from an empty folder and no file.
            // File.Exists returns false for a null _DataFile.
            try
            {
                if (!Directory.Exists(_DataFolder))
                {
                    Directory.CreateDirectory(_DataFolder);
                }

                if (Directory.Exists(_WaveFileFolder))
                {
                    Directory.Delete(_WaveFileFolder, true);
                }
                Directory.CreateDirectory(_WaveFileFolder);

                if (File.Exists(_DataFile))
                {
                    File.Delete(_DataFile);
                }

                return true;
            }
            catch (FieldAccessException ex)
            {
                Log.Instance.LogMsg("SQLite file error: " + ex.Message, Log.Level.Error);
                // The resource text may hold literal \n sequences, which become real newlines, and
                // _DataFile fills {0}. Only the logged line keeps the original message; the
                // constructor then wraps this exception's text in a GARRALIAException.
                throw new Exception(string.Format(_ResManager.GetString("String1", BLShared.CurrentUICulture).Replace("\\n", "\n"), _DataFile));
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("SQLite folder error: " + ex.Message, Log.Level.Error);
                // Same pattern with String2, filling {0} with the data folder path.
                throw new Exception(string.Format(_ResManager.GetString("String2", BLShared.CurrentUICulture).Replace("\\n", "\n"), _DataFolder));
            }
        }

        /// <summary>
        /// Sets up the environment for importing from the device. It simply ends sure the data folder exists.
        /// </summary>
        /// <returns></returns>
        private bool SetupImportEnvironment()
        {
            try
            {
                // Import needs only the data folder; the wave file folder is neither created nor
                // cleared here.
                if (!Directory.Exists(_DataFolder))
                {
                    Directory.CreateDirectory(_DataFolder);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error creating wavefile folder : " + ex.Message, Log.Level.Error);
                throw ex;
            }
        }

        #endregion

        #region "Logic"

        /// <summary>
        /// Forwards to _DataAccess with no caching, so it reflects whatever state that object holds
        /// at the time of the call.
        /// </summary>
        public string Statistics
        {
            get
            {
                return _DataAccess.Statistics;
            }
        }

        /// <summary>
        /// Export Data from the device. Creates the sqlite db, and the wavefile folder, then exports the 
        /// data from the device.
        /// </summary>
        /// <returns></returns>
        public bool Export()
        {
            // Returns true or throws; a failure in ExportData reaches the caller as a
            // GARRALIAException from the catch below.
            bool Status = false;
            try
            {
                    // Errors from ExportData are rethrown as GARRALIAException carrying only the
                    // message.
                    _DataAccess.ExportData();
                    Status = true;
            }
            catch (Exception ex)
            {
                Status = false;
                throw new GARRALIAException(ex.Message, "DeviceBusinessLogic", "Export()");
            }

            if (!Status)
            {
                try
                {
                    if (File.Exists(_DataFile))
                    {
                        File.Delete(_DataFile);
                    }

                    if (Directory.Exists(_WaveFileFolder))
                    {
                        Directory.Delete(_WaveFileFolder, true);
                    }
                }
                catch (Exception ex)
                {
                    throw new GARRALIAException(ex.Message, "DeviceBusinessLogic", "Export()");
                }
            }

            return Status;
        }

        /// <summary>
        /// Imports Data to the Device
        /// </summary>
        /// <returns></returns>
        public bool Import()
        {
            // Returns true on success; any failure in ImportData is rethrown as a
            // GARRALIAException with only the original message.
            try
            {
                _DataAccess.ImportData();
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceBusinessLogic", "Import()");
            }
        }

        public static void UploadGARRALIA270Key()
        {
        }

        #endregion

        /// <summary>
        /// Like the other progress callbacks below, this is stored on _DataAccess rather than here,
        /// so whatever is set before Export or Import is what that object holds while it runs.
        /// </summary>
        public ProgressValueDelegate p_ProgressValueDelegate
        {
            get
            {
                return _DataAccess.p_ProgressValueDelegate;
            }
            set
            {
                _DataAccess.p_ProgressValueDelegate = value;
            }
        }

        public ProgressStringDelegate p_ProgressStringDelegate
        {
            get
            {
                return _DataAccess.p_ProgressStringDelegate;
            }
            set
            {
                _DataAccess.p_ProgressStringDelegate = value;
            }
        }

        public SubProgressStringDelegate p_SubProgressStringDelegate
        {
            get
            {
                return _DataAccess.p_SubProgressStringDelegate;
            }
            set
            {
                _DataAccess.p_SubProgressStringDelegate = value;
            }
        }

        public SubProgressValueDelegate p_SubProgressValueDelegate
        {
            get
            {
                return _DataAccess.p_SubProgressValueDelegate;
            }
            set
            {
                _DataAccess.p_SubProgressValueDelegate = value;
            }
        }

        public HideSubProgressDelegate p_HideSubProgressDelegate
        {
            get
            {
                return _DataAccess.p_HideSubProgressDelegate;
            }
            set
            {
                _DataAccess.p_HideSubProgressDelegate = value;
            }
        }

        /// <summary>
        /// Static, so it is already set when the instance field initializers above build their
        /// paths from it.
        /// </summary>
        private static string _CompanyLabel = "MINENOR";

        /// <summary>
        /// The constructor acts only on these two values; any other cast value skips setup and
        /// leaves _DataAccess null.
        /// </summary>
        public enum Modes
        {
            Export = 0,
            Import = 1
        }
    }
}
