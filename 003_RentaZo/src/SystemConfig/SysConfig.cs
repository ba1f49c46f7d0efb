namespace RentaZo.SystemConfig
{
    /// <summary>
    /// This class defined Sync Setting configurations
    /// </summary>
    public class SysConfig
    {
        #region constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        public SysConfig()
        {
            // Every id starts null and the value starts as an empty string, not null, so a new
            // setting is tied to no stored row, type or category.
            _SysConfigID = null;
            _SysConfigTypeID = (int?)null;
            _ConfigSettingTypeID = (int?)null;
            _ConfigValue = string.Empty;
        }

        /// <summary>
        /// This custom class constructor, assignes values based accordingly
        /// </summary>
        /// <param name="SysConfigType">value for _SysConfigTypeIDbased on type of setting (ascpect of system being influenced)</param>
        /// <param name="CurrentSettingType">category of setting</param>
        /// <param name="Value">value to set the current setting with</param>
        public SysConfig(SysConfigBusinessLogic.SysConfigTypes SysConfigType, SysConfigBusinessLogic.DefaultSettings CurrentSettingType, string Value)
        {
            // For an int-backed enum, GetHashCode gives the member's own number, so this stores
            // the numeric value of the type. An enum with a wider underlying type would not map
            // this way. The database id stays null here.
            _SysConfigTypeID = (int?)SysConfigType.GetHashCode();
            _ConfigSettingTypeID = (int?)CurrentSettingType.GetHashCode();
            _ConfigValue = Value;

        }

        /// <summary>
        /// This custom class constructor, assignes values based accordingly
        /// </summary>
        /// <param name="SysConfigType">value for _SysConfigTypeIDbased on type of setting (ascpect of system being influenced)</param>
        /// <param name="CurrentSettingType">category of setting</param>
        /// <param name="Value">value to set the current setting with</param>
        public SysConfig(SysConfigBusinessLogic.SysConfigTypes SysConfigType, SysConfigBusinessLogic.StaticTrendingDefaults CurrentSettingType, string Value)
        {
            // Same mapping as the constructor above, for static trending defaults; the overloads
            // differ only in the enum of the second argument.
            _SysConfigTypeID = (int?)SysConfigType.GetHashCode();
            _ConfigSettingTypeID = (int?)CurrentSettingType.GetHashCode();
            _ConfigValue = Value;

        }

        /// <summary>
        /// This custom class constructor, assignes values based accordingly
        /// </summary>
        /// <param name="SysConfigType">value for _SysConfigTypeIDbased on type of setting (ascpect of system being influenced)</param>
        /// <param name="CurrentSettingType">category of setting</param>
        /// <param name="Value">value to set the current setting with</param>
        public SysConfig(SysConfigBusinessLogic.SysConfigTypes SysConfigType, SysConfigBusinessLogic.StaticTrendingGraphSettings CurrentSettingType, string Value)
        {
            _SysConfigTypeID = (int?)SysConfigType.GetHashCode();
            _ConfigSettingTypeID = (int?)CurrentSettingType.GetHashCode();
            _ConfigValue = Value;

        }

        /// <summary>
        /// This custom class constructor, assignes values based accordingly
        /// </summary>
        /// <param name="SysConfigType">value for _SysConfigTypeIDbased on type of setting (ascpect of system being influenced)</param>
        /// <param name="CurrentSettingType">category of setting</param>
        /// <param name="Value">value to set the current setting with</param>
        public SysConfig(SysConfigBusinessLogic.SysConfigTypes SysConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings CurrentSettingType, string Value)
        {
            _SysConfigTypeID = (int?)SysConfigType.GetHashCode();
            _ConfigSettingTypeID = (int?)CurrentSettingType.GetHashCode();
            _ConfigValue = Value;

        }

        /// <summary>
        /// This custom class constructor, assignes values based accordingly
        /// </summary>
        /// <param name="SysConfigID">database id of the setting</param>
        /// <param name="SysConfigSeTypeID">value for _SysConfigTypeID based on type of setting (ascpect of system being influenced)</param>
        /// <param name="CurrentSettingTypeID">category of setting</param>
        /// <param name="Value">value to set the current setting with</param>
        public SysConfig(int SysConfigID, int SysConfigSeTypeID, int CurrentSettingTypeID, string Value)
        {
            // Used when the row already exists, so all three ids are set and none is null.
            _SysConfigID = SysConfigID;
            _SysConfigTypeID = SysConfigSeTypeID; 
            _ConfigSettingTypeID = CurrentSettingTypeID;
            _ConfigValue = Value;

        }
        #endregion
        #region attributes

        private int? _SysConfigID;

        private int? _SysConfigTypeID;

        private int? _ConfigSettingTypeID;

        private string _ConfigValue;


        #endregion
        #region public methods

        /// <summary>
        /// Null until a stored row's id is assigned; the enum-based constructors never set it.
        /// </summary>
        public int? SysConfigID
        {
            get { return _SysConfigID; }
            set { _SysConfigID = value; }
        } 

        /// <summary>
        /// Retrieves or sets value containing the DiscreteType integer representation 
        /// for type of system setting being influenced
        /// </summary>
        public int? SysConfigTypeID
        {
            get
            {
                return _SysConfigTypeID;
            }
            set
            {
                _SysConfigTypeID = value;
            }
        }

        /// <summary>
        /// Retrieves or sets value containing the DiscreteType integer representation 
        /// for category of setting
        /// </summary>
        public int? SysConfigSettingID
        {
            get
            {
                // Reads _ConfigSettingTypeID, the category id that the constructors take from
                // their second argument.
                return _ConfigSettingTypeID;
            }
            set
            {
                _ConfigSettingTypeID = value;
            }
        }

        /// <summary>
        /// Retrieves or sets value of the current setting
        /// </summary>
        public string ConfigValue
        {
            get
            {
                return _ConfigValue;
            }
            set
            {
                _ConfigValue = value;
            }
        }
        #endregion


      
    }
}
