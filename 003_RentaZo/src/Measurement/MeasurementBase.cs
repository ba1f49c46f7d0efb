using System;
using RentaZo.Operator;
using RentaZo.Sensor;

namespace RentaZo.Measurement
{
    /// <summary>
    /// Fields shared by all measurement kinds. Nullable ids and readings stay null until set, and
    /// ToString leaves out the ones still null.
    /// </summary>
    public class MeasurementBase
    {
        public MeasurementBase()
        {

        }

        #region Members
        private int? _MeasurementID = null;

        private int? _CategoryID = null;        

        private bool _IsManuallyEntered;

        private Sensor.Sensor _Sensor;

        protected double? _MeasuredPrimeValue = null;

        /// <summary>
        /// An unset timestamp stays DateTime.MinValue, and ToString still prints it.
        /// </summary>
        private DateTime _MeasuredDateTime = DateTime.MinValue;

        private int? _SensorSerial = null;

        private int? _InstrumentSerial = null;       

        private DateTime _SensorLCDateTime;

        private DateTime _InstrumentLCDateTime;

        private Alarm.AlarmLevel _MeasurementAlarmLevel;

        private Operator.Operator _Operator;
        #endregion

        #region Properity

        public int? MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        }

        public int? CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }

        public bool IsManuallyEntered
        {
            get { return _IsManuallyEntered; }
            set { _IsManuallyEntered = value; }
        }
       
        public Sensor.Sensor Sensor
        {
            get { return _Sensor; }
            set { _Sensor = value; }
        }
        /// <summary>
        ///  Get or set the prime measurement value for this measurement. This is the value in the deafult measurement unit.
        ///  For Vibration Measurement its acceleration, for Ultrasound its db, Amps for A.C current, 
        ///  Degree Celcius for Thermal and Voltage for Voltage.
        /// </summary>
        public double? MeasuredPrimeValue
        {
            get { return _MeasuredPrimeValue; }
            set { _MeasuredPrimeValue = value; }
        }

        /// <summary>
        /// Check whether the RMS Value is primary or Peak to Peak Value is primary.
        /// Used while diplaying the measured value in the grid.
        /// </summary>
        public bool PrimeValueIsRMS
        {
            // True only for the Acoustic, Ultrasound and Accelerometer groups, Basic or Extended.
            // It is false when Sensor is null and for every other group.
            get
            {
                bool primevalueisrms = false;
                if (this.Sensor != null)
                {
                    if (this.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic || this.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Extended ||
                       this.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic || this.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended ||
                       this.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic || this.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        primevalueisrms = true;
                    }
                }
                return primevalueisrms;
            }
        }

        /// <summary>
        /// Get or set the date time of the measurement.
        /// </summary>
        public DateTime MeasuredDateTime
        {
            get { return _MeasuredDateTime; }
            set { _MeasuredDateTime = value; }
        }

        /// <summary>
        /// Get or set the serial number of teh sensor hardware using which this measurement is recorded.
        /// </summary>
        public int? SensorSerial
        {
            get { return _SensorSerial; }
            set { _SensorSerial = value; }
        }

        /// <summary>
        /// Get or set the serail number of the instrument hardware using which this measurement is recorded.
        /// </summary>      
        public int? InstrumentSerial
        {
            get { return _InstrumentSerial; }
            set { _InstrumentSerial = value; }
        }

        /// <summary>
        /// Get or set the Sensor datetime while downloading the measurement value.
        /// </summary>
        public DateTime SensorLCDateTime
        {
            get { return _SensorLCDateTime; }
            set { _SensorLCDateTime = value; }
        }

        /// <summary>
        /// Get or set the datetime of the instrume at which this measurement value is recorded.
        /// </summary>
        public DateTime InstrumentLCDateTime
        {
            get { return _InstrumentLCDateTime; }
            set { _InstrumentLCDateTime = value; }
        }

        public Alarm.AlarmLevel MeasurementAlarmLevel
        {
            get { return _MeasurementAlarmLevel; }
            set { _MeasurementAlarmLevel = value; }
        }

        public Operator.Operator Operator
        {
            get { return _Operator; }
            set { _Operator = value; }
        }
        #endregion

        #region Override Methods

        public override string ToString()
        {
            string info = string.Empty;

            // Every line ends with "\n". Derived overrides append their lines after this text, so
            // keep that ending.
            if (this.MeasurementID!=null)
            {
                info += " Data ID - " + this.MeasurementID.ToString() + "\n";
            }
            if (this.CategoryID != null)
            {
                info += " Measurement Node ID - " + this.CategoryID.ToString() + "\n";
            }

            if (this.MeasuredPrimeValue != null)
            {
                // Numbers and dates are formatted with the current thread culture.
                info += " Prime Reading - " + this.MeasuredPrimeValue.ToString() + "\n";
            }
            info += " TimeStamp - " + this.MeasuredDateTime.ToString() + "\n";

            if (this.Sensor != null)
            {
                // When Sensor is set, its SensorName must not be null here.
                info += " Sensor - " + this.Sensor.SensorName.ToString() + "\n";
            }

            return info;
        }
        #endregion
    }
}
