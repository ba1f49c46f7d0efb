/*
 * Holds measurement records. MeasureRef is a plain link record tying an id to a measure node, a
 * measure and a soft id. BasicMeasurement carries nullable peak, timing, sensitivity and frequency
 * values, and ExtendedMeasurement adds average RPM and an attached wave file. Every field starts
 * as null, and the ToString output grows only with the fields that are set, each level appending
 * to its base class text.
 */
using System;
using RentaZo.Base_Classes;

namespace RentaZo.Measurement
{
    public class MeasureRef
    {
        public int RefId { get; set; }
        public int MeasureNodeId { get; set; }
        public int MeasureId { get; set; }
        public string SoftId { get; set; }
    }
    public class BasicMeasurement : MeasurementBase
    {
        // measured value used in case of fast fft

        private double? _MeasuredPeakValue = null;

        // measured value used in case of fast fft

        private double? _RealPeakValue = null;
        private int? _RecordTime = null;
        private int? _Samplerate = null;
        private double? _Sensitivity = null;

        // lowpass filter frequency used for measurement

        private int? _LPFilterFrequency = null;

        // resonant frequency used for measurement of crystal

        private int? _ResonantFrequency = null;

        // mixer frequency used for measurement of crystal

        private int? _MixerFrequency = null;

        public double? MeasuredPeakValue
        {
            get { return _MeasuredPeakValue; }
            set { _MeasuredPeakValue = value; }
        }
        public double? RealPeakValue
        {
            get { return _RealPeakValue; }
            set { _RealPeakValue = value; }
        }

        public int? RecordTime
        {
            get { return _RecordTime; }
            set { _RecordTime = value; }
        }
        public int? Samplerate
        {
            get { return _Samplerate; }
            set { _Samplerate = value; }
        }
        /// <summary>
        /// Computed on each read from RealPeakValue and the prime value held by MeasurementBase,
        /// both taken as decibels. Each is turned into a linear ratio with 10^(dB/20) and rounded
        /// to two decimals, then the peak is divided by the prime. Example: prime 0 dB gives 1.00
        /// and real peak 6 dB gives 10^0.3 ≈ 1.995, rounded to 2.00, so the result is 2.00. The
        /// result is null when either input is null.
        /// </summary>
        public double? CrestFactor
        {
            get
            {
                if (this._RealPeakValue != null && this._MeasuredPrimeValue != null)
                {

                    double decPrimeReading =
                        System.Convert.ToDouble(Math.Round(System.Convert.ToDecimal(Math.Pow(10, (double)this._MeasuredPrimeValue / 20)), 2));
                    // The rounding can make the divisor zero. Any prime value below about -46 dB
                    // gives 10^(x/20) < 0.005, which rounds to 0.00, so null is returned instead
                    // of dividing.
                    if (decPrimeReading == 0)
                    {
                        return null;
                    }
                    else
                    {
                        double decSecondaryReading =
                            System.Convert.ToDouble(Math.Round(System.Convert.ToDecimal(Math.Pow(10, (double)this._RealPeakValue / 20)), 2));
                        return System.Convert.ToDouble
                            (Math.Round(System.Convert.ToDecimal(decSecondaryReading / decPrimeReading), 2));
                    }
                }
                return null;
            }
        }
        public double? Sensitivity
        {
            get { return _Sensitivity; }
            set { _Sensitivity = value; }
        }
        public int? LPFilterFrequency
        {
            get { return _LPFilterFrequency; }
            set { _LPFilterFrequency = value; }
        }
        public int? ResonantFrequency
        {
            get { return _ResonantFrequency; }
            set { _ResonantFrequency = value; }
        }
        public int? MixerFrequency
        {
            get { return _MixerFrequency; }
            set { _MixerFrequency = value; }
        }

        /// <summary> text description representation of measurement object </summary>
        public override string ToString()
        {
            string txtRepresentation = string.Empty;
            txtRepresentation = base.ToString();
            // MeasuredPeakValue is printed under the label Secondary Reading, so the text label
            // and the property name differ.
            if (this.MeasuredPeakValue != null)
            {
                txtRepresentation = txtRepresentation +
                " Secondary Reading - " + this.MeasuredPeakValue.ToString() + "\n";
            }
            if (this.RealPeakValue != null)
            {
                txtRepresentation = txtRepresentation +
                " Real Peak value - " + this.RealPeakValue.ToString() + "\n";
            }
            return txtRepresentation;
        }

    }


    /// <summary>
    /// Adds average RPM and a wave file to the basic measurement; both stay null until set.
    /// </summary>
    public class ExtendedMeasurement : BasicMeasurement
    {

        //averageRPM for descriptive outcome of a measurement

        private int? _AverageRpm = null;

        // representational attached waveform

        private WaveFile _AttachedWaveFile = null;

        public int? AverageRPM
        {
            get { return _AverageRpm; }
            set { _AverageRpm = value; }
        }


        public WaveFile AttachedWaveFile
        {
            get
            {
                return _AttachedWaveFile;
            }
            set
            {
                _AttachedWaveFile = value;
            }
        }

        /// <summary> passes instellation of null of wavefile</summary>
        public override string ToString()
        {
            string txtRepresentation = string.Empty;
            txtRepresentation = base.ToString();

            // The wave file's own ToString text is appended only when one is attached, after all
            // base class lines.
            if (this.AttachedWaveFile != null)
            {
                txtRepresentation = txtRepresentation + this.AttachedWaveFile.ToString() + "\n";
            }

            return txtRepresentation;
        }
    }

}
