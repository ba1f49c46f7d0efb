using System.Collections.Generic;

namespace RentaZo.SurveyList.GARRALIA170Log
{
    /// <summary>
    /// One survey uploaded to a GARRALIA170 (header row of tbl_mast_upload_survey170) with the
    /// items that went with it. The IDs stay null until assigned; LogItems starts empty.
    /// </summary>
    public class GARRALIA170Logrec
    {
        private int? _LogRecordID = null;
        private int? _SurveyID = null;
        private string _SurveyName = string.Empty;
        private int? _SerialNumber = null;
        private List<GARRALIA170LogItem> _LogItems = new List<GARRALIA170LogItem>();

        public int? LogRecordID
        {
            get { return _LogRecordID; }
            set { _LogRecordID = value; }
        }
        public int? SurveyID
        {
            get { return _SurveyID; }
            set { _SurveyID = value; }
        }
        public string SurveyName
        {
            get { return _SurveyName; }
            set { _SurveyName = value; }
        }
        /// <summary>
        /// Serial number of the instrument the survey was uploaded to.
        /// </summary>
        public int? SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }
        public List<GARRALIA170LogItem> LogItems
        {
            get { return _LogItems; }
            set { _LogItems = value; }
        }
    }
}
