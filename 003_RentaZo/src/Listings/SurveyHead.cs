using System.Collections.Generic;

namespace RentaZo.Listings
{
    /// <summary>
    /// One route of the survey list report, as frmSurveys builds it: its ID, its name and its items.
    /// The report shows the routes with the flat item list as subreport; the XML file, the text
    /// file and the clipboard text walk SurveyDetails.
    /// </summary>
    public class SurveyHead
    {
        private string _ListID = string.Empty;
        private string _ListName = string.Empty;
        private List<SurveyDet> _SurveyDetails = new List<SurveyDet>();

        public string ListID
        {
            get { return _ListID; }
            set { _ListID = value; }
        }

        public string ListName
        {
            get { return _ListName; }
            set { _ListName = value; }
        }

        public List<SurveyDet> SurveyDetails
        {
            get { return _SurveyDetails; }
            set { _SurveyDetails = value; }
        }
    }
}
