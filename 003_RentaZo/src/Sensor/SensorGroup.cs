/*
 * Holds a sensor group's id, name, unit, type and its list of Sensor objects. Each property reads
 * or writes its backing field directly, with no checks.
 */
using System.Collections.Generic;

namespace RentaZo.Sensor
{
    public class SensorGroup
    {
        #region Properties
        public int? SensorGroupID
        {
            get { return _SensorGroupID; }
            set { _SensorGroupID = value; }
        }
        public string SensorGroupName
        {
            get { return _SensorGroupName; }
            set { _SensorGroupName = value; }
        }
        public string SensorGroupUnit
        {
            get { return _SensorGroupUnit; }
            set { _SensorGroupUnit = value; }
        }
        public SensorBusinessLogic.SensorGroups SensorGroupType
        {
            get { return _SensorGroupType; }
            set { _SensorGroupType = value; }
        }
        public List<Sensor> Sensors
        {
            get { return _SensorList; }
            set { _SensorList = value; }
        }

        #endregion
        #region Varibles
        /// <summary>
        /// Starts as null, so a new group has no id until one is set.
        /// </summary>
        private int? _SensorGroupID = null;
        private string _SensorGroupName = string.Empty;
        private string _SensorGroupUnit = string.Empty;
        /// <summary>
        /// This field is not initialised, so it starts at the enum's default (zero) value.
        /// </summary>
        private SensorBusinessLogic.SensorGroups _SensorGroupType;
        /// <summary>
        /// Starts as an empty list, so Sensors is not null on a new object. The setter stores
        /// whatever list it is given, including null, and does not copy it.
        /// </summary>
        private List<Sensor> _SensorList = new List<Sensor>();
        #endregion
    }
}
