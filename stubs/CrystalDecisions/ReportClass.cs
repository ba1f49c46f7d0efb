// Stands in for CrystalDecisions.CrystalReports.Engine.ReportClass, the base of the program's
// report classes (rptMesMissed and the like); the layout resource it names is not read.
namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportClass : ReportDocument
    {
        /// <summary>
        /// The report layout's resource name (e.g. rptMesMissed.rpt).
        /// </summary>
        public virtual string ResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        /// <summary>
        /// The layout's full manifest name (e.g. RentaZo.Listings.rptMesMissed.rpt).
        /// </summary>
        public virtual string FullResourceName { get; set; }
    }
}
