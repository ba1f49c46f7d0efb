/*
 * Holds recording details for an external measurement on top of MeasureViewBase: wave file name,
 * sample rate, sample count, bit depth, sensitivity, resonant and mixer frequencies, and length in
 * seconds. All of these are plain settable properties with no checks or derived values. The
 * numeric ones start as null to mean unset, and the file name starts empty.
 */
namespace RentaZo.Views.Measurement
{
    public class ExtMeasureView : MeasureViewBase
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

        // save wave file duration to sec
        private double? _Seconds = null;
        /// <summary>
        /// Backed by _Seconds. Nothing here computes it from NoOfSamples and SampleRate, so it
        /// holds only what a caller assigns.
        /// </summary>
        public double? LengthInSeconds
        {
            get { return _Seconds; }
            set { _Seconds = value; }
        }
    }
}
