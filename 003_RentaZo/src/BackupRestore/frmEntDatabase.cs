/*
 * Backs up the whole database to a file or restores it from one. The constructor fixes the mode,
 * and every later step branches on it. Load shows only the group and button for that mode, and a
 * browse dialog fills the read-only path box. Backup or Restore then validates the path (Restore
 * also asks for confirmation) and starts backgroundWorker1. On the worker thread, DoWork builds a
 * Process with an Exited handler and hands it with the path to _BRManager; that handler turns the
 * exit code into _CurrentStatus, which the caller reads through GetCurrentStatus.
 * RunWorkerCompleted resets the cursor, reports any worker exception and closes the form, and
 * FormClosing refuses to close while the worker runs.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics;
using RentaZo.SystemConfig;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.License;
using RentaZo.Database;

namespace RentaZo.BackupRestore
{
    /// <summary>
    /// This Class used for entire Database BackUp or Restore 
    /// </summary>
    public partial class frmEntDatabase : Form
    {
        #region Declarations

        /// <summary>
        /// Set once by the constructor. Load, Browse, the Enter key and DoWork each branch on it,
        /// and in None mode none of their Backup or Restore branches runs.
        /// </summary>
        private BacResBusinessLogic.OperationModes _CurrentMode;
        /// <summary>
        /// Result reported to the caller; written by the close paths, the process Exited handlers
        /// and RunWorkerCompleted.
        /// </summary>
        private BLShared.UIStatus _CurrentStatus;
        /// <summary>
        /// Localised strings for the title and messages, looked up by key with
        /// BLShared.CurrentUICulture.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("RentaZo.BackupRestore.BackupRestoreStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Validates the chosen path and starts the backup or restore with the Process object built
        /// in DoWork.
        /// </summary>
        BacResBusinessLogic _BRManager = new BacResBusinessLogic();

        #endregion

        #region Constructor

        public frmEntDatabase()
        {
            try
            {
                _CurrentMode = BacResBusinessLogic.OperationModes.None;
                _CurrentStatus = BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as GARRALIAException with the class and method name.
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "frmEntDatabase()");
            }
        }
        /// <summary>
        /// use for constructor 
        /// </summary>
        /// <param name="CurrentMode"> Sets Backup or Restore or both</param>
        public frmEntDatabase(BacResBusinessLogic.OperationModes CurrentMode)
        {
            try
            {
                _CurrentMode = CurrentMode;
                _CurrentStatus = BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "frmEntDatabase(BacResBusinessLogic.OperationModes CurrentMode)");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method retrieves text of this form 
        /// based on radiobutton selection of previous form (Backup or Restore or both)
        /// </summary>
        /// <returns>form text</returns>
        private string GetFormText()
        {
            try
            {
              string strFrmText =string.Empty;
              // Backup and Restore get their own titles; None and any other mode fall to the
              // combined backup/restore title key.
              switch (_CurrentMode)
              {
                  case BacResBusinessLogic.OperationModes.Backup:
                      strFrmText = _ResManager.GetString("z_txtbackup", BLShared.CurrentUICulture);
                      break;
                  case BacResBusinessLogic.OperationModes.Restore:
                      strFrmText = _ResManager.GetString("z_txtrestore", BLShared.CurrentUICulture);
                      break;
                  default:
                      strFrmText = _ResManager.GetString("z_txtbackuprestore", BLShared.CurrentUICulture);
                      break;
              }
              return strFrmText;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "GetFormText()");
            }
        }

        /// <summary>
        /// select button visibility according to CurrentMode
        /// </summary>
        private void frmEntDatabase_Load(object sender, EventArgs e)
        {
            try
            {
                // The title is set first so it matches the mode even when neither branch below
                // applies.
                this.Text = GetFormText();
                if (_CurrentMode == BacResBusinessLogic.OperationModes.Backup)
                {
                    // The schema list is bound with the hidden SchemaCode as value and SchemaText
                    // as shown text, and the session schema is preselected, so a partial backup
                    // defaults to the current schema.
                    SysConfigBusinessLogic objSlogic = new SysConfigBusinessLogic();
                    this.ucSchema.DataSource = objSlogic.RetrieveSchemaList();
                    this.ucSchema.Rows.Band.ColHeadersVisible = false;
                    this.ucSchema.ValueMember = "SchemaCode";
                    this.ucSchema.DisplayMember = "SchemaText";
                    this.ucSchema.Value = DAShared.SessionSchema;
                    this.gbBackup.Visible = true;
                    this.gbRestore.Visible = false;
                    this.cmdBackup.Visible = true;
                    this.cmdRestore.Visible = false;
                    // The form is sized to the one visible group plus room for the buttons: 100
                    // pixels for Backup here, 90 for Restore below.
                    this.Height = this.gbBackup.Height + 100;
                    // Starts with a whole-database backup; when this changes the check state,
                    // chkAll_CheckedChanged disables the schema picker and its label.
                    this.chkAll.Checked = true;
                }
                else if (_CurrentMode == BacResBusinessLogic.OperationModes.Restore)
                {
                    this.gbRestore.Visible = true;
                    this.gbBackup.Visible = false;
                    this.cmdRestore.Visible = true;
                    this.cmdBackup.Visible = false;
                    this.Height = this.gbRestore.Height + 90;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "frmEntDatabase_Load(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// This property returns the current Status
        /// </summary>
        public BLShared.UIStatus GetCurrentStatus
        {
            // The caller reads this after the form closes. It is Completted or ErrorOccured once a
            // process Exited handler has run, ErrorOccured if the worker threw, and otherwise None.
            get { return _CurrentStatus; }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            try
            {
                //set CurretnStatus  property Value to none and close the form
                _CurrentStatus = BLShared.UIStatus.None;
                this.Close();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "cmdClose_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// use for open a file dialog box and select the backup file
        /// to write to (Backup) or to restore from (Restore)
        /// </summary>
        private void Browse()
        {
            try
            {
                // Both browse buttons are wired to cmdResBrowse_Click, so the dialog used is
                // picked here by mode; in None mode no dialog opens.
                if (_CurrentMode == BacResBusinessLogic.OperationModes.Backup)
                {
                    fdBackupFile.DefaultExt = "backup";
                    fdBackupFile.Filter = "Backup File|*.backup";
                    fdBackupFile.ShowDialog();
                    if (fdBackupFile.FileName != string.Empty)
                    {
                        this.txtBackupFilePath.Text = fdBackupFile.FileName;
                    }
                    // Clearing FileName after each use means a cancelled dialog leaves it empty,
                    // so the check above skips the text box and any earlier path stays.
                    fdBackupFile.FileName = string.Empty;
                }
                else if (_CurrentMode == BacResBusinessLogic.OperationModes.Restore)
                {
                    fdOpenBackup.DefaultExt = "backup";
                    // Restore also offers All Files, so a backup file without the .backup
                    // extension can still be picked.
                    fdOpenBackup.Filter = "Backup File|*.backup|All Files|*.*";
                    fdOpenBackup.ShowDialog();
                    if (fdOpenBackup.FileName != string.Empty)
                    {
                        this.txtRestoreFilePath.Text = fdOpenBackup.FileName;
                    }
                    fdOpenBackup.FileName = string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "Browse()");
            }
        }

       /// <summary>
       /// This method calls Browse() method to open a dailog box 
       /// to set the backup file location 
       /// </summary>
        /// <param name="sender">Object of the calling event controller</param>
        /// <param name="e">Event args</param>
        private void cmdResBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                Browse();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "cmdResBrowse_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Starts a backup on backgroundWorker1; called from the Backup button and the Enter key.
        /// </summary>
        private void Backup()
        {
            try
            {
                // The path comes from the read-only box filled by Browse; if ValidateData returns
                // false nothing further happens here.
                if (_BRManager.ValidateData(this.txtBackupFilePath.Text.Trim()) == true)
                {
                    this.lblMsg.Visible = true;
                    this.Cursor = Cursors.WaitCursor;
                    // Repaints now so the message label and wait cursor show before the work moves
                    // to the worker thread.
                    this.Update();
                    backgroundWorker1.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "Backup()");
            }
        }

        /// <summary>
        /// when click on Backup Button it will create a backup file of current database data,
        /// If there is an error will show a message
        /// else close the form
        /// </summary>
        private void cmdBackup_Click(object sender, EventArgs e)
        {
            try
            {
                Backup();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "cmdBackup_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Same flow as Backup, with a Yes/No confirmation between validation and starting the
        /// worker.
        /// </summary>
        private void Restore()
        {
            try
            {
                if (_BRManager.ValidateData(this.txtRestoreFilePath.Text.Trim()) == true)
                {
                    string strMSg = _ResManager.GetString("String3", BLShared.CurrentUICulture);
                    // The resource text holds a literal backslash-n; this turns it into a real
                    // line break. String10 gets the same treatment in RestoreProcess_Exited.
                    strMSg = strMSg.Replace("\\n", "\n");
                    string strCap = _ResManager.GetString("String4", BLShared.CurrentUICulture);
                    // Only an explicit Yes starts the restore; No leaves the form open with the
                    // chosen path kept.
                    if (MessageBox.Show(strMSg, strCap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.lblMsg.Visible = true;
                        this.Cursor = Cursors.WaitCursor;
                        this.Update();
                        backgroundWorker1.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "Restore()");
            }
        }

        /// <summary>
        /// when click on Restore Button it will ask for confirmation and then restore
        /// the database from the selected backup file,
        /// if there is an error will show a message 
        /// else close the form
        /// </summary>
        /// <param name="sender">Object of the calling control</param>
        /// <param name="e">Event args</param>
        private void cmdRestore_Click(object sender, EventArgs e)
        {
            try
            {
                Restore();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "cmdRestore_Click(object sender, EventArgs e)");
            }
        }
       
        /// <summary>
        /// This method used for close the form with Esc keypress 
        /// or Backup or Restore database (according to current mode of the form) with Enter Key Press
       /// or Browse the Backup File location using Ctrl+F Key press
        /// </summary>
        private void frmEntDatabase_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so these keys reach the form even while a child
            // control has focus.
            try
            {
                //When press Esc Key close the form
                if (e.KeyCode == Keys.Escape)
                {
                    _CurrentStatus = BLShared.UIStatus.None;
                    this.Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Enter runs the same path as the mode's button, so validation and the restore
                    // confirmation still apply; in None mode Enter does nothing.
                    if (this._CurrentMode == BacResBusinessLogic.OperationModes.Backup)
                    {
                        this.Backup();
                    }
                    else if (this._CurrentMode == BacResBusinessLogic.OperationModes.Restore)
                    {
                        this.Restore();
                    }
                }
                else if (e.Control == true && e.KeyCode == Keys.F)
                {
                    this.Browse();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "frmEntDatabase_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Runs when the restore process ends: exit code 0 gives Completted, any other code gives
        /// ErrorOccured and a warning built from String5, String10, String9 and String11.
        /// </summary>
        private void RestoreProcess_Exited(object sender, EventArgs e)
        {
            Process restoreProcess = sender as Process;
            if (restoreProcess != null)
            {
                if (restoreProcess.ExitCode == 0)
                {
                    this._CurrentStatus = BLShared.UIStatus.Completted;
                }
                else
                {
                    this._CurrentStatus = BLShared.UIStatus.ErrorOccured;
                    string strMsg = this._ResManager.GetString("String5", BLShared.CurrentUICulture);
                    strMsg += "\n\n" + this._ResManager.GetString("String10", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    strMsg += "\n" + this._ResManager.GetString("String9", BLShared.CurrentUICulture);
                    strMsg += "\n\n" + this._ResManager.GetString("String11", BLShared.CurrentUICulture);
                    string strCap = this._ResManager.GetString("String6", BLShared.CurrentUICulture);
                    MessageBox.Show(strMsg, strCap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                
                if (this._CurrentMode == BacResBusinessLogic.OperationModes.Restore)
                {
                    // EnableRaisingEvents must be true for Process to raise Exited, which is how
                    // the exit code reaches _CurrentStatus.
                    Process procRestore = new Process();
                    procRestore.EnableRaisingEvents = true;
                    procRestore.Exited += new EventHandler(RestoreProcess_Exited);
                    this._BRManager.RestoreEntireDatabase(this.txtRestoreFilePath.Text.Trim(), procRestore);
                }
                else if (this._CurrentMode == BacResBusinessLogic.OperationModes.Backup)
                {
                    Process procBackup = new Process();
                    procBackup.EnableRaisingEvents = true;
                    procBackup.Exited += new EventHandler(BackupProcess_Exited);
                    // With chkAll checked an empty data folder is passed, meaning the whole
                    // database; otherwise the selected schema code is used, or the session schema
                    // when nothing is selected.
                    if (this.chkAll.Checked == true)
                    {
                        this._BRManager.CreateEntireDatabaseBackup(this.txtBackupFilePath.Text.Trim(), "", procBackup);
                    }
                    else
                    {
                        string strDataFolder = LicenseLogic.p_SerialNumber + "_" + "default";
                        if (this.ucSchema.Value == null)
                        {
                            strDataFolder = DAShared.SessionSchema;
                        }
                        else
                        {
                            strDataFolder = this.ucSchema.Value.ToString();
                        }
                        this._BRManager.CreateEntireDatabaseBackup(this.txtBackupFilePath.Text.Trim(), strDataFolder, procBackup);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception leaving DoWork is caught by BackgroundWorker and handed to
                // RunWorkerCompleted as e.Error.
                throw ex;
            }
        }

        /// <summary>
        /// Mirrors RestoreProcess_Exited for backups: exit code 0 gives Completted, any other code
        /// gives ErrorOccured and an error box built from String7 and String9.
        /// </summary>
        private void BackupProcess_Exited(object sender, EventArgs e)
        {
            Process backupProcess = sender as Process;
            if (backupProcess != null)
            {
                if (backupProcess.ExitCode == 0)
                {
                    this._CurrentStatus = BLShared.UIStatus.Completted;
                }
                else
                {
                    this._CurrentStatus = BLShared.UIStatus.ErrorOccured;
                    string strMsg = this._ResManager.GetString("String7", BLShared.CurrentUICulture);
                    strMsg += "\n" + this._ResManager.GetString("String9", BLShared.CurrentUICulture);
                    string strCap = this._ResManager.GetString("String8", BLShared.CurrentUICulture);
                    MessageBox.Show(strMsg, strCap, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
                // An exception thrown in DoWork reaches here as e.Error. It is logged, shown to the
                // user and reported as ErrorOccured, and the form still closes.
                if (e.Error != null)
                {
                    Log.Instance.LogMsg(e.Error.Message.ToString() + "frmEntDatabase - backgroundWorker1_RunWorkerCompleted", Log.Level.Error);
                    this._CurrentStatus = BLShared.UIStatus.ErrorOccured;
                    MessageBox.Show(e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // By the time this event is raised the worker no longer reports busy, so
                // FormClosing lets this close go through.
                this.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void frmEntDatabase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close attempt, whether Esc, the Close button or the title bar, while
            // the worker is running.
            if (this.backgroundWorker1.IsBusy)
            {
                e.Cancel = true;
            }
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Schema picking applies only to a partial backup, so the picker and its label are
                // enabled just when chkAll is unchecked. Unlike the other handlers, a failure here
                // is logged and not rethrown.
                this.ucSchema.Enabled = !chkAll.Checked;
                lblDataFolder.Enabled = !chkAll.Checked;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        #endregion
   }
}
