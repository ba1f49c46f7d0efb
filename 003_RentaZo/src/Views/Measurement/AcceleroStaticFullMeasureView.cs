namespace RentaZo.Views.Measurement
{
    /// <summary>
    /// Grid row of a basic accelerometer measurement: real peak, crest factor and speed as display
    /// text (converted to the display units), plus the recording settings of the instrument.
    /// </summary>
    public class AcceleroStaticFullMeasureView : BasicMeasureView
    {
        /// <summary>
        /// Peak, crest factor and speed are text already converted to the display units. An empty
        /// string means no value.
        /// </summary>
        private string _MeasuredRealPeak = string.Empty;
        public string MeasuredRealPeak
        {
            get { return _MeasuredRealPeak; }
            set { _MeasuredRealPeak = value; }
        }

        private string _CrestFactor = string.Empty;
        public string CrestFactor
        {
            get { return _CrestFactor; }
            set { _CrestFactor = value; }
        }

        private string _Speed = string.Empty;
        public string Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }

        /// <summary>
        /// The recording settings start null so that an unknown setting stays distinct from zero.
        /// </summary>
        private double? _Sensitivity = null;
        public double? Sensitivity
        {
            get { return _Sensitivity; }
            set { _Sensitivity = value; }
        }

        private int? _ResonantFrequency = null;
        public int? ResonantFrequency
        {
            get { return _ResonantFrequency; }
            set { _ResonantFrequency = value; }
        }

        private int? _MixerFrequency = null;
        public int? MixerFrequency
        {
            get { return _MixerFrequency; }
            set { _MixerFrequency = value; }
        }

        /// <summary>
        /// Recordtime and Samplerate are spelled as in BasicFullMeasureView but declared
        /// separately, because neither base class declares them.
        /// </summary>
        private int? _Recordtime = null;
        public int? Recordtime
        {
            get { return _Recordtime; }
            set { _Recordtime = value; }
        }

        private int? _Samplerate = null;
        public int? Samplerate
        {
            get { return _Samplerate; }
            set { _Samplerate = value; }
        }
    }
}
