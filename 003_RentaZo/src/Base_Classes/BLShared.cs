/*
 * Holds process-wide static state: the signed-in and default users, database IDs, cultures,
 * connected device type, stored schema version, trial data, and fixed names and file paths under
 * the public documents folder. Layout and start settings move between XML files and static fields:
 * the Read methods load them, LayoutSettings and StartConfigurations select or lazily load the
 * entry in use, and the Save and Remove methods write or delete them. ReadCurrentVersion should
 * run before ReadLayoutSettings and MovePublicSchemaToDefault, since both branch on
 * CurrentVersion, which is Initial until then. Other helpers fit images into icons, convert units,
 * round numbers and build random test data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO;
using RentaZo.Login;
using RentaZo.Node;
using System.Xml.Serialization;


namespace RentaZo.Base_Classes
{
    /// <summary>
    /// Every member is static, so each value here lives for the whole process and is shared by
    /// every caller that touches this class.
    /// </summary>
    public static class BLShared
    {

        /// <summary>
        /// Reads the machine-wide public profile folder from an environment variable. Windows major
        /// version 6 and later define %PUBLIC%, while earlier releases only have %ALLUSERSPROFILE%.
        /// If the variable is not defined, ExpandEnvironmentVariables returns the text unchanged,
        /// such as "%PUBLIC%", and every file path below is then built on that literal.
        /// </summary>
        public static string GetAllUsersPublicFolder()
        {
            if (Environment.OSVersion.Version.Major > 5)
                return Environment.ExpandEnvironmentVariables("%PUBLIC%");
            else
                return Environment.ExpandEnvironmentVariables("%ALLUSERSPROFILE%");
        }

        /// <summary>
        /// Null until the login code assigns CurrentUser. UserDockConfigFileName and LayoutSettings
        /// dereference it inside try blocks that log the resulting error, and
        /// SaveStartConfiguration checks it for null first.
        /// </summary>
        private static LoginUser _CurrentUser = null;
        /// <summary>
        /// Cached result of the lookup in DefaultUser. It stays null after a failed lookup, so the
        /// next read tries again.
        /// </summary>
        private static LoginUser _DefaultUser = null;
        /// <summary>
        /// Both database IDs are nullable and stay null until a caller sets them. This class only
        /// stores them.
        /// </summary>
        private static int? _CurrentDatabaseID = null;
        private static int? _RescueDatabaseID = null;

        private static string _DemoDataBaseName = "DEMO_DATA";
        /// <summary>
        /// Node name that CreateTrialModeDatabase looks up and deletes before restoring the demo
        /// data.
        /// </summary>
        private static string _RescueDatabaseName = "RESCUE";

        /// <summary>
        /// Fixed labels with no setter, exposed through the branch-name properties below.
        /// </summary>
        private static string _DMBranchNodeName = "Imported from DM";
        private static string _170BranchNodeName = "Imported from IXVILIO";
        private static string _270BranchNodeName = "Imported from MINENOR";

        /// <summary>
        /// Folder segment placed between "\Documents\" and "\UAS" in every path field that follows.
        /// </summary>
        private static string _CompanyLabel = "MINENOR";
        /// <summary>
        /// Static field initializers run in the order they are written, so _CompanyLabel is already
        /// set when this line runs. Moving _CompanyLabel below these paths would leave it null
        /// here, and the concatenation would quietly give "...\Documents\\UAS\LayoutConfig.xml".
        /// The environment is read once, during type initialization.
        /// </summary>
        private static string _LayoutConfigFileName = GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\UAS\LayoutConfig.xml";
        private static string _DockConfigFileName = GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\UAS\DockConfig.xml";
        private static string _StartConfigFileName = GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\UAS\StartConfig.xml";
        private static string _ProxySettingFileName = GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\UAS\ProxyConfig.xml";
        /// <summary>
        /// Unlike the file paths, this is the folder itself, with no trailing backslash.
        /// </summary>
        private static string _TempWavFolder = GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\UAS";
        /// <summary>
        /// All loaded layout configurations, one per user in the normal case. SaveLayoutSettings
        /// replaces the entry that has the same UserID, while ReadLayoutSettings either replaces
        /// the whole list or appends to it.
        /// </summary>
        private static List<LayoutConfig> _LayoutConfigs = new List<LayoutConfig>();
        /// <summary>
        /// Cached configuration returned by LayoutSettings. Once set, it is not chosen again when
        /// CurrentUser changes; only RemoveLayoutSettings resets it to null.
        /// </summary>
        private static LayoutConfig _LayoutConfig = null;
        /// <summary>
        /// Loaded lazily through StartConfigurations. It is null when the start file is missing or
        /// could not be read.
        /// </summary>
        private static StartConfig _StartConfig = null;

        private static string _DefaultOperatorName = "default";
        /// <summary>
        /// Target canvas for GetImage(byte[]). ReSizeImage fits images into 26 by 20 pixels.
        /// </summary>
        private static Size _TreeNodeIconSize = new Size(26, 20);

        /// <summary>
        /// Holds the main tree control handed over by SetRefutMainTree, so that other code can
        /// reach it through GetRefutMaintTree. It is null until that call.
        /// </summary>
        private static Infragistics.Win.UltraWinTree.UltraTree _ref_utMainTree = null;

        /// <summary>
        /// The connected device starts as unknown through _deviceTypeConnected until a caller sets
        /// DeviceTypeConnected.
        /// </summary>
        public enum DeviceType
        {
            unknown,
            IXVILIO,
            GARRALIA270_mk1,
            GARRALIA270_mk2
        };

        /// <summary>
        /// Schema milestones in upgrade order. Members take implicit values that start at 0 for
        /// Initial and rise by one, and ReadCurrentVersion casts the stored integer setting
        /// straight into this enum. Inserting or reordering members therefore changes which
        /// milestone each stored number means. For example,
        /// Add_Layout_Configuration_Per_User_2010Apr06 is 31 and
        /// Issue_Fixed_With_Schema_Transfer_2010Apr19 is 33; these are the two thresholds compared
        /// in this class.
        /// </summary>
        public enum UASVersions
        {
            Initial,
            Include_Root_Parent_2009Apr10,
            Make_MeasurePara_Global_2009May27,
            Create_IXVILIO_SurveyLog_2009May28,
            Create_IXVILIO_SurveyUpload_2009June10,
            MesPara_NewColumns_And_Defaults2009June13,
            Point_Comment_Change_2009July14,
            System_Setting_Change_2009Aug12,
            Correct_NonUltrasonic_Alarm_Trriger2009Aug28,
            Create_Event_Narrative_2009Sept09,
            Validate_Survey_Names_2009Sept15,
            Add_New_Sensors_2009Sept21,
            Invert_Warning_Alert_Alarm_levels_2009Sept28,
            Modify_alert_value_column_2009Sept29,
            Validate_TreeNode_Names_2009Sept16,
            Insert_SystemSetting_LatestVersion_2009Oct06,
            Insert_SystemSetting_TempUnit_2009Oct12,
            Add_Sensor_Parameter_Columns_2009Oct27,
            Change_SensorSeq_Current_Value_2009Oct27,
            Alarm_DeleteCascade_With_Sensors_2009Oct28,
            Add_270Survey_Parameter_Columns_2009Nov04,
            UpdateAlarmIcon_2009Nov06,
            Add_User_Owned_Sensors_2009Nov09,
            Insert_SystemSetting_TDPoints_2009Nov30,
            Insert_SystemSetting_Allowed_TrialLaunches_2010Jan20,            
            Insert_SystemSetting_InitDate_DemoData_2010Jan21,
            Insert_Config_NavigationPin_Icon_2010Mar08,
            Add_Navigation_Pane_2010Mar08,
            Add_Humidity_Accelarometer_SensorTypes_2010Mar11,
            Add_Humidity_Accelarometer_Tables_2010Mar12,
            Insert_SystemSetting_AccelerationUnit_2010Mar22,
            Add_Layout_Configuration_Per_User_2010Apr06,
            Move_Public_Shema_To_Default_2010Apr09,
            Issue_Fixed_With_Schema_Transfer_2010Apr19,
            Add_Needle_USSensors_Modify_Existing_Names_2010May31,
            Change_Accelerometer_mVG_Sensors_2010June03,
            Add_Compressed_Column_To_WaveFile_2010Aug19,
            Compress_Existing_Wavefiles_2010Aug23,
            Add_ImageName_Column_To_SysImage_2010Oct01,
            Add_Sensor_Parameter_Columns_2009Oct27_RerunForBugFix,
            Add_Humidity_Accelarometer_Tables_2010Mar12_RerunForBugFix,
            Add_Navigation_Pane_2010Mar08_RerunForBugFix,
            Rename_Sensors_Name_2011April27,
            Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17,
            Update_MeasurementNodes_names_and_Add_speed_for_vib_dyn_2012November16,
            Update_root_parent_id_2013February15,
            Add_SpecialFFTFunction_Column_To_FFTComments_2014May06,
            Update_ParaDish1_Default_Mixer_2014December12,
            Update_CategoryDetails_Columns_2014December12,
            UBS_Sensor_Type,
            ADC_column_in_WaveformTable
        }

        /// <summary>
        /// Values follow declaration order, from English as 0 through Russian as 7.
        /// </summary>
        public enum UILanguages
        {
            English,
            Nederlands,
            Français,
            German,
            Italian,
            Spanish,
            EnglishMINENOR,
            Russian
        }

        /// <summary>
        /// None has value 0, so it is the default of an unassigned UIStatus.
        /// </summary>
        public enum UIStatus
        {
            None,
            Completted,
            UserCanceled,
            ErrorOccured,
            ModifyInProgress
        }

        /// <summary>
        /// Values follow declaration order; NewEntry is 0 and is also the default of an unassigned
        /// UIModes.
        /// </summary>
        public enum UIModes
        {
            NewEntry,
            EditEntry,
            DeleteEntry,
            Browse
        }

        /// <summary>
        /// Fixed en-US culture exposed through DefaultCulture. It is never replaced.
        /// </summary>
        private static System.Globalization.CultureInfo _DefaultCulture = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Null until the CurrentCulture setter runs. Reading CurrentCulture before then throws
        /// NullReferenceException on the getter's first line.
        /// </summary>
        private static System.Globalization.CultureInfo _CurrentCulture = null;
        private static System.Globalization.CultureInfo _CurrentUICulture = null;
        private static System.Globalization.CultureInfo _PCCulture = null;
        /// <summary>
        /// Last short-time pattern written into _CurrentCulture. Because it starts empty, the first
        /// read of CurrentCulture rewrites the pattern for any culture whose short pattern is not
        /// empty.
        /// </summary>
        private static string _ShortTimePattern = string.Empty;
        public static System.Globalization.CultureInfo DefaultCulture
        {
            get
            {
                return _DefaultCulture;
            }
        }
        public static System.Globalization.CultureInfo CurrentCulture
        {
            get
            {
                // The pattern is recomputed only when the culture's ShortTimePattern differs from
                // the cached one. That happens on the first read, or after a culture with a
                // different pattern is assigned. The culture must be writable, for example one
                // made with new CultureInfo(name); assigning ShortTimePattern on a read-only
                // culture throws InvalidOperationException.
                if (_CurrentCulture.DateTimeFormat.ShortTimePattern != _ShortTimePattern)
                {
                    // Drops the seconds from the long pattern: en-US "h:mm:ss tt" becomes "h:mm
                    // tt". A long pattern without ":ss" is copied unchanged.
                    _ShortTimePattern = _CurrentCulture.DateTimeFormat.LongTimePattern.Replace(":ss", "");
                    _CurrentCulture.DateTimeFormat.ShortTimePattern = _ShortTimePattern;
                }
                return _CurrentCulture;
            }
            set
            {
                // Only stores the culture. The short-time adjustment waits until the next read of
                // CurrentCulture.
                _CurrentCulture = value;
            }
        }

        public static System.Globalization.CultureInfo PCCulture
        {
            get
            {
                return _PCCulture;
            }
            set
            {
                // Unlike CurrentCulture, the seconds are removed at once on assignment, with the
                // same ":ss" removal. A null value is stored and then throws
                // NullReferenceException on the next line.
                _PCCulture = value;
                _PCCulture.DateTimeFormat.ShortTimePattern =
                    _PCCulture.DateTimeFormat.LongTimePattern.Replace(":ss", "");
            }
        }

        /// <summary>
        /// Stored and returned as given, with no change to the time pattern.
        /// </summary>
        public static System.Globalization.CultureInfo CurrentUICulture
        {
            get
            {
                return _CurrentUICulture;
            }
            set
            {
                _CurrentUICulture = value;
            }
        }        

        public static LoginUser CurrentUser
        {
            get
            {
                return _CurrentUser;
            }
            set
            {
                _CurrentUser = value;
            }
        }

        private static DeviceType _deviceTypeConnected = DeviceType.unknown;

        public static DeviceType DeviceTypeConnected
        {
            get
            {
                return _deviceTypeConnected;
            }
            set
            {
                _deviceTypeConnected = value;
            }
        }

        public static LoginUser DefaultUser
        {
            get
            {                
                try
                {
                    // The lookup runs only while the cache is null. Any exception from
                    // LoginUserManager is logged with its message only, and the getter then
                    // returns null, so a caller that reads DefaultUser.UserID gets a
                    // NullReferenceException.
                    if (_DefaultUser == null)                    
                        _DefaultUser = LoginUserManager.RetrieveLoginUser("kmus", "kmus");
                }
                catch (Exception ex)
                {
                    Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                }

                return _DefaultUser;
            }
            set
            {
                // Assigning null makes the next read perform the lookup again.
                _DefaultUser = value;
            }

        }

        /// <summary>
        /// Stores the control reference. The ref keyword passes the caller's variable by reference
        /// only for the duration of this call, so reassigning that variable later does not change
        /// what is stored here.
        /// </summary>
        public static void SetRefutMainTree(ref Infragistics.Win.UltraWinTree.UltraTree ref_utMaintTree)
        {
            _ref_utMainTree = ref_utMaintTree;
        }
        /// <summary>
        /// Returns whatever SetRefutMainTree stored, or null if it has not been called.
        /// </summary>
        public static Infragistics.Win.UltraWinTree.UltraTree GetRefutMaintTree()
        {
            return _ref_utMainTree;
        }


        public static int? CurrentDatabaseID
        {
            get
            {
                return _CurrentDatabaseID;
            }
            set
            {
                _CurrentDatabaseID = value;
            }
        }

        public static int? RescueDatabaseID
        {
            get
            {
                return _RescueDatabaseID;
            }
            set
            {
                _RescueDatabaseID = value;
            }
        }

        /// <summary>
        /// This and the following name properties have no setters, so the values declared at the
        /// top of the class stay fixed for the process.
        /// </summary>
        public static string DemoDatabaseName
        {
            get
            {
                return _DemoDataBaseName;
            }
        }

        public static string RescueDatabaseName
        {
            get
            {
                return _RescueDatabaseName;
            }
        }

        public static string DMBranchNodeName
        {
            get
            {
                return _DMBranchNodeName;
            }
        }

        public static string GARRALIA170BranchNodeName
        {
            get
            {
                return _170BranchNodeName;
            }
        }

        public static string GARRALIA270BranchNodeName
        {
            get
            {
                return _270BranchNodeName;
            }
        }

        public static string DefaultOperatorName
        {
            get
            {
                return _DefaultOperatorName;
            }
        }

        private static UASVersions _CurrentVersion = UASVersions.Initial;
        /// <summary>
        /// Set by ReadCurrentVersion from the database setting. Until then it is Initial, which
        /// sends the version comparisons in MovePublicSchemaToDefault and ReadLayoutSettings down
        /// the branches meant for the oldest schema.
        /// </summary>
        public static UASVersions CurrentVersion
        {
            get
            {
                return _CurrentVersion;
            }
            set
            {
                _CurrentVersion = value;
            }
        }

        private static RentaZo.Device.PcInformation _PcInformationFromDeviceDB = null;
        /// <summary>
        /// Null until assigned; this class only stores it.
        /// </summary>
        public static RentaZo.Device.PcInformation PcInformationFromDeviceDB
        {
            get
            {
                return _PcInformationFromDeviceDB;
            }
            set
            {
                _PcInformationFromDeviceDB = value;
            }
        }

        /// <summary>
        /// Launch limit returned by TrialLaunchesAllowed. IsTrialModeValid treats 60 or more
        /// recorded launches as expired.
        /// </summary>
        private static int _MaxAllowedTrialLaunches = 60;
        /// <summary>
        /// Day limit used only inside IsTrialModeValid; no property exposes it.
        /// </summary>
        private static int _MaxAllowedTrialDays = 30;
        public static int TrialLaunchesAllowed
        {
            get
            {
                return _MaxAllowedTrialLaunches;
            }
        }

        /// <summary>
        /// 9806.65 is standard gravity, 9.80665 m/s², expressed in mm/s², so multiplying a value in
        /// g by it gives mm/s².
        /// </summary>
        private static double _MillimeterPerSecSquared = 9806.65;
        public static double MillimeterPerSecSquared { get { return _MillimeterPerSecSquared; } }

        /// <summary>
        /// The same standard gravity in in/s²: 9806.65 / 25.4 ≈ 386.0886.
        /// </summary>
        private static double _InchPerSecSquared = 386.088583;
        public static double InchPerSecSquared { get { return _InchPerSecSquared; } }

        /// <summary>
        /// This is 1 / 25.4, the number of inches in one millimetre, so multiplying a mm/s value by
        /// it gives in/s.
        /// </summary>
        private static double _InchesPerSec = 0.0393700787;
        public static double InchesPerSec { get { return _InchesPerSec; } }

        /// <summary>
        /// GetHashCode on an int-backed enum returns its numeric value. Here that is 48, the
        /// position of Update_CategoryDetails_Columns_2014December12 in UASVersions.
        /// </summary>
        public static int LatestVersion
        {
            get
            {
                return UASVersions.Update_CategoryDetails_Columns_2014December12.GetHashCode();
            }
        }

        private static Image _NavigationPinIcon = null;
        public static Image NavigationPin
        {
            get
            {
                // The image is looked up only while the cache is null. A changed setting is
                // therefore not picked up until the setter assigns null or a new image.
                if (_NavigationPinIcon == null)
                {
                    RentaZo.SystemConfig.SysConfigBusinessLogic syscfg = new RentaZo.SystemConfig.SysConfigBusinessLogic();
                    string val = syscfg.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.NavigationPinIcon);
                    // An empty setting skips the database lookup and falls through to the
                    // generated default icon.
                    if (val != string.Empty)
                    {
                        int navpin_Id = -1;
                        int.TryParse(val, out navpin_Id);
                        if (navpin_Id != -1)
                        {
                            RentaZo.SystemImage.ImageBusinessLogic img = new RentaZo.SystemImage.ImageBusinessLogic();
                            RentaZo.SystemImage.SysImage systemimg = img.RetrieveImage(navpin_Id);
                            // Only the SystemImage of the retrieved record is kept. If it is null,
                            // the default icon below is drawn instead.
                            _NavigationPinIcon = systemimg.SystemImage;
                        }
                    }
                }

                // create a red ellipse as a default navigation pin icon
                if (_NavigationPinIcon == null)
                {
                    // A new Bitmap starts fully transparent, so the 24 by 24 red circle in the
                    // top-left corner leaves an 8-pixel transparent strip along the right and
                    // bottom of the 32 by 32 icon.
                    Bitmap pin = new Bitmap(32, 32);
                    Graphics g = Graphics.FromImage(pin);
                    g.FillEllipse(Brushes.Red, 0, 0, 24, 24);
                    _NavigationPinIcon = pin;
                }

                // Both the loaded icon and the generated one are cached in _NavigationPinIcon, so
                // every caller receives the same Image object.
                return _NavigationPinIcon;
            }
            set
            {
                _NavigationPinIcon = value;
            }
        }

        private static bool _IsTrialMode = false;
        public static bool IsTrialMode
        {
            get
            {
                return _IsTrialMode;
            }
            set
            {
                _IsTrialMode = value;
            }
        }

        public static bool IsTrialModeValid()
        {
            // The flag starts as valid. Either limit can clear it, and nothing sets it back to
            // true.
            bool validTrial = true;

            try
            {
                RentaZo.SystemConfig.SysConfigBusinessLogic syscfg = new RentaZo.SystemConfig.SysConfigBusinessLogic();
                // The launch count comes from the TrialLaunches default setting. An empty or
                // non-numeric value makes Convert.ToInt32 throw, and the catch below returns true
                // because no limit has cleared the flag yet.
                int totalTrialLaunches = Convert.ToInt32(syscfg.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.TrialLaunches));

                // With the limit at 60, a count of 59 passes and 60 fails.
                if (totalTrialLaunches >= TrialLaunchesAllowed)
                    validTrial = false;

                DateTime init_date = DateTime.MinValue;
                // TryParse leaves init_date at DateTime.MinValue when the setting is missing or
                // does not parse under the current culture. The day check below is then skipped,
                // and only the launch count decides.
                DateTime.TryParse(syscfg.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.DemoDataInitDate), out init_date);

                if (init_date > DateTime.MinValue)
                {
                    // TimeSpan.Days counts whole days only: 29 days and 23 hours gives 29 and
                    // passes, while 30 days gives 30 and fails. A start date in the future gives a
                    // negative span, which passes.
                    TimeSpan ts = DateTime.Now.Subtract(init_date);
                    if (ts.Days >= _MaxAllowedTrialDays)
                        validTrial = false;
                }
                return validTrial;
            }
            catch (Exception err)
            {
                // An exception raised after the launch check keeps whatever that check already
                // decided.
                Log.Instance.LogMsg(err.ToString(), Log.Level.Error);
                return validTrial;
            }
        }

        /// <summary>
        /// Resets the demo data for a fresh trial. It deletes the rescue database node, restores
        /// the demo tree from its backup, and stores today's date as the trial start that
        /// IsTrialModeValid counts from. Last, it reloads the default settings.
        /// </summary>
        public static void CreateTrialModeDatabase()
        {
            try
            {
                // remove rescue database
                RentaZo.Node.NodeDataAccess nodeda = new RentaZo.Node.NodeDataAccess();
                // A missing rescue node is simply skipped.
                DatabaseNode rescuenode = nodeda.GetDatabase(RescueDatabaseName);
                if (rescuenode != null)
                    nodeda.DeleteNode(rescuenode.NodeID.Value);

                RentaZo.SystemConfig.SysConfigBusinessLogic syscfg = new RentaZo.SystemConfig.SysConfigBusinessLogic();

                // The DatabaseID setting is captured before the restore and written back after it,
                // so the setting keeps its earlier value across the restore. When it was empty,
                // nothing is written back.
                string currentDatabaseID = syscfg.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.DatabaseID);

                // recreate demo database tree structure from the backup
                RentaZo.BackupRestore.BacResBusinessLogic br = new RentaZo.BackupRestore.BacResBusinessLogic();
                br.RestoreDemodataTreeStructureBackup();
                // The date is formatted as day, abbreviated month and year using the thread's
                // culture. IsTrialModeValid later parses it with DateTime.TryParse under whatever
                // thread culture is current then.
                string currentDate = DateTime.Now.ToString("dd/MMM/yyyy");         
                RentaZo.SystemConfig.SysConfig sysCfg = new RentaZo.SystemConfig.SysConfig(RentaZo.SystemConfig.SysConfigBusinessLogic.SysConfigTypes.Default_Settings, RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.DemoDataInitDate, currentDate);
                syscfg.UpdateSystemSetting(sysCfg);
                if (currentDatabaseID != string.Empty)
                {
                    sysCfg = new RentaZo.SystemConfig.SysConfig(RentaZo.SystemConfig.SysConfigBusinessLogic.SysConfigTypes.Default_Settings, RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.DatabaseID, currentDatabaseID);
                    syscfg.UpdateSystemSetting(sysCfg);
                }
                // The reload comes after both writes, so the reloaded settings include them.
                syscfg.ReloadDefaultSettings();
            }
            catch (Exception err)
            {
                // Only the original exception's message is passed on, together with the class and
                // method names.
                throw new GARRALIAException(err.Message, "BLShared", "CreateTrialModeDatabase()");
            }
        }

        /// <summary>
        /// For databases whose stored version is older than
        /// Issue_Fixed_With_Schema_Transfer_2010Apr19, moves the public schema into a schema named
        /// after the serial number and points the live connection at it. Returns true only when the
        /// move ran and succeeded. Returns false when the version is already new enough or when the
        /// move reports failure.
        /// </summary>
        public static bool MovePublicSchemaToDefault()
        {
            try
            {
                bool result = false;
                // Adding 1 turns the 0-based version into a 1-based count, which is what the >=
                // test against the threshold's 0-based value below expects.
                int currentVersion = CurrentVersion.GetHashCode() + 1; // variable the starts from 1
                int switchedToVersion = UASVersions.Issue_Fixed_With_Schema_Transfer_2010Apr19.GetHashCode();

                // With the threshold at 33, any stored version up to 32 runs the move: 32 gives a
                // currentVersion of 33, and 33 >= 33. A stored 33 gives 34, and the move is
                // skipped.
                if (switchedToVersion >= currentVersion) //since currentVersion variable starts from 1
                {
                    // The target schema name is the license serial number followed by "_default";
                    // for a serial ABC this is "ABC_default".
                    string OriginalSchema = RentaZo.Base_Classes.License.LicenseLogic.p_SerialNumber + "_" + "default";

                    RentaZo.SystemReference.SysRefBusinessLogic sysrefbl = new RentaZo.SystemReference.SysRefBusinessLogic();
                    if (sysrefbl.MovePublicSchema(OriginalSchema))
                    {
                        // if default schema moved assing the same schema to current database connection if it was set to public
                        DBConnection conn = RentaZo.Database.DAShared.ConnectionSettings;
                        if (conn != null)
                        {
                            // The connection is switched only while it still points at "public",
                            // so a connection already using another schema is left alone.
                            // ApplySettings then applies the changed connection.
                            if (conn.Schema == "public")
                            {
                                conn.Schema = OriginalSchema;
                                RentaZo.DatabaseSetup.DbSetupBusinessLogic.ApplySettings(conn);
                            }
                        }
                        result = true;
                    }
                    else
                    {
                        // A failed move is logged rather than thrown, and the method returns
                        // false.
                        Log.Instance.LogMsg("Move public schema to " + OriginalSchema + " failed.", Log.Level.Error);
                        result = false;
                    }
                }
                return result;
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "MovePublicSchemaToDefault()");
            }
        }

        /// <summary>
        /// Writing "0" to the TrialLaunches setting lets the launch check in IsTrialModeValid pass
        /// again. The trial start date is left as it is, so the day limit still applies.
        /// </summary>
        public static void ResetLaunchCounter()
        {
            try
            {
                RentaZo.SystemConfig.SysConfigBusinessLogic syscfg = new RentaZo.SystemConfig.SysConfigBusinessLogic();
                RentaZo.SystemConfig.SysConfig sysCfg = new RentaZo.SystemConfig.SysConfig(RentaZo.SystemConfig.SysConfigBusinessLogic.SysConfigTypes.Default_Settings, RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.TrialLaunches, "0");
                syscfg.UpdateSystemSetting(sysCfg);
                syscfg.ReloadDefaultSettings();
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "ResetLaunchCount()");
            }
        }

        #region Image Related Operations
        /// <summary>
        /// Reads the whole file into memory. A file over int.MaxValue bytes fails in
        /// Convert.ToInt32 and is rethrown as GARRALIAException.
        /// </summary>
        public static byte[] GetImageData(string FilePath)
        {
            try
            {
                int size = 0;
                FileStream imgFile = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                // An empty file gives a zero-length array.
                size = Convert.ToInt32(imgFile.Length);
                byte[] imgData = new byte[size];
                imgFile.Read(imgData, 0, size);
                imgFile.Close();
                return imgData;
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "GetImageData(string FilePath)");
            }
        }

        /// <summary>
        /// Decodes the bytes without resizing. The MemoryStream is left open because
        /// Image.FromStream needs its stream for the lifetime of the returned image. Bytes that are
        /// not a supported image format make FromStream throw ArgumentException, which is rethrown
        /// as GARRALIAException.
        /// </summary>
        public static Image GetOriginalImage(byte[] ImageData)
        {
            try
            {
                Stream stmImageData = new MemoryStream(ImageData);
                return Image.FromStream(stmImageData);
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "GetOriginalImage(byte[] ImageData)");
            }
        }

        public static Image GetImage(byte[] ImageData)
        {
            try
            {
                Stream stmImageData = new MemoryStream(ImageData);
                // Decodes with embedded color management turned on, then fits the result into
                // TreeNodeIconSize, 26 by 20, through ReSizeImage.
                return ReSizeImage(Image.FromStream(stmImageData, true), TreeNodeIconSize.Width, TreeNodeIconSize.Height);
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "GetImage(byte[] ImageData)");
            }
        }

        /// <summary>
        /// Same as the overload above, but the caller chooses the canvas size. A zero or negative
        /// size makes the Bitmap constructor inside ReSizeImage throw, and that error is rethrown
        /// as GARRALIAException.
        /// </summary>
        public static Image GetImage(byte[] ImageData, int Width, int Height)
        {
            try
            {
                Stream stmImageData = new MemoryStream(ImageData);
                return ReSizeImage(Image.FromStream(stmImageData, true), Width, Height);
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "GetImage(byte[] ImageData)");
            }
        }

        public static Size TreeNodeIconSize
        {
            get
            {
                return _TreeNodeIconSize;
            }
        }

        /// <summary>
        /// These path properties return values fixed when the class was initialized. They do not
        /// check that the files or folders exist.
        /// </summary>
        public static string StartConfigFileName
        {
            get
            {
                return _StartConfigFileName;
            }
        }
        public static string DockConfigFileName
        {
            get
            {
                return _DockConfigFileName;
            }
        }
        public static string ProxySettingFileName
        {
            get
            {
                return _ProxySettingFileName;
            }
        }

        public static string TempWavFolder
        {
            get
            {
                return _TempWavFolder;
            }
        }

        /// <summary>
        /// This class only stores the flag.
        /// </summary>
        private static bool _DBSettingsChanged = false;
        public static bool DBSettingsChanged
        {
            get
            {
                return _DBSettingsChanged;
            }
            set
            {
                _DBSettingsChanged = value;
            }
        }

        /// <summary>
        /// Returns the shared dock file for the default user and a per-user file for anyone else,
        /// made by inserting "_" and the user ID after DockConfig; user 7 gets
        /// ...\UAS\DockConfig_7.xml. If CurrentUser or DefaultUser is null, the comparison throws,
        /// the error is logged, and the shared file name is returned.
        /// </summary>
        public static string UserDockConfigFileName
        {
            get
            {
                string UserFile = DockConfigFileName;
                try
                {
                    if (CurrentUser.UserID != DefaultUser.UserID)
                        UserFile = UserFile.Replace("DockConfig", "DockConfig" + "_" + CurrentUser.UserID.ToString());
                }
                catch (Exception err)
                {
                    Log.Instance.LogMsg(err.Message, Log.Level.Error);
                }
                return UserFile;
            }
        }

        /// <summary>
        /// Exposed as DocManagerVersion; this class does not read it itself.
        /// </summary>
        private static int _DockManagerVersion = 6;
        public static int DocManagerVersion { get { return _DockManagerVersion; } }        

        /// <summary>
        /// Removes any existing entry for Config.UserID, appends Config, then writes the whole list
        /// to the layout file, replacing its contents. The file is always written in list form,
        /// which ReadLayoutSettings tries first for newer versions. Errors, such as a missing UAS
        /// folder, are logged and not thrown. In that case the in-memory list is updated while the
        /// file is not.
        /// </summary>
        public static void SaveLayoutSettings(LayoutConfig Config)
        {
            try
            {
                LayoutConfig con = _LayoutConfigs.Find(delegate(LayoutConfig Lg) { return Lg.UserID == Config.UserID; });
                if (con != null)
                {
                    _LayoutConfigs.Remove(con);
                }
                _LayoutConfigs.Add(Config);

                XmlSerializer serializer = new XmlSerializer(typeof(List<LayoutConfig>));
                TextWriter textWriter = new StreamWriter(_LayoutConfigFileName);
                serializer.Serialize(textWriter, _LayoutConfigs);
                textWriter.Close();
            }
            catch (Exception err)
            {
                Log.Instance.LogMsg("Error occured while saving layout settings \n" + err.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Loads the layout file into _LayoutConfigs and copes with two formats: a single
        /// LayoutConfig with no owner, and a list of per-user entries. CurrentVersion decides which
        /// format is tried first, and the other format serves as the fallback. If the fallback also
        /// fails, the outer catch logs the error and the fields keep their earlier values. A
        /// missing file does nothing.
        /// </summary>
        public static void ReadLayoutSettings()
        {
            try
            {
                if (File.Exists(_LayoutConfigFileName))
                {
                    // Uses the same 1-based adjustment as MovePublicSchemaToDefault.
                    int current_version = CurrentVersion.GetHashCode() + 1; // variable the starts from 1
                    int updated_version = UASVersions.Add_Layout_Configuration_Per_User_2010Apr06.GetHashCode();

                    XmlSerializer serializer = null;
                    Stream fstream = null;

                    // With the threshold at 31, a stored version up to 30 tries the single-object
                    // format first: 30 gives 31, and 31 >= 31. Version 31 and later try the list
                    // format first.
                    if (updated_version >= current_version) //since currentVersion variable starts from 1
                    {
                        try
                        {
                            // user identification has been added as a part of layoutconfig, read from currentuser and add the layoutconfig to the list
                            serializer = new XmlSerializer(typeof(LayoutConfig));
                            fstream = new FileStream(_LayoutConfigFileName, FileMode.Open);

                            LayoutConfig config = (LayoutConfig)serializer.Deserialize(fstream);
                            fstream.Close();
                            // The single-object format carries no owner, so it is assigned to the
                            // default user. A null DefaultUser throws here, which sends control to
                            // the list-format fallback.
                            config.UserID = DefaultUser.UserID;

                            // The entry is appended rather than merged, and it also becomes the
                            // cached _LayoutConfig, so LayoutSettings returns it without
                            // searching. Reading such a file twice appends it twice.
                            _LayoutConfigs.Add(config);
                            _LayoutConfig = config;
                        }
                        catch (Exception err)
                        {
                            Log.Instance.LogMsg(err.Message, Log.Level.Error);

                            // if serialization to layoutconfig fails, try to serialize it to list of layoutconfigs and add to the collection
                            // like multiuser is not configured

                            if (fstream != null)
                                fstream.Close();

                            serializer = new XmlSerializer(typeof(List<LayoutConfig>));
                            fstream = new FileStream(_LayoutConfigFileName, FileMode.Open);
                            // The list format replaces _LayoutConfigs as a whole and leaves
                            // _LayoutConfig untouched. LayoutSettings therefore picks from the new
                            // list only if nothing is cached yet.
                            _LayoutConfigs = (List<LayoutConfig>)serializer.Deserialize(fstream);
                            fstream.Close();
                        }
                    }
                    else
                    {
                        try
                        {
                            serializer = new XmlSerializer(typeof(List<LayoutConfig>));
                            fstream = new FileStream(_LayoutConfigFileName, FileMode.Open);

                            _LayoutConfigs = (List<LayoutConfig>)serializer.Deserialize(fstream);
                            fstream.Close();
                        }
                        catch (Exception err)
                        {
                            Log.Instance.LogMsg(err.Message, Log.Level.Error);

                            // if list of layoutconfigs fails, try to serialize it to layoutconfig and add to the collection
                            // if the version has to cater, read the layoutconfigfile as a layout config                            

                            if (fstream != null)
                                fstream.Close();

                            // Fallback for a file still in the single-object format. It is tagged
                            // with the default user's ID and cached the same way as in the branch
                            // above.
                            serializer = new XmlSerializer(typeof(LayoutConfig));
                            fstream = new FileStream(_LayoutConfigFileName, FileMode.Open);

                            LayoutConfig config = (LayoutConfig)serializer.Deserialize(fstream);
                            fstream.Close();
                            config.UserID = DefaultUser.UserID;

                            _LayoutConfigs.Add(config);
                            _LayoutConfig = config;
                        }
                    }

                }
            }
            catch (Exception err)
            {
                Log.Instance.LogMsg(err.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Reads the DatabaseVersion setting into CurrentVersion. An empty setting means Initial. A
        /// non-numeric value throws in Convert.ToInt32, is logged, and leaves CurrentVersion
        /// unchanged. The enum cast does not check the range, so a stored 60 gives an unnamed
        /// UASVersions value that still compares by its number.
        /// </summary>
        public static void ReadCurrentVersion()
        {
            try
            {
                RentaZo.SystemConfig.SysConfigBusinessLogic sysbl = new RentaZo.SystemConfig.SysConfigBusinessLogic();
                string currVer = sysbl.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.DatabaseVersion);
                if (currVer != string.Empty)
                    CurrentVersion = (UASVersions)Convert.ToInt32(currVer);
                else
                    CurrentVersion = UASVersions.Initial;
            }
            catch (Exception err)
            {
                Log.Instance.LogMsg(err.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Picks the current user's layout, falls back to the default user's entry, and caches the
        /// choice; it returns null when neither exists. If CurrentUser or DefaultUser is null while
        /// the list is not empty, the search predicate throws, the error is logged, and null is
        /// returned.
        /// </summary>
        public static LayoutConfig LayoutSettings
        {
            get
            {
                try
                {
                    if (_LayoutConfig == null)
                    {
                        // try to find the layoutconfig using currentuserid from the list of layoutconfigs
                        _LayoutConfig = _LayoutConfigs.Find(delegate(LayoutConfig Config) { return Config.UserID == CurrentUser.UserID; });
                        // if not available find based on DefaultUserID from the list of layoutconfigs
                        if (_LayoutConfig == null)
                            _LayoutConfig = _LayoutConfigs.Find(delegate(LayoutConfig Config) { return Config.UserID == DefaultUser.UserID; });
                    }
                }
                catch (Exception err)
                {
                    Log.Instance.LogMsg(err.Message, Log.Level.Error);
                }
                return _LayoutConfig;
            }
        }

        /// <summary>
        /// Deserializes the start file into _StartConfig when the file exists. A missing file or a
        /// read error leaves _StartConfig as it was, and errors are only logged.
        /// </summary>
        public static void ReadStartConfigurations()
        {
            try
            {
                if (File.Exists(_StartConfigFileName))
                {
                    XmlSerializer serializer = null;
                    Stream fstream = null;

                    serializer = new XmlSerializer(typeof(StartConfig));
                    fstream = new FileStream(_StartConfigFileName, FileMode.Open);
                    _StartConfig = (StartConfig)serializer.Deserialize(fstream);
                    fstream.Close();
                }
            }
            catch (Exception err)
            {
                Log.Instance.LogMsg(err.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Records the culture LCID and, when a user is signed in, the user name in the start
        /// configuration. It creates a new configuration if none was loaded, then overwrites the
        /// start file with it.
        /// </summary>
        public static void SaveStartConfiguration()
        {
            try
            {
                // Reading StartConfigurations here loads the file first if needed. Values already
                // stored in it are kept, and only CultureID and UserName are overwritten.
                if (StartConfigurations == null)
                {
                    _StartConfig = new StartConfig();
                }
                // CurrentCulture must have been set. Otherwise its getter throws, the error is
                // logged, and no file is written.
                _StartConfig.CultureID = CurrentCulture.LCID;
                if (CurrentUser != null)
                {
                    _StartConfig.UserName = CurrentUser.UserName;
                }
                XmlSerializer serializer = new XmlSerializer(typeof(StartConfig));
                TextWriter textWriter = new StreamWriter(_StartConfigFileName);
                serializer.Serialize(textWriter, _StartConfig);
                textWriter.Close();
            }
            catch (Exception err)
            {
                Log.Instance.LogMsg("Error occured while saving start config settings \n" + err.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// While _StartConfig is null, every access tries to read the file again. A missing start
        /// file therefore costs a File.Exists check each time, and the property returns null.
        /// </summary>
        public static StartConfig StartConfigurations
        {
            get
            {
                if (_StartConfig == null) ReadStartConfigurations(); return _StartConfig;
            }
        }

        /// <summary>
        /// For a user other than the default one, drops that user's layout entry from memory and
        /// deletes the file DockConfig_&lt;id&gt;.xml. The layout file on disk is not rewritten
        /// here, so the removed entry stays in it until the next SaveLayoutSettings, and
        /// _LayoutConfig is not cleared. A null DefaultUser throws, and the error is logged.
        /// </summary>
        public static void RemoveUserLayoutDockSettings(int UserID)
        {
            try
            {
                // apply to layout settings only if the variable is available
                if (UserID != DefaultUser.UserID)
                {
                    LayoutConfig con = _LayoutConfigs.Find(delegate(LayoutConfig Lg) { return Lg.UserID == UserID; });
                    if (con != null)
                    {
                        _LayoutConfigs.Remove(con);
                    }
                    string strFile = DockConfigFileName;
                    strFile = strFile.Replace("DockConfig", "DockConfig" + "_" + UserID.ToString());
                    if (File.Exists(strFile))
                    {
                        File.Delete(strFile);
                    }
                }
            }
            catch (Exception err)
            {
                Log.Instance.LogMsg("Error occured while deleting current users layout/dock settings \n" + err.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Deletes one user's dock file: the shared DockConfig.xml for the default user, or
        /// DockConfig_&lt;id&gt;.xml for anyone else. A missing file is ignored. A null DefaultUser
        /// throws before anything is deleted, and the error is logged.
        /// </summary>
        public static void RemoveCurrentUserDockSettings(int UserID)
        {
            try
            {
                string strFile = BLShared.DockConfigFileName;
                // apply to layout settings only if the variable is available
                if (UserID != DefaultUser.UserID)
                {
                    strFile = strFile.Replace("DockConfig", "DockConfig" + "_" + UserID.ToString());
                }
                if (File.Exists(strFile))
                {
                    File.Delete(strFile);
                }
            }
            catch (Exception err)
            {
                Log.Instance.LogMsg("Error occured while deleting current users layout/dock settings \n" + err.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Clears the in-memory layouts and the cached selection before deleting the file. Even if
        /// the delete fails, LayoutSettings returns null until layouts are read or saved again.
        /// </summary>
        public static void RemoveLayoutSettings()
        {
            try
            {
                //Delete all layout configurations
                _LayoutConfigs.Clear();

                //Make All configurations null, so as it should try to read from file
                _LayoutConfig = null;

                string strFile = _LayoutConfigFileName;
                if (File.Exists(strFile))
                {
                    File.Delete(strFile);
                }
            }
            catch (Exception err)
            {
                Log.Instance.LogMsg("Error occured while deleting layout settings \n" + err.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Fits the image into rWidth by rHeight while keeping its aspect ratio. In the first two
        /// cases the result is a new 24-bit canvas of exactly that size, filled white around the
        /// picture. The source image is not disposed and stays owned by the caller.
        /// </summary>
        private static Image ReSizeImage(Image imgPhoto, int rWidth, int rHeight)
        {
            try
            {
                int sourceWidth = imgPhoto.Width;
                int sourceHeight = imgPhoto.Height;

                int sourceX = 0;
                int sourceY = 0;
                int destX = 0;
                int destY = 0;

                float nPercent = 0;
                float nPercentW = 0;
                float nPercentH = 0;

                int destWidth = rWidth;
                int destHeight = rHeight;

                Bitmap bmPhoto = null;

                // Shrinks the image whenever either side is larger than the target, even if the
                // other side is smaller.
                if (sourceWidth > destWidth || sourceHeight > destHeight)
                {
                    // Both ratios are computed and the smaller one is used, so the whole image
                    // fits, and the other axis is centered. Example: 52 by 20 into 26 by 20 gives
                    // ratios 0.5 and 1.0. The ratio 0.5 is used, the picture becomes 26 by 10, and
                    // destY is (20 - 10) / 2 = 5.
                    nPercentW = ((float)destWidth / (float)sourceWidth);
                    nPercentH = ((float)destHeight / (float)sourceHeight);

                    if (nPercentH < nPercentW)
                    {
                        nPercent = nPercentH;
                        // Convert.ToInt16 rounds the float offset to the nearest integer, sending
                        // halves to the even neighbour.
                        destX = System.Convert.ToInt16((destWidth -
                                      (sourceWidth * nPercent)) / 2);
                    }
                    else
                    {
                        nPercent = nPercentW;
                        destY = System.Convert.ToInt16((destHeight -
                                      (sourceHeight * nPercent)) / 2);
                    }

                    // The drawn size is truncated toward zero; for example, 33 × 0.4 = 13.2
                    // becomes 13.
                    int destW = (int)(sourceWidth * nPercent);
                    int destH = (int)(sourceHeight * nPercent);

                    // The canvas has no alpha channel, so transparent parts of the source end up
                    // drawn over the white fill.
                    bmPhoto = new System.Drawing.Bitmap(destWidth, destHeight,
                                      System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    // Copying the source resolution keeps the canvas DPI equal to the source's.
                    bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
                                        imgPhoto.VerticalResolution);

                    Graphics grPhoto = Graphics.FromImage(bmPhoto);

                    // The white fill covers the margins left by centering.
                    grPhoto.Clear(Color.White);

                    grPhoto.InterpolationMode =
                            System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    grPhoto.DrawImage(imgPhoto,
                        new System.Drawing.Rectangle(destX, destY, destW, destH),
                        new System.Drawing.Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                        System.Drawing.GraphicsUnit.Pixel);

                    grPhoto.Dispose();
                }
                else if (sourceWidth < destWidth && sourceHeight < destHeight)
                {
                    // A smaller image is not enlarged, only centered using integer division: a 10
                    // by 8 image on a 26 by 20 canvas is drawn at (8, 6).
                    destX = (destWidth - sourceWidth) / 2;
                    destY = (destHeight - sourceHeight) / 2;

                    int destW = sourceWidth;
                    int destH = sourceHeight;

                    bmPhoto = new System.Drawing.Bitmap(destWidth, destHeight,
                                      System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
                                        imgPhoto.VerticalResolution);

                    Graphics grPhoto = Graphics.FromImage(bmPhoto);

                    grPhoto.Clear(Color.White);

                    grPhoto.InterpolationMode =
                            System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    grPhoto.DrawImage(imgPhoto,
                        new System.Drawing.Rectangle(destX, destY, destW, destH),
                        new System.Drawing.Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                        System.Drawing.GraphicsUnit.Pixel);

                    grPhoto.Dispose();
                }
                else
                {
                    // This branch is reached when one side equals the target and neither side
                    // exceeds it. The input itself is returned at its own size, not a copy. The
                    // cast throws for an Image that is not a Bitmap, and that error is rethrown as
                    // GARRALIAException.
                    bmPhoto = (Bitmap)imgPhoto;
                }

                return bmPhoto;
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "ReSizeImage(Image imgPhoto)");
            }
        }
        #endregion

        #region Generic Functions
        /// <summary>
        /// Example: 100 °C gives 100 × 1.8 + 32 = 212 °F.
        /// </summary>
        public static double ConvertCelciusToFahrenheit(double CelciusValue)
        {
            try
            {
                return (CelciusValue * 1.8) + 32.0;
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "ConvertCelciusToFahrenheit(double CelciusValue)");
            }
        }

        /// <summary>
        /// The inverse of the conversion above: (212 - 32) / 1.8 = 100.
        /// </summary>
        public static double ConvertFahrenheitToCelcius(double FahrenheitValue)
        {
            try
            {
                return (FahrenheitValue - 32.0) / 1.8;
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "ConvertCelciusToFahrenheit(double CelciusValue)");
            }
        }

        /// <summary>
        /// Rounds upward based on the leading digits of the number, which are handled as text.
        /// </summary>
        public static int RoundToFD(int iNum)
        {
            try
            {
                int iReturn;
                string sNum, sVal;

                //This program takes any number between 1 and 999,999,999,999,999 and rounds it off to first decimal
                //Example: If the value of iNum is 468 it return 470
                //Example: If the value of iNum is 250 it returns 250
                //the lowest value it should ever receive is 10 and the highest, 999999999999999

                sNum = iNum.ToString();
                sVal = string.Empty;
                // Single-digit values are returned unchanged.
                if (sNum.Length < 2)
                    return iNum;

                // Two-digit values rise to the next multiple of 5. A last digit of 0 or 5 is kept,
                // so 45 stays 45. Above 5, the tens digit is raised and zero-padded, so 47 becomes
                // 50 and 97 becomes 100. Below 5, the last digit becomes 5, so 42 becomes 45.
                if ((sNum.Length == 2) && (Convert.ToInt32(sNum.Substring(1, 1)) == 5 || Convert.ToInt32(sNum.Substring(1, 1)) == 0))
                    sVal = sNum;
                else if ((sNum.Length == 2) && Convert.ToInt32(sNum.Substring(1, 1)) > 5)
                {
                    sVal = Convert.ToString(Convert.ToInt32(sNum.Substring(0, 1)) + 1);
                    // The padding allows for the extra digit a carry can add: for 97, sVal is
                    // "10", padded to 2 + 2 - 1 = 3 characters, which gives "100".
                    sVal = sVal.PadRight(sNum.Length + sVal.Length - 1, '0');
                }
                else if ((sNum.Length == 2) && Convert.ToInt32(sNum.Substring(1, 1)) < 5)
                    sVal = sNum.Substring(0, 1) + "5";
                else if ((Convert.ToInt32(sNum.Substring(2, 1)) == 0))
                    sVal = sNum;
                else if (Convert.ToInt32(sNum.Substring(2, 1)) > 0)
                {
                    // With three or more digits, only the third digit decides. If it is 0, the
                    // value is kept, so 250 and 4,001 both stay as they are. Otherwise the first
                    // two digits are raised by one and every later digit becomes 0: 468 becomes
                    // 470, and 12,345 becomes 13,000.
                    sVal = Convert.ToString(Convert.ToInt32(sNum.Substring(0, 2)) + 1);
                    // The padding again allows for a carry: 995 gives "100", padded to 3 + 3 - 2 =
                    // 4 characters, which is "1000".
                    sVal = sVal.PadRight(sNum.Length + sVal.Length - 2, '0');
                }

                // A result beyond int.MaxValue fails here. For example, 2,141,000,000 becomes
                // 2,200,000,000, Convert.ToInt32 throws OverflowException, and it is rethrown as
                // GARRALIAException.
                iReturn = Convert.ToInt32(sVal);
                return iReturn;
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "RoundToFD(int iNum)");
            }
        }

        /// <summary>
        /// Builds a random sample database: a database node, and a chain of four tree levels, each
        /// under the previous one. Three randomly chosen sensors become measurement categories on
        /// the fourth level, and each category that was created gets ten random measurements.
        /// Returns the database node's ID.
        /// </summary>
        public static int? CreateTestDatabase()
        {
            try
            {
                int? databaseID = null;

                RentaZo.Measurement.MeasurementBusinessLogic mes = null;
                RentaZo.Sensor.SensorBusinessLogic sensorbl = new RentaZo.Sensor.SensorBusinessLogic();
                RentaZo.Node.NodeBusinessLogic node = new NodeBusinessLogic();

                DatabaseNode database = node.RandomDatabase();
                TreeNode level1 = node.RandomTreeNode(Convert.ToInt32(database.NodeID), 1);
                TreeNode level2 = node.RandomTreeNode(Convert.ToInt32(level1.NodeID), 2);
                TreeNode level3 = node.RandomTreeNode(Convert.ToInt32(level2.NodeID), 3);
                TreeNode level4 = node.RandomTreeNode(Convert.ToInt32(level3.NodeID), 4);

                Random r = new Random();
                // The upper bound of Random.Next is exclusive, so each sensor argument lies
                // between 1 and 28, and the same value can be drawn more than once.
                Sensor.Sensor Sensor1 = sensorbl.RandomSensor(r.Next(1, 29));
                Sensor.Sensor Sensor2 = sensorbl.RandomSensor(r.Next(1, 29));
                Sensor.Sensor Sensor3 = sensorbl.RandomSensor(r.Next(1, 29));

                MeasurementNode mesNode1 = node.RandomCategory(Convert.ToInt32(level4.NodeID), Sensor1);
                MeasurementNode mesNode2 = node.RandomCategory(Convert.ToInt32(level4.NodeID), Sensor2);
                MeasurementNode mesNode3 = node.RandomCategory(Convert.ToInt32(level4.NodeID), Sensor3);


                // A category that came back null gets no measurements. Each of the others gets 10
                // through a MeasurementBusinessLogic bound to that category's node.
                if (mesNode1 != null)
                {
                    mes = new RentaZo.Measurement.MeasurementBusinessLogic(Convert.ToInt32(mesNode1.NodeID));
                    mes.RandomMeasurement(mesNode1.CategoryDetail.CategorySensor, 10);
                }
                if (mesNode2 != null)
                {
                    mes = new RentaZo.Measurement.MeasurementBusinessLogic(Convert.ToInt32(mesNode2.NodeID));
                    mes.RandomMeasurement(mesNode2.CategoryDetail.CategorySensor, 10);
                }
                if (mesNode3 != null)
                {
                    mes = new RentaZo.Measurement.MeasurementBusinessLogic(Convert.ToInt32(mesNode3.NodeID));
                    mes.RandomMeasurement(mesNode3.CategoryDetail.CategorySensor, 10);
                }

                if (database != null) databaseID = database.NodeID;
                return databaseID;
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "CreateTestDatabase()");
            }
        }

        /// <summary>
        /// Builds size characters from 'A' to 'Z', lower-cased if requested. A size of 0 or less
        /// gives an empty string.
        /// </summary>
        public static string RandomString(int size, bool lowerCase)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                Random random = new Random();
                char ch;
                for (int i = 0; i < size; i++)
                {
                    // NextDouble lies in [0, 1), so 26 × NextDouble() + 65 floors to a value from
                    // 65 to 90, the codes of 'A' to 'Z'.
                    ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                    builder.Append(ch);
                }
                if (lowerCase)
                    return builder.ToString().ToLower();
                return builder.ToString();
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "RandomString(int size, bool lowerCase)");
            }
        }

        /// <summary>
        /// Levels 1 to 5 map to fixed prefixes, and any other level uses NodeName. Example: level 3
        /// with counter 2 gives "Machine2".
        /// </summary>
        public static string GenerateNodeName(int level, int counter)
        {
            try
            {
                switch (level)
                {
                    case 1: return string.Format("Department{0}", counter);
                    case 2: return string.Format("ProductionLine{0}", counter);
                    case 3: return string.Format("Machine{0}", counter);
                    case 4: return string.Format("Motor{0}", counter);
                    case 5: return string.Format("Bearing{0}", counter);
                    default: return string.Format("NodeName{0}", counter);
                }
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "GenerateNodeName(int level, int counter)");
            }
        }

        /// <summary>
        /// Example: counter 7 gives "EndPoint7".
        /// </summary>
        public static string GenerateEndPointName(int counter)
        {
            try
            {
                return string.Format("EndPoint{0}", counter);
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "GenerateEndPointName(int counter)");
            }
        }

        /// <summary>
        /// Splits on ';' and drops blank pieces, but kept pieces are not trimmed. "pump; motor;;"
        /// gives "pump" and " motor". A null filter fails in Split and is rethrown as
        /// GARRALIAException.
        /// </summary>
        public static List<string> GetFilterKeywords(string txtFilter)
        {
            try
            {
                List<string> Keywords = new List<string>();
                // Empty input returns an empty list without splitting. Whitespace-only input also
                // ends up empty, because its single piece is dropped below.
                if (txtFilter == string.Empty)
                    return Keywords;

                string[] flt = txtFilter.Split(';');
                foreach (string f in flt)
                {
                    if (f.Trim() != "")
                        Keywords.Add(f);
                }
                return Keywords;
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "BLShared", "GetFilterKeywords(String txtFilter)");
            }
        }
        #endregion

        public static bool IsBlackListed(string serialNumber, string XML_Content_Encrypted)
        {
            return false;
        }

    }
}
