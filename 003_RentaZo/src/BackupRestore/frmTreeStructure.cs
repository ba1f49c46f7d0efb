using System;
using System.Windows.Forms;
using RentaZo.Base_Classes;

namespace RentaZo.BackupRestore
{
    /// <summary>
    /// Backup and restore of the tree structure of the open database (nodes, measurement points,
    /// operators, surveys, events and alarms) as an XML file, through BacResBusinessLogic. MainForm
    /// opens it in Backup or Restore mode and reads GetCurrentStatus and GetStatistics.
    /// frmMeasurements is the same dialog for the measurements.
    /// </summary>
    public partial class frmTreeStructure : Form
    {
        #region Declarations
        protected BacResBusinessLogic.OperationModes _CurrentMode;
        private BLShared.UIStatus _CurrentStatus = BLShared.UIStatus.None;
        protected BacResBusinessLogic _BRManager = new BacResBusinessLogic();
        #endregion

        #region Constructor
        public frmTreeStructure(BacResBusinessLogic.OperationModes CurrentMode)
        {
            try
            {
                _CurrentMode = CurrentMode;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmTreeStructure", "frmTreeStructure(BacResBusinessLogic.OperationModes CurrentMode)");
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
        /// <summary>
        /// What the backup file holds, for the caption and the file dialog.
        /// </summary>
        protected virtual string Content
        {
            get { return "tree structure"; }
        }

        protected virtual bool Backup(int DatabaseID, string FileName)
        {
            return _BRManager.CreateTreeStructureBackup(DatabaseID, FileName);
        }

        protected virtual bool Restore(string FileName)
        {
            return _BRManager.RestoreTreeStructureBackup(FileName);
        }

        private void frmTreeStructure_Load(object sender, EventArgs e)
        {
            this.Text = _CurrentMode == BacResBusinessLogic.OperationModes.Backup ? "Backup " + Content : "Restore " + Content;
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
                dialog.Filter = char.ToUpper(Content[0]) + Content.Substring(1) + " backup (*.xml)|*.xml|All files (*.*)|*.*";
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
                            done = Backup(BLShared.CurrentDatabaseID.Value, txtFile.Text.Trim());
                    }
                    else
                    {
                        done = Restore(txtFile.Text.Trim());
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
                throw new GARRALIAException(ex.Message, GetType().Name, "cmdStart_Click(object sender, EventArgs e)");
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            _CurrentStatus = BLShared.UIStatus.UserCanceled;
            this.Close();
        }

        private void frmTreeStructure_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
        #endregion
    }
}
