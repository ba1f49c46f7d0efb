/*
 * Holds the application's configuration settings, stored in the database as lists of SysConfig
 * rows grouped by a config type and looked up by setting id. Enum members are cast to int both to
 * pick a group and to match a row's SysConfigSettingID, so their declaration order is the stored
 * numbering. Six static lists cache the groups for all instances. The Retrieve...Setting lookups
 * load a group on first use, the Reload methods replace it, and ClearCache empties every group
 * when SetSessionSchema switches schema or a schema is dropped. InitializeSysConfig seeds a schema
 * from an embedded XML resource plus alarm icons, alarm levels and default images, and
 * VersionUpdate applies one upgrade step per call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;

using RentaZo.Base_Classes;
using static RentaZo.Database.DAShared;
using RentaZo.SystemImage;

namespace RentaZo.SystemConfig
{
    /// <summary>
    /// Each instance creates its own resource manager and data-access object, but the setting
    /// caches are static. A throwaway instance, such as the one VersionUpdate builds, therefore
    /// reads and fills the same caches as every other instance.
    /// </summary>
    public class SysConfigBusinessLogic
    {
        /// <summary>
        /// System configuration setting types
        /// </summary>
        public enum SysConfigTypes
        {
            /// <summary>
            /// The default settings
            /// </summary>
            Default_Settings,
            /// <summary>
            /// The static trending default settings
            /// </summary>
            StaticTrending_Defaults,
            /// <summary>
            /// The static trending graph settings
            /// </summary>
            StaticTrending_MainGraph,
            /// <summary>
            /// The static trending overlay one settings
            /// </summary>
            StaticTrending_OverlayOne,
            /// <summary>
            /// The static trending overlay two settings
            /// </summary>
            StaticTrending_OverlayTwo,
            /// <summary>
            /// The static trending overlay three settings
            /// </summary>
            StaticTrending_OverlayThree
        }
        /// <summary>
        /// Default setting types
        /// </summary>
        public enum DefaultSettings
        {
            /// <summary>
            /// Values are implicit and start at 0: DatabaseID is 0, DatabaseIconID 1,
            /// DatabaseVersion 8 and AccelerationUnit 14. Each value is compared with
            /// SysConfigSettingID, so inserting or reordering members changes which stored row
            /// every later member reads.
            /// </summary>
            DatabaseID,
            DatabaseIconID,
            FFTSampleNumber,
            WindowFuntionType,
            NavigationPinIcon,
            GARRALIA170COMPort,
            GARRALIA270COMPort,
            ReportPaperSize,
            DatabaseVersion,
            TemperatureUnit,
            TDNumberOfPoints,
            TrialLaunches,
            DemoDataInitDate,
            VelocityUnit,
            AccelerationUnit
        }
        /// <summary>
        /// Static trending defaults
        /// </summary>
        public enum StaticTrendingDefaults
        {
            /// <summary>
            /// Numbered from 0 in this order: BackGroundColor is 0, MeasureLimit_All 5 and
            /// MeasureLimit_FromEvent 8. They are searched only inside the StaticTrending_Defaults
            /// group, so the ids need to be unique only within that group.
            /// </summary>
            BackGroundColor,
            ShowCrossCursor,
            EventColor,
            ShowDateOnXAxis,
            ShowTimeOnXAxis,
            MeasureLimit_All,
            MeasureLimit_Recent,
            MeasureLimit_DateRange,
            MeasureLimit_FromEvent,
            
        }
        /// <summary>
        /// Static trending graph settings
        /// </summary>
        public enum StaticTrendingGraphSettings
        {
            /// <summary>
            /// The five X-axis members take ids 0 to 4, which shifts every later member:
            /// ShowUSRMSAxis is 5 here but 0 in StaticTrendingOverlaySettings.
            /// </summary>
            XAxisLineColor,
            XAxisThikness,
            XAxisStyle,
            XAxisShowMajorGridLines,
            XAxisShowMinorGridLines,
            
            /// <summary>
            /// Each axis block lists seven members in one order: visibility flag, line color,
            /// thickness, style, maximum Y value, major grid lines, minor grid lines. The US RMS
            /// block runs from 5 to 11 and the US Max RMS block from 12 to 18.
            /// </summary>
            ShowUSRMSAxis,
            USRMSAxisLineColor,
            USRMSAxisThikness,
            USRMSAxisStyle,
            USRMSMaxYValue,
            USRMSAxisShowMajorGridLines,
            USRMSAxisShowMinorGridLines,

            ShowUSMaxRMSAxis,
            USMaxRMSAxisLineColor,
            USMaxRMSAxisThikness,
            USMaxRMSAxisStyle,
            USMaxRMSMaxYValue,
            USMaxRMSAxisShowMajorGridLines,
            USMaxRMSAxisShowMinorGridLines,

            ShowUSCrestFacAxis,
            USCrestFacAxisLineColor,
            USCrestFacAxisThikness,
            USCrestFacAxisStyle,
            USCrestFacMaxYValue,
            USCrestFacAxisShowMajorGridLines,
            USCrestFacAxisShowMinorGridLines,

            /// <summary>
            /// ShowAlarms and ShowEvents sit between the axis blocks as 26 and 27, so the US Real
            /// Peak block after them starts at 28.
            /// </summary>
            ShowAlarms,
            ShowEvents,

            ShowUSRealPeakAxis,
            USRealPeakAxisLineColor,
            USRealPeakAxisThikness,
            USRealPeakAxisStyle,
            USRealPeakMaxYValue,
            USRealPeakAxisShowMajorGridLines,
            USRealPeakAxisShowMinorGridLines,


            ShowVibAccRMSAxis,
            VibAccRMSAxisLineColor,
            VibAccRMSAxisThikness,
            VibAccRMSAxisStyle,
            VibAccRMSMaxYValue,
            VibAccRMSAxisShowMajorGridLines,
            VibAccRMSAxisShowMinorGridLines,

            ShowVibPeakAxis,
            VibPeakAxisLineColor,
            VibPeakAxisThikness,
            VibPeakAxisStyle,
            VibPeakMaxYValue,
            VibPeakAxisShowMajorGridLines,
            VibPeakAxisShowMinorGridLines,

            ShowVibCrestFacAxis,
            VibCrestFacAxisLineColor,
            VibCrestFacAxisThikness,
            VibCrestFacAxisStyle,
            VibCrestFacMaxYValue,
            VibCrestFacAxisShowMajorGridLines,
            VibCrestFacAxisShowMinorGridLines,

            ShowVibVeloRMSAxis,
            VibVeloRMSAxisLineColor,
            VibVeloRMSAxisThikness,
            VibVeloRMSAxisStyle,
            VibVeloRMSMaxYValue,
            VibVeloRMSAxisShowMajorGridLines,
            VibVeloRMSAxisShowMinorGridLines,


            ShowHumidityRelValueAxis,
            HumidityRelValueAxisLineColor,
            HumidityRelValueAxisThikness,
            HumidityRelValueAxisStyle,
            HumidityRelValueMaxYValue,
            HumidityRelValueAxisShowMajorGridLines,
            HumidityRelValueAxisShowMinorGridLines,

            ShowHumidityDryTempValueAxis,
            HumidityDryTempValueAxisLineColor,
            HumidityDryTempValueAxisThikness,
            HumidityDryTempValueAxisStyle,
            HumidityDryTempValueMaxYValue,
            HumidityDryTempValueAxisShowMajorGridLines,
            HumidityDryTempValueAxisShowMinorGridLines,

            ShowTempValueAxis,
            TempValueAxisLineColor,
            TempValueAxisThikness,
            TempValueAxisStyle,
            TempValueMaxYValue,
            TempValueAxisShowMajorGridLines,
            TempValueAxisShowMinorGridLines,

            ShowRPMValueAxis,
            RPMValueAxisLineColor,
            RPMValueAxisThikness,
            RPMValueAxisStyle,
            RPMValueMaxYValue,
            RPMValueAxisShowMajorGridLines,
            RPMValueAxisShowMinorGridLines,

            ShowMFLValueAxis,
            MFLValueAxisLineColor,
            MFLValueAxisThikness,
            MFLValueAxisStyle,
            MFLValueMaxYValue,
            MFLValueAxisShowMajorGridLines,
            MFLValueAxisShowMinorGridLines

        }
        /// <summary>
        /// Static trending overlay settings
        /// </summary>
        public enum StaticTrendingOverlaySettings
        {

            /// <summary>
            /// Uses the same member names as the graph list but has no X-axis block, so each value
            /// here is 5 lower: ShowAlarms is 21 here and 26 there. Casting a value of one enum to
            /// the other therefore reads a different setting.
            /// </summary>
            ShowUSRMSAxis,
            USRMSAxisLineColor,
            USRMSAxisThikness,
            USRMSAxisStyle,
            USRMSMaxYValue,
            USRMSAxisShowMajorGridLines,
            USRMSAxisShowMinorGridLines,

            ShowUSMaxRMSAxis,
            USMaxRMSAxisLineColor,
            USMaxRMSAxisThikness,
            USMaxRMSAxisStyle,
            USMaxRMSMaxYValue,
            USMaxRMSAxisShowMajorGridLines,
            USMaxRMSAxisShowMinorGridLines,

            ShowUSCrestFacAxis,
            USCrestFacAxisLineColor,
            USCrestFacAxisThikness,
            USCrestFacAxisStyle,
            USCrestFacMaxYValue,
            USCrestFacAxisShowMajorGridLines,
            USCrestFacAxisShowMinorGridLines,

            ShowAlarms,
            ShowEvents,

            ShowUSRealPeakAxis,
            USRealPeakAxisLineColor,
            USRealPeakAxisThikness,
            USRealPeakAxisStyle,
            USRealPeakMaxYValue,
            USRealPeakAxisShowMajorGridLines,
            USRealPeakAxisShowMinorGridLines,


            ShowVibAccRMSAxis,
            VibAccRMSAxisLineColor,
            VibAccRMSAxisThikness,
            VibAccRMSAxisStyle,
            VibAccRMSMaxYValue,
            VibAccRMSAxisShowMajorGridLines,
            VibAccRMSAxisShowMinorGridLines,

            ShowVibPeakAxis,
            VibPeakAxisLineColor,
            VibPeakAxisThikness,
            VibPeakAxisStyle,
            VibPeakMaxYValue,
            VibPeakAxisShowMajorGridLines,
            VibPeakAxisShowMinorGridLines,

            ShowVibCrestFacAxis,
            VibCrestFacAxisLineColor,
            VibCrestFacAxisThikness,
            VibCrestFacAxisStyle,
            VibCrestFacMaxYValue,
            VibCrestFacAxisShowMajorGridLines,
            VibCrestFacAxisShowMinorGridLines,

            ShowVibVeloRMSAxis,
            VibVeloRMSAxisLineColor,
            VibVeloRMSAxisThikness,
            VibVeloRMSAxisStyle,
            VibVeloRMSMaxYValue,
            VibVeloRMSAxisShowMajorGridLines,
            VibVeloRMSAxisShowMinorGridLines,


            ShowHumidityRelValueAxis,
            HumidityRelValueAxisLineColor,
            HumidityRelValueAxisThikness,
            HumidityRelValueAxisStyle,
            HumidityRelValueMaxYValue,
            HumidityRelValueAxisShowMajorGridLines,
            HumidityRelValueAxisShowMinorGridLines,

            ShowHumidityDryTempValueAxis,
            HumidityDryTempValueAxisLineColor,
            HumidityDryTempValueAxisThikness,
            HumidityDryTempValueAxisStyle,
            HumidityDryTempValueMaxYValue,
            HumidityDryTempValueAxisShowMajorGridLines,
            HumidityDryTempValueAxisShowMinorGridLines,

            ShowTempValueAxis,
            TempValueAxisLineColor,
            TempValueAxisThikness,
            TempValueAxisStyle,
            TempValueMaxYValue,
            TempValueAxisShowMajorGridLines,
            TempValueAxisShowMinorGridLines,

            ShowRPMValueAxis,
            RPMValueAxisLineColor,
            RPMValueAxisThikness,
            RPMValueAxisStyle,
            RPMValueMaxYValue,
            RPMValueAxisShowMajorGridLines,
            RPMValueAxisShowMinorGridLines,

            ShowMFLValueAxis,
            MFLValueAxisLineColor,
            MFLValueAxisThikness,
            MFLValueAxisStyle,
            MFLValueMaxYValue,
            MFLValueAxisShowMajorGridLines,
            MFLValueAxisShowMinorGridLines

        }
        /// <summary>
        /// Print Paper size setting type
        /// </summary>
        public enum PaperSizes
        {
            A4,
            Letter
        }
        /// <summary>
        /// SystemSetting is 0 and GraphSetting is 1. Default shares the value 0, so it compares
        /// equal to SystemSetting, and ToString on that value may return either name.
        /// </summary>
        public enum StaticTrendModes
        {
            SystemSetting,
            GraphSetting,
            /// <summary>
            /// The system-wide defaults, under the name the defaults dialog tests for.
            /// </summary>
            Default = SystemSetting
        }
        /// <summary>
        /// Supplies the localized captions and messages from the SysCnfgStrings resources in this
        /// assembly. It is used for the error box in RetrieveDefaultSetting and the drop
        /// confirmation, with BLShared.CurrentUICulture passed at each call.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.SystemConfig.SysCnfgStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Every database read and write made by an instance of this class goes through this
        /// object.
        /// </summary>
        private SysConfigDataAccess _DataAccess = new SysConfigDataAccess();
        /// <summary>
        /// One cached list per config group, shared by all instances. Null means not loaded yet,
        /// and ClearCache sets all six back to null.
        /// </summary>
        static List<SysConfig> _DefaultSettings;
        static List<SysConfig> _StaticTrendingDefaultSettings;
        static List<SysConfig> _StaticTrendingGraphSettings;
        static List<SysConfig> _StaticTrendingOverlayOneSettings;
        static List<SysConfig> _StaticTrendingOverlayTwoSettings;
        static List<SysConfig> _StaticTrendingOverlayThreeSettings;

        /// <summary>
        /// Initialize the UAS Configuration
        /// </summary>
        /// <returns></returns>
        public bool InitializeSysConfig()
        {
            // The steps run in order: create the database objects, store the settings from the
            // embedded XML, store the alarm icons and levels, then save the default images and
            // point their settings at the new image ids. Any failure is rethrown, so true is
            // returned only when every step completed.
            try
            {
                //This function setup the UAS Database: Create the Schema, the tables, the stored procedures
                _DataAccess.CreateDatabaseObjects();

                //Load the UAS Settings from the xml file
                List<SysConfig> sysConfigSettings = new List<SysConfig>();
                XmlSerializer xSerializer = null;
                Stream ResourceStream = null;
                // The empty list only supplies its runtime type, List<SysConfig>, to the
                // serializer; the deserialized result replaces it two lines later.
                xSerializer = new XmlSerializer(sysConfigSettings.GetType());
                // The XML is read from resource bytes inside the assembly rather than from a file
                // on disk.
                ResourceStream = new MemoryStream(Properties.Resources.SystemConfig);
                sysConfigSettings = (List<SysConfig>)xSerializer.Deserialize(ResourceStream);

                //Save the UAS Settings to the Database
                SaveSystemSettings(sysConfigSettings);

                //Save the alarm icons
                _DataAccess.SaveAlarmIcon(1, "Green", Properties.Resources.Alarm_Normal);
                _DataAccess.SaveAlarmIcon(2, "Blue", Properties.Resources.Alarm_Alert);
                _DataAccess.SaveAlarmIcon(3, "Orange", Properties.Resources.Alarm_Warning);
                _DataAccess.SaveAlarmIcon(4, "Red", Properties.Resources.Alarm_Danger);
                // The White level named None takes a hard-coded 1. The four coloured levels take
                // both their number and their name from AlarmBusinessLogic.AlarmLevels, while the
                // four icons above carry the fixed ids 1 to 4.
                _DataAccess.SaveAlarmLevel("White",1,"None");
                _DataAccess.SaveAlarmLevel("Green", (int)RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Normal, RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Normal.ToString());
                _DataAccess.SaveAlarmLevel("Blue", (int)RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Alert, RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Alert.ToString());
                _DataAccess.SaveAlarmLevel("Orange", (int)RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Warning, RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Warning.ToString());
                _DataAccess.SaveAlarmLevel("Red", (int)RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Danger, RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Danger.ToString());



                //Save the database default icon
                ImageBusinessLogic imagelogic = new ImageBusinessLogic(ImageBusinessLogic.ImageTypes.DefaultImages);
                // The default database icon is stored as a DefaultImages image, and the id that
                // SaveImage returns is what DatabaseIconID will hold.
                SysImage image = new SysImage(Properties.Resources.defdb);
                image.ImageType = ImageBusinessLogic.ImageTypes.DefaultImages;
                int? defaultDatabaseIconImageID = imagelogic.SaveImage(image);
                SysConfig item;
                // When SaveImage returns null, DatabaseIconID keeps whatever value the XML seed
                // gave it. Otherwise the new id is written after the bulk save, so it is the last
                // value stored for that setting.
                if (defaultDatabaseIconImageID != null)
                {
                    item = new SysConfig(SysConfigTypes.Default_Settings, DefaultSettings.DatabaseIconID, defaultDatabaseIconImageID.ToString());
                    UpdateSystemSetting(item);
                }

                //Save the navigation pin icon
                int? defaultNavPinImageID = ImageBusinessLogic.SaveNavigationPinIcon();
                // The navigation pin follows the same rule: its setting is updated only when
                // SaveNavigationPinIcon returns an id.
                if (defaultNavPinImageID != null)
                {
                    item = new SysConfig(SysConfigTypes.Default_Settings, DefaultSettings.NavigationPinIcon, defaultNavPinImageID.ToString());
                    UpdateSystemSetting(item);
                }

                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Applies the single upgrade step named by CurrentVersion and reports whether it did its
        /// work. The navigation-pin configuration step is handled here because it needs the image
        /// layer; every other step is passed to SysConfigDataAccess.VersionUpdate.
        /// </summary>
        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                if (CurrentVersion == BLShared.UASVersions.Insert_Config_NavigationPin_Icon_2010Mar08)
                {
                    bool bRetVal = false;
                    SysConfigBusinessLogic sysConfig = new SysConfigBusinessLogic();
                    // Reads through the shared default-settings cache, loading it from the current
                    // schema if it is empty. An empty string means the setting is missing, or that
                    // reading it failed, because RetrieveDefaultSetting turns errors into an empty
                    // result.
                    string navigationPinImageID = sysConfig.RetrieveDefaultSetting(DefaultSettings.NavigationPinIcon);
                    // Because && short-circuits, the image-table upgrade step runs only when no
                    // pin icon is configured yet, and the pin is saved only if that step returns
                    // true. An existing setting leaves the result false and changes nothing.
                    if (navigationPinImageID == string.Empty && ImageBusinessLogic.VersionUpdate(BLShared.UASVersions.Add_ImageName_Column_To_SysImage_2010Oct01))
                    {
                        // This is the same call InitializeSysConfig makes, so upgraded and newly
                        // created schemas receive the pin icon the same way.
                        int? defaultNavPinImageID = ImageBusinessLogic.SaveNavigationPinIcon();
                        if (defaultNavPinImageID != null)
                        {
                            SysConfig item = new SysConfig(SysConfigTypes.Default_Settings, DefaultSettings.NavigationPinIcon, defaultNavPinImageID.ToString());
                            sysConfig.UpdateSystemSetting(item);
                            bRetVal = true;
                        }
                    }
                    // True only when an icon id was saved and written to NavigationPinIcon.
                    return bRetVal;
                }
                else
                {
                    // A fresh data-access object is created because this static method has no
                    // instance field to use.
                    SysConfigDataAccess dataAccess = new SysConfigDataAccess();
                    return dataAccess.VersionUpdate(CurrentVersion);
                }
            }
            catch (Exception ex)
            {
                // Any failure is rewrapped as a GARRALIAException carrying the message plus this
                // class's name and method signature text. The original exception object is not
                // passed on.
                throw new GARRALIAException(ex.Message, "SysConfigBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
        /// <summary>
        /// These are thin pass-throughs to the data-access layer, and none of them touches the
        /// static caches. After writing a group, callers must use the matching Reload method, or
        /// edit the cached list, before later lookups will see the new values.
        /// </summary>
        public bool SaveSystemSettings(List<SysConfig> Settings)
        {
            return _DataAccess.SaveSystemSettings(Settings);
        }
        public bool UpdateSystemSettings(List<SysConfig> Settings)
        {
            return _DataAccess.UpdateSystemSettings(Settings);
        }
        public bool UpdateSystemSetting(SysConfig Setting)
        {
            return _DataAccess.UpdateSystemSetting(Setting);
        }
        /// <summary>
        /// This overload passes the caller's open transaction to the data-access call, so the
        /// update can be part of a larger unit of work.
        /// </summary>
        public bool UpdateSystemSetting(SysConfig Setting, System.Data.IDbTransaction Trans)
        {
            return _DataAccess.UpdateSystemSetting(Setting, Trans);
        }

        /// <summary>
        /// Static, so one proxy setting is shared by all instances; it stays null until it is
        /// loaded from the file or saved.
        /// </summary>
        static ProxySetting _proxySetting;
        public bool SaveProxySetting(ProxySetting setting)
        {
            bool bRetVal = false;
            // A null setting is rejected with false and leaves both the cache and the file
            // untouched.
            if (setting != null)
            {
                // The cache is replaced before the file is written, so the getter returns the new
                // value from this point on.
                _proxySetting = setting;
                XmlSerializer Serializer = new XmlSerializer(typeof(ProxySetting));
                // Opening a StreamWriter on a path creates the file or overwrites all of its
                // content, so the file holds only the latest setting.
                TextWriter WriteFileStream = new StreamWriter(BLShared.ProxySettingFileName);
                Serializer.Serialize(WriteFileStream, _proxySetting);
                WriteFileStream.Close();
                bRetVal = true;
            }
            return bRetVal;
        }
        

        public ProxySetting ProxySetting
        {
            get
            {
                // The file is read only while the cache is empty. If no file exists, the property
                // returns null and looks for the file again on the next call.
                if (_proxySetting == null)
                {
                    if (File.Exists(BLShared.ProxySettingFileName))
                    {
                        XmlSerializer xSerializer = null;
                        FileStream ResourceStream = null;
                        xSerializer = new XmlSerializer(typeof(ProxySetting));
                        ResourceStream = new FileStream(BLShared.ProxySettingFileName, FileMode.Open, FileAccess.Read);
                        _proxySetting = (ProxySetting)xSerializer.Deserialize(ResourceStream);
                        ResourceStream.Close();
                    }
                }
                return _proxySetting;
            }
        }

        /// <summary>
        /// Each Reload method re-reads its group from the database into the static cache,
        /// discarding any in-memory edits, and always returns true.
        /// </summary>
        public bool ReloadDefaultSettings()
        {
            _DefaultSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.Default_Settings);
            return true;
        }
        public bool ReloadStaticTrendingDefaultSettings()
        {
            _StaticTrendingDefaultSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_Defaults);
            return true;
        }
        public bool ReloadStaticTrendingGraphSettings()
        {
            _StaticTrendingGraphSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_MainGraph);
            return true;
        }
        /// <summary>
        /// Only the three overlay types are handled; any other config type reloads nothing and
        /// still returns true.
        /// </summary>
        public bool ReloadStaticTrendingOverlaySettings(SysConfigTypes OverlayConfigType)
        {
            switch (OverlayConfigType)
            {
                case SysConfigTypes.StaticTrending_OverlayOne:
                    _StaticTrendingOverlayOneSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_OverlayOne);
                    break;
                case SysConfigTypes.StaticTrending_OverlayTwo:
                    _StaticTrendingOverlayTwoSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_OverlayTwo);
                    break;
                case SysConfigTypes.StaticTrending_OverlayThree:
                    _StaticTrendingOverlayThreeSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_OverlayThree);
                    break;
                
            }
            return true;
        }
        /// <summary>
        /// Returns the cached list for the group when one is loaded, otherwise the list read from
        /// the database. A cached list is returned by reference, so changes the caller makes to its
        /// items are seen by later lookups.
        /// </summary>
        public List<SysConfig> RetrieveSettings(SysConfigTypes ConfigType)
        {
            List<SysConfig> settings = null;
            switch (ConfigType)
            {
                case SysConfigTypes.Default_Settings:
                    if (_DefaultSettings == null)
                    {
                        // The list is read without being stored in the cache, so repeated calls go
                        // to the database each time until a Reload or a single-setting lookup
                        // fills the cache.
                        settings = _DataAccess.GetSystemSettings((int)SysConfigTypes.Default_Settings);
                    }
                    else
                    {
                        settings = _DefaultSettings;
                    }
                    break;
                case SysConfigTypes.StaticTrending_Defaults:
                    if (_StaticTrendingDefaultSettings == null)
                    {
                        settings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_Defaults);
                    }
                    else
                    {
                        settings = _StaticTrendingDefaultSettings;
                    }
                    break;
                case SysConfigTypes.StaticTrending_MainGraph:
                    if (_StaticTrendingGraphSettings == null)
                    {
                        settings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_MainGraph);
                    }
                    else
                    {
                        settings = _StaticTrendingGraphSettings;
                    }
                    break;
                case SysConfigTypes.StaticTrending_OverlayOne:
                    if (_StaticTrendingOverlayOneSettings == null)
                    {
                        settings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_OverlayOne);
                    }
                    else
                    {
                        settings = _StaticTrendingOverlayOneSettings;
                    }
                    break;
                case SysConfigTypes.StaticTrending_OverlayTwo:
                    if (_StaticTrendingOverlayTwoSettings == null)
                    {
                        settings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_OverlayTwo);
                    }
                    else
                    {
                        settings = _StaticTrendingOverlayTwoSettings;
                    }
                    break;
                case SysConfigTypes.StaticTrending_OverlayThree:
                    if (_StaticTrendingOverlayThreeSettings == null)
                    {
                        settings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_OverlayThree);
                    }
                    else
                    {
                        settings = _StaticTrendingOverlayThreeSettings;
                    }
                    break;
            }
            return settings;
        }
        public List<SysConfig> RetrieveAllSettings()
        {
            return _DataAccess.GetAllSystemSettings();
        }
        /// <summary>
        /// Changes the value only in the cached default settings, matching on SysConfigSettingID;
        /// nothing is written to the database. The cache must already be loaded, for instance by
        /// ReloadDefaultSettings or RetrieveDefaultSetting, because this method does not load it.
        /// It returns true even when no setting matches.
        /// </summary>
        public bool UpdateDefaultSetting(DefaultSettings SettingType, string NewValue)
        {
            SysConfig selectedConfig = _DefaultSettings.Find(delegate(SysConfig Config) { return Config.SysConfigSettingID == (int)SettingType; });
            if (selectedConfig != null)
            {
                selectedConfig.ConfigValue = NewValue;
            }
            return true;
        }
        /// <summary>
        /// Retrieves the current default system setting.
        /// </summary>
        /// <param name="SettingType">Type of the setting.</param>
        /// <returns>string value of setting</returns>
        public string RetrieveDefaultSetting(DefaultSettings SettingType)
        {
            // Returns string.Empty both for a missing setting and, through the catch, for a
            // failure while loading, so callers cannot tell the two apart.
            string retVal = string.Empty;
            
            SysConfig selectedConfig;
            try
            {
                // The first call loads the whole Default_Settings group into the shared cache;
                // later calls only search it in memory.
                if (_DefaultSettings == null)
                {
                    _DefaultSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.Default_Settings);
                }
                // This is a linear search by id, and List.Find returns the first match. For
                // example, DefaultSettings.DatabaseVersion (8) matches the row whose
                // SysConfigSettingID is 8.
                selectedConfig = _DefaultSettings.Find(delegate(SysConfig Config)
                {
                    return (Config.SysConfigSettingID == (int)SettingType);
                });
                if (selectedConfig != null)
                {
                    retVal = selectedConfig.ConfigValue;
                }
                return retVal;
            }
            catch (Exception ex)
            {
                // Errors are shown in a modal error box instead of being thrown, with the
                // localized text followed by the exception details. The call blocks until the user
                // dismisses the box.
                System.Windows.Forms.MessageBox.Show(_ResManager.GetString("String4", BLShared.CurrentUICulture) + ex.ToString(), _ResManager.GetString("String5", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return retVal;
            }
        }
        /// <summary>
        /// Uses the same lazy load and search as RetrieveDefaultSetting, but for the
        /// StaticTrending_Defaults group. There is no catch, so load failures reach the caller.
        /// </summary>
        public string RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults SettingType)
        {
            string retVal = string.Empty;
            if (_StaticTrendingDefaultSettings == null)
            {
                _StaticTrendingDefaultSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_Defaults);
            }
            SysConfig selectedConfig;
            selectedConfig = _StaticTrendingDefaultSettings.Find(delegate(SysConfig Config)
            {
                return (Config.SysConfigSettingID == (int)SettingType);
            });
            if (selectedConfig != null)
            {
                retVal = selectedConfig.ConfigValue;
            }
            return retVal;
        }
        /// <summary>
        /// Edits the given list in place rather than the cache. A setting whose id matches
        /// SettingType's number gets NewValue, no match changes nothing, and the result is always
        /// true. Saving the list is left to the caller, for example through UpdateSystemSettings.
        /// </summary>
        public bool UpdateStaticTrendingDefaultSetting(List<SysConfig> StaticTrendingDefaultSettings, StaticTrendingDefaults SettingType, string NewValue)
        {
            SysConfig selectedConfig = StaticTrendingDefaultSettings.Find(delegate(SysConfig Config) { return Config.SysConfigSettingID == (int)SettingType; });
            if (selectedConfig != null)
            {
                selectedConfig.ConfigValue = NewValue;
            }
            return true;
        }
        /// <summary>
        /// Works the same way as the method above, but ids come from StaticTrendingOverlaySettings.
        /// The list must therefore be an overlay group, not the main graph group, whose numbering
        /// is 5 higher.
        /// </summary>
        public bool UpdateStaticTrendingOverlayGraphSetting(List<SysConfig> OverlayGraphSettings, StaticTrendingOverlaySettings SettingType, string NewValue)
        {
            SysConfig selectedConfig = OverlayGraphSettings.Find(delegate(SysConfig Config) { return Config.SysConfigSettingID == (int)SettingType; });
            if (selectedConfig != null)
            {
                selectedConfig.ConfigValue = NewValue;
            }
            return true;
        }
        /// <summary>
        /// Looks up a value in a caller-supplied list without touching the cache; a missing setting
        /// gives string.Empty.
        /// </summary>
        public string RetrieveStaticTrendingDefaultSetting(List<SysConfig> StaticTrendingDefaultSettings, StaticTrendingDefaults SettingType)
        {
            string retVal = string.Empty;
            SysConfig selectedConfig;
            selectedConfig = StaticTrendingDefaultSettings.Find(delegate(SysConfig Config)
            {
                return (Config.SysConfigSettingID == (int)SettingType);
            });
            if (selectedConfig != null)
            {
                retVal = selectedConfig.ConfigValue;
            }
            return retVal;
        }
        /// <summary>
        /// Loads the StaticTrending_MainGraph group into the shared cache on first use, then
        /// searches it by the graph enum's number.
        /// </summary>
        public string RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings SettingType)
        {
            string retVal = string.Empty;
            if (_StaticTrendingGraphSettings == null)
            {
                _StaticTrendingGraphSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_MainGraph);
            }
            SysConfig selectedConfig;
            selectedConfig = _StaticTrendingGraphSettings.Find(delegate(SysConfig Config)
            {
                return (Config.SysConfigSettingID == (int)SettingType);
            });
            if (selectedConfig != null)
            {
                retVal = selectedConfig.ConfigValue;
            }
            return retVal;
        }
        /// <summary>
        /// Searches the supplied list instead of the cache, using the graph enum's numbering.
        /// </summary>
        public string RetrieveStaticTrendingGraphSetting(List<SysConfig> StaticTrendingGraphSettings, StaticTrendingGraphSettings SettingType)
        {
            string retVal = string.Empty;
            SysConfig selectedConfig;
            selectedConfig = StaticTrendingGraphSettings.Find(delegate(SysConfig Config)
            {
                return (Config.SysConfigSettingID == (int)SettingType);
            });
            if (selectedConfig != null)
            {
                retVal = selectedConfig.ConfigValue;
            }
            return retVal;
        }
        /// <summary>
        /// Picks the cache for overlay one, two or three, loading it on first use, then searches it
        /// with the overlay enum's numbering. Only the three overlay types select a list.
        /// </summary>
        public string RetrieveGraphOverlaySetting(SysConfigTypes OverlayConfigType, StaticTrendingOverlaySettings SettingType)
        {
            List<SysConfig> settings = null;
            string retVal = string.Empty;
            SysConfig selectedConfig;

            switch (OverlayConfigType)
            {
                case SysConfigTypes.StaticTrending_OverlayOne:
                    if (_StaticTrendingOverlayOneSettings == null)
                    {
                        _StaticTrendingOverlayOneSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_OverlayOne);
                    }
                    settings = _StaticTrendingOverlayOneSettings;
                    break;
                case SysConfigTypes.StaticTrending_OverlayTwo:
                    if (_StaticTrendingOverlayTwoSettings == null)
                    {
                        _StaticTrendingOverlayTwoSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_OverlayTwo);
                    }
                    settings = _StaticTrendingOverlayTwoSettings;
                    break;
                case SysConfigTypes.StaticTrending_OverlayThree:
                    if (_StaticTrendingOverlayThreeSettings == null)
                    {
                        _StaticTrendingOverlayThreeSettings = _DataAccess.GetSystemSettings((int)SysConfigTypes.StaticTrending_OverlayThree);
                    }
                    settings = _StaticTrendingOverlayThreeSettings;
                    break;
            }
            // The same setting id can hold a different value in each overlay group; the group
            // chosen above decides which list is searched.
            selectedConfig = settings.Find(delegate(SysConfig Config)
            {
                return (Config.SysConfigSettingID == (int)SettingType);
            });
            if (selectedConfig != null)
            {
                retVal = selectedConfig.ConfigValue;
            }
            return retVal;
        }
        /// <summary>
        /// Overload for an overlay group the caller already holds; it reads only the given list.
        /// </summary>
        public string RetrieveGraphOverlaySetting(List<SysConfig> OverlaySettings, StaticTrendingOverlaySettings SettingType)
        {
            string retVal = string.Empty;
            SysConfig selectedConfig;
            selectedConfig = OverlaySettings.Find(delegate(SysConfig Config)
            {
                return (Config.SysConfigSettingID == (int)SettingType);
            });
            if (selectedConfig != null)
            {
                retVal = selectedConfig.ConfigValue;
            }
            return retVal;
        }
        /// <summary>
        /// Builds the PostgreSQL system schema names plus public, each already wrapped in single
        /// quotes as an SQL string literal. The list is passed to SchemaList, whose Schema list is
        /// returned.
        /// </summary>
        public List<Schema> RetrieveSchemaList()
        {
            List<string> systemSchemas = new List<string>();
            systemSchemas.Add("'pg_catalog'");
            systemSchemas.Add("'pg_toast'");
            systemSchemas.Add("'pg_temp_1'");
            systemSchemas.Add("'pg_toast_temp_1'");
            systemSchemas.Add("'information_schema'");
            systemSchemas.Add("'public'");
            return _DataAccess.SchemaList(systemSchemas);
        }
        /// <summary>
        /// Makes SchemaName the active schema only when the session switch succeeds and the schema
        /// holds the configuration objects. The validity check runs after the switch because
        /// &amp;&amp; evaluates left to right and stops at the first false.
        /// </summary>
        public bool SetSessionSchema(string SchemaName)
        {
            bool boolRetVal = false;
            if (_DataAccess.SetSessionSchema(SchemaName) && IsSchemaValid(SchemaName))
            {
                // The cached groups belong to the previous schema. Clearing them first makes the
                // version read below load from the new schema.
                ClearCache();
                ConnectionSettings.Schema = SchemaName;
                string strVersion = RetrieveDefaultSetting(DefaultSettings.DatabaseVersion);
                if (strVersion != string.Empty)
                {
                    // For example, a stored value of "12" becomes (UASVersions)12, while an empty
                    // or missing value means Initial. A non-numeric value makes Convert.ToInt32
                    // throw, and that exception is not caught here.
                    BLShared.CurrentVersion = (BLShared.UASVersions)Convert.ToInt32(strVersion);
                }
                else
                {
                    BLShared.CurrentVersion = BLShared.UASVersions.Initial;
                }
                // Called only after CurrentVersion and ConnectionSettings.Schema have been set for
                // the new schema.
                RentaZo.DatabaseSetup.DbSetupBusinessLogic.NewVersionUpdates();
                boolRetVal = true;
            }
            return boolRetVal;
        }

        /// <summary>
        /// Empties all six group caches so the next lookup reloads from whichever schema is active;
        /// the proxy setting is kept.
        /// </summary>
        private void ClearCache()
        {
            _DefaultSettings = null;
            _StaticTrendingDefaultSettings = null;
            _StaticTrendingGraphSettings = null;
            _StaticTrendingOverlayOneSettings = null;
            _StaticTrendingOverlayTwoSettings = null;
            _StaticTrendingOverlayThreeSettings = null;
        }

        /// <summary>
        /// A schema counts as valid when the data layer reports that the configuration objects
        /// exist in it.
        /// </summary>
        public bool IsSchemaValid(string SchemaName)
        {
            return _DataAccess.IsConfigurationObjectExists(SchemaName);
        }
        /// <summary>
        /// Drops the schema and everything in it only after the user answers Yes in a localized
        /// confirmation box. Answering No returns false without touching the database.
        /// </summary>
        public bool DropSchemaCascade(string SchemaName)
        {
            bool boolRetVal = false;
            if (System.Windows.Forms.MessageBox.Show(_ResManager.GetString("Str_deleteSchema_text", BLShared.CurrentUICulture), _ResManager.GetString("Str_deleteSchema_Title", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                if (_DataAccess.DropSchemaCascade(SchemaName))
                {
                    boolRetVal = true;
                    // The caches are cleared only after the drop reports success, so a failed drop
                    // leaves them as they were.
                    ClearCache();
                }
            }
            return boolRetVal;
        }
    }
}
