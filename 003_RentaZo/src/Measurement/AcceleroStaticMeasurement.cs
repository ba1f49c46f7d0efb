using System;

namespace RentaZo.Measurement
{
    /// <summary>
    /// Accelerometer reading with a secondary value and settings. CrestFactor is derived from
    /// RealPeakValue over the base MeasuredPrimeValue.
    /// </summary>
    public class AcceleroStaticMeasurement :MeasurementBase
    {
        #region Members
        private double? _RealPeakValue = null;
        private double? _Speed = null;
        private int? _RecordTime =null; 
        private int? _Samplerate =null; 
        private double?  _Sensitivity =null;
        private int? _LPFilterFrequency =null; 
        private int? _ResonantFrequency =null;
        private int? _MixerFrequency =null;
        #endregion
        public AcceleroStaticMeasurement()
        {
        }
        #region Properity
        public double? RealPeakValue
        {
            get { return _RealPeakValue; }
            set { _RealPeakValue = value; }
        }
        /// <summary>  
        /// Get or set the overall value of speed.
        /// </summary>
        public double? Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }


        /// <summary>
        /// Gets or sets the record time of the dynamic measurement.
        /// </summary>
        public int? RecordTime
        {
            get { return _RecordTime; }
            set { _RecordTime = value; }
        }

        /// <summary>
        /// Gets or sets the samplerate at which the dynamic measurement is taken.
        /// </summary>
        public int? Samplerate
        {
            get { return _Samplerate; }
            set { _Samplerate = value; }
        }

        /// <summary>
        /// Null when either value is missing or the prime value is zero.
        /// </summary>
        public double? CrestFactor
        {
            get
            {
                if (_RealPeakValue != null && _MeasuredPrimeValue != null)
                {
                    // Dividing by zero would give Infinity, which Convert.ToDecimal rejects with
                    // an exception.
                    if (_MeasuredPrimeValue == 0)
                    {
                        return null;
                    }
                   // Rounded to two places through decimal with the default to-even rule. For
                   // example, 3.5 / 1.2 = 2.9166… gives 2.92, and 2.125 gives 2.12. A ratio beyond
                   // the decimal range throws OverflowException.
                   return Convert.ToDouble(Math.Round(Convert.ToDecimal(_RealPeakValue / _MeasuredPrimeValue), 2));
                }
                return null;
            }
        }

        /// <summary>
        /// Get or set the Sensitivity value for acceleration for the sensor.
        /// </summary>
        public double? Sensitivity
        {
            get { return _Sensitivity; }
            set { _Sensitivity = value; }
        }

        /// <summary>
        /// Gets or sets the actual Low-Pass Filter frequency value for the sensor in its original units which will be Hz.
        /// The units in which this value is displayed in the GUI is determinted by user's choice of unit for measured frequency.
        /// </summary>
        public int? LPFilterFrequency
        {
            get { return _LPFilterFrequency; }
            set { _LPFilterFrequency = value; }
        }

        /// <summary>
        /// Gets or sets the actual Resonant frequency value for the sensor in its original units which will be Hz.
        /// The units in which this value is displayed in the GUI is determinted by user's choice of unit for measured frequency.
        /// </summary>
        public int? ResonantFrequency
        {
            get { return _ResonantFrequency; }
            set { _ResonantFrequency = value; }
        }

        /// <summary>
        /// Gets or sets the actual Mixer frequency value for the sensor in its original units which will be Hz.
        /// The units in which this value is displayed in the GUI is determinted by user's choice of unit for measured frequency.
        /// </summary>
        public int? MixerFrequency
        {
            get { return _MixerFrequency; }
            set { _MixerFrequency = value; }
        }

        #endregion

        #region Override
        public override string ToString()
        {
            string info = "";

            info = base.ToString();
            // Appended after the base lines, keeping the same "\n" per line.
            if (this.RealPeakValue != null)
            {
                info += " Secondary Reading - " + this.RealPeakValue.ToString() + "\n";
            }

            if (this.Speed != null)
            {
                info += " Speed - " + this.Speed.ToString() + "\n";
            }

            return info;
        }
        #endregion
    }
}
