/*
 * Plain data holder that links a reference value to a measurement, node and sensor. Every field
 * starts null, and the properties read and write the fields directly with no checks.
 */
using RentaZo.Sensor;

namespace RentaZo.Alarm
{
    /// <summary>
    /// contains info on the AlarmReference object
    /// </summary>
        public class AlarmReference
        {
            private int? _ReferenceID = null;
            private int? _MeasurementID = null;
            private int? _NodeID = null;
            private double? _ReferenceValue = null;
            /// <summary>
            /// Sensor.Sensor is the Sensor class in the RentaZo.Sensor namespace. Unlike the
            /// nullable value fields, this one is a reference and defaults to null.
            /// </summary>
            private Sensor.Sensor _Sensor;

            public int? ReferenceID
            {
                get { return _ReferenceID; }
                set { _ReferenceID = value; }
            }

            public int? MeasurementID
            {
                get { return _MeasurementID; }
                set { _MeasurementID = value; }
            }

            public int? NodeID
            {
                get { return _NodeID; }
                set { _NodeID = value; }
            }

            public double? ReferenceValue
            {
                get { return _ReferenceValue; }
                set { _ReferenceValue = value; }
            }

            public Sensor.Sensor Sensor
            {
                get { return _Sensor; }
                set { _Sensor = value; }
            }

            
        }
    
}
