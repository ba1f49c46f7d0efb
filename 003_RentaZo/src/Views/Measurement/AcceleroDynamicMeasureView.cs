namespace RentaZo.Views.Measurement
{
    /// <summary>
    /// Grid row of an accelerometer wave-file recording. The wave details stay unset when no wave
    /// file is attached.
    /// </summary>
    public class AcceleroDynamicMeasureView : MeasureViewBase
    {
        private string _WaveFileName = string.Empty;
        public string WaveFileName
        {
            get { return _WaveFileName; }
            set { _WaveFileName = value; }
        }

        private int? _SampleRate = null;
        public int? SampleRate
        {
            get { return _SampleRate; }
            set { _SampleRate = value; }
        }

        private int? _NoOfSamples = null;
        public int? NoOfSamples
        {
            get { return _NoOfSamples; }
            set { _NoOfSamples = value; }
        }

        private int? _BitsPerSample = null;
        public int? BitsPerSample
        {
            get { return _BitsPerSample; }
            set { _BitsPerSample = value; }
        }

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
        /// Wave file duration in seconds; null until a wave file is attached.
        /// </summary>
        private double? _LengthInSeconds = null;
        public double? LengthInSeconds
        {
            get { return _LengthInSeconds; }
            set { _LengthInSeconds = value; }
        }
    }
}
