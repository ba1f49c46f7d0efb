namespace RentaZo.Listings
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Survey list report (Letter layout): one row per route (SurveyHead), with the subreport rptSurveyDetails
    /// holding the route items (SurveyDet), filled by frmSurveys.
    /// </summary>
    public class rptSurveyList_Letter : ReportClass
    {
        public rptSurveyList_Letter()
        {
        }

        public override string ResourceName
        {
            get { return "rptSurveyList_Letter.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "RentaZo.Listings.rptSurveyList_Letter.rpt"; }
            set { }
        }
    }
}
