namespace RentaZo.Listings
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Alarm mode count report (A4 layout): one row per fired alarm mode (AlarmModeCountList), filled by
    /// frmCategoryAlarm.
    /// </summary>
    public class rptAlarmModeCount : ReportClass
    {
        public rptAlarmModeCount()
        {
        }

        public override string ResourceName
        {
            get { return "rptAlarmModeCount.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "RentaZo.Listings.rptAlarmModeCount.rpt"; }
            set { }
        }
    }
}
