namespace RentaZo.Views.Measurement
{
    /// <summary>
    /// Grid row fields shared by every measurement view: identity, sensor, date and time, serials,
    /// last calibration dates and operator. Dates, times and calibration dates are display text;
    /// IDs and serials start null, text starts empty.
    /// </summary>
    public class MeasureViewBase
    {
        /// <summary>
        /// IDs start null rather than 0, so an unset ID stays distinct from the value 0.
        /// </summary>
        private int? _MeasurementID = null;
        public int? MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        }

        /// <summary>
        /// This is nullable here, while AlarmHeaderView.CategoryID is a plain int that starts at 0.
        /// </summary>
        private int? _CategoryID = null;
        public int? CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }

        private string _SoftID = string.Empty;
        public string SoftID
        {
            get { return _SoftID; }
            set { _SoftID = value; }
        }

        private string _SensorName = string.Empty;
        public string SensorName
        {
            get { return _SensorName; }
            set { _SensorName = value; }
        }

        /// <summary>
        /// The date and the time are separate, already formatted texts. An empty string means not
        /// set.
        /// </summary>
        private string _MeasurementDate = string.Empty;
        public string MeasurementDate
        {
            get { return _MeasurementDate; }
            set { _MeasurementDate = value; }
        }

        private string _MeasurementTime = string.Empty;
        public string MeasurementTime
        {
            get { return _MeasurementTime; }
            set { _MeasurementTime = value; }
        }

        /// <summary>
        /// False unless set, so a row counts as not manual by default.
        /// </summary>
        private bool _IsMannual = false;
        public bool IsMannual
        {
            get { return _IsMannual; }
            set { _IsMannual = value; }
        }

        /// <summary>
        /// Serials are held as numbers, not text. Null means no serial is known.
        /// </summary>
        private double? _SensorSerial = null;
        public double? SensorSerial
        {
            get { return _SensorSerial; }
            set { _SensorSerial = value; }
        }

        private double? _InstrumentSerial = null;
        public double? InstrumentSerial
        {
            get { return _InstrumentSerial; }
            set { _InstrumentSerial = value; }
        }

        /// <summary>
        /// The last calibration dates are display text like the measurement date. An empty string
        /// means none is set.
        /// </summary>
        private string _SensorLCDateTime = string.Empty;
        public string SensorLCDateTime
        {
            get { return _SensorLCDateTime; }
            set { _SensorLCDateTime = value; }
        }

        private string _InstrumentLCDateTime = string.Empty;
        public string InstrumentLCDateTime
        {
            get { return _InstrumentLCDateTime; }
            set { _InstrumentLCDateTime = value; }
        }

        private string _OperatorName = string.Empty;
        public string OperatorName
        {
            get { return _OperatorName; }
            set { _OperatorName = value; }
        }
    }
}
