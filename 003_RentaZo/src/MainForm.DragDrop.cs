/*
 * Drag and drop for the main tree (utMainTree) and the measurement grid (ugMeasurementList). A
 * drag from the grid starts in ugMeasurementList_SelectionDrag, which sets the shared flags
 * _MeasurementDrag, _TreeNodeDrag, _DragCategoryID and _DragCategories. While the pointer moves
 * over the tree, utMainTree_DragOver selects the hovered node and asks IsPossibleToDrop or
 * IsPossibleToDropNode, depending on those flags, whether a Move is allowed. On release,
 * utMainTree_DragDrop sends tree-node drops to MainTreeNode_DragDrop, category rows to
 * Category_DragDrop, and measurement rows to Measurements_DragDrop, one call per source category.
 * Each handler saves through the business-logic classes first and then refreshes the view: it
 * rebuilds the whole tree with DisplayDefaultDatabaseTree when alarms are involved, and otherwise
 * reloads only the affected nodes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Resources;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.ServiceProcess;
using CrystalDecisions.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using RentaZo.Base_Classes;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.SystemImage;
using RentaZo.Views.Alarm;
using RentaZo.Views.Measurement;
using RentaZo.Views.TreeView;

namespace RentaZo
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs repeatedly during a drag and decides the cursor effect; it performs no move itself.
        /// </summary>
        private void utMainTree_DragOver(object sender, DragEventArgs e)
        {
            try
            {

                // Starts from None, so a drop is refused when there is no node under the pointer,
                // when neither drag flag is set, when a check fails, or when an exception is
                // thrown.
                e.Effect = DragDropEffects.None;

                // DragEventArgs gives screen coordinates, so they are converted to tree client
                // coordinates before the hit test.
                Infragistics.Win.UltraWinTree.UltraTreeNode TargetNode = utMainTree.GetNodeFromPoint(utMainTree.PointToClient(new Point(e.X, e.Y)));

                if (TargetNode != null)
                {
                    // Selecting the hovered node highlights the candidate target while the drag is
                    // in progress.
                    TargetNode.Selected = true;

                    if (_MeasurementDrag == true)
                    {
                        // Tree node keys are parsed as integer node IDs. A non-numeric key throws,
                        // which the catch reports while the effect stays None.
                        if (IsPossibleToDrop(Convert.ToInt32(TargetNode.Key), Convert.ToInt32(_DragCategoryID)) == true)
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                    else if (_TreeNodeDrag == true)
                    {
                        if (IsPossibleToDropNode(Convert.ToInt32(TargetNode.Key), Convert.ToInt32(_DragNodeID)) == true)
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utMainTree_DragOver(object sender, DragEventArgs e)");
            }
        }

        /// <summary>
        /// Applies a tree-node drop in one of four ways. When the target is at root level, the node
        /// is repositioned under it or cut and pasted above. When the target is the dragged node's
        /// parent, the node moves to the first position. When the target is a sibling, the node is
        /// either placed just after it, or pasted into it when Alt is held. In all other cases the
        /// node is moved into the target. Each path saves before or right after the visible move,
        /// and the outcome decides between an error reload and an alarm-aware refresh.
        /// </summary>
        private void MainTreeNode_DragDrop(UltraTreeNode TgtNode, UltraTreeNode DragNode)
        {
            try
            {
                // Captured before any Reposition, because Reposition changes DragNode.Parent and
                // the old parent's ID is needed later to refresh its alarms.
                int? DragParentID = null;

                if (DragNode.Parent != null)
                {
                    DragParentID = Convert.ToInt32(DragNode.Parent.Key);
                }

                NodeBusinessLogic NodeManager = new NodeBusinessLogic();
                bool IsValidPaste = false;

                // Level 0 is the root level of the tree.
                if (TgtNode.Level == 0) // Root Level
                {
                    if (TgtNode.Key == DragNode.Parent.Key) // Reposition
                    {
                        // Index 0 makes the dragged node the first child of the target.
                        DragNode.Reposition(TgtNode.Nodes, 0);

                        List<NodeBaseView> NodeList = new List<NodeBaseView>();
                        // Renumbers every child from its new visual index. For example, children
                        // A,B,C with C dragged become C,A,B with NodeOrder 0,1,2. The full list is
                        // then saved with UpdateNodeOrder.
                        for (int i = 0; i < TgtNode.Nodes.Count; i++)
                        {
                            NodeBaseView TreeNodeInfo = ((NodeBaseView)NodeBusinessLogic.TreeNodes[Convert.ToInt32(TgtNode.Nodes[i].Key)]);
                            TreeNodeInfo.NodeOrder = TgtNode.Nodes[i].Index; 
                            NodeList.Add(TreeNodeInfo);
                        }

                        if (NodeManager.UpdateNodeOrder(NodeList) == true)
                        {
                            IsValidPaste = true;
                        }
                    }
                    else // Cut Paste
                    {
                        // The cut/paste is saved first, and the tree node is moved on screen only
                        // if PasteNode reports success.
                        if (NodeManager.PasteNode(Convert.ToInt32(DragNode.Key), Convert.ToInt32(TgtNode.Key), NodeBusinessLogic.CopyTypes.Cut, NodeBusinessLogic.PasteTypes.PasteAbove) == true)
                        {
                            DragNode.Reposition(TgtNode.Nodes, 0);

                            // The IDs returned for the moved node are passed on so that open graph
                            // tool tips can be refreshed.
                            List<string> IDList = NodeManager.RetrieveNodeIDs(Convert.ToInt32(DragNode.Key));
                            RefershGraphToolTip_CutPaste(IDList);

                            List<NodeBaseView> NodeList = new List<NodeBaseView>();
                            for (int i = 0; i < TgtNode.Nodes.Count; i++)
                            {
                                NodeBaseView TreeNodeInfo = ((NodeBaseView)NodeBusinessLogic.TreeNodes[Convert.ToInt32(TgtNode.Nodes[i].Key)]);
                                TreeNodeInfo.NodeOrder = TgtNode.Nodes[i].Index;
                                NodeList.Add(TreeNodeInfo);
                            }

                            // The result is not checked here; the paste already succeeded, so the
                            // drop counts as valid.
                            NodeManager.UpdateNodeOrder(NodeList);

                            IsValidPaste = true;
                        }
                    }
                }
                else if (TgtNode.Key == DragNode.Parent.Key) // Reposition
                {
                    // The target is the dragged node's own parent, so the node only moves to the
                    // top of its siblings.
                    DragNode.Reposition(TgtNode.Nodes, 0);

                    List<NodeBaseView> NodeList = new List<NodeBaseView>();
                    for (int i = 0; i < TgtNode.Nodes.Count; i++)
                    {
                        NodeBaseView TreeNodeInfo = ((NodeBaseView)NodeBusinessLogic.TreeNodes[Convert.ToInt32(TgtNode.Nodes[i].Key)]);
                        TreeNodeInfo.NodeOrder = TgtNode.Nodes[i].Index; 
                        NodeList.Add(TreeNodeInfo);
                    }

                    if (NodeManager.UpdateNodeOrder(NodeList) == true)
                    {
                        IsValidPaste = true;
                    }
                }
                else if (TgtNode.Parent.Key == DragNode.Parent.Key) // Reposition
                {
                    // _AltPressed is set by utMainTree_DragDrop just before this method is called.
                    // With Alt held, dropping on a sibling nests the node inside that sibling
                    // instead of reordering.
                    if (_AltPressed == true)
                    {
                        if (NodeManager.PasteNode(Convert.ToInt32(DragNode.Key), Convert.ToInt32(TgtNode.Key), NodeBusinessLogic.CopyTypes.Cut, NodeBusinessLogic.PasteTypes.Default) == true)
                        {
                            // Reposition without an index appends the node to the target's
                            // children.
                            DragNode.Reposition(TgtNode.Nodes);

                            List<string> IDList = NodeManager.RetrieveNodeIDs(Convert.ToInt32(DragNode.Key));
                            RefershGraphToolTip_CutPaste(IDList);

                            IsValidPaste = true;
                        }
                        // Reset after use in this branch, so that the next sibling drop starts
                        // from the non-Alt behaviour.
                        _AltPressed = false;
                    }
                    else
                    {
                        // NodePosition.Next places the dragged node directly after the target
                        // within their shared parent, so the loop below renumbers the parent's
                        // children rather than the target's.
                        DragNode.Reposition(TgtNode, NodePosition.Next);

                        List<NodeBaseView> NodeList = new List<NodeBaseView>();
                        for (int i = 0; i < TgtNode.Parent.Nodes.Count; i++)
                        {
                            NodeBaseView TreeNodeInfo = ((NodeBaseView)NodeBusinessLogic.TreeNodes[Convert.ToInt32(TgtNode.Parent.Nodes[i].Key)]);
                            TreeNodeInfo.NodeOrder = TgtNode.Parent.Nodes[i].Index;
                            NodeList.Add(TreeNodeInfo);
                        }

                        if (NodeManager.UpdateNodeOrder(NodeList) == true)
                        {
                            IsValidPaste = true;
                        }
                    }
                }
                else // Move
                {
                    // The target is unrelated to the dragged node's parent, so the node is cut and
                    // pasted as the target's last child.
                    if (NodeManager.PasteNode(Convert.ToInt32(DragNode.Key), Convert.ToInt32(TgtNode.Key), NodeBusinessLogic.CopyTypes.Cut, NodeBusinessLogic.PasteTypes.Default) == true)
                    {
                        DragNode.Reposition(TgtNode.Nodes);

                        List<string> IDList = NodeManager.RetrieveNodeIDs(Convert.ToInt32(DragNode.Key));
                        RefershGraphToolTip_CutPaste(IDList);

                        IsValidPaste = true;
                    }
                }
                // The drop failed. Any visible Reposition already done (for example before
                // UpdateNodeOrder returned false) is undone by reloading the children of both
                // nodes and the dragged node's data.
                if (IsValidPaste == false)
                {
                    // Resource strings store line breaks as the literal characters backslash-n,
                    // which are turned into real newlines here.
                    string strMessage = _ResManager.GetString("z_msginvaliddragdrop", RentaZo.Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string strCaption = _ResManager.GetString("z_capinvalidpaste", RentaZo.Base_Classes.BLShared.CurrentUICulture);

                    MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    LoadChildNodes(Convert.ToInt32(TgtNode.Key));
                    LoadChildNodes(Convert.ToInt32(DragNode.Key));
                    LoadDataForSelectedNode(Convert.ToInt32(DragNode.Key));
                }
                else
                {
                    // On success, alarms are refreshed only if the dragged node carries them. For
                    // a tree node that means a non-null AlarmLevel; for a category it means at
                    // least one attached alarm. Both the new parent and the old parent are
                    // refreshed.
                    bool IsAlarmExists = false;

                    NodeBaseView DragNodeInfo = (NodeBaseView)NodeBusinessLogic.TreeNodes[Convert.ToInt32(DragNode.Key)];
                    if (DragNodeInfo.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                    {
                        TreeNodeView objTreeNode = (TreeNodeView)DragNodeInfo;

                        if (objTreeNode.AlarmLevel != null)
                        {
                            NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(TgtNode.Key));

                            // A node dragged from the root level has no old parent, so only the
                            // target is refreshed.
                            if (DragParentID != null)
                            {
                                NodeBusinessLogic.RefreshAlarm((int)DragParentID);
                            }

                            IsAlarmExists = true;
                        }
                    }
                    else if (DragNodeInfo.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    {
                        CategoryView objCategory = (CategoryView)DragNodeInfo;

                        if (objCategory.AttachedAlarms.Count > 0)
                        {
                            NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(TgtNode.Key));

                            if (DragParentID != null)
                            {
                                NodeBusinessLogic.RefreshAlarm((int)DragParentID);
                            }

                            IsAlarmExists = true;
                        }
                    }

                    // An alarm change can affect ancestors across the tree, so the whole tree is
                    // rebuilt at the target. Otherwise a lighter reload of the target's children
                    // and the dragged node's data is enough.
                    if (IsAlarmExists == true)
                    {
                        DisplayDefaultDatabaseTree(Convert.ToInt32(TgtNode.Key), true, false);
                    }
                    else
                    {
                        LoadChildNodes(Convert.ToInt32(TgtNode.Key));
                        LoadDataForSelectedNode(Convert.ToInt32(DragNode.Key));
                    }
                }


            }
            catch (Exception ex)
            {
                DisplayException(ex, "MainTreeNode_DragDrop(UltraTreeNode Node, UltraTreeNode DragNode)");
            }

            

        }

        /// <summary>
        /// Returns true when the measurement may be stored: either no measurement with this RMS
        /// value and time exists, or the user answered Yes to the duplicate prompt. It returns
        /// false only when a duplicate exists and the user answers No.
        /// </summary>
        private bool DuplicateMeasurement(MeasurementBusinessLogic Manager, double RMSValue, DateTime MeasureDateTime)
        {
            if (Manager.IsMeasurementExists(RMSValue, MeasureDateTime) == true)
            {
                string strMessage = _ResManager.GetString("z_msgduplicatemeasure", RentaZo.Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n"); ;
                string strCaption = _ResManager.GetString("z_capduplicatemeasure", RentaZo.Base_Classes.BLShared.CurrentUICulture);

                // The message template receives the RMS value as {0} and the time as {1},
                // formatted as dd/MM/yyyy HH:mm:ss. For example, 2.5 at 3 PM on 4 March 2021
                // appears as 2.5 and 04/03/2021 15:00:00.
                if (MessageBox.Show(string.Format(strMessage, RMSValue, MeasureDateTime.ToString("dd/MM/yyyy HH:mm:ss")), strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves the given measurement IDs from CategoryID to the category under TgtNode. The
        /// target must be a category, must differ from the source, and must have the same sensor
        /// group type; each failed condition shows its own information message. After the move,
        /// both categories' views, graphs, tool tips, alarms and overdue or empty icons are
        /// refreshed.
        /// </summary>
        private void Measurements_DragDrop(UltraTreeNode TgtNode, List<string> IDList, int CategoryID)
        {
            try
            {
                // An empty group does nothing and shows no message.
                if (IDList.Count == 0)
                {
                    return;
                }

                // The as-cast gives null when the target node is not a category, which leads to
                // the wrong-node message at the end.
                CategoryView TgtCategory = NodeBusinessLogic.TreeNodes[Convert.ToInt32(TgtNode.Key)] as CategoryView;

                if (TgtCategory != null)
                {
                    if (TgtCategory.NodeID != CategoryID)
                    {
                        NodeBusinessLogic NodeManager = new NodeBusinessLogic();
                        CategoryView SrcCategory = NodeBusinessLogic.TreeNodes[Convert.ToInt32(CategoryID)] as CategoryView;

                        // Measurements can move only between categories of the same sensor group
                        // type. IsPossibleToDrop applies the same rule while dragging, but this
                        // check still guards the drop itself.
                        if (TgtCategory.CategorySensor.SensorGroupType == SrcCategory.CategorySensor.SensorGroupType ) 
                        {
                            // The manager is created for the source category, and it is also used
                            // later to check whether the source still has measurements.
                            MeasurementBusinessLogic SrcMeasureManager = new MeasurementBusinessLogic((int)SrcCategory.NodeID, SrcCategory.CategorySensor.SensorGroupType);

                            // Saves the new parent for the listed IDs (target first, then source).
                            // The cached measurement views of both categories are rebuilt
                            // afterwards.
                            SrcMeasureManager.UpdateMeasurementParent(Convert.ToInt32(TgtCategory.NodeID), CategoryID, IDList);

                            MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(TgtCategory.NodeID));
                            MeasurementBusinessLogic.RefershMeasurementViews(CategoryID);

                            RefreshStaticGraphs_MeasureDragDrop(CategoryID, Convert.ToInt32(TgtCategory.NodeID));

                            RefershGraphToolTip_MeasureDragDrop(IDList, CategoryID, Convert.ToInt32(TgtCategory.NodeID));

                            // If either category has attached alarms, both alarm states may
                            // change, so the whole tree is rebuilt.
                            bool IsAlarmExists = false;
                            if (TgtCategory.AttachedAlarms.Count > 0)
                            {
                                NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(TgtCategory.NodeID));
                                IsAlarmExists = true;
                            }
                            if (SrcCategory.AttachedAlarms.Count > 0)
                            {
                                NodeBusinessLogic.RefreshAlarm(CategoryID);
                                IsAlarmExists = true;
                            }

                            if (IsAlarmExists == true)
                            {
                                DisplayDefaultDatabaseTree(Convert.ToInt32(TgtCategory.NodeID), true, false);
                            }
                            else
                            {
                                LoadDataForSelectedNode(Convert.ToInt32(TgtCategory.NodeID));

                                // Without alarms, the tree is patched in place: the right-hand
                                // icons of the active node are rebuilt from the target category's
                                // overdue state.
                                utMainTree.ActiveNode.RightImages.Clear();
                                if (NodeBusinessLogic.IsOverdue(TgtCategory) == true)
                                {
                                    utMainTree.ActiveNode.RightImages.Add(ImageBusinessLogic.OverdueMeasureIcon.SystemImage);
                                }

                                // The source node's icon shows "empty" when no measurements
                                // remain, otherwise "overdue" if it is overdue, and otherwise
                                // nothing. For example, moving every measurement out of a category
                                // leaves it with the empty icon.
                                UltraTreeNode SrcTreeNode = utMainTree.GetNodeByKey(CategoryID.ToString());
                                SrcTreeNode.RightImages.Clear();

                                if (SrcMeasureManager.IsMeasurementAvailable() == false)
                                {
                                    SrcTreeNode.RightImages.Add(ImageBusinessLogic.EmptyMeasureIcon.SystemImage);
                                }
                                else if (NodeBusinessLogic.IsOverdue(SrcCategory) == true)
                                {
                                    SrcTreeNode.RightImages.Add(ImageBusinessLogic.OverdueMeasureIcon.SystemImage);
                                }
                            }
                        }
                        else
                        {
                            string strMessage = _ResManager.GetString("z_msginvlddragdropdifftype", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                            string strCaption = _ResManager.GetString("z_capinvlddragdrop", RentaZo.Base_Classes.BLShared.CurrentUICulture);

                            MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        string strMessage = _ResManager.GetString("z_msginvlddragdropsamenode", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                        string strCaption = _ResManager.GetString("z_capinvlddragdrop", RentaZo.Base_Classes.BLShared.CurrentUICulture);

                        MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    string strMessage = _ResManager.GetString("z_msginvlddragdropwrongnode", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    string strCaption = _ResManager.GetString("z_capinvlddragdrop", RentaZo.Base_Classes.BLShared.CurrentUICulture);

                    MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "Measurements_DragDrop(UltraTreeNode TgtNode, List<string> IDList, int CategoryID)");
            }
        }

        /// <summary>
        /// Moves whole categories (band 0 grid rows) under TgtNode. Each ID is checked and saved
        /// one by one, failures are gathered into one warning, and the view is refreshed if at
        /// least one save succeeded. ParentIDList holds the distinct former parents, whose alarms
        /// may need refreshing.
        /// </summary>
        private void Category_DragDrop(UltraTreeNode TgtNode, List<string> IDList, List<string> ParentIDList)
        {
            try
            {
                // Categories cannot be placed directly under a root-level node.
                if (TgtNode.IsRootLevelNode == true)
                {
                    string strMessage = _ResManager.GetString("z_msginvldmeasurenodedrgadrop", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    string strCaption = _ResManager.GetString("z_capinvlddragdrop", RentaZo.Base_Classes.BLShared.CurrentUICulture);

                    MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }

                NodeBusinessLogic NodeManager = new NodeBusinessLogic();
                List<string> FailedIDList = new List<string>();
                bool IsAlarmExists = false;

               
                bool IsValidPaste = false;

                for (int i = 0; i < IDList.Count; i++)
                {
                    // IsPossibleToCreateCategory decides per category whether TgtNode can take it.
                    // Refused IDs are collected rather than stopping the loop.
                    if (NodeManager.IsPossibleToCreateCategory(Convert.ToInt32(IDList[i]), Convert.ToInt32(TgtNode.Key)) == true)
                    {
                        MeasurementNode CategoryInfo = NodeManager.RetrieveCategory(Convert.ToInt32(IDList[i]), false);
                        CategoryInfo.ParentID = Convert.ToInt32(TgtNode.Key);
                        // Appends after the existing children in selection order. For example, a
                        // target with 3 children receiving two categories gives NodeOrder 3 and 4.
                        CategoryInfo.NodeOrder = TgtNode.Nodes.Count +  i;

                        // IsValidPaste is set once any UpdateCategoryParent call succeeds, and
                        // decides whether the refresh below runs. Failed saves are reported.
                        if (NodeManager.UpdateCategoryParent(CategoryInfo) == true)
                        {
                            IsValidPaste = true;
                        }
                        else
                        {
                            FailedIDList.Add(IDList[i]);
                        }
                    }
                    else
                    {
                        FailedIDList.Add(IDList[i]);
                    }
                }

                // All failed IDs are listed in one warning, comma-separated, for example "12,15".
                if (FailedIDList.Count > 0)
                {
                    string strMessage = _ResManager.GetString("z_msginvlddrgadropids", RentaZo.Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string strCaption = _ResManager.GetString("z_capinvlddragdrop", RentaZo.Base_Classes.BLShared.CurrentUICulture);

                    MessageBox.Show(string.Format(strMessage, string.Join(",", FailedIDList.ToArray())), strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (IsValidPaste == true)
                {
                    RefershGraphToolTip_CutPaste(IDList);

                    // Stops at the first moved category with attached alarms, since one is enough
                    // to require the full alarm refresh.
                    for (int j = 0; j < IDList.Count; j++)
                    {
                        CategoryView objCategory = NodeBusinessLogic.TreeNodes[Convert.ToInt32(IDList[j])] as CategoryView;

                        if (objCategory != null)
                        {
                            if (objCategory.AttachedAlarms.Count > 0)
                            {
                                IsAlarmExists = true;
                                break;
                            }
                        }
                    }

                    if (IsAlarmExists == true)
                    {
                        NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(TgtNode.Key));
                        // Every former parent is refreshed, because moving a category with alarms
                        // changes the alarm state of the parent it left.
                        for (int k = 0; k < ParentIDList.Count; k++)
                        {
                            NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(ParentIDList[k]));
                        }

                        DisplayDefaultDatabaseTree(Convert.ToInt32(TgtNode.Key), true, false);
                    }
                    else
                    {
                        // This overload takes the tree node itself rather than its ID.
                        LoadChildNodes(TgtNode);
                        LoadDataForSelectedNode(Convert.ToInt32(TgtNode.Key));
                    }

                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "Category_DragDrop(UltraTreeNode TgtNode, List<string> IDList)");
            }

        }

        /// <summary>
        /// Handles the actual drop on the tree and dispatches by drag kind. Tree nodes go to
        /// MainTreeNode_DragDrop. Grid rows go to Category_DragDrop when they are category rows, or
        /// are grouped by source category and passed to Measurements_DragDrop.
        /// </summary>
        private void utMainTree_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Hit-tests the drop point the same way DragOver does. A drop on empty space does
                // nothing.
                Infragistics.Win.UltraWinTree.UltraTreeNode nodeTarget = utMainTree.GetNodeFromPoint(utMainTree.PointToClient(new Point(e.X, e.Y)));
                if (nodeTarget != null)
                {
                    if (_TreeNodeDrag == true)
                    {
                        Infragistics.Win.UltraWinTree.UltraTreeNode DragNode = e.Data.GetData(typeof(Infragistics.Win.UltraWinTree.UltraTreeNode)) as Infragistics.Win.UltraWinTree.UltraTreeNode;

                        if (DragNode != null)
                        {
                            // Only Alt alone counts. Alt combined with Ctrl or Shift does not
                            // equal Keys.Alt, so the plain reorder behaviour applies.
                            if (Control.ModifierKeys == Keys.Alt)
                            {
                                _AltPressed = true;
                            }
                            else
                            {
                                _AltPressed = false;
                            }

                            MainTreeNode_DragDrop(nodeTarget, DragNode);
                        }
                    }
                    else if (_MeasurementDrag == true)
                    {
                        // The payload is the SelectedRowsCollection that
                        // ugMeasurementList_SelectionDrag passed to DoDragDrop.
                        SelectedRowsCollection selectedRows = e.Data.GetData(typeof(SelectedRowsCollection)) as SelectedRowsCollection;
                        if (selectedRows.Count == 0)
                        {
                            return; // Drag and Drop not possible
                        }

                        List<string> IDList = new List<string>();
                        List<string> ParentIDList = new List<string>();

                        bool IsCategory = false;

                        // The band of the first selected row decides how the whole selection is
                        // treated: band 0 rows are categories, and rows from any other band are
                        // measurements.
                        if (selectedRows[0].Band.Index == 0)
                        {
                            IsCategory = true;
                        }

                        if (IsCategory) // For Categories
                        {
                            for (int i = 0; i < selectedRows.Count; i++)
                            {
                                string strCategoryID = selectedRows[i].Cells["CategoryID"].Value.ToString();

                                IDList.Add(strCategoryID);

                                UltraTreeNode CategoryNode = utMainTree.GetNodeByKey(strCategoryID);
                                if (CategoryNode != null)
                                {
                                    // IndexOf keeps ParentIDList free of duplicates, so each
                                    // former parent is refreshed once. Categories with no tree
                                    // node or no parent add no entry.
                                    if ((CategoryNode.Parent != null) && ParentIDList.IndexOf(CategoryNode.Parent.Key) < 0)
                                    {
                                        ParentIDList.Add(CategoryNode.Parent.Key);
                                    }
                                }
                            }

                            Category_DragDrop(nodeTarget, IDList, ParentIDList);
                        }
                        else // For Measurements
                        {
                            // Selected measurement IDs are grouped by their own source category,
                            // and each group is moved with that category as its source.
                            Dictionary<int, List<string>> CategoryIDLists = new Dictionary<int, List<string>>();
                            // Records the categories in the order they were first seen, so groups
                            // are processed in selection order. For example, rows from categories
                            // 7, 7 and 9 give {7:[a,b], 9:[c]} and two calls: 7 first, then 9.
                            List<int> CategoryIDs = new List<int>();

                            for (int i = 0; i < selectedRows.Count; i++)
                            {
                                int RowCategoryID = Convert.ToInt32(selectedRows[i].Cells["CategoryID"].Value.ToString());
                                if (CategoryIDLists.ContainsKey(RowCategoryID) == false)
                                {
                                    CategoryIDLists.Add(RowCategoryID, new List<string>());
                                    CategoryIDs.Add(RowCategoryID);
                                }
                                CategoryIDLists[RowCategoryID].Add(selectedRows[i].Cells["MeasurementID"].Value.ToString());
                            }

                            foreach (int CategoryID in CategoryIDs)
                            {
                                Measurements_DragDrop(nodeTarget, CategoryIDLists[CategoryID], CategoryID);
                            }
                        } 
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utMainTree_DragDrop(object sender, DragEventArgs e)");
            }
        }

        /// <summary>
        /// Starts a drag from the grid. The flags mark it as a measurement-grid drag rather than a
        /// tree-node drag. The drag does not start when no row is selected, or when the pointer was
        /// last over header text (isActionCol).
        /// </summary>
        private void ugMeasurementList_SelectionDrag(object sender, CancelEventArgs e)
        {
            try
            {
                _MeasurementDrag = true;
                _TreeNodeDrag = false;

                if (ugMeasurementList.Selected.Rows.Count > 0 && isActionCol == false)
                {
                    // The first selected row's category becomes the source that IsPossibleToDrop
                    // compares against during DragOver.
                    _DragCategoryID = Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString());
                    // Band 0 means category rows are being dragged. IsPossibleToDrop then checks
                    // tree-node targets instead of category targets.
                    if (ugMeasurementList.Selected.Rows[0].Band.Index == 0)
                    {
                        _DragCategories = true;
                    }
                    else
                    {
                        _DragCategories = false;
                    }
                    // The selected rows collection itself is the drag payload that
                    // utMainTree_DragDrop reads back.
                    ugMeasurementList.DoDragDrop(ugMeasurementList.Selected.Rows, DragDropEffects.Move);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ugMeasurementList_SelectionDrag(object sender, CancelEventArgs e)");
            }
        }

        /// <summary>
        /// Tracks whether the pointer is over text inside a column header. isActionCol is true only
        /// in that case; entering any other element resets it to false, which allows a selection
        /// drag to start.
        /// </summary>
        private void ugMeasurementList_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            if (e.Element is Infragistics.Win.TextUIElement)
            {
                if (e.Element.Parent is Infragistics.Win.UltraWinGrid.HeaderUIElement)
                {
                    isActionCol = true;
                    return;
                }
            }
            isActionCol = false;
        }

        /// <summary>
        /// The MDI tabs carry their window's tag as tool tip (set when a graph opens), which the
        /// tab shows by itself; entering or leaving a tab element needs nothing more.
        /// </summary>
        private void utmMidiManager_MouseEnterElement(object sender, UIElementEventArgs e)
        {
        }

        private void utmMidiManager_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
        }

        /// <summary>
        /// The desktop alert shows no links (TreatCaptionAsLink and TreatTextAsLink are off).
        /// </summary>
        private void ultraDesktopAlert1_DesktopAlertLinkClicked(object sender, Infragistics.Win.Misc.DesktopAlertLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// Answers DragOver for grid drags. For category rows, the target must be a tree node whose
        /// children are categories or empty. For measurement rows, the target must be a category
        /// with the same sensor group type as SrcCategoryID. A same-category target passes here and
        /// is refused with a message later, in Measurements_DragDrop.
        /// </summary>
        private bool IsPossibleToDrop(int TgtNodeID, int SrcCategoryID)
        {
            bool IsPossible = false;

            try
            {
                // The as-cast gives false when the ID has no NodeBaseView entry.
                NodeBaseView TgtNode = NodeBusinessLogic.TreeNodes[TgtNodeID] as NodeBaseView;

                if (TgtNode != null)
                {
                    if (_DragCategories)
                    {
                        if (TgtNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode && (TgtNode.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category || TgtNode.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.None))
                        {
                            IsPossible = true;
                        }
                    }
                    else
                    {
                        CategoryView TgtCategory = TgtNode as CategoryView;
                        CategoryView SrcCategory = NodeBusinessLogic.TreeNodes[SrcCategoryID] as CategoryView;

                        if (TgtCategory != null && SrcCategory != null && TgtCategory.CategorySensor.SensorGroupType == SrcCategory.CategorySensor.SensorGroupType)
                        {
                            IsPossible = true;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "IsPossibleToDrop(int TgtNodeID, int SrcCategoryID)");
            }

            return IsPossible;
        }

        /// <summary>
        /// Answers DragOver for tree-node drags. The target is refused if it is the dragged node
        /// itself, if the dragged node is one of two reserved names, if the drop would land inside
        /// the node's own subtree, if the depth check fails, or if the node types do not fit. It
        /// also records the Alt state in _AltPressed.
        /// </summary>
        private bool IsPossibleToDropNode(int TgtNodeID, int SrcNodeID)
        {
            bool IsPossible = false;

            try
            {

                if (TgtNodeID != SrcNodeID)
                {
                    NodeBaseView TgtNode = (NodeBaseView)NodeBusinessLogic.TreeNodes[TgtNodeID];

                    NodeBaseView DragNode = (NodeBaseView)NodeBusinessLogic.TreeNodes[SrcNodeID];

                    // Nodes named after BLShared.RescueDatabaseName or BLShared.DMBranchNodeName
                    // can never be dragged. ToLower makes the comparison case-insensitive.
                    if (DragNode.NodeName.ToLower() != BLShared.RescueDatabaseName.ToLower() && DragNode.NodeName.ToLower() != BLShared.DMBranchNodeName.ToLower())
                    {
                        if (Control.ModifierKeys == Keys.Alt)
                        {
                            _AltPressed = true;
                        }
                        else
                        {
                            _AltPressed = false;
                        }

                        Infragistics.Win.UltraWinTree.UltraTreeNode TgtTreeNode = utMainTree.GetNodeByKey(TgtNodeID.ToString());
                        Infragistics.Win.UltraWinTree.UltraTreeNode DragTreeNode = utMainTree.GetNodeByKey(SrcNodeID.ToString());

                        // A sibling drop without Alt means reordering within the parent, so the
                        // ancestor and depth checks use the parent as the effective target.
                        if (TgtNode.ParentID == DragNode.ParentID && _AltPressed == false)
                        {
                            TgtTreeNode = TgtTreeNode.Parent;
                        }

                        // Prevents dropping a node into its own descendants, which would detach
                        // the subtree.
                        if (DragTreeNode.IsAncestorOf(TgtTreeNode) == false)
                        {
                            if (IsValidDepth(TgtTreeNode, DragTreeNode) == true)
                            {
                                // Database nodes accept only tree nodes, not categories.
                                if (TgtNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                                {
                                    if (DragNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                                    {
                                        IsPossible = true;
                                    }
                                }
                                else if (TgtNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                                {
                                    // A sibling tree-node target means reordering, and only tree
                                    // nodes reorder among tree nodes.
                                    if (TgtNode.ParentID == DragNode.ParentID)
                                    {
                                        if (DragNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                                        {
                                            IsPossible = true;
                                        }
                                    }
                                    else
                                    {
                                        // For a non-sibling tree-node target, the kind of children
                                        // it already holds decides what it accepts: tree nodes
                                        // with tree nodes, categories with categories. A target
                                        // with no children accepts either.
                                        if (TgtNode.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.TreeNode)
                                        {
                                            if (DragNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                                            {
                                                IsPossible = true;
                                            }
                                        }
                                        else if (TgtNode.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category)
                                        {
                                            if (DragNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                                            {
                                                IsPossible = true;
                                            }
                                        }
                                        else if (TgtNode.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.None)
                                        {
                                            IsPossible = true;
                                        }
                                    }
                                }
                                else if (TgtNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                                {
                                    // A category target accepts only a sibling category, which
                                    // results in a reorder. Other nodes cannot go inside a
                                    // category.
                                    if (TgtNode.ParentID == DragNode.ParentID)
                                    {
                                        if (DragNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                                        {
                                            IsPossible = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "IsPossibleToDropNode(int TgtNodeID, int SrcNodeID)");
            }

            return IsPossible;
        }
    }
}
