namespace RentaZo.Base_Classes
{
    /// <summary>
    /// Counts what a restore, a device import or export, or a data manager import added. The
    /// counters are handed down through the restore and merge calls, and the Statistics text of
    /// the caller reports them at the end.
    /// </summary>
    public class Statistics
    {
        public int NewAlarms { get; set; }
        public int NewEvents { get; set; }
        public int NewOperators { get; set; }
        public int NewSurveys { get; set; }
        public int NewCategories { get; set; }
        public int NewMeasurements { get; set; }
        public int NewRescueNodes { get; set; }

        /// <summary>
        /// Empty until a restore deletes nodes; then their names, comma separated.
        /// </summary>
        public string DeletedNodeNames { get; set; } = string.Empty;

        /// <summary>
        /// Empty until an imported category names a sensor SoftID that is not known here.
        /// </summary>
        public string SoftIDMissing { get; set; } = string.Empty;
    }
}
