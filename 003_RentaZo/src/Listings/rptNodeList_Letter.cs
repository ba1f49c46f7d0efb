namespace RentaZo.Listings
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Node list report (Letter layout): one row per measurement point (NodeList), filled by frmTreeStructure.
    /// </summary>
    public class rptNodeList_Letter : ReportClass
    {
        public rptNodeList_Letter()
        {
        }

        public override string ResourceName
        {
            get { return "rptNodeList_Letter.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "RentaZo.Listings.rptNodeList_Letter.rpt"; }
            set { }
        }
    }
}
