namespace RentaZo.Listings
{
    /// <summary>
    /// One item of a route in the survey list report, as frmSurveys builds it. ListID names the
    /// route it belongs to; NodeName holds the point's full path and Node170Name its GARRALIA170
    /// name. Texts start empty rather than null, so an item without category shows blanks.
    /// </summary>
    public class SurveyDet
    {
        private string _ListID = string.Empty;
        private string _NodeName = string.Empty;
        private string _Node170Name = string.Empty;
        private string _NoteIntervel = string.Empty;
        private string _IntervalCat = string.Empty;
        private string _SensorName = string.Empty;
        private string _SoftID = string.Empty;
        private string _Unit = string.Empty;

        public string ListID
        {
            get { return _ListID; }
            set { _ListID = value; }
        }

        public string NodeName
        {
            get { return _NodeName; }
            set { _NodeName = value; }
        }

        public string Node170Name
        {
            get { return _Node170Name; }
            set { _Node170Name = value; }
        }

        public string NoteIntervel
        {
            get { return _NoteIntervel; }
            set { _NoteIntervel = value; }
        }

        public string IntervalCat
        {
            get { return _IntervalCat; }
            set { _IntervalCat = value; }
        }

        public string SensorName
        {
            get { return _SensorName; }
            set { _SensorName = value; }
        }

        public string SoftID
        {
            get { return _SoftID; }
            set { _SoftID = value; }
        }

        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }
    }
}
