using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Security.Permissions;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.License;

namespace RentaZo.UASUpdate
{
    // what it does is show a progres bar for the update and shows it.
    // all this does is called the Web call which checks with the Server to see if there is a new UltraWave 
    // Suite UAS. It gets back what files to download what server to download them from, what username to login to 
    // the ftp server with and the password to use to login. It then downloads the file with all the information you 
    // give it.
    public partial class UpdateForm : Form
    {
        #region Private Members
        private UASWebConnection web;
        private FtpConnection ftp;
        /// <summary>
        /// Built once at field initialisation from the shared public folder; the installer and auth
        /// file paths below are placed in it.
        /// </summary>
        private string m_UpdateImageFolder = BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UAS\\Update";
        private string m_UpdateImageFile;
        private string m_XMLAuthFile;
        private long m_Start;
        private long m_Count;
        private long m_Size;
        private bool m_CancelButtonClicked;
        private bool m_forceExit;
        /// <summary>
        /// Single shared form: GetInstance creates it and remover clears it on close, so the next
        /// GetInstance builds a fresh one.
        /// </summary>
        private static UpdateForm instance;
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.UASUpdate.UpdateStrings", System.Reflection.Assembly.GetExecutingAssembly());
        #endregion

        #region Constructor

        /// <summary>
        /// Private so that only GetInstance creates the form.
        /// </summary>
        private UpdateForm()
        {
            InitializeComponent();
            m_CancelButtonClicked = false;
            m_forceExit = false;
            // Minimum and maximum are both set to the designed size, so the window cannot be
            // resized.
            MinimumSize = Size;
            MaximumSize = MinimumSize;
            m_UpdateImageFile = m_UpdateImageFolder + "\\Ultranalysis Suite Setup.msi";
            m_XMLAuthFile = m_UpdateImageFolder + "\\auth.xml";
            // Shown here, so GetInstance always returns a visible form.
            Show();
        }
        #endregion

        #region Public Members
        /// <summary>
        /// This does the get instance logic
        /// </summary>
        /// <returns></returns>
        public static UpdateForm GetInstance()
        {
            if (instance == null)
            {
                instance = new UpdateForm();
                instance.FormClosed += new FormClosedEventHandler(remover);
            }
            return instance;
        }

        /// <summary>
        /// Does not create the form; null when none is open.
        /// </summary>
        public static UpdateForm p_Instance
        {
            get { return instance; }
        }
        /// <summary>
        /// This removes the instance logic
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void remover(object sender, FormClosedEventArgs e)
        {
            // A fresh delegate still unsubscribes, because delegates compare equal by target and
            // method.
            instance.FormClosed -= new FormClosedEventHandler(remover);
            instance = null;
        }
        /// <summary>
        /// sets up the progress bar for the ftp download
        /// </summary>
        /// <param name="min">minimum byte size of files</param>
        /// <param name="max">max byte size of files</param>
        /// <param name="value">new value to asssign to progressBar.value</param>
        public void SetupProgressBar(int min, int max, int value)
        {
            // The range is set before Value; ProgressBar throws ArgumentOutOfRangeException for a
            // value outside Minimum to Maximum.
            progressBar.Maximum = max;
            progressBar.Minimum = min;
            progressBar.Value = value;
        }

        /// <summary>
        /// updates the progress bar for the download in real time
        /// </summary>
        /// <param name="e">file download progress changed args</param>
        public void UpdateProgressBar(DownloadProgressChangedArgs e)
        {
            // Convert.ToInt32 throws OverflowException for sizes above int.MaxValue bytes, about 2
            // GB. Maximum is set first so the new Value fits.
            progressBar.Maximum = Convert.ToInt32(e.TotleBytes);
            progressBar.Value = Convert.ToInt32(e.BytesDownloaded);

            m_Count = e.BytesDownloaded;
            m_Size = e.TotleBytes;

            // Percent is computed in long to avoid overflow, and it truncates, e.g. 512,000 of
            // 2,048,000 bytes gives 51,200,000 / 2,048,000 = 25. TotleBytes must be non-zero.
            Int64 pBarValue = Convert.ToInt64(progressBar.Value);
            Int64 pBarMaxValue = Convert.ToInt64(pBarValue * 100);

            pBarMaxValue /= e.TotleBytes;
            int percent = Convert.ToInt32(pBarMaxValue);

            Text = percent.ToString() + "% Downloading ";
            lbl_DownloadStatus.Text = "Download Status: Downloaded " + GetFileSize(e.BytesDownloaded) + " out of "
                + this.GetFileSize(e.TotleBytes) + " (" + percent.ToString() + "%)";
            lbl_TransferRate.Text = "Transfer Rate: " + this.getTransferRate();
            lbl_TimeRemaining.Text = "Time Remaining: " + this.getTimeRemaining();
        }
        #endregion

        #region On Events
        /// <summary>
        /// if the cancel button is pressed this is called
        /// </summary>
        /// <param name="sender">our object</param>
        /// <param name="e">our event args</param>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Set before Close so FormClosing skips the confirmation prompt.
            m_CancelButtonClicked = true;
            if (ftp != null)
            {
                if (ftp.p_Connected)
                {
                    ftp.Abort();
                }
            }
            Close();
        }

        /// <summary>
        /// if the  update button is pressed this is called
        /// </summary>
        /// <param name="sender">our object</param>
        /// <param name="e">our event args</param>
        private void btn_Update_Click(object sender, EventArgs e)
        {
            int attempts;
            try
            {
                // Re-enabled only on the normal path at the end; early returns and exceptions
                // leave it disabled.
                btn_Update.Enabled = false;
                m_Size = 0;
                m_Count = 0;
                // -1 makes getTransferRate return an empty string until the first download attempt
                // starts.
                m_Start = -1;
                lbl_UpdateStatus.Text = _ResManager.GetString("String5", BLShared.CurrentUICulture);
                Log.Instance.LogMsg(lbl_UpdateStatus.Text, Log.Level.Verbose);
                lbl_UpdateStatus.Invalidate();

                web = new UASWebConnection();
                web.GetXMLFile();
                Log.Instance.LogMsg("Got XML response.", Log.Level.Verbose);
                web.ParseXMLParameters();
                if (web.p_UASFileName == null)//file name is null so there is no update
                {
                    lbl_UpdateStatus.Text = _ResManager.GetString("String6", BLShared.CurrentUICulture);
                    MessageBox.Show(_ResManager.GetString("String7", BLShared.CurrentUICulture));
                }
                else
                {
                    if (!Directory.Exists(m_UpdateImageFolder))
                    {
                        Directory.CreateDirectory(m_UpdateImageFolder);
                    }
                    // An old installer is removed first, so the File.Exists check before launching
                    // msiexec only finds this run's download.
                    if (File.Exists(m_UpdateImageFile))
                    {
                        File.Delete(m_UpdateImageFile);
                    }

                    // With the <= loop this allows four downloads: the first plus three retries,
                    // and fileTries 1 to 3 are shown as retry numbers.
                    attempts = 3;
                    lbl_UpdateStatus.Text = _ResManager.GetString("String8", BLShared.CurrentUICulture);
                    lbl_UpdateStatus.Invalidate();
                    ftp = new FtpConnection(new DelegateUpdateProgressBar(UpdateProgressBar), new DelegateSetupProgressBar(SetupProgressBar));
                    ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);

                    if (web.p_UASFileName != null)
                    {
                        for (int fileTries = 0; fileTries <= attempts; fileTries++)
                        {
                            Log.Instance.LogMsg("Downloading setup.", Log.Level.Verbose);
                            if (fileTries == 0)
                            {
                                lbl_UpdateStatus.Text = _ResManager.GetString("String9", BLShared.CurrentUICulture);//Downloading Ultranalysis Update
                            }
                            else
                            {
                                lbl_UpdateStatus.Text = String.Format(_ResManager.GetString("String10", BLShared.CurrentUICulture),
                                    fileTries);//Retry download
                                //retrying we have to close the connection and open it again
                                ftp = new FtpConnection(new DelegateUpdateProgressBar(UpdateProgressBar), new DelegateSetupProgressBar(SetupProgressBar));
                                ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);
                            }
                            lbl_UpdateStatus.Invalidate();

                            // Restarted for each attempt, so rate and time remaining measure the
                            // current attempt.
                            m_Start = DateTime.Now.Ticks;

                            ftp.DownloadFile(web.p_UASPath, m_UpdateImageFile, web.p_UASFileName);
                            if (ftp.p_Success)
                            {
                                Log.Instance.LogMsg(String.Format("file {0} path {1} downloaded.", web.p_UASFileName, web.p_UASPath), Log.Level.Verbose);
                                break;
                            }
                            // p_Abort means the transfer was aborted, as the cancel paths do; no
                            // further retry follows.
                            if (ftp.p_Abort)
                            {
                                //this indicates the user pressed cancel so skip this
                                MessageBox.Show(_ResManager.GetString("String20", BLShared.CurrentUICulture),
                                    _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            if (fileTries == attempts)//all attempts failed
                            {
                                MessageBox.Show(_ResManager.GetString("String11", BLShared.CurrentUICulture));
                                return;
                            }
                        }
                    }

                    lbl_UpdateStatus.Text = _ResManager.GetString("String12", BLShared.CurrentUICulture); //Update finished
                    lbl_UpdateStatus.Invalidate();
                    Log.Instance.LogMsg("Download complete.", Log.Level.Verbose);
                    MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture));
                    // The installer runs only with an active licence. Without one, the downloaded
                    // file stays in the update folder.
                    LicenseLogic lic = new LicenseLogic();
                    if (lic.CheckActiveLicence())
                    {
                        if (File.Exists(m_UpdateImageFile))
                        {
                            //this needs to launch the .msi install file after the UAS is closed so we do it before exit
                            Process.Start(new ProcessStartInfo()
                            {
                                FileName = "msiexec.exe",
                                Arguments = @"/i " + "\"" + m_UpdateImageFile + "\""
                            });

                            // Application.MessageLoop tells whether this thread runs a message
                            // loop, which Application.Exit needs to close forms.
                            if (Application.MessageLoop)
                            {
                                //v1.138 - must exit application using Application.Exit method so as not to miss completion events from threads.
                                m_forceExit = true;//set flag so FormClosing event method does not cancel the update download.
                                Application.Exit();
                                Application.DoEvents();
                            }
                            else
                            {
                                //no message loop is running, so the process is ended directly.
                                m_forceExit = true;//set flag so FormClosing event method does not cancel the update download.
                                SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                                // Demand throws SecurityException when unmanaged-code permission
                                // is missing; the catch below then reports it and the process
                                // keeps running.
                                sp.Demand();

                                Environment.Exit(1);
                            }
                            // Returns before the customer message and before the button is
                            // re-enabled.
                            return;
                        }
                        else
                        {
                            MessageBox.Show(_ResManager.GetString("String15", BLShared.CurrentUICulture));
                        }
                    }
                    else
                    {
                        MessageBox.Show(_ResManager.GetString("String16", BLShared.CurrentUICulture),
                                    _ResManager.GetString("String17", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                //display customer message from xml passed in
                if (web.p_customerMsg != null && web.p_customerMsg != String.Empty)
                {
                    MessageBox.Show(web.p_customerMsg, _ResManager.GetString("String18", BLShared.CurrentUICulture));
                }
                btn_Update.Enabled = true;
                Close();
            }
            catch (Exception ex)
            {
                lbl_UpdateStatus.Text = _ResManager.GetString("String19", BLShared.CurrentUICulture);
                Log.Instance.LogMsg("Error during the update process: " + ex.Message, Log.Level.Verbose);
                // Resource text stores line breaks as a literal \n, and they become real newlines.
                // The exception message is the body and this text the caption.
                string message = _ResManager.GetString("z_msgInternetProblem", BLShared.CurrentUICulture).Replace("\\n", "\n");
                MessageBox.Show(ex.Message, message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        /// <summary>
        /// gets the file size for the user to see on the progress bar
        /// </summary>
        /// <param name="byteCount">size of files in bytes</param>
        /// <returns>passed in file size to display as KB,MB,GB</returns>
        private string GetFileSize(System.Double byteCount)
        {
            //this calc does the files size translation so it becomes mb,gb,kb etc...
            string size = "0 Bytes";
            // Thresholds are 2^30, 2^20 and 2^10 bytes, e.g. 1536 gives "1.5 KB" and 2,621,440
            // gives "2.50 MB". Zero or negative gives "0 Bytes".
            if (byteCount >= 1073741824.0)
                size = String.Format("{0:##.##}", byteCount / 1073741824.0) + " GB";
            else if (byteCount >= 1048576.0)
                size = String.Format("{0:#0.00}", byteCount / 1048576.0) + " MB";
            else if (byteCount >= 1024.0)
                size = String.Format("{0:##.##}", byteCount / 1024.0) + " KB";
            else if (byteCount > 0 && byteCount < 1024.0)
                size = byteCount.ToString() + " Bytes";

            return size;
        }

        /// <summary>
        /// gets the ftp file transfer rate
        /// </summary>
        /// <returns>String representation of transfer rate</returns>
        private string getTransferRate()
        {
            // No attempt has started yet.
            if (m_Start < 0)
                return "";
            long transferRate = 0;
            long ticksTaken = DateTime.Now.Ticks - m_Start;

            if (ticksTaken > 0)
            {
                // Bytes per second, e.g. 5,000,000 bytes in 20,000,000 ticks (2 s) gives
                // 2,500,000, shown as "2.4 MBps".
                transferRate = m_Count * TimeSpan.TicksPerSecond / ticksTaken;
            }
            if (transferRate > 0)
            {
                if (transferRate > 1024 * 1024)
                {
                    double rate = Convert.ToDouble(transferRate / (1024.0 * 1024));
                    return (rate.ToString("0.0") + " MBps");
                }
                else if (transferRate > 1000)
                {
                    return (Convert.ToDouble(transferRate / 1024.0).ToString("0.0") + " KBps");
                }
                else
                {
                    return (Convert.ToString(transferRate) + " Bps");
                }
            }
            return "";
        }
        /// <summary>
        /// gets the amount of time left to download the files
        /// </summary>
        /// <returns>string representation of the time remaining for file download</returns>
        private string getTimeRemaining()
        {
            // Empty until the first progress report sets the total size.
            if (m_Size < 1)
                return "";
            long ticksTaken = DateTime.Now.Ticks - m_Start;
            if (ticksTaken < 1)
                return "";
            long transferRate = m_Count * TimeSpan.TicksPerSecond / ticksTaken;

            if (transferRate < 1)
                return "";
            long countDifference = m_Size - m_Count;
            // Whole seconds left, e.g. 10,000,000 bytes at 500,000 B/s gives 20 Seconds. Exactly
            // 3600 shows as 60 Minutes.
            long seconds = countDifference / transferRate;
            // Negative when more bytes arrive than the reported total.
            if (seconds < 0)
                seconds = 0;

            if (seconds > 3600)
            {
                double hours = seconds / 3600.0;
                return (hours.ToString("0") + " Hours");
            }
            else if (seconds > 60)
            {
                return ((seconds / 60.0).ToString("0") + " Minutes");
            }
            else
            {
                return (seconds.ToString("0") + " Seconds");
            }
        }

        /// <summary>
        /// Closes the user starts ask for confirmation: Yes aborts a connected transfer and No
        /// cancels the close. After the cancel button nothing is asked, and a forced exit aborts
        /// without asking.
        /// </summary>
        private void UpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_CancelButtonClicked && !m_forceExit)
            {
                string message = _ResManager.GetString("z_msgCancelUpdateDL", BLShared.CurrentUICulture).Replace("\\n", "\n");
                string caption = _ResManager.GetString("z_capCancelUpdateDL", BLShared.CurrentUICulture).Replace("\\n", "\n");
                if (MessageBox.Show(
                    message,
                    caption,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (ftp != null)
                    {
                        if (ftp.p_Connected)
                        {
                            ftp.Abort();
                        }
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else if (m_forceExit == true)
            {
                if (ftp != null)
                {
                    if (ftp.p_Connected)
                    {
                        ftp.Abort();
                    }
                }
            }
        }
    }
}
