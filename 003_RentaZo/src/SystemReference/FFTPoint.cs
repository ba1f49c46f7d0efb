namespace RentaZo.SystemReference
{
    /// <summary>
    /// structure of fft point
    /// </summary>
    public class FFTPoint
    {
        /// <summary>
        /// All three values stay null until set. Rows read from tbl_mast_fftpoints fill all three,
        /// because those columns are NOT NULL.
        /// </summary>
        private int? _PointID = null;
        /// <summary>
        /// fft point id
        /// </summary>
        public int? PointID
        {
            get { return _PointID; }
            set { _PointID = value; }
        }
        private int? _PointNumber = null;
        /// <summary>
        /// fft point number
        /// </summary>
        public int? PointNumber
        {
            get { return _PointNumber; }
            set { _PointNumber = value; }
        }
        private int? _PointLines = null;
        /// <summary>
        /// fft point lines
        /// </summary>
        public int? PointLines
        {
            get { return _PointLines; }
            set { _PointLines = value; }
        }
    }
}
