/*
 * Copies or moves nodes within the node tree stored in tbl_mast_nodes, in three placements: above
 * a target, below a target, or as the last child of the target. Each paste method loads the source
 * and target with GetEntireNode and works out the parent that will receive the node. It then
 * checks that the parent's ChildNodeType accepts the source's kind, adjusts node_order for the
 * siblings, and writes the result. Copy paths pass the modified source to SaveEntireNode or
 * SaveCategory, and cut paths write it back with UpdateTreeNode or UpdateCategory. A rule
 * violation is logged and returns false. IncreaseNodeOrder keeps the cached _TreeNodeList orders
 * in step during a cut below, and GetNodeIDs collects a subtree's IDs.
 */
namespace RentaZo.Node
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using RentaZo;
    using RentaZo.Base_Classes;
    using RentaZo.Database;
    using RentaZo.Views.TreeView;

    public partial class NodeDataAccess : DataAccess
    {
        /// <summary>
        /// Builds a paste name under ParentID by appending " (n)" to NodeName. The suffix is always
        /// added, even when no sibling has the plain name. Any failure is rethrown as GARRALIAException
        /// carrying only the message.
        /// </summary>
        public string GetPasteNodeName(int ParentID, string NodeName)
        {
            // Holds the highest numeric suffix found so far; null means no matching sibling has
            // been read yet.
            int? nullable;
            string str = string.Empty;
            nullable = null;
            try
            {
                IDataReader reader;
                // Only the non-SQLite query filters on active=true, so on SQLite inactive rows
                // also count when picking the next suffix.
                if (base._Database.DbType == DAShared.DbTypes.SQLite)
                {
                    this._sSQL = "select node_name from tbl_mast_nodes where node_parentid={0} and node_name like '{1}' and node_name not like '{2}';";
                }
                else
                {
                    this._sSQL = "select node_name from tbl_mast_nodes where active=true and node_parentid={0} and node_name like '{1}' and node_name not like '{2}';";
                }
                // The first pattern, NodeName + " (%)", matches names such as "Pump (2)", and the
                // second, NodeName + " (%) (%", excludes names with a further bracket group such
                // as "Pump (2) (1)". Single quotes in the name are doubled so they stay inside the
                // SQL literals.
                this._sSQL = string.Format(this._sSQL, ParentID, NodeName.Replace("'", "''") + " (%)", NodeName.Replace("'", "''") + " (%) (%");
                reader = base.ExecuteReader(this._sSQL);
                while (reader.Read())
                {
                    // Reads each matching sibling name; for "Pump (12)" with NodeName "Pump", the
                    // Substring below leaves " (12)".
                    string str2 = reader["node_name"].ToString();
                    if (str2 != string.Empty)
                    {
                        str2 = str2.Substring(NodeName.Length);
                    }
                    // Takes the text between the first "(" and the first ")", so " (12)" yields
                    // "12"; a non-numeric suffix such as " (x)" fails TryParse and is ignored.
                    if ((str2.IndexOf("(") >= 0) && (str2.IndexOf(")") >= 0))
                    {
                        int result = 0;
                        // Keeps the largest parsed number: the first value is taken when nothing
                        // is stored yet, and later values only when they are greater.
                        if (int.TryParse(str2.Substring(str2.IndexOf("(") + 1, (str2.IndexOf(")") - str2.IndexOf("(")) - 1), out result) && (!nullable.HasValue || ((result > nullable.GetValueOrDefault()) && nullable.HasValue)))
                        {
                            nullable = new int?(result);
                        }
                    }
                }
                reader.Close();
                // Worked example: siblings "Pump (1)" and "Pump (3)" give a maximum of 3 and the
                // result "Pump (4)"; gaps such as 2 are not reused. With no matching sibling the
                // suffix starts at 1.
                if (nullable.HasValue)
                {
                    int? nullable4 = nullable;
                    nullable = nullable4.HasValue ? new int?(nullable4.GetValueOrDefault() + 1) : null;
                }
                else
                {
                    nullable = 1;
                }
                // The number always has a value at this point, so the result always ends in a
                // bracketed number.
                return (NodeName + " (" + nullable.ToString() + ")");
            }
            catch (Exception exception)
            {
                throw new GARRALIAException(exception.Message, "NodeDataAccess", "GetPasteNodeName(int ParentID, string NodeName)");
            }
        }

        /// <summary>
        /// Pastes a copy of the source just above the target, among the target's siblings. It
        /// returns false when the placement breaks a parent or child type rule or when a category
        /// name already exists under the parent.
        /// </summary>
        private bool CopyPasteAbove(int SourceNodeID, int TargetNodeID)
        {
            try
            {
                NodeBase node = this.GetEntireNode(SourceNodeID);
                NodeBase entireNode = this.GetEntireNode(TargetNodeID);
                NodeBase node3 = null;
                // For a tree node or category target, the receiving parent is the target's parent,
                // loaded with GetNode; Convert.ToInt32 turns a null ParentID into 0. For any other
                // target type, such as Database, the target itself becomes the parent.
                switch (entireNode.TreeNodeType)
                {
                    case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        node3 = this.GetNode(Convert.ToInt32(((TreeNode)entireNode).ParentID));
                        break;

                    case Node.NodeBusinessLogic.TreeNodeTypes.Category:
                        node3 = this.GetNode(Convert.ToInt32(((MeasurementNode)entireNode).ParentID));
                        break;

                    default:
                        node3 = entireNode;
                        break;
                }
                switch (node.TreeNodeType)
                {
                    case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
                    {
                        // A parent whose ChildNodeType is Category accepts only categories, so a
                        // tree node source is rejected here.
                        if (node3.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.Category)
                        {
                            Log.Instance.LogMsg("Invalid paste. only measurement category can paste above to the selected node.", Log.Level.Error);
                            return false;
                        }
                        TreeNode node5 = (TreeNode)node;
                        // A tree node copy always gets a suffixed name from GetPasteNodeName under
                        // the receiving parent, so no name clash check is made. NodeName170 is
                        // cleared on the copy.
                        node5.NodeName = this.GetPasteNodeName(Convert.ToInt32(node3.NodeID), node.NodeName);
                        node5.NodeName170 = string.Empty;
                        node5.ParentID = node3.NodeID;
                        // Worked example: with the target at order 4, the copy gets 3. The update
                        // below then raises every sibling at 4 or above, the target included, so
                        // the target moves to 5. With the target at 0, the copy gets 0 and all
                        // siblings move up, so the copy comes first.
                        if (entireNode.NodeOrder == 0)
                        {
                            node5.NodeOrder = 0;
                        }
                        else
                        {
                            int? nullable6 = entireNode.NodeOrder;
                            node5.NodeOrder = nullable6.HasValue ? new int?(nullable6.GetValueOrDefault() - 1) : null;
                        }
                        // The sibling shift runs before the save, so the order set above is
                        // written after the siblings have already moved.
                        this._sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>={1};";
                        this._sSQL = string.Format(this._sSQL, node3.NodeID, entireNode.NodeOrder);
                        base.ExecuteSQL(this._sSQL);
                        return this.SaveEntireNode(node5);
                    }
                    case Node.NodeBusinessLogic.TreeNodeTypes.Category:
                    {
                        // A parent whose ChildNodeType is TreeNode accepts only tree nodes, so a
                        // category source is rejected here.
                        if (node3.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.TreeNode)
                        {
                            Log.Instance.LogMsg("Invalid paste. only tree node can paste above to the selected node.", Log.Level.Error);
                            return false;
                        }
                        // A category copy keeps its name. ParentID and NodeOrder are set before
                        // NodeNameExsits sees the node, and a clash rejects the paste instead of
                        // renaming the copy.
                        MeasurementNode node6 = (MeasurementNode)node;
                        node6.ParentID = node3.NodeID;
                        if (entireNode.NodeOrder == 0)
                        {
                            node6.NodeOrder = 0;
                        }
                        else
                        {
                            int? nullable7 = entireNode.NodeOrder;
                            node6.NodeOrder = nullable7.HasValue ? new int?(nullable7.GetValueOrDefault() - 1) : null;
                        }
                        // The sibling shift and the save run only when no name clash is found, so
                        // a rejected paste leaves node_order unchanged.
                        if (!this.NodeNameExsits(node6, BLShared.UIModes.NewEntry))
                        {
                            this._sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>={1};";
                            this._sSQL = string.Format(this._sSQL, node3.NodeID, entireNode.NodeOrder);
                            base.ExecuteSQL(this._sSQL);
                            return this.SaveCategory(node6);
                        }
                        Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
                        return false;
                    }
                }
                // Reached only for a source type other than tree node or category, such as a
                // Database node.
                Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
                return false;
            }
            catch (Exception exception)
            {
                // Logs the failure and rethrows the same exception object to the caller.
                Log.Instance.LogMsg("Error occured while trying to copy-paste the node above selected node. " + exception.Message, Log.Level.Error);
                throw exception;
            }
        }

        /// <summary>
        /// Pastes a copy of the source just below the target. It resolves the parent and applies
        /// the type rules the same way as CopyPasteAbove, but uses the slot after the target.
        /// </summary>
        private bool CopyPasteBelow(int SourceNodeID, int TargetNodeID)
        {
            try
            {
                NodeBase node = this.GetEntireNode(SourceNodeID);
                NodeBase entireNode = this.GetEntireNode(TargetNodeID);
                NodeBase node3 = null;
                switch (entireNode.TreeNodeType)
                {
                    case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        node3 = this.GetNode(Convert.ToInt32(((TreeNode)entireNode).ParentID));
                        break;

                    case Node.NodeBusinessLogic.TreeNodeTypes.Category:
                        node3 = this.GetNode(Convert.ToInt32(((MeasurementNode)entireNode).ParentID));
                        break;

                    default:
                        node3 = entireNode;
                        break;
                }
                switch (node.TreeNodeType)
                {
                    case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
                    {
                        // A parent whose ChildNodeType is Category rejects a tree node source.
                        if (node3.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.Category)
                        {
                            Log.Instance.LogMsg("Invalid paste. only measurement category can paste below to the selected node.", Log.Level.Error);
                            return false;
                        }
                        TreeNode node5 = (TreeNode)node;
                        // As with paste above, a tree node copy is always renamed with a " (n)"
                        // suffix under the receiving parent, and NodeName170 is cleared.
                        node5.NodeName = this.GetPasteNodeName(Convert.ToInt32(node3.NodeID), node.NodeName);
                        node5.NodeName170 = string.Empty;
                        node5.ParentID = node3.NodeID;
                        // A Database target is its own receiving parent, so the copy goes to order
                        // 0 and becomes the first child. For any other target, the copy takes the
                        // target's order plus one, so a target at 4 gives the copy 5.
                        if (entireNode.TreeNodeType == Node.NodeBusinessLogic.TreeNodeTypes.Database)
                        {
                            node5.NodeOrder = 0;
                        }
                        else
                        {
                            int? nullable6 = entireNode.NodeOrder;
                            node5.NodeOrder = nullable6.HasValue ? new int?(nullable6.GetValueOrDefault() + 1) : null;
                        }
                        // The Database case shifts every child (>=), so the copy at 0 goes in
                        // front of all of them. Otherwise only siblings strictly after the target
                        // (>) move, so the target keeps 4 and siblings at 5 and 6 become 6 and 7.
                        if (entireNode.TreeNodeType == Node.NodeBusinessLogic.TreeNodeTypes.Database)
                        {
                            this._sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>={1};";
                        }
                        else
                        {
                            this._sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>{1};";
                        }
                        this._sSQL = string.Format(this._sSQL, node3.NodeID, entireNode.NodeOrder);
                        base.ExecuteSQL(this._sSQL);
                        return this.SaveEntireNode(node5);
                    }
                    case Node.NodeBusinessLogic.TreeNodeTypes.Category:
                    {
                        // A parent whose ChildNodeType is TreeNode rejects a category source.
                        if (node3.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.TreeNode)
                        {
                            Log.Instance.LogMsg("Invalid paste. only tree node can paste above to the selected node.", Log.Level.Error);
                            return false;
                        }
                        MeasurementNode node6 = (MeasurementNode)node;
                        node6.ParentID = node3.NodeID;
                        // The category goes to target order + 1, and its shift below moves only
                        // siblings strictly after the target (>).
                        int? nullable7 = entireNode.NodeOrder;
                        // This branch has no Database case, so for a Database target the order
                        // comes from the target's own NodeOrder plus one.
                        node6.NodeOrder = nullable7.HasValue ? new int?(nullable7.GetValueOrDefault() + 1) : null;
                        // A category name clash under the new parent rejects the paste before any
                        // sibling order changes.
                        if (!this.NodeNameExsits(node6, BLShared.UIModes.NewEntry))
                        {
                            this._sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>{1};";
                            this._sSQL = string.Format(this._sSQL, node3.NodeID, entireNode.NodeOrder);
                            base.ExecuteSQL(this._sSQL);
                            return this.SaveCategory(node6);
                        }
                        Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
                        return false;
                    }
                }
                // Reached only for a source type other than tree node or category.
                Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
                return false;
            }
            catch (Exception exception)
            {
                Log.Instance.LogMsg("Error occured while trying to copy-paste the node below selected node. " + exception.Message, Log.Level.Error);
                throw exception;
            }
        }

        /// <summary>
        /// Pastes a copy of the source as the last child of the target itself, so no siblings are
        /// shifted.
        /// </summary>
        private bool CopyPasteDefault(int SourceNodeID, int TargetNodeID)
        {
            try
            {
                NodeBase entireNode = this.GetEntireNode(TargetNodeID);
                // A category target is rejected before the source is even loaded.
                if (entireNode.TreeNodeType == Node.NodeBusinessLogic.TreeNodeTypes.Category)
                {
                    Log.Instance.LogMsg("Invalid paste. target node is a measurement category. A measurement category can not be a parent of another node", Log.Level.Error);
                    return false;
                }
                NodeBase node2 = this.GetEntireNode(SourceNodeID);
                switch (node2.TreeNodeType)
                {
                    case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        // A target whose ChildNodeType is Category accepts only categories.
                        if (entireNode.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.Category)
                        {
                            Log.Instance.LogMsg("Invalid paste. only a measurement category can paste under selected node.", Log.Level.Error);
                            return false;
                        }
                        ((TreeNode)node2).NodeName170 = string.Empty;
                        ((TreeNode)node2).ParentID = TargetNodeID;
                        // Unlike paste above or below, a tree node copy is renamed with
                        // GetPasteNodeName only when NodeNameExsits reports a clash under the
                        // target. Otherwise it keeps its plain name.
                        if (this.NodeNameExsits(node2, BLShared.UIModes.NewEntry))
                        {
                            ((TreeNode)node2).NodeName = this.GetPasteNodeName(TargetNodeID, node2.NodeName);
                        }
                        ((TreeNode)node2).NodeOrder = this.GetNextOrderNumber(TargetNodeID);
                        // Its order comes from GetNextOrderNumber for the target, which avoids any
                        // shift query.
                        return this.SaveEntireNode(node2);

                    case Node.NodeBusinessLogic.TreeNodeTypes.Category:
                        // A target whose ChildNodeType is TreeNode accepts only tree nodes.
                        if (entireNode.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.TreeNode)
                        {
                            Log.Instance.LogMsg("Invalid paste. only a tree node can paste under selected node.", Log.Level.Error);
                            return false;
                        }
                        ((MeasurementNode)node2).ParentID = TargetNodeID;
                        ((MeasurementNode)node2).NodeOrder = this.GetNextOrderNumber(TargetNodeID);
                        // A category copy with a name that already exists under the target is
                        // rejected and not renamed.
                        if (!this.NodeNameExsits(node2, BLShared.UIModes.NewEntry))
                        {
                            return this.SaveCategory((MeasurementNode)node2);
                        }
                        Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
                        return false;

                    default:
                        Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
                        return false;
                }
            }
            catch (Exception exception)
            {
                Log.Instance.LogMsg("Error occured while trying to copy-paste the node under selected node. " + exception.Message, Log.Level.Error);
                throw exception;
            }
        }

        /// <summary>
        /// Moves the source node itself above the target by rewriting its existing record, instead
        /// of creating a copy.
        /// </summary>
        private bool CutPasteAbove(int SourceNodeID, int TargetNodeID)
        {
            int? parentID;
            int? nullable;
            try
            {
                // parentID records the source's original parent so it can be compared with the new
                // parent.
                parentID = null;
                NodeBase entireNode = this.GetEntireNode(SourceNodeID);
                NodeBase node2 = this.GetEntireNode(TargetNodeID);
                NodeBase node3 = null;
                // The receiving parent is resolved as in the copy methods: the target's parent for
                // a tree node or category, and the target itself otherwise.
                switch (node2.TreeNodeType)
                {
                    case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        node3 = this.GetNode(Convert.ToInt32(((TreeNode)node2).ParentID));
                        break;

                    case Node.NodeBusinessLogic.TreeNodeTypes.Category:
                        node3 = this.GetNode(Convert.ToInt32(((MeasurementNode)node2).ParentID));
                        break;

                    default:
                        node3 = node2;
                        break;
                }
                switch (entireNode.TreeNodeType)
                {
                    case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
                    {
                        parentID = ((TreeNode)entireNode).ParentID;
                        if (node3.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.Category)
                        {
                            Log.Instance.LogMsg("Invalid paste. only measurement category can paste above to the selected node.", Log.Level.Error);
                            return false;
                        }
                        nullable = parentID;
                        int? nodeID = node3.NodeID;
                        // This expands nullable inequality: the parent counts as changed when the
                        // values differ or only one of them is null. The name check runs only on
                        // such a move, so reordering among the current siblings is never blocked
                        // by it.
                        if ((nullable.GetValueOrDefault() != nodeID.GetValueOrDefault()) || (nullable.HasValue != nodeID.HasValue))
                        {
                            ((TreeNode)entireNode).ParentID = node3.NodeID;
                            if (this.NodeNameExsits(entireNode, BLShared.UIModes.NewEntry))
                            {
                                Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
                                return false;
                            }
                        }
                        ((TreeNode)entireNode).ParentID = node3.NodeID;
                        // As with copy above, the moved node takes order 0 when the target is at
                        // 0, and otherwise the target's order minus one.
                        if (node2.NodeOrder == 0)
                        {
                            ((TreeNode)entireNode).NodeOrder = 0;
                        }
                        else
                        {
                            TreeNode node4 = (TreeNode)entireNode;
                            int? nullable3 = node2.NodeOrder;
                            node4.NodeOrder = nullable3.HasValue ? new int?(nullable3.GetValueOrDefault() - 1) : null;
                        }
                        // No SQL shift runs for the siblings; only the moved node and, below, the
                        // target are rewritten.
                        this.UpdateTreeNode((TreeNode)entireNode);
                        break;
                    }
                    case Node.NodeBusinessLogic.TreeNodeTypes.Category:
                    {
                        // The category branch follows the same steps as the tree node branch, but
                        // checks the opposite child type rule.
                        parentID = ((MeasurementNode)entireNode).ParentID;
                        if (node3.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.TreeNode)
                        {
                            Log.Instance.LogMsg("Invalid paste. only tree node can paste above to the selected node.", Log.Level.Error);
                            return false;
                        }
                        nullable = parentID;
                        int? nullable5 = node3.NodeID;
                        // The name check runs only when the category changes parent.
                        if ((nullable.GetValueOrDefault() != nullable5.GetValueOrDefault()) || (nullable.HasValue != nullable5.HasValue))
                        {
                            ((MeasurementNode)entireNode).ParentID = node3.NodeID;
                            if (this.NodeNameExsits(entireNode, BLShared.UIModes.NewEntry))
                            {
                                Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
                                return false;
                            }
                        }
                        ((MeasurementNode)entireNode).ParentID = node3.NodeID;
                        if (node2.NodeOrder == 0)
                        {
                            ((MeasurementNode)entireNode).NodeOrder = 0;
                        }
                        else
                        {
                            MeasurementNode node6 = (MeasurementNode)entireNode;
                            int? nullable6 = node2.NodeOrder;
                            node6.NodeOrder = nullable6.HasValue ? new int?(nullable6.GetValueOrDefault() - 1) : null;
                        }
                        // After this branch, control falls through to the target update below.
                        this.UpdateCategory((MeasurementNode)entireNode);
                        break;
                    }
                    default:
                        Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
                        return false;
                }
                // The target moves up one, so a target at 4 becomes 5 while the moved node takes
                // 3; other siblings keep their orders. For a target of another type, such as
                // Database, the incremented order is not written.
                int? nullable7 = node2.NodeOrder;
                node2.NodeOrder = nullable7.HasValue ? new int?(nullable7.GetValueOrDefault() + 1) : null;
                if (node2.TreeNodeType == Node.NodeBusinessLogic.TreeNodeTypes.TreeNode)
                {
                    this.UpdateTreeNode((TreeNode)node2);
                }
                else if (node2.TreeNodeType == Node.NodeBusinessLogic.TreeNodeTypes.Category)
                {
                    this.UpdateCategory((MeasurementNode)node2);
                }
                return true;
            }
            catch (Exception exception)
            {
                Log.Instance.LogMsg("Error occured while trying to cut-paste the node above selected node. " + exception.Message, Log.Level.Error);
                throw exception;
            }
        }

        /// <summary>
        /// Moves the source node itself below the target. Both the cached _TreeNodeList orders and
        /// the stored node_order values are shifted to make room.
        /// </summary>
        private bool CutPasteBelow(int SourceNodeID, int TargetNodeID)
        {
            int? parentID;
            int? nullable;
            try
            {
                parentID = null;
                NodeBase entireNode = this.GetEntireNode(SourceNodeID);
                NodeBase node2 = this.GetEntireNode(TargetNodeID);
                NodeBase node3 = null;
                switch (node2.TreeNodeType)
                {
                    case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        node3 = this.GetNode(Convert.ToInt32(((TreeNode)node2).ParentID));
                        break;

                    case Node.NodeBusinessLogic.TreeNodeTypes.Category:
                        node3 = this.GetNode(Convert.ToInt32(((MeasurementNode)node2).ParentID));
                        break;

                    default:
                        node3 = node2;
                        break;
                }
                switch (entireNode.TreeNodeType)
                {
                    case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
                    {
                        // Records the original parent so the name check below runs only for a move
                        // to a new parent.
                        parentID = ((TreeNode)entireNode).ParentID;
                        if (node3.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.Category)
                        {
                            Log.Instance.LogMsg("Invalid paste. only measurement category can paste below to the selected node.", Log.Level.Error);
                            return false;
                        }
                        nullable = parentID;
                        int? nodeID = node3.NodeID;
                        // The parent counts as changed when the values differ or only one of them
                        // is null.
                        if ((nullable.GetValueOrDefault() != nodeID.GetValueOrDefault()) || (nullable.HasValue != nodeID.HasValue))
                        {
                            ((TreeNode)entireNode).ParentID = node3.NodeID;
                            if (this.NodeNameExsits(entireNode, BLShared.UIModes.NewEntry))
                            {
                                Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
                                return false;
                            }
                        }
                        ((TreeNode)entireNode).ParentID = node3.NodeID;
                        TreeNode node4 = (TreeNode)entireNode;
                        int? nullable3 = node2.NodeOrder;
                        // Worked example: with the target at 4, the moved node takes 5.
                        // IncreaseNodeOrder raises the cached children at 5 or above, and the
                        // query below raises the stored rows above 4. For integers these are the
                        // same set of siblings.
                        node4.NodeOrder = nullable3.HasValue ? new int?(nullable3.GetValueOrDefault() + 1) : null;
                        // IncreaseNodeOrder throws when the new parent or any of its cached
                        // children is missing from _TreeNodeList. The exception reaches the catch
                        // below before any database row is changed.
                        this.IncreaseNodeOrder(Convert.ToInt32(((TreeNode)entireNode).ParentID), Convert.ToInt32(((TreeNode)entireNode).NodeOrder));
                        // Database shift for the new parent, strictly after the target (>), so the
                        // target's own row stays. It runs before the moved node is updated.
                        this._sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>{1};";
                        this._sSQL = string.Format(this._sSQL, node3.NodeID, node2.NodeOrder);
                        base.ExecuteSQL(this._sSQL);
                        // Writing the moved node last keeps it at the computed order, because the
                        // shift has already run.
                        this.UpdateTreeNode((TreeNode)entireNode);
                        break;
                    }
                    case Node.NodeBusinessLogic.TreeNodeTypes.Category:
                    {
                        // The category branch follows the same steps as the tree node branch, but
                        // checks the opposite child type rule.
                        parentID = ((MeasurementNode)entireNode).ParentID;
                        if (node3.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.TreeNode)
                        {
                            Log.Instance.LogMsg("Invalid paste. only tree node can paste above to the selected node.", Log.Level.Error);
                            return false;
                        }
                        nullable = parentID;
                        int? nullable5 = node3.NodeID;
                        // The name check runs only when the category's parent changes.
                        if ((nullable.GetValueOrDefault() != nullable5.GetValueOrDefault()) || (nullable.HasValue != nullable5.HasValue))
                        {
                            ((MeasurementNode)entireNode).ParentID = node3.NodeID;
                            if (this.NodeNameExsits(entireNode, BLShared.UIModes.NewEntry))
                            {
                                Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
                                return false;
                            }
                        }
                        ((MeasurementNode)entireNode).ParentID = node3.NodeID;
                        MeasurementNode node6 = (MeasurementNode)entireNode;
                        int? nullable6 = node2.NodeOrder;
                        node6.NodeOrder = nullable6.HasValue ? new int?(nullable6.GetValueOrDefault() + 1) : null;
                        // The cached shift and then the stored shift run in the same order as in
                        // the tree node branch.
                        this.IncreaseNodeOrder(Convert.ToInt32(((MeasurementNode)entireNode).ParentID), Convert.ToInt32(((MeasurementNode)entireNode).NodeOrder));
                        this._sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>{1};";
                        this._sSQL = string.Format(this._sSQL, node3.NodeID, node2.NodeOrder);
                        base.ExecuteSQL(this._sSQL);
                        // The moved category is written after both shifts so that it keeps its
                        // computed order.
                        this.UpdateCategory((MeasurementNode)entireNode);
                        break;
                    }
                    default:
                        Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
                        return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                Log.Instance.LogMsg("Error occured while trying to cut-paste the node below selected node. " + exception.Message, Log.Level.Error);
                throw exception;
            }
        }

        /// <summary>
        /// Moves the source to the end of the target's children. This method has no try block, so
        /// exceptions reach the caller without being logged here.
        /// </summary>
        private bool CutPasteDefault(int SourceNodeID, int TargetNodeID)
        {
            int? parentID = null;
            NodeBase entireNode = this.GetEntireNode(TargetNodeID);
            // A category cannot receive children, so the move is rejected before the source is
            // loaded.
            if (entireNode.TreeNodeType == Node.NodeBusinessLogic.TreeNodeTypes.Category)
            {
                Log.Instance.LogMsg("Invalid paste. target node is a measurement category. A measurement category can not be a parent of another node", Log.Level.Error);
                return false;
            }
            NodeBase node2 = this.GetEntireNode(SourceNodeID);
            switch (node2.TreeNodeType)
            {
                case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
                    parentID = ((TreeNode)node2).ParentID;
                    if (entireNode.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.Category)
                    {
                        Log.Instance.LogMsg("Invalid paste. only a measurement category can paste under selected node.", Log.Level.Error);
                        return false;
                    }
                    // True when the original parent differs from TargetNodeID or is null; only
                    // then is the name checked under the target.
                    if ((parentID.GetValueOrDefault() != TargetNodeID) || !parentID.HasValue)
                    {
                        ((TreeNode)node2).ParentID = TargetNodeID;
                        // A tree node with a clashing name is rejected here and not renamed.
                        if (this.NodeNameExsits(node2, BLShared.UIModes.NewEntry))
                        {
                            Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
                            return false;
                        }
                    }
                    ((TreeNode)node2).ParentID = TargetNodeID;
                    ((TreeNode)node2).NodeOrder = this.GetNextOrderNumber(TargetNodeID);
                    // GetNextOrderNumber places the node last under the target, and the siblings
                    // under the old parent keep their orders.
                    return this.UpdateTreeNode((TreeNode)node2);

                case Node.NodeBusinessLogic.TreeNodeTypes.Category:
                    parentID = ((MeasurementNode)node2).ParentID;
                    if (entireNode.ChildNodeType == Node.NodeBusinessLogic.ChildNodeTypes.TreeNode)
                    {
                        Log.Instance.LogMsg("Invalid paste. only a tree node can paste under selected node.", Log.Level.Error);
                        return false;
                    }
                    // The category uses the same parent change test as the tree node branch.
                    if ((parentID.GetValueOrDefault() != TargetNodeID) || !parentID.HasValue)
                    {
                        ((MeasurementNode)node2).ParentID = TargetNodeID;
                        if (this.NodeNameExsits(node2, BLShared.UIModes.NewEntry))
                        {
                            Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
                            ((MeasurementNode)node2).ParentID = parentID;
                            // The original ParentID has already been restored on the category
                            // object before this returns false.
                            return false;
                        }
                    }
                    ((MeasurementNode)node2).ParentID = TargetNodeID;
                    ((MeasurementNode)node2).NodeOrder = this.GetNextOrderNumber(TargetNodeID);
                    // The category is written with its new parent and the next order number.
                    return this.UpdateCategory((MeasurementNode)node2);

                default:
                    Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
                    return false;
            }
        }

        /// <summary>
        /// Raises by one the cached order of every child of ParentID whose order is at or above
        /// CurrentOrder. With CurrentOrder 3, children 1, 3, 5 become 1, 4, 6. ParentID and every
        /// child key must be in _TreeNodeList. A missing entry makes the "as" cast null, and the
        /// resulting exception is rethrown as GARRALIAException. The method returns true or throws.
        /// </summary>
        private bool IncreaseNodeOrder(int ParentID, int CurrentOrder)
        {
            try
            {
                // The parent's view is looked up by ParentID, and each entry of its ChildNodes is
                // used as a key into the same list.
                NodeBaseView parentView = NodeDataAccess._TreeNodeList[ParentID] as NodeBaseView;
                for (int i = 0; i < parentView.ChildNodes.Count; i++)
                {
                    NodeBaseView childView = NodeDataAccess._TreeNodeList[parentView.ChildNodes[i]] as NodeBaseView;
                    // A child with a null NodeOrder fails this lifted comparison and stays
                    // unchanged.
                    if (childView.NodeOrder >= CurrentOrder)
                    {
                        int? nodeOrder = childView.NodeOrder;
                        childView.NodeOrder = nodeOrder.HasValue ? new int?(nodeOrder.GetValueOrDefault() + 1) : null;
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                throw new GARRALIAException(exception.Message, "NodeDataAccess", "IncreaseNodeOrder(int ParentID, int CurrentOrder)");
            }
        }

        /// <summary>
        /// Appends the ID of CurrentNode and then the IDs of its descendants, depth first with each
        /// parent before its children, as strings. Tree nodes and Database nodes recurse into
        /// ChildNodes, categories are added as leaves, and other types add nothing. The list is
        /// appended to and never cleared, and a null NodeID adds an empty string.
        /// </summary>
        private void GetNodeIDs(List<string> NodeIDs, NodeBase CurrentNode)
        {
            switch (CurrentNode.TreeNodeType)
            {
                case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
                {
                    TreeNode node = (TreeNode)CurrentNode;
                    NodeIDs.Add(node.NodeID.ToString());
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {
                        this.GetNodeIDs(NodeIDs, node.ChildNodes[i]);
                    }
                    break;
                }
                case Node.NodeBusinessLogic.TreeNodeTypes.Database:
                {
                    DatabaseNode node2 = (DatabaseNode)CurrentNode;
                    NodeIDs.Add(node2.NodeID.ToString());
                    for (int j = 0; j < node2.ChildNodes.Count; j++)
                    {
                        this.GetNodeIDs(NodeIDs, node2.ChildNodes[j]);
                    }
                    break;
                }
                case Node.NodeBusinessLogic.TreeNodeTypes.Category:
                {
                    NodeIDs.Add(CurrentNode.NodeID.ToString());
                    break;
                }
            }
        }
    }
}
