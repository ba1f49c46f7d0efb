/*
 * Fills the measurement, alarm and event grids for the node that is active in the main tree, and
 * handles clicks and tab changes for that tree and the two survey-list trees. A left click on a
 * new tree node records its key and calls LoadDataForSelectedNode. LoadMeasurements binds the
 * measurement grid, then applies per-band column visibility from the stored measurement parameters
 * through ShowHideMeasurementColumns, then hides and re-expands rows. The survey-list handlers
 * share _ActiveSurveyList, which the tab handler sets, and they enable or disable cut, copy,
 * paste, edit and delete menu items from the active node's level and the count of selected nodes.
 * Every method reports its exceptions through DisplayException instead of rethrowing them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinExplorerBar;
using RentaZo.Views;
using RentaZo.MeasurementParameter;

namespace RentaZo;

public partial class MainForm : Form
{
    /// <summary>
    /// Sets which columns show in each child band of the measurement grid, from the measurement
    /// parameters. Seven band keys are handled, and each one reads its own pair of limit type and
    /// limit list. Under Selected, a column shows only when its key is found in the limit list.
    /// Under All, every column shows except MeasurementID and CategoryID. Any other limit type, and
    /// any band with a different key, leaves the columns as they were.
    /// </summary>
    private void ShowHideMeasurementColumns()
    {
        try
        {
            // The parameters are fetched again on every call, so changes saved elsewhere take
            // effect at the next load.
            var measurementParameterBusinessLogic = new MesParaBusinessLogic();
            MeasurementParameter.MeasurementParameter measurementParameter = measurementParameterBusinessLogic.RetrieveMeasurementParameter();
            
            // The loop starts at 1, so band 0, the root band, is never changed here.
            for (var index = 1; index < ugMeasurementList.DisplayLayout.Bands.Count; index++)
            {
                if (ugMeasurementList.DisplayLayout.Bands[index].Key == "BasicFullMeasureViewList")
                {
                    // The if / else-if pair means a limit type that is neither Selected nor All
                    // changes nothing in this band.
                    if (measurementParameter.StaticUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            // A found key gives an index of 0 or more. For example, if the limit
                            // holds "Value" but not "MeasurementID", the Value column shows and
                            // MeasurementID is hidden. This differs from All mode only in which ID
                            // columns appear.
                            if (measurementParameter.StaticUSColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key) >= 0)
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                        }
                    }
                    else if (measurementParameter.StaticUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            // In All mode the two ID columns are hidden whatever else is
                            // configured; every other column is shown.
                            if (ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "MeasurementID" || ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "CategoryID")
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                        }
                    }
                }
                else if (ugMeasurementList.DisplayLayout.Bands[index].Key == "BasicFullAcceleroViewList")
                {
                    if (measurementParameter.StaticVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (measurementParameter.StaticVibrationColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key) >= 0)
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                        }
                    }
                    else if (measurementParameter.StaticVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "MeasurementID" || ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "CategoryID")
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                        }
                    }
                }
                else if (ugMeasurementList.DisplayLayout.Bands[index].Key == "BasicFullHumidityViewList")
                {
                    if (measurementParameter.StaticHumidityColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (measurementParameter.StaticHumidityColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key) >= 0)
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                        }
                    }
                    else if (measurementParameter.StaticHumidityColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "MeasurementID" || ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "CategoryID")
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                        }
                    }
                }
                else if (ugMeasurementList.DisplayLayout.Bands[index].Key == "RPMFullViewList")
                {
                    if (measurementParameter.RPMColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (measurementParameter.RPMColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key) >= 0)
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                        }
                    }
                    else if (measurementParameter.RPMColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "MeasurementID" || ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "CategoryID")
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                        }
                    }
                }
                else if (ugMeasurementList.DisplayLayout.Bands[index].Key == "MFLFullViewList")
                {
                    if (measurementParameter.MFLColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (measurementParameter.MFLColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key) >= 0)
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                        }
                    }
                    else if (measurementParameter.MFLColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "MeasurementID" || ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "CategoryID")
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                        }
                    }
                }
                else if (ugMeasurementList.DisplayLayout.Bands[index].Key == "TemperatureFullViewList")
                {
                    if (measurementParameter.TemperatureColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (measurementParameter.TemperatureColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key) >= 0)
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                        }
                    }
                    else if (measurementParameter.TemperatureColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "MeasurementID" || ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "CategoryID")
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                        }
                    }
                }
                else if (ugMeasurementList.DisplayLayout.Bands[index].Key == "ExtMeasureViewList")
                {
                    if (measurementParameter.DynamicUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (measurementParameter.DynamicUSColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key) >= 0)
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                        }
                    }
                    else if (measurementParameter.DynamicUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "MeasurementID" || ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "CategoryID")
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                        }
                    }
                }
                else if (ugMeasurementList.DisplayLayout.Bands[index].Key == "AcceleroDynamicMeasureViewList")
                {
                    if (measurementParameter.DynamicVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (measurementParameter.DynamicVibrationColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key) >= 0)
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                        }
                    }
                    else if (measurementParameter.DynamicVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                    {
                        for (var i = 0; i < ugMeasurementList.DisplayLayout.Bands[index].Columns.Count; i++)
                        {
                            if (ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "MeasurementID" || ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Key == "CategoryID")
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = true;
                            }
                            else
                            {
                                ugMeasurementList.DisplayLayout.Bands[index].Columns[i].Hidden = false;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // A failure partway through the bands leaves the bands already handled in their new
            // state and the rest unchanged.
            DisplayException(ex, "ShowHideMeasurementColumns()");
        }
    }

    /// <summary>
    /// Reloads the measurement grid for the active tree node. It binds the views, applies column
    /// visibility, then hides rows and expands them. It does nothing when no node is active.
    /// </summary>
    private void LoadMeasurements()
    {
        try
        {
            if (utMainTree.ActiveNode == null)
            {
                return;
            }
            
            ugMeasurementList.Visible = true;
            
            // Clearing the filter text and hiding its panel means a new load never starts with a
            // filter left over from the previous node.
            if (pDavFilter.Visible)
            {
                txtDavFilter.Text = string.Empty;
                pDavFilter.Visible = false;
            }
            
            // Painting and row synchronization are held off while the new data source is bound.
            // The finally block resumes both even if retrieval throws; that exception then reaches
            // the outer catch.
            ugMeasurementList.BeginUpdate();
            ugMeasurementList.SuspendRowSynchronization();
            try
            {
                // The node key must parse as an int; a non-numeric key throws here and is caught
                // below.
                List<RentaZo.Views.Measurement.MeasurementView> views = RentaZo.Measurement.MeasurementBusinessLogic.RetrieveMeasurementViews(Convert.ToInt32(utMainTree.ActiveNode.Key));

                ugMeasurementList.SetDataBinding(views, null, true);
            }
            finally
            {
                ugMeasurementList.ResumeRowSynchronization();
                ugMeasurementList.EndUpdate();
            }

            // This must run after binding, because the bands and columns it hides belong to the
            // newly bound data.
            ShowHideMeasurementColumns();

            // Only a leaf node (one with no child nodes) gets every row expanded.
            if (utMainTree.ActiveNode.Nodes.Count == 0)
            {
                // The flag is true only while ExpandAll runs, so code that reads it can tell these
                // automatic expansions apart from the user's.
                _MeasureAutoExpand = true;
                ugMeasurementList.Rows.ExpandAll(false);
                _MeasureAutoExpand = false;
            }

            // Walks the top-level rows. A row is hidden when its CategoryID names a tree node that
            // exists but is not visible. Rows with an empty CategoryID, or whose key has no tree
            // node, stay shown.
            for (var index = 0; index < ugMeasurementList.Rows.Count; index++)
            {
                String co = ((UltraGridRow)ugMeasurementList.Rows[index]).Cells["CategoryID"].Value.ToString();
                if (co != String.Empty)
                {
                    UltraTreeNode atn = utMainTree.GetNodeByKey(co);
                    if (atn != null)
                    {
                        if (!atn.Visible)
                        {
                            ((UltraGridRow)ugMeasurementList.Rows[index]).Hidden = true;
                        }
                    }
                }

                // This restores earlier expansion state. For example, if _MeasureExpandedList
                // holds "12", the row whose CategoryID is 12 is expanded again after the reload.
                if (_MeasureExpandedList.Contains(ugMeasurementList.Rows[index].Cells["CategoryID"].Value.ToString()))
                {
                    ugMeasurementList.Rows[index].Expanded = true;
                }
            }
        }
        catch (Exception ex)
        {
            DisplayException(ex, "LoadMeasurements()");
        }
    }

    /// <summary>
    /// Binds the alarm grid to the alarm views of the active tree node. Unlike LoadMeasurements, it
    /// applies no update suspension and no column or row rules.
    /// </summary>
    private void LoadAlarms()
    {
        try
        {
            if (utMainTree.ActiveNode == null)
            {
                return;
            }

            ugAlarmList.Visible = true;

            var businessLogic = new RentaZo.Node.NodeBusinessLogic();
            // The node key is parsed as an int here too, so a non-numeric key ends in the catch
            // with the grid unchanged.
            List<RentaZo.Views.Alarm.AlarmHeaderView> views = businessLogic.RetrieveAlarmViews(Convert.ToInt32(utMainTree.ActiveNode.Key));

            ugAlarmList.SetDataBinding(views, null, true);
        }
        catch (Exception ex)
        {
            DisplayException(ex, "LoadAlarms()");
        }
    }

    /// <summary>
    /// Binds the event grid to the event views of the active tree node, in the same way as
    /// LoadAlarms.
    /// </summary>
    private void LoadEvents()
    {
        try
        {
            if (utMainTree.ActiveNode == null)
            {
                return;
            }

            ugEventList.Visible = true;
            var businessLogic = new RentaZo.Event.EventBusinessLogic();
            List<RentaZo.Views.Event.EventView> views = businessLogic.RetrieveEventViews(Convert.ToInt32(utMainTree.ActiveNode.Key));
            ugEventList.SetDataBinding(views, null, true);
        }
        catch (Exception ex)
        {
            DisplayException(ex, "LoadEvents()");
        }
    }

    /// <summary>
    /// Handles clicks on the main tree. A right click makes the clicked node active and opens the
    /// tree context menu. Any other click either reloads data for a newly active node or, when the
    /// same node is clicked again, opens a quick view.
    /// </summary>
    private void utMainTree_MouseClick(object sender, MouseEventArgs e)
    {
        try
        {
            UltraTreeNode utn = utMainTree.GetNodeFromPoint(e.Location);

            // A click on empty tree space does nothing.
            if (utn == null)
            {
                return;
            }

            if (e.Button.Equals(MouseButtons.Right))
            {
                // The node under the cursor is selected and made active before ShowTreeMenuItem
                // runs, so the menu items are set for that node and not for the previously active
                // one.
                utn.Selected = true;
                utMainTree.ActiveNode = utn;
                ShowTreeMenuItem();

                cntTreeView.Show(utMainTree, e.Location, ToolStripDropDownDirection.BelowRight);
            }
            else
            {
                // This is the repeat-click check. On the first click on node 5, _ActiveNodeKey is
                // null, so the comparison fails and data loads. On a second click on node 5 the
                // keys match, so the code skips reloading and only offers a quick view.
                if (_ActiveNodeKey == Convert.ToInt32(utMainTree.ActiveNode.Key) && _ActiveNodeKey.HasValue)
                {
                    // A quick view opens only when neither graph type already has one open. This
                    // keeps a single quick view at a time.
                    if (RentaZo.Basic_Trending.TrendingGraph.QuickView == null && RentaZo.DomainGraphs.DomainGraph.QuickView == null)
                    {
                        LoadQuickView(Convert.ToInt32(utn.Key));
                    }
                    
                    // Focus goes back to the tree so keyboard navigation continues from the
                    // clicked node.
                    utMainTree.Focus();
                    return;
                }

                // The key is stored before loading, so the next click on this node takes the
                // repeat-click path even if loading fails.
                _ActiveNodeKey = Convert.ToInt32(utMainTree.ActiveNode.Key);
                try
                {
                    DateTime startTime = DateTime.Now;
                    // The three last-selected markers are reset to -1 for each newly loaded node,
                    // so no alert, warning or danger selection carries over from the previous
                    // node.
                    lastAlertSelected = -1;
                    lastWarningSelected = -1;
                    lastDangerSelected = -1;
                    LoadDataForSelectedNode(utMainTree.ActiveNode);
                    double consumedTime = DateTime.Now.Subtract(startTime).TotalSeconds;
                }
                catch (Exception ex)
                {
                    DisplayException(ex, "utMainTree_AfterActivate(object sender, NodeEventArgs e)");
                }

            }
        }
        catch (Exception ex)
        {
            DisplayException(ex, "utMainTree_MouseClick(object sender, MouseEventArgs e)");
        }
    }

    /// <summary>
    /// Reacts to a tab change in the top pane. For the two survey-list tabs it makes that tree the
    /// active survey list, ensures it has a selection and shows the list-item menu. For NTree it
    /// shows the tree-node menu instead.
    /// </summary>
    private void utabTopPane_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
    {
        try
        {
            switch (e.Tab.Key)
            {
                case "GARRALIA270":
                    _ActiveSurveyList = utGARRALIA270;
                    utGARRALIA270.Select();
                    // If nothing is selected, the active node is selected, so that menu
                    // arrangement and later list commands have a node to act on.
                    if (_ActiveSurveyList.SelectedNodes.Count == 0)
                    {
                        if (_ActiveSurveyList.ActiveNode != null)
                        {
                            _ActiveSurveyList.ActiveNode.Selected = true;
                        }
                    }

                    // Menu states are recomputed here because the newly shown list may be at a
                    // different level or hold a different selection than the last one.
                    ArrangeSurveyListMenus();

                    mnuTreeNode.Visible = false;
                    mnuListItem.Visible = true;

                    break;

                case "IXVILIO":
                    _ActiveSurveyList = utIXVILIO;
                    utIXVILIO.Select();
                    if (_ActiveSurveyList.SelectedNodes.Count == 0)
                    {
                        if (_ActiveSurveyList.ActiveNode != null)
                        {
                            _ActiveSurveyList.ActiveNode.Selected = true;
                        }
                    }

                    ArrangeSurveyListMenus();

                    mnuTreeNode.Visible = false;
                    mnuListItem.Visible = true;
                    break;

                // _ActiveSurveyList is left as it was on this tab; only the menu visibility
                // changes.
                case "NTree":
                    mnuTreeNode.Visible = true;
                    mnuListItem.Visible = false;
                    break;

                default:
                    // An unknown tab clears _ActiveSurveyList and focuses the main tree. The
                    // top-level menu visibility is left unchanged.
                    Log.Instance.LogMsg("Unknown survey list tab is activated.", Log.Level.Warning);
                    _ActiveSurveyList = null;
                    utMainTree.Select();
                    break;
            }
        }
        catch (Exception ex)
        {
            DisplayException(ex, "utabTopPane_ActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e)");
        }
    }

    /// <summary>
    /// A right-click handler shared by the survey lists; it works on _ActiveSurveyList rather than
    /// on sender. A right click over a node opens the list context menu.
    /// </summary>
    private void SurveyList_MouseClick(object sender, MouseEventArgs e)
    {
        try
        {
            if (e.Button.Equals(MouseButtons.Right) && _ActiveSurveyList.GetNodeFromPoint(e.Location) != null)
            {
                // A single selection is dropped so that the clicked node becomes the selection.
                // With three nodes selected nothing is cleared, the active node stays as it is,
                // and the menu acts on all three.
                if (_ActiveSurveyList.SelectedNodes.Count == 1)
                {
                    _ActiveSurveyList.SelectedNodes.Clear();
                }

                // This is reached with no selection, either from the start or after the clear
                // above. The node under the cursor is then made active and selected.
                if (_ActiveSurveyList.SelectedNodes.Count == 0)
                {
                    _ActiveSurveyList.ActiveNode = _ActiveSurveyList.GetNodeFromPoint(e.Location);
                    _ActiveSurveyList.ActiveNode.Selected = true;
                }

                cntListView.Show(_ActiveSurveyList, e.Location, ToolStripDropDownDirection.BelowRight);
            }
        }
        catch (Exception ex)
        {
            DisplayException(ex, "SurveyList_MouseClick(object sender, MouseEventArgs e)");
        }
    }

    /// <summary>
    /// Enables or disables the survey-list menu items by the active node's level. Level 0 nodes are
    /// the lists themselves and level 1 nodes are their items. At any other level, or with no
    /// active list or node, every item keeps its previous state.
    /// </summary>
    private void ArrangeSurveyListMenus()
    {
        try
        {
            if (_ActiveSurveyList == null)
            {
                return;
            }

            if (_ActiveSurveyList.ActiveNode == null)
            {
                return;
            }

            if (_ActiveSurveyList.ActiveNode.Level == 0)
            {
                // At list level, cut, copy and the item-delete menu are off, while list edit and
                // delete are on. The context menu's delete stays enabled.
                cntListCut.Enabled = false;
                cntListCopy.Enabled = false;
                cntListDelete.Enabled = true;
                mnuListItemCut.Enabled = false;
                mnuListItemCopy.Enabled = false;
                mnuListItemDelete.Enabled = false;
                mnuListEdit.Enabled = true;
                mnuListDelete.Enabled = true;
                cntListEdit.Enabled = false;

                // Paste is offered only when _SourceListItemIDs holds items from an earlier cut or
                // copy; an empty collection disables it in both menus.
                if (_SourceListItemIDs.Count > 0)
                {
                    cntListPaste.Enabled = true;
                    mnuListItemPaste.Enabled = true;
                }
                else
                {
                    cntListPaste.Enabled = false;
                    mnuListItemPaste.Enabled = false;
                }
            }
            else if (_ActiveSurveyList.ActiveNode.Level == 1)
            {
                // At item level, cut, copy and delete are on and paste is off. cntListDelete and
                // mnuListDelete are not set here, so they keep whatever state the last list-level
                // call gave them.
                cntListCut.Enabled = true;
                cntListCopy.Enabled = true;
                cntListPaste.Enabled = false;
                mnuListItemCut.Enabled = true;
                mnuListItemCopy.Enabled = true;
                mnuListItemDelete.Enabled = true;
                mnuListEdit.Enabled = false;
                mnuListItemPaste.Enabled = false;

                // Editing needs exactly one item. Selecting two or more items disables the
                // context-menu edit entry.
                if (_ActiveSurveyList.SelectedNodes.Count == 1)
                {
                    cntListEdit.Enabled = true;
                }
                else
                {
                    cntListEdit.Enabled = false;
                }
            }
        }
        catch (Exception ex)
        {
            DisplayException(ex, "ArrangeSurveyListMenus()");
        }
    }

    /// <summary>
    /// Recomputes the menu states after every selection change, so counts that depend on the
    /// selection, such as the single-item edit rule, stay current.
    /// </summary>
    private void SurveyList_AfterSelect(object sender, SelectEventArgs e)
    {
        try
        {
            ArrangeSurveyListMenus();
        }
        catch (Exception ex)
        {
            DisplayException(ex, "SurveyList_AfterActivate(object sender, NodeEventArgs e)");
        }
    }
}
