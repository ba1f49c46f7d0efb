using System;
using System.Windows.Forms;
using RentaZo.Base_Classes;

namespace RentaZo.BackupRestore
{
    /// <summary>
    /// Backup and restore of the measurements of the open database as an XML file, through
    /// BacResBusinessLogic; a restore puts the measurements back into the existing measurement
    /// points. MainForm opens it in Backup or Restore mode and reads GetCurrentStatus and
    /// GetStatistics.
    /// </summary>
    public partial class frmMeasurements : Form
    {
        #region Declarations
        private BacResBusinessLogic.OperationModes _CurrentMode;
        private BLShared.UIStatus _CurrentStatus = BLShared.UIStatus.None;
        private BacResBusinessLogic _BRManager = new BacResBusinessLogic();
        #endregion

        #region Constructor
        public frmMeasurements(BacResBusinessLogic.OperationModes CurrentMode)
        {
            try
            {
                _CurrentMode = CurrentMode;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "frmMeasurements(BacResBusinessLogic.OperationModes CurrentMode)");
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Completted after a backup or restore that succeeded.
        /// </summary>
        public BLShared.UIStatus GetCurrentStatus
        {
            get { return _CurrentStatus; }
        }

        /// <summary>
        /// The counts of the last operation, as BacResBusinessLogic.Statistics words them.
        /// </summary>
        public string GetStatistics
        {
            get { return _BRManager.Statistics; }
        }
        #endregion

        #region Methods
        private void frmMeasurements_Load(object sender, EventArgs e)
        {
            this.Text = _CurrentMode == BacResBusinessLogic.OperationModes.Backup ? "Backup measurements" : "Restore measurements";
            cmdStart.Text = _CurrentMode == BacResBusinessLogic.OperationModes.Backup ? "Backup" : "Restore";
        }

        /// <summary>
        /// A backup asks where to write the file, a restore which file to read.
        /// </summary>
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            FileDialog dialog;
            if (_CurrentMode == BacResBusinessLogic.OperationModes.Backup)
                dialog = new SaveFileDialog();
            else
                dialog = new OpenFileDialog();
            using (dialog)
            {
                dialog.Filter = "Measurement backup (*.xml)|*.xml|All files (*.*)|*.*";
                dialog.FileName = txtFile.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtFile.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Runs the backup or restore; BacResBusinessLogic tells the user when no file is given.
        /// The dialog closes after a success.
        /// </summary>
        private void cmdStart_Click(object sender, EventArgs e)
        {
            try
            {
                bool done = false;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    if (_CurrentMode == BacResBusinessLogic.OperationModes.Backup)
                    {
                        if (BLShared.CurrentDatabaseID.HasValue)
                            done = _BRManager.CreateMeasurementBackup(BLShared.CurrentDatabaseID.Value, txtFile.Text.Trim());
                    }
                    else
                    {
                        done = _BRManager.RestoreMeasurementsBackup(txtFile.Text.Trim());
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
                if (done)
                {
                    _CurrentStatus = BLShared.UIStatus.Completted;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                _CurrentStatus = BLShared.UIStatus.ErrorOccured;
                throw new GARRALIAException(ex.Message, "frmMeasurements", "cmdStart_Click(object sender, EventArgs e)");
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            _CurrentStatus = BLShared.UIStatus.UserCanceled;
            this.Close();
        }

        private void frmMeasurements_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
        #endregion
    }
}
