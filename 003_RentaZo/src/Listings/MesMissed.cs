namespace RentaZo.Listings
{
    /// <summary>
    /// One point of the missed measurements list, as frmMissedMeasure builds it: the point, its
    /// sensor, the date of its last measurement and how long it is overdue. The same objects feed
    /// the report, the XML file, the text file and the clipboard text. Texts start empty rather
    /// than null.
    /// </summary>
    public class MesMissed
    {
        private int _NodeID;
        private string _NodeName = string.Empty;
        private string _PointPath = string.Empty;
        private string _SensorName = string.Empty;
        private string _LastMeasureDate = string.Empty;
        private string _Delay = string.Empty;

        public int NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        public string NodeName
        {
            get { return _NodeName; }
            set { _NodeName = value; }
        }

        public string PointPath
        {
            get { return _PointPath; }
            set { _PointPath = value; }
        }

        public string SensorName
        {
            get { return _SensorName; }
            set { _SensorName = value; }
        }

        public string LastMeasureDate
        {
            get { return _LastMeasureDate; }
            set { _LastMeasureDate = value; }
        }

        public string Delay
        {
            get { return _Delay; }
            set { _Delay = value; }
        }
    }
}
