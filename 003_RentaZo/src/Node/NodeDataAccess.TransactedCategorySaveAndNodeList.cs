/*
 * Inserts and updates measurement (category) nodes in tbl_mast_nodes along with their detail and
 * attached alarms, and builds a static cache of tree view objects from stored node trees. Each
 * save or update method branches on _Database.DbType. SQLite runs hand-built SQL on the caller's
 * transaction, while every other type stores through PersistenceFacade and runs the detail and
 * alarm work on _Database.CurrentTransaction. After each write, the node is handed to AddCategory
 * or ModifyCategory; an insert first removes any cache entry under the new ID and passes a clone.
 * CreateNodeList fills the shared _TreeNodeList through FillNodeList, which walks a node tree
 * recursively and turns each node into its view type.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using RentaZo.SystemImage;
using RentaZo.Base_Classes;
using RentaZo.Operator;
using RentaZo.SurveyList;
using RentaZo.Node;
using RentaZo.Views.TreeView;
using RentaZo.Persistency.DAL;
using RentaZo.Database;

namespace RentaZo.Node
{
    public partial class NodeDataAccess : DataAccess
    {
        #region Vars

        /// <summary>
        /// Static, so every NodeDataAccess instance shares one map from boxed NodeID to view
        /// object. Hashtable rejects a null key, so a node with a null NodeID cannot be stored or
        /// looked up here.
        /// </summary>
        static Hashtable _TreeNodeList = new Hashtable();
        /// <summary>
        /// Created lazily in CreateNodeList, and in this file only cleared there.
        /// </summary>
        static List<CategoryView> _CategoryViewList = null;
        static bool _TreeNodeListChanged = false;

        #endregion Vars

        #region SDX

        #region full table insert & update

        //full table insert & update
        public int? SaveCategoryNode(MeasurementNode CurrentCategory, IDbTransaction Trans)
        {
            // Inserts the category row, gets its new ID, saves detail and alarms under that ID,
            // and caches a clone carrying the ID. It returns the ID, or null when nothing was read
            // back.
            IDataReader dr = null;
            int? iID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // The name is sent as a parameter, and the three numbers are formatted into the
                // text. For example, ParentID 5, type hash 3 and NodeOrder 2 give "values
                // (@node_name,5,3,2);". node_key holds the same TreeNodeType hash code that
                // GetRootParentID filters on.
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values (@node_name,{0},{1},{2});";
                _sSQL = string.Format(_sSQL, CurrentCategory.ParentID, CurrentCategory.TreeNodeType.GetHashCode(), CurrentCategory.NodeOrder);

                // Appends the provider's last-insert-ID query, so this one command also returns
                // the new row's ID as the first column read below.
                _sSQL += _Database.LastInsertID("");

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                // Binding the command to Trans makes the insert commit or roll back together with
                // the caller's transaction.
                cmd.Transaction = Trans;

                IDbDataParameter nameParam = cmd.CreateParameter();
                nameParam.ParameterName = "@node_name";
                // A null NodeName is sent as DBNull, so the column gets SQL NULL.
                nameParam.Value = (object)CurrentCategory.NodeName ?? DBNull.Value;
                cmd.Parameters.Add(nameParam);

                try
                {
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        // Converts through ToString, so any numeric type the provider returns for
                        // the ID ends up as an int.
                        iID = Convert.ToInt32(dr[0].ToString());
                    }
                    // Closed here, before the detail and alarm saves issue more commands on the
                    // connection. The finally block closes it again when an exception skips this
                    // line.
                    dr.Close();

                    if (iID != null)
                    {
                        // The detail row is keyed by the new node ID, so this assignment must come
                        // before SaveCategoryDetail.
                        CurrentCategory.CategoryDetail.CategoryID = iID;
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, Trans);
                        if (CurrentCategory.AttachedAlarms.Count > 0)
                        {
                            SaveAttachedAlarms(Convert.ToInt32(iID), CurrentCategory.AttachedAlarms, Trans);
                        }
                        // In this branch the caller's object keeps its old NodeID; only the clone
                        // gets the new ID. Any entry already cached under that ID is removed
                        // before AddCategory gets the clone.
                        MeasurementNode clone = (CurrentCategory.Clone() as MeasurementNode);
                        clone.NodeID = iID;
                        if (_TreeNodeList.ContainsKey(iID))
                            _TreeNodeList.Remove(iID);
                        AddCategory(clone);
                    }
                    return iID;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
            else
            {
                //for openbase          
                _Database.OpenConnection();
                // This branch ignores Trans. Its transaction joins the caller's one when there is
                // one, and the detail and alarm saves run on _Database.CurrentTransaction.
                _Database.BeginTransaction();
                CurrentCategory.NodeID = null;
                // Both identity fields are reset on the caller's own object before it is stored,
                // so its previous NodeID and m_guid are lost.
                CurrentCategory.m_guid = Guid.Empty;
                try
                {
                    Persistency.DAL.PersistenceFacade.GetInstance.Set(CurrentCategory);

                    List<object> category = Persistency.DAL.PersistenceFacade.GetInstance.Get(CurrentCategory, MeasurementNode.className);

                    // Only a single match supplies the ID; zero or several matches leave iID null
                    // and skip the detail and alarm saves.
                    if (category.Count == 1)
                    {
                        // Convert.ToInt32 turns a null NodeID on the fetched record into 0, not
                        // null.
                        iID = Convert.ToInt32(((MeasurementNode)category[0]).NodeID);

                        if (iID != null)
                        {
                            CurrentCategory.CategoryDetail.CategoryID = iID;
                            SaveCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                            if (CurrentCategory.AttachedAlarms.Count > 0)
                            {
                                SaveAttachedAlarms(Convert.ToInt32(iID), CurrentCategory.AttachedAlarms, _Database.CurrentTransaction);
                            }
                        }
                    }

                    MeasurementNode clone = (CurrentCategory.Clone() as MeasurementNode);
                    clone.NodeID = iID;
                    if (_TreeNodeList.ContainsKey(iID))
                        _TreeNodeList.Remove(iID);
                    AddCategory(clone);
                    // Commit is the last step, after the cache update, so it is reached only when
                    // every earlier save succeeded.
                    _Database.CommitTransaction();
                    return iID;

                }
                catch (Exception ex)
                {
                    throw ex;
                }            
            }
     
        }

        /// <summary>
        /// Same steps as SaveCategoryNode, but it returns the cached clone instead of the ID. The
        /// SQLite branch returns null when no ID came back. The other branch neither opens the
        /// connection nor begins or commits a transaction, so its detail and alarm saves use
        /// whatever _Database.CurrentTransaction the caller has open.
        /// </summary>
        public MeasurementNode SaveAndGetCategoryNode(MeasurementNode CurrentCategory, IDbTransaction Trans)
        {
            IDataReader dr = null;
            int? iID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values (@node_name,{0},{1},{2});";
                _sSQL = string.Format(_sSQL, CurrentCategory.ParentID, CurrentCategory.TreeNodeType.GetHashCode(), CurrentCategory.NodeOrder);

                _sSQL += _Database.LastInsertID("");

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                cmd.Transaction = Trans;

                IDbDataParameter nameParam = cmd.CreateParameter();
                nameParam.ParameterName = "@node_name";
                nameParam.Value = (object)CurrentCategory.NodeName ?? DBNull.Value;
                cmd.Parameters.Add(nameParam);

                try
                {
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        iID = Convert.ToInt32(dr[0].ToString());
                    }
                    dr.Close();

                    if (iID != null)
                    {
                        CurrentCategory.CategoryDetail.CategoryID = iID;
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, Trans);
                        if (CurrentCategory.AttachedAlarms.Count > 0)
                        {
                            SaveAttachedAlarms(Convert.ToInt32(iID), CurrentCategory.AttachedAlarms, Trans);
                        }
                        MeasurementNode clone = (CurrentCategory.Clone() as MeasurementNode);
                        clone.NodeID = iID;
                        if (_TreeNodeList.ContainsKey(iID))
                            _TreeNodeList.Remove(iID);
                        AddCategory(clone);
                        // The returned clone carries the new ID, while CurrentCategory still has
                        // its previous NodeID.
                        return clone;
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
            else
            {
                //for openbase          
                CurrentCategory.NodeID = null;
                // As in SaveCategoryNode, the caller's object loses its NodeID and m_guid before
                // Set.
                CurrentCategory.m_guid = Guid.Empty;
                try
                {
                    Persistency.DAL.PersistenceFacade.GetInstance.Set(CurrentCategory);

                    List<object> category = Persistency.DAL.PersistenceFacade.GetInstance.Get(CurrentCategory, MeasurementNode.className);

                    if (category.Count == 1)
                    {
                        iID = Convert.ToInt32(((MeasurementNode)category[0]).NodeID);

                        if (iID != null)
                        {
                            CurrentCategory.CategoryDetail.CategoryID = iID;
                            SaveCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                            if (CurrentCategory.AttachedAlarms.Count > 0)
                            {
                                SaveAttachedAlarms(Convert.ToInt32(iID), CurrentCategory.AttachedAlarms, _Database.CurrentTransaction);
                            }
                        }
                    }

                    MeasurementNode clone = (CurrentCategory.Clone() as MeasurementNode);
                    clone.NodeID = iID;
                    if (_TreeNodeList.ContainsKey(iID))
                        _TreeNodeList.Remove(iID);
                    AddCategory(clone);
                    return clone;

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Rewrites name, parent and order of an existing row found by NodeID, leaving node_key
        /// untouched. It then updates detail and attached alarms and passes the node itself, not a
        /// clone, to ModifyCategory. It returns true or throws; it never returns false.
        /// </summary>
        public bool UpdateCategory(MeasurementNode CurrentCategory, IDbTransaction Trans)
        {
            bool bReturn;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "update tbl_mast_nodes set node_name=@node_name, node_parentid={0}, node_order={1} where node_id={2};";
                // For example, ParentID 5, NodeOrder 2 and NodeID 17 give "node_parentid=5,
                // node_order=2 where node_id=17;". A NodeID matching no row updates nothing, and
                // the detail and alarm updates still run.
                _sSQL = string.Format(_sSQL, CurrentCategory.ParentID, CurrentCategory.NodeOrder, CurrentCategory.NodeID);

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                cmd.Transaction = Trans;

                IDbDataParameter nameParam = cmd.CreateParameter();
                nameParam.ParameterName = "@node_name";
                nameParam.Value = (object)CurrentCategory.NodeName ?? DBNull.Value;
                cmd.Parameters.Add(nameParam);

                try
                {
                    cmd.ExecuteNonQuery();
                    UpdateCategoryDetail(CurrentCategory.CategoryDetail, Trans);
                    // Alarms are updated even when the list is empty, whereas the insert path
                    // skips SaveAttachedAlarms for an empty list. A null NodeID becomes 0 here.
                    UpdateAttachedAlarms(Convert.ToInt32(CurrentCategory.NodeID), CurrentCategory.AttachedAlarms, Trans);
                    ModifyCategory(CurrentCategory);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // Opens the connection but begins no transaction here. The detail and alarm
                // updates run on whatever _Database.CurrentTransaction is, and Trans is not passed
                // on.
                _Database.OpenConnection();
                try
                {
                    Persistency.DAL.PersistenceFacade.GetInstance.Set(CurrentCategory);
                    UpdateCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                    UpdateAttachedAlarms(Convert.ToInt32(CurrentCategory.NodeID), CurrentCategory.AttachedAlarms, _Database.CurrentTransaction);
                    ModifyCategory(CurrentCategory);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Overload with WithDetail. When it is false, only the tbl_mast_nodes row (or facade
        /// record) changes before ModifyCategory runs. The SQLite branch also logs the update at
        /// Verbose level.
        /// </summary>
        public bool UpdateCategory(MeasurementNode CurrentCategory, IDbTransaction Trans, bool WithDetail)
        {
            bool bReturn;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "update tbl_mast_nodes set node_name=@node_name, node_parentid={0}, node_order={1} where node_id={2};";
                _sSQL = string.Format(_sSQL, CurrentCategory.ParentID, CurrentCategory.NodeOrder, CurrentCategory.NodeID);

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                cmd.Transaction = Trans;

                IDbDataParameter nameParam = cmd.CreateParameter();
                nameParam.ParameterName = "@node_name";
                nameParam.Value = (object)CurrentCategory.NodeName ?? DBNull.Value;
                cmd.Parameters.Add(nameParam);

                try
                {
                    cmd.ExecuteNonQuery();
                    if (WithDetail)
                    {
                        UpdateCategoryDetail(CurrentCategory.CategoryDetail, Trans);
                        UpdateAttachedAlarms(Convert.ToInt32(CurrentCategory.NodeID), CurrentCategory.AttachedAlarms, Trans);
                    }

                    // Logged after the detail work, so only updates that got this far are
                    // recorded.
                    Log.Instance.LogMsg("measurement node updated to DB " + _Database.DbType.ToString() + " info " + CurrentCategory.ToString(), Log.Level.Verbose);

                    ModifyCategory(CurrentCategory);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                _Database.OpenConnection();
                try
                {
                    // The facade store comes first; with WithDetail false it is the only write in
                    // this branch.
                    Persistency.DAL.PersistenceFacade.GetInstance.Set(CurrentCategory);
                    if (WithDetail)
                    {
                        UpdateCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                        UpdateAttachedAlarms(Convert.ToInt32(CurrentCategory.NodeID), CurrentCategory.AttachedAlarms, _Database.CurrentTransaction);
                    }

                    ModifyCategory(CurrentCategory);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return bReturn;
        }

        #endregion full table insert & update     
   
        // new enhanced functions
        #region new enhanced functions

        public bool CreateNodeList(int? DatabaseID)
        {
            // While NodeBusinessLogic.IsRescueDBLoaded is false, it clears both caches, loads the
            // given database tree, then loads the rescue database tree and sets the flag. Once the
            // flag is set, calls only add the given database's nodes on top of the cache. A null
            // DatabaseID loads nothing for it. Any failure is rethrown as GARRALIAException with
            // the original message.
            bool bReturn;
            try
            {
                if (_CategoryViewList == null)
                {
                    _CategoryViewList = new List<CategoryView>();
                }

                if (!NodeBusinessLogic.IsRescueDBLoaded)
                {
                    //Load the document database into treeview
                    _CategoryViewList.Clear();;
                    _TreeNodeList.Clear();
                }

                if (DatabaseID != null)
                {
                    // FillNodeList removes entries with an equal ID before adding, so loading the
                    // same database twice overwrites its views instead of failing on duplicate
                    // keys.
                    FillNodeList(GetTreeStructure(Convert.ToInt32(DatabaseID)), _TreeNodeList);
                }

                if (!NodeBusinessLogic.IsRescueDBLoaded)
                {
                    if (BLShared.RescueDatabaseID != null)
                    {
                        //Load the rescue database into treeview
                        FillNodeList(GetTreeStructure(Convert.ToInt32(BLShared.RescueDatabaseID)), _TreeNodeList);
                    }
                    // Set even when no rescue database ID exists, so later calls neither clear the
                    // cache nor load a rescue tree until the flag is reset elsewhere.
                    NodeBusinessLogic.IsRescueDBLoaded = true;
                }

                bReturn = true;
            }
            catch(Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "CreateNodeList(int? DatabaseID)");
            }
            return bReturn;
        }

        /// <summary>
        /// Turns a node tree into view objects in NodeList, keyed by NodeID. A database or tree
        /// node view stores its children as int IDs, is added, and then each child is visited
        /// depth-first. A category is a leaf whose view copies interval, sensor and alarms from
        /// CategoryDetail. A null Node returns at once; node types outside the three cases are
        /// skipped together with their subtrees. Errors, including a null NodeID rejected by
        /// Hashtable, are wrapped in GARRALIAException naming CreateNodeList as the source.
        /// </summary>
        public void FillNodeList(NodeBase Node, Hashtable NodeList)
        {
            try
            {
                if (Node == null)
                    return;
                switch (Node.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        // If the node type does not match the object's class, the cast yields
                        // null, and the NodeID access throws, which the catch block wraps in
                        // GARRALIAException.
                        DatabaseNode DNode = Node as DatabaseNode;
                        if (NodeList.Contains(DNode.NodeID))
                        {
                            NodeList.Remove(DNode.NodeID);
                        }
                        Views.TreeView.DatabaseView DView = new Views.TreeView.DatabaseView();
                        DView.NodeID = DNode.NodeID;
                        DView.NodeOrder = DNode.NodeOrder;
                        DView.ParentID = DNode.ParentID; 
                        DView.NodeName = DNode.NodeName;
                        DView.TreeNodeType = DNode.TreeNodeType;
                        DView.ChildNodeType = DNode.ChildNodeType;
                        DView.DatabaseIcon = DNode.DatabaseIcon;

                        for (int i = 0; i < DNode.ChildNodes.Count; i++)
                        {
                            // Children are kept as IDs only; Convert.ToInt32 turns a null child ID
                            // into 0.
                            DView.ChildNodes.Add(Convert.ToInt32(DNode.ChildNodes[i].NodeID));
                        }

                        NodeList.Add(DView.NodeID, DView);
                        for (int i = 0; i < DNode.ChildNodes.Count; i++)
                        {
                            FillNodeList(DNode.ChildNodes[i], NodeList);
                        }
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        TreeNode TNode = Node as TreeNode;
                        if (NodeList.Contains(TNode.NodeID))
                        {
                            NodeList.Remove(TNode.NodeID);
                        }
                        Views.TreeView.TreeNodeView TView = new Views.TreeView.TreeNodeView();
                        TView.NodeID = TNode.NodeID;
                        TView.NodeOrder = TNode.NodeOrder;
                        TView.ParentID = TNode.ParentID;
                        TView.NodeName = TNode.NodeName;
                        TView.NodeName170 = TNode.NodeName170;
                        TView.TreeNodeType = TNode.TreeNodeType;
                        TView.ChildNodeType = TNode.ChildNodeType;
                        
                        TView.NavigationImage = TNode.NavigationImage;
                        TView.AlarmLevel = TNode.AlarmLevel;
                        TView.Events = TNode.Events;

                        // Icons are copied item by item into the view's own list, while Events
                        // above and AttachedAlarms below are assigned directly.
                        for (int i = 0; i < TNode.NodeIcons.Count; i++)
                        {
                            TView.NodeIcons.Add(TNode.NodeIcons[i]);
                        }

                        for (int i = 0; i < TNode.ChildNodes.Count; i++)
                        {
                            TView.ChildNodes.Add(Convert.ToInt32(TNode.ChildNodes[i].NodeID));
                        }

                        NodeList.Add(TView.NodeID, TView);
                        for (int i = 0; i < TNode.ChildNodes.Count; i++)
                        {
                            FillNodeList(TNode.ChildNodes[i], NodeList);
                        }
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.Category:
                        MeasurementNode CNode = Node as MeasurementNode;
                        if (NodeList.Contains(CNode.NodeID))
                        {
                            NodeList.Remove(CNode.NodeID);
                        }

                        CategoryView CView = new CategoryView();
                        CView.NodeID = CNode.NodeID;
                        CView.NodeOrder = CNode.NodeOrder;
                        CView.ParentID = CNode.ParentID;
                        CView.NodeName = CNode.NodeName;
                        CView.TreeNodeType = CNode.TreeNodeType;
                        CView.ChildNodeType = CNode.ChildNodeType;
                        CView.AlarmLevel = CNode.AlarmLevel;

                        CView.CategoryIntervel = CNode.CategoryDetail.CategoryIntervel;
                        CView.IntervelType = CNode.CategoryDetail.IntervelType;

                        CView.CategorySensor = CNode.CategoryDetail.CategorySensor;
                        // Reads IsExtended from CategorySensor directly, so a category without a
                        // sensor makes this throw and the whole fill fails.
                        CView.IsExtended = CNode.CategoryDetail.CategorySensor.IsExtended;

                        CView.AttachedAlarms = CNode.AttachedAlarms;

                        // Categories are leaves here: any child nodes they hold are not visited.
                        NodeList.Add(CView.NodeID, CView);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "CreateNodeList(int DatabaseID)");
            }
        }

        /// <summary>
        /// Returns the parent ID recorded on database-type rows, taking the first row read. The
        /// non-SQLite query also requires active=true and orders by node_id, so the row with the
        /// lowest node_id wins there. With no such row, a new ID is made from Random.Next(100000,
        /// 999999), which yields 100000 to 999998, plus the sum of the current UTC date and time
        /// parts. For example, 400000 plus parts summing to 2100 gives 402100. That value is only
        /// returned, not written.
        /// </summary>
        public int GetRootParentID()
        {
            IDataReader dr = null;
            int? iRootParentID = null;
            try
            {
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    // Both queries match node_key against the Database type's hash code, the same
                    // way inserts store TreeNodeType.
                    _sSQL = string.Format("select distinct node_parentid from tbl_mast_nodes where node_key={0} and node_parentid is not null;", NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                }
                else
                {
                    _sSQL = string.Format("select distinct node_parentid, node_id from tbl_mast_nodes where active=true and node_key={0} and node_parentid is not null order by node_id;", NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                }

                dr = ExecuteReader(_sSQL);

                if (dr.Read())
                {
                    // Parsed through ToString, so any numeric column type converts to int.
                    iRootParentID = Convert.ToInt32(((IDataRecord)dr)["node_parentid"].ToString());
                }
                else
                {
                    DateTime dUTCDate = DateTime.Now.ToUniversalTime();
                    Random RandomGenerator = new Random();
                    iRootParentID = (int?)(RandomGenerator.Next(100000, 999999) + dUTCDate.Year + dUTCDate.Month + dUTCDate.Day + dUTCDate.Hour + dUTCDate.Minute + dUTCDate.Second + dUTCDate.Millisecond);
                }

                Log.Instance.LogMsg("read root node parent id from DB - " + _Database.DbType.ToString() + " id - " + iRootParentID.ToString(), Log.Level.Verbose);

                return Convert.ToInt32(iRootParentID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetRootParentID()");
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// For each view, fetches the stored node of the matching class by NodeID through
        /// PersistenceFacade, copies over NodeOrder and stores it again. It uses the facade for
        /// every DbType, opens no transaction of its own and leaves the view cache untouched. It
        /// returns true or throws GARRALIAException.
        /// </summary>
        public bool UpdateNodeOrder(List<Views.TreeView.NodeBaseView> NodeViewList)
        {
            try
            {
                _sSQL = string.Empty;

                for (int i = 0; i < NodeViewList.Count; i++)
                {
                    if (NodeViewList[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                    {
                        DatabaseNode Node = new DatabaseNode();
                        Node.NodeID = NodeViewList[i].NodeID;
                        List<object> Nodes = Persistency.DAL.PersistenceFacade.GetInstance.Get(Node, RentaZo.Node.DatabaseNode.className);
                        // A record that is missing or matched more than once is left unchanged,
                        // and the loop moves on. Views of any other node type are skipped the same
                        // way.
                        if (Nodes.Count == 1)
                        {
                            Node = (DatabaseNode)Nodes[0];
                            Node.NodeOrder = NodeViewList[i].NodeOrder;
                            Persistency.DAL.PersistenceFacade.GetInstance.Set(Node);                            
                        }
                    }
                    else if (NodeViewList[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                    {
                        TreeNode Node = new TreeNode();
                        Node.NodeID = NodeViewList[i].NodeID;
                        List<object> Nodes = Persistency.DAL.PersistenceFacade.GetInstance.Get(Node, RentaZo.Node.TreeNode.className);
                        if (Nodes.Count == 1)
                        {
                            Node = (TreeNode)Nodes[0];
                            Node.NodeOrder = NodeViewList[i].NodeOrder;
                            Persistency.DAL.PersistenceFacade.GetInstance.Set(Node);
                        }
                    }
                    else if (NodeViewList[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    {
                        MeasurementNode Node = new MeasurementNode();
                        Node.NodeID = NodeViewList[i].NodeID;
                        List<object> Nodes = Persistency.DAL.PersistenceFacade.GetInstance.Get(Node, RentaZo.Node.MeasurementNode.className);
                        if (Nodes.Count == 1)
                        {
                            Node = (MeasurementNode)Nodes[0];
                            Node.NodeOrder = NodeViewList[i].NodeOrder;
                            Persistency.DAL.PersistenceFacade.GetInstance.Set(Node);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "UpdateNodeOrder(List<Views.TreeView.NodeBaseView> NodeViewList)");
            }
        }

        #endregion new enhanced functions

        #region increasing operations counter

        /// <summary>
        /// Setting the counter calls _NodeCounterDelegate with the new value. If no delegate has
        /// been assigned, the setter throws NullReferenceException after the field is already
        /// updated.
        /// </summary>
        public int NodeCounter
        {
            get { return _CntNode; }
            set
            {
                _CntNode = value;
                _NodeCounterDelegate(_CntNode);
            }
        }
        private void IncreaseCounter(int Counter)
        {
        }

        /// <summary>
        /// Callback that the NodeCounter setter calls; assign it before any code sets NodeCounter.
        /// </summary>
        public NodeInsertUpdateCounter NodeCounterDelegate
        {
            get { return _NodeCounterDelegate; }
            set { _NodeCounterDelegate = value; }
        }

        #endregion increasing operations counter

        #endregion SDX
    }
}
