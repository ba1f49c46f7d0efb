/*
 * Extends the static accelerometer measurement with an optional attached wave file and an optional
 * average RPM. Both are held in plain backing fields with no checks or defaults beyond null.
 */
namespace RentaZo.Measurement
{
    public class AcceleroDynamicMeasurement : AcceleroStaticMeasurement
    {
        public AcceleroDynamicMeasurement()
        {
        }
        #region Members

        private WaveFile _AttachedWaveFile;
        private int? _AverageRpm = null;

        #endregion

        #region Properties

        public int? AverageRPM
        {
            get { return _AverageRpm; }
            set { _AverageRpm = value; }
        }

        /// <summary>
        /// Get or set the wavefile that is attached to this dynamic accelerometer measurement.
        /// </summary>
        public WaveFile AttachedWaveFile
        {
            get { return _AttachedWaveFile; }
            set { _AttachedWaveFile = value; }
        }

        #endregion

        #region Override's
        /// <summary>
        /// Builds on the base class text and adds the wave file's own text plus a newline only when
        /// a wave file is attached. AverageRPM is never included in the output.
        /// </summary>
        public override string ToString()
        {
            string info = "";

            info = base.ToString();
            if (this.AttachedWaveFile != null)
            {
                info += this.AttachedWaveFile.ToString() + "\n";
                
            }            

            return info;
        }
        #endregion
    }
}
