using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FSM.DotNetSSH;
using RentaZo.Device.Synchronisation.Base;

namespace RentaZo.Device.Synchronisation
{
    /// <summary>
    /// Progress dialog of the device link. The Add methods queue SCP transfers, copies, process
    /// stops and commands for the device at the given address; showing the dialog runs the queue
    /// in order on a worker thread (FileTransfer.Run), with its messages in the list and the
    /// transfer in the bar, and p_result tells afterwards whether every action succeeded. The
    /// queue is kept until ClearFiles, so the dialog can be shown again for the next actions.
    /// SetTimeDate and UploadKey talk to the device at once, without showing the dialog.
    /// </summary>
    public class TransferForm : Form
    {
        public DelegateProcessInfo m_DelegateProcessInfo;
        public DelegateSetupProgressBar m_DelegateSetupProgressBar;
        public DelegateStatusBarText m_DelegateStatusBarText;
        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;

        private FileTransfer m_fileTransfer;
        private ManualResetEvent m_EventStop;
        private ManualResetEvent m_EventStopped;
        private Thread m_workerThread;
        private bool m_waitForClose;
        private bool m_result;

        private ListBox lstProcessInfo;
        private ProgressBar progressBar;
        private Label lblStatus;
        private Button cmdClose;

        /// <summary>
        /// waitForClose true keeps the dialog open after the actions, until the user closes it;
        /// false closes it as soon as they end. The three events report each SCP file transfer
        /// (start, progress, end) to the caller; null reports nothing.
        /// </summary>
        public TransferForm(string ipAddress, bool waitForClose, FileTransferEvent remoteHostActionStart, FileTransferEvent remoteHostActionProgress, FileTransferEvent remoteHostActionEnd)
        {
            InitializeComponent();
            m_waitForClose = waitForClose;
            cmdClose.Visible = waitForClose;
            m_EventStop = new ManualResetEvent(false);
            m_EventStopped = new ManualResetEvent(false);
            m_DelegateProcessInfo = new DelegateProcessInfo(ProcessInfo);
            m_DelegateSetupProgressBar = new DelegateSetupProgressBar(SetupProgressBar);
            m_DelegateStatusBarText = new DelegateStatusBarText(StatusBarText);
            m_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(UpdateProgressBar);
            m_fileTransfer = new FileTransfer(m_EventStop, m_EventStopped, remoteHostActionStart, remoteHostActionProgress, remoteHostActionEnd, this, ipAddress);
        }

        /// <summary>
        /// True when the last run ended with every action done; FileTransfer sets it.
        /// </summary>
        public bool p_result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        public void AddUploadScpFile(string localFile, string remoteFile)
        {
            m_fileTransfer.AddUploadScpFile(localFile, remoteFile);
        }

        public void AddDownloadScpFile(string localFile, string remoteFile)
        {
            m_fileTransfer.AddDownloadScpFile(localFile, remoteFile);
        }

        public void AddCopyScpTask(string localFile, string remoteFile)
        {
            m_fileTransfer.AddCopyScpTask(localFile, remoteFile);
        }

        public void AddProcessScp(string processName)
        {
            m_fileTransfer.AddProcessScp(processName);
        }

        public void AddCommandScp(string commandName, bool runInBackground)
        {
            m_fileTransfer.AddCommandScp(commandName, runInBackground);
        }

        public void AddSystemCommandScp(string commandName, bool runInBackground)
        {
            m_fileTransfer.AddSystemCommandScp(commandName, runInBackground);
        }

        public void ClearFiles()
        {
            m_fileTransfer.ClearFiles();
        }

        /// <summary>
        /// Sets the device clock (FileTransfer.SetTimeDate sends the current time).
        /// </summary>
        public void SetTimeDate(DateTime time)
        {
            m_fileTransfer.SetTimeDate(time);
        }

        /// <summary>
        /// Sends the key to the device and hands back its reply text and code.
        /// </summary>
        public void UploadKey(byte[] key, ref string replyMsg, ref int replyCode)
        {
            m_fileTransfer.UploadKey(key, ref replyMsg, ref replyCode);
        }

        public void ProcessInfo(string s)
        {
            lstProcessInfo.Items.Add(s);
            lstProcessInfo.TopIndex = lstProcessInfo.Items.Count - 1;
        }

        /// <summary>
        /// Called on the dialog's thread when the run has ended.
        /// </summary>
        public void ThreadFinished()
        {
            progressBar.Value = progressBar.Minimum;
            if (m_waitForClose)
            {
                cmdClose.Enabled = true;
            }
            else
            {
                Close();
            }
        }

        private void SetupProgressBar(int min, int max, int value)
        {
            progressBar.Minimum = min;
            progressBar.Maximum = max;
            progressBar.Value = value;
        }

        private void UpdateProgressBar(int value)
        {
            if (value >= progressBar.Minimum && value <= progressBar.Maximum)
                progressBar.Value = value;
        }

        private void StatusBarText(string s)
        {
            lblStatus.Text = s;
        }

        /// <summary>
        /// Each time the dialog is shown, the queued actions run on a worker thread.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                cmdClose.Enabled = false;
                lstProcessInfo.Items.Clear();
                m_EventStop.Reset();
                m_EventStopped.Reset();
                m_workerThread = new Thread(new ThreadStart(m_fileTransfer.Run));
                m_workerThread.IsBackground = true;
                m_workerThread.Start();
            }
        }

        private void InitializeComponent()
        {
            lstProcessInfo = new ListBox();
            progressBar = new ProgressBar();
            lblStatus = new Label();
            cmdClose = new Button();
            SuspendLayout();

            lstProcessInfo.Name = "lstProcessInfo";
            lstProcessInfo.Location = new Point(12, 12);
            lstProcessInfo.Size = new Size(420, 160);

            progressBar.Name = "progressBar";
            progressBar.Location = new Point(12, 180);
            progressBar.Size = new Size(420, 20);

            lblStatus.Name = "lblStatus";
            lblStatus.Location = new Point(12, 210);
            lblStatus.Size = new Size(320, 20);

            cmdClose.Name = "cmdClose";
            cmdClose.Text = "Close";
            cmdClose.Location = new Point(347, 206);
            cmdClose.Size = new Size(85, 26);
            cmdClose.Enabled = false;
            cmdClose.Click += delegate { Close(); };

            Name = "TransferForm";
            Text = "Device transfer";
            ClientSize = new Size(444, 242);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Controls.AddRange(new Control[] { lstProcessInfo, progressBar, lblStatus, cmdClose });
            ResumeLayout(false);
        }
    }
}
