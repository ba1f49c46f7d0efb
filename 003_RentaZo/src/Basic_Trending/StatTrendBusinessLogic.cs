using System;
using System.Collections.Generic;
using System.Data;

using RentaZo.Node;
using RentaZo.SystemConfig;
using RentaZo.MeasurementParameter;

namespace RentaZo.Basic_Trending
{
    /// <summary>
    /// The state behind one static trend window: the main measurement node, up to three overlay
    /// nodes and the five settings lists the window draws with. The layout file saves open graphs
    /// as instances of this class (XmlSerializer), so it keeps a public parameterless constructor
    /// and public read/write properties.
    /// </summary>
    public class StatTrendBusinessLogic
    {
        #region Enums

        /// <summary>
        /// The layers of a trend: the main node and the three overlays, in OverlayCategoryList
        /// order.
        /// </summary>
        public enum LayerTypes
        {
            MainGraph,
            First_Overlay,
            Second_Overlay,
            Third_Overlay
        }

        /// <summary>
        /// Column names of the layer tables StatTrendDataAccess builds.
        /// </summary>
        public enum LayerDataColumns
        {
            MeasureDate,
            USRMS,
            USMaxRMS,
            USPeak,
            USCrestFactor,
            VibAccRMS,
            VibAccPeak,
            VibAccCrestFactor,
            VibVeloRMS,
            HumidityDryTemp,
            HumidityRel,
            TemperatureValue,
            RPMValue,
            MFLValue
        }

        #endregion

        #region Members

        private MeasurementNode _MainCategory = null;
        private List<MeasurementNode> _OverlayCategoryList = new List<MeasurementNode>();
        private List<SysConfig> _GeneralSettings = new List<SysConfig>();
        private List<SysConfig> _GraphSettings = new List<SysConfig>();
        private List<SysConfig> _OverlayOneSettings = new List<SysConfig>();
        private List<SysConfig> _OverlayTwoSettings = new List<SysConfig>();
        private List<SysConfig> _OverlayThreeSettings = new List<SysConfig>();
        private string _GraphTag = string.Empty;
        private bool _IsXAxisSynchronized = false;

        #endregion

        #region Constructors

        /// <summary>
        /// For the layout file reader.
        /// </summary>
        public StatTrendBusinessLogic()
        {
        }

        /// <summary>
        /// A new trend of one measurement node with no overlays. The settings are copies of the
        /// stored static trending defaults, so changing them for this graph leaves the defaults
        /// alone.
        /// </summary>
        public StatTrendBusinessLogic(int MainCategoryID)
        {
            try
            {
                NodeBusinessLogic NodeManager = new NodeBusinessLogic();
                SysConfigBusinessLogic ConfigManager = new SysConfigBusinessLogic();

                _MainCategory = NodeManager.RetrieveCategory(MainCategoryID);
                _GeneralSettings = CopySettings(ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults));
                _GraphSettings = CopySettings(ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph));
                _OverlayOneSettings = CopySettings(ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne));
                _OverlayTwoSettings = CopySettings(ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo));
                _OverlayThreeSettings = CopySettings(ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree));
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StatTrendBusinessLogic", "StatTrendBusinessLogic(int MainCategoryID)");
            }
        }

        /// <summary>
        /// A trend of the given nodes with the given settings lists; the lists are kept as passed.
        /// </summary>
        public StatTrendBusinessLogic(MeasurementNode MainCategory, List<MeasurementNode> OverlayCategoryList, List<SysConfig> GeneralSettings, List<SysConfig> GraphSettings, List<SysConfig> OverlayOneSettings, List<SysConfig> OverlayTwoSettings, List<SysConfig> OverlayThreeSettings)
        {
            _MainCategory = MainCategory;
            _OverlayCategoryList = OverlayCategoryList;
            _GeneralSettings = GeneralSettings;
            _GraphSettings = GraphSettings;
            _OverlayOneSettings = OverlayOneSettings;
            _OverlayTwoSettings = OverlayTwoSettings;
            _OverlayThreeSettings = OverlayThreeSettings;
        }

        #endregion

        #region Properties

        public MeasurementNode MainCategory
        {
            get { return _MainCategory; }
            set { _MainCategory = value; }
        }

        /// <summary>
        /// The overlay nodes; the first three are drawn.
        /// </summary>
        public List<MeasurementNode> OverlayCategoryList
        {
            get { return _OverlayCategoryList; }
            set { _OverlayCategoryList = value; }
        }

        /// <summary>
        /// Static trending defaults: background and event colours, axis labels and the
        /// measurement limit.
        /// </summary>
        public List<SysConfig> GeneralSettings
        {
            get { return _GeneralSettings; }
            set { _GeneralSettings = value; }
        }

        public List<SysConfig> GraphSettings
        {
            get { return _GraphSettings; }
            set { _GraphSettings = value; }
        }

        public List<SysConfig> OverlayOneSettings
        {
            get { return _OverlayOneSettings; }
            set { _OverlayOneSettings = value; }
        }

        public List<SysConfig> OverlayTwoSettings
        {
            get { return _OverlayTwoSettings; }
            set { _OverlayTwoSettings = value; }
        }

        public List<SysConfig> OverlayThreeSettings
        {
            get { return _OverlayThreeSettings; }
            set { _OverlayThreeSettings = value; }
        }

        /// <summary>
        /// The window's Tag (its node path), kept so a restored window gets it back.
        /// </summary>
        public string GraphTag
        {
            get { return _GraphTag; }
            set { _GraphTag = value; }
        }

        public bool IsXAxisSynchronized
        {
            get { return _IsXAxisSynchronized; }
            set { _IsXAxisSynchronized = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the main node and the overlays again from the database, with their details and
        /// attached alarms. A node that is no longer stored keeps its old object, so the window's
        /// own check finds it missing.
        /// </summary>
        public void ReloadMeasurementNodes()
        {
            try
            {
                NodeBusinessLogic NodeManager = new NodeBusinessLogic();

                if (_MainCategory != null && _MainCategory.NodeID.HasValue)
                {
                    MeasurementNode Reloaded = NodeManager.RetrieveCategory(_MainCategory.NodeID.Value);
                    if (Reloaded != null)
                        _MainCategory = Reloaded;
                }

                for (int i = 0; i < _OverlayCategoryList.Count; i++)
                {
                    if (_OverlayCategoryList[i].NodeID.HasValue)
                    {
                        MeasurementNode Reloaded = NodeManager.RetrieveCategory(_OverlayCategoryList[i].NodeID.Value);
                        if (Reloaded != null)
                            _OverlayCategoryList[i] = Reloaded;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StatTrendBusinessLogic", "ReloadMeasurementNodes()");
            }
        }

        /// <summary>
        /// The settings list a layer is drawn with.
        /// </summary>
        public List<SysConfig> RetrieveGraphSettings(LayerTypes LayerType)
        {
            switch (LayerType)
            {
                case LayerTypes.First_Overlay:
                    return _OverlayOneSettings;
                case LayerTypes.Second_Overlay:
                    return _OverlayTwoSettings;
                case LayerTypes.Third_Overlay:
                    return _OverlayThreeSettings;
                default:
                    return _GraphSettings;
            }
        }

        /// <summary>
        /// The stored measurements of a layer's node as one row per reading, limited as the
        /// general settings say. Null when the layer has no node.
        /// </summary>
        public DataTable RetrieveGraphLayerData(LayerTypes LayerType)
        {
            try
            {
                MeasurementNode Category = null;
                switch (LayerType)
                {
                    case LayerTypes.MainGraph:
                        Category = _MainCategory;
                        break;
                    case LayerTypes.First_Overlay:
                        if (_OverlayCategoryList.Count > 0)
                            Category = _OverlayCategoryList[0];
                        break;
                    case LayerTypes.Second_Overlay:
                        if (_OverlayCategoryList.Count > 1)
                            Category = _OverlayCategoryList[1];
                        break;
                    case LayerTypes.Third_Overlay:
                        if (_OverlayCategoryList.Count > 2)
                            Category = _OverlayCategoryList[2];
                        break;
                }

                if (Category == null || !Category.NodeID.HasValue || Category.CategoryDetail == null || Category.CategoryDetail.CategorySensor == null)
                    return null;

                // The defaults dialog stores all four limits and gives only the chosen one a
                // value; it reads them in this order, so the last one with a value wins here too.
                SysConfigBusinessLogic ConfigManager = new SysConfigBusinessLogic();
                MesParaBusinessLogic.MeasurementLimits LimitType = MesParaBusinessLogic.MeasurementLimits.All;
                string LimitValue = string.Empty;
                string Setting;

                Setting = ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All);
                if (Setting != string.Empty)
                {
                    LimitType = MesParaBusinessLogic.MeasurementLimits.All;
                    LimitValue = Setting;
                }
                Setting = ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent);
                if (Setting != string.Empty)
                {
                    LimitType = MesParaBusinessLogic.MeasurementLimits.Most_Recent;
                    LimitValue = Setting;
                }
                Setting = ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange);
                if (Setting != string.Empty)
                {
                    LimitType = MesParaBusinessLogic.MeasurementLimits.Date_Range;
                    LimitValue = Setting;
                }
                Setting = ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent);
                if (Setting != string.Empty)
                {
                    LimitType = MesParaBusinessLogic.MeasurementLimits.From_Event;
                    LimitValue = Setting;
                }

                StatTrendDataAccess DataAccess = new StatTrendDataAccess();
                return DataAccess.GetGraphLayerData(Category.CategoryDetail.CategorySensor.SensorGroupType, Category.NodeID.Value, LimitType, LimitValue);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StatTrendBusinessLogic", "RetrieveGraphLayerData(LayerTypes LayerType)");
            }
        }

        #endregion

        #region Private Methods

        private static List<SysConfig> CopySettings(List<SysConfig> Settings)
        {
            List<SysConfig> Copy = new List<SysConfig>();
            if (Settings != null)
            {
                for (int i = 0; i < Settings.Count; i++)
                {
                    SysConfig Item = new SysConfig();
                    Item.SysConfigID = Settings[i].SysConfigID;
                    Item.SysConfigTypeID = Settings[i].SysConfigTypeID;
                    Item.SysConfigSettingID = Settings[i].SysConfigSettingID;
                    Item.ConfigValue = Settings[i].ConfigValue;
                    Copy.Add(Item);
                }
            }
            return Copy;
        }

        #endregion
    }
}
