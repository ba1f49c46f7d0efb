/*
 * Builds the main window and runs application start-up: the constructor wires controls, grid key
 * mappings, navigator events and thread-signal events, and MainForm_Load then applies version
 * updates and trial-mode checks, loads the default database, user, status bar, layout and tree in
 * a fixed order before starting a background update-check thread. ArrangeMenus and
 * AddUILanguageMenu shape the menus from licence flags and the current UI culture, and
 * UILanguage_Click stores a new culture and exits. Errors in these steps are routed through
 * DisplayException, which writes to the shared Log and shows a message box. ProcessDialogKey adds
 * Ctrl+L for the log and F12 for restoring demo data.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Linq;
using System.Diagnostics;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolTip;

using ZedGraph;
using CrystalDecisions.CrystalReports.Engine;

using RentaZo.Base_Classes;
using RentaZo.SystemConfig;
using RentaZo.Reports;
using RentaZo.Node;
using RentaZo.Database;

using RentaZo.Login;
using RentaZo.DatabaseSetup;
using RentaZo.Base_Classes.License;
using RentaZo.Navigation;
using RentaZo.BackupRestore;
using RentaZo.Properties;


namespace RentaZo
{
    public partial class MainForm : Form
    {
        #region INTERNAL VARIABLES
        /// <summary>
        /// Resource set named after the form; the methods below read every user-facing string from
        /// _ResManager instead, always passing BLShared.CurrentUICulture so lookups follow the
        /// chosen UI language.
        /// </summary>
        private ResourceManager _ResForm = new ResourceManager("RentaZo.MainForm", Assembly.GetExecutingAssembly());
        private ResourceManager _ResManager = new ResourceManager("RentaZo.MainStrings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Identifiers of the items taken as the source of a list operation, kept on the form so
        /// they survive between menu actions.
        /// </summary>
        private List<int> _SourceListItemIDs = new List<int>(); // Source Items ID

        // Tree edit-menus Variables
        private int? _ActiveNodeKey = null;//active node key to be used for cut copy paste
        private NodeBusinessLogic.CopyTypes _CopyType = NodeBusinessLogic.CopyTypes.None;
        private NodeBusinessLogic.PasteTypes _PasteType = NodeBusinessLogic.PasteTypes.Default;
        /// <summary>
        /// Both are nullable so that "no pending source" is a distinct state from any real node or
        /// parent id.
        /// </summary>
        private int? _SourceNodeID = null; // Source Node ID, used for DO/FRF checking. 
        private int? _SourceOldNodeParentID = null;  // Source Parent ID, used for DO/FRF checking. 

        //Measure notification context menu
        private int lastAlertSelected = -1;
        private int lastWarningSelected = -1;
        private int lastDangerSelected = -1;

        private bool treeKeyDown = true;

        // IXVILIO/230 Drag'n'Drop
        private int? _DragCategoryID = null;
        private int? _DragNodeID = null;

        // Tree expansion 
        private List<string> _ExpandedList = new List<string>();
        private List<string> _170ExpandedList = new List<string>();
        private List<string> _270ExpandedList = new List<string>();
        private List<string> _MeasureExpandedList = new List<string>();
        private string _ActiveMeasure = string.Empty;

        private int _LastTreeNodeLevel = 6;
        private int _LastMeasureNodeLevel = 7;
        UltraToolTipInfo info = new UltraToolTipInfo();
        #endregion

        public MainForm()
        {
            // Designer controls must exist before anything below touches the icon, the tree, the
            // grid or the navigator panels.
            InitializeComponent();

            this.Icon=Properties.Resources.GARRALIAIcon;
            // Hands the main tree control to BLShared by reference so shared business code can
            // reach the same control instance.
            BLShared.SetRefutMainTree(ref utMainTree);

            #region Grid key mapping

            // Remove the key mapping to prevent the grid from allowing a user from making any unintended modification
            // when they hit F2 or when they hit BACKSPACE ... but leave the mappings for others like ENTER
            for (int i=0; i< ugMeasurementList.KeyActionMappings.Count;)
            {
                GridKeyActionMapping kam = ugMeasurementList.KeyActionMappings[i];
                if (kam.ActionCode == UltraGridAction.EnterEditMode)
                {
                    ugMeasurementList.KeyActionMappings.Remove(kam);
                }
                else
                {
                    // Enter-state mappings are kept but blocked while Alt is held, so Alt
                    // combinations do not trigger them.
                    if (kam.ActionCode == UltraGridAction.EnterState)
                        kam.SpecialKeysDisallowed = SpecialKeys.Alt;

                    i++;
                }
            }
            #endregion

            // The navigator draws into the picture box and panels passed here; its events feed
            // back into the form's node highlighting and selection.
            _Navigator = new Navigator(ultraPictureBox1, pFullPath, pGotoParent, cntNavigationPanel, cntNavPoint);

            // MouseLeave and AfterAdded both end in HighlightNode, so the highlight is refreshed
            // whether the pointer leaves or a point is added.
            _Navigator.MouseLeave += new Navigator.PointHandler(HighlightNode);
            _Navigator.MouseClick += new Navigator.PointHandler(Navigator_MouseClick);
            _Navigator.AfterAdded += new Navigator.PointHandler(HighlightNode);
            _Navigator.SelectNode += new Navigator.PointHandler(SelectNode);

            // Both signals start unset; MainForm_Load resets them again just before starting the
            // update-check thread, and StopThread_StartupCheckUpdates sets the stop signal and
            // waits on the stopped one.
            stopThread_StartupCheckUpdates = new ManualResetEvent(false);
            thread_StartupCheckUpdates_Stopped = new ManualResetEvent(false);

         
           lcheck=new LicenseLogicReCheck();
          
        }

        #region FUNCTIONS
        // puts the error message on the log file
        private void DisplayException(Exception ErrorObject, string FunctionName)
        {
            // Logs the failure with the calling function's name, then shows a localized error box;
            // if that itself throws, the catch repeats both steps with the new exception and
            // reports this method as the source.
            try
            {
                string strCannotContinueNotificationText = _ResManager.GetString("z_msgmainerror",BLShared.CurrentUICulture);
                string strCannotContinueCaption = _ResManager.GetString("z_capmainerror", BLShared.CurrentUICulture);

                Log.Instance.LogMsg(ErrorObject.Message + ": Module Name - " + "Main Form" + " : FunctionName - " + FunctionName, Log.Level.Error);

                MessageBox.Show(strCannotContinueNotificationText + "\n\n" + ErrorObject.Message, strCannotContinueCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                //Catch all Unhandeled Exceptions.
                string strCannotContinueNotificationText = _ResManager.GetString("z_msgmainerror", BLShared.CurrentUICulture);
                string strCannotContinueCaption = _ResManager.GetString("z_capmainerror", BLShared.CurrentUICulture);
                Log.Instance.LogMsg(ex.Message + ": Module Name - " + "Main Form" + " : FunctionName - " + "DisplayException(Exception ErrorObject, string FunctionName)", Log.Level.Error);

                MessageBox.Show(strCannotContinueNotificationText + "\n\n" + ex.Message, strCannotContinueCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        #region EVENTS

        /// <summary>
        /// Loads the main screen and the default database i.e. Uses the last database that was worked on and shows the last selected node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                 // Menus are built before anything hides them: the language items are added here
                 // even though the language menu is hidden a few lines later.
                 SetDoubleBuffered(this);
                AddUILanguageMenu();
                ArrangeMenus();
               

                // The IXVILIO tab and survey group are hidden on every start, before any licence is
                // checked.
                toolStripMenuItem31.Visible = false;
                tsmLanguage.Visible = false;
                utabTopPane.Tabs["IXVILIO"].Visible = false;
                ueBottomPaneGroup.Groups.Remove(ueBottomPaneGroup.Groups["k170Surveys"], true);
                
                // One settings object is used for the whole trial block so the launch count and
                // init date are written through the same instance before ReloadDefaultSettings.
                SysConfigBusinessLogic ll = new SysConfigBusinessLogic();
                Log.Instance.LogMsg(_ResManager.GetString("z_msgsplashnewversion",BLShared.CurrentUICulture),Log.Level.SplashMessage);
                // Runs before any database or settings read below, so those reads see the updated
                // structure.
                DbSetupBusinessLogic.NewVersionUpdates();
                // Trial mode timestamp
                if (BLShared.IsTrialMode)
                {
                    //Check TrialMode Database still valid
                    if (!BLShared.IsTrialModeValid())
                    {
                        Log.Instance.LogMsg("Re-initializing Trial Mode Database.", Log.Level.SplashMessage);
                        BLShared.CreateTrialModeDatabase();
                        BLShared.ResetLaunchCounter();
                    }

                    // The stored setting is a string; a stored "4" becomes 5 and is written back
                    // as "5". Convert.ToInt32 turns a null string into 0, giving 1 on the first
                    // launch.
                    int launches = Convert.ToInt32(ll.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TrialLaunches)) + 1;
                    SysConfig Launches = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SysConfigBusinessLogic.DefaultSettings.TrialLaunches, launches.ToString());
                    ll.UpdateSystemSetting(Launches);

                    NodeBusinessLogic nbl = new NodeBusinessLogic();
                    // A missing demo database is created; an existing one only gets its init date
                    // filled in when that setting is still empty.
                    DatabaseNode database = nbl.RetrieveDatabase(BLShared.DemoDatabaseName);
                    if (database == null)
                    {
                        Log.Instance.LogMsg("DEMO DATA not exists for the trial version. Re-initialize DEMO DATA",Log.Level.Verbose);
                        Log.Instance.LogMsg("Initializing Trial Mode Database.", Log.Level.SplashMessage);
                        BLShared.CreateTrialModeDatabase();
                    }
                    else // handling of the scenario where the database exists, but the DemoDataInit date was not initialised when db was installed
                    {
                        string settings = ll.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DemoDataInitDate);
                        if (settings == string.Empty)
                        {
                            // Custom format of two-digit day, the culture's abbreviated month name
                            // and four-digit year, with "/" replaced by the current culture's date
                            // separator.
                            string now = DateTime.Now.ToString("dd/MMM/yyyy");//date used in DemoDataGeneration
                            SysConfig TrialDbInstallDate = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SysConfigBusinessLogic.DefaultSettings.DemoDataInitDate, now);
                            ll.UpdateSystemSetting(TrialDbInstallDate);
                        }
                        
                    }
                }

                // Reloads after the trial writes above so the cached default settings include the
                // new launch count and init date.
                ll.ReloadDefaultSettings();

                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                Log.Instance.LogMsg(_ResManager.GetString("z_msgsplashloaddefault",BLShared.CurrentUICulture),Log.Level.SplashMessage);

                // The load is timed with DateTime.Now and the elapsed seconds are written at
                // verbose level; the same pattern times DisplayDefaultDatabaseTree below.
                DateTime MainFormLoadTime = DateTime.Now;
                nodeBL.LoadDefaultDatabase(null);
                double TotalSeconds = DateTime.Now.Subtract(MainFormLoadTime).TotalSeconds;
                Log.Instance.LogMsg("Time spent to LoadDefaultDatabase(): " + TotalSeconds + " sec",Log.Level.Verbose);

                LoadUploadedSurveys();
                // If the application is used without login (login is unchecked)
                // then load a default user from the administrator
                if (BLShared.CurrentUser == null)
                {
                    BLShared.CurrentUser = LoginUserManager.RetrieveLoginUser("kmus", "kmus");
                }
                // Date and time panels format with the PC culture rather than the UI culture, so
                // dates follow the machine's regional settings.
                usStateBar.Panels["kDate"].FormatInfo = BLShared.PCCulture;
                usStateBar.Panels["kDate"].DateTimeFormat = BLShared.PCCulture.DateTimeFormat.LongDatePattern;
                usStateBar.Panels["kTime"].FormatInfo = BLShared.PCCulture;        
                usStateBar.Panels["kDBHost"].Text = _ResManager.GetString("z_txtdbserver", BLShared.CurrentUICulture) + " : " + DAShared.GetDBHostName();
                // Layout of the main form
                Log.Instance.LogMsg(_ResManager.GetString("z_msgsplashloadlayout",BLShared.CurrentUICulture),Log.Level.SplashMessage);
                // Layout settings are read only once; if something earlier already filled them,
                // they are not read again.
                if (BLShared.LayoutSettings == null)
                {
                    BLShared.ReadLayoutSettings();
                }
                SetLayoutVariables();

                Log.Instance.LogMsg(_ResManager.GetString("z_msgsplashloadinterface",BLShared.CurrentUICulture),Log.Level.SplashMessage);

                DateTime DisplayDefaultDatabaseTreeTime = DateTime.Now;               
                // The tree is drawn after SetLayoutVariables and before ApplyLayoutSettings, so
                // the layout is applied to a populated tree.
                DisplayDefaultDatabaseTree();
                double Seconds = DateTime.Now.Subtract(DisplayDefaultDatabaseTreeTime).TotalSeconds;
                Log.Instance.LogMsg("Time spent to DisplayDefaultDatabaseTree(): " + Seconds + " sec",Log.Level.Verbose);
                Log.Instance.LogMsg(_ResManager.GetString("z_msgsplashapplayout",BLShared.CurrentUICulture),Log.Level.SplashMessage);
                ApplyLayoutSettings();

                // Splash-level messages above go to the splash logger; once it is unregistered,
                // later splash messages no longer reach it.
                Log.Instance.UnregisterObserver(Log.Instance.GetSplashLogger());
               
                WindowState = FormWindowState.Maximized;

                // A thread still running from a previous load is left alone, and the early return
                // also skips setting the grid column headers.
                if (m_StartupCheckUpdatesThread != null && m_StartupCheckUpdatesThread.IsAlive)
                    return;
                m_StartupCheckUpdatesThread = new Thread(CheckUASUpdate);

                // Both signals are cleared before start so a stale stop request or stopped flag
                // cannot end the new thread or its waiter at once.
                stopThread_StartupCheckUpdates.Reset();
                thread_StartupCheckUpdates_Stopped.Reset();
                m_StartupCheckUpdatesThread.Start();
                SetMeasurementGridColumnHeaders();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "MainForm_Load(object sender, EventArgs e)");
            }
        }

        private void SetMeasurementGridColumnHeaders()
        {
            // Each header comes from a resource key made of this prefix, the band key, an
            // underscore and the column key; band "B" and column "C" give
            // "ugMeasurementList_ColHdr_B_C". ResourceManager.GetString returns null for a missing
            // key.
            String gridName = "ugMeasurementList_ColHdr_";
            foreach (UltraGridBand band in ugMeasurementList.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    column.Header.Caption = _ResManager.GetString(gridName + band.Key + "_" + column.Key, BLShared.CurrentUICulture);                                        
                }
            }


        }

        public void StopThread_StartupCheckUpdates()
        {
            // Does nothing when the thread was never created or has already ended.
            if (m_StartupCheckUpdatesThread != null)
            {
                if (m_StartupCheckUpdatesThread.IsAlive)
                {
                    // The stop signal is set before the abort so the thread can see the request
                    // either way.
                    stopThread_StartupCheckUpdates.Set();
                    m_StartupCheckUpdatesThread.Abort();// This stops the Checking for Updates if the user is in the middle of a Check
                    // Polls in 100 ms steps for the stopped signal and pumps window messages
                    // between waits so the UI keeps responding; the loop also ends once the thread
                    // is no longer alive.
                    while (m_StartupCheckUpdatesThread.IsAlive)
                    {
                        if (ManualResetEvent.WaitAll(new ManualResetEvent[] { thread_StartupCheckUpdates_Stopped }, 100, true))
                            break;

                        Application.DoEvents();
                    }
                }
            }
        }

        /// <summary>
        /// Add Trial mode menus to ToolStrip MenuStrip.
        /// </summary>
        private void ArrangeMenus()
        {
            try
            {

                bool TrialMode = BLShared.IsTrialMode;
               
                //Handle the Upload Key to a 270 Device. Upon uploading the device switches to dealer mode.
                ToolStripMenuItem GARRALIA270UploadKey = new ToolStripMenuItem();
                GARRALIA270UploadKey.Text = _ResManager.GetString("z_uploadkeytxt", BLShared.CurrentUICulture);
                GARRALIA270UploadKey.Name = "Upload key";
                GARRALIA270UploadKey.Click += new EventHandler(CreateGARRALIA270KeyUploadForm);
                toolStripMenuItemGARRALIA270.DropDownItems.Add(GARRALIA270UploadKey);
                if (!LicenseLogic.p_DealerLicence)
                {
                    GARRALIA270UploadKey.Visible = false;
                }
                
                // All GARRALIA270 items start hidden. Each of the three licence groups below turns the
                // same five items back on, so any one matching licence is enough.
                garraLia270SurveysToolStripMenuItem.Visible = false;
                toolStripMenuItemGARRALIA270.Visible = false;
                updateFirmwareToolStripMenuItem.Visible = false;
                mnuToGARRALIA270.Visible = false;
                cntAddToGARRALIA270.Visible = false;      
                          


                if (LicenseLogic.p_StaticLicence
                    || LicenseLogic.p_StaticNetworkLicence
                    || LicenseLogic.p_StaticKMUSLicence
                    || LicenseLogic.p_StaticNetworkKMUSLicence)
                {
                    garraLia270SurveysToolStripMenuItem.Visible = true;
                    toolStripMenuItemGARRALIA270.Visible = true;
                   updateFirmwareToolStripMenuItem.Visible = true;
                    mnuToGARRALIA270.Visible = true;
                    cntAddToGARRALIA270.Visible = true; 

                }

                if (LicenseLogic.p_DynamicLicence || LicenseLogic.p_DynamicNetworkLicence || LicenseLogic.p_DynamicKMUSLicence || LicenseLogic.p_DynamicNetworkKMUSLicence)
                {
                    garraLia270SurveysToolStripMenuItem.Visible = true;
                    toolStripMenuItemGARRALIA270.Visible = true;
                    updateFirmwareToolStripMenuItem.Visible = true;
                    mnuToGARRALIA270.Visible = true;
                    cntAddToGARRALIA270.Visible = true;
                }

                if (LicenseLogic.p_DealerLicence)
                {
                    garraLia270SurveysToolStripMenuItem.Visible = true;
                    toolStripMenuItemGARRALIA270.Visible = true;
                    updateFirmwareToolStripMenuItem.Visible = true;
                    mnuToGARRALIA270.Visible = true;
                    cntAddToGARRALIA270.Visible = true;
                }

                // Shown only for a development licence, hidden otherwise.
                toolStripMenuIntellSensors.Visible = LicenseLogic.p_DevelopmentLicence;
                     

                // In trial mode these menu commands stay visible but disabled, unlike the items
                // set invisible further down.
                mnuDbNew.Enabled = !TrialMode;
                importDataManagerDataToolStripMenuItem.Enabled = !TrialMode;

                treeStructureToolStripMenuItem.Enabled = !TrialMode;
                toolStripMenuItem29.Enabled = !TrialMode;
                databaseToolStripMenuItem.Enabled = !TrialMode;

                treeStructureToolStripMenuItem1.Enabled = !TrialMode;
                toolStripMenuItem39.Enabled = !TrialMode;
                databaseToolStripMenuItem1.Enabled = !TrialMode;
              
                mnuDatabaseSettings.Enabled = !TrialMode;

                // Firmware update and update checks are disabled in trial mode even when a licence
                // group above made them visible.
                updateFirmwareToolStripMenuItem.Enabled = !TrialMode;
                checkForUpdatesToolStripMenuItem.Enabled = !TrialMode;

                // These IXVILIO items are hidden for every licence and mode; nothing in this method
                // shows them again.
                importDataManagerDataToolStripMenuItem.Visible = false;
                toolStripMenuItem7.Visible = false;
                garraLia170SurveysToolStripMenuItem.Visible = false;
                garraLia170Uploads.Visible = false;

                toolStripMenuItem3.Visible = false;
                mnuToIXVILIO.Visible = false;
                cntAddToIXVILIO.Visible = false;

                // Runs last, so for non-dealer licences the firmware update item is hidden again
                // even if a static or dynamic licence showed it above.
                if (!LicenseLogic.p_DealerLicence)
                {
                    updateFirmwareToolStripMenuItem.Visible = false;
                    checkForUpdatesToolStripMenuItem.Visible = false;
                    toolStripSeparator17.Visible = false;
                }

            }
            catch (Exception ex)
            {
                // Any exception stops the rest of the menu arrangement; items already changed keep
                // their new state.
                DisplayException(ex, "rrangeTrialModeMenus(bool IsTrialMode)");
            }
        }

        /// <summary>
        /// Add User Interface Language menu
        /// </summary>
        private void AddUILanguageMenu()
        {
            try
            {
                ToolStripMenuItem tsmNewItem = null;
                // Each of the seven items stores its language value in Tag and is checked when the
                // current UI culture name matches its culture string exactly; a culture such as
                // "fr-FR" checks none of them.
                tsmNewItem = new ToolStripMenuItem(BLShared.UILanguages.English.ToString());
                // The tag holds the enum's hash code; UILanguage_Click converts it back to an
                // integer and casts it to the enum, which relies on that hash code matching the
                // enum's numeric value.
                tsmNewItem.Tag = BLShared.UILanguages.English.GetHashCode();
                if (BLShared.CurrentUICulture.Name == "en-US")
                {
                    tsmNewItem.Checked = true;
                }
                tsmNewItem.Click += new EventHandler(UILanguage_Click);
                tsmLanguage.DropDownItems.Add(tsmNewItem);

                tsmNewItem = new ToolStripMenuItem(BLShared.UILanguages.Français.ToString());
                tsmNewItem.Tag = BLShared.UILanguages.Français.GetHashCode();
                if (BLShared.CurrentUICulture.Name == "fr-BE")
                {
                    tsmNewItem.Checked = true;
                }
                tsmNewItem.Click += new EventHandler(UILanguage_Click);
                tsmLanguage.DropDownItems.Add(tsmNewItem);

                tsmNewItem = new ToolStripMenuItem(BLShared.UILanguages.Nederlands.ToString());
                tsmNewItem.Tag = BLShared.UILanguages.Nederlands.GetHashCode();
                if (BLShared.CurrentUICulture.Name == "nl-BE")
                {
                    tsmNewItem.Checked = true;
                }
                tsmNewItem.Click += new EventHandler(UILanguage_Click);
                tsmLanguage.DropDownItems.Add(tsmNewItem);

                tsmNewItem = new ToolStripMenuItem(BLShared.UILanguages.German.ToString());
                tsmNewItem.Tag = BLShared.UILanguages.German.GetHashCode();
                if (BLShared.CurrentUICulture.Name == "de-DE")
                {
                    tsmNewItem.Checked = true;
                }
                tsmNewItem.Click += new EventHandler(UILanguage_Click);
                tsmLanguage.DropDownItems.Add(tsmNewItem);

                tsmNewItem = new ToolStripMenuItem(BLShared.UILanguages.Italian.ToString());
                tsmNewItem.Tag = BLShared.UILanguages.Italian.GetHashCode();
                if (BLShared.CurrentUICulture.Name == "it-IT")
                {
                    tsmNewItem.Checked = true;
                }
                tsmNewItem.Click += new EventHandler(UILanguage_Click);
                tsmLanguage.DropDownItems.Add(tsmNewItem);

                tsmNewItem = new ToolStripMenuItem(BLShared.UILanguages.Spanish.ToString());
                tsmNewItem.Tag = BLShared.UILanguages.Spanish.GetHashCode();
                if (BLShared.CurrentUICulture.Name == "es-ES")
                {
                    tsmNewItem.Checked = true;
                }
                tsmNewItem.Click += new EventHandler(UILanguage_Click);
                tsmLanguage.DropDownItems.Add(tsmNewItem);

                tsmNewItem = new ToolStripMenuItem(BLShared.UILanguages.Russian.ToString());
                tsmNewItem.Tag = BLShared.UILanguages.Russian.GetHashCode();
                if (BLShared.CurrentUICulture.Name == "ru-RU")
                {
                    tsmNewItem.Checked = true;
                }
                tsmNewItem.Click += new EventHandler(UILanguage_Click);
                tsmLanguage.DropDownItems.Add(tsmNewItem);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "AddUILanguageMenu()");
            }
        }

        // Click User Interface Language
        private void UILanguage_Click(object sender, EventArgs e)
        {
            // Only a tool strip menu item sender is handled; any other sender does nothing.
            ToolStripMenuItem tspClicked = sender as ToolStripMenuItem;
            if (tspClicked != null)
            {

                // Turns literal backslash-n pairs stored in the resource text into real line
                // breaks.
                string strNotificationText = _ResManager.GetString("z_msgconfchglan",BLShared.CurrentUICulture).Replace("\\n","\n");
                string strCaption = _ResManager.GetString("z_capconfchglan", BLShared.CurrentUICulture);
                if (MessageBox.Show(strNotificationText, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    BLShared.UILanguages eLanguage = (BLShared.UILanguages)Convert.ToInt32(tspClicked.Tag.ToString());
                    CultureInfo cultureInfo;
                    // Each language maps to a fixed culture name; an unmatched value falls back to
                    // en-US.
                    switch (eLanguage)
                    {
                        case BLShared.UILanguages.Français:
                            cultureInfo = new CultureInfo("fr-BE");
                            break;

                        case BLShared.UILanguages.Nederlands:
                            cultureInfo = new CultureInfo("nl-BE");
                            break;

                        case BLShared.UILanguages.English:
                            cultureInfo = new CultureInfo("en-US");
                            break;

                        case BLShared.UILanguages.German:
                            cultureInfo = new CultureInfo("de-DE");
                            break;

                        case BLShared.UILanguages.Italian:
                            cultureInfo = new CultureInfo("it-IT");
                            break;

                        case BLShared.UILanguages.Spanish:
                            cultureInfo = new CultureInfo("es-ES");
                            break;
                        case BLShared.UILanguages.EnglishMINENOR:
                            cultureInfo = new CultureInfo("yo-NG");
                            break;
                            case BLShared.UILanguages.Russian: cultureInfo = new CultureInfo("ru-RU");
                            break;
                        default:
                            cultureInfo = new CultureInfo("en-US");
                            break;
                    }

                    // The new culture is only stored here; the form is not relocalized, and
                    // Application.Exit then closes the application.
                    BLShared.CurrentCulture = cultureInfo;

                    Application.Exit();
                }
            }



        }

        /// <summary>
        /// This function work as recursive loop for query of particular value from tool strip menu item.
        /// </summary>
        /// <param name="lst">ToolStripItem Collection </param>
        /// <param name="cName">Toll strip menu item name</param>
        /// <param name="cProperty">Tool strip menu item property</param>
        /// <param name="id">Dictionary Collection Enumerator</param>

        private void LoadForMenu(ToolStripItemCollection lst, string cName, string cProperty, IDictionaryEnumerator id)
        {
            // Walks the item collection depth-first; every item whose Name equals cName gets the
            // property named cProperty set by reflection to the enumerator's current value.
            for (int k = 0; k < lst.Count; k++)
            {
                if (lst[k].Name == cName)
                {
                    // cProperty must name a public property on the item's runtime type, and id
                    // must be positioned on an entry; the matched item's own drop-down items are
                    // not searched.
                    lst[k].GetType().GetProperty(cProperty).SetValue(lst[k], id.Value, null);
                    continue;
                }

                // Only menu items have drop-down children, so other item types end the descent
                // there.
                ToolStripMenuItem item = lst[k] as ToolStripMenuItem;
                if (item != null)
                {
                    LoadForMenu(item.DropDownItems, cName, cProperty, id);
                }
            }
        }

        /// <summary>
        /// Overrides the Keys Process procedure to capture the state of key controls.
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns>Returns true or false based on whether this control processed a pressed key</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // To view log, CTRL + L are pressed
            if (keyData == (Keys.L | Keys.Control))
            {
                Log.Instance.ViewLog();
            }

            if (keyData == Keys.F12)
            {
                GenerateDemoData();
            }

            // Both shortcuts still pass the key on to the base handler, so normal dialog-key
            // processing continues after them.
            return base.ProcessDialogKey(keyData);
        }

        private void GenerateDemoData()
        {
            try
            {
                // Nothing is restored unless the user answers Yes.
                string strNotificationText = _ResManager.GetString("z_msgrestoredemodata", BLShared.CurrentUICulture);
                string strCaption = _ResManager.GetString("z_caprestoredemodata", BLShared.CurrentUICulture);

                if (MessageBox.Show(strNotificationText, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    BacResBusinessLogic brbl = new BacResBusinessLogic();
                    NodeBusinessLogic nbl = new NodeBusinessLogic();
                    
                    // Looked up before the restore, so a null here means the demo database did not
                    // exist beforehand.
                    DatabaseNode database = nbl.RetrieveDatabase(BLShared.DemoDatabaseName);

                    // When the restore reports failure nothing else happens and no message is
                    // shown.
                    if (brbl.RestoreDemodataTreeStructureBackup())
                    {
                        // The init date is written only when the demo database is new, then
                        // settings are reloaded so the cache holds it.
                        if (database == null)
                        {
                            SysConfigBusinessLogic ll = new SysConfigBusinessLogic();
                            string now = DateTime.Now.ToString("dd/MMM/yyyy");
                            SysConfig s = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SysConfigBusinessLogic.DefaultSettings.DemoDataInitDate, now);
                            ll.UpdateSystemSetting(s);
                            ll.ReloadDefaultSettings();
                        }
                        // Form state and the environment are cleared before the tree is redrawn so
                        // no selection or cached node from before the restore is reused.
                        ClearVariables();
                        ClearEnvironment();

                        DisplayDefaultDatabaseTree();                                          

                        string strNotificationTextDone = _ResManager.GetString("z_msgdemodatadone", BLShared.CurrentUICulture);
                        string strCaptionDone = _ResManager.GetString("z_capdemodatadone", BLShared.CurrentUICulture);

                        MessageBox.Show(strNotificationTextDone, strCaptionDone, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "GenerateDemoData()");
            }
        }

        #endregion


        
    }
}
