namespace RentaZo.Listings
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Alarm mode count report (Letter layout): one row per fired alarm mode (AlarmModeCountList), filled by
    /// frmCategoryAlarm.
    /// </summary>
    public class rptAlarmModeCount_Letter : ReportClass
    {
        public rptAlarmModeCount_Letter()
        {
        }

        public override string ResourceName
        {
            get { return "rptAlarmModeCount_Letter.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "RentaZo.Listings.rptAlarmModeCount_Letter.rpt"; }
            set { }
        }
    }
}
