/*
 * Manages the main form's working environment: choosing or renaming the default database,
 * restoring a saved layout, clearing and rebuilding the tree views, survey lists and graph
 * windows, refreshing the bottom-pane alarm totals, and opening domain graphs and quick views for
 * measurements. The form fields _ExpandedList, _170ExpandedList, _270ExpandedList,
 * _MeasureExpandedList, _ActiveMeasure and _ActiveNodeKey are shared by these methods, as are the
 * two quick-view forms frmTime and frmBasic. ClearEnvironment empties the controls and closes
 * windows, and ClearVariables resets the remembered state. DisplayDefaultDatabaseTree rebuilds the
 * main tree through LoadMainTree, then selects the active node and loads its data. Each method
 * catches its own exceptions and reports them through DisplayException or the log instead of
 * passing them to the caller.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Shared;
using RentaZo.Base_Classes;
using RentaZo.Database;
using RentaZo.Node;
using RentaZo.Measurement;
using RentaZo.Login;
using RentaZo.DomainGraphs;
using RentaZo.Alarm;
using RentaZo.Sensor;
using RentaZo.Persistency.DAL;
using RentaZo.Views.TreeView;
using RentaZo.Views.Alarm;

namespace RentaZo
{
	public partial class MainForm : System.Windows.Forms.Form
	{

        #region Form Operation

        /// <summary>
        /// Opens the database list dialog and reacts to how it closed. Completted with Browse means
        /// a database was chosen, and the whole environment is rebuilt for it. Completted with
        /// EditEntry means an entry was edited, and only the current database's tree caption is
        /// refreshed. Any other outcome clears everything, but only when no current database
        /// remains.
        /// </summary>
        private void mnuCreateNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Users without write rights return here, before the dialog ever opens.
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;

                // The schema is copied before the dialog runs. Comparing it with the connection
                // settings afterwards shows whether the chosen database moved the application to
                // another schema.
                string prevSchema = DAShared.ConnectionSettings.Schema ;
                frmNodeList dbList = new frmNodeList(NodeBusinessLogic.TreeNodeTypes.Database);
                dbList.ShowDialog();

                if (dbList.CurrentStatus == BLShared.UIStatus.Completted && dbList.CurrentMode == BLShared.UIModes.Browse)
                {
                    UltraTreeNode rescueNode = null;
                    // On a schema change, alarms from the old schema are dropped and the rescue
                    // database node is removed. IsRescueDBLoaded is also reset, so the rescue tree
                    // is loaded from scratch further down.
                    if (prevSchema != DAShared.ConnectionSettings.Schema)
                    {
                        AlarmBusinessLogic.AlarmList.Clear();
                        //clear out rescue database
                        if (BLShared.RescueDatabaseID.HasValue == true)
                        {
                            rescueNode = utMainTree.GetNodeByKey(BLShared.RescueDatabaseID.ToString());
                            if (rescueNode != null)
                                rescueNode.Remove();
                            // The removed node is not kept in this branch; the block below may
                            // look it up again by the same key.
                            rescueNode = null;
                        }
                        NodeBusinessLogic.IsRescueDBLoaded = false;

                    }

                    NodeBusinessLogic nb2 = new NodeBusinessLogic();
                    // The new default database takes the selected node ID, and the schema in
                    // effect before the dialog is passed with it.
                    nb2.SetDefaultDatabase(Convert.ToInt32(dbList.SelectedNodeID), prevSchema);


                    //clear out rescue database
                    if (BLShared.RescueDatabaseID.HasValue == true)
                    {
                        // The rescue node is taken out of the tree again and kept in rescueNode.
                        // When the schema is unchanged, this same node object is handed back to
                        // LoadRescueTree below.
                        rescueNode = utMainTree.GetNodeByKey(BLShared.RescueDatabaseID.ToString());
                        if (rescueNode != null)
                            rescueNode.Remove();
                    }
                    // The controls are emptied before the remembered lists are reset. The current
                    // database key is then written back into the newly emptied _ExpandedList.
                    ClearEnvironment();
                    ClearVariables();
                    if (_ExpandedList.Contains(BLShared.CurrentDatabaseID.ToString()) == false)
                        _ExpandedList.Add(BLShared.CurrentDatabaseID.ToString());
                    // RefreshLists is true and LoadRescueDB is false here. Measurement views and
                    // both survey trees are refilled, and the rescue tree is handled separately
                    // right after.
                    DisplayDefaultDatabaseTree(Convert.ToInt32(BLShared.CurrentDatabaseID), true, false);
                    
                    // A schema change reloads the rescue tree with true and no node. With the same
                    // schema, the node removed earlier is passed back with false; if there was no
                    // rescue node, nothing is loaded.
                    if (prevSchema != DAShared.ConnectionSettings.Schema)
                    {
                        LoadRescueTree(NodeBusinessLogic.TreeNodes, true, null);
                    }
                    else if (rescueNode != null)
                        LoadRescueTree(NodeBusinessLogic.TreeNodes, false, rescueNode);

                }
                else if (dbList.CurrentStatus == BLShared.UIStatus.Completted && dbList.CurrentMode == BLShared.UIModes.EditEntry)
                {
                    // Only an edit to the database currently shown changes the tree, by copying
                    // the cached DatabaseView name onto its root node. Edits to other databases
                    // leave the tree untouched.
                    if (dbList.SelectedNodeID == BLShared.CurrentDatabaseID)
                    {
                        DatabaseView nodeView = NodeBusinessLogic.TreeNodes[BLShared.CurrentDatabaseID.Value] as DatabaseView;

                        UltraTreeNode utNode = utMainTree.GetNodeByKey(BLShared.CurrentDatabaseID.ToString());
                        if (utNode != null)
                        {
                            utNode.Text = nodeView.NodeName;
                        }
                    }
                }
                else  if (BLShared.CurrentDatabaseID == null)
                {
                    // Reached when the dialog ended some other way and no current database is set.
                    // Both the remembered state and the controls are cleared.
                    ClearVariables();
                    ClearEnvironment();
                }
            }
            catch (Exception ex)
            {
                // The string passed along is the method signature, which identifies where the
                // exception came from.
                DisplayException(ex, "mnuCreateNew_Click(object sender, EventArgs e)");
            }
        }

        #endregion

        #region Preference Functions

        /// <summary>
        /// Restores a saved layout from BLShared.LayoutSettings. The dock layout is loaded first,
        /// and the pane menu checks are synced with it. Everything else depends on
        /// ValidateLayoutSettings accepting the saved database node: node selection, bottom group,
        /// measurement filter, measurement and survey selection, graph windows, quick views, tab
        /// indices, connector style and tree focus.
        /// </summary>
        private void ApplyLayoutSettings()
		{
			try
			{
                if (BLShared.LayoutSettings != null)
                {
                    LayoutConfig layout = BLShared.LayoutSettings;
                    UltraTreeNode tNode;

                    #region Layout Manager Configuration
                    // When the saved dock manager version differs, neither XML file is loaded and
                    // the dock manager keeps its current layout. When the versions match, the
                    // per-user file wins over the default file.
                    if (layout.DockManagerVersion == BLShared.DocManagerVersion)
                    {
                        if (System.IO.File.Exists(BLShared.UserDockConfigFileName))
                        {
                            udmDocManager.LoadFromXML(BLShared.UserDockConfigFileName);
                        }
                        else if (System.IO.File.Exists(BLShared.DockConfigFileName))
                        {
                            udmDocManager.LoadFromXML(BLShared.DockConfigFileName);
                        }

                    }
                    //fill pane check boxes


                    if (udmDocManager.ControlPanes["dBotPane"].Closed) bottomPaneToolStripMenuItem.Checked = false;
                    else bottomPaneToolStripMenuItem.Checked = true;
                    // Each pane menu item ends up checked only when its pane is open. These lines
                    // run whether or not an XML file was loaded.
                    if (udmDocManager.ControlPanes["dTopPane"].Closed) topPaneToolStripMenuItem.Checked = false;
                    else topPaneToolStripMenuItem.Checked = true;
                    if (udmDocManager.ControlPanes["dRightPane"].Closed) rightPaneToolStripMenuItem.Checked = false;
                    else rightPaneToolStripMenuItem.Checked = true;

                    #endregion
                    
                        // If validation fails, none of the selection, filter, graph or tab
                        // settings below are applied.
                        if (ValidateLayoutSettings(layout.DatabaseNode) == true)
                        {
                            if (layout.SelectedNodeID.HasValue == true)
                            {
                                // Tree nodes are keyed by the string form of their ID. A saved
                                // node that is no longer in the tree is skipped silently.
                                tNode = utMainTree.GetNodeByKey(layout.SelectedNodeID.ToString());
                                if (tNode != null)
                                {
                                    tNode.Selected = true;
                                    utMainTree.ActiveNode = tNode;
                                    // Setting ActiveNode is followed by an explicit
                                    // LoadDataForSelectedNode call, so the panes show data for the
                                    // restored node.
                                    LoadDataForSelectedNode(utMainTree.ActiveNode);
                                }
                            }

                        #region Bottom Pane Expand Groups

                        if (layout.BottomGroupSelectedID.HasValue == true)
                        {
                            // The saved group ID is used directly as an index into the explorer
                            // bar's Groups collection.
                            ueBottomPaneGroup.SelectedGroup = ueBottomPaneGroup.Groups[Convert.ToInt32(layout.BottomGroupSelectedID)];
                        }
                        #endregion

                        #region Measurement Filter
                        // An empty saved filter leaves the text box as it is, but the filter
                        // panel's visibility is always set from FilterVisible.
                        if (layout.MeasureFilter != string.Empty)
                            txtDavFilter.Text = layout.MeasureFilter;

                        pDavFilter.Visible = Convert.ToBoolean(layout.FilterVisible);
                        #endregion

                        // The measurement selection is restored first, then each survey tree is
                        // restored from its own saved selection.
                        SelectMeasurement(layout.MeasureSelected, layout.MeasureActive);
                        SelectSurvey(utGARRALIA270, layout.Selected270survey);
                        SelectSurvey(utIXVILIO, layout.Selected170survey);

                        // The boolean picks the list: false for plain statistic trends and true
                        // for overlays. For domain graphs, true means time domain and false means
                        // frequency domain.
                        LoadBasicTrendingGraphs(layout.StatTrendGraphs, false);
                        LoadBasicTrendingGraphs(layout.StatTrendOverlayGraphs, true);
                        LoadDomainGraphs(layout.TimeDomainGraphs, true);
                        LoadDomainGraphs(layout.FrqDomainGraphs, false);

                        ShowQuickView(layout.StatQuickView);
                        ShowQuickView(layout.DynamicQuickView);

                        // Saved tab indices index the Tabs collections directly. If one is out of
                        // range, the exception ends the method, and the steps after it are not
                        // applied.
                        utabTopPane.SelectedTab = utabTopPane.Tabs[layout.TopTabSelectedIndex];
                        utBottomPane.SelectedTab = utBottomPane.Tabs[layout.BottomTabSelectedIndex];

                        utMainTree.NodeConnectorStyle = layout.ConnectorStyle;

                        // Place the focus on main tree
                        utMainTree.Select();
                        // Select is called before Focus so the main tree both becomes the active
                        // control and takes keyboard focus.
                        utMainTree.Focus(); 
                        }
                    }
			}
			catch(Exception ex)
			{
                // Only the exception message is written to the log, at Error level. The user sees
                // no dialog, and any steps not yet reached stay unapplied.
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
				
			}
		}

		/// <summary>
		/// Copies the saved expansion lists and the active measurement from the layout into the
		/// form's fields. With no layout loaded, the fields keep their current values.
		/// </summary>
		private void SetLayoutVariables()
		{
			try
			{
                if (BLShared.LayoutSettings != null)
                {
                    LayoutConfig layout = BLShared.LayoutSettings;

                    _ExpandedList = layout.NodeExpanded;
                    _170ExpandedList = layout.Expanded170;
                    _270ExpandedList = layout.Expanded270;
                    _MeasureExpandedList = layout.MeasureExpanded;
                    _ActiveMeasure = layout.MeasureActive;
                }
			}
			catch(Exception ex)
			{
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}
		#endregion

		#region Load Environment

		/// <summary>
		/// Resets the remembered tree and measurement state. The four expansion lists are emptied
		/// in place, the active measurement becomes an empty string, and the active node key and
		/// survey list become null.
		/// </summary>
		private void ClearVariables()
		{
			try
			{
				// Clear needs each list to exist. If one throws, the fields after it are not
				// reset, and the exception is only reported.
				_ExpandedList.Clear();
				_170ExpandedList.Clear();
				_270ExpandedList.Clear();
				_MeasureExpandedList.Clear();
				_ActiveMeasure = String.Empty;
				_ActiveNodeKey = null ;
				_ActiveSurveyList = null;
			}
			catch(Exception ex)
			{
				DisplayException(ex, "ClearVariables()");
			}
		}

		/// <summary>
		/// Returns the form to an empty state: all three trees are emptied, both quick-view forms
		/// are closed, every trend and domain graph is removed, and the three grids are unbound and
		/// hidden. The add-to-list menu and the alarm indicators are then rebuilt for that empty
		/// state.
		/// </summary>
		private void ClearEnvironment()
		{
			try
			{
				utMainTree.Nodes.Clear();
				utGARRALIA270.Nodes.Clear();
				utIXVILIO.Nodes.Clear();
				// The GARRALIA270 tab is made visible again, whatever had hidden it before.
				utabTopPane.Tabs["GARRALIA270"].Visible = true;

	
				if(frmBasic != null)
				{
					frmBasic.Close();
					// The field is set to null after Close, so later null checks, such as those in
					// LoadQuickView, treat the window as gone.
					frmBasic = null;
				}

				if(frmTime != null)
				{
					frmTime.Close();
					frmTime = null;
				}

                // Statistic trend, time-domain and frequency-domain graph windows are removed
                // through their registries; LoadGraph adds to the domain registries.
                RentaZo.Basic_Trending.TrendingGraph.RemoveAllGraphs_StatTrend();
                DomainGraph.RemoveAllTimeDomainGraphs();
                DomainGraph.RemoveAllFrequencyDomainGraphs();

                ugMeasurementList.DataBindings.Clear();
                ugMeasurementList.Visible = false;
                ugAlarmList.DataBindings.Clear();
                ugAlarmList.Visible = false;
                this.ugEventList.DataBindings.Clear();
                this.ugEventList.Visible = false;
                // The add-to-list menu is rebuilt after the grids are unbound.
                LoadAndCreate_AddToListMeanu();

                // Passing false takes the unfiltered path. Without an active tree node, that
                // method stops after writing the measurement count header.
                FilleBottomPaneIndicators(false);
                
            }
			catch(Exception ex)
			{
                DisplayException(ex, "ClearEnvironment()");
			}
		}
		#endregion

		#region Tree View Helper

        /// <summary>
        /// Rebuilds the display for BLShared.CurrentDatabaseID. The environment is cleared first.
        /// If a current database exists, the persistence caches are reloaded and timed, the
        /// database key is added to _ExpandedList, the tree is built with the rescue database, and
        /// the survey lists are filled. With no current database, only the clearing happens.
        /// </summary>
        private void DisplayDefaultDatabaseTree()
        {
            try
            {
                ClearEnvironment();

                if (BLShared.CurrentDatabaseID.HasValue)
                {
                    // Persistence manager refresh performance cache
                    DateTime reloadPerformanceCachesStart = DateTime.Now;
                    PersistenceFacade.GetInstance.ReloadPerformanceCaches();
                    DateTime reloadPerformanceCachesEnd = DateTime.Now;
                    // The duration is the difference of two DateTime.Now readings in seconds, so a
                    // start at 10:00:00.0 and an end at 10:00:02.5 logs 2.5. It is written at
                    // Verbose level.
                    Log.Instance.LogMsg(string.Format("ReloadPerformanceCaches() - duration : {0}", (reloadPerformanceCachesEnd - reloadPerformanceCachesStart).TotalSeconds), Log.Level.Verbose);

                    if (_ExpandedList.Contains(BLShared.CurrentDatabaseID.ToString()) == false)
                        _ExpandedList.Add(BLShared.CurrentDatabaseID.ToString());

                    // This overload passes RefreshLists as false, so the survey lists are filled
                    // by CreateSurveyLists on the next line instead.
                    DisplayDefaultDatabaseTree(Convert.ToInt32(BLShared.CurrentDatabaseID), true);
                    CreateSurveyLists();
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "DisplayDefaultDatabaseTree()");
            }
        }

		/// <summary>
		/// Forwards with RefreshLists set to false, so measurement views and survey trees are not
		/// refilled.
		/// </summary>
		private void DisplayDefaultDatabaseTree(int ActiveNodeID, bool LoadRescueDB)
		{
			try
			{
				DisplayDefaultDatabaseTree(ActiveNodeID, false, LoadRescueDB);
			}
			catch(Exception ex)
			{
				DisplayException(ex, "DisplayDefaultDatabaseTree(int ActiveNodeID)");
			}
		}

        /// <summary>
        /// Builds the main tree from NodeBusinessLogic.TreeNodes, optionally refills the
        /// measurement views and both survey trees, then makes ActiveNodeID the active, selected
        /// node and loads its data. If TreeNodes is empty, the environment is cleared instead.
        /// </summary>
        private void DisplayDefaultDatabaseTree(int ActiveNodeID, bool RefreshLists, bool LoadRescueDB)
        {
            try
            {
                if (NodeBusinessLogic.TreeNodes.Count > 0)
                {
                    DateTime loadMainTreeStart, loadMainTreeEnd;
                    double temp1;

                    // BeginUpdate and EndUpdate enclose LoadMainTree so the tree is not redrawn
                    // for each node as it is added.
                    utMainTree.BeginUpdate();

                    loadMainTreeStart = DateTime.Now;   
                    LoadMainTree(NodeBusinessLogic.TreeNodes, LoadRescueDB);
                    loadMainTreeEnd = DateTime.Now;
                    temp1 = loadMainTreeEnd.Subtract(loadMainTreeStart).TotalSeconds;

                    utMainTree.EndUpdate();
                    if (RefreshLists)
                    {
                        MeasurementBusinessLogic.RefershMeasurementViews(ActiveNodeID);
                        FillSurveyList(utGARRALIA270);
                        FillSurveyList(utIXVILIO);
                    }

                    // ActiveNodeID must be the key of a node that LoadMainTree placed in the tree,
                    // because the next line uses the node that is found.
                    utMainTree.ActiveNode = utMainTree.GetNodeByKey(ActiveNodeID.ToString());
                    
                    utMainTree.ActiveNode.Selected = true;
                    _ActiveNodeKey = ActiveNodeID;
                    // Along with the new active node key, _SourceOldNodeParentID is cleared.
                    _SourceOldNodeParentID = null;
                    LoadDataForSelectedNode(utMainTree.ActiveNode);
                }
                else
                    ClearEnvironment();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "DisplayDefaultDatabaseTree(int ActiveNodeID, bool RefershLists)");
            }
        }

        /// <summary>
        /// Fills both survey trees, then rebuilds the add-to-list menu so it matches them.
        /// </summary>
        private void CreateSurveyLists()
		{
			try
			{
                FillSurveyList(utGARRALIA270);
				
				FillSurveyList(utIXVILIO);
                LoadAndCreate_AddToListMeanu();
            }
			catch(Exception ex)
			{
                DisplayException(ex, "CreateSurveyLists()");
			}
		}
		#endregion

		#region Alarm List/Total
		/// <summary>
		/// Rebuilds the kTotal group in the bottom pane. The header shows a localized label with
		/// the number of visible measurement rows; if the label text is L and 12 rows are visible,
		/// the header reads "L 12". Then three items are added: the alert, warning and danger
		/// counts, each with its icon and tooltip. When Filtered is true, the counts cover only the
		/// categories of visible grid rows. Otherwise they cover the active tree node.
		/// </summary>
		public void FilleBottomPaneIndicators(bool Filtered)
		{
			try
			{
                // The header label comes from _ResForm, while the tooltips below come from
                // _ResManager.
                string meas = _ResForm.GetString("ultraExplorerBarGroup7.Text", BLShared.CurrentUICulture);
                ueAlarmTotal.Groups["kTotal"].Items.Clear();

                ueAlarmTotal.Groups["kTotal"].Text = meas + " " + ugMeasurementList.Rows.VisibleRowCount.ToString();
                
                // Without an active tree node, only the header is updated and no count items are
                // added.
                if (utMainTree.ActiveNode == null)
                    return;

                SelectedAlarmCountView alarmLevel=null;

                NodeBusinessLogic nb = new NodeBusinessLogic();

                if (Filtered == true)
                {
                    List<string> categoryList = new List<string>();
                    // Each row that is not hidden adds its CategoryID. Repeated categories are
                    // added again, not merged.
                    for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                    {
                        if (ugMeasurementList.Rows[i].Hidden == false)
                            categoryList.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                    }

                   // When every row is hidden, no count is requested, and the method returns after
                   // the header.
                   if (categoryList.Count > 0 )
                        alarmLevel = NodeBusinessLogic.RetrieveAlarmLevelCount(categoryList);

                }
                else
                {
                    // The active node's key must parse as an integer node ID.
                    alarmLevel = NodeBusinessLogic.GetAlarmLevelCount(Convert.ToInt32(utMainTree.ActiveNode.Key));
                }
                
                // Neither path produced counts, so the group keeps only its header text.
                if (alarmLevel == null)
                    return;
                
                UltraExplorerBarItem normalItem = new UltraExplorerBarItem("kAlert");
                normalItem.Settings.AppearancesSmall.Appearance.Image = alarmLevel.AlertIcon;
                normalItem.Text = alarmLevel.AlertCount.ToString();
                // The resource text holds the two-character sequences \n and \r. These Replace
                // calls turn them into real line breaks for a multi-line tooltip.
                normalItem.ToolTipText = _ResManager.GetString("z_alerttooltip", BLShared.CurrentUICulture).Replace(@"\n", "\n").Replace(@"\r", "\r"); ;
				
                ueAlarmTotal.Groups["kTotal"].Items.Add(normalItem);

                UltraExplorerBarItem warningItem = new UltraExplorerBarItem("kWarning");
                warningItem.Settings.AppearancesSmall.Appearance.Image = alarmLevel.WarningIcon;
				warningItem.Text = alarmLevel.WarningCount.ToString();
                warningItem.ToolTipText = _ResManager.GetString("z_warningtooltip", BLShared.CurrentUICulture).Replace(@"\n", "\n").Replace(@"\r", "\r"); ;
				ueAlarmTotal.Groups["kTotal"].Items.Add(warningItem);

                UltraExplorerBarItem dangerItem = new UltraExplorerBarItem("kDanger");
                dangerItem.Settings.AppearancesSmall.Appearance.Image = alarmLevel.DangerIcon;
				dangerItem.Text = alarmLevel.DangerCount.ToString();
                dangerItem.ToolTipText = _ResManager.GetString("z_dangertooltip", BLShared.CurrentUICulture).Replace(@"\n", "\n").Replace(@"\r", "\r"); ;
				ueAlarmTotal.Groups["kTotal"].Items.Add(dangerItem);
			}
			catch(Exception ex)
			{
				DisplayException(ex, "FilleBottomPaneIndicators(bool Filtered)");
			}	
		}
		#endregion

		#region Measurement Update, Graph/Analysis Buttons
        /// <summary>
        /// Opens a standalone time-domain or frequency-domain window for one measurement's wave
        /// file, or raises an existing one. Under a static licence it returns at once. A missing
        /// wave file produces an information message, and an invalid one produces an error message.
        /// Windows are looked up by category and measurement ID, so each pair has at most one
        /// registered window of each kind.
        /// </summary>
        private void LoadGraph(int CategoryID, int MeasurementID, DomainGraphs.DomainGraphBusinessLogic.DomainGraphs GraphType, frmDynamicTrending.SpecialFFTFunction specialFFTFunction)
        {
            try
            {
                if (Base_Classes.License.LicenseLogic.p_StaticLicence == true)
                    return;
                // IsQuickView is false here; the quick-view loaders set it to true.
                IsQuickView = false;
                NodeBusinessLogic nb = new NodeBusinessLogic();
                MeasurementBusinessLogic mbGraph = new MeasurementBusinessLogic(CategoryID);
                WaveFile WaveReading = mbGraph.RetrieveMeasurementWaveFile(MeasurementID);

                if (WaveReading != null)
                {
                    if (WaveReading.IsValid() == true)
                    {
                        if (GraphType == DomainGraphBusinessLogic.DomainGraphs.TimeDomain)
                        {
                            frmDynamicTrending tdGraph = null;
                            tdGraph = DomainGraph.FindTimeDomainGraph(Convert.ToInt32(WaveReading.CategoryID), Convert.ToInt32(WaveReading.MeasurementID));
                            if (tdGraph == null)
                            {
                                tdGraph = new frmDynamicTrending(frmDynamicTrending.DynamicMode.TimeDomain, WaveReading, frmDynamicTrending.DisplayMode.Graph, frmDynamicTrending.SpecialFFTFunction.None);
                                MeasurementBase measurementBase;
                                // The measurement record is picked by sensor group:
                                // Accelerometer_Extended uses the accelerometer retrieval, and
                                // every other group uses the ultrasound one. It is used only for
                                // its timestamp.
                                if (mbGraph.CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                                {
                                    measurementBase = mbGraph.RetrieveAcceleroDynamicMeasurement(MeasurementID);
                                }
                                else
                                {
                                    measurementBase = mbGraph.RetrieveUltrasoundExtendedMeasurement(MeasurementID);
                                }
                                DateTime myDT = measurementBase.MeasuredDateTime;
                                // The tag joins the node's full path, a slash, the wave file name,
                                // an underscore and the timestamp in a 12-hour format. A reading
                                // at 2:05:09 PM ends with "@02:05:09 PM", using the current
                                // culture's AM/PM designator.
                                tdGraph.Tag = nb.RetrieveNodeFullPath(Convert.ToInt32(WaveReading.CategoryID)) + "/" +
                                    WaveReading.WaveFileName + "_" + myDT.ToString("yyyy") + "-" + myDT.ToString("MM") + "-" + myDT.ToString("dd") + "@" + myDT.ToString("hh") + ":" + myDT.ToString("mm") + ":" + myDT.ToString("ss") + " " + myDT.ToString("tt");
                                tdGraph.MdiParent = this;
                                // The window is registered before Show, so a later
                                // FindTimeDomainGraph for the same pair finds it and only brings
                                // it to the front.
                                DomainGraph.AddTimeDomainGraph(tdGraph);
                                tdGraph.Show();
                            }
                            else
                            {
                                tdGraph.BringToFront();
                            }
                        }
                        else
                        {
                            frmDynamicTrending fdGraph = null;
                            // Which registry is searched depends on specialFFTFunction. None
                            // searches frequency-domain graphs, and VibrationVelocity searches
                            // vibration-velocity graphs. Any other value searches neither, so a
                            // new window is always created.
                            if (specialFFTFunction == frmDynamicTrending.SpecialFFTFunction.None)
                            {
                                fdGraph = DomainGraph.FindFrequencyDomainGraph(Convert.ToInt32(WaveReading.CategoryID), Convert.ToInt32(WaveReading.MeasurementID));
                            }
                            else if (specialFFTFunction == frmDynamicTrending.SpecialFFTFunction.VibrationVelocity)
                            {
                                fdGraph = DomainGraph.FindVibrationVelocityGraph(Convert.ToInt32(WaveReading.CategoryID), Convert.ToInt32(WaveReading.MeasurementID));
                            }
                            
                            // An existing window whose IsFullFTTGraph is false is closed and
                            // replaced by a new one, not reused.
                            if (fdGraph != null && !fdGraph.IsFullFTTGraph)
                            {
                                fdGraph.Close();
                                fdGraph = null;
                            }

                            if (fdGraph == null)
                            {
                                fdGraph = new frmDynamicTrending(frmDynamicTrending.DynamicMode.FrequencyDomain, WaveReading, frmDynamicTrending.DisplayMode.Graph, specialFFTFunction);
                                MeasurementBase measurementBase;
                                if (mbGraph.CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                                {
                                    measurementBase = mbGraph.RetrieveAcceleroDynamicMeasurement(MeasurementID);
                                }
                                else
                                {
                                    measurementBase = mbGraph.RetrieveUltrasoundExtendedMeasurement(MeasurementID);
                                }
                                DateTime myDT = measurementBase.MeasuredDateTime;
                                fdGraph.Tag = nb.RetrieveNodeFullPath(Convert.ToInt32(WaveReading.CategoryID)) + "/" +
                                    WaveReading.WaveFileName + "_" + myDT.ToString("yyyy") + "-" + myDT.ToString("MM") + "-" + myDT.ToString("dd") + "@" + myDT.ToString("hh") + ":" + myDT.ToString("mm") + ":" + myDT.ToString("ss") + " " + myDT.ToString("tt");
                                fdGraph.MdiParent = this;

                                // Registration uses the same specialFFTFunction split as the
                                // lookup above. With any other value, the window is shown but not
                                // registered.
                                if (specialFFTFunction == frmDynamicTrending.SpecialFFTFunction.None)
                                {
                                    DomainGraph.AddFrequencyDomainGraph(fdGraph);
                                }
                                else if (specialFFTFunction == frmDynamicTrending.SpecialFFTFunction.VibrationVelocity)
                                {
                                    DomainGraph.AddVibrationVelocityGraph(fdGraph);
                                }
                                
                                fdGraph.Show();
                            }
                            else
                            {
                                fdGraph.BringToFront();
                            }
                        }
                        // After a graph is opened or raised, focus goes back to the main tree.
                        utMainTree.Focus();
                    }
                    else
                    {
                        string strMsg = _ResManager.GetString("z_msgerrreadingwave", BLShared.CurrentUICulture).Replace(@"\n", "\n");
                        string strCap = _ResManager.GetString("z_caperrreadingwave", BLShared.CurrentUICulture).Replace(@"\n", "\n");
                        MessageBox.Show(strMsg, strCap, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    string strMsg = _ResManager.GetString("z_msgnoattachwave", BLShared.CurrentUICulture).Replace(@"\n", "\n");
                    string strCap = _ResManager.GetString("z_capnoattachwave", BLShared.CurrentUICulture).Replace(@"\n", "\n");
                    MessageBox.Show(strMsg, strCap, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadGraph(int CategoryID, int MeasurementID,DomainGraphs.DomainGraphBusinessLogic.DomainGraphs GraphType)");
            }
        }

		/// <summary>
		/// Shows a time-domain quick view for one measurement in frmTime. If frmTime already shows
		/// the same category and measurement, nothing changes. Otherwise the old quick view closes,
		/// frmBasic is always closed, and a new quick view is created. A missing or invalid wave
		/// file leaves no quick view open and shows no message.
		/// </summary>
		private void LoadQuickView(int CategoryID, int MeasurementID)
		{
			 try
			 {
                if (Base_Classes.License.LicenseLogic.p_StaticLicence == true)
                    return;

                if (frmTime != null)
                {
                    if (frmTime.CurrentWaveFile != null)
                    {
                        // Both the category ID and the measurement ID must match for the current
                        // quick view to be kept.
                        if (Convert.ToInt32(frmTime.CurrentWaveFile.CategoryID) == CategoryID && Convert.ToInt32(frmTime.CurrentWaveFile.MeasurementID) == MeasurementID)
                            return;
                        else
                        {
                            frmTime.Close();
                            frmTime = null;
                        }
                    }
                    else
                    {
                        frmTime.Close();
                        frmTime = null;
                    }
                }

                if (frmBasic != null)
                {
                    frmBasic.Close();
                    frmBasic = null;
                }

                IsQuickView = true;
                NodeBusinessLogic nb = new NodeBusinessLogic();
                MeasurementBusinessLogic mbGraph = new MeasurementBusinessLogic(CategoryID);
                WaveFile WaveReading = mbGraph.RetrieveMeasurementWaveFile(MeasurementID);

                if (WaveReading != null)
                {
                    if (WaveReading.IsValid() == true)
                    {
                        // The new form is stored in frmTime and in DomainGraph.QuickView, so this
                        // method and ClearEnvironment can close it later.
                        frmTime = new frmDynamicTrending(frmDynamicTrending.DynamicMode.TimeDomain, WaveReading, frmDynamicTrending.DisplayMode.QuickView, frmDynamicTrending.SpecialFFTFunction.None);
                        string strText = _ResManager.GetString("z_txtquickview", BLShared.CurrentUICulture);
                        frmTime.Text = strText;
                        MeasurementBase measurementBase;
                        if (mbGraph.CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                        {
                            measurementBase = mbGraph.RetrieveAcceleroDynamicMeasurement(MeasurementID);
                        }
                        else
                        {
                            measurementBase = mbGraph.RetrieveUltrasoundExtendedMeasurement(MeasurementID);
                        }
                        DateTime myDT = measurementBase.MeasuredDateTime;
                        frmTime.Tag = nb.RetrieveNodeFullPath(CategoryID) + "/" +
                            WaveReading.WaveFileName + "_" + myDT.ToString("yyyy") + "-" + myDT.ToString("MM") + "-" + myDT.ToString("dd") + "@" + myDT.ToString("hh") + ":" + myDT.ToString("mm") + ":" + myDT.ToString("ss") + " " + myDT.ToString("tt");
                        frmTime.MdiParent = this;
                        DomainGraph.QuickView = frmTime;
                        frmTime.Show();
                    }
                }
			 }
			 catch(Exception ex)
			 {
                 DisplayException(ex, "LoadQuickView(int CategoryID, int MeasurementID)");
			 }
		}

		/// <summary>
		/// Shows a quick view for a tree node; an active tree node is required, although the node
		/// shown is the one given by nodeID. Both existing quick views are closed first. Only
		/// Category nodes continue. Extended categories get a time-domain view of their latest wave
		/// file, and other categories get a maximized static trending view.
		/// </summary>
		private void LoadQuickView(int nodeID)
		{
			try
			{
                if (utMainTree.ActiveNode == null)
                    return;

                if (frmBasic != null)
                {
                    frmBasic.Close();
                    frmBasic = null;
                }

                if (frmTime != null)
                {
                    frmTime.Close();
                    frmTime = null;
                }

                IsQuickView = true;
                NodeBusinessLogic nb = new NodeBusinessLogic();
                NodeBase nbBase = nb.RetrieveNode(nodeID);
				
                // Nodes of any other type end here, with both quick views already closed.
                if (nbBase.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
				{
					// The as cast expects Category nodes to be MeasurementNode instances.
					MeasurementNode mNode = nbBase as MeasurementNode;
					MeasurementBusinessLogic mb = new MeasurementBusinessLogic(Convert.ToInt32(mNode.NodeID));
                    if (mNode.IsExtended == true)
					{
                        // The licence check runs after both windows were closed, so under a static
                        // licence an extended category ends with no quick view at all.
                        if (Base_Classes.License.LicenseLogic.p_StaticLicence == true)
                            return;
                        WaveFile WaveReading = mb.RetrieveLastMeasurementWaveFile();
                        if (WaveReading != null)
                        {
                            if (WaveReading.IsValid() == true)
                            {
                                frmTime = new frmDynamicTrending(frmDynamicTrending.DynamicMode.TimeDomain, WaveReading, frmDynamicTrending.DisplayMode.QuickView, frmDynamicTrending.SpecialFFTFunction.None);
                                string strText = _ResManager.GetString("z_txtquickview", BLShared.CurrentUICulture);
                                frmTime.Text = strText;
                                MeasurementBase measurementBase;
                                // The sensor group is read from the node's category detail instead
                                // of from the MeasurementBusinessLogic instance.
                                if (mNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                                {
                                    measurementBase = mb.RetrieveAcceleroDynamicMeasurement(Convert.ToInt32(WaveReading.MeasurementID));
                                }
                                else
                                {
                                    measurementBase = mb.RetrieveUltrasoundExtendedMeasurement(Convert.ToInt32(WaveReading.MeasurementID));
                                }
                                DateTime myDT = measurementBase.MeasuredDateTime;
                                frmTime.Tag = nb.RetrieveNodeFullPath(Convert.ToInt32(mNode.NodeID)) + "/" +
                                    WaveReading.WaveFileName + "_" + myDT.ToString("yyyy") + "-" + myDT.ToString("MM") + "-" + myDT.ToString("dd") + "@" + myDT.ToString("hh") + ":" + myDT.ToString("mm") + ":" + myDT.ToString("ss") + " " + myDT.ToString("tt");
                                frmTime.MdiParent = this;
                                DomainGraph.QuickView = frmTime;
                                frmTime.Show();
                            }
                        }
					}
					else
					{
                        // A category with no measurements returns here, leaving both quick-view
                        // fields null.
                        if (mb.IsMeasurementAvailable() == false)
                            return; 
						frmBasic = new Basic_Trending.frmStaticTrending(nodeID) ;
                        string strText = _ResManager.GetString("z_txtquickview", BLShared.CurrentUICulture);
                        frmBasic.Text =strText;
						// The static view is opened with its graph disabled and registered as
						// TrendingGraph.QuickView.
						frmBasic.DisableGraph();
						frmBasic.MdiParent = this;
						frmBasic.WindowState = FormWindowState.Maximized;
						// The tag holds only the node path, with no file name or timestamp.
						frmBasic.Tag = nb.RetrieveNodeFullPath(nodeID) ; 
                        Basic_Trending.TrendingGraph.QuickView = frmBasic;
						frmBasic.Show();
					}
				}
			}
			catch(Exception ex)
			{
                DisplayException(ex, "LoadQuickView()");
			}
		}

		#endregion 
    }
}
