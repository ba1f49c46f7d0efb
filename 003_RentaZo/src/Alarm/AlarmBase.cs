/*
 * Holds an alarm's identity, its trigger field and the sensor it watches. From these it builds a
 * backslash-separated display path. The path's last segment is a readable label for the trigger
 * field, chosen by the sensor's group type.
 */
using System;

namespace RentaZo.Alarm
{
    public class AlarmBase
    {
        /// <summary>
        /// Null until an ID is assigned; a null value means no ID yet.
        /// </summary>
        private int? _AlarmID = null;

        public int? AlarmID
        {
            get { return _AlarmID; }
            set { _AlarmID = value; }
        }

        private string _AlarmName = String.Empty;

        public string AlarmName
        {
            get { return _AlarmName; }
            set { _AlarmName = value; }
        }

        private AlarmBusinessLogic.FieldsOnTrigger _TriggerField;

        public AlarmBusinessLogic.FieldsOnTrigger TriggerField
        {
            get { return _TriggerField; }
            set { _TriggerField = value; }
        }
   
        /// <summary>
        /// Starts null and must be set before AlarmDisplayName is read, because that getter
        /// dereferences it without a check.
        /// </summary>
        private RentaZo.Sensor.Sensor _AlarmSensor = null;

        public RentaZo.Sensor.Sensor AlarmSensor
        {
            get { return _AlarmSensor; }
            set { _AlarmSensor = value; }
        }

        /// <summary>
        /// Produces "AlarmName\SensorName\label". For example, alarm "Pump1" on sensor "S2" in
        /// group Accelerometer_Basic with trigger RMSSpeed gives "Pump1\S2\RMS Velocity".
        /// </summary>
        public string AlarmDisplayName
        {
            get
            {
                // The enum member name is the fallback label. It is used for any group or trigger
                // field that the branches below do not rename.
                string name = _TriggerField.ToString();
                if (_AlarmSensor.SensorGroupType == RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                {
                    if (_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                    {
                        name = "Dry Temperature";
                    }
                    else if (_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity)
                    {
                        name = "Relative Humidity";
                    }
                }
                else if (_AlarmSensor.SensorGroupType == RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                {
                    if (_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)
                    {
                        name = "RMS Acceleration";
                    }
                    else if (_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                    {
                        name = "Peak Acceleration";
                    }
                    else if (_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration)
                    {
                        name = "Crest Factor Acceleration";
                    }
                    else if (_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                    {
                        name = "RMS Velocity";
                    }

                }

                // The verbatim strings @"\" insert a single backslash between the three parts. An
                // empty AlarmName still yields a leading backslash.
                return (_AlarmName + @"\" + _AlarmSensor.SensorName + @"\" + name);
            }
        }
    }
}
