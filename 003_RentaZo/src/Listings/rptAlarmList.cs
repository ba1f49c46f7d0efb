namespace RentaZo.Listings
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Alarm list report (A4 layout): one row per alarm (AlarmList), with the subreports rptAlarmLevels,
    /// rptAlSafeLevels, rptAlRelativeLevels and rptAttachNodes, filled by frmAlarmList.
    /// </summary>
    public class rptAlarmList : ReportClass
    {
        public rptAlarmList()
        {
        }

        public override string ResourceName
        {
            get { return "rptAlarmList.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "RentaZo.Listings.rptAlarmList.rpt"; }
            set { }
        }
    }
}
