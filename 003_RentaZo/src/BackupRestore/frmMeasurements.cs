namespace RentaZo.BackupRestore
{
    /// <summary>
    /// Backup and restore of the measurements of the open database as an XML file: the tree
    /// structure dialog, run with BacResBusinessLogic's measurement backup; a restore puts the
    /// measurements back into the existing measurement points.
    /// </summary>
    public class frmMeasurements : frmTreeStructure
    {
        public frmMeasurements(BacResBusinessLogic.OperationModes CurrentMode)
            : base(CurrentMode)
        {
        }

        protected override string Content
        {
            get { return "measurements"; }
        }

        protected override bool Backup(int DatabaseID, string FileName)
        {
            return _BRManager.CreateMeasurementBackup(DatabaseID, FileName);
        }

        protected override bool Restore(string FileName)
        {
            return _BRManager.RestoreMeasurementsBackup(FileName);
        }
    }
}
