/*
 * Handles the main form's user input: activating and clicking rows in the measurement grid,
 * colouring its rows, keyboard commands on the main tree, the alarm grid's context menu, drag and
 * drop in the active survey list, and menu items that open alarm, database setup, backup and
 * restore dialogs. The handlers share form state such as _ActiveMeasure, _ActiveNodeKey,
 * _CopyType, _SourceNodeID and the treeKeyDown flag. They pass the real work to business-logic
 * classes and to form methods such as LoadGraph, LoadQuickView, DisplayDefaultDatabaseTree and
 * FillSurveyList. Every handler catches its own exceptions and passes them, with its signature
 * text, to DisplayException, so no exception escapes the event. The menu handlers that back up or
 * restore data, or that open the alarm list, first check write rights with
 * LoginUserManager.AllowToProceed and return without a message when the check fails.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using RentaZo.Base_Classes ;
using RentaZo.Node;
using RentaZo.SurveyList;
using RentaZo.Login;
using RentaZo.Measurement;
using RentaZo.BackupRestore;
using RentaZo.DatabaseSetup;
using RentaZo.Alarm;
using RentaZo.DomainGraphs;
using System.Collections.Generic;

namespace RentaZo
{
    public partial class MainForm : Form
    {
        #region Events

        /// <summary>
        /// Keeps _ActiveMeasure in step with the activated grid row as comma-separated text. A
        /// top-level row gives only its CategoryID, for example "12". A child row adds its
        /// MeasurementID, for example "12,345".
        /// </summary>
        private void ugMeasurementList_AfterRowActivate(object sender, EventArgs e)
        {
            try
            {
                _ActiveMeasure = ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString() ;
                // The active row must have a CategoryID cell, and a child row must also have a
                // MeasurementID cell. If either is missing, or its value is null, the exception
                // goes to the catch block and _ActiveMeasure may keep only its first part.
                if (ugMeasurementList.ActiveRow.HasParent())
                {
                    _ActiveMeasure += "," + ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString();
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "ugMeasurementList_AfterRowActivate(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Maps keyboard shortcuts on the main tree to node commands. Delete deletes, Enter opens a
        /// graph, Ctrl+U edits, Ctrl+X cuts, Ctrl+C copies, Ctrl+V pastes and Escape cancels a
        /// pending cut. Each command runs only when its context-menu item is enabled, so the
        /// keyboard obeys the same rules as the menu.
        /// </summary>
        private void utMainTree_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // With no active node nothing happens. This check also keeps the Convert call
                // below from reading the key of a null node.
                if (utMainTree.ActiveNode == null) return;

                // Tree node keys must be integer strings. A key that isn't numeric throws, and the
                // catch block reports it.
                _ActiveNodeKey  = Convert.ToInt32(utMainTree.ActiveNode.Key);

                if (e.KeyCode == Keys.Delete)
                {
                    if (cntDelete.Enabled) DeleteNode();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Enter is acted on only for category nodes. Any other node type returns
                    // without doing anything.
                    var nhBL = new NodeBusinessLogic();
                    var n = nhBL.RetrieveNode(Convert.ToInt32(utMainTree.ActiveNode.Key));
                    if (n.TreeNodeType != NodeBusinessLogic.TreeNodeTypes.Category) return;
                    // The node is read again as a category. A null result does nothing.
                    var c = nhBL.RetrieveCategory(Convert.ToInt32(utMainTree.ActiveNode.Key), false);
                    if (c != null)
                    {
                        // Extended categories open with the time-domain graph. All other
                        // categories open with DomainGraphs.None. Neither uses a special FFT
                        // function.
                        if (c.IsExtended)
                        {
                            LoadGraph(c.NodeID.Value, DomainGraphBusinessLogic.DomainGraphs.TimeDomain, frmDynamicTrending.SpecialFFTFunction.None);
                        }
                        else
                        {
                            LoadGraph(c.NodeID.Value, DomainGraphBusinessLogic.DomainGraphs.None, frmDynamicTrending.SpecialFFTFunction.None);
                        }
                    }
                }
                else if (e.Control && e.KeyCode == Keys.U)
                {
                    if (cntEdit.Enabled)
                    {
                        var nKey = string.Empty;
                        // ActiveNode was already checked for null at the top, so here nKey always
                        // takes the node's key.
                        if (utMainTree.ActiveNode != null) nKey = utMainTree.ActiveNode.Key;
                        EditNode(nKey);
                    }
                }
                else if (e.Control && e.KeyCode == Keys.X)
                {
                    if (cntCut.Enabled) CutNode();
                }
                else if (e.Control && e.KeyCode == Keys.C)
                {
                    if (cntCopy.Enabled) CopyNode();
                }
                else if (e.Control && e.KeyCode == Keys.V)
                {
                    if (cntPaste.Enabled) Paste();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // A cut is undone on screen only when it is pending and a source node ID was
                    // recorded. The source node is looked up by key and passed to
                    // ShowHideTreeBranch with true.
                    if ((_CopyType == NodeBusinessLogic.CopyTypes.Cut) && (_SourceNodeID.HasValue))
                    {
                        var n = utMainTree.GetNodeByKey(_SourceNodeID.ToString());
                        ShowHideTreeBranch(n, true);
                    }
                    // Sets the copy mode to None whether the pending operation was a cut or a
                    // copy.
                    _CopyType = NodeBusinessLogic.CopyTypes.None;
                }
            }
            catch (Exception ea)
            {
                // Resets the cursor before the error is shown, so a command that failed part way
                // through does not leave a changed cursor.
                this.Cursor = Cursors.Default;
                DisplayException(ea, "utMainTree_KeyDown(object sender, KeyEventArgs e)");
            }

        }

        /// <summary>
        /// Reloads the data shown for a node after keyboard navigation in the main tree. It also
        /// keeps keyboard focus on the tree.
        /// </summary>
        private void utMainTree_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (utMainTree.ActiveNode == null) return;

                _ActiveNodeKey = Convert.ToInt32(utMainTree.ActiveNode.Key);

                // While treeKeyDown is false, a key-up only sets the flag to true and returns. It
                // loads nothing and does not refocus the tree. Navigation loads happen only on
                // later key-ups, once the flag is true.
                if (treeKeyDown==false)
                {
                    treeKeyDown = true;
                    return;
                }
                else if ((e.KeyCode == Keys.Back) || (e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || 
                    (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right) || 
                    (e.KeyCode == Keys.Prior) || (e.KeyCode == Keys.Next)  ||
                    (e.KeyCode == Keys.Home) || (e.KeyCode == Keys.End))
                {
                    // This inner try reports failures of the reload on its own, so the tree still
                    // gets focus afterwards.
                    try
                    {
                        ShowTreeMenuItem();
                        // Sets the three remembered alarm, warning and danger selections to -1
                        // before the new node's data is loaded.
                        lastAlertSelected = -1;
                        lastWarningSelected = -1;
                        lastDangerSelected = -1;
                        LoadDataForSelectedNode(utMainTree.ActiveNode);
                    }
                    catch (Exception ea)
                    {
                        DisplayException(ea, "utMainTree_AfterActivate(object sender, NodeEventArgs e)");
                    }
                }
                // Gives focus back to the tree so that the next keys arrive here again.
                utMainTree.Focus();
            }
            catch (Exception ea)
            {
                DisplayException(ea, "utMainTree_KeyUp(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Opens the alarm list dialog. When the dialog reports that alarm attachments changed, the
        /// tree is rebuilt.
        /// </summary>
        private void mnuUlAlarmsMain_Click(object sender, EventArgs e)
        {
            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;

                var f = new frmAlarmList();
                f.ShowDialog();
                if (f.AttachAlarmUpdated)
                {
                    // With no active node the whole default tree is redrawn. Otherwise the
                    // measurement views are refreshed first, then the tree is rebuilt around the
                    // active node's key, with false passed as the second argument.
                    if (utMainTree.ActiveNode == null) 
                        DisplayDefaultDatabaseTree();
                    else
                    {
                        MeasurementBusinessLogic.RefershMeasurementViews();
                        DisplayDefaultDatabaseTree(Convert.ToInt32(utMainTree.ActiveNode.Key), false);
                    }
                    // The dialog's flag is only read. The shared static flag on AlarmBusinessLogic
                    // is what gets cleared, so the update is not handled a second time.
                    AlarmBusinessLogic.AttachAlarmUpdated = false;
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "mnuUlAlarmsMain_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Opens database setup. This is the only menu handler here that skips the write-rights
        /// check. If setup ends with a Completted status, the main form closes.
        /// </summary>
        private void mnuDatabaseSettings_Click(object sender, EventArgs e)
        {
            try
            {
                var f = new frmDbSetup(true, true);
                f.ShowDialog();
                if (f.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    this.Close();
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "mnuDatabaseSettings_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Handles clicks on the measurement grid. A right-click on a leaf row of a measurement
        /// band opens the cntMeasure menu. Any other click with exactly one row selected loads a
        /// quick view.
        /// </summary>
        private void ugMeasurementList_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Reads the row under the last UI element the mouse entered. Clicks on headers or
                // empty space give no row and are ignored.
                var ugr = ugMeasurementList.DisplayLayout.UIElement.LastElementEntered.GetContext(typeof(UltraGridRow)) as UltraGridRow;

                if (ugr == null) return;
                if (ugMeasurementList.ActiveRow == null) return;

                if (e.Button == MouseButtons.Right)
                {
                    // Only leaf rows get the context menu. A row with children never shows it,
                    // whatever its band.
                    if (!ugMeasurementList.ActiveRow.HasChild())
                    {
                        if ((ugMeasurementList.ActiveRow.Band.Key.Equals("ExtMeasureViewList")) || 
                            (ugMeasurementList.ActiveRow.Band.Key.Equals("AcceleroDynamicMeasureViewList")) ||
                            (ugMeasurementList.ActiveRow.Band.Key.Equals("BasicFullMeasureViewList")) || 
                            (ugMeasurementList.ActiveRow.Band.Key.Equals("BasicFullHumidityViewList")) ||
                            (ugMeasurementList.ActiveRow.Band.Key.Equals("BasicFullAcceleroViewList")) || 
                            (ugMeasurementList.ActiveRow.Band.Key.Equals("RPMFullViewList")) ||
                            (ugMeasurementList.ActiveRow.Band.Key.Equals("MFLFullViewList")) || 
                            (ugMeasurementList.ActiveRow.Band.Key.Equals("TemperatureFullViewList")))
                        {
                            cntMeasure.Show(ugMeasurementList, e.Location);
                        }
                    }
                }
                else
                {
                    // Multiple selections are ignored, because a quick view is loaded for a single
                    // row only.
                    if (ugMeasurementList.Selected.Rows.Count == 1)
                    {
                        // A top-level row opens a quick view for its whole category.
                        if (!ugMeasurementList.ActiveRow.HasParent())
                        {
                            LoadQuickView(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()));
                            ugMeasurementList.Focus();
                        }
                        else if ((ugMeasurementList.Selected.Rows[0].Band.Key.Equals("ExtMeasureViewList")) || 
                            (ugMeasurementList.Selected.Rows[0].Band.Key.Equals("AcceleroDynamicMeasureViewList")))
                        {
                            LoadQuickView(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), 
                                Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["MeasurementID"].Value.ToString()));
                            ugMeasurementList.Focus();
                        }
                    }
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "ugMeasurementList_MouseClick(object sender, MouseEventArgs e)");
            }
        }

        /// <summary>
        /// Colours rows as the grid builds them. In the four listed bands, a leaf row whose
        /// measurement is marked as added as reference gets a light blue background.
        /// </summary>
        private void ugMeasurementList_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            try
            {
                if ((e.Row.Band.Key == "BasicFullAcceleroViewList") || (e.Row.Band.Key == "BasicFullHumidityViewList") ||
                    (e.Row.Band.Key == "BasicMeasureNonUltraSonicViewList") || (e.Row.Band.Key == "BasicFullMeasureViewList"))
                {
                    if (!e.Row.HasChild())
                    {
                        var cidCol = e.Row.Band.Columns["CategoryID"];
                        var categoryID = Convert.ToInt32( e.Row.GetCellValue(cidCol).ToString());
                        // A new MeasurementBusinessLogic is made for each row, using that row's
                        // category. So every matching row makes its own IsAddAsReference query.
                        var mBL = new MeasurementBusinessLogic(categoryID);

                        var cidMesid = e.Row.Band.Columns["MeasurementID"];
                        var measurementID = Convert.ToInt32( e.Row.GetCellValue(cidMesid).ToString());

                        if (mBL.IsAddAsReference(measurementID))
                        {
                            e.Row.CellAppearance.BackColor = Color.LightBlue;
                        }
                        mBL = null;
                    }
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "ugMeasurementList_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)");
            }
        }

        /// <summary>
        /// Opens the alarm context menu on a right-click. This happens only when the active row
        /// belongs to the band whose key equals the .NET type name of List&lt;AlarmHeaderView&gt;,
        /// which is "List`1".
        /// </summary>
        private void ugAlarmList_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (ugAlarmList.ActiveRow == null) return;

                if ((e.Button == MouseButtons.Right) && (ugAlarmList.ActiveRow.Band.Key.Equals(typeof(List<RentaZo.Views.Alarm.AlarmHeaderView>).Name)))
                {
                    cntMesAlarms.Show(ugAlarmList, e.Location);
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "ugAlarmList_MouseClick(object sender, MouseEventArgs e)");
            }
        }

        /// <summary>
        /// Backs up the tree structure. When the dialog completes, a localized message and the
        /// dialog's statistics are shown on separate lines.
        /// </summary>
        private void treeStructureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;

                var f = new frmTreeStructure(BacResBusinessLogic.OperationModes.Backup);
                f.ShowDialog();
                if (f.GetCurrentStatus == BLShared.UIStatus.Completted)
                {
                    var msg = _ResManager.GetString("z_msgtreebackup", BLShared.CurrentUICulture);
                    var cap = _ResManager.GetString("z_capcomplete", BLShared.CurrentUICulture);
                    MessageBox.Show(msg + "\n" + f.GetStatistics   , cap, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "treeStructureToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Restores the tree structure after a Yes/No confirmation.
        /// </summary>
        private void treeStructureToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;
                
                // The resource text holds literal backslash-n pairs. They are turned into real
                // line breaks before the text is shown.
                var msg = _ResManager.GetString("String3", BLShared.CurrentUICulture).Replace("\\n", "\n");
                var cap = _ResManager.GetString("String4", BLShared.CurrentUICulture);
                if (MessageBox.Show(msg, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    var f = new frmTreeStructure(BacResBusinessLogic.OperationModes.Restore);
                    f.ShowDialog();
                    if (f.GetCurrentStatus == BLShared.UIStatus.Completted)
                    {
                        msg = _ResManager.GetString("z_msgtreerestore", BLShared.CurrentUICulture);
                        cap = _ResManager.GetString("z_capcomplete", BLShared.CurrentUICulture);
                        MessageBox.Show(msg + "\n" + f.GetStatistics, cap, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        
                        // Rebuilds the default tree after a completed restore so that it shows the
                        // restored structure.
                        DisplayDefaultDatabaseTree();
                    }
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "treeStructureToolStripMenuItem1_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Drag and drop in the active survey list. Level-0 nodes are survey lists and carry their
        /// ID in Key. Child nodes are list items and carry their ID in Tag. The list type is chosen
        /// from the control's Tag, "GARRALIA270" or "IXVILIO".
        /// </summary>
        private void SurveyList_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // The drop point comes in screen coordinates and is turned into client coordinates
                // to find the node under the pointer.
                var targetNode = _ActiveSurveyList.GetNodeFromPoint(_ActiveSurveyList.PointToClient(new Point(e.X, e.Y)));
                var slBL = default(SurveyListBusinessLogic);
                if (_ActiveSurveyList.Tag.ToString() == "GARRALIA270")
                {
                    slBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                }
                else if (_ActiveSurveyList.Tag.ToString() == "IXVILIO")
                {
                    slBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                }

                // A drop outside any node does nothing, and in that case the list is not refilled
                // either.
                if (targetNode != null)
                {
                    var sourceNode = e.Data.GetData(typeof(UltraTreeNode)) as UltraTreeNode;
                    if (sourceNode != null)
                    {
                        if (sourceNode.Level == 0)
                        {
                            // A survey list dropped onto another list is placed right after it. If
                            // its index changed, every root node's current Index is saved as its
                            // ListOrder. For example, moving the first of three lists after the
                            // third gives the indexes 0, 1 and 2 in the new order, and all three
                            // are saved.
                            if (targetNode.Level == 0)
                            {
                                var oldIdx = sourceNode.Index;
                                sourceNode.Reposition(targetNode, NodePosition.Next);
                                var newIdx = sourceNode.Index;
                                if (oldIdx != newIdx)
                                {

                                    var lstData = new List<SurveyList.SurveyList>();
                                    for (int idx = 0; idx < _ActiveSurveyList.Nodes.Count; idx++)
                                    {
                                        var sl = new SurveyList.SurveyList();
                                        sl.SurverListID = Convert.ToInt32(_ActiveSurveyList.Nodes[idx].Key);
                                        sl.ListOrder = _ActiveSurveyList.Nodes[idx].Index;
                                        lstData.Add(sl);
                                    }
                                    if (lstData.Count > 0)
                                        slBL.UpdateSurveyListOrder(lstData);
                                }
                            }
                        }
                        else
                        {
                            if (targetNode.Level == 0)
                            {
                                // An item dropped onto its own parent list moves to the top, at
                                // index 0. The full item order of that list is then saved, but
                                // only if the item was not already first.
                                if (sourceNode.Parent.Key == targetNode.Key)
                                {
                                    var oldIdx = sourceNode.Index;
                                    sourceNode.Reposition(targetNode.Nodes, 0);
                                    targetNode.Expanded = true;
                                    var newIdx = sourceNode.Index;
                                    if (oldIdx != newIdx)
                                    {

                                        var lstData = new List<SurveyListItem>();
                                        for (int idx = 0; idx < targetNode.Nodes.Count; idx++)
                                        {
                                            var sli = new SurveyListItem();
                                            sli.SurveyListItemID = Convert.ToInt32(targetNode.Nodes[idx].Tag.ToString());
                                            sli.ListItemOrder = targetNode.Nodes[idx].Index;
                                            lstData.Add(sli);
                                        }
                                        if (lstData.Count > 0)
                                            slBL.UpdateSurveyListItemOrder(Convert.ToInt32(sourceNode.Parent.Key),  lstData);
                                    }
                                }
                                else
                                {
                                    // An item dropped onto a different list is moved in storage
                                    // first. The tree node is moved to the end of the target list
                                    // only if that move reports success.
                                    if (slBL.PasteSurveyListItem(Convert.ToInt32(sourceNode.Tag.ToString()), 
                                        Convert.ToInt32(targetNode.Key), NodeBusinessLogic.CopyTypes.Cut))
                                    {
                                        sourceNode.Reposition(targetNode.Nodes);
                                        targetNode.Expanded = true;
                                    }
                                }
                            }
                            else
                            {
                                // An item dropped onto a sibling item moves to just after it. The
                                // order of all items in that list is then saved from their Index
                                // values.
                                if (sourceNode.Parent.Key == targetNode.Parent.Key)
                                {
                                    var oldIdx = sourceNode.Index;
                                    sourceNode.Reposition(targetNode, NodePosition.Next);
                                    var newIdx = sourceNode.Index;
                                    if (oldIdx != newIdx)
                                    {

                                        var lstData = new List<SurveyListItem>();
                                        for (int idx = 0; idx < targetNode.Parent.Nodes.Count; idx++)
                                        {
                                            var sli = new SurveyListItem();
                                            sli.SurveyListItemID = Convert.ToInt32(targetNode.Parent.Nodes[idx].Tag.ToString());
                                            sli.ListItemOrder = targetNode.Parent.Nodes[idx].Index;
                                            lstData.Add(sli);
                                        }
                                        if (lstData.Count > 0)
                                            slBL.UpdateSurveyListItemOrder(Convert.ToInt32(sourceNode.Parent.Key), lstData);
                                    }
                                }
                                else
                                {
                                    // An item dropped onto an item in another list is moved to
                                    // that list in storage. On success it is placed before the
                                    // target item in the tree.
                                    if (slBL.PasteSurveyListItem(Convert.ToInt32(sourceNode.Tag.ToString()),
                                        Convert.ToInt32(targetNode.Parent.Key), NodeBusinessLogic.CopyTypes.Cut))
                                    {
                                        sourceNode.Reposition(targetNode, NodePosition.Previous);
                                    }
                                }
                            }
                        }
                        // Refills the survey list after any drop that carried a tree node onto a
                        // node, including drops that changed nothing.
                        FillSurveyList(_ActiveSurveyList);
                    }
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "SurveyList_DragDrop(object sender, DragEventArgs e)");
            }
        }

        /// <summary>
        /// Starts a move drag with the active node as the payload. SurveyList_DragDrop reads it
        /// back with GetData(typeof(UltraTreeNode)).
        /// </summary>
        void SurveyList_SelectionDragStart(object sender, System.EventArgs e)
        {
            try
            {
                _ActiveSurveyList.DoDragDrop(_ActiveSurveyList.ActiveNode, DragDropEffects.Move);
            }
            catch (Exception ea)
            {
                DisplayException(ea, "SurveyList_SelectionDragStart(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Shows whether a drop is allowed at the pointer. Outside any node the effect is None.
        /// Over a node the effect is Move, and that node is selected and the tree redrawn so the
        /// user sees the drop target.
        /// </summary>
        private void SurveyList_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                var nNode = _ActiveSurveyList.GetNodeFromPoint(_ActiveSurveyList.PointToClient(new Point(e.X, e.Y)));

                if (nNode == null)
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                    nNode.Selected = true;
                    _ActiveSurveyList.Refresh();
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "SurveyList_DragOver(object sender, DragEventArgs e)");
            }
        }

        /// <summary>
        /// Backs up the whole database. When it completes, a localized confirmation is shown
        /// without statistics.
        /// </summary>
        private void databaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;
                
                var f = new frmEntDatabase(BacResBusinessLogic.OperationModes.Backup);
                f.ShowDialog();
                if (f.GetCurrentStatus == BLShared.UIStatus.Completted)
                {
                    var msg = _ResManager.GetString("z_msgfullbackup", BLShared.CurrentUICulture);
                    var cap = _ResManager.GetString("z_capcomplete", BLShared.CurrentUICulture);
                    MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "databaseToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Restores the whole database after the same Yes/No confirmation that the tree restore
        /// uses.
        /// </summary>
        private void databaseToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;

                var msg = _ResManager.GetString("String3", BLShared.CurrentUICulture).Replace("\\n", "\n"); ;
                var cap = _ResManager.GetString("String4", BLShared.CurrentUICulture);
                if (MessageBox.Show(msg, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    var f = new frmEntDatabase(BacResBusinessLogic.OperationModes.Restore);
                    f.ShowDialog();
                    if (f.GetCurrentStatus == BLShared.UIStatus.Completted)
                    {
                        msg = _ResManager.GetString("z_msgrestorefull", BLShared.CurrentUICulture);
                        cap = _ResManager.GetString("z_capcomplete", BLShared.CurrentUICulture);
                        MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // After a successful restore the running session is not reloaded; the
                        // application exits instead.
                        Application.Exit();
                        return;
                    }
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "databaseToolStripMenuItem1_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Backs up measurements. When it completes, the dialog's statistics are shown on the line
        /// after the localized message.
        /// </summary>
        private void toolStripMenuItem29_Click(object sender, EventArgs e)
        {
            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;

                var f = new BackupRestore.frmMeasurements(BacResBusinessLogic.OperationModes.Backup);
                f.ShowDialog();
                if (f.GetCurrentStatus == BLShared.UIStatus.Completted)
                {
                    var msg = _ResManager.GetString("z_msgmeasurebackup", BLShared.CurrentUICulture);
                    var cap = _ResManager.GetString("z_capcomplete", BLShared.CurrentUICulture);
                    MessageBox.Show(msg + "\n" + f.GetStatistics, cap, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ea)
            {
                DisplayException(ea, "toolStripMenuItem29_Click(object sender, EventArgs e)");
            }
        }




        #endregion Events

    }
}
