using System;
using static RentaZo.Sensor.SensorBusinessLogic;

namespace RentaZo.Views.Sensor
{
    /// <summary>
    /// A flat view that holds a sensor together with its group's ID, name, unit and type, so one
    /// object carries both.
    /// </summary>
    public class SensorView
    {
        /// <summary>
        /// IDs start null, so a sensor that is not saved, or has no group, can be told apart from
        /// ID zero.
        /// </summary>
        private Nullable<int> _SensorID = null;
        /// <summary>
        /// Gets or sets the sensor ID.
        /// </summary>
        /// <value>
        /// The sensor ID.
        /// </value>
        public Nullable<int> SensorID
        {
            get { return _SensorID; }
            set { _SensorID = value; }
        }

        /// <summary>
        /// Text fields start as empty strings rather than null, so string calls on a new instance
        /// do not meet null. A setter can still store null.
        /// </summary>
        private string _SensorName = string.Empty;
        /// <summary>
        /// Gets or sets the name of the sensor.
        /// </summary>
        /// <value>
        /// The name of the sensor.
        /// </value>
        public string SensorName
        {
            get { return _SensorName; }
            set { _SensorName = value; }
        }

        private string _SoftID = string.Empty;
        /// <summary>
        /// Gets or sets the soft ID.
        /// </summary>
        /// <value>
        /// The soft ID.
        /// </value>
        public string SoftID
        {
            get { return _SoftID; }
            set { _SoftID = value; }
        }

        private string _HardID = string.Empty;
        /// <summary>
        /// Gets or sets the hard ID.
        /// </summary>
        /// <value>
        /// The hard ID.
        /// </value>
        public string HardID
        {
            get { return _HardID; }
            set { _HardID = value; }
        }

        private Nullable<int> _SensorGroupID = null;
        /// <summary>
        /// Gets or sets the sensor group ID.
        /// </summary>
        /// <value>
        /// The sensor group ID.
        /// </value>
        public Nullable<int> SensorGroupID
        {
            get { return _SensorGroupID; }
            set { _SensorGroupID = value; }
        }

        private string _SensorGroupName = string.Empty;
        /// <summary>
        /// Gets or sets the name of the sensor group.
        /// </summary>
        /// <value>
        /// The name of the sensor group.
        /// </value>
        public string SensorGroupName
        {
            get { return _SensorGroupName; }
            set { _SensorGroupName = value; }
        }

        private string _SensorGroupUnit = string.Empty;
        /// <summary>
        /// Gets or sets the sensor group unit.
        /// </summary>
        /// <value>
        /// The sensor group unit.
        /// </value>
        public string SensorGroupUnit
        {
            get { return _SensorGroupUnit; }
            set { _SensorGroupUnit = value; }
        }

        /// <summary>
        /// This field is not initialised, so a new view holds the enum's zero value until one is
        /// assigned.
        /// </summary>
        private SensorGroups _SensorGroupType;
        /// <summary>
        /// Gets or sets the type of the sensor group.
        /// </summary>
        /// <value>
        /// The type of the sensor group.
        /// </value>
        public SensorGroups SensorGroupType
        {
            get { return _SensorGroupType; }
            set { _SensorGroupType = value; }
        }
    }
}
