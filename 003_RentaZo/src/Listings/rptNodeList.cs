namespace RentaZo.Listings
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Node list report (A4 layout): one row per measurement point (NodeList), filled by frmTreeStructure.
    /// </summary>
    public class rptNodeList : ReportClass
    {
        public rptNodeList()
        {
        }

        public override string ResourceName
        {
            get { return "rptNodeList.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "RentaZo.Listings.rptNodeList.rpt"; }
            set { }
        }
    }
}
