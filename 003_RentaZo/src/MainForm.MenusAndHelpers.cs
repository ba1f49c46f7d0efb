/*
 * Handles MainForm's menu commands and keeps the main tree, its graphs and its side panes in step
 * with changes to nodes and measurements. Menu handlers mostly check that a database is selected
 * and that the current user has the needed rights. They then open a modal form and report failures
 * through DisplayException, or through a localized message box plus a log entry. Tree helpers look
 * up nodes by key, where a node's key is its node ID as a string, and update icons, expansion and
 * text from the views held in NodeBusinessLogic.TreeNodes. Several of them finish with
 * LoadDataForSelectedNode, which sets _ActiveNodeKey and the active tree node and then reloads
 * measurements, alarms, events, indicators, quick view and navigator points. A background UAS
 * update check posts a taskbar popup back to the form, and clicking its content leads to the same
 * update confirmation as the Help menu.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTree;

using RentaZo.Base_Classes;
using RentaZo.Base_Classes.License;

using RentaZo.SurveyList;

using RentaZo.Measurement;
using RentaZo.Node;

using RentaZo.Login;

using RentaZo.Base_Forms;

using RentaZo.Views.TreeView;

using RentaZo.Navigation;

using RentaZo.Listings;

using RentaZo.Sensor;

using RentaZo.Device;
using RentaZo.Device.Update;

using RentaZo.UASUpdate;

using RentaZo.DomainGraphs;
using RentaZo.Basic_Trending;


#endregion Using Statements

namespace RentaZo
{
    /// <summary>
    /// Main form of the application
    /// </summary>
    public partial class MainForm : Form
    {
        #region Methods

        #region UI Methods

        /// <summary>
        /// Refreshes the graph tool tips
        /// </summary>
        private void RefershGraphToolTip_CutPaste(List<string> NodeIDs)
        {
            // Each entry of NodeIDs goes through Convert.ToInt32, so a non-numeric ID throws and
            // the catch ends the whole loop there; IDs handled before it keep their new tooltips.
            // For every ID the static trending graph and all time and frequency domain graphs are
            // treated alike: CreateToolTip is called on the form, and the tab's tooltip is then
            // copied from the form's Tag.
            try
            {
                for (int i = 0; i < NodeIDs.Count; i++)
                {
                    //Perform operations needed for static trending window
                    frmStaticTrending _frmStatic = TrendingGraph.FindGraph_StatTrend(Convert.ToInt32(NodeIDs[i]));
                    // FindGraph_StatTrend returns at most one form per node, or null when none is
                    // open, in which case only the domain graphs are updated.
                    if (_frmStatic != null)
                    {
                        _frmStatic.CreateToolTip();
                        // TabFromForm yields null for a form without a tab in the tabbed MDI
                        // manager, so only hosted forms get a tab tooltip. Tag is read after
                        // CreateToolTip has run.
                        if (utmMidiManager.TabFromForm(_frmStatic) != null) 
                        { 
                            utmMidiManager.TabFromForm(_frmStatic).ToolTip = _frmStatic.Tag.ToString(); 
                        }
                    }

                    //Perform operations neede for domain window
                    List<frmDynamicTrending> _frmTimeDomainList = DomainGraph.FindAllTimeDomainGraphs(Convert.ToInt32(NodeIDs[i]));
                    // A node can have a list of time domain windows rather than a single one, and
                    // each of them gets its tooltip rebuilt; an empty list skips this step.
                    for (int s = 0; s < _frmTimeDomainList.Count; s++)
                    {
                        _frmTimeDomainList[s].CreateToolTip();
                        if (utmMidiManager.TabFromForm(_frmTimeDomainList[s]) != null)
                        {
                            utmMidiManager.TabFromForm(_frmTimeDomainList[s]).ToolTip = _frmTimeDomainList[s].Tag.ToString();
                        }
                    }

                    // Frequency domain windows are handled exactly like the time domain windows
                    // above.
                    List<frmDynamicTrending> _frmFreqDomainList = DomainGraph.FindAllFrequencyDomainGraphs(Convert.ToInt32(NodeIDs[i]));
                    for (int s = 0; s < _frmFreqDomainList.Count; s++)
                    {
                        _frmFreqDomainList[s].CreateToolTip();
                        if (utmMidiManager.TabFromForm(_frmFreqDomainList[s]) != null)
                        {
                            utmMidiManager.TabFromForm(_frmFreqDomainList[s]).ToolTip = _frmFreqDomainList[s].Tag.ToString(); 
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "RefershGraphToolTip_CutPaste(List<string> NodeIDs)");
            }
        }

        /// <summary>
        /// Refreshes the static trending graph and every overlay graph of both the node a
        /// measurement was dragged from and the node it was dropped on, so windows on both sides of
        /// the move are redrawn. Either ID may have no open graph; null results and empty lists are
        /// simply skipped.
        /// </summary>
        private void RefreshStaticGraphs_MeasureDragDrop(int OldMeasurementNodeID, int NewMeasurementNodeID)
        {
            try
            {
                frmStaticTrending _frmStatic = TrendingGraph.FindGraph_StatTrend(OldMeasurementNodeID);
                if (_frmStatic != null)
                {
                    _frmStatic.RefreshGraph();
                }

                // FindOverlayGraphs returns a list of forms, not a single form, so overlays are
                // refreshed one by one.
                List<frmStaticTrending> _ListOverlayGraphs = TrendingGraph.FindOverlayGraphs(OldMeasurementNodeID);
                for(int i = 0; i < _ListOverlayGraphs.Count; i++)
                {
                    _ListOverlayGraphs[i].RefreshGraph();
                }

                frmStaticTrending __frmStatic = TrendingGraph.FindGraph_StatTrend(NewMeasurementNodeID);
                if (__frmStatic != null)
                {
                    __frmStatic.RefreshGraph();
                }

                List<frmStaticTrending> _ListOverlayGraphs2 = TrendingGraph.FindOverlayGraphs(NewMeasurementNodeID);
                for (int i = 0; i < _ListOverlayGraphs2.Count; i++)
                {
                    _ListOverlayGraphs2[i].RefreshGraph();
                }

            }
            catch (Exception ex)
            {
                DisplayException(ex, "RefreshStaticGraphs_MeasureDragDrop(int OldMeasurementNodeID, int NewMeasurementNodeID)");
            }
        }

        /// <summary>
        /// Refreshes the graph tool tips
        /// </summary>
        private void RefershGraphToolTip_MeasureDragDrop(List<string> MeasurementIDs, int OldMeasurementNodeID, int NewMeasurementNodeID)
        {
            // Graphs are found by the old node ID paired with each measurement ID. A non-numeric
            // entry in MeasurementIDs throws in Convert.ToInt32 and, through the catch, stops the
            // remaining entries.
            try
            {
                for (int i = 0; i < MeasurementIDs.Count; i++)
                {
                    int MeasurementID = Convert.ToInt32(MeasurementIDs[i]);
                    frmDynamicTrending _frmTimeDomainGraph = DomainGraph.FindTimeDomainGraph(OldMeasurementNodeID, MeasurementID);
                    frmDynamicTrending _frmFreqDomainGraph = DomainGraph.FindFrequencyDomainGraph(OldMeasurementNodeID, MeasurementID);

                    //Perform operations needed for time domain window
                    if (_frmTimeDomainGraph != null)
                    {
                        // CategoryID of the graph's wave file is set to the new node before
                        // CreateToolTip, so the tooltip is rebuilt with the moved file already
                        // pointing at NewMeasurementNodeID.
                        _frmTimeDomainGraph.CurrentWaveFile.CategoryID = NewMeasurementNodeID;
                        _frmTimeDomainGraph.CreateToolTip();
                        if (utmMidiManager.TabFromForm(_frmTimeDomainGraph) != null)
                        {
                            utmMidiManager.TabFromForm(_frmTimeDomainGraph).ToolTip = _frmTimeDomainGraph.Tag.ToString();
                        }
                    }
                    //Perform operations needed for frequency domain window
                    if (_frmFreqDomainGraph != null)
                    {
                        // The frequency domain window gets the same reassignment and tooltip
                        // rebuild as the time domain window.
                        _frmFreqDomainGraph.CurrentWaveFile.CategoryID = NewMeasurementNodeID;
                        _frmFreqDomainGraph.CreateToolTip();
                        if (utmMidiManager.TabFromForm(_frmFreqDomainGraph) != null)
                        {
                            utmMidiManager.TabFromForm(_frmFreqDomainGraph).ToolTip = _frmFreqDomainGraph.Tag.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "RefershGraphToolTip_MeasureDragDrop(List<string> Measurements)");
            }
        }

        #endregion UI Methods

        #region Edit Context Menu

        /// <summary>
        /// Shows form for editing tree nodes and measurements
        /// </summary>
        private void cntListEdit_Click(object sender, EventArgs e)
        {
            // The guards run in order: write rights, an open database, an active survey list, an
            // active node on it, and a node below root level. This method shows nothing itself
            // when a check fails; it just returns.
            try
            {
                //check if we are allowed to proceed
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }

                //check if connection is established
                if (!BLShared.CurrentDatabaseID.HasValue) { return; }

                //check if the active survey list is set
                if (_ActiveSurveyList == null) { return; }

                //check if the active node is set
                if (_ActiveSurveyList.ActiveNode == null) { return; }

                //we can not edit the root node
                if (_ActiveSurveyList.ActiveNode.Level == 0) { return; }

                SurveyListBusinessLogic _SurveyListBL = null;
                // The survey list control's Tag selects which survey list type the business logic
                // is created for; only the two tag values shown here are handled.
                if (_ActiveSurveyList.Tag.ToString() == "GARRALIA270")
                {
                    _SurveyListBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                }
                else if (_ActiveSurveyList.Tag.ToString() == "IXVILIO")
                {
                    _SurveyListBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                }

                // The active survey list node's Tag holds the survey list item ID. The retrieved
                // item supplies the TreeNodeID of the main-tree node, which is passed to EditNode
                // as a string.
                SurveyListItem _Item = _SurveyListBL.RetrieveSurveyListItem(Convert.ToInt32(_ActiveSurveyList.ActiveNode.Tag.ToString()));

                string selectedNodeId = string.Empty;
                if (this._ActiveSurveyList.ActiveNode != null)
                {
                    selectedNodeId = _Item.TreeNodeID.ToString();
                }

                this.EditNode(selectedNodeId);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "cntListEdit_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Shows the events form
        /// </summary>
        private void eventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only an open database and read rights are needed here. The events list opens as a
            // modal dialog, and any error from it reaches DisplayException.
            try
            {
                //check if database connection is set
                if (!BLShared.CurrentDatabaseID.HasValue) { return; }

                //check if we are allowed to proceed
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read))
                {
                    return;
                }

                frmEvents _EventsList = new frmEvents();
                _EventsList.ShowDialog();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "eventsToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        #endregion Edit Context Menu

        #region Patrol Menu

        /// <summary>
        /// Fills the Patrol IXVILIO list
        /// </summary>
        public void FillSurveyListIXVILIO()
        {
            // Delegates to FillSurveyList with the IXVILIO tree control; EditTreeNode and
            // EditMeasurementNode call FillSurveyList directly for both lists after a rename.
            FillSurveyList(this.utIXVILIO);
        }

        /// <summary>
        /// Fills the patrol GARRALIA270 list
        /// </summary>
        public void FillSurveyListGARRALIA270()
        {
            // Same as FillSurveyListIXVILIO, but for the GARRALIA270 tree control.
            FillSurveyList(this.utGARRALIA270);
        }

        #endregion Patrol Menu

        #region Device Menu

        /// <summary>
        /// Opens the KMUS-GARRALIA270 Upload Key Window
        /// </summary>
        public void CreateGARRALIA270KeyUploadForm(object sender, EventArgs e)
        {
            // The signature matches EventHandler while the method stays public. Errors bypass
            // DisplayException: the user sees the localized upload error text followed by the
            // exception message, and the message is logged at Error level.
            try
            {
                frmKeyUpload frmKeyUploadobj = new frmKeyUpload();
                frmKeyUploadobj.ShowDialog();
            }
            catch (Exception ex)
            {
                string _ErrText270Upload = _ResManager.GetString("z_msgerr270upload", BLShared.CurrentUICulture);
                MessageBox.Show(_ErrText270Upload + " " + ex.Message);
                Log.Instance.LogMsg("Error in KMUS Upload key form: " + ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Opens the KMUS Update window
        /// </summary>
        private void updateFirmwareToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                // The firmware update dialog is modal. Failures are reported with the localized
                // firmware upload text plus the exception message, and logged at Error level.
                frmUpdate frmUpdateobj = new frmUpdate(1);
                frmUpdateobj.ShowDialog();
            }
            catch (Exception ex)
            {
                string _ErrTextFWUpload = _ResManager.GetString("z_msgerrfirmwareupload", BLShared.CurrentUICulture);
                MessageBox.Show(_ErrTextFWUpload + " " + ex.Message);
                Log.Instance.LogMsg("Error in KMUS firmware update key form: " + ex.Message, Log.Level.Error);
            }
        }

        #endregion Device Menu

        #region Help Menu

        /// <summary>
        /// Opens the UAS update form
        /// </summary>
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The resource text stores line breaks as a backslash followed by n; these are
                // replaced with real newlines before display.
                string _CheckForUpdateConf = this._ResManager.GetString("z_msgcheckforupdateconfirmation", BLShared.CurrentUICulture).Replace("\\n", "\n");
                string _CheckForUpdateCap = this._ResManager.GetString("z_capcheckforupdateconfirmation", BLShared.CurrentUICulture);

                // If an update window already exists, it is brought back instead of asking again:
                // it is selected, set to normal window state and shown. Only when none exists is
                // the Yes/No confirmation shown, and Yes creates the window through GetInstance.
                if (UpdateForm.p_Instance != null)
                {
                    UpdateForm.p_Instance.Select();
                    UpdateForm.p_Instance.WindowState = FormWindowState.Normal;
                    UpdateForm.p_Instance.Show();
                }
                else if (MessageBox.Show(_CheckForUpdateConf, _CheckForUpdateCap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    UpdateForm.GetInstance();
                }
            }
            catch (Exception ex)
            {
                // Errors show the localized UAS update text plus the exception message and are
                // logged at Error level.
                string _ErrText = _ResManager.GetString("z_msgerruasupdate", BLShared.CurrentUICulture);
                MessageBox.Show(_ErrText + " " + ex.Message);
                Log.Instance.LogMsg("Error in UAS update form: " + ex.Message, Log.Level.Error);
            }
        }

        #endregion Help Menu

        #region Sensors Menu

        /// <summary>
        /// Opens the KMUS Sensor Form
        /// </summary>
        private void toolStripMenuIntelSensors_Click(object sender, EventArgs e)
        {
            // Both guards return silently. The sensor list also needs the development licence
            // flag; without it, a localized warning is shown instead.
            try
            {
                //check if database connection is set
                if (!BLShared.CurrentDatabaseID.HasValue) { return; }

                //check if we are allowed to proceed
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read))
                {
                    return;
                }

                //check the license
                if (LicenseLogic.p_DevelopmentLicence)
                {
                    // The sensor list is modal, so the code below runs only after it closes.
                    frmIntelligentSensorList frmListIntelSensors = new frmIntelligentSensorList();
                    frmListIntelSensors.ShowDialog();

                    // The key of the active main-tree node is captured so the same node can be
                    // found again after the tree is redisplayed; null means no node was active.
                    int? activeNodeKey = null;
                    if (this.utMainTree.ActiveNode != null)
                    {
                        activeNodeKey = Convert.ToInt32(this.utMainTree.ActiveNode.Key);
                    }

                    if (frmListIntelSensors.IsRefreshNeeded)
                    {
                        // The tree is redisplayed, and the remembered node is then found again by
                        // key rather than through an object reference. If the key is no longer in
                        // the tree, no data is reloaded.
                        this.DisplayDefaultDatabaseTree();

                        if (activeNodeKey != null)
                        {
                            UltraTreeNode _ActiveNode = this.utMainTree.GetNodeByKey(activeNodeKey.ToString());
                            if (_ActiveNode != null) { this.LoadDataForSelectedNode(activeNodeKey.Value); }
                        }
                    }
                }
                else
                {
                    // Without the development licence, no sensor form opens; the user only gets
                    // this warning box.
                    string _ReqDevLicText = _ResManager.GetString("z_msgreqdeveloplicense", BLShared.CurrentUICulture);
                    string _ReqDevlicCap = _ResManager.GetString("z_capreqdeveloplicense", BLShared.CurrentUICulture);
                    MessageBox.Show(_ReqDevLicText, _ReqDevlicCap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "toolStripMenuIntelSensors_Click(object sender, EventArgs e)");
            }
        }

        #endregion Sensors Menu

        #region Tools Menu

        /// <summary>
        /// Generates Demo data
        /// </summary>
        private void mnuGenerateDemoData_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from GenerateDemoData is shown through DisplayException under this
                // handler's name.
                GenerateDemoData();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "mnuGenerateDemoData_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Shows the licence setup
        /// </summary>
        private void mnuLicenceSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // The licence dialog opens without its language list. The active licence is
                // rechecked only when the dialog returns OK, but ArrangeMenus runs either way, so
                // the menus are rearranged after any close of the dialog.
                LicenceForm _frmLicence = new LicenceForm();
                _frmLicence.ShowLanguageList = false;
                if (_frmLicence.ShowDialog() == DialogResult.OK)
                {
                    LicenseLogic _LicenceLogic = new LicenseLogic();
                    _LicenceLogic.CheckActiveLicence();
                }

                ArrangeMenus();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "mnuLicenceSetup_Click(object sender, EventArgs e)");
            }
        }

        #endregion Tools Menu

        #region Data Binding

        /// <summary>
        /// Loads are data for the selected node
        /// </summary>
        private void LoadDataForSelectedNode(int NodeID)
        {
            // Overload for callers holding only a node ID. The ID is turned into the tree key, and
            // an ID that is not in the tree makes the call do nothing.
            UltraTreeNode ActiveNode = utMainTree.GetNodeByKey(NodeID.ToString());

            if (ActiveNode != null)
            {
                LoadDataForSelectedNode(ActiveNode);
            }
        }

        /// <summary>
        /// Loads are data for the selected node
        /// </summary>
        private void LoadDataForSelectedNode(UltraTreeNode ActiveNode)
        {
            try
            {
                // The node's key must parse as an integer, or the conversion throws into the catch
                // below. _ActiveNodeKey and the tree's ActiveNode are set before any loader runs,
                // the same order EditMeasurementNode uses before its own LoadMeasurements call.
                _ActiveNodeKey = Convert.ToInt32(ActiveNode.Key);
                utMainTree.ActiveNode = ActiveNode;

                #region WaveFiles
                LoadMeasurements();
                #endregion WaveFiles

                #region Alarms
                LoadAlarms();
                #endregion Alarms

                #region Events
                LoadEvents();
                #endregion Events

                #region Graphs
                FilleBottomPaneIndicators(false);
                #endregion Graphs

                #region QuickView
                LoadQuickView(Convert.ToInt32(ActiveNode.Key));
                #endregion QuickView

                ShowTreeMenuItem();

                #region Navigator
                // Layout of the navigation panel is suspended while the navigator loads the node's
                // points and resumed afterwards, so the panel lays out once instead of on every
                // change.
                pNavigation.SuspendLayout();
                _Navigator.LoadPoints(ActiveNode);
                pNavigation.ResumeLayout();
                #endregion Navigator
                // Selects the ActiveNode
                ActiveNode.Selected = true;
                // Focus returns to the main tree only after every pane is loaded and the node is
                // selected.
                utMainTree.Focus();
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, failures are rethrown as GARRALIAException instead of
                // being shown. Callers such as Navigator_MouseClick and SelectNode do not catch it
                // themselves.
                throw new GARRALIAException(ex.Message, "MainForm.cs", "LoadDataForSelectedNode(UltraTreeNode ActiveNode)");
            }
        }

        #endregion Data Binding

        #region Validation

        /// <summary>
        /// Decides whether SourceNode's whole branch may be placed under TargetNode without passing
        /// the depth limit. The branch spans MaxLevel - SourceNode.Level + 1 levels, so its deepest
        /// node would land at TargetNode.Level plus that span. Example: source at level 2 with its
        /// deepest descendant at level 4, target at level 1, gives 1 + 4 - (2 - 1) = 4, so the move
        /// is rejected when the limit is below 4. The limit is _LastTreeNodeLevel for a tree node
        /// and _LastMeasureNodeLevel for a category; any other type leaves the result true.
        /// </summary>
        private bool IsValidDepth(UltraTreeNode TargetNode, UltraTreeNode SourceNode)
        {
            bool IsValid = true;
            try
            {
                // A null target or source gives false. So does a deepest node that RetrieveNode
                // cannot find, or any exception, which is logged first.
                if (TargetNode != null && SourceNode != null)
                {
                    List<UltraTreeNode> Nodes = new List<UltraTreeNode>();
                    // Nodes receives every descendant of SourceNode but not SourceNode itself, so
                    // a branch with no children keeps MaxLevel at the source's own level.
                    GetBranchList(SourceNode, Nodes);

                    //find the deepest node of the branch
                    int MaxLevel = SourceNode.Level;
                    UltraTreeNode LeafNode = SourceNode;
                    // When several descendants share the deepest level, the first one met in
                    // depth-first order stays as LeafNode, and its node type picks the limit.
                    for (int i = 0; i < Nodes.Count; i++)
                    {
                        if (Nodes[i].Level > MaxLevel)
                        {
                            MaxLevel = Nodes[i].Level;
                            LeafNode = Nodes[i];
                        }
                    }

                    if (LeafNode != null)
                    {
                        NodeBusinessLogic _NBL = new NodeBusinessLogic();
                        NodeBase Node = _NBL.RetrieveNode(Convert.ToInt32(LeafNode.Key));
                        if (Node != null)
                        {
                            if (Node.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                            {
                                if (TargetNode.Level + MaxLevel - (SourceNode.Level - 1) > _LastTreeNodeLevel)
                                {
                                    IsValid = false;
                                }
                            }
                            else if (Node.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                            {
                                if (TargetNode.Level + MaxLevel - (SourceNode.Level - 1) > _LastMeasureNodeLevel)
                                {
                                    IsValid = false;
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        IsValid = false;
                    }
                }
                else { IsValid = false; }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                IsValid = false;
            }
            return IsValid;
        }

        /// <summary>
        /// Appends all descendants of TreeNode to the caller's list in depth-first pre-order: each
        /// child is added, then its own subtree, before the next child. An exception is logged by
        /// the call in which it occurs; that call stops, and its caller goes on with its remaining
        /// children.
        /// </summary>
        private void GetBranchList(UltraTreeNode TreeNode, List<UltraTreeNode> Nodes)
        {
            try
            {
                for (int i = 0; i < TreeNode.Nodes.Count; i++)
                {
                    Nodes.Add(TreeNode.Nodes[i]);
                    GetBranchList(TreeNode.Nodes[i], Nodes);
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        #endregion Validation

        #region Threading

        #region Callback from Navigator

        /// <summary>
        /// Called from the navigator with a tree key, which is ignored if not found. The node is
        /// made active and selected, then loaded in full.
        /// </summary>
        private void Navigator_MouseClick(string Key)
        {
            UltraTreeNode ActiveNode = utMainTree.GetNodeByKey(Key);

            if (ActiveNode != null)
            {
                utMainTree.ActiveNode = ActiveNode;
                utMainTree.ActiveNode.Selected = true;
                LoadDataForSelectedNode(utMainTree.ActiveNode);
            }
        }

        #endregion Callback from Navigator

        #region Thread Methods

        /// <summary>
        /// Highlights the node
        /// </summary>
        private void HighlightNode(string Key)
        {
            // Unlike SelectNode, this only moves the selection and scrolls the node into view. The
            // panes keep the previously loaded node's data, and _ActiveNodeKey is left unchanged.
            UltraTreeNode ActiveNode = utMainTree.GetNodeByKey(Key);

            if (ActiveNode != null)
            {
                utMainTree.ActiveNode = ActiveNode;
                utMainTree.ActiveNode.Selected = true;
                utMainTree.ActiveNode.BringIntoView();
            }
        }

        /// <summary>
        /// Highlights the node and loads the data for the selected node
        /// </summary>
        private void SelectNode(string Key)
        {
            // Does the same as HighlightNode and then a full LoadDataForSelectedNode, which sets
            // ActiveNode again and updates _ActiveNodeKey.
            UltraTreeNode ActiveNode = utMainTree.GetNodeByKey(Key);

            if (ActiveNode != null)
            {
                utMainTree.ActiveNode = ActiveNode;
                utMainTree.ActiveNode.Selected = true;
                utMainTree.ActiveNode.BringIntoView();
                LoadDataForSelectedNode(utMainTree.ActiveNode);
            }
        }

        #endregion Thread Methods

        #endregion Threading

        #region UAS Update Checker

        /// <summary>
        /// Downloads and parses the UAS update XML; a non-null p_UASFileName counts as an available
        /// update. BeginInvoke queues ShowPopupNew on the form's UI thread and returns at once.
        /// Failures are only logged at Verbose level and are not shown to the user.
        /// </summary>
        private void CheckUASUpdate()
        {
            try
            {
                UASWebConnection _WebConnection = new UASWebConnection();
                _WebConnection.GetXMLFile();
                _WebConnection.ParseXMLParameters();
                if (_WebConnection.p_UASFileName != null)
                {
                    // The popup text is fixed English rather than resource lookups, and
                    // PopupTypes.UASupdate marks the popup as an update notice.
                    this.BeginInvoke(new DelegatePopupNew(this.ShowPopupNew), new object[] { "KMPdM message", "A new UAS update is available", "Click here to open update window", PopupTypes.UASupdate});
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error during the startup check UAS update process: " + ex.Message, Log.Level.Verbose);
            }
        }

        /// <summary>
        /// Builds a taskbar notifier from the Notifier skin and close bitmaps, which are given the
        /// same colour argument, and shows it with the given title and message.
        /// </summary>
        private void ShowPopUp(string title, string message)
        {
            ResourceManager _ResMangerNotif = new ResourceManager("RentaZo.CustomUIControls.Notifier", Assembly.GetExecutingAssembly());

            TaskbarNotifier popup = new TaskbarNotifier();

            popup.SetBackgroundBitmap(new Bitmap(Notifier.skinboard02), Color.FromArgb(255, 0, 255));
            popup.SetCloseBitmap(new Bitmap(Notifier.close02), Color.FromArgb(255, 0, 255), new Point(270, 0));
            popup.TitleRectangle = new Rectangle(107, 16, 155, 25);
            popup.ContentRectangle = new Rectangle(90, 27, 204, 100);
            // All three click events are wired, but only content and close clicks are enabled, and
            // CloseClick and TitleClick have empty bodies; a content click is the only one with an
            // effect.
            popup.TitleClick += new EventHandler(TitleClick);
            popup.ContentClick += new EventHandler(ContentClick);
            popup.CloseClick += new EventHandler(CloseClick);
            popup.CloseClickable = true;
            popup.TitleClickable = false;
            popup.ContentClickable = true;
            popup.EnableSelectionRectangle = true;
            popup.KeepVisibleOnMousOver = true;
            popup.ReShowOnMouseOver = true;

            popup.Show(title, message, 500, 5000, 500);
        }

        /// <summary>
        /// Left empty, so closing the popup triggers nothing beyond the notifier's own behaviour.
        /// </summary>
        private void CloseClick(object obj, EventArgs ea)
        {

        }

        private void TitleClick(object obj, EventArgs ea)
        {

        }

        /// <summary>
        /// Asks the same localized Yes/No confirmation as the Help menu and creates the update
        /// window on Yes. It calls GetInstance directly, without first looking at p_Instance.
        /// </summary>
        private void ContentClick(object obj, EventArgs ea)
        {
            string _CheckForUpdateConf = this._ResManager.GetString("z_msgcheckforupdateconfirmation", BLShared.CurrentUICulture).Replace("\\n", "\n");
            string _CheckForUpdateCap = this._ResManager.GetString("z_capcheckforupdateconfirmation", BLShared.CurrentUICulture);

            if (MessageBox.Show(_CheckForUpdateConf, _CheckForUpdateCap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                UpdateForm.GetInstance();
            }
        }

        #endregion

        #region Export Waveform file
        /// <summary>
        /// The database and read-rights guards run before the try, so only the export dialog is
        /// inside the error handling. A failure logs the full exception text at Error level and
        /// shows a localized error box with an OK button.
        /// </summary>
        private void toolStripMenuItemExportWavefiles_Click(object sender, EventArgs e)
        {
            //check if database connection is set
            if (!BLShared.CurrentDatabaseID.HasValue) { return; }

            //check if we are allowed to proceed
            if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read))
            {
                return;
            }

            try
            {
                frmExportWavefiles _frmExportWavefiles = new frmExportWavefiles();
                _frmExportWavefiles.ShowDialog();
            }
            catch (Exception dxx)
            {
                Log.Instance.LogMsg("Error occurde in Export wavefiles, Mainform.cs. " + dxx.ToString(), Log.Level.Error);

                string _ExportWaveFileDcsn = _ResManager.GetString("z_msgwaveexport", BLShared.CurrentUICulture).Replace("\\n", "\n");
                string _ExportWaveFileCap = _ResManager.GetString("z_capwaveexport", BLShared.CurrentUICulture);

                DialogResult _exportWavefile = MessageBox.Show(_ExportWaveFileDcsn, _ExportWaveFileCap, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Utility

        /// <summary>
        /// Adds a new Tree node
        /// </summary>
        private void AddTreeNode(int ParentID, int NodeID)
        {
            try
            {
                // A node is added only when its parent is already in the tree and TreeNodes holds
                // a TreeNodeView for NodeID. The as-cast yields null for any other view type, and
                // then nothing is added.
                UltraTreeNode ParentNode = this.utMainTree.GetNodeByKey(ParentID.ToString());

                if (ParentNode != null)
                {
                    TreeNodeView Node = NodeBusinessLogic.TreeNodes[NodeID] as TreeNodeView;

                    if (Node != null)
                    {
                        // The new node's key is the node ID as a string, the key format that the
                        // GetNodeByKey lookups in this class rely on.
                        UltraTreeNode NewNode = new UltraTreeNode(Node.NodeID.ToString(), Node.NodeName);

                        // Left images hold the node's own icons in order, followed by the alarm
                        // colour icon when an alarm level is set.
                        for (int i = 0; i < Node.NodeIcons.Count; i++)
                        {
                            NewNode.LeftImages.Add(Node.NodeIcons[i].SystemImage);
                        }

                        if (Node.AlarmLevel != null)
                        {
                            NewNode.LeftImages.Add(Node.AlarmLevel.LevelColor.ColorIcon.SystemImage);
                        }

                        // The parent is expanded only if its key is in _ExpandedList, so a parent
                        // the user left collapsed stays collapsed after the child appears.
                        if (this._ExpandedList.Contains(ParentNode.Key))
                        {
                            ParentNode.Expanded = true;
                        }

                        ParentNode.Nodes.Add(NewNode);
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "AddTreeNode(int ParentID, int NodeID)");
            }
        }

        /// <summary>
        /// Adds a new Category Node -> a new measurement has to be added in this node
        /// </summary>
        private void AddMeasurementNode(int ParentID, int NodeID)
        {
            try
            {
                UltraTreeNode ParentNode = this.utMainTree.GetNodeByKey(ParentID.ToString());

                if (ParentNode != null)
                {
                    // Same preconditions as AddTreeNode, except that the view must be a
                    // CategoryView.
                    CategoryView Node = NodeBusinessLogic.TreeNodes[NodeID] as CategoryView;

                    if (Node != null)
                    {
                        UltraTreeNode NewNode = new UltraTreeNode(Node.NodeID.ToString(), Node.NodeName);

                        if (Node.AlarmLevel != null)
                        {
                            NewNode.LeftImages.Add(Node.AlarmLevel.LevelColor.ColorIcon.SystemImage);
                        }
                        // A category node gets no node icons: the alarm icon, if any, goes on the
                        // left and the empty-measure icon on the right.
                        NewNode.RightImages.Add(SystemImage.ImageBusinessLogic.EmptyMeasureIcon.SystemImage);


                        if (this._ExpandedList.Contains(ParentNode.Key))
                        {
                            ParentNode.Expanded = true;
                        }

                        ParentNode.Nodes.Add(NewNode);

                        // Measurement views of the parent are refreshed before anything is
                        // reloaded. If the parent is already active, only the measurement list is
                        // reloaded; otherwise the parent is loaded in full and becomes the active
                        // node.
                        MeasurementBusinessLogic.RefershMeasurementViews(ParentID);

                        if (this._ActiveNodeKey == ParentID)
                        {
                            LoadMeasurements();
                        }
                        else
                        {
                            this.LoadDataForSelectedNode(ParentNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "AddMeasurementNode(int ParentID, int NodeID)");
            }
        }

        /// <summary>
        /// Removes a deleted node from the tree; its parent becomes the active node and is
        /// reloaded with fresh measurement views.
        /// </summary>
        private void DeleteNode(int ParentID, int NodeID)
        {
            try
            {
                // The deleted node is removed only if it is still present. The parent lookup is
                // separate, so a parent missing from the tree skips the refresh even when the
                // child was removed.
                UltraTreeNode Node = this.utMainTree.GetNodeByKey(NodeID.ToString());
                if (Node != null)
                {
                    Node.Remove();
                }

                UltraTreeNode ParentNode = this.utMainTree.GetNodeByKey(ParentID.ToString());
                if (ParentNode != null)
                {
                    MeasurementBusinessLogic.RefershMeasurementViews(ParentID);
                    this.LoadDataForSelectedNode(ParentNode);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "DeleteNode(int ParentID, int NodeID)");
            }
        }

        /// <summary>
        /// Edit Tree node -> only text and image
        /// </summary>
        private void EditTreeNode(int NodeID)
        {
            try
            {
                UltraTreeNode Node = this.utMainTree.GetNodeByKey(NodeID.ToString());

                if (Node != null)
                {
                    // Requires a TreeNodeView for NodeID. For a category view the as-cast gives
                    // null and nothing changes; EditMeasurementNode handles those nodes.
                    TreeNodeView NodeView = NodeBusinessLogic.TreeNodes[NodeID] as TreeNodeView;

                    if (NodeView != null)
                    {
                        // The old text is kept so that later steps can tell whether the node was
                        // renamed.
                        string OldText = Node.Text;
                        Node.Text = NodeView.NodeName;

                        // Left images are cleared and rebuilt in the same order AddTreeNode uses,
                        // so changed icons replace the old ones instead of piling up.
                        Node.LeftImages.Clear();

                        for (int i = 0; i < NodeView.NodeIcons.Count; i++)
                        {
                            Node.LeftImages.Add(NodeView.NodeIcons[i].SystemImage);
                        }

                        if (NodeView.AlarmLevel != null)
                        {
                            Node.LeftImages.Add(NodeView.AlarmLevel.LevelColor.ColorIcon.SystemImage);
                        }

                        // The navigator is reloaded for this node, and the node is expanded again
                        // if its key is listed in _ExpandedList.
                        this._Navigator.LoadPoints(Node);
                        if (this._ExpandedList.Contains(Node.Key))
                        {
                            Node.Expanded = true;
                        }

                        // Only a rename refills both survey lists and refreshes the full path held
                        // in the measurement views.
                        if (Node.Text != OldText)
                        {
                            this.FillSurveyList(this.utGARRALIA270);
                            this.FillSurveyList(this.utIXVILIO);

                            MeasurementBusinessLogic.RefreshMeasurementViewFullPath(NodeID);
                        }

                        // When the edited node is active, measurements are reloaded only after a
                        // rename. When it is not active, it is loaded in full and becomes the
                        // active node.
                        if (this._ActiveNodeKey == NodeID)
                        {
                            if (Node.Text != OldText)
                            {
                                this.LoadMeasurements();
                            }
                        }
                        else
                        {
                            this.LoadDataForSelectedNode(Node);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "EditTreeNode(int NodeID)");
            }
        }

        /// <summary>
        /// Edit measurement node -> only text
        /// </summary>
        private void EditMeasurementNode(int NodeID)
        {
            try
            {
                UltraTreeNode Node = this.utMainTree.GetNodeByKey(NodeID.ToString());

                if (Node != null)
                {
                    // Only a CategoryView is edited here. Text is the only tree property updated;
                    // the node's icons stay as they are.
                    CategoryView NodeView = NodeBusinessLogic.TreeNodes[NodeID] as CategoryView;

                    if (NodeView != null)
                    {
                        string OldText = Node.Text;
                        Node.Text = NodeView.NodeName;

                        // A rename triggers the same survey list refill and full path refresh as
                        // in EditTreeNode.
                        if (Node.Text != OldText)
                        {
                            this.FillSurveyList(this.utGARRALIA270);
                            this.FillSurveyList(this.utIXVILIO);

                            MeasurementBusinessLogic.RefreshMeasurementViewFullPath(NodeID);
                        }

                        // A node that is not yet active is made active, and only its measurements
                        // are loaded, not the full set of panes that LoadDataForSelectedNode
                        // fills. An already active node is not reloaded, even after a rename.
                        if (this._ActiveNodeKey != NodeID)
                        {
                            this._ActiveNodeKey = Convert.ToInt32(Node.Key);
                            this.utMainTree.ActiveNode = Node;
                            this.LoadMeasurements();
                            this.utMainTree.ActiveNode.Selected = true;
                            this.utMainTree.Focus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "EditMeasurementNode(int NodeID)");
            }
        }

        #endregion Utility

        #endregion Methods
    }
}
