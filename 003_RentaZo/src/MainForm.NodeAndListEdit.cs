/*
 * Handles the clipboard-style editing of the main node tree (cut, copy, copy with data, paste,
 * delete), adding categories and measurements under the active node, and creating, editing and
 * deleting survey lists. Cut, copy and copy-all record the pending source in form fields
 * (_CopyType, _SourceNodeID, treeBranchToPaste, _SourceOldNodeParentID, copyWithData), and Paste
 * later reads them. When copyWithData is false, Paste uses PasteNode and
 * NodeBusinessLogic.PasteNode. When it is true, Paste uses the branch cache prepared in the
 * DataTransfer singleton. A cut only hides its branch, so the branch is shown again when a new cut
 * or copy replaces it, when a data paste is rejected, or it is removed after a successful move.
 * Every edit first checks for write rights through LoginUserManager, and after a change the
 * affected tree, graphs, alarms and survey lists are reloaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Principal;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Data;

using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

using System.Management;

using RentaZo.Login;
using RentaZo.Database;
using RentaZo.Base_Classes;
using RentaZo.Measurement;
using RentaZo.Properties;
using RentaZo.SystemConfig;
using RentaZo.Node;
using RentaZo.SurveyList;
using RentaZo.Device;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinGrid;
using Dart.PowerTCP.Ftp;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using RentaZo.SystemImage;
using System.Data.SqlTypes;
using CUETools.Codecs;
using CUETools.Codecs.FLAKE;


namespace RentaZo
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Marks the active node as the pending cut source, prepares its whole branch in the
        /// DataTransfer cache, and hides it until a paste completes or is rejected. The active
        /// node's Parent is dereferenced, so the node must have one. Any failure is caught and
        /// shown through DisplayException.
        /// </summary>
        private void CutNode()
        {
            try
            {
                if (this.utMainTree.ActiveNode == null)
                {
                    return;
                }

                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }

                int? treenodeID = null;

                // An earlier cut is still pending and its branch is hidden, so that branch is
                // shown again before this cut replaces it. The active node is remembered by key
                // and set again afterwards.
                if (this._CopyType == RentaZo.Node.NodeBusinessLogic.CopyTypes.Cut)
                {
                   
                    if (this.utMainTree.ActiveNode != null)
                    {
                        treenodeID = Convert.ToInt32(this.utMainTree.ActiveNode.Key);
                    }

                    if (this._SourceNodeID.HasValue)
                    {
                        UltraTreeNode target = this.utMainTree.GetNodeByKey(this._SourceNodeID.ToString());

                        if (target != null)
                        {
                            this.utMainTree.BeginUpdate();
                            this.ShowHideTreeBranch(target, true);
                            this.utMainTree.EndUpdate();
                        }
                    }

                    if (treenodeID.HasValue)
                    {
                        this.utMainTree.ActiveNode = this.utMainTree.GetNodeByKey(treenodeID.ToString());
                    }
                }

                this._CopyType = RentaZo.Node.NodeBusinessLogic.CopyTypes.Cut;
                // The source ID, the branch node itself and the old parent's ID are all kept.
                // PasteNode falls back to treeBranchToPaste when the key no longer resolves in the
                // tree. It uses the old parent ID to refresh alarms there after a move.
                this._SourceNodeID = Convert.ToInt32(utMainTree.ActiveNode.Key);
                this.treeBranchToPaste = this.utMainTree.ActiveNode;
                this._SourceOldNodeParentID = Convert.ToInt32(this.utMainTree.ActiveNode.Parent.Key);

                // Must run while the cut node is still active, because SetTransferCacheForPaste
                // reads utMainTree.ActiveNode. Setting copyWithData to true sends the next Paste
                // down the DataTransfer path instead of PasteNode.
                this.SetTransferCacheForPaste(RentaZo.Node.NodeBusinessLogic.CopyTypes.Cut);
                this.copyWithData = true;

                // The parent is captured before the branch is hidden. Its data is then reloaded so
                // the views no longer show the cut branch.
                UltraTreeNode parent = this.utMainTree.ActiveNode.Parent;
                this.ShowHideTreeBranch(this.utMainTree.ActiveNode, false);

                if (parent != null)
                {
                    this.LoadDataForSelectedNode(parent);
                }
            }
            catch (Exception exp)
            {
                DisplayException(exp, "CutNode()");
            }
        }

   

        /// <summary>
        /// Sets Visible on the header and on its direct children only; deeper descendants keep
        /// their own value. The BeginUpdate/EndUpdate pair here nests inside the pairs that CutNode
        /// and Paste open around their calls.
        /// </summary>
        private void ShowHideTreeBranch(UltraTreeNode branchheader, bool display)
        {
            try{
                this.utMainTree.BeginUpdate();
                foreach (UltraTreeNode childNode in branchheader.Nodes)
                {
                    childNode.Visible = display;
                }
                branchheader.Visible = display;
                this.utMainTree.EndUpdate();
            }
            catch (Exception exp) {
                DisplayException(exp, "ShowHideTreeBranch(bool ishide)");
            }
        }




        /// <summary>
        /// Menu handler for cut. The finally block restores the default cursor in every outcome,
        /// after the wait cursor that was set while the paste cache was prepared.
        /// </summary>
        private void CutTreeNode(object sender, EventArgs e)
        {
          
            try
            {
                this.CutNode();
            }
            catch (Exception exp)
            {
                DisplayException(exp, "CutTreeNode(object sender, EventArgs e)");
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Records the active node as a plain copy source without filling the DataTransfer cache.
        /// Setting copyWithData to false makes the next Paste go through PasteNode. As with a cut,
        /// the active node must have a parent, because its key is read.
        /// </summary>
        private void CopyNode()
        {
            try
            {
                if (this.utMainTree.ActiveNode == null)
                {
                    return;
                }

                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }


                // A cut is still pending and its branch was only hidden, so it is shown again
                // before this copy replaces it.
                if (this._CopyType == RentaZo.Node.NodeBusinessLogic.CopyTypes.Cut && this._SourceNodeID.HasValue)
                {
                    UltraTreeNode active = this.utMainTree.ActiveNode;
                    UltraTreeNode target = this.utMainTree.GetNodeByKey(this._SourceNodeID.ToString());

                    if (target != null)
                    {
                        this.ShowHideTreeBranch(target, true);
                    }

                    // The active node is assigned again so the fields below record the node the
                    // user chose.
                    this.utMainTree.ActiveNode = active;
                }

                this._CopyType = RentaZo.Node.NodeBusinessLogic.CopyTypes.Copy;
                this._SourceNodeID = Convert.ToInt32(utMainTree.ActiveNode.Key);
                this.treeBranchToPaste = this.utMainTree.ActiveNode;
                this._SourceOldNodeParentID = Convert.ToInt32(this.utMainTree.ActiveNode.Parent.Key);
                this.copyWithData = false;



            }
            catch (Exception exp)
            {
                this.Cursor = Cursors.Default;
                DisplayException(exp, "CopyNode()");
            }

        }



        /// <summary>
        /// Menu handler for copy. CopyNode already catches its own exceptions, so this catch only
        /// sees what escapes that method.
        /// </summary>
        private void CopyTreeNode(object sender, EventArgs e)
        {

            try
            {
                this.CopyNode();
            }
            catch (Exception exp)
            {
                DisplayException(exp, "CopyTreeNode(object sender, EventArgs e)");
            }


        }

        /// <summary>
        /// Works out how many levels the active branch spans and the type of its deepest node. It
        /// passes these, together with the header ID and the copy type, to
        /// DataTransfer.PrepareDataForPaste, whose cache Paste later checks and applies. After the
        /// cursor is restored, exceptions are rethrown, so each caller decides how to report them.
        /// </summary>
        private void SetTransferCacheForPaste(RentaZo.Node.NodeBusinessLogic.CopyTypes type)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                int branchheaderID = Convert.ToInt32(this.utMainTree.ActiveNode.Key);



                List<UltraTreeNode> nodes = new List<UltraTreeNode>();
                // GetBranchList fills the list starting from the active node. Only the Level of
                // its entries is read below.
                this.GetBranchList(this.utMainTree.ActiveNode, nodes);
                int depth = this.utMainTree.ActiveNode.Level;

                RentaZo.Node.NodeBusinessLogic.TreeNodeTypes chkNodeType = RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.TreeNode;

                // Falls back to the header when the list is empty (a node without children), so
                // a node type is always looked up.
                UltraTreeNode deepestNode = this.utMainTree.ActiveNode;

                // Keeps the first node found at the greatest level. Later nodes on the same level
                // do not replace it.
                for (int i = 0; i < nodes.Count; i++)
                {
                    if (nodes[i].Level > depth)
                    {
                        depth = nodes[i].Level;
                        deepestNode = nodes[i];
                    }
                }

                // Turns the absolute level into a count of levels that includes the header.
                // Example: a header at level 2 whose deepest descendant is at level 4 gives 4 - (2
                // - 1) = 3. A childless header gives 2 - (2 - 1) = 1.
                depth = depth - (this.utMainTree.ActiveNode.Level - 1);


                if (deepestNode != null)
                {
                    RentaZo.Node.NodeBusinessLogic nodelogic = new RentaZo.Node.NodeBusinessLogic();
                    // The deepest node's type is loaded through NodeBusinessLogic.RetrieveNode by
                    // its key, not taken from the UI node.
                    NodeBase node = nodelogic.RetrieveNode(Convert.ToInt32(deepestNode.Key));
                    chkNodeType = node.TreeNodeType;

                }

                
                RentaZo.Node.DataTransfer.Instance.PrepareDataForPaste(branchheaderID, depth, chkNodeType, type);

                // copyWithData is set here as well, so cntCopyAll_Click, which calls this method
                // directly, also sends the next Paste through DataTransfer.
                this.copyWithData = true;
                this.Cursor = Cursors.Default;

            }
            catch (Exception exp)
            {
                this.Cursor = Cursors.Default;
                throw exp;
            }
        }


        /// <summary>
        /// Copy-with-data handler. It fills the DataTransfer cache for the active branch as a copy
        /// but leaves _CopyType, _SourceNodeID and the other source fields unchanged.
        /// </summary>
        private void cntCopyAll_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetTransferCacheForPaste(RentaZo.Node.NodeBusinessLogic.CopyTypes.Copy);
            }
            catch (Exception exp)
            {
                DisplayException(exp, "cntCopyAll_Click(object sender, EventArgs e)");
            }


        }

        /// <summary>
        /// Pastes the recorded source under the active node through NodeBusinessLogic.PasteNode,
        /// but only after IsValidDepth accepts the combination. When _CopyType is None, nothing is
        /// pasted and no message appears. After a successful cut, the moved UI node is removed and
        /// the alarms of the old and new parents are refreshed when their cached views carry
        /// alarms. Then either the whole tree is redisplayed or only the target is reloaded.
        /// </summary>
        private void PasteNode()
        {
            try
            {
                if (this.utMainTree.ActiveNode == null)
                {
                    return;
                }

                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }

                int activechildnodeid = Convert.ToInt32(this.utMainTree.ActiveNode.Key);
                // The expanded state is saved now because the reloads below can rebuild the tree.
                // It is applied again to whichever node is active at the end.
                bool activeExpanded = (this.utMainTree.ActiveNode.Expanded);
                bool toBeRefreshed = false;
                bool toRefreshParent = false;

                UltraTreeNode toNode = this.utMainTree.ActiveNode;
                // The source key may no longer be in the UI tree. In that case the stored branch
                // node is used for the depth check, and toBeRefreshed makes the cut path refill
                // the target's node list instead of removing a UI node.
                UltraTreeNode source = this.utMainTree.GetNodeByKey(this._SourceNodeID.ToString());

                if (source == null)
                {
                    source = this.treeBranchToPaste;
                    toBeRefreshed = true;

                }

                if (IsValidDepth(toNode, source) == true)
                {
                    if (this._CopyType != RentaZo.Node.NodeBusinessLogic.CopyTypes.None)
                    {
                        this._PasteType = RentaZo.Node.NodeBusinessLogic.PasteTypes.Default;

                        RentaZo.Node.NodeBusinessLogic nodeLogic = new RentaZo.Node.NodeBusinessLogic();
                        bool blnRetult = nodeLogic.PasteNode(Convert.ToInt32(this._SourceNodeID), Convert.ToInt32(this.utMainTree.ActiveNode.Key), this._CopyType, this._PasteType);

                        if (blnRetult == true)
                        {
                            // One successful paste uses up a cut. Resetting _CopyType to None
                            // makes a second paste of the same source do nothing, whereas a copy
                            // source stays available.
                            if (this._CopyType == RentaZo.Node.NodeBusinessLogic.CopyTypes.Cut)
                            {
                                this._CopyType = RentaZo.Node.NodeBusinessLogic.CopyTypes.None;

                                if (toBeRefreshed == false)
                                {


                                    // The IDs of the moved subtree are collected for the graph
                                    // tooltip refresh before the UI node is removed.
                                    List<string> CChildNodeList = nodeLogic.RetrieveNodeIDs(Convert.ToInt32(this._SourceNodeID));
                                    RefershGraphToolTip_CutPaste(CChildNodeList);
                                    if (this.utMainTree.GetNodeByKey(this._SourceNodeID.ToString()) != null)
                                    {
                                        this.utMainTree.GetNodeByKey(this._SourceNodeID.ToString()).Remove();
                                    }


                                    // The old parent's view comes from the static TreeNodes cache.
                                    // Its alarm is refreshed only if it is a TreeNode with an
                                    // AlarmLevel or a Category with attached alarms. Any refresh
                                    // sets toRefreshParent, which forces a full tree redisplay.
                                    RentaZo.Views.TreeView.NodeBaseView oldparentnode = NodeBusinessLogic.TreeNodes[Convert.ToInt32(this._SourceOldNodeParentID)] as RentaZo.Views.TreeView.NodeBaseView;

                                    if (oldparentnode.TreeNodeType == RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.TreeNode)
                                    {
                                        RentaZo.Views.TreeView.TreeNodeView oldtreenode =  oldparentnode as RentaZo.Views.TreeView.TreeNodeView;

                                        if (oldtreenode.AlarmLevel != null)
                                        {
                                           NodeBusinessLogic.RefreshParentAlarm(Convert.ToInt32(this._SourceOldNodeParentID));
                                           toRefreshParent = true;
                                          
                                        }
                                    
                                    }
                                    else if (oldparentnode.TreeNodeType == RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.Category)
                                    {
                                        RentaZo.Views.TreeView.CategoryView cat = oldparentnode as RentaZo.Views.TreeView.CategoryView;

                                        if (cat.AttachedAlarms.Count > 0)
                                        {
                                            NodeBusinessLogic.RefreshParentAlarm(Convert.ToInt32(this._SourceOldNodeParentID));
                                            toRefreshParent = true;
                                        }
                                    
                                    }

                                    // The moved node's own cached view is checked in the same way.
                                    // When it carries alarms, the alarm of the new parent
                                    // (activechildnodeid) is refreshed.
                                    RentaZo.Views.TreeView.NodeBaseView current = NodeBusinessLogic.TreeNodes[Convert.ToInt32(this._SourceNodeID)] as RentaZo.Views.TreeView.NodeBaseView;

                                    if (current.TreeNodeType == RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.TreeNode)
                                    {
                                        RentaZo.Views.TreeView.TreeNodeView curTreenode = current as RentaZo.Views.TreeView.TreeNodeView;

                                        if (curTreenode.AlarmLevel != null)
                                        {
                                            NodeBusinessLogic.RefreshParentAlarm(Convert.ToInt32(activechildnodeid));
                                            toRefreshParent = true;

                                        }

                                    }
                                    else if (current.TreeNodeType == RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.Category)
                                    {
                                        RentaZo.Views.TreeView.CategoryView cat = current as RentaZo.Views.TreeView.CategoryView;

                                        if (cat.AttachedAlarms.Count > 0)
                                        {
                                            NodeBusinessLogic.RefreshParentAlarm(Convert.ToInt32(activechildnodeid));
                                            toRefreshParent = true;
                                        }

                                    }

                                    // The old parent's measurement views are refreshed because the
                                    // branch has left it.
                                    MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(this._SourceOldNodeParentID));

                                }
                                else
                                {
                                    // The source was not in the UI tree, so the target's node list
                                    // is refilled and its alarm refreshed unconditionally. This
                                    // always leads to a full redisplay.
                                    nodeLogic.FillNodeList(activechildnodeid);

                                    NodeBusinessLogic.RefreshParentAlarm(Convert.ToInt32(activechildnodeid));
                                    toRefreshParent = true;
                                }
                            }

                            // Any alarm refresh leads to a full tree redisplay centred on the
                            // target. Otherwise only the target's measurement views, children and
                            // data are reloaded. A plain copy always takes the else branch,
                            // because toRefreshParent is set only on the cut path.
                            if (toRefreshParent)
                            {
                                this.DisplayDefaultDatabaseTree(activechildnodeid, true, false);
                            }
                            else
                            {
                                MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(activechildnodeid));
                  
                                UltraTreeNode current = this.utMainTree.GetNodeByKey(activechildnodeid.ToString());

                                this.LoadChildNodes(current);
                                this.LoadDataForSelectedNode(current);

                            }

                            if (this.utMainTree.ActiveNode != null)
                            {
                                this.utMainTree.ActiveNode.Expanded = activeExpanded;
                            }

                        }
                        else
                        {
                            // The resource texts store line breaks as literal backslash-n pairs,
                            // which are replaced here with real newlines.
                            string strMsg = _ResManager.GetString("z_msginvalidpaste", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string strCaption = _ResManager.GetString("z_capinvalidpaste", BLShared.CurrentUICulture);

                            MessageBox.Show(strMsg, strCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    // Reached when IsValidDepth rejects the combination of target and source. The
                    // levels warning is shown and nothing is pasted.
                    string strLevMsg = _ResManager.GetString("z_msginvalidpastelevels", BLShared.CurrentUICulture).Replace("\\n", "\n");;
                    string strLevCaption = _ResManager.GetString("z_capinvalidpastelevels", BLShared.CurrentUICulture);

                    MessageBox.Show(strLevMsg, strLevCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exp)
            {
                DisplayException(exp, "PasteNode()");
            }

        }

        /// <summary>
        /// Chooses the paste path from copyWithData. On the data path the cache is checked against
        /// the active node's level and ID, then pasted under the active node with its root ID.
        /// After that, the node list, the measurement views and the alarms of every measurement
        /// recorded by DataTransfer are refreshed, and the tree is redisplayed. The cache is
        /// cleaned in every outcome, including exceptions, so a further data paste needs a new cut
        /// or copy-all.
        /// </summary>
        private void Paste()
        {
            try {
                if (this.copyWithData == false)
                {
                    this.PasteNode();
                }
                else
                {
                    // If no node is active, this line throws, and the catch below reports the
                    // error and cleans the cache.
                    int brachToPasteID = Convert.ToInt32(utMainTree.ActiveNode.Key);
                    int utmainRootID = Convert.ToInt32(utMainTree.ActiveNode.RootNode.Key);

                    if (RentaZo.Node.DataTransfer.Instance.IsValidPaste(utMainTree.ActiveNode.Level, brachToPasteID))
                    {
                        this.Cursor = Cursors.WaitCursor;

                        RentaZo.Node.DataTransfer.Instance.Paste(brachToPasteID, utmainRootID);

                        NodeBusinessLogic nodeLogic = new NodeBusinessLogic();
                        nodeLogic.FillNodeList(brachToPasteID);

                        RentaZo.Measurement.MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(brachToPasteID));

                                // MeasurementIds is read by key, and each value is passed to both
                                // the measurement alarm-level refresh and the node alarm refresh.
                                foreach (int key in RentaZo.Node.DataTransfer.Instance.MeasurementIds.Keys)
                                {
                                    RentaZo.Measurement.MeasurementBusinessLogic.RefreshAlarmLevel(RentaZo.Node.DataTransfer.Instance.MeasurementIds[key]);
                                    RentaZo.Node.NodeBusinessLogic.RefreshAlarm(RentaZo.Node.DataTransfer.Instance.MeasurementIds[key]);
                                }
                        

                        this.DisplayDefaultDatabaseTree(brachToPasteID, true, false);


                        RentaZo.Node.DataTransfer.Instance.Clean();

                        this.Cursor = Cursors.Default;


                    }
                    else
                    {

                        // ErrorCode selects the message for the rejection: 0 shows the levels
                        // warning, 1 the invalid-paste warning, and 2 an informational text. Any
                        // other value shows no message.
                        if (RentaZo.Node.DataTransfer.Instance.ErrorCode == 0)
                        {
                            string strLevMsg = _ResManager.GetString("z_msginvalidpastelevels", BLShared.CurrentUICulture).Replace("\\n", "\n"); ;
                            string strLevCaption = _ResManager.GetString("z_capinvalidpastelevels", BLShared.CurrentUICulture);

                            MessageBox.Show(strLevMsg, strLevCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (RentaZo.Node.DataTransfer.Instance.ErrorCode == 1)
                        {
                            string strMsg = _ResManager.GetString("z_msginvalidpaste", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string strCaption = _ResManager.GetString("z_capinvalidpaste", BLShared.CurrentUICulture);

                            MessageBox.Show(strMsg, strCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (RentaZo.Node.DataTransfer.Instance.ErrorCode == 2)
                        {
                            string strMsg = _ResManager.GetString("String5", BLShared.CurrentUICulture).Replace("\\n", "\n");
                            string strCaption = _ResManager.GetString("z_capinvalidpaste", BLShared.CurrentUICulture);

                            MessageBox.Show(strMsg, strCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }



                        // A rejected paste shows again the branch that a cut hid. For a copy-all
                        // source nothing was hidden, so this only sets visibility again.
                        UltraTreeNode target = this.utMainTree.GetNodeByKey(this._SourceNodeID.ToString());

                        if (target != null)
                        {
                            this.utMainTree.BeginUpdate();
                            this.ShowHideTreeBranch(target, true);
                            this.utMainTree.EndUpdate();
                        }

                        RentaZo.Node.DataTransfer.Instance.Clean();
                    }
                
                
                }

            }
            catch(Exception exp){
                // The cursor and the cache are reset before the error is reported, so a failed
                // paste leaves no wait cursor and no stale cache.
                this.Cursor = Cursors.Default;
                RentaZo.Node.DataTransfer.Instance.Clean();
                {
                    DisplayException(exp, "Paste()");
                }
            }
        }

        /// <summary>
        /// Menu handler for paste. Paste catches its own exceptions, so this catch sees only what
        /// escapes it.
        /// </summary>
        private void PasteTreeNode(object sender, EventArgs e)
        {
            try
            {
                this.Paste();
            }
            catch (Exception exp)
            {
                DisplayException(exp, "PasteTreeNode(object sender, EventArgs e)");
            }


        }

        /// <summary>
        /// Deletes the active node through NodeBusinessLogic.DeleteTreeNode. Only when that
        /// succeeds does it remove the graphs for the IDs collected beforehand, update the tree
        /// through the DeleteNode(parentID, childID) overload, and refill both instrument survey
        /// lists. The node must have a parent, because the parent key is read first.
        /// </summary>
        private void DeleteNode()
        {
            try
            {

                if (this.utMainTree.ActiveNode == null)
                {
                    return;
                }

                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }

                NodeBusinessLogic nodeLogic = new NodeBusinessLogic();

                int parentID = Convert.ToInt32(this.utMainTree.ActiveNode.Parent.Key);
                int childID = Convert.ToInt32(this.utMainTree.ActiveNode.Key);

                // The node and child IDs are gathered before the delete call and are used only if
                // that call reports success.
                List<string> CChildNodeList = nodeLogic.RetrieveNodeIDs(Convert.ToInt32(this.utMainTree.ActiveNode.Key));


                if (nodeLogic.DeleteTreeNode(Convert.ToInt32(this.utMainTree.ActiveNode.Key)))
                {
                    this.RemoveGraphsForDeletedNodes(CChildNodeList);

                    this.DeleteNode(parentID, childID);

                    this.FillSurveyListGARRALIA270();
                    this.FillSurveyListIXVILIO();
                }
            }
            catch (Exception exp)
            {
                DisplayException(exp, "DeleteNode()");
            }


        }


        /// <summary>
        /// Menu handler for delete. It delegates to DeleteNode, which reports its own errors.
        /// </summary>
        private void DeleteTreeNode(object sender, EventArgs e)
        {
            try
            {
                this.DeleteNode();
            }
            catch (Exception exp)
            {
                DisplayException(exp, "DeleteTreeNode(object sender, EventArgs e)");
            }


        }

        /// <summary>
        /// Opens the category dialog modally in NewEntry mode for the active node. Only when it
        /// ends as Completted is the parent added to _ExpandedList, once, so it stays expanded. The
        /// new node is then added under it with the ID the dialog returned.
        /// </summary>
        private void CreateMesCategory(object sender, EventArgs e)
        {

            try
            {
                if (this.utMainTree.ActiveNode == null)
                {
                    return;
                }

                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }
                

                int parentnodeID = Convert.ToInt32(this.utMainTree.ActiveNode.Key);

                frmCategory catForm = new frmCategory(BLShared.UIModes.NewEntry, Convert.ToInt32(this.utMainTree.ActiveNode.Key));

                catForm.ShowDialog();

                if (catForm.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    if (!this._ExpandedList.Contains(parentnodeID.ToString()))
                    {
                        this._ExpandedList.Add(parentnodeID.ToString());
                    }
                   
                    this.AddMeasurementNode(parentnodeID, catForm.MeasurementNodeID.Value);
                }
            }
            catch(Exception exp){
                DisplayException(exp, "CreateMesCategory(object sender, EventArgs e)");
            }


        }

        /// <summary>
        /// Opens the measurement dialog modally for the active node. On completion it reads the
        /// parent's cached view as a CategoryView. If alarms are attached, the alarm is refreshed
        /// and the whole tree is redisplayed. Otherwise only the active node's data and graphs are
        /// reloaded and its right-side icons are rebuilt.
        /// </summary>
        private void AddMeasurement(object sender, EventArgs e)
        {
            try
            {
                if (this.utMainTree.ActiveNode == null)
                {
                    return;
                }

                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }



                int parentNodeID = Convert.ToInt32(this.utMainTree.ActiveNode.Key);

                frmMeasurement catElementForm = new frmMeasurement(BLShared.UIModes.NewEntry, Convert.ToInt32(this.utMainTree.ActiveNode.Key));
                catElementForm.ShowDialog();

                if (catElementForm.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    RentaZo.Views.TreeView.CategoryView cat = NodeBusinessLogic.TreeNodes[parentNodeID] as RentaZo.Views.TreeView.CategoryView;

                    if (cat.AttachedAlarms.Count > 0)
                    {
                        NodeBusinessLogic.RefreshAlarm(parentNodeID);
                        this.DisplayDefaultDatabaseTree(Convert.ToInt32(parentNodeID), false);
                    }
                    else
                    {
                        this.LoadDataForSelectedNode(this.utMainTree.ActiveNode);
                        RefreshGraphsForNewAddedMeasurement(parentNodeID);

                        // The right images are cleared first, so the overdue icon never appears
                        // twice and disappears once the category is no longer overdue.
                        this.utMainTree.ActiveNode.RightImages.Clear();

                        if (RentaZo.Node.NodeBusinessLogic.IsOverdue(cat))
                        {
                            this.utMainTree.ActiveNode.RightImages.Add(ImageBusinessLogic.OverdueMeasureIcon.SystemImage);
                        }
                    }
                }
            }
            catch(Exception exp){
                DisplayException(exp, "AddMeasurement(object sender, EventArgs e)");
            }


        }



        /// <summary>
        /// Needs write rights, an open database and an active survey-list tree, whose Tag selects
        /// the instrument type. On completion the new list's ID is added once to that instrument's
        /// expanded list, the tree is refilled and the add-to-list menu is rebuilt. The dialog is
        /// disposed whatever status it ends with.
        /// </summary>
        private void CreateList(object sender, EventArgs e)
        {
            try
            {

                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }

                if (BLShared.CurrentDatabaseID.HasValue == false)
                {
                    return;
                }

                if (this._ActiveSurveyList == null)
                {
                    return;
                }


                RentaZo.SurveyList.frmSurveyList newSurveyList = null;

                // The tree's Tag selects the instrument; only "GARRALIA270" and "IXVILIO" are handled.
                if (this._ActiveSurveyList.Tag.ToString() == "GARRALIA270")
                {
                    newSurveyList = new RentaZo.SurveyList.frmSurveyList(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                }
                else if (this._ActiveSurveyList.Tag.ToString() == "IXVILIO")
                {
                    newSurveyList = new RentaZo.SurveyList.frmSurveyList(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                }
                newSurveyList.ShowDialog();

                if (newSurveyList.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    if (this._ActiveSurveyList.Tag.ToString() == "GARRALIA270")
                    {
                        if (!this._270ExpandedList.Contains(newSurveyList.LastSavedListID.ToString()))
                        {
                            this._270ExpandedList.Add(newSurveyList.LastSavedListID.ToString());
                        }
                    }
                    else if (this._ActiveSurveyList.Tag.ToString() == "IXVILIO")
                    {
                        if (!this._170ExpandedList.Contains(newSurveyList.LastSavedListID.ToString()))
                        {
                            this._170ExpandedList.Add(newSurveyList.LastSavedListID.ToString());
                        }
                    }

                    this.FillSurveyList(this._ActiveSurveyList);

                    this.LoadAndCreate_AddToListMeanu();
                }

                newSurveyList.Dispose();

            }
            catch (Exception exp)
            {
                DisplayException(exp, "CreateList(object sender, EventArgs e)");
            }

        }

        /// <summary>
        /// Works like CreateList but opens the dialog in EditEntry mode with the active list node's
        /// key as the list ID. It also requires an active node and leaves the expanded lists
        /// unchanged.
        /// </summary>
        private void EditList(object sender, EventArgs e)
        {
           try
            {

                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }

                if (BLShared.CurrentDatabaseID.HasValue == false)
                {
                    return;
                }

                if (this._ActiveSurveyList == null)
                {
                    return;
                }

                if (this._ActiveSurveyList.ActiveNode == null)
                {
                    return;
                }

                RentaZo.SurveyList.frmSurveyList newSurveyList = null;

                if (this._ActiveSurveyList.Tag.ToString() == "GARRALIA270")
                {
                    newSurveyList = new RentaZo.SurveyList.frmSurveyList(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270, BLShared.UIModes.EditEntry, Convert.ToInt32(this._ActiveSurveyList.ActiveNode.Key));
                }
                else if (this._ActiveSurveyList.Tag.ToString() == "IXVILIO")
                {
                    newSurveyList = new RentaZo.SurveyList.frmSurveyList(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO, BLShared.UIModes.EditEntry, Convert.ToInt32(this._ActiveSurveyList.ActiveNode.Key));
                }
                newSurveyList.ShowDialog();

                if (newSurveyList.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    this.FillSurveyList(this._ActiveSurveyList);

                    this.LoadAndCreate_AddToListMeanu();
                }

                newSurveyList.Dispose();

            }
            catch (Exception exp)
            {
                DisplayException(exp, "EditList(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Deletes every selected node as a whole survey list, taking each list ID from the node's
        /// Key. The tree and the add-to-list menu are refreshed only when DeleteSurveyLists reports
        /// success.
        /// </summary>
        private void DeleteList()
        {

            try
            {

                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }

                if (BLShared.CurrentDatabaseID.HasValue == false)
                {
                    return;
                }

                if (this._ActiveSurveyList == null)
                {
                    return;
                }

                if (this._ActiveSurveyList.SelectedNodes.Count == 0)
                {
                    return;
                }
                RentaZo.SurveyList.SurveyListBusinessLogic logic = null;
                if (this._ActiveSurveyList.Tag.ToString() == "GARRALIA270")
                {
                    logic = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                }
                else if (this._ActiveSurveyList.Tag.ToString() == "IXVILIO")
                {
                    logic = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                }

                List<int> lstSurveyListIDs = new List<int>();
                for (int i = 0; i < this._ActiveSurveyList.SelectedNodes.Count; i++)
                {
                    lstSurveyListIDs.Add(Convert.ToInt32(this._ActiveSurveyList.SelectedNodes[i].Key));
                }

                if (logic.DeleteSurveyLists(lstSurveyListIDs))
                {
                    this.FillSurveyList(this._ActiveSurveyList);

                    this.LoadAndCreate_AddToListMeanu();
                }

            }
            catch (Exception exp)
            {
                DisplayException(exp, "DeleteList()");
            }

        }

        /// <summary>
        /// Deletes the selected nodes as list items. Unlike DeleteList, each item ID is parsed from
        /// the node's Tag instead of its Key.
        /// </summary>
        private void DeleteListItem()
        {
            try
            {

                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }

                if (BLShared.CurrentDatabaseID.HasValue == false)
                {
                    return;
                }

                if (this._ActiveSurveyList == null)
                {
                    return;
                }

                if (this._ActiveSurveyList.SelectedNodes.Count == 0)
                {
                    return;
                }
                RentaZo.SurveyList.SurveyListBusinessLogic logic = null;
                if (this._ActiveSurveyList.Tag.ToString() == "GARRALIA270")
                {
                    logic = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                }
                else if (this._ActiveSurveyList.Tag.ToString() == "IXVILIO")
                {
                    logic = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                }

                List<int> lstSurveyListItemsIDs = new List<int>();
                for (int i = 0; i < this._ActiveSurveyList.SelectedNodes.Count; i++)
                {
                    lstSurveyListItemsIDs.Add(Convert.ToInt32((this._ActiveSurveyList.SelectedNodes[i].Tag.ToString())));
                }

                if (logic.DeleteSurveyListItem(lstSurveyListItemsIDs))
                {
                    this.FillSurveyList(this._ActiveSurveyList);

                    this.LoadAndCreate_AddToListMeanu();
                }
            }
            catch (Exception exp)
            {
                DisplayException(exp, "DeleteListItem()");
            }
        }


        /// <summary>
        /// Menu handler for deleting from a survey list. It delegates to DeleteSurvey, which
        /// decides between lists and items.
        /// </summary>
        private void DeleteList(object sender, EventArgs e)
        {
            try
            {
                this.DeleteSurvey();
            }
            catch (Exception exp)
            {
                DisplayException(exp, "DeleteList(object sender, EventArgs e)");
            }


        }

        /// <summary>
        /// Chooses what to delete from the level of the first selected node: level 0 means whole
        /// lists, and any deeper level means items. A mixed selection is treated as whatever kind
        /// the first node is. No rights check happens here; DeleteList and DeleteListItem each make
        /// their own.
        /// </summary>
        private void DeleteSurvey()
        {
            try
            {
                if (BLShared.CurrentDatabaseID.HasValue == false)
                {
                    return;
                }

                if (this._ActiveSurveyList == null)
                {
                    return;
                }

                if (this._ActiveSurveyList.SelectedNodes == null)
                {
                    return;
                }

                if (this._ActiveSurveyList.SelectedNodes.Count == 0)
                {
                    return;
                }

                if (this._ActiveSurveyList.SelectedNodes[0].Level == 0)
                {
                    this.DeleteList();
                }
                else
                {
                    this.DeleteListItem();
                }

            }
            catch (Exception exp)
            {
                DisplayException(exp, "DeleteList()");
            }


        }

    }
}
