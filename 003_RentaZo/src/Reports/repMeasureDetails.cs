namespace RentaZo.Reports
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Measurement details report: one row per reading (MeasureDetails), filled by MeasurePara.
    /// </summary>
    public class repMeasureDetails : ReportClass
    {
        public repMeasureDetails()
        {
        }

        public override string ResourceName
        {
            get { return "repMeasureDetails.rpt"; }
            // The setters ignore the value, so the resource names cannot be changed.
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            // This must match the namespace and file name of the embedded report resource, or the
            // report cannot be loaded.
            get { return "RentaZo.Reports.repMeasureDetails.rpt"; }
            set { }
        }
    }
}
