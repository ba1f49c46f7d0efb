#region Class Description

/*
 * FILE		   :frmGARRALIA170Upload
 * Project	   :IXVILIO
 *
 * Description	Class used to manage GARRALIA IXVILIO upload from XML file to IXVILIO
 *
 */

#endregion

#region Using Directives

using System;

// Infragistic controls

using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.Misc;

// Windows controls

using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Resources;
using Infragistics.Win.UltraWinTree;
using RentaZo.SurveyList;

#endregion

namespace RentaZo.IXVILIO
{
    public partial class frmGARRALIA170Upload : Form
    {
        #region Data Members

        /// <summary>
        /// Loads localized text from the named resource set in this assembly; every message box
        /// below takes its text and caption from it by key, using the current UI culture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.IXVILIO.GARRALIA170Strings", System.Reflection.Assembly.GetExecutingAssembly());    
        /// <summary>
        /// Created in LoadSurveys during form Load, and used again by cmdUpload_Click, so an upload
        /// relies on Load having run first.
        /// </summary>
        private SurveyListBusinessLogic _SurveyManager;

        /// <summary>
        /// Starts as None, becomes ModifyInProgress whenever survey nodes are moved between the
        /// trees, and Completted only after a successful upload has been logged.
        /// </summary>
        private Base_Classes.BLShared.UIStatus _CurrentStatus;
        
        /// <summary>
        /// Created once in the constructor; it supplies the serial port names, carries the whole
        /// upload exchange, and its port is closed when the form closes.
        /// </summary>
        private GARRALIA170Communication m_ixvilio;                          // Use to manage message exchange with the IXVILIO
        /// <summary>
        /// Reset to InProgress at the start of each upload attempt; the wait for completion polls
        /// the communication object's own p_TransferState.
        /// </summary>
        private frmGARRALIA170Upload.TransferState m_TransferState;              // Use to monitor the state of the data transfer process
        /// <summary>
        /// Cleared to null at the start of each upload; success is judged from the communication
        /// object's p_TransferMsg.
        /// </summary>
        private string m_TransferMsg;                                       // Message returned by IXVILIO at the end of data transfer
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run before the port list is filled, because it creates
        /// combo_SerialPorts.
        /// </summary>
        public frmGARRALIA170Upload()
        {
            _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.None;
           
            InitializeComponent();
            m_ixvilio = new GARRALIA170Communication();

            // Refresh serial port list

            System.Collections.Specialized.StringCollection sp = m_ixvilio.AvailableSystemPorts;

            // Ports are added in the order AvailableSystemPorts returns them; an empty collection
            // leaves the combo empty.
            foreach ( string port in sp )
            {
                combo_SerialPorts.Items.Add( port );
            }

            // Read IXVILIO COM Port from registry and set value in combo_SerialPorts

            RentaZo.SystemConfig.SysConfigBusinessLogic _SysConfigManager = new RentaZo.SystemConfig.SysConfigBusinessLogic();
            // Reads the saved default COM port so the user does not have to pick it again each
            // time.
            string regKeyValue = _SysConfigManager.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.GARRALIA170COMPort);
            // FindString returns the index of the first item whose text starts with the saved
            // value, ignoring case, or -1 when none does; setting SelectedIndex to -1 leaves the
            // combo with no selection.
            int findIndex = combo_SerialPorts.FindString(regKeyValue );
            combo_SerialPorts.SelectedIndex = findIndex;                                // Keep IXVILIO Port value in settings
           
        }
        #endregion

        #region Public method

        /// <summary>
        /// Read-only view of the form's status, so it can be checked after the user has moved
        /// surveys or completed an upload.
        /// </summary>
        public RentaZo.Base_Classes.BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Rebuilds the available tree from every IXVILIO survey list; each node shows the list
        /// name and keeps the list ID as a string in Tag, which cmdUpload_Click later reads back.
        /// </summary>
        private void LoadSurveys()
        {
            try
            {
                _SurveyManager =
                   new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);

                List<SurveyList.SurveyList> surveyLists = _SurveyManager.RetriveEntireSurveyList();

                // Clearing first means a repeated load replaces the nodes instead of adding
                // duplicates.
                utAvailable.Nodes.Clear();

                for (int i = 0; i < surveyLists.Count; i++)
                {
                    UltraTreeNode node = new UltraTreeNode();
                    node.Text = surveyLists[i].SurverListName;
                    node.Tag = surveyLists[i].SurverListID.ToString() ;
                    utAvailable.Nodes.Add(node);
                }

                // Guard needed because indexing Nodes[0] on an empty tree would throw.
                if (utAvailable.Nodes.Count > 0)
                {
                    this.utAvailable.Nodes[0].Selected = true;
                }
                // Gives the available tree focus so the preselected first node can be acted on
                // straight away.
                this.utAvailable.Select();

            }
            catch (Exception excp)
            {
                // Any failure is rethrown as a GARRALIAException carrying only the original
                // message plus the form and method names.
                throw new RentaZo.GARRALIAException(excp.Message, "frmGARRALIA170Upload", "LoadSurveys()");
            }
        }

        #endregion

        #region Event Method
        /// <summary>
        /// Exceptions from LoadSurveys are not caught here and leave the Load handler.
        /// </summary>
        private void frmGARRALIA170Upload_Load(object sender, EventArgs e)
        {
            LoadSurveys();
        }

        /// <summary>
        /// The active node is cloned into the selected tree and the original removed, so each
        /// survey sits in only one of the two trees at a time; nothing happens and the status is
        /// unchanged if no node is active.
        /// </summary>
        private void cmdAddOne_Click(object sender, EventArgs e)
        {
            if (utAvailable.ActiveNode != null)
            {
                this.utSelected.Nodes.Add(this.utAvailable.ActiveNode.Clone());
                this.utAvailable.ActiveNode.Remove();

                _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.ModifyInProgress;
            }

            // Reselects the first remaining node after a move so repeated clicks keep moving
            // items; skipped when the tree is empty.
            if (utAvailable.Nodes.Count > 0)
            {
                this.utAvailable.Nodes[0].Selected = true;
            }
            this.utAvailable.Select();
        }

        /// <summary>
        /// Copies clones of every node first and clears the source in one step afterwards, which
        /// keeps the loop indices valid; the status is set even if the tree was already empty.
        /// </summary>
        private void cmdAddAll_Click(object sender, EventArgs e)
        {
            for (int count = 0; count < utAvailable.Nodes.Count; count++)
            {
                this.utSelected.Nodes.Add(this.utAvailable.Nodes[count].Clone());
            }
            this.utAvailable.Nodes.Clear();

            _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Mirror of cmdAddOne_Click in the other direction: the active selected node moves back to
        /// the available tree.
        /// </summary>
        private void cmdRemoveOne_Click(object sender, EventArgs e)
        {
            if (utSelected.ActiveNode != null)
            {
                this.utAvailable.Nodes.Add(this.utSelected.ActiveNode.Clone());
                utSelected.ActiveNode.Remove();

                _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.ModifyInProgress;
            }

            if (utSelected.Nodes.Count > 0)
            {
                this.utSelected.Nodes[0].Selected = true;
            }
            this.utSelected.Select();
        }

        /// <summary>
        /// Mirror of cmdAddAll_Click: clones every selected node back, then empties the selected
        /// tree.
        /// </summary>
        private void cmdRemoveAll_Click(object sender, EventArgs e)
        {
            for (int count = 0; count < utSelected.Nodes.Count; count++)
            {
                this.utAvailable.Nodes.Add(this.utSelected.Nodes[count].Clone());
            }
            this.utSelected.Nodes.Clear();

            _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form receives Escape before the focused control
        /// does and closes.
        /// </summary>
        private void frmGARRALIA170Upload_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception excp)
            {
                throw new GARRALIAException(excp.Message, "frmGARRALIA170Upload", "frmGARRALIA170Upload_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Upload flow in order: check the selection, collect IDs, load the lists and their items,
        /// normalize names, reject duplicate item names, prepare the file, open the port, wire up
        /// the progress dialog, set the device clock, read its serial number, upload, wait for
        /// completion, then report and log.
        /// </summary>
        private void cmdUpload_Click(object sender, EventArgs e)
        {
            ProgressDialog progessDialog = null;   // Dialog box with progress bar

            // With nothing selected, a resource message is shown and the method returns before the
            // survey manager or the port is touched.
            if (utSelected.Nodes.Count == 0)
            {
                MessageBox.Show(_ResManager.GetString("String18", Base_Classes.BLShared.CurrentUICulture), 
                    _ResManager.GetString("String19", Base_Classes.BLShared.CurrentUICulture), 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            List<string> surveyListIDs = new List<string>();                            // List of survey IDs have being selected

            // A list of survey IDs have been selected by user

            for (int i = 0; i < utSelected.Nodes.Count; i++)
            {
                // Tag values are the ID strings stored by LoadSurveys.
                surveyListIDs.Add(utSelected.Nodes[i].Tag.ToString());
            }

            // Retrieve selected survey lists

            List<RentaZo.SurveyList.SurveyList> list = _SurveyManager.RetrieveSurveyLists(surveyListIDs.ToArray());

            // Retrieve list item for corresponding survey list

            for (int i = 0; i < list.Count; i++)
            {
                // Items are fetched per list by converting its ID to an integer, so each list
                // carries its items into PrepareFile.
                list[i].SurveyListItems = _SurveyManager.RetrieveSurveyListItems(Convert.ToInt32(list[i].SurverListID)) ;
            }

            // Remove whitespace for survey name

            _SurveyManager.ValidateSurveyName( list);

            // Check dupplicate name of List Items in the selected list

            List<string> dupItems = _SurveyManager.CheckDupplicateItems(list);

            // Any duplicate item name stops the upload before the file is prepared or the port
            // opened; literal backslash-n sequences in the resource text are turned into real line
            // breaks.
            if (dupItems.Count > 0)
            {
                MessageBox.Show(_ResManager.GetString("String20", Base_Classes.BLShared.CurrentUICulture).Replace("\\n","\n"), 
                    _ResManager.GetString("String21", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

             // Everything from file preparation to completion sits in this try, so any exception
             // is reported in a message box and the progress dialog is closed.
             try
             {
                 m_TransferState = TransferState.InProgress;                             // Setting for transfer process
                 m_TransferMsg = null;

                 // Prepare data file

                 GARRALIA170Sync _garralia170SyncManager = new GARRALIA170Sync(GARRALIA170Sync.TransferDirection.Upload);
                 // A false result from PrepareFile is turned into an exception and ends up in the
                 // catch below.
                 if (!_garralia170SyncManager.PrepareFile(list))
                 {
                     throw new GARRALIAException(_ResManager.GetString("String22", Base_Classes.BLShared.CurrentUICulture), "frmGARRALIA170Upload", "cmdUpload_Click(object sender, EventArgs e)");
                 } 

                 // Opens the port named by the selected combo item; the code then checks the port
                 // state rather than relying on an exception.
                 m_ixvilio.OpenPort((string)combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex] );
             
                 // The transfer runs only when the port reports Opened; otherwise an error message
                 // naming the selected port is shown.
                 if (m_ixvilio.p_PortState == GARRALIA170Communication.PortState.Opened)
                 {
                     // The communication object's progress callbacks go to the dialog, and the
                     // dialog's cancel callback goes to CancelTransfer; all are assigned before
                     // Upload so the first progress update reaches the dialog.
                     progessDialog = new ProgressDialog();
                     m_ixvilio.m_DelegateUpdateProgressBar = new
                             DelegateUpdateProgressBar(progessDialog.UpdateProgressBar);
                     m_ixvilio.m_DelegateTransferCompleted = new
                             DelegateTransferCompleted(progessDialog.TransferCompleted);
                     m_ixvilio.m_DelegateSetupProgressBar = new
                             DelegateSetupProgressBarSync170(progessDialog.SetupProgressBar);
                     progessDialog.m_DelegateCancelTransfer = new
                             DelegateCancelTransfer(m_ixvilio.CancelTransfer);

                     // The cancel button is hidden, so the user cannot stop this transfer from the
                     // dialog.
                     progessDialog.HideCancelBtn();
                     progessDialog.Show();

                     // Invalidate and DoEvents let the form and the new dialog paint before the
                     // blocking serial calls begin.
                     Invalidate();
                     Application.DoEvents();

                     // Upload file to IXVILIO

                     m_ixvilio.SetClockReg(DateTime.Now);                     // Set IXVILIO clock

                     // The serial number is read before the upload because both the log records
                     // and the report are keyed by it.
                     int serNum = m_ixvilio.ReadSernum();

                     string uploadFile = Base_Classes.BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UAS\\" + "~IXVILIO.bin";
                     // The whole file is read into memory and passed along with its path.
                     m_ixvilio.Upload(System.IO.File.ReadAllBytes(uploadFile), uploadFile);



                     // Pumps the message queue until the communication object reports Completed,
                     // so the UI stays responsive and the progress callbacks can update the
                     // dialog; the method does not continue until then.
                     while( m_ixvilio.p_TransferState != GARRALIA170Communication.TransferState.Completed  )
                     {
                         Application.DoEvents();
                     }

                     // A null transfer message means success; any text there means the device
                     // reported a failure.
                     if (m_ixvilio.p_TransferMsg == null)
                     {
                         MessageBox.Show(_ResManager.GetString("String23", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String13", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                         
                         // Log sucessful surveys

                         RentaZo.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic _LogManager = new RentaZo.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic();
                         // Surveys are logged against the device serial number only after a
                         // successful transfer.
                         _LogManager.SaveLogRecords(list, serNum);
               
                         _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.Completted;

                         // Prompt whether user views the uploaded survey

                         if (MessageBox.Show(_ResManager.GetString("String24", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String25", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                         {
                             // Shows the logged surveys for this device only if the user answers
                             // Yes.
                             ShowReport(serNum);
                         }
                     }
                     else
                     {
                         // On failure only a resource message is shown; the transfer message text
                         // itself is not displayed.
                         MessageBox.Show(_ResManager.GetString("String26", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String15", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                     }

                     // The dialog is closed on both the success and failure paths once the port
                     // had opened.
                     progessDialog.Close();
                 }
                 else
                 {
                     MessageBox.Show(_ResManager.GetString("String16", Base_Classes.BLShared.CurrentUICulture) + combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex], _ResManager.GetString("String17", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                 }
             }
             catch (Exception excp)
             {
                 // Shows a resource prefix followed by the exception message, with no caption.
                 MessageBox.Show(_ResManager.GetString("String27", Base_Classes.BLShared.CurrentUICulture)+ excp.Message);

                 // Close progress dialog if open
                 if (progessDialog != null)
                     progessDialog.Close();
             }
        }

        private void frmGARRALIA170Upload_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the port whenever the form closes, whether or not an upload was attempted.
            m_ixvilio.ClosePort();
        }

        /// <summary>
        /// Fetches the surveys logged for the given device serial number and shows them through
        /// frmSurveys as a formatted report.
        /// </summary>
        public void ShowReport(Int32 SerialNumber)
        {
            try
            {
                // Get list of surveys which were uploaded to IXVILIO

                RentaZo.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic _LogManager = new RentaZo.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic();
                List<SurveyList.SurveyList> surveyList = _LogManager.RetrieveUploadedSurveys(SerialNumber);

                // Display formatted report

                Listings.frmSurveys _frmSurveys = new Listings.frmSurveys(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                _frmSurveys.ShowReport(surveyList, Listings.frmSurveys.ReportMode.FormattedReport, SerialNumber);
            }
            catch (Exception excp)
            {
                // Wraps any failure in a GARRALIAException tagged with this form and method.
                throw new GARRALIAException(excp.Message, "frmGARRALIA170Upload", "ShowReport(List<string> SurveyIDs)");
            }
        }
        #endregion

        #region Emumerator

        /// <summary>
        /// State of transfer process
        /// </summary>

        public enum TransferState
        {
            /// <summary>
            /// Set when an upload attempt starts.
            /// </summary>
            InProgress,
            /// <summary>
            /// Marks a finished transfer.
            /// </summary>
            Completed
        }

        #endregion
    }
}
