/*
 * Imports data from a connected device into the application. Import checks or fixes the address,
 * downloads the device's identification file through a modal TransferForm, reads its PCB issue to
 * pick the device type, then downloads that type's SQLite database and runs
 * DeviceBusinessLogic.Import. Progress comes back through delegates on the business logic and
 * through the SSH copy events of each TransferForm, and these drive the two progress bars and
 * their labels. The m_importing flag is shared by Import and the key handler. It stops a second
 * import from starting and stops Escape from closing the form while an import runs.
 */
using FSM.DotNetSSH;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.XML;
using RentaZo.Device.Synchronisation;
using RentaZo.Exceptions;

namespace RentaZo.Device
{
    public partial class frmImport : Form
    {
        /// <summary>
        /// Folder name used in the local path where the downloaded identification file is written.
        /// </summary>
        private static string _CompanyLabel = "MINENOR";

        /// <summary>
        /// Base folder for the identification file; the file goes below it under Documents, the
        /// company label and UAS.
        /// </summary>
        private string m_MyDocFolder = BLShared.GetAllUsersPublicFolder();

        /// <summary>
        /// True while Import runs. A second Import call returns at once while it is set, and Escape
        /// does not close the form.
        /// </summary>
        private bool m_importing = false;

        /// <summary>
        /// Looks up localised messages by key in this assembly's DeviceStrings resources, using
        /// BLShared.CurrentUICulture.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.Device.DeviceStrings", System.Reflection.Assembly.GetExecutingAssembly());

        //Progress form
        private string m_progress_text;

        /// <summary>
        /// Setting the text also updates the main label and calls Application.DoEvents, so the
        /// label repaints while Import holds the UI thread.
        /// </summary>
        public string p_progress_text
        {
            get { return m_progress_text; }
            set
            {
                m_progress_text = value;
                lbl_progress.Text = value;
                Application.DoEvents();
            }
        }

        //Progress form
        private string m_subProgress_text;

        /// <summary>
        /// Works like p_progress_text but for the sub label. sshCp_OnTransferStart reads this value
        /// back to label each transfer.
        /// </summary>
        public string p_subProgress_text
        {
            get { return m_subProgress_text; }
            set
            {
                m_subProgress_text = value;
                lbl_SubProgress.Text = value;
                Application.DoEvents();
            }
        }
        private int m_progress_value;

        /// <summary>
        /// A value at or above progressBar1.Maximum is cut to the maximum and logged as a warning.
        /// With a maximum of 100, a value of 120 shows as 100.
        /// </summary>
        public int p_progress_value
        {
            get { return m_progress_value; }
            set
            {
                m_progress_value = value;
                if (m_progress_value >= progressBar1.Maximum)
                {
                    m_progress_value = progressBar1.Maximum;
                    Log.Instance.LogMsg("Progress bar going higher then maximum: " + m_progress_value, Log.Level.Warning);
                }
                progressBar1.Value = m_progress_value;
            }
        }
        /// <summary>
        /// Starts as None and becomes Completted only when DeviceBusinessLogic.Import returns true,
        /// so callers can check it after the form closes.
        /// </summary>
        private BLShared.UIStatus _CurrentStatus = BLShared.UIStatus.None;

        /// <summary>
        /// Gets the current status of the user interface.
        /// </summary>
        public BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        /// <summary>
        /// Constructor
        /// 
        /// </summary>
        public frmImport()
        {
            // The designer sets the maximum to 20. This line changes the main bar's range to
            // 0..100 for p_progress_value.
            InitializeComponent();
            progressBar1.Maximum = 100;
            // USB mode is the default, so the address box starts disabled. btn_USB_CheckedChanged
            // enables it when the other option is chosen.
            btn_USB.Checked = true;
            txt_ImportIP.Enabled = false;

            try
            {
                //Load default import IP from device connectivity file
                XMLDeviceConnection myXmlDeviceConnection = new XMLDeviceConnection();
                string sAddress = string.Empty;
                // LoadGARRALIA270IP fills sAddress through ref and returns whether an address was
                // stored. If none was stored, a fixed default address is shown instead.
                if (myXmlDeviceConnection.LoadGARRALIA270IP(ref sAddress))
                {
                    txt_ImportIP.Text = sAddress;
                }
                else
                {
                    txt_ImportIP.Text = "192.168.200.1";
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("frmImport: Error loading default IP from device connectivity file: " + ex.Message, Log.Level.Error);
                // A load failure only logs and shows a message. The form still opens with whatever
                // text the box already had.
                MessageBox.Show(_ResManager.GetString("String35", BLShared.CurrentUICulture)); //Error loading default IP
            }

        }

        /// <summary>
        /// Runs the whole import on the UI thread, with each transfer in its own modal dialog. A
        /// failed step shows a message and closes the form. The finally block always clears
        /// m_importing, including on the early returns.
        /// </summary>
        private void Import()
        {
            if (m_importing)
            {
                return;
            }
            m_importing = true;
            //Check input
            try
            {
                // In USB mode any typed address is replaced by the fixed one. Every later step
                // uses the text box value, and the address is not stored afterwards.
                if (btn_USB.Checked == true)
                {
                    txt_ImportIP.Text = "192.168.200.1";
                }
                else
                {
                    try
                    {
                        string[] sArray = txt_ImportIP.Text.Split(new char[1] { '.' });
                        if (sArray.Length == 4)
                        {
                            int i = 1;
                            foreach (string s in sArray)
                            {
                                byte myByte = Convert.ToByte(s);
                                if (myByte < 255) { i++;  }
                                else throw new ParseException(string.Format(_ResManager.GetString("String36", BLShared.CurrentUICulture), i));
                            }
                        }
                        else throw new ParseException(_ResManager.GetString("String37", BLShared.CurrentUICulture));
                    }
                    catch (ParseException ex)
                    {
                        MessageBox.Show(_ResManager.GetString("String38", BLShared.CurrentUICulture) + ex.Message, _ResManager.GetString("String39", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Log.Instance.LogMsg("No correct IP address: " + ex.Message, Log.Level.Error);
                        // Returning inside the outer try still runs its finally, so m_importing
                        // clears and the user can correct the address and try again.
                        return;
                    }
                    catch (FormatException ex)
                    {
                        MessageBox.Show(_ResManager.GetString("String40", BLShared.CurrentUICulture) + ex.Message, _ResManager.GetString("String39", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Log.Instance.LogMsg("No correct IP address: " + ex.Message, Log.Level.Error);
                        return;
                    }
                }

                // The main bar restarts at 0 for each import attempt.
                p_progress_text = _ResManager.GetString("String49", BLShared.CurrentUICulture);
                p_progress_value = 0;

                Log.Instance.LogMsg("Loading device information from from device " + txt_ImportIP.Text, Log.Level.Verbose);


                //Init import object
                TransferForm myTransferForm;
                try
                {
                    // The three handlers passed to TransferForm send SSH copy start, progress and
                    // end events to the sub progress bar.
                    myTransferForm = new TransferForm(txt_ImportIP.Text, false, new FileTransferEvent(sshCp_OnTransferStart), new FileTransferEvent(sshCp_OnTransferProgress), new FileTransferEvent(sshCp_OnTransferEnd));

                    // Queues the device's app-info file for download to a local device.xml below
                    // the public folder.
                    myTransferForm.AddDownloadScpFile(m_MyDocFolder + @"\Documents\" + _CompanyLabel + @"\UAS\device.xml", "/var/lock/garralia270appInfo.xml");

                    // ShowDialog blocks until the transfer dialog closes. A false p_result becomes
                    // an exception, so the catch below logs it, shows the error and closes this
                    // form.
                    myTransferForm.ShowDialog();

                    if (myTransferForm.p_result == false)
                    {
                        myTransferForm.ClearFiles();
                        throw new Exception("Transfer timeout.");
                    }

                    myTransferForm.ClearFiles();
                }
                catch (Exception ex)
                {
                    Log.Instance.LogMsg("Error transferring identification file from device at address " + txt_ImportIP.Text + " exception: " + ex.Message, Log.Level.Error);
                    string ErrorMsg = _ResManager.GetString("String43", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string ErrorTitle = _ResManager.GetString("String42", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    MessageBox.Show(ErrorMsg, ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Close();
                    return;
                }


                //Check device id file
                XMLDeviceInfo myXMLDeviceInfo = new XMLDeviceInfo();
                myXMLDeviceInfo.OpenDocument();
                // The document is opened before its values are loaded.
                myXMLDeviceInfo.LoadDeviceInfo();

                //Set BLShared.DeviceTypeConnected to the correct type
                BLShared.DeviceTypeConnected = BLShared.DeviceType.unknown;
                // Sets the device type from the PCB issue. A value of 8 or below gives mk1 and 9
                // gives mk2; for example "7" gives mk1. Any other value, such as "12", or an empty
                // issue leaves the type unknown. A non-numeric issue makes Convert.ToInt32 throw,
                // which reaches the general handler.
                if (myXMLDeviceInfo.p_PCBIssue != string.Empty)
                {
                    if (Convert.ToInt32(myXMLDeviceInfo.p_PCBIssue) <= 8)
                    {
                        BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA270_mk1;
                    }
                    else if (Convert.ToInt32(myXMLDeviceInfo.p_PCBIssue) == 9)
                    {
                        BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA270_mk2;
                    }
                }


                Log.Instance.LogMsg("Loaded device parameters " + myXMLDeviceInfo.ToString(), Log.Level.Verbose);

                // The business logic works on the address in Import mode. Each of its five
                // delegates is combined with this form's handler, so any handler already attached
                // still runs.
                DeviceBusinessLogic myDeviceBusinessLogic = new DeviceBusinessLogic(DeviceBusinessLogic.Modes.Import, txt_ImportIP.Text);

                myDeviceBusinessLogic.p_ProgressValueDelegate = myDeviceBusinessLogic.p_ProgressValueDelegate + new ProgressValueDelegate(ProgressValue);
                myDeviceBusinessLogic.p_ProgressStringDelegate = myDeviceBusinessLogic.p_ProgressStringDelegate + new ProgressStringDelegate(ProgressString);
                myDeviceBusinessLogic.p_HideSubProgressDelegate = myDeviceBusinessLogic.p_HideSubProgressDelegate + new HideSubProgressDelegate(HideSubProgressbar);
                myDeviceBusinessLogic.p_SubProgressStringDelegate = myDeviceBusinessLogic.p_SubProgressStringDelegate + new SubProgressStringDelegate(SetSubProgressText);
                myDeviceBusinessLogic.p_SubProgressValueDelegate = myDeviceBusinessLogic.p_SubProgressValueDelegate + new SubProgressValueDelegate(SetSubProgressValue);

                //Download database from GARRALIA (to the database backup folder)

                try
                {
                    // A new TransferForm is built for the database. The sub label text is set
                    // before ShowDialog, so the transfer start event uses it as the label.
                    myTransferForm = new TransferForm(txt_ImportIP.Text, false, new FileTransferEvent(sshCp_OnTransferStart), new FileTransferEvent(sshCp_OnTransferProgress), new FileTransferEvent(sshCp_OnTransferEnd));
                    //Set sub progressbar handlers

                    p_subProgress_text = _ResManager.GetString("z_txtDownloadDB", BLShared.CurrentUICulture);

                    // The remote database path depends on the device type. For an unknown type no
                    // file is queued before the dialog is shown.
                    if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1)
                    {
                        myTransferForm.AddDownloadScpFile(myDeviceBusinessLogic.SQLiteFileName, "/home/predmain.db");
                    }
                    else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2)
                    {
                        myTransferForm.AddDownloadScpFile(myDeviceBusinessLogic.SQLiteFileName, "/home/predmain_garralia270_mk2.db");
                    }

                    myTransferForm.ShowDialog();

                    // Queued files are cleared before the result is checked, so they are cleared
                    // on both success and failure.
                    myTransferForm.ClearFiles();

                    if (myTransferForm.p_result == false)
                    {
                        Log.Instance.LogMsg("Error transferring database file from device at address " + txt_ImportIP.Text, Log.Level.Error);
                        MessageBox.Show(_ResManager.GetString("String43", BLShared.CurrentUICulture));
                        Close();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Log.Instance.LogMsg("Error transferring database file from device at address " + txt_ImportIP.Text + " exception: " + ex.Message, Log.Level.Error);
                    MessageBox.Show(_ResManager.GetString("String43", BLShared.CurrentUICulture));
                    Close();
                    return;
                }


                p_progress_text = _ResManager.GetString("String50", BLShared.CurrentUICulture);

                //Import data
                if (myDeviceBusinessLogic.Import())
                {


                    // The message depends on whether warnings occurred. Both versions append the
                    // import statistics, and the "\n" sequences in the resource strings become
                    // real line breaks.
                    if (myDeviceBusinessLogic.ErrorsWarningsOccured == false)
                    {
                        MessageBox.Show(_ResManager.GetString("String51", BLShared.CurrentUICulture).Replace("\\n", "\n") + myDeviceBusinessLogic.Statistics, _ResManager.GetString("String48", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(_ResManager.GetString("String61", BLShared.CurrentUICulture).Replace("\\n", "\n") + myDeviceBusinessLogic.Statistics + "\n\n" + _ResManager.GetString("String62", BLShared.CurrentUICulture).Replace("\\n", "\n"), _ResManager.GetString("String48", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.Completted;
                }

                //store GARRALIA270 IP
                if (btn_USB.Checked == false)
                {
                    XMLDeviceConnection myXmlDeviceConnection = new XMLDeviceConnection();
                    myXmlDeviceConnection.StoreGARRALIA270IP(txt_ImportIP.Text);
                }

                // The form closes after every path that gets this far, including when
                // DeviceBusinessLogic.Import returns false.
                p_progress_text = _ResManager.GetString("String52", BLShared.CurrentUICulture);
                Close();

            }
            catch (SocketException)
            {
                // The user canceled the connection or something else went wrong.
            }
            catch (Exception ex)
            {
                // Any other exception lands here and is logged, shown with its message, and closes
                // the form. This includes an address part above 255 and a non-numeric PCB issue. A
                // SocketException is caught above without any message, and the form stays open.
                Log.Instance.LogMsg("Unhanled download error: " + ex.Message, Log.Level.Error);
                MessageBox.Show(_ResManager.GetString("String53", BLShared.CurrentUICulture).Replace("\\n", "\n") + ex.Message, _ResManager.GetString("String54", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Close();
            }
            finally
            {
                // Runs on every exit from the try, including returns and handled exceptions.
                m_importing = false;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Import();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears the designer's label texts before the form is first shown.
        /// </summary>
        private void frmImport_OnLoad(object sender, EventArgs e)
        {
            //Init Progress textbox
            lbl_progress.Text = string.Empty;
            lbl_SubProgress.Text = string.Empty;
        }

        public void ImportComplete(List<string> CategoryIDs)
        {
        }

        #region "Progress handlers"

        public void ProgressValue(int value)
        {
            // Passes through the clamping setter of p_progress_value.
            p_progress_value = value;
        }

        private delegate void SetSubProgressValueCallback(int value);
        /// <summary>
        /// Values above progressBar2.Maximum are ignored, not clamped. Off the UI thread, the
        /// method calls itself again through Invoke on the bar's thread.
        /// </summary>
        public void SetSubProgressValue(int value)
        {
            if (value <= progressBar2.Maximum)
            {
                if (progressBar2.InvokeRequired)
                {
                    SetSubProgressValueCallback d = new SetSubProgressValueCallback(SetSubProgressValue);
                    progressBar2.Invoke(d, new object[] { value });
                }
                else
                {
                    progressBar2.Value = value;
                }
            }
        }

        private delegate void SetSubProgressTextCallback(string text, int maxValue);
        /// <summary>
        /// Off the UI thread, the method calls itself again through whichever control needs Invoke.
        /// On the UI thread it shows the sub label and bar, then sets the text and the bar's
        /// maximum. Transfers pass their total byte count as that maximum.
        /// </summary>
        public void SetSubProgressText(string text, int maxvalue)
        {
            if (progressBar2.InvokeRequired)
            {
                SetSubProgressTextCallback d = new SetSubProgressTextCallback(SetSubProgressText);
                progressBar2.Invoke(d, new object[] { text, maxvalue });
            }
            else if (lbl_SubProgress.InvokeRequired)
            {
                SetSubProgressTextCallback d = new SetSubProgressTextCallback(SetSubProgressText);
                lbl_SubProgress.Invoke(d, new object[] { text, maxvalue });
            }
            else
            {
                lbl_SubProgress.Visible = true;
                progressBar2.Visible = true;
                Application.DoEvents();
                lbl_SubProgress.Text = text;
                progressBar2.Maximum = maxvalue;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Clears the sub label and resets the bar to 0 but leaves both visible. It uses the
        /// controls directly without Invoke, so it has to be called on the UI thread.
        /// </summary>
        public void HideSubProgressbar()
        {
            //This overload is called after data has been imported into the database.
            //So this control should reset:
            lbl_SubProgress.Text = "";
            progressBar2.Value = 0;
            Application.DoEvents();
        }

        public void ProgressString(string value)
        {
            // Updates the main label through p_progress_text, which also pumps messages.
            p_progress_text = value;
        }

        /// <summary>
        /// SSH cp event triggers.
        /// </summary>
        public void sshCp_OnTransferStart(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            // Uses the current sub text as the label and the transfer's total bytes as the bar
            // maximum. For a total of 4096, progress values up to 4096 fit the bar.
            SetSubProgressText(p_subProgress_text, totalBytes);
        }

        public void sshCp_OnTransferProgress(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            // Byte counts are shown as they come; counts above the maximum set at start are
            // ignored.
            SetSubProgressValue(transferredBytes);
        }

        public void sshCp_OnTransferEnd(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            // Shows the final byte count, which fills the bar when it equals the total.
            SetSubProgressValue(transferredBytes);
        }

        #endregion

        private void frmImport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape closes the form only when no import is running. Enter always calls
                // Import, which returns at once if an import is already underway.
                if (e.KeyCode == Keys.Escape && !m_importing)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    Import();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from Import, is rethrown as GARRALIAException tagged with
                // the form and method name.
                throw new GARRALIAException(ex.Message, "frmImport",
             "frmImport_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        private void btn_USB_CheckedChanged(object sender, EventArgs e)
        {
            // The address box is editable only when USB mode is off.
            if (btn_USB.Checked)
            {
                txt_ImportIP.Enabled = false;
            }
            else txt_ImportIP.Enabled = true;
        }
    }
}
