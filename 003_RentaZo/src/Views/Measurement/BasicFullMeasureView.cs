namespace RentaZo.Views.Measurement
{
    /// <summary>
    /// Grid row of a basic ultrasound or acoustic measurement: peak values and crest factor as
    /// display text, plus the recording settings of the instrument.
    /// </summary>
    public class BasicFullMeasureView : BasicMeasureView
    {
        /// <summary>
        /// MeasuredPeak and MeasuredRealPeak are separate display texts, and the inherited
        /// MeasuredPrimeValue is a third. All of them start empty.
        /// </summary>
        private string _MeasuredPeak = string.Empty;
        public string MeasuredPeak
        {
            get { return _MeasuredPeak; }
            set { _MeasuredPeak = value; }
        }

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

        /// <summary>
        /// The instrument settings start null so that an unknown setting stays distinct from zero.
        /// This class and AcceleroStaticFullMeasureView each declare their own copy.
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
