namespace RentaZo.Listings
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Survey list report (A4 layout): one row per route (SurveyHead), with the subreport rptSurveyDetails
    /// holding the route items (SurveyDet), filled by frmSurveys.
    /// </summary>
    public class rptSurveyList : ReportClass
    {
        public rptSurveyList()
        {
        }

        public override string ResourceName
        {
            get { return "rptSurveyList.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "RentaZo.Listings.rptSurveyList.rpt"; }
            set { }
        }
    }
}
