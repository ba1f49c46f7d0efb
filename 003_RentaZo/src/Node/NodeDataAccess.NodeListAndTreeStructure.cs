/*
 * Reads, checks and deletes entries of the node hierarchy stored in tbl_mast_nodes, and builds the
 * in-memory tree of database, tree and category nodes. Several public methods fork on
 * _Database.DbType. For SQLite they format SQL text into the shared _sSQL field and run it through
 * the inherited reader and execute helpers. For other database types they query or remove typed
 * objects through PersistenceFacade, trying DatabaseNode, TreeNode and MeasurementNode in that
 * order. The name checks and the order-number lookup use SQL for both database types, adding
 * active=true outside SQLite. The private GetTreeStructure, FillNode and FillCategories methods
 * walk the hierarchy recursively, loading each level's children into ChildNodes, raising tree
 * nodes' AlarmLevel to the highest level beneath them, and counting visited nodes in NodeCounter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaZo.Persistency.DAL;
using RentaZo.Database;
using RentaZo;
using System.Data;
using RentaZo.Persistency.Model;
using RentaZo.Persistency.Model.Filters;

namespace RentaZo.Node
{
    public partial class NodeDataAccess : DataAccess
    {
        #region PUBLIC METHODS

        /// <summary>
        /// method to retrieve all nodes in the node list
        /// </summary>
        /// <param name="NodeIDs">The node iDs whose nodes to retrieve</param>
        /// <returns>A list of nodes retrieved</returns>
        public List<NodeBase> GetNodeList(string[] NodeIDs)
        {
            // Declared outside the try so the finally block can close the reader when Read or a
            // column conversion throws partway through the loop.
            IDataReader dr = null;
            List<NodeBase> nodelist = new List<NodeBase>();
            NodeBase node;

            // SQLite reads the rows directly with SQL, while every other database type gets typed
            // NodeBase objects from PersistenceFacade.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // The IDs go into the IN list as given, unquoted, so each entry must be numeric
                // text; for example {"3","7"} yields "where node_id in (3,7);". Rows come back in
                // the order SQLite returns them, not the order of NodeIDs, and an ID without a row
                // is simply absent from the result.
                _sSQL = string.Format("select node_id, node_name, node_key, node_order from tbl_mast_nodes where node_id in ({0});", string.Join(",", NodeIDs));

                try
                {
                    dr = ExecuteReader(_sSQL);
                    while (dr.Read())
                    {
                        node = new NodeBase();
                        // Each column is read as text and then converted, so a NULL node_id or
                        // node_order reaches Convert.ToInt32 as an empty string and throws a
                        // FormatException.
                        node.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        node.NodeName = dr["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                            node.NodeName170 = dr["node_name_170"].ToString();
                        node.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());
                        // node_key holds the integer value of the node's TreeNodeTypes member; an
                        // unknown number still casts without error and leaves a value outside the
                        // named members.
                        node.TreeNodeType = (NodeBusinessLogic.TreeNodeTypes)Convert.ToInt32(dr["node_key"].ToString());
                        nodelist.Add(node);
                    }

                    // Closed here before returning; the finally block still runs and calls Close
                    // again, which also covers the path where an exception skipped this line.
                    dr.Close();
                    return nodelist;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (dr != null)
                        dr.Close();
                }
            }
            else
            {
                try
                {
                 
                    // The facade gets no template object, only a NodeIDListFilter over the same ID
                    // strings and the NodeBase class name. Each returned object is cast
                    // individually, so anything not derived from NodeBase would throw
                    // InvalidCastException.
                    List<object> lstTypedResult = PersistenceFacade.GetInstance.Get(null, new NodeIDListFilter(NodeIDs), NodeBase.className);
                    for (int i = 0; i < lstTypedResult.Count; i++)
                    {
                        nodelist.Add((NodeBase)lstTypedResult[i]);
                    }
                    return nodelist;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// method to retrieve all node IDs of all the children nodes of the specified node
        /// </summary>
        /// <param name="NodeID">The node iD whose children nodes to retrieve</param>
        /// <returns>a list containing the node IDs of the children nodes of the specified node</returns>
        public List<string> GetNodeIDs(int NodeID)
        {
            // Starts empty and is filled in place by the two-argument GetNodeIDs overload from the
            // node tree that GetEntireNode builds for NodeID. The IDs are strings, ready for the
            // IN lists used by GetNodeList and DeleteNode.
            List<string> NodeIDList = new List<string>();
            GetNodeIDs(NodeIDList, GetEntireNode(NodeID));
            return NodeIDList;
        }

        /// <summary>
        /// Delete the specified node
        /// </summary>
        /// <param name="NodeID">The tree node ID to delete</param>
        /// <returns>true if delete is successful, false otherwise</returns>
        public bool DeleteNode(int NodeID)
        {
            try
            {
                // Runs the delete with no transaction, so the SQLite branch of the overload uses
                // ExecuteSQL rather than AttachAndExecuteSQL.
                return DeleteNode(NodeID, null);
            }
            catch (Exception e)
            {
                // Only the original message text is carried into the GARRALIAException, together with
                // the class and method names.
                throw new GARRALIAException(e.Message, "NodeDataAccess", "DeleteNode(int NodeID)");
            }
        }

        /// <summary>
        /// Delete the specified node
        /// </summary>
        /// <param name="NodeID">The tree node ID to delete</param>
        /// <returns>true if delete is successful, false otherwise</returns>
        public bool DeleteNode(int NodeID, IDbTransaction Trans)
        {
            // Receives the string IDs taken from GetEntireNode's tree for NodeID. Both branches
            // delete exactly this set and then pass the same list to RemoveNode.
            List<string> list = new List<string>();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                try
                {
                    GetNodeIDs(list, GetEntireNode(NodeID));
                    // An empty collection means there is nothing to remove, and the method reports
                    // false without touching the database.
                    if (list.Count > 0)
                    {
                        string[] ids = list.ToArray();
                        _sSQL = string.Format("delete from tbl_mast_nodes where node_id in ({0});", string.Join(",", ids));
                        // Only whether Trans is null matters here. The transaction object itself
                        // is not passed on; a non-null value just switches the call to
                        // AttachAndExecuteSQL.
                        if (Trans != null)
                            AttachAndExecuteSQL(_sSQL);
                        else
                            ExecuteSQL(_sSQL);
                        // RemoveNode gets the ID list only after the delete statement has run, so
                        // if the statement throws, RemoveNode is never reached.
                        RemoveNode(list);
                        return true;
                    }
                    else
                        return false;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            else
            {
                try
                {
                    GetNodeIDs(list, GetEntireNode(NodeID));
                    if (list.Count > 0)
                    {
                        string[] ids = list.ToArray();
                        // There is one GUID list per concrete node class because the facade
                        // removes objects class by class; each resolved ID lands in exactly one
                        // list.
                        List<string> dbNodeGuids = new List<string>();
                        List<string> treeNodeGuids = new List<string>();
                        List<string> measNodeGuids = new List<string>();

                        // Each ID is resolved by trying DatabaseNode, then TreeNode, then
                        // MeasurementNode, and the first class that matches exactly one object is
                        // kept. For example, IDs {"4","9"}, where 4 is a database node and 9 a
                        // category, fill dbNodeGuids and measNodeGuids. An ID that matches exactly
                        // one object in none of the three classes returns false before any Remove
                        // call, so nothing is deleted.
                        for (int i = 0; i < list.Count; i++)
                        {
                            List<object> lstTypedResult = PersistenceFacade.GetInstance.Get(new DatabaseNode()
                            {
                                NodeID = Convert.ToInt32(list[i])
                            }, DatabaseNode.className);

                            if (lstTypedResult.Count == 1)
                            {
                                dbNodeGuids.Add(((DatabaseNode)lstTypedResult[0]).m_guid.ToString());
                            }
                            else
                            {
                                lstTypedResult = PersistenceFacade.GetInstance.Get(new TreeNode()
                                {
                                    NodeID = Convert.ToInt32(list[i])
                                }, TreeNode.className);

                                if (lstTypedResult.Count == 1)
                                {
                                    treeNodeGuids.Add(((TreeNode)lstTypedResult[0]).m_guid.ToString());
                                }
                                else
                                {
                                    lstTypedResult = PersistenceFacade.GetInstance.Get(new MeasurementNode()
                                    {
                                        NodeID = Convert.ToInt32(list[i])
                                    }, MeasurementNode.className);

                                    if (lstTypedResult.Count == 1)
                                    {
                                        measNodeGuids.Add(((MeasurementNode)lstTypedResult[0]).m_guid.ToString());
                                    }
                                    else
                                        return false;
                                }

                            }
                        }

                        // Removal runs per class by GUID and skips empty lists. The three calls
                        // are separate, so an exception from a later call propagates after the
                        // earlier calls have already run.
                        if (dbNodeGuids.Count > 0)
                            PersistenceFacade.GetInstance.Remove(new DatabaseNode(), new GuidListFilter(dbNodeGuids.ToArray()), false);

                        if (treeNodeGuids.Count > 0)
                            PersistenceFacade.GetInstance.Remove(new TreeNode(), new GuidListFilter(treeNodeGuids.ToArray()), false);

                        if (measNodeGuids.Count > 0)
                            PersistenceFacade.GetInstance.Remove(new MeasurementNode(), new GuidListFilter(measNodeGuids.ToArray()), false);

                        // Called with the full ID list only after every per-class removal has
                        // returned.
                        RemoveNode(list);

                        return true;
                    }
                    else
                        return false;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// retrieve the specified images
        /// </summary>
        /// <returns>a system image containing the icon retrieved</returns>
        public RentaZo.SystemImage.SysImage GetDatabaseIcon()
        {
            // A new settings manager is created on every call to read the configured icon ID.
            RentaZo.SystemConfig.SysConfigBusinessLogic _SysConfigManager = new RentaZo.SystemConfig.SysConfigBusinessLogic();
            RentaZo.SystemImage.SysImage sysimg = null;
            IDataReader dr = null;
            int? iTmp = null;
            string sTmp = string.Empty;
            try
            {
                // The database icon ID is stored as a default setting in text form. An empty
                // string means no icon is configured, and the method then returns null.
                sTmp = _SysConfigManager.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.DatabaseIconID);
                // Non-numeric setting text makes Convert.ToInt32 throw a FormatException, which
                // the catch rethrows.
                if (sTmp != string.Empty)
                    iTmp = Convert.ToInt32(sTmp);

                // The image itself is fetched from _ImageManager by that numeric ID; whatever
                // RetrieveImage returns is passed straight back.
                if (iTmp != null)
                    sysimg = _ImageManager.RetrieveImage(Convert.ToInt32(iTmp));

                return sysimg;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }

        /// <summary>
        /// Method to get the node iD by the name and parent iD
        /// </summary>
        /// <param name="nodeName">Name of the node.</param>
        /// <param name="parentID">The parent ID.</param>
        /// <returns>The node id of the node if found</returns>
        public int? GetNodeID(string nodeName, int parentID)
        {
            int? nodeID = null;

            // The SQLite branch returns or throws inside its own try, so the facade lookup further
            // down runs only for other database types.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                IDataReader dr = null;
                try
                {
                    // Single quotes in the name are doubled to keep the SQL string literal intact;
                    // for example, "Pump's" becomes 'Pump''s'. If several nodes share the name
                    // under this parent, only the first row read is used.
                    _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_parentid={1};", nodeName.Replace("'", "''"), parentID);
                    dr = ExecuteReader(_sSQL);
                    if (dr.Read())
                        nodeID = Convert.ToInt32(dr["node_id"].ToString());

                    dr.Close();
                    return nodeID;
                }
                catch (Exception e)
                {
                    throw new GARRALIAException(e.Message, "NodeDataAccess", "GetNodeID(string nodeName, int parentID)");
                }
                finally
                {
                    if (dr != null)
                        dr.Close();
                }
            }

            try
            {
                // Tries DatabaseNode, TreeNode and MeasurementNode templates with the same name
                // and parent, in that order. A class is accepted only when it matches exactly one
                // object, so zero or several matches in all three leave the result null.
                List<object> lstTypedResult = PersistenceFacade.GetInstance.Get(new DatabaseNode()
                {
                    NodeName = nodeName,
                    ParentID = parentID
                }, DatabaseNode.className);

                if (lstTypedResult.Count == 1)
                {
                    nodeID = ((DatabaseNode)lstTypedResult[0]).NodeID;
                }
                else
                {
                    lstTypedResult = PersistenceFacade.GetInstance.Get(new TreeNode()
                    {
                        NodeName = nodeName,
                        ParentID = parentID
                    }, TreeNode.className);

                    if (lstTypedResult.Count == 1)
                    {
                        nodeID = ((TreeNode)lstTypedResult[0]).NodeID;
                    }
                    else
                    {
                        lstTypedResult = PersistenceFacade.GetInstance.Get(new MeasurementNode()
                        {
                            NodeName = nodeName,
                            ParentID = parentID
                        }, MeasurementNode.className);

                        if (lstTypedResult.Count == 1)
                        {
                            nodeID = ((MeasurementNode)lstTypedResult[0]).NodeID;
                        }
                    }

                }
                // null here means no single matching node was found, and callers must treat it as
                // "not found" rather than as an error.
                return nodeID;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "GetNodeID(string nodeName, int parentID)");
            }
        }
        /// <summary>
        /// method to check whether a particular node name already exists
        /// </summary>
        /// <param name="CurrentNode">The node iD whose record to check for</param>
        /// <param name="CurrentMode">The current mode the user is on</param>
        /// <returns>a boolean indicating whether the node exists</returns>
        public bool NodeNameExsits(NodeBase CurrentNode, Base_Classes.BLShared.UIModes CurrentMode)
        {
            IDataReader dr = null;
            bool bTmp = false;

            // The mode picks the query shape. NewEntry looks for any node with the name, while
            // EditEntry also excludes the node's own ID with node_id<>, so keeping a node's
            // current name is not reported as a clash.
            switch (CurrentMode)
            {
                case Base_Classes.BLShared.UIModes.NewEntry:
                    // Tree nodes and categories are compared only with siblings under the same
                    // ParentID; a node with the same name under another parent does not count.
                    if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                    {
                        // The as casts rely on the runtime class fitting TreeNodeType: a
                        // TreeNode-typed node must be a TreeNode instance and a Category-typed
                        // node a MeasurementNode. Otherwise the cast yields null and reading
                        // NodeName throws.
                        TreeNode treenode = CurrentNode as TreeNode;
                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_parentid={1};", treenode.NodeName.Replace("'", "''"), treenode.ParentID);
                        }
                        else
                        {
                            // Outside SQLite the search is limited to rows with active=true, so
                            // inactive nodes never block a name.
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_parentid={1};", treenode.NodeName.Replace("'", "''"), treenode.ParentID);
                        }
                    }
                    else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    {
                        MeasurementNode measnode = CurrentNode as MeasurementNode;
                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_parentid={1};", measnode.NodeName.Replace("'", "''"), measnode.ParentID);
                        }
                        else
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_parentid={1};", measnode.NodeName.Replace("'", "''"), measnode.ParentID);
                        }
                    }
                    else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                    {
                        // Database nodes have no parent filter. The name must be unique among all
                        // rows whose node_key equals the integer value of TreeNodeTypes.Database,
                        // and GetHashCode of an int returns that same int.
                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_key={1};", CurrentNode.NodeName.Replace("'", "''"), ((int)NodeBusinessLogic.TreeNodeTypes.Database).GetHashCode());
                        }
                        else
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_key={1};", CurrentNode.NodeName.Replace("'", "''"), ((int)NodeBusinessLogic.TreeNodeTypes.Database).GetHashCode());
                        }
                    }
                    break;
                case Base_Classes.BLShared.UIModes.EditEntry:
                    if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                    {
                        TreeNode treenode = CurrentNode as TreeNode;

                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            // This is the same sibling check as NewEntry, but node_id<>NodeID
                            // keeps the node's own row from matching. For example, editing node 12
                            // named "Line A" only matches a different "Line A" under the same
                            // parent.
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_parentid={2};", treenode.NodeName.Replace("'", "''"), treenode.NodeID, treenode.ParentID);
                        }
                        else
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_parentid={2};", treenode.NodeName.Replace("'", "''"), treenode.NodeID, treenode.ParentID);
                        }
                    }
                    else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    {
                        MeasurementNode measnode = CurrentNode as MeasurementNode;
                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_parentid={2};", measnode.NodeName.Replace("'", "''"), measnode.NodeID, measnode.ParentID);
                        }
                        else
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_parentid={2};", measnode.NodeName.Replace("'", "''"), measnode.NodeID, measnode.ParentID);
                        }
                    }
                    else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                    {
                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            // In edit mode a database node's name must be unique among all
                            // database-keyed rows, again excluding the node's own ID.
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_key={2};", CurrentNode.NodeName.Replace("'", "''"), CurrentNode.NodeID, ((int)NodeBusinessLogic.TreeNodeTypes.Database).GetHashCode());
                        }
                        else
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_key={2};", CurrentNode.NodeName.Replace("'", "''"), CurrentNode.NodeID, ((int)NodeBusinessLogic.TreeNodeTypes.Database).GetHashCode());
                        }
                    }
                    break;
                default:
                    // Any mode other than NewEntry or EditEntry is logged at error level and then
                    // thrown as a plain Exception with the same text, before any query runs.
                    Log.Instance.LogMsg(string.Format("Invalid mode {0} passed in to NodeNameExsits procedure", CurrentMode.ToString()), Log.Level.Error);
                    throw new Exception(string.Format("Invalid mode {0} passed in to NodeNameExsits procedure", CurrentMode.ToString()));
            }

            try
            {
                dr = ExecuteReader(_sSQL);
                // The check only needs to know whether at least one row exists, so the first Read
                // decides the result and the row contents are ignored.
                if (dr.Read())
                    bTmp = true;
                else
                    bTmp = false;
                dr.Close();

                return bTmp;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }

        }
        /// <summary>
        /// method to check whether a particular node name already exists
        /// </summary>
        /// <param name="CurrentNode">The node iD whose record to check for</param>
        /// <param name="targetNodeId">Id of the node, the current node is being moved to.</param>
        /// <param name="CurrentMode">The current mode the user is on</param>
        /// <returns>a boolean indicating whether the node exists</returns>
        public bool NodeNameExists(NodeBase CurrentNode, int targetNodeId, Base_Classes.BLShared.UIModes CurrentMode)
        {
            IDataReader dr = null;
            bool bTmp = false;

            // Mirrors NodeNameExsits, but the sibling checks use targetNodeId as the parent
            // instead of the node's own ParentID. The name is therefore tested among the children
            // of the node it is being moved to.
            switch (CurrentMode)
            {
                case Base_Classes.BLShared.UIModes.NewEntry:
                    if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                    {
                        TreeNode treenode = CurrentNode as TreeNode;
                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_parentid={1};", treenode.NodeName.Replace("'", "''"), targetNodeId);
                        }
                        else
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_parentid={1};", treenode.NodeName.Replace("'", "''"), targetNodeId);
                        }
                    }
                    else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    {
                        MeasurementNode measnode = CurrentNode as MeasurementNode;
                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_parentid={1};", measnode.NodeName.Replace("'", "''"), targetNodeId);
                        }
                        else
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_parentid={1};", measnode.NodeName.Replace("'", "''"), targetNodeId);
                        }
                    }
                    else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                    {
                        // Database nodes ignore targetNodeId, because their names are checked
                        // across all database-keyed rows regardless of parent.
                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_key={1};", CurrentNode.NodeName.Replace("'", "''"), ((int)NodeBusinessLogic.TreeNodeTypes.Database).GetHashCode());
                        }
                        else
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_key={1};", CurrentNode.NodeName.Replace("'", "''"), ((int)NodeBusinessLogic.TreeNodeTypes.Database).GetHashCode());
                        }
                    }
                    break;
                case Base_Classes.BLShared.UIModes.EditEntry:
                    if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                    {
                        TreeNode treenode = CurrentNode as TreeNode;
                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            // Excluding the node's own ID means only a different node with this
                            // name under targetNodeId counts as a clash.
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_parentid={2};", treenode.NodeName.Replace("'", "''"), treenode.NodeID, targetNodeId);
                        }
                        else
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_parentid={2};", treenode.NodeName.Replace("'", "''"), treenode.NodeID, targetNodeId);
                        }
                    }
                    else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    {
                        MeasurementNode measnode = CurrentNode as MeasurementNode;
                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_parentid={2};", measnode.NodeName.Replace("'", "''"), measnode.NodeID, targetNodeId);
                        }
                        else
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_parentid={2};", measnode.NodeName.Replace("'", "''"), measnode.NodeID, targetNodeId);
                        }
                    }
                    else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                    {
                        if (_Database.DbType == DAShared.DbTypes.SQLite)
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_key={2};", CurrentNode.NodeName.Replace("'", "''"), CurrentNode.NodeID, ((int)NodeBusinessLogic.TreeNodeTypes.Database).GetHashCode());
                        }
                        else
                        {
                            _sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_key={2};", CurrentNode.NodeName.Replace("'", "''"), CurrentNode.NodeID, ((int)NodeBusinessLogic.TreeNodeTypes.Database).GetHashCode());
                        }
                    }
                    break;
                default:
                    // Invalid modes fail here before any SQL runs, leaving _sSQL as the previous
                    // call set it.
                    Log.Instance.LogMsg(string.Format("Invalid mode {0} passed in to NodeNameExsits procedure", CurrentMode.ToString()), Log.Level.Error);
                    throw new Exception(string.Format("Invalid mode {0} passed in to NodeNameExsits procedure", CurrentMode.ToString()));
            }

            try
            {
                dr = ExecuteReader(_sSQL);
                if (dr.Read())
                    bTmp = true;
                else
                    bTmp = false;
                dr.Close();

                return bTmp;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }

        }

        /// <summary>
        /// method to get the next order number for the specified node parent
        /// </summary>
        /// <param name="NodeParentID">The parent node iD whose children nodes to retrieve</param>
        /// <returns>a node order number indicating the order number that should be assigned  to a node to be created</returns>
        public int GetNextOrderNumber(int NodeParentID)
        {
            IDataReader dr = null;
            int iTmp = 0;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // The CASE turns an empty sibling set into 0; otherwise the result is one more
                // than the largest existing node_order. For example, children with orders 0, 1 and
                // 4 give 5, and a parent with no children gives 0. Gaps in the sequence are not
                // reused.
                _sSQL = string.Format("select case when max(node_order) is null then 0 else max(node_order)+1 end as next_order from tbl_mast_nodes where node_parentid={0};", NodeParentID);
            }
            else
            {
                // Outside SQLite only active children are considered, so the node_order values of
                // inactive rows do not count toward the maximum.
                _sSQL = string.Format("select case when max(node_order) is null then 0 else max(node_order)+1 end as next_order from tbl_mast_nodes where active=true and node_parentid={0};", NodeParentID);
            }

            try
            {
                dr = ExecuteReader(_sSQL, true);
                // If no row is read, iTmp stays 0, the same value a parent without children
                // yields.
                if (dr.Read())
                    iTmp = Convert.ToInt32(dr["next_order"].ToString());

                dr.Close();
                // The chosen number is logged at verbose level together with the parent ID.
                Log.Instance.LogMsg("retrieve next node order number for parent id = " + NodeParentID.ToString() + " next order no = " + iTmp.ToString(), Log.Level.Verbose);
                return iTmp;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dr != null)
                    dr.Close();//if dr is not null, close the dr since it is a data READER.
            }
        }

        #endregion

        #region NODE DETAILS

        public bool IsExtendedCategory(int CategoryID)
        {
            // A new SensorBusinessLogic is created on each call and is consulted only when a
            // soft_id was found.
            RentaZo.Sensor.SensorBusinessLogic SensorManager = new RentaZo.Sensor.SensorBusinessLogic();
            IDataReader dr = null;
            bool IsExtended = false;
            string SensorID = string.Empty;

            // Reads the sensor's soft_id from the category's detail row; only the first row is
            // used.
            _sSQL = string.Format("select soft_id from tbl_mast_categorydetail where node_id={0};", CategoryID);
            try
            {
                dr = ExecuteReader(_sSQL);
                if (dr.Read())
                    SensorID = dr["soft_id"].ToString();

                dr.Close();

                // No detail row, or a NULL or empty soft_id (both read as an empty string), leaves
                // the result false without asking the sensor layer.
                if (SensorID != string.Empty)
                {
                    // Only the two extended sensor groups, Ultrasound_Extended and
                    // Acoustic_Extended, mark the category as extended; every other group returns
                    // false.
                    switch (SensorManager.RetrieveSensorGroupType(SensorID))
                    {
                        case RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                        case RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                            IsExtended = true;
                            break;
                        default:
                            IsExtended = false;
                            break;
                    }
                }

                return IsExtended;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }

        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Fill tree structure from parent ID, with additional details
        /// </summary>
        /// <param name="ParentID">The parent ID.</param>
        /// <returns>
        /// Returns the top node
        /// </returns>
        private NodeBase GetTreeStructure(int ParentID)
        {
            try
            {
                // NodeCounter is incremented for the top node even when GetNode returns null, and
                // FillNode then adds one per child tree node and one per category. For example, a
                // database node with two tree nodes holding three categories each raises the
                // counter by 1 + 2 + 6 = 9.
                NodeBase topNode = GetNode(ParentID);
                NodeCounter++;
                if (topNode != null)
                {
                    // FillNode is timed with DateTime.Now and the duration is logged in seconds at
                    // verbose level. A null top node skips both steps and is returned as null.
                    DateTime start = DateTime.Now;
                    FillNode(topNode);
                    double duration = DateTime.Now.Subtract(start).TotalSeconds;
                    Log.Instance.LogMsg("Time spent to FillNode(): " + duration + " sec", Log.Level.Verbose);
                }
                return topNode;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private NodeBase GetTreeStructure(int ParentID, bool WithNodeIcons, bool WithNavigationImage, bool WithEvents, bool WithAlarmLevel)
        {
            try
            {
                // All four flags go to GetNode for the top node, while FillNode receives only
                // WithNodeIcons, WithEvents and WithAlarmLevel, so WithNavigationImage affects the
                // top node alone. This overload neither times the fill nor changes NodeCounter.
                NodeBase topNode = GetNode(ParentID, WithNodeIcons, WithNavigationImage, WithEvents, WithAlarmLevel);
                FillNode(topNode, WithNodeIcons, WithEvents, WithAlarmLevel);
                return topNode;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void FillCategories(NodeBase ParentNode, List<MeasurementNode> CategoryList)
        {
            try
            {
                // Collects categories depth-first. Database and tree nodes load their child tree
                // nodes into ChildNodes and recurse, and a tree node with no child tree nodes
                // contributes its categories from GetSubCategories. Other node types add nothing.
                // CategoryList is appended in visit order, and ChildNodes is replaced on every
                // visited node as a side effect.
                switch (ParentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        {
                            DatabaseNode node = ParentNode as DatabaseNode;
                            node.ChildNodes = GetTreeNodes(Convert.ToInt32(node.NodeID));
                            for (int i = 0; i < node.ChildNodes.Count; i++)
                            {
                                FillCategories(node.ChildNodes[i], CategoryList);
                            }
                        }
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        {
                            TreeNode node = ParentNode as TreeNode;
                            node.ChildNodes = GetTreeNodes(Convert.ToInt32(node.NodeID));
                            // Categories are fetched only for leaf tree nodes; a tree node that
                            // has child tree nodes contributes only through its descendants.
                            if (node.ChildNodes.Count > 0)
                            {
                                for (int i = 0; i < node.ChildNodes.Count; i++)
                                {
                                    FillCategories(node.ChildNodes[i], CategoryList);
                                }
                            }
                            else
                            {
                                CategoryList.AddRange(GetSubCategories(Convert.ToInt32(node.NodeID)));
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void FillCategories(NodeBase ParentNode, List<MeasurementNode> CategoryList, bool WithAlarmLevel)
        {
            try
            {
                switch (ParentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        {
                            DatabaseNode node = ParentNode as DatabaseNode;
                            // WithAlarmLevel picks the GetTreeNodes overload: true uses the
                            // one-argument form and false passes false, false. The same flag is
                            // handed to GetSubCategories at the leaves.
                            if (WithAlarmLevel)
                                node.ChildNodes = GetTreeNodes(Convert.ToInt32(node.NodeID));
                            else
                                node.ChildNodes = GetTreeNodes(Convert.ToInt32(node.NodeID), false, false);

                            for (int i = 0; i < node.ChildNodes.Count; i++)
                            {
                                // The flag is passed down unchanged, so the whole subtree is
                                // loaded the same way.
                                FillCategories(node.ChildNodes[i], CategoryList, WithAlarmLevel);
                            }
                        }
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        {
                            TreeNode node = ParentNode as TreeNode;
                            if (WithAlarmLevel)
                                node.ChildNodes = GetTreeNodes(Convert.ToInt32(node.NodeID));
                            else
                                node.ChildNodes = GetTreeNodes(Convert.ToInt32(node.NodeID), false, false);

                            if (node.ChildNodes.Count > 0)
                            {
                                for (int i = 0; i < node.ChildNodes.Count; i++)
                                {
                                    FillCategories(node.ChildNodes[i], CategoryList, WithAlarmLevel);
                                }
                            }
                            else
                            {
                                CategoryList.AddRange(GetSubCategories(Convert.ToInt32(node.NodeID), WithAlarmLevel));
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void FillCategories(NodeBase ParentNode, List<MeasurementNode> CategoryList, List<string> SoftIDs, bool WithAlarms)
        {
            try
            {
                // This is the same walk as the other overloads, but SoftIDs and WithAlarms are
                // used only at the leaves by GetSubCategories. Child tree nodes are always loaded
                // with the one-argument GetTreeNodes.
                switch (ParentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        {
                            DatabaseNode node = ParentNode as DatabaseNode;
                            node.ChildNodes = GetTreeNodes(Convert.ToInt32(node.NodeID));
                            for (int i = 0; i < node.ChildNodes.Count; i++)
                            {
                                FillCategories(node.ChildNodes[i], CategoryList, SoftIDs, WithAlarms);
                            }
                        }
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        {
                            TreeNode node = ParentNode as TreeNode;
                            node.ChildNodes = GetTreeNodes(Convert.ToInt32(node.NodeID));
                            if (node.ChildNodes.Count > 0)
                            {
                                for (int i = 0; i < node.ChildNodes.Count; i++)
                                {
                                    FillCategories(node.ChildNodes[i], CategoryList, SoftIDs, WithAlarms);
                                }
                            }
                            else
                            {
                                CategoryList.AddRange(GetSubCategories(Convert.ToInt32(node.NodeID), SoftIDs, WithAlarms));
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void FillNode(NodeBase ParentNode)
        {
            try
            {
                // Builds the tree bottom-up. Each child is filled recursively before its alarm
                // level is read, so a tree node's AlarmLevel already reflects its whole subtree
                // when its parent compares it.
                switch (ParentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        {
                            DatabaseNode dbnode = ParentNode as DatabaseNode;
                            // Database nodes take child tree nodes only; their own AlarmLevel is
                            // not computed here.
                            dbnode.ChildNodes = GetTreeNodes(Convert.ToInt32(dbnode.NodeID));

                            for (int i = 0; i < dbnode.ChildNodes.Count; i++)
                            {
                                FillNode(dbnode.ChildNodes[i]);
                                // The child is counted after its own subtree has been filled and
                                // counted.
                                NodeCounter++;
                            }
                        }
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        {
                            TreeNode treenode = ParentNode as TreeNode;
                            treenode.ChildNodes = GetTreeNodes(Convert.ToInt32(treenode.NodeID));

                            // A tree node holds either child tree nodes or categories. Categories
                            // are loaded only when GetTreeNodes returned none, and ChildNodeType
                            // records which kind ChildNodes holds.
                            if (treenode.ChildNodes.Count > 0)
                            {
                                treenode.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
                                for (int i = 0; i < treenode.ChildNodes.Count; i++)
                                {
                                    FillNode(treenode.ChildNodes[i]);
                                    NodeCounter++;
                                    // The child is cast to TreeNode, so the children from
                                    // GetTreeNodes must be TreeNode instances; a null from the
                                    // cast would throw when AlarmLevel is read.
                                    TreeNode childnode = treenode.ChildNodes[i] as TreeNode;
                                    // The parent keeps its existing AlarmLevel unless a child has
                                    // a higher LevelID. For example, a parent with no level and
                                    // children at 2, none and 5 ends at 5, while a parent already
                                    // at 7 stays at 7.
                                    if (childnode.AlarmLevel != null)
                                    {
                                        if (treenode.AlarmLevel == null)
                                        {
                                            treenode.AlarmLevel = childnode.AlarmLevel;
                                        }
                                        else
                                        {
                                            if (childnode.AlarmLevel.LevelID > treenode.AlarmLevel.LevelID)
                                                treenode.AlarmLevel = childnode.AlarmLevel;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // With no child tree nodes, ChildNodes is replaced by the category
                                // list. If that list is empty too, ChildNodeType is left as it was
                                // and AlarmLevel is not changed.
                                treenode.ChildNodes = GetCategories(Convert.ToInt32(treenode.NodeID));
                                if (treenode.ChildNodes.Count > 0)
                                {
                                    // Unlike the tree-node branch, the maximum is gathered
                                    // separately and then assigned outright. The parent's previous
                                    // AlarmLevel is therefore replaced, and it becomes null when
                                    // no category carries an alarm level.
                                    RentaZo.Alarm.AlarmLevel MaxAlarmLevel = null;
                                    treenode.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;
                                    for (int i = 0; i < treenode.ChildNodes.Count; i++)
                                    {
                                        MeasurementNode childnode = treenode.ChildNodes[i] as MeasurementNode;
                                        // Each category is counted here, since categories are
                                        // never passed to FillNode.
                                        NodeCounter++;
                                        if (childnode.AlarmLevel != null)
                                        {
                                            if (MaxAlarmLevel == null)
                                            {
                                                MaxAlarmLevel = childnode.AlarmLevel;
                                            }
                                            else
                                            {
                                                if (childnode.AlarmLevel.LevelID > MaxAlarmLevel.LevelID)
                                                    MaxAlarmLevel = childnode.AlarmLevel;
                                            }
                                        }
                                    }
                                    treenode.AlarmLevel = MaxAlarmLevel;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
    }
}
