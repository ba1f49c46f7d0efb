namespace RentaZo.SurveyList.GARRALIA170Log
{
    /// <summary>
    /// One survey item of an upload record (row of tbl_mast_upload_survey170items): the survey list
    /// item, its name as uploaded and its tree node. The IDs stay null until assigned.
    /// </summary>
    public class GARRALIA170LogItem
    {
        private int? _LogItemID = null;
        private int? _LogRecordID = null;
        private int? _ItemID = null;
        private string _ItemName = string.Empty;
        private int? _NodeID = null;

        public int? LogItemID
        {
            get { return _LogItemID; }
            set { _LogItemID = value; }
        }
        public int? LogRecordID
        {
            get { return _LogRecordID; }
            set { _LogRecordID = value; }
        }
        /// <summary>
        /// The survey list item ID.
        /// </summary>
        public int? ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }
        public int? NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }
    }
}
