using System;
using System.Collections.Generic;
using System.Data;
using RentaZo.Database;
using RentaZo.SystemImage;
using RentaZo.Event;
using RentaZo.Alarm;
using RentaZo.SystemConfig;
using RentaZo.Base_Classes;
using RentaZo.Persistency.Model.Filters;
using RentaZo.Persistency.Model;
using RentaZo.Persistency.DAL;

namespace RentaZo.Node
{
    /// <summary>
    /// Data Access class for Node
    /// </summary>
    public partial class NodeDataAccess : DataAccess
    {
        #region Properties


        #endregion

        #region From BusinessLogic

        /// <summary>
        /// Fill child nodes and current nodes info
        /// </summary>
        /// <param name="ParentNode">current node in the recursion process</param>
        /// <param name="WithIcons">flag whether to retrieve node images or not</param>
        /// <param name="WithEvents">flag whether to retrieve node relevant events or not</param>
        /// <param name="WithAlarmLevel">flag whether to calculate alarm level or not</param>
        private void FillNode(NodeBase ParentNode, bool WithIcons, bool WithEvents, bool WithAlarmLevel)
        {
            int j;
            int Counter;
            TreeNode CurrentTreeNode;
            TreeNode ChildTreeNode;
            AlarmLevel AL;
            MeasurementNode CurrentCategoryNode;
            try
            {
                switch (ParentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        // A database node only gets its children filled; its own AlarmLevel is not
                        // aggregated from them. Its children come from GetTreeNodes, so only tree
                        // nodes sit directly under a database here.
                        DatabaseNode CurrentDbNode = ParentNode as DatabaseNode;
                        // retrieve first level tree nodes of this database
                        CurrentDbNode.ChildNodes = GetTreeNodes(Convert.ToInt32(CurrentDbNode.NodeID),
                            WithIcons, WithEvents);
                        // retrieve sub nodes under each childs
                        for (Counter = 0; Counter < CurrentDbNode.ChildNodes.Count; Counter++)
                        {
                            FillNode(CurrentDbNode.ChildNodes[Counter], WithIcons, WithEvents, WithAlarmLevel);
                        }
                        break; // break for case NodeTypes.Database
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        CurrentTreeNode = ParentNode as TreeNode;
                        // retrieve child nodes for this node
                        CurrentTreeNode.ChildNodes = GetTreeNodes(Convert.ToInt32(CurrentTreeNode.NodeID),
                            WithIcons, WithEvents);
                        // if there are childs with nodetype nodes, retrieve those and loop through them
                        if (CurrentTreeNode.ChildNodes.Count > 0)
                        {
                            // Once tree-node children exist, the category branch below is skipped.
                            // Categories that share this parent are then not loaded.
                            CurrentTreeNode.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
                            for (Counter = 0; Counter < CurrentTreeNode.ChildNodes.Count; Counter++)
                            {
                                // The child is filled before its level is read below, because a
                                // tree node's AlarmLevel is set during its own FillNode call.
                                // Filling first lets levels rise from the deepest nodes up to this
                                // one.
                                FillNode(CurrentTreeNode.ChildNodes[Counter], WithIcons, WithEvents, WithAlarmLevel);
                                // fill each alarm to parent node
                                ChildTreeNode = CurrentTreeNode.ChildNodes[Counter] as TreeNode;
                                if (ChildTreeNode.AlarmLevel != null)
                                {
                                    if (CurrentTreeNode.AlarmLevel == null)
                                    {
                                        CurrentTreeNode.AlarmLevel = ChildTreeNode.AlarmLevel;
                                    }
                                    else
                                    {
                                        // A child replaces the held level only when its LevelID is
                                        // strictly greater, so on a tie the first child found
                                        // keeps it. If LevelID is nullable, the > comparison is
                                        // already false when either side is null. Example:
                                        // children at 2, none, 5 and 5 leave the parent holding
                                        // the first level 5.
                                        if ((ChildTreeNode.AlarmLevel.LevelID > CurrentTreeNode.AlarmLevel.LevelID) &&
                                            ChildTreeNode.AlarmLevel.LevelID != null &&
                                            CurrentTreeNode.AlarmLevel.LevelID != null)
                                        {
                                            CurrentTreeNode.AlarmLevel = ChildTreeNode.AlarmLevel;
                                        }
                                    }
                                }
                            }
                        }
                        // if there are no child nodes with node type node, retrieve childs with node type category and loop through them
                        else
                        {
                            // retrieve child nodes for this node
                            CurrentTreeNode.ChildNodes = GetCategories(Convert.ToInt32(CurrentTreeNode.NodeID), WithAlarmLevel);
                            // ChildNodes now holds categories in place of the empty tree-node
                            // list. When this list is also empty, ChildNodeType and AlarmLevel are
                            // left as they were.
                            if (CurrentTreeNode.ChildNodes.Count > 0)
                            {
                                AL = null;
                                CurrentTreeNode.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;
                                // if there's no need to retrieve alarm level, then it would have a null value to AL
                                for (j = 0; j < CurrentTreeNode.ChildNodes.Count; j++)
                                {
                                    // The highest category level is chosen with the same
                                    // strict-greater rule used for tree-node children, so the
                                    // first of equal levels wins.
                                    CurrentCategoryNode = CurrentTreeNode.ChildNodes[j] as MeasurementNode;
                                    if (CurrentCategoryNode.AlarmLevel != null)
                                    {
                                        if (AL == null)
                                        {
                                            AL = CurrentCategoryNode.AlarmLevel;
                                        }
                                        else
                                        {
                                            if ((CurrentCategoryNode.AlarmLevel.LevelID > AL.LevelID) &&
                                                CurrentCategoryNode.AlarmLevel.LevelID != null && AL.LevelID != null)
                                            {
                                                AL = CurrentCategoryNode.AlarmLevel;
                                            }
                                        }
                                    }
                                }
                                // AL is written even when no category supplied a level, which
                                // leaves the node's AlarmLevel null.
                                CurrentTreeNode.AlarmLevel = AL;
                            }
                        }
                        break;
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Get tree nodes recursively for given parent node
        /// </summary>
        /// <param name="Parent_ID">parent node id</param>
        /// <returns>Tree Node Collection for given Parent ID</returns>
        private List<NodeBase> GetTreeNodes(int Parent_ID)
        {
            // This overload always loads icons, navigation image and events for every child. The
            // overload taking WithIcons and WithEvents lets callers skip them. Both return
            // children ordered by node_order.
            IDataReader dataReader = null;
            List<NodeBase> NodeBaseCollection = new List<NodeBase>();
            EventBusinessLogic EventManager = new EventBusinessLogic();
            DateTime StartTime = DateTime.Now;
            DateTime EndTime;

            // SQLite is queried directly, and every other database type goes through
            // PersistenceFacade. Parent_ID is an int, so only digits and a sign reach the SQL
            // text. node_key is compared with the enum's number: for an int-backed enum,
            // GetHashCode returns the value itself.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                List<TreeNode> TreeNodeCollection = new List<TreeNode>();
                // construct the sql query
                _sSQL = string.Format(
                    "select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;",
                    Parent_ID, NodeBusinessLogic.TreeNodeTypes.TreeNode.GetHashCode());

                try
                {
                    // execute the sql statement
                    dataReader = ExecuteReader(_sSQL);
                    // construct the node details with query results
                    while (dataReader.Read())
                    {
                        // Rows are collected first and the reader is closed right after the loop.
                        // The per-node lookups that follow run their own queries. The finally
                        // block closes the reader again if reading fails partway.
                        TreeNode node = new TreeNode();
                        node.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                        node.NodeName = dataReader["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            node.NodeName170 = dataReader["node_name_170"].ToString();
                        }
                        node.ParentID = Convert.ToInt32(dataReader["node_parentid"].ToString());
                        node.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                        TreeNodeCollection.Add(node);
                    }
                    dataReader.Close();
                    for(int i=0;i < TreeNodeCollection.Count;i++)
                    {
                        // Each child costs three more lookups: node images, navigation image and
                        // events. A level with n children therefore issues 3n calls after the
                        // single node query.
                        TreeNodeCollection[i].NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(TreeNodeCollection[i].NodeID));
                        TreeNodeCollection[i].NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(TreeNodeCollection[i].NodeID));
                        TreeNodeCollection[i].Events = EventManager.RetrieveEvents(Convert.ToInt32(TreeNodeCollection[i].NodeID));
                        Log.Instance.LogMsg("tree node read from DB - " + _Database.DbType.ToString() + "\n\rInfo - " + TreeNodeCollection[i].ToString(), Log.Level.Verbose);
                        NodeBaseCollection.Add(TreeNodeCollection[i]);
                    }
                    EndTime = DateTime.Now;
                    Log.Instance.LogMsg("GetTreeNodes - duration : " + (EndTime-StartTime).Milliseconds, Log.Level.Verbose);
                    return NodeBaseCollection;
                }
                catch (Exception err)
                {
                    throw err;
                }
                finally
                {
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }
                }
            }
            else
            {
                try
                {
                    // The facade receives a TreeNode whose ParentID carries the filter and is
                    // asked for node_order ordering. The results are cast straight to TreeNode.
                    List<object> entityCollection = PersistenceFacade.GetInstance.Get(
                            new TreeNode() { ParentID = Parent_ID }, null,
                            new OrderFilter(OrderBy.node_order), TreeNode.className);

                    for (int i = 0; i < entityCollection.Count; i++)
                    {
                        ((TreeNode)entityCollection[i]).NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((TreeNode)entityCollection[i]).NodeID));
                        ((TreeNode)entityCollection[i]).NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(((TreeNode)entityCollection[i]).NodeID));
                        ((TreeNode)entityCollection[i]).Events = EventManager.RetrieveEvents(Convert.ToInt32(((TreeNode)entityCollection[i]).NodeID));
                        Log.Instance.LogMsg("tree node read from DB - " + _Database.DbType.ToString() + "\n\rInfo - " + ((TreeNode)entityCollection[i]).ToString(), Log.Level.Verbose);
                        NodeBaseCollection.Add(((TreeNode)entityCollection[i]));
                    }
                    EndTime = DateTime.Now;
                    Log.Instance.LogMsg("GetTreeNodes - duration : " + (EndTime - StartTime).Milliseconds, Log.Level.Verbose);
                    return NodeBaseCollection;
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        /// <summary>
        /// Get tree nodes recursively for given parent node.
        /// </summary>
        /// <param name="Parent_ID">parent node id</param>
        /// <param name="WithIcons">indicate whether to get node icons or not</param>
        /// <param name="WithEvents">indicate whether to get node events or not</param>
        /// <returns>Tree Node Collection for given Parent ID</returns>
        private List<NodeBase> GetTreeNodes(int Parent_ID, bool WithIcons, bool WithEvents)
        {
            // WithIcons and WithEvents only gate the extra lookups; id, name, parent and order are
            // always read. When a lookup is skipped, NodeIcons, NavigationImage or Events stay as
            // the new object holds them.
            IDataReader dataReader = null;
            List<NodeBase> NodeBaseCollection = new List<NodeBase>();
            EventBusinessLogic EventManager = new EventBusinessLogic();
            DateTime StartTime = DateTime.Now;
            DateTime EndTime;

            // _sSQL is an instance field reused by every query in this class, so it holds only the
            // last statement built. Each statement here is executed before any nested call can
            // build the next one.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                List<TreeNode> TreeNodeCollection = new List<TreeNode>();
                // construct the sql query
                _sSQL = string.Format(
                    "select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;",
                    Parent_ID, NodeBusinessLogic.TreeNodeTypes.TreeNode.GetHashCode());

                try
                {
                    // execute the sql statement
                    dataReader = ExecuteReader(_sSQL);
                    // construct the node details with query results
                    while (dataReader.Read())
                    {
                        TreeNode node = new TreeNode();
                        node.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                        node.NodeName = dataReader["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            node.NodeName170 = dataReader["node_name_170"].ToString();
                        }
                        node.ParentID = Convert.ToInt32(dataReader["node_parentid"].ToString());
                        node.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                        TreeNodeCollection.Add(node);
                    }
                    dataReader.Close();
                    for (int i = 0; i < TreeNodeCollection.Count; i++)
                    {
                        if (WithIcons)
                        {
                            TreeNodeCollection[i].NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(TreeNodeCollection[i].NodeID));
                            TreeNodeCollection[i].NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(TreeNodeCollection[i].NodeID));
                        }
                        if (WithEvents)
                        {
                            TreeNodeCollection[i].Events = EventManager.RetrieveEvents(Convert.ToInt32(TreeNodeCollection[i].NodeID));
                        }
                        Log.Instance.LogMsg("tree node read from DB - " + _Database.DbType.ToString() + 
                            " Info - " + TreeNodeCollection[i].ToString(), Log.Level.Verbose);
                        NodeBaseCollection.Add(TreeNodeCollection[i]);
                    }
                    return NodeBaseCollection;
                }
                catch (Exception err)
                {
                    throw err;
                }
                finally
                {
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }
                }
            }
            else
            {
                try
                {
                    List<object> entityCollection = PersistenceFacade.GetInstance.Get(
                            new TreeNode() { ParentID = Parent_ID }, null,
                            new OrderFilter(OrderBy.node_order), TreeNode.className);

                    for (int i = 0; i < entityCollection.Count; i++)
                    {
                        if (WithIcons)
                        {
                            ((TreeNode)entityCollection[i]).NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((TreeNode)entityCollection[i]).NodeID));
                            ((TreeNode)entityCollection[i]).NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(((TreeNode)entityCollection[i]).NodeID));
                        }
                        if (WithEvents)
                        {
                            ((TreeNode)entityCollection[i]).Events = EventManager.RetrieveEvents(Convert.ToInt32(((TreeNode)entityCollection[i]).NodeID));
                        }
                        Log.Instance.LogMsg("tree node read from DB - " + _Database.DbType.ToString() + 
                            " Info - " + ((TreeNode)entityCollection[i]).ToString(), Log.Level.Verbose);
                        NodeBaseCollection.Add(((TreeNode)entityCollection[i]));
                    }
                    EndTime = DateTime.Now;
                    Log.Instance.LogMsg("GetTreeNodes - duration : " + (EndTime - StartTime).Milliseconds, Log.Level.Verbose);
                    return NodeBaseCollection;
                }
                catch (Exception err)
                {
                    throw err;
                }
                                
            }
        }

        /// <summary>
        /// Get category details recursively for given parent node
        /// </summary>
        /// <param name="Parent_ID">parent node id</param>
        /// <returns>Tree Node Collection for given Parent ID</returns>
        private List<NodeBase> GetCategories(int Parent_ID)
        {
            // This overload always loads category detail, attached alarms and the highest alarm
            // level for every category child. The overload with WithAlarmLevel lets the level be
            // skipped.
            IDataReader dataReader = null;
            List<NodeBase> NodeBaseCollection = new List<NodeBase>();
            
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                List<MeasurementNode> MeasurementNodeCollection = new List<MeasurementNode>();
                // construct the sql query
                _sSQL = string.Format(
                    "select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;",
                    Parent_ID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());

                try
                {
                    // execute the sql statement
                    dataReader = ExecuteReader(_sSQL);
                    // construct the node details with query results
                    while (dataReader.Read())
                    {
                        MeasurementNode node = new MeasurementNode();
                        node.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                        node.NodeName = dataReader["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            node.NodeName170 = dataReader["node_name_170"].ToString();
                        }
                        node.ParentID = Convert.ToInt32(dataReader["node_parentid"].ToString());
                        node.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                        MeasurementNodeCollection.Add(node);
                    }
                    dataReader.Close();
                    // for each node retrieve each category measurement detail and attached alarms
                    for (int i = 0; i < MeasurementNodeCollection.Count; i++)
                    {
                        // retrieve measument detail for this category node
                        MeasurementNodeCollection[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(MeasurementNodeCollection[i].NodeID));
                        // retrieve alarms attached to this category node
                        MeasurementNodeCollection[i].AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(MeasurementNodeCollection[i].NodeID));
                        // get highest alarm level to be indicated in navigation pane
                        MeasurementNodeCollection[i].AlarmLevel = GetAlarmLevel(MeasurementNodeCollection[i]);
                        NodeBaseCollection.Add(MeasurementNodeCollection[i]);
                    }
                    return NodeBaseCollection;
                }
                catch (Exception err)
                {
                    throw err;
                }
                finally
                {
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }
                }
            }
            else
            {
                
                try
                {
                    List<object> entityCollection = PersistenceFacade.GetInstance.Get(
                            new MeasurementNode() { ParentID = Parent_ID }, null,
                            new OrderFilter(OrderBy.node_order), MeasurementNode.className);

                    for (int i = 0; i < entityCollection.Count; i++)
                    {
                        ((MeasurementNode)entityCollection[i]).CategoryDetail = GetCategoryDetail(Convert.ToInt32(((MeasurementNode)entityCollection[i]).NodeID));
                        ((MeasurementNode)entityCollection[i]).AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(((MeasurementNode)entityCollection[i]).NodeID));
                        ((MeasurementNode)entityCollection[i]).AlarmLevel = GetAlarmLevel((MeasurementNode)(entityCollection[i]));
                        NodeBaseCollection.Add(((MeasurementNode)(entityCollection[i])));
                    }
                    return NodeBaseCollection;
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        /// <summary>
        /// Get category details recursively for given parent node
        /// </summary>
        /// <param name="Parent_ID">parent node id</param>
        /// <param name="WithAlarmLevel">indicate whether to load alarm level in to node or not</param>
        /// <returns>Tree Node Collection for given Parent ID</returns>
        private List<NodeBase> GetCategories(int Parent_ID, bool WithAlarmLevel)
        {
            // Category detail is always loaded. WithAlarmLevel is passed to GetAttachedAlarms and
            // also gates the level step, so with false this method does not assign AlarmLevel.
            IDataReader dataReader = null;
            List<NodeBase> NodeBaseCollection = new List<NodeBase>();
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                List<MeasurementNode> MeasurementNodeCollection = new List<MeasurementNode>();
                // construct the sql query
                _sSQL = string.Format(
                    "select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;",
                    Parent_ID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());

                try
                {
                    // execute the sql statement
                    dataReader = ExecuteReader(_sSQL);
                    // construct the node details with query results
                    while (dataReader.Read())
                    {
                        MeasurementNode node = new MeasurementNode();
                        node.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                        node.NodeName = dataReader["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            node.NodeName170 = dataReader["node_name_170"].ToString();
                        }
                        node.ParentID = Convert.ToInt32(dataReader["node_parentid"].ToString());
                        node.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                        MeasurementNodeCollection.Add(node);
                    }
                    dataReader.Close();
                    // for each node retrieve each category measurement detail and attached alarms
                    for (int i = 0; i < MeasurementNodeCollection.Count; i++)
                    {
                        // always retrieve measurement detail
                        MeasurementNodeCollection[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(MeasurementNodeCollection[i].NodeID));
                        // always retrieve attached alarms
                        MeasurementNodeCollection[i].AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(MeasurementNodeCollection[i].NodeID), WithAlarmLevel);
                        // This step must stay after AttachedAlarms is assigned, because
                        // GetAlarmLevel receives the whole node.
                        if (WithAlarmLevel)
                        {
                            // above retrieved alarms retrieve highest alarm level to be indicated in navigation pane
                            MeasurementNodeCollection[i].AlarmLevel = GetAlarmLevel(MeasurementNodeCollection[i]);
                        }
                        Log.Instance.LogMsg("measurement node read from DB - " + _Database.DbType.ToString() +
                            " Info - " + MeasurementNodeCollection[i].ToString(), Log.Level.Verbose);
                        NodeBaseCollection.Add(MeasurementNodeCollection[i]);
                    }
                    return NodeBaseCollection;
                }
                catch (Exception err)
                {
                    throw err;
                }
                finally
                {
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }
                }
            }
            else
            {

                try
                {
                    List<object> entityCollection = PersistenceFacade.GetInstance.Get(
                            new MeasurementNode() { ParentID = Parent_ID }, null,
                            new OrderFilter(OrderBy.node_order), MeasurementNode.className);

                    for (int i = 0; i < entityCollection.Count; i++)
                    {
                        // always retrieve measurement detail
                        ((MeasurementNode)entityCollection[i]).CategoryDetail = GetCategoryDetail(Convert.ToInt32(((MeasurementNode)entityCollection[i]).NodeID));
                        // always retrieve attached alarms
                        ((MeasurementNode)entityCollection[i]).AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(((MeasurementNode)entityCollection[i]).NodeID), WithAlarmLevel);
                        if (WithAlarmLevel)
                        {
                            // above retrieved alarms retrieve highest alarm level to be indicated in navigation pane
                            ((MeasurementNode)entityCollection[i]).AlarmLevel = GetAlarmLevel((MeasurementNode)(entityCollection[i]));
                        }
                        Log.Instance.LogMsg("measurement node read from DB - " + _Database.DbType.ToString() +
                            " Info - " + ((MeasurementNode)entityCollection[i]).ToString(), Log.Level.Verbose);
                        NodeBaseCollection.Add(((MeasurementNode)(entityCollection[i])));
                    }
                    return NodeBaseCollection;
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        /// <summary>
        /// Get a collection of measurement nodes for given set of category ids.
        /// </summary>
        /// <param name="CategoryIDs">array of category ids</param>
        /// <returns>Collection of measurement nodes</returns>
        public List<MeasurementNode> GetCategories(string[] CategoryIDs)
        {
            // Results come back ordered by node_id, not in the order of CategoryIDs. Only rows
            // whose node_key marks a category are returned, so ids of tree nodes drop out. In the
            // SQLite branch a category listed twice still appears once.
            IDataReader dataReader = null;
            List<MeasurementNode> MeasurementNodeCollection = new List<MeasurementNode>();
            
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // only numeric ids are placed into the query
                List<string> SafeCategoryIDs = new List<string>();
                foreach (string CategoryID in CategoryIDs)
                {
                    int ParsedID;
                    // int.TryParse skips anything that is not a 32-bit integer without reporting
                    // it. Re-formatting the parsed value means only the integer's own digits and
                    // sign reach the SQL text; for example " 42" becomes "42".
                    if (int.TryParse(CategoryID, out ParsedID))
                    {
                        SafeCategoryIDs.Add(ParsedID.ToString());
                    }
                }
                // construct the sql query
                _sSQL = string.Format(
                    "select node_id, node_name, node_parentid, node_order from " +
                    "tbl_mast_nodes where node_id in ({0}) and node_key={1} order by node_id,node_order;",
                    string.Join(",", SafeCategoryIDs.ToArray()), NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());

                // If no id parsed, the list is empty and the statement reads "in ()". SQLite
                // accepts this and matches no row, so an empty list is returned.
                try
                {
                    // execute the sql statement
                    dataReader = ExecuteReader(_sSQL);
                    // construct the node details with query results
                    while (dataReader.Read())
                    {
                        MeasurementNode node = new MeasurementNode();
                        node.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                        node.NodeName = dataReader["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            node.NodeName170 = dataReader["node_name_170"].ToString();
                        }
                        node.ParentID = Convert.ToInt32(dataReader["node_parentid"].ToString());
                        node.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                        MeasurementNodeCollection.Add(node);
                    }
                    dataReader.Close();
                    // for each node retrieve each category measurement detail and attached alarms
                    for (int i = 0; i < MeasurementNodeCollection.Count; i++)
                    {
                        // retrieve measument detail for this category node
                        MeasurementNodeCollection[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(MeasurementNodeCollection[i].NodeID));
                        // retrieve alarms attached to this category node
                        MeasurementNodeCollection[i].AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(MeasurementNodeCollection[i].NodeID));
                        // get highest alarm level to be indicated in report
                        MeasurementNodeCollection[i].AlarmLevel = GetAlarmLevel(MeasurementNodeCollection[i]);

                    }
                    return MeasurementNodeCollection;
                }
                catch (Exception err)
                {
                    throw err;
                }
                finally
                {
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }
                }
            }
            else 
            {
                try 
                {
                    // This branch hands CategoryIDs to NodeIDListFilter as given, without the
                    // numeric filtering used for SQLite.
                    List<object> entityCollection = PersistenceFacade.GetInstance.Get(
                            new MeasurementNode(), new NodeIDListFilter(CategoryIDs),
                            new OrderFilter(OrderBy.node_id_and_node_order), MeasurementNode.className);

                    for (int i = 0; i < entityCollection.Count; i++) 
                    {
                        ((MeasurementNode)entityCollection[i]).CategoryDetail = GetCategoryDetail(Convert.ToInt32(((MeasurementNode)entityCollection[i]).NodeID));
                        ((MeasurementNode)entityCollection[i]).AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(((MeasurementNode)entityCollection[i]).NodeID));
                        ((MeasurementNode)entityCollection[i]).AlarmLevel = GetAlarmLevel((MeasurementNode)(entityCollection[i]));
                        MeasurementNodeCollection.Add(((MeasurementNode)entityCollection[i]));
                    }
                    return MeasurementNodeCollection;
                }
                catch (Exception err) 
                {
                    throw err;
                }
            }
        }

        /// <summary>
        /// Get default database id from persistant storage
        /// </summary>
        /// <returns>Default database id if present otherwise null value</returns>
        public int? GetDefaultDatabaseID()
        {
            // The result is null only when the stored setting equals string.Empty. Other
            // non-numeric text makes Convert.ToInt32 throw a FormatException, and a null setting
            // passes the check and becomes 0.
            int? DatabaseID = null;
            string PersistedID = string.Empty;
            SysConfigBusinessLogic SysConfigManager = new SysConfigBusinessLogic();
            PersistedID = SysConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseID);
            if (PersistedID != string.Empty)
            {
                DatabaseID = Convert.ToInt32(PersistedID);
            }
            return DatabaseID;
        }

        /// <summary>
        /// Write default database id of the current database to the persistant storage
        /// </summary>
        /// <param name="DatabaseID">Database id to be stored as default database id</param>
        /// <returns>true for sucessfully persisting the default database id</returns>
        public bool SetDefaultDatabaseID(int DatabaseID)
        {
            // Defaults are reloaded only after a successful update, so a failed write leaves the
            // cached settings untouched by this call.
            bool Res = false;
            SysConfigBusinessLogic SysConfigManager = new SysConfigBusinessLogic();
            // database id
            SysConfig DatabaseIDPair = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings,
                SysConfigBusinessLogic.DefaultSettings.DatabaseID, DatabaseID.ToString());
            Res = SysConfigManager.UpdateSystemSetting(DatabaseIDPair);
            if (Res)
            {
                SysConfigManager.ReloadDefaultSettings();
            }
            return Res;
        }

        /// <summary>
        /// Copy and paste/Cut and paste node in tree, 
        /// copy can be done with tree nodes and also measurement nodes, 
        /// but cut can be done only with tree nodes
        /// </summary>
        /// <param name="SourceNodeID">Source node id</param>
        /// <param name="TargetNodeID">Target node id</param>
        /// <param name="CopyType">Copy or Cut?</param>
        /// <param name="PasteType">Insert position, below, above or child</param>
        /// <returns>true if copy/cut+paste success, otherwise false</returns>
        public bool PasteNode(int SourceNodeID, int TargetNodeID, NodeBusinessLogic.CopyTypes CopyType, 
            NodeBusinessLogic.PasteTypes PasteType)
        {
            try
            {
                // Any CopyType other than Copy is treated as a cut. An unknown PasteType returns
                // false without calling any copy or cut method.
                switch (PasteType)
                {
                    case NodeBusinessLogic.PasteTypes.Default: //paste as a child
                        if (CopyType == NodeBusinessLogic.CopyTypes.Copy)
                        {
                            return CopyPasteDefault(SourceNodeID, TargetNodeID);
                        }
                        else
                        {
                            return CutPasteDefault(SourceNodeID, TargetNodeID);
                        }
                    case NodeBusinessLogic.PasteTypes.PasteAbove:
                        if (CopyType == NodeBusinessLogic.CopyTypes.Copy)
                        {
                            return CopyPasteAbove(SourceNodeID, TargetNodeID);
                        }
                        else
                        {
                            return CutPasteAbove(SourceNodeID, TargetNodeID);
                        }
                    case NodeBusinessLogic.PasteTypes.PasteBelow:
                        if (CopyType == NodeBusinessLogic.CopyTypes.Copy)
                        {
                            return CopyPasteBelow(SourceNodeID, TargetNodeID);
                        }
                        else
                        {
                            return CutPasteBelow(SourceNodeID, TargetNodeID);
                        }
                    default:
                        return false;
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// check whether given measurement node can be copied to above or below of given target node or not
        /// </summary>
        /// <param name="SourceNodeID">Source node id - copy from</param>
        /// <param name="TargetNodeID">Target node id - paste to</param>
        /// <returns>true for can be copyied, else false</returns>
        public bool IsPossibleToCreateCategory(int SourceNodeID, int TargetNodeID)
        {
            // Three checks run in order: the target must not be a category, its children must not
            // be tree nodes, and no measurement node with the same name may already sit under it.
            // Each refusal is logged at Error level and returns false. A target whose
            // ChildNodeType is anything other than TreeNode passes the second check, so a node
            // already holding categories can accept another.
            bool Res = false;
            // get the details of target node
            // if target node is a category then this can not be a parent of another node
            NodeBase TargetNode = GetNode(TargetNodeID, false, false, false, false);
            if (TargetNode.TreeNodeType != NodeBusinessLogic.TreeNodeTypes.Category)
            {
                // then check the target node can hold measurement category or not
                if (TargetNode.ChildNodeType != NodeBusinessLogic.ChildNodeTypes.TreeNode)
                {
                    // get the source node details
                    MeasurementNode SourceMeasurementNode = GetCategory(SourceNodeID, false);
                    // change parent id of this source measurement node as target node id
                    // to check the measurement node which is to be pasted is already exsits in target node
                    SourceMeasurementNode.ParentID = TargetNodeID;
                    // The source node was fetched fresh above, and its ParentID was changed only
                    // on that in-memory object. The name check then runs as if the node were
                    // already under the target; the changed ParentID is not saved here.
                    if (!NodeNameExsits(SourceMeasurementNode, BLShared.UIModes.NewEntry))
                    {
                        Res = true;
                    }
                    else
                    {
                        Log.Instance.LogMsg("same type measurement node is exists under target node. can not copy a measurement node.", Log.Level.Error);
                    }
                }
                else
                {
                    Log.Instance.LogMsg("target node has tree nodes as childs. can not copy a measurement node.", Log.Level.Error);
                }
            }
            else
            {
                Log.Instance.LogMsg("target node is a measurement category. A measurement category can not be a parent of another node", Log.Level.Error);
            }
            return Res;
        }

        /// <summary>
        /// Save given node's child nodes recurssively
        /// </summary>
        /// <param name="CurrentNode">current node which is to be saved</param>
        /// <returns>true if saving completes without error, otherwise false</returns>
        public Boolean SaveEntireNode(NodeBase CurrentNode)
        {
            // The parent is saved first because its returned id becomes every child's ParentID.
            // Each child then gets the next order number under that id before it is saved, so
            // children keep their ChildNodes order. ParentID and NodeOrder of every in-memory
            // child are overwritten. Children of a database are cast to TreeNode, and children of
            // a tree node that are neither tree nodes nor categories are skipped. The method
            // returns true whenever no exception escapes.
            int? DBID = null;
            try
            {
                switch (CurrentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        DatabaseNode CurrentDatabaseNode = CurrentNode as DatabaseNode;
                        DBID = SaveDatabaseNode(CurrentDatabaseNode);
                        for (int i = 0; i < CurrentDatabaseNode.ChildNodes.Count; i++)
                        {
                            // save all child nodes under this database
                            TreeNode CurrentTreeNode = CurrentDatabaseNode.ChildNodes[i] as TreeNode;
                            // If the save returned null, ParentID becomes null and Convert.ToInt32
                            // turns the null into 0 for the order lookup.
                            CurrentTreeNode.ParentID = DBID;
                            CurrentTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(DBID));
                            SaveEntireNode(CurrentTreeNode);
                        }
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        TreeNode CurrentNodeTreeNode = CurrentNode as TreeNode;
                        DBID = SaveTreeNodeNode(CurrentNodeTreeNode);
                        // loop through child nodes of current node
                        for (int i = 0; i < CurrentNodeTreeNode.ChildNodes.Count; i++)
                        {
                            if (CurrentNodeTreeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                            {
                                TreeNode CurrentTreeNode = CurrentNodeTreeNode.ChildNodes[i] as TreeNode;
                                CurrentTreeNode.ParentID = DBID;
                                CurrentTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(DBID));
                                SaveEntireNode(CurrentTreeNode);
                            }
                            else if (CurrentNodeTreeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                            {
                                MeasurementNode CurrentMeasurementNode = CurrentNodeTreeNode.ChildNodes[i] as MeasurementNode;
                                CurrentMeasurementNode.ParentID = DBID;
                                CurrentMeasurementNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(DBID));
                                SaveCategory(CurrentMeasurementNode);
                            }
                        }
                        break;
                }
                return true;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Save given node's child nodes recurssively
        /// </summary>
        /// <param name="CurrentNode">current node which is to be saved</param>
        /// <param name="WithIcons">indicate whether to save icons as well</param>
        /// <param name="PreserveID">indicate whether to preserve id generated in earlier database
        /// NOTE: this will be helpful when need to quickly move all nodes of one database to another</param>
        /// <param name="CatCount">total categories being saved - Output</param>
        /// <returns>true if saving completes without error</returns>
        public Boolean SaveEntireNode(NodeBase CurrentNode, bool WithIcons, bool PreserveID, ref int CatCount)
        {
            // The steps run in the same order as the two-argument overload. WithIcons and
            // PreserveID are passed to the database and tree-node saves, while categories get
            // PreserveID only. NodeCounter grows by one for each database, tree node and category
            // saved. It is never reset here, so it accumulates across calls. CatCount counts only
            // categories. Example: a database holding one site with two categories adds 4 to
            // NodeCounter and 2 to CatCount.
            int? DBID = null;
            
            try
            {
                switch (CurrentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        DatabaseNode CurrentDatabaseNode = CurrentNode as DatabaseNode;
                        DBID = SaveDatabaseNode(CurrentDatabaseNode, WithIcons, PreserveID);
                        // The count is raised only after the save returns, so a save that throws
                        // is not counted.
                        NodeCounter += 1;
                        for (int i = 0; i < CurrentDatabaseNode.ChildNodes.Count; i++)
                        {
                            // save all child nodes under this database
                            TreeNode CurrentTreeNode = CurrentDatabaseNode.ChildNodes[i] as TreeNode;
                            CurrentTreeNode.ParentID = DBID;
                            CurrentTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(DBID));
                            SaveEntireNode(CurrentTreeNode, WithIcons, PreserveID, ref CatCount);
                        }
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        TreeNode CurrentNodeTreeNode = CurrentNode as TreeNode;
                        DBID = SaveTreeNodeNode(CurrentNodeTreeNode, WithIcons, PreserveID);
                        NodeCounter += 1;
                        // loop through child nodes of current node
                        for (int i = 0; i < CurrentNodeTreeNode.ChildNodes.Count; i++)
                        {
                            if (CurrentNodeTreeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                            {
                                TreeNode CurrentTreeNode = CurrentNodeTreeNode.ChildNodes[i] as TreeNode;
                                CurrentTreeNode.ParentID = DBID;
                                CurrentTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(DBID));
                                SaveEntireNode(CurrentTreeNode, WithIcons, PreserveID, ref CatCount);
                            }
                            else if (CurrentNodeTreeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                            {
                                MeasurementNode CurrentMeasurementNode = CurrentNodeTreeNode.ChildNodes[i] as MeasurementNode;
                                CurrentMeasurementNode.ParentID = DBID;
                                CurrentMeasurementNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(DBID));
                                SaveCategoryNode(CurrentMeasurementNode, PreserveID);
                                CatCount += 1; // increase the count by one whenever there is a measurement category not endpoint (measurement)
                                NodeCounter += 1;
                            }
                        }
                        break;
                }
                return true;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        #endregion
    }
}
