/*
 * Imports the file the user picks on a background thread that runs inside one database
 * transaction, while this dialog shows progress. ImportData builds a DataManagerBusinessLogic from
 * the chosen path, this form and the two reset events. StartThread then opens a transaction on the
 * shared DAShared database and starts WorkerThreadFunction, which calls Import with the file size
 * and that transaction. The public delegates let code that holds the form run SetupProgressBar,
 * UpdateProgressBar, ProcessCompleted or ProcessCancelled on the UI thread. Completion commits and
 * closes the form; cancellation rolls back. Escape, the cancel button and closing the form during
 * a run all go through StopThread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using RentaZo.Database;
using RentaZo.Base_Classes;
using RentaZo.Persistency.Model;
using RentaZo.Persistency.DAL;

namespace RentaZo.IXVILIO
{
	/// <summary>
	/// Importation des données DM depuis un fichier.
	/// </summary>
	public class frmImportDMData : System.Windows.Forms.Form
	{
		#region <Fields>

        private bool m_result;
        private System.ComponentModel.IContainer components;
        private OpenFileDialog openFileDialog1;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager uTooTip;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBarImportDM;
        private Infragistics.Win.Misc.UltraButton ultraButton2;
        private Infragistics.Win.Misc.UltraButton ultraButton3;

        /// <summary>
        /// StopThread sets m_EventStopThread to ask for a stop and then waits for
        /// m_EventThreadStopped as the stopped signal. Both are handed to the manager and reset
        /// before each run.
        /// </summary>
        private System.Threading.ManualResetEvent m_EventStopThread;
        private System.Threading.ManualResetEvent m_EventThreadStopped;

        /// <summary>
        /// These are public so that code holding a reference to the form can marshal calls back to
        /// the UI thread with Invoke; UpdateProgressBar uses its own delegate the same way.
        /// </summary>
        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        public DelegateSetupProgressBar  m_DelegateSetupProgressBar;
        public DelegateProcessCompleted  m_DelegateProcessCompleted;
        public DelegateProcessCancelled  m_DelegateProcessCancelled;
        private System.Threading.Thread m_ImportDMThread;

        private DataManagerBusinessLogic _DMManager;
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.IXVILIO.GARRALIA170Strings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Length in bytes of the selected file, read on the UI thread in ImportData before the
        /// worker starts.
        /// </summary>
        private System.Int64 fileSize;
        private bool ok;
        /// <summary>
        /// m_changed becomes true after both completion and cancellation and is exposed through
        /// IsChanged. m_completed becomes true only in ProcessCompleted, and FormClosing reads it
        /// to decide whether the worker must be stopped.
        /// </summary>
        private System.Boolean m_changed;
        private System.Boolean m_completed;

        /// <summary>
        /// Captured in StartThread right after BeginTransaction, so the worker gets the transaction
        /// opened for this run.
        /// </summary>
        private System.Data.IDbTransaction _Tran;

        #endregion

        #region <Constructor/Destructor>

        /// <summary>
        /// The delegates are bound to this instance's UI methods, and both events start unsignaled.
        /// </summary>
        public frmImportDMData()
		{
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
            //
            // Set Delegate functions
            //
            m_DelegateSetupProgressBar = new DelegateSetupProgressBar(this.SetupProgressBar);
            m_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(this.UpdateProgressBar);
            m_DelegateProcessCompleted = new DelegateProcessCompleted(this.ProcessCompleted);
            m_DelegateProcessCancelled = new DelegateProcessCancelled(this.ProcessCancelled);
            // Define Thread Events
            m_EventStopThread = new System.Threading.ManualResetEvent(false);
            m_EventThreadStopped = new System.Threading.ManualResetEvent(false);
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportDMData));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Browse [Ctrl+F]", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.uTooTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraProgressBarImportDM = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.ultraButton3 = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // uTooTip
            // 
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.uTooTip.Appearance = appearance2;
            this.uTooTip.ContainingControl = this;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.uTooTip.ToolTipTitleAppearance = appearance1;
            // 
            // ultraButton1
            // 
            resources.ApplyResources(this.ultraButton1, "ultraButton1");
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.ultraButton1.Name = "ultraButton1";
            resources.ApplyResources(ultraToolTipInfo1, "ultraToolTipInfo1");
            this.uTooTip.SetUltraToolTip(this.ultraButton1, ultraToolTipInfo1);
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // ultraGroupBox1
            // 
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Controls.Add(this.ultraTextEditor1);
            this.ultraGroupBox1.Controls.Add(this.ultraButton1);
            this.ultraGroupBox1.Controls.Add(this.label1);
            this.ultraGroupBox1.Controls.Add(this.ultraProgressBarImportDM);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraTextEditor1
            // 
            resources.ApplyResources(this.ultraTextEditor1, "ultraTextEditor1");
            appearance3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.ultraTextEditor1.Appearance = appearance3;
            this.ultraTextEditor1.BackColor = System.Drawing.Color.White;
            this.ultraTextEditor1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.ultraTextEditor1.Name = "ultraTextEditor1";
            this.ultraTextEditor1.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ultraProgressBarImportDM
            // 
            resources.ApplyResources(this.ultraProgressBarImportDM, "ultraProgressBarImportDM");
            this.ultraProgressBarImportDM.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
            this.ultraProgressBarImportDM.Name = "ultraProgressBarImportDM";
            this.ultraProgressBarImportDM.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.SegmentedPartial;
            // 
            // ultraButton3
            // 
            resources.ApplyResources(this.ultraButton3, "ultraButton3");
            this.ultraButton3.Name = "ultraButton3";
            this.ultraButton3.Click += new System.EventHandler(this.ultraButton3_Click);
            // 
            // ultraButton2
            // 
            resources.ApplyResources(this.ultraButton2, "ultraButton2");
            this.ultraButton2.Name = "ultraButton2";
            this.ultraButton2.Click += new System.EventHandler(this.ultraButton2_Click);
            // 
            // frmImportDMData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.ultraButton2);
            this.Controls.Add(this.ultraButton3);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportDMData";
            this.Load += new System.EventHandler(this.frmImportDMData_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportDMData_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImportDMData_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region <Properties>

        /// <summary>
        /// Determine if a change was made
        /// </summary>
        public System.Boolean IsChanged
        {
            get { return m_changed; }
        }

        #endregion

        private void Browse()
        {
            // If the dialog is cancelled, the text box keeps the previous path.
            openFileDialog1.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ultraTextEditor1.Text = openFileDialog1.FileName;
            }
        }

        private void ultraButton1_Click(object sender, System.EventArgs e)
        {
            Browse();
        }
        /// <summary>
        /// Quitter le form
        /// </summary>
        private void ExitForm()
        {
            // This path is shared by the cancel button and the Escape key. It marks the result as
            // failed, waits for any running worker, shows the error message and closes, even when
            // no import was started.
            p_result = false;
            StopThread();
            MessageBox.Show(_ResManager.GetString("String6", BLShared.CurrentUICulture), _ResManager.GetString("String7", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.Close();
        }

        private void ultraButton3_Click(object sender, System.EventArgs e)
        {
            ExitForm();
        }
        private void ImportData()
        {
            // An empty path stops here, before any manager, transaction or thread is created.
            if (ultraTextEditor1.Text == "")
            {
                MessageBox.Show(_ResManager.GetString("String8", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // **********************
            // Création du service d'importation des données
            // **********************
            _DMManager = new DataManagerBusinessLogic(ultraTextEditor1.Text, this, m_EventStopThread, m_EventThreadStopped);
            // The size comes from the dialog's FileName rather than the text box. The two match
            // because the text box is read-only and only Browse sets it.
            FileInfo file1 = new FileInfo(openFileDialog1.FileName);
            fileSize = file1.Length;

            // ********************************
            // ON DESACTIVE LES OPTIONS D'AIDE 
            // ********************************
            ultraButton2.Enabled = false;
            // Apply and Browse stay disabled while the worker runs; ProcessCompleted and
            // ProcessCancelled enable them again.
            ultraButton1.Enabled = false;

            // ***********************
            // DEMARRAGE DU THREAD
            // ***********************
            StartThread();
        }

        /// <summary>
        /// Once process is completed, we pop a message
        /// Close the Thread and Buttons availables
        /// </summary>
        private void ProcessCompleted()
        {
            // Commits the transaction that StartThread opened on the same shared database.
            // m_completed is set before Close so that FormClosing does not try to stop the worker.
            DAShared.GetDatabase().CommitTransaction();
            m_changed = true;
            m_completed = true;
            ultraButton2.Enabled = true;   //Bouton appliquer
            ultraButton1.Enabled = true;   //Bouton Browse
            MessageBox.Show(this,_ResManager.GetString("String10", BLShared.CurrentUICulture), _ResManager.GetString("String7", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.Close();
        }

        /// <summary>
        /// Once process is cancelled, rollback the transaction
        /// and pop the error message
        /// </summary>
        /// <param name="msg">Message to display</param>
        private void ProcessCancelled(string msg)
        {
            // Rolls back everything the import wrote, then empties the PersistenceFacade cache.
            // Unlike ProcessCompleted, it leaves the form open so the user can retry.
            DAShared.GetDatabase().RollBackTransaction();
            PersistenceFacade.GetInstance.ClearCache();
            m_changed = true;
            m_completed = false;
            MessageBox.Show(msg, _ResManager.GetString("String7", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            ultraButton2.Enabled = true;   //Bouton appliquer
            ultraButton1.Enabled = true;   //Bouton Browse
        }

        /// <summary>
        /// Method which Setup ProgressBar
        /// in Form
        /// </summary>
        /// <param name="min">Minimum</param>
        /// <param name="max">Maximum</param>
        /// <param name="value">Default Value</param>
        private void SetupProgressBar(int min, int max, int value)
        {
            // There is no InvokeRequired check here, so a worker must call this through
            // m_DelegateSetupProgressBar with Invoke, not directly.
            ultraProgressBarImportDM.Minimum = min;
            ultraProgressBarImportDM.Maximum = max;
            ultraProgressBarImportDM.Value = value;
        }

        #region <UpdateProgressBar/>
        /// <summary>
        /// Method which update ProgressBar
        /// in Form
        /// </summary>
        /// <param name="value">Value to affect</param>
        private void UpdateProgressBar(int value)
        {
            // Called from the worker, it re-enters itself on the UI thread through Invoke, which
            // blocks the worker until the update is done.
            if (this.ultraProgressBarImportDM.InvokeRequired)
            {
                this.Invoke(this.m_DelegateUpdateProgressBar, new object[] { value });
                return;
            }

            // Values above Maximum are ignored and the bar keeps its current value, but it is
            // still repainted. For example, with Maximum 100 a value of 120 leaves the bar
            // unchanged. Values below Minimum are not checked.
            if (value <= ultraProgressBarImportDM.Maximum)
            {
                ultraProgressBarImportDM.Value = value;
            }

            ultraProgressBarImportDM.Invalidate();
        }
        #endregion

        #region <Thread/>

        #region <StartThread/>

        /// <summary>
        /// Create and start a new thread
        /// </summary>
        private void StartThread()
        {
            // Clears the signals from a previous run so that a new worker is not told to stop as
            // soon as it starts.
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset();
            // The transaction is opened on the UI thread before the worker exists, so _Tran is
            // already set when WorkerThreadFunction reads it.
            DAShared.GetDatabase().BeginTransaction();
            _Tran = DAShared.GetDatabase().CurrentTransaction;

            //
            //Creation et lancement du thread
            //
            this.m_ImportDMThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.WorkerThreadFunction));
            // The worker formats and parses with en-US rules whatever the user's locale, and its
            // UI culture is set to "no".
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
            this.m_ImportDMThread.CurrentCulture = ci;
            this.m_ImportDMThread.CurrentUICulture = new System.Globalization.CultureInfo("no");
            this.m_ImportDMThread.Name = "Import DM data Thread";
            this.m_ImportDMThread.Start();
        }

        #endregion

        #region <StopThread/>

        /// <summary>
        /// Request the thread to stop and wait for it
        /// </summary>
        private void StopThread()
        {
            // Request to stop thread
            // and waiting for stop signal !
            if (this.m_ImportDMThread != null && this.m_ImportDMThread.IsAlive)
            {
                // After the stop request, the loop waits up to 100 ms at a time for the stopped
                // signal and pumps messages in between. Pumping lets the worker's Invoke calls on
                // the UI thread finish instead of blocking both threads. It returns once the
                // signal arrives or the thread ends.
                this.m_EventStopThread.Set();
                while (this.m_ImportDMThread.IsAlive)
                {
                    if (System.Threading.WaitHandle.WaitAll(new System.Threading.ManualResetEvent[] { this.m_EventThreadStopped }, 100, true))
                    {
                        return;
                    }

                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        #endregion

        #region <WorkerThreadFunction/>

        /// <summary>
        /// Worker thread methode, which do the required work
        /// </summary>
        private void WorkerThreadFunction()
        {
            // Runs on the worker thread. The Boolean returned by Import is stored in ok.
            ok = _DMManager.Import(fileSize, _Tran);
        }

        #endregion
        #endregion

        #region <Properties>

        public bool p_result
        {
            get { return m_result; }
            set { m_result = value; }
        }
        #endregion

        private void ultraButton2_Click(object sender, System.EventArgs e)
        {
            ImportData();
        }

        private void frmImportDMData_KeyDown(object sender, KeyEventArgs e)
        {
            //
            // Executer le close du form
            //
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                ExitForm();
            }
            //
            // Import data
            //
            else if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Return starts an import only when no worker is alive, so two imports cannot
                // overlap within the same transaction.
                if (m_ImportDMThread == null || !m_ImportDMThread.IsAlive)
                {
                    ImportData();
                }
            }
            //Ctrl+F Browse
            else if ((e.Control) && (e.KeyCode == Keys.F))
            {
                Browse();
            }
        }

        private void frmImportDMData_Load(object sender, System.EventArgs e)
        {
            m_changed = false;
            m_completed = false;
        }

        /// <summary>
        /// Close the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmImportDMData_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closing during an unfinished run stops the worker first. After ProcessCompleted,
            // m_completed is true, so its own Close skips this step.
            if (m_ImportDMThread != null && m_ImportDMThread.IsAlive && !m_completed)
            {
                p_result = false;
                StopThread();
            }

        }
    }
}
