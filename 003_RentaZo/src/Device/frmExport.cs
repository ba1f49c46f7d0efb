/*
 * Pushes a database built by DeviceBusinessLogic to a device and, when that device's kernel is too
 * old, first forces a firmware update. Each remote step goes through a TransferForm: a task is
 * queued, ShowDialog runs it, p_result reports success and ClearFiles empties the queue. Export
 * runs the whole sequence on the UI thread: it checks the address, downloads the device
 * information, picks mk1 or mk2, may call ForceDeviceUpdate_New, uploads the database, and then
 * restarts the application, reboots or powers off. Two progress bars show the state: the main one
 * through p_progress_value and p_progress_text, the sub one through the transfer callbacks.
 * m_exporting keeps Export from running twice while message pumping lets input in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Management;
using RentaZo.Device.Synchronisation;


namespace RentaZo.Device
{
    public partial class frmExport : Form
    {
        /// <summary>
        /// Local base folder; the device.xml that Export downloads is stored under its
        /// Documents\&lt;_CompanyLabel&gt;\UAS subfolder.
        /// </summary>
        private string m_MyDocFolder = Base_Classes.BLShared.GetAllUsersPublicFolder();

        /// <summary>
        /// Every text the user sees is looked up here with BLShared.CurrentUICulture, so messages
        /// follow the current UI language.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.Device.DeviceStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Used only as a folder name in the local path of the downloaded device.xml.
        /// </summary>
        private static string _CompanyLabel = "MINENOR";

        /// <summary>
        /// Guard against running Export twice. The progress setters call Application.DoEvents, so a
        /// queued Enter key or button click can run Export again in the middle of a run; that
        /// nested call sees true and returns at once. Export's finally block clears the flag on
        /// every exit path.
        /// </summary>
        private bool m_exporting = false;
        /// <summary>
        /// Result of the last ForceDeviceUpdate_New call. Export reads it right after the call
        /// because that method shows its own errors and never throws to the caller.
        /// </summary>
        private bool m_forceUpdateOk = false;

        /// <summary>
        /// Sets up the form for USB mode and fills the address box from the stored connection
        /// settings, or uses the fixed USB address when none is stored.
        /// </summary>
        public frmExport()
        {
            InitializeComponent();
            // The designer sets Maximum to 20. 130 is the scale of the normal export phase, and
            // Export sets it back to 130 after any forced update.
            progressBar1.Maximum = 130;
            btn_USB.Checked = true;
            // The address box can only be edited in Custom mode; btn_Custom_CheckedChanged turns
            // it on and off.
            txt_ImportIP.Enabled = false;

            Base_Classes.XML.XMLDeviceConnection XmlConnectionsHandler;

            try
            {
                string IP = string.Empty;
                XmlConnectionsHandler = new Base_Classes.XML.XMLDeviceConnection();

                // LoadGARRALIA270IP fills IP through the ref parameter and returns false when no
                // address is stored; in that case the USB address is used.
                if (XmlConnectionsHandler.LoadGARRALIA270IP(ref IP))
                {
                    txt_ImportIP.Text = IP;
                }
                else
                {
                    txt_ImportIP.Text = "192.168.200.1";
                }
            }
            catch (Exception ex)
            {
                // When the settings cannot be read, the address box keeps whatever text it already
                // had. The form stays open, so the user can still choose Custom and type an
                // address.
                Log.Instance.LogMsg("frmExport: Error loading default IP from device connectivity file: " + ex.Message, Log.Level.Error);
                MessageBox.Show(_ResManager.GetString("String35", Base_Classes.BLShared.CurrentUICulture));
            }
        }

        /// <summary>
        /// Runs the full upload to the address in txt_ImportIP. Each step blocks in a modal
        /// TransferForm dialog. A failed step shows a message and either closes the form or leaves
        /// it open for another try. Exceptions that no inner handler catches end in the outer
        /// catch, which logs them and shows them.
        /// </summary>
        private void Export()
        {
            if (m_exporting)
            {
                return;
            }
            m_exporting = true;
            try
            {
                // USB mode always uses the fixed address and overwrites anything typed in Custom
                // mode, so the IP is never stored in that mode.
                if (btn_USB.Checked == true)
                {
                    txt_ImportIP.Text = "192.168.200.1";
                }
                else
                {
                    try
                    {
                        string[] Groups = txt_ImportIP.Text.Split('.');

                        if (Groups.Length == 4)
                        {
                            // One-based position of the group being checked, used in the error
                            // text.
                            int GroupNr = 1;
                            foreach (string group in Groups)
                            {
                                Byte InByte = Convert.ToByte(group);
                                if (InByte >= 255)
                                {
                                    throw new Exceptions.ParseException(string.Format(_ResManager.GetString("String36", Base_Classes.BLShared.CurrentUICulture), GroupNr));
                                }
                                GroupNr++;
                            }
                        }
                        else
                        {
                            throw new Exceptions.ParseException(_ResManager.GetString("String37", Base_Classes.BLShared.CurrentUICulture));
                        }
                    }
                    catch (Exceptions.ParseException ex)
                    {
                        // The String38 prefix plus the exception text. The return leaves the form
                        // open for correction, and finally still clears m_exporting.
                        MessageBox.Show(_ResManager.GetString("String38", Base_Classes.BLShared.CurrentUICulture) + ex.Message, _ResManager.GetString("String39", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Log.Instance.LogMsg("No correct IP address: " + ex.Message, Log.Level.Error);
                        return;
                    }
                    catch (FormatException fex)
                    {
                        MessageBox.Show(_ResManager.GetString("String40", Base_Classes.BLShared.CurrentUICulture) + fex.Message, _ResManager.GetString("String39", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Log.Instance.LogMsg("No correct IP address: " + fex.Message, Log.Level.Error);
                        return;
                    }
                }

                // The main bar starts at 0 for the device check.
                p_progress_text = "Checking device";
                p_progress_value = 0;

                // load device parameters (firmware version, date codes, etc)

                Log.Instance.LogMsg("Loading device information from from device " + txt_ImportIP.Text, Log.Level.Verbose);
                    TransferForm tform;
                    
                    try
                    {
                        // The three callbacks feed the sub progress bar: start sets its label and
                        // maximum, progress and end set its value. The same wiring is repeated for
                        // every TransferForm that moves files.
                        tform = new TransferForm(txt_ImportIP.Text, false, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
                        // Queues a download of the device's info file from the remote path (second
                        // argument) to the local path (first argument).
                        tform.AddDownloadScpFile(m_MyDocFolder + "\\Documents\\" + _CompanyLabel + "\\UAS\\device.xml", "/var/lock/garralia270appInfo.xml");
                        tform.ShowDialog();

                        // Both branches empty the queue. The failure branch then throws so the
                        // catch below handles it; the timeout text only reaches the log.
                        if (!tform.p_result)
                        {
                            tform.ClearFiles();
                            throw new Exception("Transfer timeout.");
                        }
                        else
                        {
                            tform.ClearFiles();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Instance.LogMsg("Error transferring identification file from device at address " + txt_ImportIP.Text + " exception: " + ex.Message, Log.Level.Error);
                        // Resource strings hold a literal backslash-n pair; this Replace turns it
                        // into a real line break. All later messages do the same.
                        string msgtext = _ResManager.GetString("String43", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string title = _ResManager.GetString("String42", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(msgtext, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                        // Failing to read the device info ends the whole dialog, not just this
                        // attempt.
                        Close();
                        return;
                    }

                    // load device information from device settings file
                    Base_Classes.XML.XMLDeviceInfo XmlDeviceInfosHandler = new Base_Classes.XML.XMLDeviceInfo();

                    // The handler's p_PCBIssue, p_kernelVersion and p_fpgaVersion are read below,
                    // so OpenDocument and LoadDeviceInfo have to run first.
                    XmlDeviceInfosHandler.OpenDocument();
                    XmlDeviceInfosHandler.LoadDeviceInfo();

                    // DeviceTypeConnected is shared static state that this method and
                    // ForceDeviceUpdate_New read later. Resetting it here keeps a type from an
                    // earlier device from carrying over.
                    Base_Classes.BLShared.DeviceTypeConnected = Base_Classes.BLShared.DeviceType.unknown;

                    // PCB issue decides the model: 8 or lower gives mk1, 9 gives mk2. 10 or
                    // higher, or an empty value, leaves unknown; then no forced update runs and no
                    // database destination is queued. A value that is not numeric makes
                    // Convert.ToInt32 throw into the outer catch.
                    if (XmlDeviceInfosHandler.p_PCBIssue != string.Empty)
                    {
                        if (Convert.ToInt32(XmlDeviceInfosHandler.p_PCBIssue) <= 8)
                        {
                            Base_Classes.BLShared.DeviceTypeConnected = Base_Classes.BLShared.DeviceType.GARRALIA270_mk1;
                        }
                        else if (Convert.ToInt32(XmlDeviceInfosHandler.p_PCBIssue) == 9)
                        {
                            Base_Classes.BLShared.DeviceTypeConnected = Base_Classes.BLShared.DeviceType.GARRALIA270_mk2;
                        }
                    }

                    Log.Instance.LogMsg("Loaded device parameters " + XmlDeviceInfosHandler.ToString(), Log.Level.Verbose);

                    // Clears the sub label and bar left over from the info download.
                    HideSubProgressbar();

                    // The business logic reports progress through this form's own methods, so its
                    // steps appear on the same two bars as the transfers.
                    DeviceBusinessLogic tmpDeviceBusinessLogicHandler = new DeviceBusinessLogic(DeviceBusinessLogic.Modes.Export, txt_ImportIP.Text);
                    tmpDeviceBusinessLogicHandler.p_ProgressValueDelegate += new ProgressValueDelegate(ProgressValue);
                    tmpDeviceBusinessLogicHandler.p_ProgressStringDelegate += new ProgressStringDelegate(ProgressString);
                    tmpDeviceBusinessLogicHandler.p_HideSubProgressDelegate += new HideSubProgressDelegate(HideSubProgressbar);
                    tmpDeviceBusinessLogicHandler.p_SubProgressStringDelegate += new SubProgressStringDelegate(SetSubProgressText);
                    tmpDeviceBusinessLogicHandler.p_SubProgressValueDelegate += new SubProgressValueDelegate(SetSubProgressValue);

                    // StartGARRALIA is set once a forced update has run, and the device is then
                    // rebooted at the end instead of the application being restarted.
                    // restartGARRALIA is set when that update also sent a new FPGA bitstream, and
                    // the device is then powered off instead of rebooted.
                    bool StartGARRALIA = false;
                    bool restartGARRALIA = false;

                    if (Base_Classes.BLShared.DeviceTypeConnected == Base_Classes.BLShared.DeviceType.GARRALIA270_mk1)
                    {
                        // mk1 devices with a kernel below 1086 get the full update: archive,
                        // libraries, programs, kernel, bitstream and firmware. A kernel version
                        // that is not numeric throws into the outer catch.
                        if (Convert.ToInt32(XmlDeviceInfosHandler.p_kernelVersion) < 1086)
                        {
                            p_progress_text = "Force device update";
                            p_progress_value = 0;

                            // All update files are taken from the Resources folder next to the
                            // running executable.
                            string BaseDir = Application.StartupPath;

                            string firmwareFileName = BaseDir + @"\Resources\firmware\garralia270app.r1078";
                            string fpgaFileName = BaseDir + @"\Resources\firmware\garralia270.bit.r378";
                            string kernelFileName = BaseDir + @"\Resources\firmware\uImage.r1086";

                            List<Base_Classes.FTPFile> progList = new List<Base_Classes.FTPFile>();
                            List<Base_Classes.FTPFile> libList = new List<Base_Classes.FTPFile>();
                            List<Base_Classes.FTPFile> tarImagesList = new List<Base_Classes.FTPFile>();

                            // The path ends in a backslash because ForceDeviceUpdate_New builds
                            // the local file name as p_filePath + p_fileName.
                            Base_Classes.FTPFile ftpFile = new Base_Classes.FTPFile(BaseDir + @"\Resources\firmware\", "calibserver.r959");
                            progList.Add(ftpFile);
                            ftpFile = new Base_Classes.FTPFile(BaseDir + @"\Resources\firmware\", "updateserver.r906");
                            progList.Add(ftpFile);
                            ftpFile = new Base_Classes.FTPFile(BaseDir + @"\Resources\firmware\", "libsqlite3-3.6.23.1.so.0");
                            libList.Add(ftpFile);
                            ftpFile = new Base_Classes.FTPFile(BaseDir + @"\Resources\firmware\", "libsqlite3-3.6.23.1.so.0.8.6");
                            libList.Add(ftpFile);
                            ftpFile = new Base_Classes.FTPFile(BaseDir + @"\Resources\firmware\", "startupmod.r100");
                            tarImagesList.Add(ftpFile);

                            // Scale for this update: 50 plus 10 per library plus 20 per program
                            // plus 20 per archive. With 2 libraries, 2 programs and 1 archive: 50
                            // + 20 + 40 + 20 = 130. Any steps past the maximum are clamped by the
                            // p_progress_value setter.
                            progressBar1.Maximum = 50 + (libList.Count * 10) + progList.Count * 20 + tarImagesList.Count * 20;

                            // mk1 passes no boot loader, so ForceDeviceUpdate_New skips that step.
                            ForceDeviceUpdate_New(firmwareFileName, fpgaFileName, kernelFileName, null, progList, libList, tarImagesList);
                            // ForceDeviceUpdate_New has already shown its error; this return
                            // leaves the form open without uploading the database.
                            if (!m_forceUpdateOk)
                            {
                                return;
                            }

                            StartGARRALIA = true;
                        }
                    }
                    else if (Base_Classes.BLShared.DeviceTypeConnected == Base_Classes.BLShared.DeviceType.GARRALIA270_mk2)
                    {
                        // mk2 devices with a kernel below 2004 get kernel, boot loader and
                        // firmware. The FPGA bitstream is added only when the FPGA version is
                        // below 54.
                        if (Convert.ToInt32(XmlDeviceInfosHandler.p_kernelVersion) < 2004)
                        {
                            p_progress_text = "Force device update";
                            p_progress_value = 0;

                            string BaseDir = Application.StartupPath;
                            string firmwareFileName = BaseDir + @"\Resources\firmware-mk2\garralia270app.r20137";
                            // A null bitstream path makes ForceDeviceUpdate_New skip the FPGA
                            // step, and it also keeps restartGARRALIA false below.
                            string fpgaFileName = null;
                            if (Convert.ToInt32(XmlDeviceInfosHandler.p_fpgaVersion) < 54)
                            {
                                fpgaFileName = BaseDir + @"\Resources\firmware-mk2\garralia270mk2.bit.r54";
                            }
                            string kernelFileName = BaseDir + @"\Resources\firmware-mk2\uImage.r2004";
                            string ubootFileName = BaseDir + @"\Resources\firmware-mk2\u-boot.bin.r13";

                            // Left empty for mk2, so the archive, library and program loops do
                            // nothing; with all counts 0 the scale below is just 60.
                            List<Base_Classes.FTPFile> progList = new List<Base_Classes.FTPFile>();
                            List<Base_Classes.FTPFile> libList = new List<Base_Classes.FTPFile>();
                            List<Base_Classes.FTPFile> tarImagesList = new List<Base_Classes.FTPFile>();

                            progressBar1.Maximum = 60 + (libList.Count * 10) + progList.Count * 20 + tarImagesList.Count * 20;

                            ForceDeviceUpdate_New(firmwareFileName, fpgaFileName, kernelFileName, ubootFileName, progList, libList, tarImagesList);
                            if (!m_forceUpdateOk)
                            {
                                return;
                            }

                            StartGARRALIA = true;

                            // A new bitstream means the end of Export powers the device off
                            // instead of rebooting it.
                            if (fpgaFileName != null)
                            {
                                restartGARRALIA = true;
                            }
                        }
                    }


                    // Back to the 130 scale of the export phase, whatever the forced update used.
                    progressBar1.Maximum = 130;

                    p_progress_text = _ResManager.GetString("String41", Base_Classes.BLShared.CurrentUICulture);
                    p_progress_value = 10;

                    // Export builds the database file named by SQLiteFileName. When it returns
                    // false, this method does nothing more: no message is shown and the form stays
                    // open.
                    if (tmpDeviceBusinessLogicHandler.Export())
                    {
                        // The device clock is set to the PC's local time only when no forced
                        // update ran. This TransferForm gets no callbacks and is never shown as a
                        // dialog.
                        if (!StartGARRALIA && !restartGARRALIA)
                        {
                            Log.Instance.LogMsg("Creating timeSyncForm.", Log.Level.Verbose);

                            TransferForm timeSyncForm = new TransferForm(txt_ImportIP.Text, false, null, null, null);
                            timeSyncForm.SetTimeDate(DateTime.Now);
                        }
                        p_progress_text = _ResManager.GetString("String42", Base_Classes.BLShared.CurrentUICulture);
                        p_progress_value += 10;

                        TransferForm newTransferForm = new TransferForm(txt_ImportIP.Text, false, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));

                        // The remote database name depends on the model; for an unknown type
                        // nothing is queued before ShowDialog.
                        if (Base_Classes.BLShared.DeviceTypeConnected == Base_Classes.BLShared.DeviceType.GARRALIA270_mk1)
                        {
                            newTransferForm.AddUploadScpFile(tmpDeviceBusinessLogicHandler.SQLiteFileName, "/home/predmain.db");
                        }
                        else if (Base_Classes.BLShared.DeviceTypeConnected == Base_Classes.BLShared.DeviceType.GARRALIA270_mk2)
                        {
                            newTransferForm.AddUploadScpFile(tmpDeviceBusinessLogicHandler.SQLiteFileName, "/home/predmain_garralia270_mk2.db");
                        }

                        Log.Instance.LogMsg("Uploading " + tmpDeviceBusinessLogicHandler.SQLiteFileName, Log.Level.Verbose);

                        newTransferForm.ShowDialog();

                        // A failed database upload shows String43 and closes the dialog.
                        if (!newTransferForm.p_result)
                        {
                            Log.Instance.LogMsg("Error transferring database file to device at address " + txt_ImportIP.Text, Log.Level.Error);
                            MessageBox.Show(_ResManager.GetString("String43", Base_Classes.BLShared.CurrentUICulture));
                            newTransferForm.ClearFiles();
                            Close();
                            return;
                        }

                        newTransferForm.ClearFiles();

                        // Only when no update was forced: garralia270app is stopped and started again
                        // after the database upload. After a forced update, the reboot or
                        // power-off below takes its place.
                        if (!StartGARRALIA && !restartGARRALIA)
                        {
                            TransferForm processForm;
                            processForm = new TransferForm(txt_ImportIP.Text, false, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
                            // Queues the stop of garralia270app; the start below uses a separate
                            // TransferForm.
                            processForm.AddProcessScp("garralia270app");
                            processForm.ShowDialog();
                            if (processForm.p_result == false)
                            {
                                // Process could not be closed?  Abort update process.
                                Log.Instance.LogMsg("Error closing process, aborting update process.", Log.Level.Error);
                                processForm.ClearFiles();

                                string errorMsg = _ResManager.GetString("z_msgCloseProcessError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                string errorTitle = _ResManager.GetString("z_capCloseProcessError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Returns without Close, so the form stays open after this error.
                                return;
                            }
                            Log.Instance.LogMsg("Stopped process.", Log.Level.Verbose);
                            processForm.ClearFiles();

                            // Restart process
                            TransferForm newProcessForm;
                            newProcessForm = new TransferForm(txt_ImportIP.Text, false, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
                            // Starts garralia270app again so it picks up the uploaded database;
                            // the second argument's meaning is defined in TransferForm.
                            newProcessForm.AddCommandScp("garralia270app", true);
                            newProcessForm.ShowDialog();
                            if (newProcessForm.p_result == false)
                            {
                                Log.Instance.LogMsg("Error starting process, aborting update process.", Log.Level.Error);
                                // Process could not be started?  Abort update process.
                                newProcessForm.ClearFiles();

                                string errorMsg = _ResManager.GetString("z_msgStartProcessError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                string errorTitle = _ResManager.GetString("z_capStartProcessError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            Log.Instance.LogMsg("Started process.", Log.Level.Verbose);
                            newProcessForm.ClearFiles();
                        }

                        // The device import is always done via the USB port, therefore the address needs to be ip = 192.168.200.1. 
                        // To prevent this IP adres from being stored we firstly check whether the user selected this ip using the Custom button
                        // The IP adress may only be stored, when the user selected an IP not using the USB button thus making eth0 the device
                        // to be updated.
                        if (btn_USB.Checked == false)
                        {
                            Log.Instance.LogMsg("Transferring done, storing IP address to XML " + txt_ImportIP.Text, Log.Level.Error);

                            Base_Classes.XML.XMLDeviceConnection XmlConnectionsHandler = new Base_Classes.XML.XMLDeviceConnection();
                            // Stored so the constructor offers this address next time.
                            XmlConnectionsHandler.StoreGARRALIA270IP(txt_ImportIP.Text);
                        }

                        p_progress_text = _ResManager.GetString("String44", Base_Classes.BLShared.CurrentUICulture);
                        // Shows the main bar as full before the clean-up step.
                        p_progress_value = progressBar1.Maximum;

                        // clean  up recording files
                        p_progress_text = _ResManager.GetString("String45", Base_Classes.BLShared.CurrentUICulture);

                        TransferForm wavFilesForm;
                        wavFilesForm = new TransferForm(txt_ImportIP.Text, false, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
                        // Deletes all .wav files in /home on the device. The log line below is
                        // written before the dialog actually runs the command.
                        wavFilesForm.AddSystemCommandScp("rm -rf /home/*.wav", false);
                        Log.Instance.LogMsg("Cleaned up wave files.", Log.Level.Verbose);
                        wavFilesForm.ShowDialog();
                        // A failed clean-up closes the dialog, even though the database is already
                        // on the device.
                        if (!wavFilesForm.p_result)
                        {
                            Log.Instance.LogMsg("Error cleaning wav files.", Log.Level.Error);
                            MessageBox.Show(_ResManager.GetString("z_msgCleaningwavError", Base_Classes.BLShared.CurrentUICulture));
                            wavFilesForm.ClearFiles();
                            Close();
                            return;
                        }

                        wavFilesForm.ClearFiles();

                        // Ending by case: no forced update shows the statistics; a forced update
                        // without a bitstream reboots; a forced update with a bitstream powers
                        // off. mk1 never sets restartGARRALIA, so after a forced update mk1 is
                        // always rebooted.
                        if (StartGARRALIA)
                        {
                            if (restartGARRALIA == false)
                            {   
                                    Log.Instance.LogMsg("Restarting the MINENOR.", Log.Level.Verbose);
                                    // Set before the dialog runs so that sshCp_OnTransferStart
                                    // shows this text on the sub label.
                                    p_subProgress_text = "MINENOR is rebooting.";

                                    TransferForm rebootForm;
                                    rebootForm = new TransferForm(txt_ImportIP.Text, false, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
                                    rebootForm.AddSystemCommandScp("/sbin/reboot", false);
                                    rebootForm.ShowDialog();
                                    if (!rebootForm.p_result)
                                    {
                                        Log.Instance.LogMsg("Error restarting the device, aborting process.", Log.Level.Error);
                                        rebootForm.ClearFiles();

                                        string errorMsg = _ResManager.GetString("z_msgRestartError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                        string errorTitle = _ResManager.GetString("z_capRestartError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                        MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        // Returns without Close, so the form stays open after a
                                        // failed reboot.
                                        return;
                                    }
                                    Log.Instance.LogMsg("MINENOR restarted", Log.Level.Verbose);
                                    rebootForm.ClearFiles();

                                    string msg = _ResManager.GetString("z_msgUpdateCompletedRestart", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                    string title = _ResManager.GetString("z_capUpdateCompletedRestart", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    
                            }
                            else
                            {
                                Log.Instance.LogMsg("Shutting down the MINENOR.", Log.Level.Verbose);
                                p_subProgress_text = "MINENOR is shutting down.";

                                TransferForm rebootForm;
                                rebootForm = new TransferForm(txt_ImportIP.Text, false, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));
                                rebootForm.AddSystemCommandScp("/sbin/poweroff", false);
                                rebootForm.ShowDialog();
                                if (!rebootForm.p_result)
                                {
                                    Log.Instance.LogMsg("Error shutting down the device, aborting process.", Log.Level.Error);
                                    rebootForm.ClearFiles();

                                    string errorMsg = _ResManager.GetString("z_msgShuttingDownError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                    string errorTitle = _ResManager.GetString("z_capShuttingDownError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                    MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    // Returns without Close, so the form stays open after a failed
                                    // shutdown.
                                    return;
                                }
                                Log.Instance.LogMsg("MINENOR is shut down", Log.Level.Verbose);
                                rebootForm.ClearFiles();

                                string msg = _ResManager.GetString("z_msgUpdateCompletedPowerOff", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                string title = _ResManager.GetString("z_capUpdateCompletedPowerOff", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            }

                        }
                        else
                        {
                            p_progress_text = _ResManager.GetString("String46", Base_Classes.BLShared.CurrentUICulture);

                            // The statistics text from the business logic is added to the String47
                            // message.
                            MessageBox.Show(_ResManager.GetString("String47", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n") + tmpDeviceBusinessLogicHandler.Statistics, _ResManager.GetString("String48", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // Every successful path ends here and closes the dialog.
                        Close();
                    }
            }
            catch (Exception ex)
            {
                // Catch-all for Export: logs the message and shows it raw; the form stays open.
                Log.Instance.LogMsg("Upload error: " + ex.Message, Log.Level.Error);

                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on every return and exception above, so a failed run never blocks the next
                // one.
                m_exporting = false;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Same entry point as the Enter key in frmExport_KeyDown.
            Export();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closes the form without checking m_exporting, unlike the Escape key.
            Close();
        }

        private void OnLoad_frmExport(object sender, EventArgs e)
        {
            // Clears the placeholder text that ApplyResources sets on the two labels.
            lbl_progress.Text = string.Empty;
            lbl_SubProgress.Text = string.Empty;
        }

        /// <summary>
        /// Target of p_ProgressValueDelegate, which DeviceBusinessLogic calls to move the main bar.
        /// </summary>
        public void ProgressValue(int value)
        {
            p_progress_value = value;
        }

        /// <summary>
        /// Target of p_ProgressStringDelegate for the main label.
        /// </summary>
        public void ProgressString(string value)
        {
            p_progress_text = value;
        }

        /// <summary>
        /// Backing fields of the three progress properties below.
        /// </summary>
        private string m_progress_text;
        private string m_subProgress_text;
        private int m_progress_value;

        /// <summary>
        /// Setter clamps only the upper end: a value above progressBar1.Maximum is stored as
        /// Maximum and a warning is logged. Because "+=" reads the clamped stored value, with
        /// Maximum 60: 50 + 10 gives 60, and the next + 10 gives 70, which is stored as 60. There
        /// is no lower clamp, and ProgressBar.Value throws ArgumentOutOfRangeException below
        /// Minimum.
        /// </summary>
        public int p_progress_value
        {
            get { return m_progress_value; }
            set
            {
                m_progress_value = value;

                if (m_progress_value > progressBar1.Maximum)
                {
                    m_progress_value = progressBar1.Maximum;
                    Log.Instance.LogMsg("Progress bar going higher than maximum: " + m_progress_value, Log.Level.Warning);
                }
                

                progressBar1.Value = m_progress_value;
            }
        }
        /// <summary>
        /// Setter updates the label and pumps messages so the text repaints during long blocking
        /// work. That pump is also what lets key presses and clicks run during Export.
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

        /// <summary>
        /// Holds the current sub-step text; sshCp_OnTransferStart reuses it as the label of the
        /// next transfer, so it has to be set before each ShowDialog.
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

        /// <summary>
        /// Transfer start: sets the sub bar maximum to the file size in bytes and keeps the current
        /// sub text as the label.
        /// </summary>
        public void sshCp_OnTransferStart(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            SetSubProgressText(p_subProgress_text, totalBytes);
        }
        /// <summary>
        /// Transfer progress: bytes sent so far; SetSubProgressValue drops values above the current
        /// maximum.
        /// </summary>
        public void sshCp_OnTransferProgress(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            SetSubProgressValue(transferredBytes);
        }
        /// <summary>
        /// Transfer end: final byte count, handled like a progress report.
        /// </summary>
        public void sshCp_OnTransferEnd(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            SetSubProgressValue(transferredBytes);
        }

        private delegate void SetSubProgressTextCallback(string text, int maxValue);
        /// <summary>
        /// When called from a thread other than the one that owns the control, it re-invokes itself
        /// through Control.Invoke, which blocks until the UI thread has run it. On the UI thread it
        /// shows the sub label and bar, then sets the text and maximum.
        /// </summary>
        public void SetSubProgressText(string text, int maxvalue)
        {
            if (this.progressBar2.InvokeRequired)
            {
                SetSubProgressTextCallback d = new SetSubProgressTextCallback(SetSubProgressText);
                this.progressBar2.Invoke(d, new object[] { text, maxvalue });
            }
            else
            {
                if (this.lbl_SubProgress.InvokeRequired)
                {
                    SetSubProgressTextCallback d = new SetSubProgressTextCallback(SetSubProgressText);
                    this.lbl_SubProgress.Invoke(d, new object[] { text, maxvalue });
                }
                else
                {
                    lbl_SubProgress.Visible = true;
                    progressBar2.Visible = true;

                    Application.DoEvents();

                    lbl_SubProgress.Text = text;
                    // maxvalue is the total byte count from the start callback; transfer values
                    // are measured on this scale.
                    progressBar2.Maximum = maxvalue;

                    Application.DoEvents();
                }
            }
        }

        private delegate void SetSubProgressValueCallback(Int32 value);
        /// <summary>
        /// Values above the current maximum are dropped without a message; for example, with
        /// Maximum 4096 a value of 5000 is ignored. The check reads Maximum before marshalling to
        /// the UI thread.
        /// </summary>
        public void SetSubProgressValue(Int32 value)
        {
            if (value <= progressBar2.Maximum)
            {
                if (this.progressBar2.InvokeRequired)
                {
                    SetSubProgressValueCallback d = new SetSubProgressValueCallback(SetSubProgressValue);
                    this.progressBar2.Invoke(d, new object[] { value });
                }
                else
                {
                    // ProgressBar.Value throws ArgumentOutOfRangeException for a negative value,
                    // which the check above lets through.
                    progressBar2.Value = value;
                }
            }
        }

        /// <summary>
        /// Clears the sub label text and resets the bar to 0 but leaves both visible. Unlike the
        /// two setters above it has no InvokeRequired check, so it has to be called on the UI
        /// thread.
        /// </summary>
        public void HideSubProgressbar()
        {
            lbl_SubProgress.Text = "";
            progressBar2.Value = 0;

            Application.DoEvents();
        }

        /// <summary>
        /// KeyPreview is on in the designer, so this sees keys before the focused control does.
        /// Escape closes the form only when no export is running; Enter starts Export, which
        /// returns at once if one is already running.
        /// </summary>
        private void frmExport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape && !m_exporting)
                {
                    Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    Export();
                }
            }
            catch (Exception ex)
            {
                // Any exception is rethrown as GARRALIAException carrying the form and method names.
                throw new GARRALIAException(ex.Message, "frmExport", "frmExport_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Only Custom has a handler; it fires on both check and uncheck, so choosing USB also
        /// disables the address box.
        /// </summary>
        private void btn_Custom_CheckedChanged(object sender, EventArgs e)
        {
            if (btn_Custom.Checked)
            {
                txt_ImportIP.Enabled = true;
            }
            else
            {
                txt_ImportIP.Enabled = false;
            }
        }

        /// <summary>
        /// Drives the forced update through one TransferForm: queue one task, show the dialog, then
        /// clear the queue before the next task. The order is archives, libraries, programs and
        /// kernel (all only when a kernel path is given), then FPGA bitstream, boot loader and
        /// firmware, each skipped when its path is null. A failed step shows its own message box
        /// and returns normally; nothing is thrown to the caller, and m_forceUpdateOk is set only
        /// when every step succeeded.
        /// </summary>
        private void ForceDeviceUpdate_New(string firmwareFileName, string fpgaFileName, string kernelFileName, string ubootFileName, List<Base_Classes.FTPFile> progList, List<Base_Classes.FTPFile> libList, List<Base_Classes.FTPFile> tarImagesList)
        {
            // Reset first, so any early return below leaves the result false.
            m_forceUpdateOk = false;
            TransferForm transferForm = null;
            try
            {
                string imagesFileName = firmwareFileName;
                string bitstreamFileName = fpgaFileName;
                string kernelImageFileName = kernelFileName;
                string uBootFileName = ubootFileName;

                // One TransferForm serves every step. Each step queues one task, shows the dialog,
                // checks p_result and calls ClearFiles, so the next ShowDialog runs only the new
                // task.
                transferForm = new TransferForm(txt_ImportIP.Text, false, new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferStart), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferProgress), new FSM.DotNetSSH.FileTransferEvent(sshCp_OnTransferEnd));

                if (kernelImageFileName != null)
                {
                    //Update tar images
                    if (tarImagesList.Count > 0)
                    {
                        // Each archive is uploaded to /home and then run on the device, 10
                        // progress points each, 20 per archive.
                        for (int tarIndex = 0; tarIndex < tarImagesList.Count; tarIndex++)
                        {
                            string tarName = tarImagesList[tarIndex].p_fileName;
                            string tarFileName = tarImagesList[tarIndex].p_filePath;

                            Log.Instance.LogMsg(string.Format("Updating archive {0}", tarName), Log.Level.Verbose);

                            p_subProgress_text = string.Format("Uploading archive {0}", tarName);

                            // Local file is p_filePath + p_fileName; for example "...\firmware\" +
                            // "startupmod.r100" goes to "/home/startupmod.r100".
                            transferForm.AddUploadScpFile(tarFileName + tarName, "/home/" + tarName);
                            transferForm.ShowDialog();
                            if (!transferForm.p_result)
                            {
                                Log.Instance.LogMsg(string.Format("Error uploading archive {0}", tarName), Log.Level.Error);
                                transferForm.ClearFiles();

                                string errorMsg = _ResManager.GetString("String66", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                string errorTitle = _ResManager.GetString("z_capUPProgramError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            Log.Instance.LogMsg(string.Format("Uploaded archive {0}.", tarName), Log.Level.Verbose);
                            transferForm.ClearFiles();

                            p_progress_value += 10;

                            Log.Instance.LogMsg(string.Format("Installing archive {0}", tarName), Log.Level.Verbose);

                            p_subProgress_text = string.Format("Installing archive {0}", tarName);

                            // Runs the uploaded file by its path on the device; the false flag is
                            // passed as the other system commands in this form pass it.
                            transferForm.AddSystemCommandScp("/home/" + tarName, false);
                            transferForm.ShowDialog();
                            if (!transferForm.p_result)
                            {
                                Log.Instance.LogMsg(string.Format("Error installing archive {0}", tarName), Log.Level.Error);
                                transferForm.ClearFiles();

                                string errorMsg = _ResManager.GetString("String67", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                string errorTitle = _ResManager.GetString("z_capUPProgramError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            Log.Instance.LogMsg(tarName + " installed.", Log.Level.Verbose);
                            transferForm.ClearFiles();

                            p_progress_value += 10;
                        }
                    }

                    //Update lib
                    if (libList.Count > 0)
                    {
                        for (int libIndex = 0; libIndex < libList.Count; libIndex++)
                        {
                            string libName = libList[libIndex].p_fileName;
                            string libFileName = libList[libIndex].p_filePath;

                            Log.Instance.LogMsg(string.Format("Updating lib {0}", libName), Log.Level.Verbose);

                            p_subProgress_text = string.Format("Uploading lib {0}", libName);

                            // Libraries go straight to /lib under their own name, with no process
                            // stop and 10 progress points each.
                            transferForm.AddUploadScpFile(libFileName + libName, "/lib/" + libName);
                            transferForm.ShowDialog();
                            if (!transferForm.p_result)
                            {
                                Log.Instance.LogMsg(string.Format("Error uploading lib {0}", libName), Log.Level.Error);
                                transferForm.ClearFiles();

                                string errorMsg = _ResManager.GetString("z_msgUPLibError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                string errorTitle = _ResManager.GetString("z_capUPLibError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            Log.Instance.LogMsg(string.Format("Uploaded lib {0}.", libName), Log.Level.Verbose);
                            transferForm.ClearFiles();

                            p_progress_value += 10;
                        }
                    }
                

                    //Update program on device
                    if (progList.Count > 0)
                    {
                        for (int progIndex = 0; progIndex < progList.Count; progIndex++)
                        {
                            string progName = progList[progIndex].p_fileName;
                            // The remote program name drops the last dot and what follows:
                            // "calibserver.r959" has its dot at index 11 and becomes
                            // "calibserver". A name without a dot is used as is.
                            int fileNameEndsWithExtension = progName.LastIndexOf('.');
                            string progExeName;

                            if (fileNameEndsWithExtension >= 0)
                            {
                                progExeName = progName.Remove(fileNameEndsWithExtension);
                            }
                            else
                            {
                                progExeName = progName;
                            }

                            string progFileName = progList[progIndex].p_filePath;

                            Log.Instance.LogMsg(string.Format("Updating program {0}", progExeName), Log.Level.Verbose);

                            p_subProgress_text = string.Format("Stopping process {0}", progExeName);

                            // The running program is stopped before its /sbin file is overwritten.
                            // Nothing in this method starts it again; in Export a forced update is
                            // always followed by a reboot or power-off.
                            transferForm.AddProcessScp(progExeName);
                            transferForm.ShowDialog();
                            if (transferForm.p_result == false)
                            {
                                Log.Instance.LogMsg("Error closing process, aborting update process.", Log.Level.Error);
                                // Process could not be closed?  Abort update process.
                                transferForm.ClearFiles();

                                string errorMsg = _ResManager.GetString("z_msgCloseProcessError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                string errorTitle = _ResManager.GetString("z_capCloseProcessError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            Log.Instance.LogMsg("Stopped process.", Log.Level.Verbose);
                            transferForm.ClearFiles();

                            p_progress_value += 10;

                            p_subProgress_text = string.Format("Uploading program {0}", progExeName);

                            // Programs are uploaded over their final path, with no .update copy
                            // step; 20 progress points per program, stop included.
                            transferForm.AddUploadScpFile(progFileName + progName, "/sbin/" + progExeName);
                            transferForm.ShowDialog();
                            if (!transferForm.p_result)
                            {
                                Log.Instance.LogMsg(string.Format("Error uploading program {0}", progExeName), Log.Level.Error);
                                transferForm.ClearFiles();

                                string errorMsg = _ResManager.GetString("z_msgUPProgramError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                string errorTitle = _ResManager.GetString("z_capUPProgramError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                                MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            Log.Instance.LogMsg(string.Format("Uploaded program {0}.", progName), Log.Level.Verbose);
                            transferForm.ClearFiles();

                            p_progress_value += 10;
                        }
                    }

                    // Upload kernel image file
                
                    Log.Instance.LogMsg("Updating kernel.", Log.Level.Verbose);

                    p_subProgress_text = "Uploading kernel.";
                    // The kernel goes to a side file first and is copied over uImage only after
                    // the upload succeeded, so a failed upload leaves the current kernel
                    // untouched.
                    transferForm.AddUploadScpFile(kernelImageFileName, "/uboot/uImage.update");
                    transferForm.ShowDialog();
                    if (transferForm.p_result == false)
                    {
                        Log.Instance.LogMsg("Error uploading kernel, aborting update process.", Log.Level.Error);
                        // Kernel image could not be uploaded?  Abort update process.
                        transferForm.ClearFiles();

                        string errorMsg = _ResManager.GetString("z_msgUPKernelError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string errorTitle = _ResManager.GetString("z_capUPKernelError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Log.Instance.LogMsg("Copying kernel.", Log.Level.Verbose);
                    transferForm.ClearFiles();

                    p_progress_value += 10;

                    p_subProgress_text = "Copying kernel.";
                    // The copy runs on the device.
                    transferForm.AddCopyScpTask("/uboot/uImage.update", "/uboot/uImage");
                    transferForm.ShowDialog();
                    if (transferForm.p_result == false)
                    {
                        Log.Instance.LogMsg("Error copying kernel, aborting update process.", Log.Level.Error);
                        // Kernel image could not be copied?  Abort update process.
                        transferForm.ClearFiles();

                        string errorMsg = _ResManager.GetString("z_msgCPKernelError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string errorTitle = _ResManager.GetString("z_capCPKernelError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    transferForm.ClearFiles();
                    Log.Instance.LogMsg("Copied kernel.", Log.Level.Verbose);

                    p_progress_value += 10;
                }

                // Upload FPGA bitstream
                if (bitstreamFileName != null)
                {
                    Log.Instance.LogMsg("Updating bitstream.", Log.Level.Verbose);

                    p_subProgress_text = "Uploading FPGA bitstream.";

                    // Bitstream file names differ by model: mk1 replaces garralia270.bit, mk2
                    // writes garralia270mk2.bit.new.
                    if (Base_Classes.BLShared.DeviceTypeConnected == Base_Classes.BLShared.DeviceType.GARRALIA270_mk1)
                    {
                        transferForm.AddUploadScpFile(bitstreamFileName, "/uboot/garralia270.bit.update");
                    }
                    else if (Base_Classes.BLShared.DeviceTypeConnected == Base_Classes.BLShared.DeviceType.GARRALIA270_mk2)
                    {
                        transferForm.AddUploadScpFile(bitstreamFileName, "/uboot/garralia270mk2.bit.new.update");
                    }

                    transferForm.ShowDialog();
                    if (transferForm.p_result == false)
                    {
                        Log.Instance.LogMsg("Error uploading bitstream, aborting update process.", Log.Level.Error);
                        // Bitsream could not be uploaded?  Abort update process.
                        transferForm.ClearFiles();

                        string errorMsg = _ResManager.GetString("z_msgUPBitstreamError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string errorTitle = _ResManager.GetString("z_capUPBitstreamError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Log.Instance.LogMsg("Uploaded FPGA bitstream.", Log.Level.Verbose);
                    transferForm.ClearFiles();

                    p_progress_value += 10;

                    p_subProgress_text = "Copying bitstream.";
                    if (Base_Classes.BLShared.DeviceTypeConnected == Base_Classes.BLShared.DeviceType.GARRALIA270_mk1)
                    {
                        // Same pattern as the kernel: the side file is copied to its target only
                        // after the upload succeeded.
                        transferForm.AddCopyScpTask("/uboot/garralia270.bit.update", "/uboot/garralia270.bit");
                    }
                    else if (Base_Classes.BLShared.DeviceTypeConnected == Base_Classes.BLShared.DeviceType.GARRALIA270_mk2)
                    {
                        transferForm.AddCopyScpTask("/uboot/garralia270mk2.bit.new.update", "/uboot/garralia270mk2.bit.new");
                    }
                    transferForm.ShowDialog();
                    if (transferForm.p_result == false)
                    {
                        Log.Instance.LogMsg("Error copying bitstream, aborting update process.", Log.Level.Error);
                        // Bitstream could not be copied?  Abort update process.
                        transferForm.ClearFiles();

                        string errorMsg = _ResManager.GetString("z_msgCPBitstreamError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string errorTitle = _ResManager.GetString("z_capCPBitstreamError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Log.Instance.LogMsg("Copied bitstream.", Log.Level.Verbose);
                    transferForm.ClearFiles();

                    p_progress_value += 10;
                }

                // Upload bootloader image file
                if (uBootFileName != null)
                {
                    Log.Instance.LogMsg("Updating boot loader.", Log.Level.Verbose);

                    p_subProgress_text = "Uploading boot loader.";
                    // Boot loader staged as u-boot.bin.new.update and copied to u-boot.bin.new;
                    // the existing u-boot.bin path is not written by this method.
                    transferForm.AddUploadScpFile(uBootFileName, "/uboot/u-boot.bin.new.update");
                    transferForm.ShowDialog();
                    if (transferForm.p_result == false)
                    {
                        Log.Instance.LogMsg("Error uploading uboot, aborting update process.", Log.Level.Error);
                        // uBoot Image could not be uploaded?  Abort update process.
                        transferForm.ClearFiles();

                        string errorMsg = _ResManager.GetString("z_msgUPUbootError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string errorTitle = _ResManager.GetString("z_capUPUbootError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Log.Instance.LogMsg("Copying uboot.", Log.Level.Verbose);
                    transferForm.ClearFiles();

                    p_progress_value += 10;

                    p_subProgress_text = "Copying boot loader.";
                    transferForm.AddCopyScpTask("/uboot/u-boot.bin.new.update", "/uboot/u-boot.bin.new");
                    transferForm.ShowDialog();
                    if (transferForm.p_result == false)
                    {
                        Log.Instance.LogMsg("Error copying boot loader, aborting update process.", Log.Level.Error);
                        // uBoot Image could not be copied?  Abort update process.
                        transferForm.ClearFiles();

                        string errorMsg = _ResManager.GetString("z_msgCPUbootError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string errorTitle = _ResManager.GetString("z_capCPUbootError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Log.Instance.LogMsg("Copied uboot.", Log.Level.Verbose);
                    transferForm.ClearFiles();

                    p_progress_value += 10;
                }

                // Upload firmware image file
                if (imagesFileName != null)
                {
                    Log.Instance.LogMsg("Updating firmware.", Log.Level.Verbose);

                    p_subProgress_text = "Uploading firmware.";
                    // The firmware goes to a side file while the old application is still running.
                    transferForm.AddUploadScpFile(imagesFileName, "/sbin/garralia270app.update");
                    transferForm.ShowDialog();
                    if (transferForm.p_result == false)
                    {
                        Log.Instance.LogMsg("Error uploading firmware, aborting update process.", Log.Level.Error);
                        // Firmware Image could not be uploaded?  Abort update process.
                        transferForm.ClearFiles();

                        string errorMsg = _ResManager.GetString("z_msgUPFirmwareError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string errorTitle = _ResManager.GetString("z_capUPFirmwareError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Log.Instance.LogMsg("Uploaded firmware.", Log.Level.Verbose);
                    transferForm.ClearFiles();

                    p_progress_value += 10;

                    // garralia270app is stopped only after the new image is on the device, and the copy
                    // over the running binary comes after the stop.
                    p_subProgress_text = "Stopping process.";
                    transferForm.AddProcessScp("garralia270app");
                    transferForm.ShowDialog();
                    if (transferForm.p_result == false)
                    {
                        Log.Instance.LogMsg("Error closing process, aborting update process.", Log.Level.Error);
                        // Process could not be closed?  Abort update process.
                        transferForm.ClearFiles();

                        string errorMsg = _ResManager.GetString("z_msgCloseProcessError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string errorTitle = _ResManager.GetString("z_capCloseProcessError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Log.Instance.LogMsg("Stopped process.", Log.Level.Verbose);
                    transferForm.ClearFiles();

                    p_progress_value += 10;

                    p_subProgress_text = "Copying firmware.";
                    // Copy over /sbin/garralia270app runs only after the stop above succeeded.
                    transferForm.AddCopyScpTask("/sbin/garralia270app.update", "/sbin/garralia270app");
                    transferForm.ShowDialog();
                    if (transferForm.p_result == false)
                    {
                        Log.Instance.LogMsg("Error copying firmware, aborting update process.", Log.Level.Error);
                        // Firmware Image could not be copied?  Abort update process.
                        transferForm.ClearFiles();

                        string errorMsg = _ResManager.GetString("z_msgCPFirmwareError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string errorTitle = _ResManager.GetString("z_capCPFirmwareError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Log.Instance.LogMsg("Copied firmware.", Log.Level.Verbose);
                    transferForm.ClearFiles();

                    p_progress_value += 10;

                    // The application is started again only when firmware was the sole item
                    // updated; after a kernel, bitstream or boot loader update, the caller reboots
                    // or powers off the device.
                    if (kernelImageFileName == null && bitstreamFileName == null && uBootFileName == null)
                    {
                        p_subProgress_text = "Starting process.";
                        transferForm.AddCommandScp("garralia270app", true);
                        transferForm.ShowDialog();
                        if (transferForm.p_result == false)
                        {
                            Log.Instance.LogMsg("Error starting process, aborting update process.", Log.Level.Error);
                            // Process could not be started?  Abort update process.
                            transferForm.ClearFiles();

                            string errorMsg = _ResManager.GetString("z_msgStartProcessError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string errorTitle = _ResManager.GetString("z_capStartProcessError", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                            MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        Log.Instance.LogMsg("Started process.", Log.Level.Verbose);
                        transferForm.ClearFiles();

                        p_progress_value += 10;
                    }
                }

                // Reached only when every step whose path was given has succeeded.
                p_subProgress_text = "Update completed.";
                m_forceUpdateOk = true;

                Log.Instance.LogMsg("Update completed.", Log.Level.Verbose);
            }
            catch (Exception ex)
            {
                p_subProgress_text = "Error during the update process.";

                Log.Instance.LogMsg("Error during the update process: " + ex.Message, Log.Level.Verbose);

                if (transferForm != null)
                {
                    // Clears any task left queued by the step that threw.
                    transferForm.ClearFiles();
                }

                MessageBox.Show(ex.Message);
            }
        }
    }
}
