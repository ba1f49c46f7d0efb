/*
 * Shows a small progress window and runs one of two MeasurementDataAccess maintenance jobs on a
 * BackgroundWorker, chosen by the Processes value given to the constructor. On Load the form picks
 * the message text for that job, paints itself and starts the worker. The job reports progress
 * into the bar. When the worker finishes, the form closes, first showing any error and setting
 * DialogResult to Abort.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


using RentaZo.Base_Classes;
using RentaZo.Measurement;

namespace RentaZo.Base_Forms
{
    /// <summary>
    /// Shows a progress window while a long data maintenance process runs in the background.
    /// </summary>
    public class BackgroundProcess : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar pbProcess;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel lblMessage;
        private System.ComponentModel.BackgroundWorker bgProcess;

        /// <summary>
        /// The message texts are looked up in this resource set under BLShared.CurrentUICulture.
        /// </summary>
        private System.Resources.ResourceManager ResManager = new System.Resources.ResourceManager("RentaZo.Base_Forms.BaseFormStrings", System.Reflection.Assembly.GetExecutingAssembly());

        public enum Processes
        { 
            CompressWavefiles,
            ModifyWavefileStruct
        }

        public Processes ProcessType;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pbProcess = new System.Windows.Forms.ProgressBar();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblMessage = new Infragistics.Win.Misc.UltraLabel();
            this.bgProcess = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // pbProcess
            // 
            this.pbProcess.Location = new System.Drawing.Point(21, 61);
            this.pbProcess.Name = "pbProcess";
            this.pbProcess.Size = new System.Drawing.Size(381, 21);
            this.pbProcess.TabIndex = 2;
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Location = new System.Drawing.Point(21, 12);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(240, 15);
            this.ultraLabel1.TabIndex = 3;
            this.ultraLabel1.Text = "This process will take some time. Please wait...";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(21, 40);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(59, 15);
            this.lblMessage.TabIndex = 4;
            this.lblMessage.Text = "lblMessage";
            // 
            // bgProcess
            // 
            this.bgProcess.WorkerReportsProgress = true;
            this.bgProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgProcess_DoWork);
            this.bgProcess.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgProcess_RunWorkerCompleted);
            this.bgProcess.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgProcess_ProgressChanged);
            // 
            // BackgroundProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 101);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.pbProcess);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "BackgroundProcess";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Processing...";
            this.Load += new System.EventHandler(this.BackgroundProcess_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public BackgroundProcess(Processes type)
        {
            // The Load handler reads this to choose the message and DoWork reads it to choose the
            // job.
            ProcessType = type;

            InitializeComponent();
        }

        private void Execute()
        {
            // Refresh and Update paint the window before the worker starts, so the label and the
            // bar appear before the job begins.
            this.Refresh();
            this.Update();

            bgProcess.RunWorkerAsync();
        }

        private void BackgroundProcess_Load(object sender, System.EventArgs e)
        {
            switch (ProcessType)
            { 
                case Processes.CompressWavefiles:
                    lblMessage.Text = ResManager.GetString("String3", BLShared.CurrentUICulture);
                    break;
                case Processes.ModifyWavefileStruct:
                    lblMessage.Text = ResManager.GetString("String4", BLShared.CurrentUICulture);
                    break;
            }

            Show();
            Execute();
        }  

        /// <summary>
        /// Runs on a worker thread. The worker itself is passed to the job so that it can call
        /// ReportProgress. An exception thrown here arrives as e.Error in RunWorkerCompleted
        /// instead of ending the program.
        /// </summary>
        private void bgProcess_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            switch (ProcessType)
            {
                case Processes.CompressWavefiles:
                    MeasurementDataAccess mda = new MeasurementDataAccess();
                    mda.CompressExistingWaveFiles(this.bgProcess);
                    break;
                case Processes.ModifyWavefileStruct:
                    MeasurementDataAccess mda2 = new MeasurementDataAccess();
                    mda2.Add_Compressed_Column_To_WaveFile_2010Aug19(this.bgProcess);
                    break;
            }
        }

        private void bgProcess_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Abort lets a caller of ShowDialog tell a failed job from a finished one; on
                // success, DialogResult is not set here.
                this.DialogResult = DialogResult.Abort;
            }

            Close();
        }

        private void bgProcess_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. ProgressBar.Value throws outside its default range of 0 to
            // 100, so the jobs must report percentages within that range.
            pbProcess.Value = e.ProgressPercentage;
        }

    }
}
