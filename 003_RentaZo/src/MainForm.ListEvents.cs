/*
 * Handles the main form's menu, toolbar, tree, grid and list events. Most handlers first check for
 * an active selection or a login right, then open a modal dialog or call a business-logic class,
 * and finally reload the tree, grid or list that shows the changed data. Any exception inside a
 * handler goes to DisplayException with a text label. Alarm navigation keeps one last-selected
 * index per alarm level in form fields and uses GetPointOnAlarmToSelect to cycle through the
 * active node's categories. The tree events keep _ExpandedList in step with expanded nodes, and
 * the survey-list shortcuts share _CopyType and _SourceListItemIDs with the cut, copy and paste
 * routines.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinDock;
using CrystalDecisions;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Windows.Forms;
using System.Resources;
using System.IO.Ports;
using Microsoft.Office.Interop;
using GARRALIA2xxDriverInstallation;

using RentaZo.Alarm;
using RentaZo.BackupRestore;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.License;
using RentaZo.Database;
using RentaZo.DomainGraphs;
using RentaZo.Listings;
using RentaZo.Login;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.SurveyList;
using RentaZo.IXVILIO;
using RentaZo.Views.TreeView;
using RentaZo.Views;

using System.Timers;
using System.Net.Sockets;


using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using RentaZo;

namespace RentaZo
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Runs a restore through frmMeasurements after the user confirms it. Nothing happens
        /// without the Write right or if the user answers No.
        /// </summary>
        private void toolStripMenuItem39_Click(object sender, EventArgs e)
        {
            try
            {
                // Write access is checked before the question is shown, so a user without the
                // right never sees the prompt.
                if (LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write) == false)
                    return;
                // The resource text holds literal backslash-n pairs, and Replace turns each pair
                // into a real line break before it is shown in the message box.
                string msg = _ResManager.GetString("String3", BLShared.CurrentUICulture).Replace("\\n", "\n");
                string title = _ResManager.GetString("String4", BLShared.CurrentUICulture);
                // Show the message box with two options.
                DialogResult answer = MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Process input if the user clicked Yes.
                if (answer == DialogResult.Yes)
                {
                    // The dialog is built in Restore mode and shown modally, so the code below
                    // runs only after it closes.
                    frmMeasurements currentForm = new frmMeasurements(BacResBusinessLogic.OperationModes.Restore);
                    currentForm.ShowDialog();

                    // Only a Completted status counts as a finished restore; cancelling or any
                    // other status skips both the report and the tree reload.
                    if (currentForm.GetCurrentStatus == BLShared.UIStatus.Completted)
                    {
                        string msgRestore = String.Empty;
                        msgRestore = _ResManager.GetString("z_msgrestoremeasure", BLShared.CurrentUICulture);
                        string caption = String.Empty;
                        caption = _ResManager.GetString("z_capcomplete", BLShared.CurrentUICulture);
                        // The completion text and the dialog's GetStatistics text are joined with
                        // a line break into one information box.
                        MessageBox.Show(msgRestore + "\n" + currentForm.GetStatistics, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The default database tree is rebuilt so it shows the restored data.
                        DisplayDefaultDatabaseTree();
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "toolStripMenuItem39_Click(object sender, EventArgs e)");
            }
        }
        #region utMainTree EVENTS
        /// <summary>
        /// Expands every descendant of the active node only, not the whole tree; nothing happens
        /// when no node is active.
        /// </summary>
        private void mnuExpandAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (utMainTree.ActiveNode == null)
                    return;
                utMainTree.ActiveNode.ExpandAll();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "mnuExpandAll_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Collapses the active node's whole subtree, leaving other branches as they are; nothing
        /// happens when no node is active.
        /// </summary>
        private void mnuCollapseAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (utMainTree.ActiveNode == null)
                    return;
                utMainTree.ActiveNode.CollapseAll();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "mnuCollapseAll_Click(object sender, EventArgs e)");
            }
        }
        #endregion

        #region EventList
        /// <summary>
        /// Shows the event context menu only for a right click and only when the grid has an active
        /// row, so its Edit and Delete entries always have a row to act on.
        /// </summary>
        private void ugEventList_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (ugEventList.ActiveRow == null)
                    return;
                // e.Location is relative to the grid, which is why the grid is passed as the
                // control the menu is placed against.
                if (e.Button == MouseButtons.Right)
                    cntEvents.Show(ugEventList, e.Location);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ugEventList_MouseClick(object sender, MouseEventArgs e)");
            }
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                EditEvent();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "editToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteEvent();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "deleteToolStripMenuItem1_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Opens the active event row in frmEvent for editing; the event grid is reloaded when the
        /// edit is completed.
        /// </summary>
        private void EditEvent()
        {
            // Both guards return quietly: without an active row or without the Write right, no
            // dialog opens.
            if (ugEventList.ActiveRow == null)
                return;
            if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                return;

            // NodeID and EventID are read as strings and converted with Convert.ToInt32, so a
            // non-numeric cell value throws and reaches the calling handler's catch.
            Event.frmEvent eventForm = new RentaZo.Event.frmEvent(BLShared.UIModes.EditEntry,
                Convert.ToInt32(ugEventList.ActiveRow.Cells["NodeID"].Value.ToString()),
                Convert.ToInt32(ugEventList.ActiveRow.Cells["EventID"].Value.ToString()));
            eventForm.ShowDialog();
            // The grid is reloaded only when the dialog reports Completted, so a cancelled edit
            // leaves the list as it was.
            if (eventForm.CurrentStatus == BLShared.UIStatus.Completted)
                LoadEvents();
        }

        /// <summary>
        /// Deletes the event of the active row; EventBusinessLogic.DeleteEvent asks for the
        /// confirmation. The event grid is reloaded after a delete.
        /// </summary>
        private void DeleteEvent()
        {
            if (ugEventList.ActiveRow == null)
                return;
            if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                return;

            RentaZo.Event.EventBusinessLogic eventManager = new RentaZo.Event.EventBusinessLogic();
            // LoadEvents runs only when DeleteEvent returns true; a refused or failed delete
            // leaves the grid unchanged.
            if (eventManager.DeleteEvent(Convert.ToInt32(ugEventList.ActiveRow.Cells["EventID"].Value.ToString())))
                LoadEvents();
        }
        #endregion

        /// <summary>
        /// Returns the index, within the active tree node's category list, of the next category
        /// whose alarm level matches alarmLevel. It steps by direction and wraps at both ends.
        /// Levels other than Alert, Warning and Danger return 0. When the matching counter shows
        /// zero, lastSelected is returned unchanged.
        /// </summary>
        private int GetPointOnAlarmToSelect(int lastSelected, AlarmBusinessLogic.AlarmLevels alarmLevel, int direction)
        {
            int indexToSelect = lastSelected;
            string textToFind = "";

            // Each alarm level is mapped to the key of its counter item in the kTotal group of
            // ueAlarmTotal; the same key is used to read that counter below.
            switch (alarmLevel)
            {
                case AlarmBusinessLogic.AlarmLevels.Alert:
                    {
                        textToFind = "kAlert";
                        break;
                    }
                case AlarmBusinessLogic.AlarmLevels.Warning:
                    {
                        textToFind = "kWarning";
                        break;
                    }
                case AlarmBusinessLogic.AlarmLevels.Danger:
                    {
                        textToFind = "kDanger";
                        break;
                    }
                default:
                    {
                        return 0;
                    }
            }

            // The category list is only searched when the counter for this level is above zero.
            if (Convert.ToInt32(ueAlarmTotal.Groups["kTotal"].Items[textToFind].Text) > 0)
            {
                // Categories are fetched again for the active node on every call, so the index
                // always refers to the current list.
                List<CategoryView> retVal = NodeBusinessLogic.RetrieveCategories(Convert.ToInt32(utMainTree.ActiveNode.Key));
                //protect to delete
                if (retVal.Count <= indexToSelect || indexToSelect == -1) indexToSelect = 0;

                bool isPointOnAlarm = false;
                // The step happens before the first test, so the previously selected category is
                // only returned again after a full cycle. Example: with 5 categories, lastSelected
                // 4 and direction 1, the index wraps to 0; with lastSelected 0 and direction -1 it
                // wraps to 4.
                indexToSelect = indexToSelect + direction;
                if (indexToSelect < 0) indexToSelect = retVal.Count - 1;
                if (indexToSelect == retVal.Count) indexToSelect = 0;

                while (!isPointOnAlarm)
                {
                    // A category matches when it has an AlarmLevel whose LevelName equals the enum
                    // name of alarmLevel; categories with no alarm level are skipped.
                    if (retVal[indexToSelect].AlarmLevel != null && retVal[indexToSelect].AlarmLevel.LevelName == alarmLevel.ToString())
                        isPointOnAlarm = true;

                    if (!isPointOnAlarm)
                    {
                        // The wrap rules here match the first step, so the search keeps cycling
                        // until a matching category is reached.
                        indexToSelect = indexToSelect + direction;
                        if (indexToSelect < 0) indexToSelect = retVal.Count - 1;
                        if (indexToSelect == retVal.Count) indexToSelect = 0;
                    }
                }
            }

            return indexToSelect;
        }

        #region ueAlarmTotal EVENTS
        /// <summary>
        /// Moves the tree selection to the next category of the active node that is in the clicked
        /// alarm level, then expands that category's ancestors so it can be seen. The three cases
        /// differ only in their counter key, alarm level and last-index field.
        /// </summary>
        private void ueAlarmTotal_ItemClick(object sender, ItemEventArgs e)
        {
            try
            {
                if (utMainTree.ActiveNode == null)
                    return;

                // A click on a counter reading zero or less does nothing, because no category of
                // that level exists to select.
                if (Convert.ToInt32(ueAlarmTotal.Groups["kTotal"].Items[e.Item.Key].Text) <= 0)
                    return;

                List<string> childkeys = new List<string>();
                int indexToSelect = 0;
                int directionToSeek = 0;
                List<CategoryView> retVal;
                CategoryView categoryView = null;
                string categoryNodeID;

                switch (e.Item.Key)
                {
                    case "kAlert":
                        {
                            indexToSelect = -1;
                            directionToSeek = 1;

                            // ModifierKeys is compared for exact equality, so Shift counts only
                            // when no other modifier is held. In that case indexToSelect, which is
                            // -1, is passed as the direction, so the search runs backwards.
                            if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
                            {
                                indexToSelect = GetPointOnAlarmToSelect(lastAlertSelected, AlarmBusinessLogic.AlarmLevels.Alert, indexToSelect);
                            }
                            else
                            {
                                indexToSelect = GetPointOnAlarmToSelect(lastAlertSelected, AlarmBusinessLogic.AlarmLevels.Alert, directionToSeek);
                            }

                            // The found index is stored in lastAlertSelected so the next click
                            // continues from this category instead of starting over.
                            lastAlertSelected = indexToSelect;
                            retVal = NodeBusinessLogic.RetrieveCategories(Convert.ToInt32(utMainTree.ActiveNode.Key));
                            categoryView = retVal[indexToSelect];
                            // The whole tree is collapsed first so that only the path to the newly
                            // selected category is left open.
                            utMainTree.CollapseAll();
                            categoryNodeID = categoryView.NodeID.ToString();
                            utMainTree.GetNodeByKey(categoryNodeID).Selected = true;

                            // Walks from the category node up to the root, expanding each parent
                            // in turn; the loop ends at a root-level node, whose Parent is null.
                            while (utMainTree.GetNodeByKey(categoryNodeID).Parent != null)
                            {
                                utMainTree.GetNodeByKey(categoryNodeID).Parent.Expanded = true;
                                categoryNodeID = utMainTree.GetNodeByKey(categoryNodeID).Parent.Key;
                            }
                            break;
                        }
                    case "kWarning":
                        {
                            indexToSelect = -1;
                            directionToSeek = 1;

                            // Same as the Alert case: Shift alone reverses the search by passing
                            // -1 as the direction.
                            if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
                            {
                                indexToSelect = GetPointOnAlarmToSelect(lastWarningSelected, AlarmBusinessLogic.AlarmLevels.Warning, indexToSelect);
                            }
                            else
                            {
                                indexToSelect = GetPointOnAlarmToSelect(lastWarningSelected, AlarmBusinessLogic.AlarmLevels.Warning, directionToSeek);
                            }

                            // lastWarningSelected keeps the Warning position apart from the other
                            // levels, so each counter cycles on its own.
                            lastWarningSelected = indexToSelect;
                            retVal = NodeBusinessLogic.RetrieveCategories(Convert.ToInt32(utMainTree.ActiveNode.Key));
                            categoryView = retVal[indexToSelect];
                            utMainTree.CollapseAll();
                            categoryNodeID = categoryView.NodeID.ToString();
                            utMainTree.GetNodeByKey(categoryNodeID).Selected = true;

                            // Expands each ancestor of the selected Warning category up to the
                            // root.
                            while (utMainTree.GetNodeByKey(categoryNodeID).Parent != null)
                            {
                                utMainTree.GetNodeByKey(categoryNodeID).Parent.Expanded = true;
                                categoryNodeID = utMainTree.GetNodeByKey(categoryNodeID).Parent.Key;
                            }
                            break;
                        }
                    case "kDanger":
                        {
                            indexToSelect = -1;
                            directionToSeek = 1;

                            // Same as the other cases: Shift alone makes the Danger search run
                            // backwards.
                            if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
                            {
                                indexToSelect = GetPointOnAlarmToSelect(lastDangerSelected, AlarmBusinessLogic.AlarmLevels.Danger, indexToSelect);
                            }
                            else
                            {
                                indexToSelect = GetPointOnAlarmToSelect(lastDangerSelected, AlarmBusinessLogic.AlarmLevels.Danger, directionToSeek);
                            }

                            // lastDangerSelected keeps the Danger position so repeated clicks step
                            // through Danger categories in turn.
                            lastDangerSelected = indexToSelect;
                            retVal = NodeBusinessLogic.RetrieveCategories(Convert.ToInt32(utMainTree.ActiveNode.Key));
                            categoryView = retVal[indexToSelect];
                            utMainTree.CollapseAll();
                            categoryNodeID = categoryView.NodeID.ToString();
                            utMainTree.GetNodeByKey(categoryNodeID).Selected = true;

                            // Expands each ancestor of the selected Danger category up to the
                            // root.
                            while (utMainTree.GetNodeByKey(categoryNodeID).Parent != null)
                            {
                                utMainTree.GetNodeByKey(categoryNodeID).Parent.Expanded = true;
                                categoryNodeID = utMainTree.GetNodeByKey(categoryNodeID).Parent.Key;
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ueBottomPaneGroup_ItemClick(object sender, ItemEventArgs e)");
            }
        }

        #endregion

        #region GARRALIA - Area

        /// <summary>
        /// Opens the import dialog. When the dialog reports changes, it reloads the default
        /// database and tree and then restores the data view of the node that was active before. It
        /// needs only the Read right.
        /// </summary>
        private void importDataManagerDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read) == false)
                    return;

                frmImportDMData currentForm = new frmImportDMData();
                currentForm.ShowDialog();

                if (currentForm.IsChanged == true)
                {
                    // The active node key is captured before the reload so the same node's data
                    // can be loaded again once the tree has been rebuilt.
                    int? activeNodeKey = _ActiveNodeKey;
                    // IsRescueDBLoaded is cleared before ReloadDefaultDatabase(true) runs, so the
                    // default database is loaded in place of any rescue database.
                    NodeBusinessLogic.IsRescueDBLoaded = false;

                    NodeBusinessLogic nbl = new NodeBusinessLogic();
                    nbl.ReloadDefaultDatabase(true);
                    DisplayDefaultDatabaseTree();

                    // If no node was active before the import, only the tree is redrawn and no
                    // node data is loaded.
                    if (activeNodeKey != null)
                        LoadDataForSelectedNode((int)activeNodeKey);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "importDataToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
        #endregion

        /// <summary>
        /// Detaches every alarm under the active tree node after checking the Write right. The
        /// measurement views, alarm levels and node alarms are then refreshed for that node, and
        /// the tree is redrawn at it.
        /// </summary>
        private void tsmDetachAllAlarms_Click(object sender, EventArgs e)
        {
            try
            {
                if (utMainTree.ActiveNode == null)
                    return;
                if (LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write) == false)
                    return;

                int RootID = Convert.ToInt32(utMainTree.ActiveNode.Key);

                AlarmBusinessLogic abl = new AlarmBusinessLogic();

                // The refresh chain runs only when DetachAllAlarms returns true; otherwise nothing
                // on screen changes.
                if (abl.DetachAllAlarms(Convert.ToInt32(utMainTree.ActiveNode.Key)) == true)
                {
                    MeasurementBusinessLogic.RefershMeasurementViews(RootID);
                    MeasurementBusinessLogic.RefreshAlarmLevel(RootID);
                    NodeBusinessLogic.RefreshAlarm(RootID);
                    // The tree is redrawn last, after the three refresh calls for RootID, and is
                    // passed RootID and false.
                    DisplayDefaultDatabaseTree(RootID, false);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "tsmDetachAllAlarms_Click(object sender, EventArgs e)");
            }
        }
        #region MeasurementList EVENTS

        private void ugMeasurementList_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Setting both colours to Color.Empty leaves the active-row appearance unset, so the
            // active row takes no colours of its own.
            e.Layout.Override.ActiveRowAppearance.BackColor = Color.Empty;
            e.Layout.Override.ActiveRowAppearance.ForeColor = Color.Empty;
        }

        /// <summary>
        /// Acts on key release when exactly one row is selected. Parent rows open a category graph
        /// on Return and a category quick view on navigation keys. Child rows in the extended and
        /// accelero-dynamic bands do the same for a single measurement. Because this runs on
        /// key-up, navigation keys have already moved the selection, so Selected.Rows[0] is the row
        /// just reached.
        /// </summary>
        private void ugMeasurementList_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (ugMeasurementList.ActiveRow == null)
                    return;

                // With several rows selected, or with none, no key does anything here.
                if (ugMeasurementList.Selected.Rows.Count == 1)
                {
                    if (ugMeasurementList.Selected.Rows[0].HasChild() == true)
                    {
                        if (e.KeyCode == Keys.Return)
                        {
                            NodeBusinessLogic nbl = new NodeBusinessLogic();
                            // The category is loaded from the row's CategoryID only to read
                            // IsExtended. Extended categories open in the time domain, and all
                            // others open with DomainGraphs.None.
                            RentaZo.Node.MeasurementNode m = nbl.RetrieveCategory(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), false);
                            if (m.IsExtended)
                            {
                                LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.TimeDomain, frmDynamicTrending.SpecialFFTFunction.None);
                                // Focus is put back on the grid after the graph loads so keyboard
                                // navigation keeps working in the list.
                                ugMeasurementList.Focus();
                            }
                            else
                            {
                                LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.None, frmDynamicTrending.SpecialFFTFunction.None);
                                ugMeasurementList.Focus();
                            }
                        }
                        //  Load Quickview by key up
                        else if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                            e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.PageUp ||
                            e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
                        {
                            // Each listed navigation or Back key refreshes the quick view for the
                            // newly selected category row.
                            LoadQuickView(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()));
                            ugMeasurementList.Focus();
                        }
                    }
                    else
                    {
                        //  Check if we are in a child
                        if (ugMeasurementList.Selected.Rows[0].Band.Key.Equals("ExtMeasureViewList") ||
                            ugMeasurementList.Selected.Rows[0].Band.Key.Equals("AcceleroDynamicMeasureViewList"))
                        {
                            if (e.KeyCode == Keys.Return)
                            {
                                // The graph call here also passes the row's MeasurementID and
                                // always uses the time domain.
                                LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()),
                                    Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["MeasurementID"].Value.ToString()),
                                    DomainGraphBusinessLogic.DomainGraphs.TimeDomain,
                                    frmDynamicTrending.SpecialFFTFunction.None);

                                ugMeasurementList.Focus();
                            }
                            //  Load Quickview by key up
                            else if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                                e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.PageUp ||
                                e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
                            {
                                // The quick view for a child row is loaded with both the category
                                // ID and the measurement ID.
                                LoadQuickView(
                                    Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()),
                                    Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["MeasurementID"].Value.ToString()));

                                ugMeasurementList.Focus();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ugMeasurementList_KeyUp(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Sets up which measurement context-menu entries are visible each time the menu opens. It
        /// starts from all-visible defaults and then hides entries for the current selection. A
        /// multi-selection that includes a row outside the measurement bands cancels the menu with
        /// a warning.
        /// </summary>
        private void cntMeasure_Opening(object sender, CancelEventArgs e)
        {
            //Default value
            cntMeasureEdit.Visible = true;
            markAsReferenceValueToolStripMenuItem.Visible = true;
            unMarkAsReferenceValueToolStripMenuItem.Visible = true;
            graphsToolStripMenuItem.Visible = true;
            toolStripMenuItem34.Visible = true;
            cntMeasureDelete.Visible = true;
            //  Multiple selection
            if (ugMeasurementList.Selected.Rows.Count > 1)
            {
                bool onlyPointsSelected = true;
                // The loop stops at the first selected row whose band key is not one of the six
                // measurement bands listed.
                for (int i = 0; i < ugMeasurementList.Selected.Rows.Count; i++)
                {
                    if (!(ugMeasurementList.Selected.Rows[i].Band.Key.Equals("ExtMeasureViewList") ||
                        ugMeasurementList.Selected.Rows[i].Band.Key.Equals("AcceleroDynamicMeasureViewList") ||
                        ugMeasurementList.Selected.Rows[i].Band.Key.Equals("BasicFullMeasureViewList") ||
                        ugMeasurementList.Selected.Rows[i].Band.Key.Equals("BasicFullHumidityViewList") ||
                        ugMeasurementList.Selected.Rows[i].Band.Key.Equals("BasicFullAcceleroViewList") ||
                        ugMeasurementList.Selected.Rows[i].Band.Key.Equals("BasicMeasureNonUltraSonicViewList")))
                    {
                        onlyPointsSelected = false;
                        break;
                    }
                }

                // When only measurement rows are selected, Edit, both reference entries, Graphs
                // and toolStripMenuItem34 are hidden; cntMeasureDelete stays visible, so deleting
                // several measurements is still offered.
                if (onlyPointsSelected)
                {
                    cntMeasureEdit.Visible = false;
                    markAsReferenceValueToolStripMenuItem.Visible = false;
                    unMarkAsReferenceValueToolStripMenuItem.Visible = false;
                    graphsToolStripMenuItem.Visible = false;
                    toolStripMenuItem34.Visible = false;
                }
                else
                {
                    string msg = _ResManager.GetString("z_msgonlymeasure", BLShared.CurrentUICulture);
                    string caption = _ResManager.GetString("z_capwarning", BLShared.CurrentUICulture);
                    MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Setting e.Cancel stops the menu from appearing; Close is also called and the
                    // method returns, so no visibility change below runs.
                    e.Cancel = true;
                    cntMeasure.Close();
                    return;
                }
            }
            else
            {
                //  Special for extended and accelero dynamics
                if (ugMeasurementList.ActiveRow.Band.Key.Equals("ExtMeasureViewList") ||
                    ugMeasurementList.ActiveRow.Band.Key.Equals("AcceleroDynamicMeasureViewList"))
                {
                    // The license checks run only when none of the four static license flags is
                    // set. With any static license, Graphs and toolStripMenuItem34 keep their
                    // visible defaults.
                    if (!LicenseLogic.p_StaticLicence && !LicenseLogic.p_StaticKMUSLicence
                        && !LicenseLogic.p_StaticNetworkLicence && !LicenseLogic.p_StaticNetworkKMUSLicence)
                    {
                        // Without a static license, any dynamic variant or the dealer license
                        // shows Graphs and toolStripMenuItem34; otherwise both are hidden.
                        if (LicenseLogic.p_DynamicLicence || LicenseLogic.p_DynamicKMUSLicence
                            || LicenseLogic.p_DynamicNetworkLicence || LicenseLogic.p_DynamicNetworkKMUSLicence || LicenseLogic.p_DealerLicence)
                        {
                            graphsToolStripMenuItem.Visible = true;
                            toolStripMenuItem34.Visible = true;
                        }
                        else
                        {
                            graphsToolStripMenuItem.Visible = false;
                            toolStripMenuItem34.Visible = false;
                        }
                    }

                    // Both reference-value entries are hidden for rows in these two bands,
                    // whatever the license.
                    markAsReferenceValueToolStripMenuItem.Visible = false;
                    unMarkAsReferenceValueToolStripMenuItem.Visible = false;
                }
                else
                    graphsToolStripMenuItem.Visible = false;
            }
        }

        #endregion

        #region SurveyList EVENTS

        /// <summary>
        /// Maps keyboard shortcuts on the survey list to the matching context-menu actions. Each
        /// action runs only while its menu item is enabled, so the keys follow the same enabling
        /// rules as the menu.
        /// </summary>
        private void SurveyList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control && e.KeyCode == Keys.X)
                {
                    if (cntListCut.Enabled == true)
                        CutList();
                }
                else if (e.Control && e.KeyCode == Keys.C)
                {
                    if (cntListCopy.Enabled == true)
                        CopyList();
                }
                else if (e.Control && e.KeyCode == Keys.V)
                {
                    if (cntListPaste.Enabled == true)
                        PasteList();
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    if (cntListDelete.Enabled == true)
                        DeleteSurvey();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Escape abandons a pending cut or copy. The wait cursor is shown while the
                    // items are walked.
                    this.Cursor = Cursors.WaitCursor;
                    //  Reset listview to original position
                    for (int licount = 0; licount < _ActiveSurveyList.Nodes.Count; licount++)
                    {
                        for (int itemcount = 0; itemcount < _ActiveSurveyList.Nodes[licount].Nodes.Count; itemcount++)
                        {
                            if (_SourceListItemIDs.Contains(Convert.ToInt32(_ActiveSurveyList.Nodes[licount].Nodes[itemcount].Tag.ToString())))
                            {
                                _ActiveSurveyList.Nodes[licount].Nodes[itemcount].Visible = true;
                            }
                        }
                    }
                    // The copy type and the source ID list are reset together, so a later paste
                    // has no source to act on.
                    _CopyType = NodeBusinessLogic.CopyTypes.None;
                    _SourceListItemIDs.Clear();
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // The cursor is restored in the catch as well, so a failure during the Escape walk
                // does not leave the wait cursor showing.
                this.Cursor = Cursors.Default;
                DisplayException(ex, "utGARRALIA270_KeyDown(object sender, KeyEventArgs e)");
            }
        }
        #endregion

        #region MeasureTabControl EVENTS
        
        /// <summary>
        /// Handles Delete and Ctrl+E for a measurement row. Only rows without children that have a
        /// MeasurementID cell react, so category rows ignore these keys.
        /// </summary>
        private void ugMeasurementList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (ugMeasurementList.ActiveRow == null)
                    return;

                if (ugMeasurementList.ActiveRow.HasChild() == false)
                {
                    // Cells.Exists is checked first because bands without a MeasurementID column
                    // would otherwise have no such cell.
                    if (ugMeasurementList.ActiveRow.Cells.Exists("MeasurementID"))
                    {
                        if (e.KeyCode == Keys.Delete)
                        {
                            MeasureDelete();
                        }
                        else if (e.Control && e.KeyCode == Keys.E)
                        {
                            MeasureEdit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ugMeasurementList_KeyDown(object sender, KeyEventArgs e)");
            }
        }
        #endregion

        /// <summary>
        /// Sets the view-mode button's tooltip from its checked state and then refills the survey
        /// list, so the list is rebuilt on every click.
        /// </summary>
        private void tsbViewMode_Click(object sender, EventArgs e)
        {
            if (tsbViewMode.Checked == true)
            {
                tsbViewMode.ToolTipText = _ResManager.GetString("z_tooltipfullmode", BLShared.CurrentUICulture);
            }
            else
            {
                tsbViewMode.ToolTipText = _ResManager.GetString("z_tooltipsdt170mode", BLShared.CurrentUICulture);
            }
            // FillSurveyList is called whether the button is checked or not, so each click
            // rebuilds utIXVILIO.
            FillSurveyList(utIXVILIO);
        }


        /// <summary>
        /// Opens the upload dialog with only the Read right required, and reloads the uploaded
        /// surveys when the dialog reports Completted.
        /// </summary>
        private void uploadFromPCToGARRALIA170ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read) == false)
                    return;
                
                frmGARRALIA170Upload currentForm = new frmGARRALIA170Upload();
                currentForm.ShowDialog();

                if (currentForm.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    LoadUploadedSurveys();
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "uploadFromPCToGARRALIA170ToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }


        /// <summary>
        /// Opens the download dialog with the Read right. When it completes, the default database
        /// is reloaded and the tree redrawn.
        /// </summary>
        private void downloadFromGARRALIA170ToPCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read) == false)
                    return;
                
                frmGARRALIA170Download currentForm = new frmGARRALIA170Download();
                currentForm.ShowDialog();
                //Surveys had been downloaded into r_local_database so we should refresh treeView
                if (currentForm.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    // As in the import handler, IsRescueDBLoaded is cleared before
                    // ReloadDefaultDatabase(true) so the default database is the one reloaded.
                    NodeBusinessLogic.IsRescueDBLoaded = false;

                    NodeBusinessLogic nbl = new NodeBusinessLogic();
                    nbl.ReloadDefaultDatabase(true);
                    DisplayDefaultDatabaseTree();
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "downloadFromPCToGARRALIA170ToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Opens the survey dialog for the Survey_GARRALIA270 list type. It needs a current
        /// database ID and the Read right, and nothing is refreshed after the dialog closes.
        /// </summary>
        private void garraLia270SurveysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (BLShared.CurrentDatabaseID == null)
                    return;

                if (LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read) == false)
                    return;

                frmSurveys currentForm = new frmSurveys(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                currentForm.ShowDialog();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "garraLia270SurveysToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Opens the same survey dialog for the Survey_IXVILIO list type, with the same database
        /// and Read-right checks.
        /// </summary>
        private void garraLia170SurveysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (BLShared.CurrentDatabaseID == null)
                    return;

                if (LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read) == false)
                    return;

                frmSurveys currentForm = new frmSurveys(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                currentForm.ShowDialog();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "garraLia170SurveysToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
 
        /// <summary>
        /// Records the expanded node's key in _ExpandedList; the Contains check keeps each key in
        /// the list at most once.
        /// </summary>
        private void utMainTree_AfterExpand(object sender, NodeEventArgs e)
        {
            try
            {
                if (!_ExpandedList.Contains(e.TreeNode.Key))
                {
                    //  Add Key to expanded list
                    _ExpandedList.Add(e.TreeNode.Key);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utMainTree_AfterExpand(object sender, NodeEventArgs e)");
            }
        }

        /// <summary>
        /// Removes the collapsed node's key, so _ExpandedList holds only keys of nodes whose last
        /// event was an expand.
        /// </summary>
        private void utMainTree_AfterCollapse(object sender, NodeEventArgs e)
        {
            try
            {
                if (_ExpandedList.Contains(e.TreeNode.Key))
                {
                    //  Remove Key from expanded list
                    _ExpandedList.Remove(e.TreeNode.Key);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utMainTree_AfterCollapse(object sender, NodeEventArgs e)");
            }
        }

        /// <summary>
        /// Starts a move drag of the active tree node and stores its key in _DragNodeID for the
        /// drop handling.
        /// </summary>
        private void utMainTree_SelectionDragStart(object sender, EventArgs e)
        {
            try
            {
                // The drag-kind flags are set before the root check, so they mark a tree drag even
                // when a root node makes the method return early.
                _MeasurementDrag = false;
                _TreeNodeDrag = true;

                // Root-level nodes cannot be dragged, so no drag starts and _DragNodeID keeps its
                // previous value.
                if (utMainTree.ActiveNode.IsRootLevelNode == true)
                    return;

                _DragNodeID = Convert.ToInt32(utMainTree.ActiveNode.Key);

                // DoDragDrop offers only the Move effect, and it does not return until the drag
                // ends.
                utMainTree.DoDragDrop(utMainTree.ActiveNode, DragDropEffects.Move);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utMainTree_SelectionDragStart(object sender, EventArgs e)");
            }
        }
    }
}
