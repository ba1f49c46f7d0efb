/*
 * Records the main window's UI layout as the user works, writes it out when the form closes, and
 * reapplies it later; it also keeps open graph windows in step with measurement changes. Expand
 * and collapse handlers keep the lists of expanded keys current, so at closing SaveCurrentUIView
 * only has to gather those lists plus snapshots from the Get helpers and pass one LayoutConfig to
 * BLShared.SaveLayoutSettings. Selections and open graphs are stored as comma-joined
 * "parent,child" strings, and the Select, Load and ShowQuickView helpers parse that same format to
 * restore them. ValidateLayoutSettings checks a stored database key against the database that is
 * open now. The last group closes or refreshes static and domain graph windows when measurement
 * nodes are deleted, edited or added.
 */
#region Using References
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Collections.Generic;

using Microsoft.Win32;
using System.Management;
using System.ServiceProcess;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinEditors;

using RentaZo.Node;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.License;
using RentaZo.Base_Classes.XML;
using RentaZo.Basic_Trending;
using RentaZo.DomainGraphs;
using RentaZo.Views.TreeView;
using System.Security.Cryptography;

#endregion
namespace RentaZo
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        //v10.1
        #region Event handlers for saving tree expanded nodes
        private void utGARRALIA270_AfterCollapse(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            // Drops the collapsed node's key so _270ExpandedList holds only nodes that are still
            // open; SaveCurrentUIView stores this list as Expanded270.
            try
            {
                if (_270ExpandedList.Contains(e.TreeNode.Key))
                    _270ExpandedList.Remove(e.TreeNode.Key);
            }
            catch (Exception ex)
            {
                // These tree handlers report errors through DisplayException with their own
                // signature text, while the layout helpers further down only log them.
                DisplayException(ex, "utGARRALIA270_AfterCollapse(object sender, NodeEventArgs e)");        // v10.1
            }
        }

        private void utGARRALIA270_AfterExpand(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            try
            {
                // The Contains guard keeps each key in the list at most once, so a node that is
                // expanded again is not saved twice.
                if (!_270ExpandedList.Contains(e.TreeNode.Key))
                    _270ExpandedList.Add(e.TreeNode.Key);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utGARRALIA270_AfterExpand(object sender, NodeEventArgs e)");        // v10.1
            }
        }

        /// <summary>
        /// Same bookkeeping for utIXVILIO, using _170ExpandedList, which is saved as Expanded170.
        /// </summary>
        private void utIXVILIO_AfterCollapse(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            try
            {
                if (_170ExpandedList.Contains(e.TreeNode.Key))
                    _170ExpandedList.Remove(e.TreeNode.Key);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utIXVILIO_AfterCollapse(object sender, NodeEventArgs e)");        // v10.1
            }
        }

        private void utIXVILIO_AfterExpand(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            try
            {
                // Adds the key only when it is absent, so each expanded node appears once in the
                // saved list.
                if (!_170ExpandedList.Contains(e.TreeNode.Key))
                    _170ExpandedList.Add(e.TreeNode.Key);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utIXVILIO_AfterExpand(object sender, NodeEventArgs e)");        // v10.1
            }
        } 
        #endregion

        //v10.1
        #region Functions for valid select nodes on database open from last closed
        private bool ValidateLayoutSettings(string Key)
        {
            // Stays false when no database is current, the tree entry is not a DatabaseView,
            // either ID differs, or anything throws, for example a key with no comma, where
            // strList[1] is out of range.
            bool IsValid = false;
            try
            {
                char[] delimiter = new char[] { ',' };
                // Key has the "NodeID,ParentID" form that SaveCurrentUIView writes to
                // DatabaseNode; "12,3" is valid only when the current database node has NodeID 12
                // and ParentID 3.
                string[] strList = Key.Split(delimiter);
                DatabaseView Node;

                if (BLShared.CurrentDatabaseID.HasValue)
                {
                    // The as cast yields null for an entry that is not a DatabaseView, and the
                    // null check then leaves IsValid false.
                    Node = NodeBusinessLogic.TreeNodes[BLShared.CurrentDatabaseID] as DatabaseView;
                    if (Node != null)
                    {
                        // Both IDs are compared as text, so the stored parts must match the
                        // ToString output exactly.
                        if (Node.NodeID.ToString() == strList[0])
                        {
                            if (Node.ParentID.ToString() == strList[1])
                                IsValid = true;
                        }
                    }
                }
            }
            catch (Exception pEx)
            {
                // The error is logged and the method returns false, so a malformed key reads as an
                // invalid layout.
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
            return IsValid;
        }

        private string GetActiveMeasurement()
        {
            // The result is also kept in the _ActiveMeasure field; it is reset to empty first, so
            // no active row or a failure returns an empty string.
            _ActiveMeasure = string.Empty;
            try
            {
                if (ugMeasurementList.ActiveRow != null)
                {
                    // A category row gives only its CategoryID, for example "5".
                    _ActiveMeasure = ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString();
                    // HasParent marks a measurement row in the child band, whose key gets
                    // ",MeasurementID" added, for example "5,17"; child rows must also carry a
                    // CategoryID cell.
                    if (ugMeasurementList.ActiveRow.HasParent())            
                        _ActiveMeasure = _ActiveMeasure +","+ ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString();
                }
            }
            catch (Exception pEx)
            {
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
            return _ActiveMeasure;
        }

        private List<string> GetSelectedMeasurementRows()
        {
            // Returns one key per selected row, in the same format as GetActiveMeasurement; if a
            // row throws, the keys built before it are still returned.
            List<string> SelectList = new List<string>();
            try
            {
                // Keys follow the order of Selected.Rows.
                for (int i = 0; i < ugMeasurementList.Selected.Rows.Count; i++)
                {
                    string Key = ugMeasurementList.Selected.Rows[i].Cells["CategoryID"].Value.ToString();
                    if (ugMeasurementList.Selected.Rows[i].HasParent())            
                        Key = Key +","+ ugMeasurementList.Selected.Rows[i].Cells["MeasurementID"].Value.ToString();

                    SelectList.Add(Key);
                }
            }
            catch (Exception pEx)
            {
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
            return SelectList;
        }

        private void SelectMeasurement(List<string> Selected, string Active)
        {
            try
            {
                // Restoring is skipped entirely when no active key was saved, even if Selected
                // holds keys.
                if (Active != string.Empty)
                {
                    int? CategoryID = null;
                    int? MeasurnID = null;

                    char[] delimiter = new char[] { ',' };
                    string[] strList = Active.Split(delimiter);

                    // Split always returns at least one part, so the category is always parsed;
                    // non-numeric text makes Convert.ToInt32 throw, and the catch ends the whole
                    // restore.
                    if (strList.Length > 0)
                        CategoryID = Convert.ToInt32(strList[0]);
                    if (strList.Length > 1)
                        MeasurnID = Convert.ToInt32(strList[1]);

                    // For each saved key every top-level row is scanned, and for child keys every
                    // row of every child band as well.
                    for (int i = 0; i < Selected.Count; i++)
                    {
                        int? nCatID = null;
                        int? nMsID = null;

                        string[] tempList = Selected[i].Split(delimiter);

                        if (tempList.Length > 0)
                            nCatID = Convert.ToInt32(tempList[0]);
                        if (tempList.Length > 1)
                            nMsID = Convert.ToInt32(tempList[1]);
                     
                        for (int p = 0; p < ugMeasurementList.Rows.Count; p++)
                        {
                            // Category IDs are matched as text; nCatID 5 becomes "5" and is
                            // compared with the cell's text.
                            if (ugMeasurementList.Rows[p].Cells["CategoryID"].Value.ToString() == nCatID.ToString())
                            {
                                // A child key expands the parent row and selects each child row
                                // whose MeasurementID matches; for Active "5,17" and Selected
                                // ["5,17","5,18"], both rows are selected and only 17 becomes
                                // ActiveRow.
                                if(nMsID.HasValue)
                                {
                                    for (int b = 0; b < ugMeasurementList.Rows[p].ChildBands.Count; b++)
                                    {
                                        for (int r = 0; r < ugMeasurementList.Rows[p].ChildBands[b].Rows.Count; r++)
                                        {
                                            if (ugMeasurementList.Rows[p].ChildBands[b].Rows[r].Cells["MeasurementID"].Value.ToString() == nMsID.ToString())
                                            {
                                                // Expanding here raises AfterRowExpanded, which adds
                                                // the category to _MeasureExpandedList unless
                                                // _MeasureAutoExpand is true.
                                                ugMeasurementList.Rows[p].Expanded = true;
                                                ugMeasurementList.Rows[p].ChildBands[b].Rows[r].Selected = true;
                                                // The row becomes active only when both its category
                                                // and its measurement equal the parsed Active pair.
                                                if (ugMeasurementList.Rows[p].Cells["CategoryID"].Value.ToString() == CategoryID.ToString() &&
                                                    ugMeasurementList.Rows[p].ChildBands[b].Rows[r].Cells["MeasurementID"].Value.ToString() == MeasurnID.ToString())
                                                {
                                                    ugMeasurementList.ActiveRow = ugMeasurementList.Rows[p].ChildBands[b].Rows[r];
                                                }
                                            }
                                        }
                                    }
                                }else if (!nMsID.HasValue)
                                {
                                    // A category-only key selects the top-level row; that row
                                    // becomes active when its CategoryID equals the active key's
                                    // category.
                                    ugMeasurementList.Rows[p].Selected = true;

                                    if (ugMeasurementList.Rows[p].Cells["CategoryID"].Value.ToString() == CategoryID.ToString())
                                    {
                                        ugMeasurementList.ActiveRow = ugMeasurementList.Rows[p];
                                    }
                                }                                
                            }
                        }
                    }
                }
            }
            catch (Exception pEx)
            {
                // Any parse or grid error stops the remaining keys; rows already selected stay
                // selected.
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
        }

        private List<string> GetSelectedSurvey(UltraTree SurveyList)
        {
            // Level-0 nodes add their Key; level-1 nodes add "ParentKey,Tag", so parent key "4"
            // with Tag 9 gives "4,9"; deeper nodes are ignored.
            List<string> SurveyKeys = new List<string>();
            try
            {
                for (int i = 0; i < SurveyList.SelectedNodes.Count; i++)
                {
                    if (SurveyList.SelectedNodes[i].Level == 0)
                        SurveyKeys.Add(SurveyList.SelectedNodes[i].Key);
                    else if (SurveyList.SelectedNodes[i].Level == 1)
                        SurveyKeys.Add(SurveyList.SelectedNodes[i].Parent.Key + "," + SurveyList.SelectedNodes[i].Tag.ToString());
                }
            }
            catch (Exception pEx)
            {
                // A null Tag throws here and the keys gathered so far are returned.
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
            return SurveyKeys;
        }

        private void SelectSurvey(UltraTree SurveyList, List<string> SelectKeys)
        {
            try
            {
                // Reverses GetSelectedSurvey over the top two levels only; each match is selected
                // and made ActiveNode, so the last match processed ends up active.
                char[] delimiter = new char[] { ',' };
                
                for (int p = 0; p < SelectKeys.Count; p++)
                {
                    int? ParentID = null;
                    int? ChildID = null;

                    string[] tempList = SelectKeys[p].Split(delimiter);

                    // The parent part must be numeric, or Convert.ToInt32 throws and the keys
                    // after it are not restored.
                    if (tempList.Length > 0)
                        ParentID = Convert.ToInt32(tempList[0]);
                    if (tempList.Length > 1)
                        ChildID = Convert.ToInt32(tempList[1]);

                    for (int i = 0; i < SurveyList.Nodes.Count; i++)
                    {
                        // A child key matches the parent by Key and the child by its Tag text; the
                        // parent node itself is not selected.
                        if (SurveyList.Nodes[i].Key == ParentID.ToString() && ChildID.HasValue)
                        {
                            for (int k = 0; k < SurveyList.Nodes[i].Nodes.Count; k++)
                            {
                                if (SurveyList.Nodes[i].Nodes[k].Tag.ToString() == ChildID.ToString())
                                {
                                    SurveyList.Nodes[i].Nodes[k].Selected = true;
                                    SurveyList.ActiveNode = SurveyList.Nodes[i].Nodes[k];
                                }
                            }
                        }
                        else if (SurveyList.Nodes[i].Key == ParentID.ToString() && !ChildID.HasValue)
                        {
                            SurveyList.Nodes[i].Selected = true;
                            SurveyList.ActiveNode = SurveyList.Nodes[i];
                        }
                    }
                }
                
            }
            catch (Exception pEx)
            {
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
        }

        private List<StatTrendBusinessLogic> GetBasicTrendingGraphs(bool Overlay)
        {
            List<StatTrendBusinessLogic> GraphList = new List<StatTrendBusinessLogic>();
            try
            {
                // Collects the GraphManager of each open static trending window from either the
                // overlay list or the normal list, keeping their order.
                if (Overlay)
                {
                    for (int i = 0; i < TrendingGraph.Overlay_StatTrend.Count; i++)
                        GraphList.Add(TrendingGraph.Overlay_StatTrend[i].GraphManager);
                }
                else
                {
                    for (int i = 0; i < TrendingGraph.GraphList_StatTrend.Count; i++)
                        GraphList.Add(TrendingGraph.GraphList_StatTrend[i].GraphManager);
                }
            }
            catch (Exception pEx)
            {
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
            return GraphList;
        }

        private List<string> GetDynamicGraphs(bool TimeDomain)
        {
            List<string> GraphList = new List<string>();
            try
            {
                if (TimeDomain)
                {
                    for (int i = 0; i < DomainGraph.TimeDomainList.Count; i++)
                    {
                        // Windows with no CurrentWaveFile are skipped, so the list can be shorter
                        // than the number of open windows; each entry is
                        // "CategoryID,MeasurementID".
                        if(DomainGraph.TimeDomainList[i].CurrentWaveFile != null)
                            GraphList.Add(DomainGraph.TimeDomainList[i].CurrentWaveFile.CategoryID.ToString() + "," + DomainGraph.TimeDomainList[i].CurrentWaveFile.MeasurementID.ToString());
                    }
                }else
                {
                    for (int i = 0; i < DomainGraph.FreqDomainList.Count; i++)
                    {
                        if (DomainGraph.FreqDomainList[i].CurrentWaveFile != null)
                            GraphList.Add(DomainGraph.FreqDomainList[i].CurrentWaveFile.CategoryID.ToString() + "," + DomainGraph.FreqDomainList[i].CurrentWaveFile.MeasurementID.ToString());
                    }
                }
            }
            catch (Exception pEx)
            {
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
            return GraphList;
        }

        private void LoadBasicTrendingGraphs(List<StatTrendBusinessLogic> Graphs, bool Overlay)
        {
            try
            {
                for (int i = 0; i < Graphs.Count; i++)
                {
                    // Each saved GraphManager gets a new maximized MDI child window.
                    frmStaticTrending frmNew = new frmStaticTrending(Graphs[i]);
                    frmNew.MdiParent = this;
                    frmNew.WindowState = FormWindowState.Maximized;

                    // The window is added to its list and shown only when VerifyMeasurementNodes
                    // returns true; otherwise it is created but never registered or shown.
                    if (frmNew.VerifyMeasurementNodes())
                    {
                        if (Overlay)
                            TrendingGraph.Overlay_StatTrend.Add(frmNew);
                        else
                            TrendingGraph.GraphList_StatTrend.Add(frmNew);
                        frmNew.Show();
                    }
                }
            }
            catch (Exception pEx)
            {
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
        }

        private void LoadDomainGraphs(List<string> Graphs, bool TimeDomain)
        {
            try
            {
                char[] delimiters = new char[] { ',' };
                for (int i = 0; i < Graphs.Count; i++)
                {
                    // Every entry needs two numeric parts; a missing or bad part throws and stops
                    // loading the graphs that follow.
                    string[] strList = Graphs[i].Split(delimiters);
                    if (TimeDomain)
                        LoadGraph(Convert.ToInt32(strList[0]), Convert.ToInt32(strList[1]), DomainGraphBusinessLogic.DomainGraphs.TimeDomain, frmDynamicTrending.SpecialFFTFunction.None);
                    else
                        LoadGraph(Convert.ToInt32(strList[0]), Convert.ToInt32(strList[1]), DomainGraphBusinessLogic.DomainGraphs.FreqDomain, frmDynamicTrending.SpecialFFTFunction.None);
                }
            }
            catch (Exception pEx)
            {
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
        }

        private void ShowQuickView(StatTrendBusinessLogic Graph)
        {
            try
            {
                // A null Graph leaves any current quick view open.
                if (Graph != null)
                {
                    // frmTime and frmBasic are closed and cleared first, so only one quick-view
                    // window is left open.
                    if (frmTime != null)
                    {
                        frmTime.Close();
                        frmTime = null;
                    }

                    if (frmBasic != null)
                    {
                        frmBasic.Close();
                        frmBasic = null;
                    }

                    // IsQuickView is set before the window is created and shown.
                    IsQuickView = true;
                    frmStaticTrending frmNew = new frmStaticTrending(Graph);
                    frmNew.MdiParent = this;
                    frmNew.WindowState = FormWindowState.Maximized;
                    frmNew.Text = _ResManager.GetString("z_txtquickview", BLShared.CurrentUICulture);
                    // DisableGraph runs before Show, and the title comes from the z_txtquickview
                    // resource in the current UI culture.
                    frmNew.DisableGraph();
                    TrendingGraph.QuickView = frmNew;
                    // The window is kept in both TrendingGraph.QuickView and frmBasic; the next
                    // call closes it through frmBasic.
                    this.frmBasic = frmNew;
                    frmNew.Show();
                }
            }
            catch (Exception pEx)
            {
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
        }

        private void ShowQuickView(string QuickViewKey)
        {
            try
            {
                // An empty key means no dynamic quick view was saved; otherwise it is
                // "CategoryID,MeasurementID", as written to DynamicQuickView.
                if (QuickViewKey != string.Empty)
                {
                    char[] delimiters = new char[] { ',' };

                    string[] quickView = QuickViewKey.Split(delimiters);

                    // Both parts must exist and be numeric, or the error is logged and nothing
                    // loads.
                    LoadQuickView(Convert.ToInt32(quickView[0]), Convert.ToInt32(quickView[1]));
                }
            }
            catch (Exception pEx)
            {
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
        }
        #endregion  

        //v10.1
        #region Event handlers for saving measurement rows expand flag
        private void ugMeasurementList_AfterRowExpanded(object sender, RowEventArgs e)
        {
            // Expansions made while _MeasureAutoExpand is true are not recorded in
            // _MeasureExpandedList.
            if (_MeasureAutoExpand)
                return;

            if (!_MeasureExpandedList.Contains(e.Row.Cells["CategoryID"].Value.ToString()))
                _MeasureExpandedList.Add(e.Row.Cells["CategoryID"].Value.ToString());
        }

        private void ugMeasurementList_AfterRowCollapsed(object sender, RowEventArgs e)
        {
            // Collapses have no such guard, so the category is always removed from the saved list.
            if (_MeasureExpandedList.Contains(e.Row.Cells["CategoryID"].Value.ToString()))
                _MeasureExpandedList.Remove(e.Row.Cells["CategoryID"].Value.ToString());
        }
        #endregion

        //v10.1
        #region Event handler for dispose timer and saving layout xml
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The timer is disposed and the update thread stopped before layout is saved.
                lcheck.DisposeTimer();
                StopThread_StartupCheckUpdates();

                // Dock settings are saved in every case; when BLShared.DBSettingsChanged is set,
                // the stored layout is removed instead of saved. If SaveDockControlSettings
                // throws, the rest of the try block is skipped.
                SaveDockControlSettings();
            
                // if database settings related to layout are changed
                if (!BLShared.DBSettingsChanged)
                    SaveCurrentUIView();
                else
                    BLShared.RemoveLayoutSettings();
            }
            catch (Exception pEx)
            {
                // Logging here still works because Terminate runs after it, in the finally block.
                Log.Instance.LogMsg(pEx.Message, Log.Level.Error);
            }
            finally
            {
                // The log is closed last, after every save and error path has finished.
                Log.Instance.Terminate();
            }
        }

        private void SaveDockControlSettings()
        {
            string DockConfigPath = BLShared.UserDockConfigFileName;
            // Writes the dock layout file, then reopens that same file to check it.
            udmDocManager.SaveAsXML(DockConfigPath);

            XML upXML = new XML(DockConfigPath, "SOAP-ENV:Body");
            upXML.OpenDocument();

            // If any one of the three sections is missing, the user's stored dock settings are
            // removed.
            if (upXML.IsNodeExists("ControlPanes") == false || upXML.IsNodeExists("DefaultGroupSettings") == false ||
               upXML.IsNodeExists("DockableControlPanesCollection") == false)
            {
                // With no UserID, the file written above is left in place unchanged.
                if (BLShared.CurrentUser.UserID != null)
                {
                    BLShared.RemoveCurrentUserDockSettings((int)BLShared.CurrentUser.UserID);
                }
            }
        }

        private void SaveCurrentUIView()
        {
            // The database-specific fields are filled only while a database is open; culture, user
            // and connector style are always saved.
            LayoutConfig layout = new LayoutConfig();

            if (BLShared.CurrentDatabaseID != null)
            {
                DatabaseView Node = NodeBusinessLogic.TreeNodes[BLShared.CurrentDatabaseID] as DatabaseView;

                if (Node != null)
                    layout.DatabaseNode = Node.NodeID.ToString() + "," + Node.ParentID.ToString();  

                layout.DockManagerVersion = BLShared.DocManagerVersion;
                layout.NodeExpanded = _ExpandedList;
                layout.Expanded170 = _170ExpandedList;
                layout.Expanded270 = _270ExpandedList;

                layout.SelectedNodeID = _ActiveNodeKey;

                // There is no try block here; a null SelectedGroup or SelectedTab throws to the
                // FormClosing catch, and SaveLayoutSettings is then not reached.
                layout.BottomGroupSelectedID = ueBottomPaneGroup.SelectedGroup.Index;

                layout.TopTabSelectedIndex = utabTopPane.SelectedTab.Index;
                layout.BottomTabSelectedIndex = utBottomPane.SelectedTab.Index;

                layout.MeasureExpanded = _MeasureExpandedList;
                layout.MeasureSelected = GetSelectedMeasurementRows();
                layout.MeasureActive = GetActiveMeasurement();
                layout.MeasureFilter = txtDavFilter.Text;
                // Convert.ToInt32 turns the visibility flag into 1 or 0.
                layout.FilterVisible = Convert.ToInt32(pDavFilter.Visible);

                layout.Selected270survey = GetSelectedSurvey(utGARRALIA270);
                layout.Selected170survey = GetSelectedSurvey(utIXVILIO);

                layout.StatTrendGraphs = GetBasicTrendingGraphs(false);
                layout.StatTrendOverlayGraphs = GetBasicTrendingGraphs(true);

                if (TrendingGraph.QuickView != null)
                    layout.StatQuickView = TrendingGraph.QuickView.GraphManager;

                layout.TimeDomainGraphs = GetDynamicGraphs(true);
                layout.FrqDomainGraphs = GetDynamicGraphs(false);

                if (DomainGraph.QuickView != null)
                    layout.DynamicQuickView = DomainGraph.QuickView.CurrentWaveFile.CategoryID.ToString() + "," + DomainGraph.QuickView.CurrentWaveFile.MeasurementID.ToString();
            }

            layout.CultureID = BLShared.CurrentCulture.LCID;
            layout.UserID = BLShared.CurrentUser.UserID;
            layout.ConnectorStyle = utMainTree.NodeConnectorStyle;

            BLShared.SaveLayoutSettings(layout);
        } 
        #endregion

        //v10.1
        #region Handler for graph close for mapped nodes
        private void RemoveGraphsForDeletedNodes(List<string> NodeIDs)
        {
            try
            {
                // For each node ID this closes the node's static graph, every overlay that
                // contains it, and every time and frequency domain graph found for it.
                for (int i = 0; i < NodeIDs.Count; i++)
                {
                    // A non-numeric ID throws, is reported through DisplayException, and stops the
                    // IDs after it.
                    frmStaticTrending graph = TrendingGraph.FindGraph_StatTrend(Convert.ToInt32(NodeIDs[i]));
                    if (graph != null)
                        graph.Close();

                    List<frmStaticTrending> overlays = TrendingGraph.FindOverlayGraphs(Convert.ToInt32(NodeIDs[i]));
                    for (int p = 0; p < overlays.Count; p++)
                        overlays[p].Close();

                    List<frmDynamicTrending> timeDomainGraphs = DomainGraph.FindAllTimeDomainGraphs(Convert.ToInt32(NodeIDs[i]));
                    for (int t = 0; t < timeDomainGraphs.Count; t++)
                        timeDomainGraphs[t].Close();

                    List<frmDynamicTrending> frequencyDomainGraphs = DomainGraph.FindAllFrequencyDomainGraphs(Convert.ToInt32(NodeIDs[i]));
                    for (int f = 0; f < frequencyDomainGraphs.Count; f++)
                        frequencyDomainGraphs[f].Close();
                }
            }
            catch (Exception pEx)
            {
                DisplayException(pEx, "RemoveGraphsForDeletedNodes(List<string> NodeIDs)");        // v10.1
            }
        }

        private void RemoveDynamicGraphsForDeleteMeasurements(List<string> Measurements)
        {
            try
            {
                char[] delimiters = new char[] { ',' };

                for (int i = 0; i < Measurements.Count; i++)
                {
                    // Each entry must be "CategoryID,MeasurementID"; one missing part throws and
                    // stops the entries that follow.
                    string[] strList = Measurements[i].Split(delimiters);

                    int CategoryID = Convert.ToInt32(strList[0]);
                    int MeasurementID = Convert.ToInt32(strList[1]);

                    // Only the one time domain and one frequency domain graph for that exact pair
                    // are closed.
                    frmDynamicTrending timeDomain = DomainGraph.FindTimeDomainGraph(CategoryID, MeasurementID);
                    if (timeDomain != null)
                        timeDomain.Close();

                    frmDynamicTrending frqDomain = DomainGraph.FindFrequencyDomainGraph(CategoryID, MeasurementID);
                    if (frqDomain != null)
                        frqDomain.Close();
                }

                // After the closures, the quick view is reloaded for the main tree's active node,
                // whose Key must parse as an integer.
                if (utMainTree.ActiveNode != null)      // v10.1
                    LoadQuickView(Convert.ToInt32(utMainTree.ActiveNode.Key));
            }
            catch (Exception pEx)
            {
                DisplayException(pEx, "RemoveDynamicGraphsForDeleteMeasurements(List<string> Measurements)");        // v10.1
            }
        }

        private void RefreshStaticGraphsForDeleteMeasurements(int MeasurementNodeID)
        {
            try
            {
                // The graphs are refreshed rather than closed, so the static graph and every
                // overlay holding this node stay open.
                frmStaticTrending StaticGraph = TrendingGraph.FindGraph_StatTrend(MeasurementNodeID);
                if (StaticGraph != null)
                    StaticGraph.RefreshGraph();

                List<frmStaticTrending> Overlays = TrendingGraph.FindOverlayGraphs(MeasurementNodeID);
                for (int i = 0; i < Overlays.Count; i++)
                    Overlays[i].RefreshGraph();

            }
            catch (Exception pEx)
            {
                DisplayException(pEx, "RefreshGraphsForEditMeasurement(int MeasurementNodeID)");        // v10.1
            }
        }

        private void RefreshGraphsForEditMeasurement(int MeasurementNodeID, int MeasuerementID)
        {
            try
            {
                // first check if current selected measurement is QuickView measurement
                if (TrendingGraph.QuickView != null && TrendingGraph.QuickView.MainCategoryID == MeasurementNodeID)
                    TrendingGraph.QuickView.RefreshGraph();                    

                frmStaticTrending StaticGraph = TrendingGraph.FindGraph_StatTrend(MeasurementNodeID);
                if (StaticGraph != null)
                    StaticGraph.RefreshGraph();

                List<frmStaticTrending> Overlays = TrendingGraph.FindOverlayGraphs(MeasurementNodeID);
                for (int i = 0; i < Overlays.Count; i++)
                    Overlays[i].RefreshGraph();

                // Domain graphs are looked up by the pair (MeasurementNodeID, MeasuerementID), so
                // the node ID serves as the category ID.
                frmDynamicTrending timeDomain = DomainGraph.FindTimeDomainGraph(MeasurementNodeID, MeasuerementID);
                if (timeDomain != null)
                    timeDomain.RefreshGraph();

                frmDynamicTrending frqDomain = DomainGraph.FindFrequencyDomainGraph(MeasurementNodeID, MeasuerementID);
                if (frqDomain != null)
                    frqDomain.RefreshGraph();
            }
            catch (Exception pEx)
            {
                DisplayException(pEx, "RemoveDynamicGraphsForDeleteMeasurements(List<string> Measurements)");        // v10.1
            }
        }

        // v10.2
        private void RefreshGraphsForNewAddedMeasurement(int MeasurementNodeID)
        {
            try
            {
                // For an added measurement only the static graph and its overlays are refreshed;
                // domain graphs and the quick view are left alone.
                frmStaticTrending StaticGraph = TrendingGraph.FindGraph_StatTrend(MeasurementNodeID);
                if (StaticGraph != null)
                    StaticGraph.RefreshGraph();

                List<frmStaticTrending> Overlays = TrendingGraph.FindOverlayGraphs(MeasurementNodeID);
                for (int i = 0; i < Overlays.Count; i++)
                    Overlays[i].RefreshGraph();
            }
            catch (Exception pEx)
            {
                DisplayException(pEx, "RemoveDynamicGraphsForDeleteMeasurements(List<string> Measurements)");        // v10.1
            }
        } 
        #endregion
    }
}
