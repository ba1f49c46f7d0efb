namespace RentaZo.Listings
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Missed measurements report (Letter layout): one row per missed or overdue point (MesMissed), filled by
    /// frmMissedMeasure.
    /// </summary>
    public class rptMesMissed_Letter : ReportClass
    {
        public rptMesMissed_Letter()
        {
        }

        public override string ResourceName
        {
            get { return "rptMesMissed_Letter.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "RentaZo.Listings.rptMesMissed_Letter.rpt"; }
            set { }
        }
    }
}
