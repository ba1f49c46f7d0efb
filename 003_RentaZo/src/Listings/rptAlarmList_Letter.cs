namespace RentaZo.Listings
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Alarm list report (Letter layout): one row per alarm (AlarmList), with the subreports rptAlarmLevels,
    /// rptAlSafeLevels, rptAlRelativeLevels and rptAttachNodes, filled by frmAlarmList.
    /// </summary>
    public class rptAlarmList_Letter : ReportClass
    {
        public rptAlarmList_Letter()
        {
        }

        public override string ResourceName
        {
            get { return "rptAlarmList_Letter.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "RentaZo.Listings.rptAlarmList_Letter.rpt"; }
            set { }
        }
    }
}
