/*
 * Holds one measurement parameter's settings as plain get/set properties over private backing
 * fields, with no validation, computation or events. Each limit is stored as a pair: a kind value
 * from an enum in MesParaBusinessLogic, and the limit data itself as either one string or a list
 * of strings. Callers fill an instance by setting properties in any order and read the values back
 * unchanged.
 */
namespace RentaZo.MeasurementParameter
{
    /// <summary>
    /// Every accessor reads or writes its backing field directly, so a value is returned exactly as
    /// it was set, including null for the string and list properties.
    /// </summary>
    public class MeasurementParameter
    {
        /// <summary>
        /// Starts as null, so a null ParameterID marks an instance whose identifier has not been
        /// assigned yet. Once set, any int is accepted, including 0 and negatives.
        /// </summary>
        private int? _ParameterID = null;
        public int? ParameterID
        {
            get { return _ParameterID; }
            set { _ParameterID = value; }
        }
        
        /// <summary>
        /// The enum-typed fields have no initializer, so until they are set they hold the enum's
        /// default, the value whose underlying number is 0.
        /// </summary>
        private MesParaBusinessLogic.MeasurementLimits _MeasureLimitType;
        public MesParaBusinessLogic.MeasurementLimits MeasureLimitType
        {
            get { return _MeasureLimitType; }
            set { _MeasureLimitType = value; }
        }

        /// <summary>
        /// Starts as an empty string, so a read before any set returns "" rather than null.
        /// </summary>
        private string _MeasureLimit = string.Empty;
        public string MeasureLimit
        {
            get { return _MeasureLimit; }
            set { _MeasureLimit = value; }
        }

        /// <summary>
        /// Each column kind here pairs with the list of the same name further down. Nothing in this
        /// class checks that a kind and its list agree.
        /// </summary>
        private MesParaBusinessLogic.ColumnLimits _StaticUSColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits StaticUSColumnLimitType
        {
            get { return _StaticUSColumnLimitType; }
            set { _StaticUSColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _DynamicUSColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits DynamicUSColumnLimitType
        {
            get { return _DynamicUSColumnLimitType; }
            set { _DynamicUSColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _StaticVibrationColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits StaticVibrationColumnLimitType
        {
            get { return _StaticVibrationColumnLimitType; }
            set { _StaticVibrationColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _StaticHumidityColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits StaticHumidityColumnLimitType
        {
            get { return _StaticHumidityColumnLimitType; }
            set { _StaticHumidityColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _DynamicVibrationColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits DynamicVibrationColumnLimitType
        {
            get { return _DynamicVibrationColumnLimitType; }
            set { _DynamicVibrationColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _RPMColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits RPMColumnLimitType
        {
            get { return _RPMColumnLimitType; }
            set { _RPMColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _MFLColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits MFLColumnLimitType
        {
            get { return _MFLColumnLimitType; }
            set { _MFLColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _TemperatureColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits TemperatureColumnLimitType
        {
            get { return _TemperatureColumnLimitType; }
            set { _TemperatureColumnLimitType = value; }
        }
        /// <summary>
        /// Every list starts as a new empty List owned by this instance, so callers can Add to it
        /// right away without a null check.
        /// </summary>
        private System.Collections.Generic.List<string> _StaticUSColumnLimit = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> StaticUSColumnLimit
        {
            get { return _StaticUSColumnLimit; }
            // The setter stores the caller's list reference, not a copy. Later changes the caller
            // makes to that list show through this property, and two instances given the same list
            // share it.
            set { _StaticUSColumnLimit = value; }
        }

        private System.Collections.Generic.List<string> _DynamicUSColumnLimit = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> DynamicUSColumnLimit
        {
            get { return _DynamicUSColumnLimit; }
            set { _DynamicUSColumnLimit = value; }
        }

        private System.Collections.Generic.List<string> _StaticVibrationColumnLimit = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> StaticVibrationColumnLimit
        {
            get { return _StaticVibrationColumnLimit; }
            set { _StaticVibrationColumnLimit = value; }
        }  

        private System.Collections.Generic.List<string> _StaticHumidityColumnLimit = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> StaticHumidityColumnLimit
        {
            get { return _StaticHumidityColumnLimit; }
            set { _StaticHumidityColumnLimit = value; }
        }

        private System.Collections.Generic.List<string> _DynamicVibrationColumnLimit = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> DynamicVibrationColumnLimit
        {
            get { return _DynamicVibrationColumnLimit; }
            set { _DynamicVibrationColumnLimit = value; }
        }   

        private System.Collections.Generic.List<string> _RPMColumnLimit = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> RPMColumnLimit
        {
            get { return _RPMColumnLimit; }
            set { _RPMColumnLimit = value; }
        }

        private System.Collections.Generic.List<string> _MFLColumnLimit = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> MFLColumnLimit
        {
            get { return _MFLColumnLimit; }
            set { _MFLColumnLimit = value; }
        }

        private System.Collections.Generic.List<string> _TemperatureColumnLimit = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> TemperatureColumnLimit
        {
            get { return _TemperatureColumnLimit; }
            set { _TemperatureColumnLimit = value; }
        }

        /// <summary>
        /// Follows the same pattern as the column limits: a kind from the SensorLimits enum paired
        /// with the SensorLimit list below, holding the enum's zero value until set.
        /// </summary>
        private MesParaBusinessLogic.SensorLimits _SensorLimitType;
        public MesParaBusinessLogic.SensorLimits SensorLimitType
        {
            get { return _SensorLimitType; }
            set { _SensorLimitType = value; }
        }
        private System.Collections.Generic.List<string> _SensorLimit = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> SensorLimit
        {
            get { return _SensorLimit; }
            // Assigning null here replaces the initial empty list, after which SensorLimit returns
            // null.
            set { _SensorLimit = value; }
        }
    }
}
