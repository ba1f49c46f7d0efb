/*
 * Merges an in-memory node tree into the node tables, and provides the insert and update routines
 * for database and tree nodes. MergeEntireNode walks the tree recursively. A node already stored
 * under its parent keeps its id. A missing node is placed at the end of a rescue chain that is
 * created on the fly. Every old id is recorded against its resulting id in NodeIDs. RescueIDs,
 * CategoryIDs and Counter are shared by every recursive call, so later calls see the mappings and
 * counts left by earlier ones. The save and update methods each have a SQLite path, which runs SQL
 * under the supplied transaction, and a PersistenceFacade path, which uses
 * _Database.CurrentTransaction; the tree node methods also refresh the _TreeNodeList cache.
 */
using System; 
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using RentaZo.Base_Classes;
using RentaZo.Operator;
using RentaZo.SystemImage;
using RentaZo.Event;
using RentaZo.Sensor;
using RentaZo.Database;
using RentaZo.Persistency.DAL;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;

namespace RentaZo.Node
{
    public partial class NodeDataAccess :  DataAccess
    {
        //merge existing node
        public bool MergeEntireNode(NodeBase CurrentNode, Hashtable NodeIDs, Hashtable OperatorIDs, IDbTransaction Trans, Statistics Counter, 
            List<string> CategoryIDs, Hashtable RescueIDs, string TopParentName,List<NodeBase> SequentialList)
        {
            // Recursively merges CurrentNode and its descendants. NodeIDs maps old id to resulting
            // id, while RescueIDs maps the other way, from a newly created rescue id to an
            // original id. A lookup by a node's current parent id therefore tells whether that
            // parent was itself created as a rescue node. SequentialList is the flat node list
            // that FillStructure reads to rebuild an ancestor path. Node types other than Database
            // and TreeNode match no case and are passed over. The method returns true whenever it
            // does not throw.
            try
            {
                // Stays null when a step of the rescue chain returns null. NodeIDs then receives
                // an empty string for the node, because a null int? prints as empty.
                // Convert.ToInt32 turns the null into 0 for the later calls.
                int? iNodeID = null;
                switch (CurrentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:

                        DatabaseNode Database = CurrentNode as DatabaseNode;

                        // A database node already stored with the same id under the same parent is
                        // reused as it is; none of its own fields are written here.
                        if (IsNodeExists(Convert.ToInt32(Database.NodeID), Convert.ToInt32(Database.ParentID)))
                        {
                            iNodeID = Database.NodeID;
                        }
                        else
                        {
                            // A missing database node is not inserted where it came from. It goes
                            // at the end of a chain: the rescue node, a branch node with the
                            // shared branch name, a node named for today's date in the PC
                            // culture's short date format, and finally a node carrying the
                            // database's name.
                            Log.Instance.LogMsg("inserting database node. info " + Database.ToString(), Log.Level.Verbose);

                            // A NodeBusinessLogic instance is created for each missing node, and
                            // RetrieveRescueNodeID is called without Trans.
                            NodeBusinessLogic NDL = new NodeBusinessLogic();
                            //query the download rescue nodes id
                            int? iRescueNodeID = NDL.RetrieveRescueNodeID();
                            // With no rescue node the chain is not built and iNodeID stays null.
                            if (iRescueNodeID != null)
                            {
                                //insert the branch back node
                                int? iBranchNodeID = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(iRescueNodeID), BLShared.GARRALIA270BranchNodeName, string.Empty, Trans);
                                // A null branch id or date id stops the chain the same way,
                                // leaving iNodeID null.
                                if (iBranchNodeID != null)
                                {
                                    //insert todays date node
                                    int? iDownloadNodeID = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(iBranchNodeID), "Download @ " 
                                        + String.Format(BLShared.PCCulture, "{0:d}", DateTime.Now), String.Empty, Trans);
                                    if (iDownloadNodeID != null)
                                    {                                        
                                        // Only the name is carried over. Appending string.Empty
                                        // turns a null NodeName into an empty string.
                                        iNodeID = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(iDownloadNodeID), Database.NodeName + string.Empty, String.Empty, Trans);
                                        // Counted as a rescue node, not as a merged database.
                                        ++Counter.NewRescueNodes;
                                        // The Contains check guards Hashtable.Add, which throws on
                                        // a repeated key.
                                        if (!RescueIDs.Contains(iNodeID.ToString()))
                                        {
                                            RescueIDs.Add(iNodeID.ToString(), Database.NodeID.ToString());
                                        }
                                    }
                                }
                            }
                        }

                        // Hashtable.Add throws ArgumentException if this old id was already
                        // mapped, so a node id may appear only once in the incoming tree across
                        // the whole recursion.
                        NodeIDs.Add(Database.NodeID.ToString(), iNodeID.ToString());

                        OperatorBusinessLogic OPE = new OperatorBusinessLogic();

                        Log.Instance.LogMsg("restoring operator", Log.Level.Verbose);

                        // Operators are restored under the id the database node has now, whether
                        // reused or rescued. OperatorIDs, Trans and Counter are passed straight
                        // through.
                        OPE.RestoreOperators(Convert.ToInt32(iNodeID), Database.Operators, OperatorIDs, Trans, Counter);
                        // loop child nodes
                        for (int i = 0; i < Database.ChildNodes.Count; ++i)
                        {
                            // Every child of a database node is handled as a TreeNode; a child of
                            // another type yields null from the cast and fails on the next line.
                            TreeNode MyChildNode = Database.ChildNodes[i] as TreeNode;
                            // The child is re-parented onto the database node's id in this store
                            // before the existence check, so both the check and any later insert
                            // use the new parent.
                            MyChildNode.ParentID = iNodeID;
                            if (!IsNodeExists(Convert.ToInt32(MyChildNode.NodeID), Convert.ToInt32(MyChildNode.ParentID)))
                            {
                                // Only a child missing under its new parent gets a fresh order
                                // number from that parent; an existing child keeps the order it
                                // carries.
                                MyChildNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(iNodeID));
                            }
                            
                            // keep calling it self till the last node                        
                            MergeEntireNode(MyChildNode, NodeIDs, OperatorIDs, Trans, Counter, CategoryIDs,
                                RescueIDs, TopParentName, SequentialList);
                        }
                        break;

                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:

                        TreeNode MyTreeNode = CurrentNode as TreeNode;
                        // ParentID here is the value set by the calling level, that is, the
                        // parent's id in this store; for the top call it is whatever the caller
                        // supplied.
                        if (IsNodeExists(Convert.ToInt32(MyTreeNode.NodeID), Convert.ToInt32(MyTreeNode.ParentID)))
                        {
                            iNodeID = MyTreeNode.NodeID;
                        }
                        else
                        {
                            // A missing tree node goes under the rescue, branch and date nodes
                            // like a database node. It then goes under a container named
                            // TopParentName, below which its original ancestor path is rebuilt
                            // before the node itself is added.
                            Log.Instance.LogMsg("inserting tree node. info " + MyTreeNode.ToString(), Log.Level.Verbose);

                            NodeBusinessLogic NDL = new NodeBusinessLogic();
                            //query the download rescue nodes id
                            int? iRescueNodeID = NDL.RetrieveRescueNodeID();

                            if (iRescueNodeID != null)
                            {
                                //insert the branch back node
                                int? iBranchNodeID = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(iRescueNodeID), BLShared.GARRALIA270BranchNodeName, string.Empty, Trans);
                                if (iBranchNodeID != null)
                                {
                                    //insert todays date node
                                    int? iDownloadNodeID = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(iBranchNodeID), "Download @ " 
                                        + String.Format(BLShared.PCCulture, "{0:d}", DateTime.Now), String.Empty, Trans);
                                    // A null date id or container id stops the chain. iNodeID
                                    // stays null, so the node's events below are restored under id
                                    // 0.
                                    if (iDownloadNodeID != null)
                                    {
                                        //insert whole structure provided on the last iteration
                                        int? iTopContainerID = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(iDownloadNodeID), TopParentName, String.Empty, Trans);
                                        if (iTopContainerID != null)
                                        {
                                            List<NodeBase> MyList = new List<NodeBase>();

                                            int ? MyParID = null;

                                            // If the parent id is a key in RescueIDs, the parent
                                            // was created as a rescue node during this merge. Its
                                            // original id is then used to find the ancestors. For
                                            // example, with RescueIDs holding 57 to 12 and
                                            // ParentID 57, MyParID becomes 12; with ParentID 40
                                            // not in the table, MyParID stays 40.
                                            if (RescueIDs.Contains(MyTreeNode.ParentID.ToString()))
                                            {
                                                MyParID = Convert.ToInt32(RescueIDs[MyTreeNode.ParentID.ToString()]);
                                            }
                                            else
                                            {
                                                MyParID = MyTreeNode.ParentID;
                                            }

                                            // FillStructure fills MyList from SequentialList,
                                            // starting at MyParID. MyParID.Value throws
                                            // InvalidOperationException if ParentID was null.
                                            FillStructure(SequentialList, MyParID.Value, MyList);

                                            int? newparid = iTopContainerID;
                                            // Each entry of MyList is created under the one before
                                            // it, starting from the container, so list order
                                            // becomes nesting order. With MyList holding A then B,
                                            // the result is container, A, B, and the node goes
                                            // under B.
                                            for (int i = 0; i < MyList.Count; i++)
                                            {
                                                NodeBase nb = MyList[i];

                                                // Path nodes are created from the entry's name only;
                                                // the original node ids are not reused.
                                                int? rescueparid = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(newparid),  nb.NodeName, String.Empty, Trans);

                                                // Recording each created id lets later lookups by
                                                // parent id map it back to the original node.
                                                if (!RescueIDs.Contains(rescueparid.ToString()))
                                                {
                                                    RescueIDs.Add(rescueparid.ToString(), nb.NodeID.ToString());
                                                }

                                                newparid = rescueparid;

                                            }

                                             // With an empty MyList the node goes straight under
                                             // the TopParentName container.
                                             iNodeID = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(newparid),  MyTreeNode.NodeName , String.Empty, Trans);
                                             ++Counter.NewRescueNodes;
                                             // The node itself is recorded as well. Its children
                                             // get this id as ParentID, so this entry lets the
                                             // lookup above trace them back when they also need
                                             // rescuing.
                                             if (!RescueIDs.Contains(iNodeID.ToString()))
                                             {
                                                 RescueIDs.Add(iNodeID.ToString(), MyTreeNode.NodeID.ToString());
                                             }
                                        }
                                    }
                                }
                            }
                        }

                        // Recorded even when iNodeID is null, with the same empty-string value as
                        // for database nodes.
                        NodeIDs.Add(MyTreeNode.NodeID.ToString(), iNodeID.ToString());

                        //insert event to database
                        EventBusinessLogic EBL = new EventBusinessLogic();
                        // Events are written before the children are visited, under whatever id
                        // the node has now, reused or rescued.
                        EBL.RestoreEvents(Convert.ToInt32(iNodeID), MyTreeNode.Events, Trans, Counter, true);

                        // loop child nodes
                        for (int i = 0; i < MyTreeNode.ChildNodes.Count; ++i)
                        {
                            // Only TreeNode and Category children are handled; children of any
                            // other type are passed over.
                            if (MyTreeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                            {
                                TreeNode MyChildNode = MyTreeNode.ChildNodes[i] as TreeNode;
                                // As with database children, the child is re-parented to this
                                // node's id in this store before the existence check.
                                MyChildNode.ParentID = iNodeID;
                                if (!IsNodeExists(Convert.ToInt32(MyChildNode.NodeID), Convert.ToInt32(MyChildNode.ParentID)))
                                {
                                    MyChildNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(iNodeID));
                                }

                                MergeEntireNode(MyChildNode, NodeIDs, OperatorIDs, Trans, Counter, CategoryIDs, RescueIDs,
                                    TopParentName, SequentialList);

                            }
                            else if (MyTreeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                            {
                                int? CategoryNodeID = null;
                                // OldNodeID keeps the incoming id so that NodeIDs can map it to
                                // whichever id the category ends up with.
                                int? OldNodeID = null;
                                MeasurementNode MyCategoryNode = MyTreeNode.ChildNodes[i] as MeasurementNode;

                                // A category without a sensor is skipped completely: it is neither
                                // saved nor entered in NodeIDs.
                                if (MyCategoryNode.CategoryDetail.CategorySensor != null)
                                {
                                    // The stored name comes from the sensor. An extended sensor
                                    // gets (DY-Ht) or (DY-Rw) appended, and keeps its old name
                                    // when neither flag is set. A plain sensor always takes the
                                    // sensor name, with (ST-Ht) or (ST-Rw) added when flagged.
                                    // Heterodyned is tested first, so with both flags set only the
                                    // Ht suffix is used. For example, a static raw sensor named T1
                                    // gives T1(ST-Rw).
                                    if (MyCategoryNode.CategoryDetail.CategorySensor.IsExtended)
                                    {
                                        //assign category name by raw or tweek
                                        if (MyCategoryNode.CategoryDetail.CategorySensor.IsDynamicHeterodyned)
                                        {
                                            MyCategoryNode.NodeName = MyCategoryNode.CategoryDetail.CategorySensor.SensorName + "(DY-Ht)";
                                        }
                                        else if (MyCategoryNode.CategoryDetail.CategorySensor.IsDynamicRaw)
                                        {
                                            MyCategoryNode.NodeName = MyCategoryNode.CategoryDetail.CategorySensor.SensorName + "(DY-Rw)";
                                        }
                                    }
                                    else
                                    {
                                        MyCategoryNode.NodeName = MyCategoryNode.CategoryDetail.CategorySensor.SensorName;
                                        if (MyCategoryNode.CategoryDetail.CategorySensor.IsStaticHeterodyned)
                                        {
                                            MyCategoryNode.NodeName = MyCategoryNode.CategoryDetail.CategorySensor.SensorName + "(ST-Ht)";
                                        }
                                        else if (MyCategoryNode.CategoryDetail.CategorySensor.IsStaticRaw)
                                        {
                                            MyCategoryNode.NodeName = MyCategoryNode.CategoryDetail.CategorySensor.SensorName + "(ST-Rw)";
                                        }
                                    }

                                    SensorBusinessLogic SDL = new SensorBusinessLogic();

                                    // The sensor must already exist under this SoftID; otherwise
                                    // the category is not merged and only SoftIDMissing is set.
                                    Sensor.Sensor RetrievedSensor = SDL.RetrieveSensor(MyCategoryNode.CategoryDetail.CategorySensor.SoftID);

                                    if (RetrievedSensor != null)
                                    {
                                        //trace back with the old node id
                                        OldNodeID = MyCategoryNode.NodeID;                                        
                                        // Re-parented before IsCategoryExists, so the lookup runs
                                        // under the tree node's id in this store.
                                        MyCategoryNode.ParentID = iNodeID;
                                        //check whether the category was synchronized from other databases
                                        int? iCheckCategoryNodeID = IsCategoryExists(Convert.ToInt32(MyCategoryNode.ParentID),
                                            MyCategoryNode.CategoryDetail.CategorySensor.SoftID);
                                        //if we already got the node then we do not add to child node table, because
                                        //it is existing node from the same database ( yes its the same database since softid is identical)
                                        if (iCheckCategoryNodeID != null)
                                        {
                                            // A category with the same SoftID already under this
                                            // parent is reused. Its id replaces the incoming one,
                                            // and nothing is inserted or counted.
                                            MyCategoryNode.NodeID = iCheckCategoryNodeID;
                                            CategoryNodeID = MyCategoryNode.NodeID;
                                        }
                                        else if (GetChildNodeType(Convert.ToInt32(iNodeID)) == NodeBusinessLogic.ChildNodeTypes.TreeNode)
                                        {
                                            // insert the rescue node
                                            NodeBusinessLogic NDL = new NodeBusinessLogic();
                                            //query the download rescue nodes id
                                            int? iRescueNodeID = NDL.RetrieveRescueNodeID();
                                            // This branch runs when GetChildNodeType reports
                                            // tree-node children for the stored parent. The category is then
                                            // not placed under that parent but at the end of a
                                            // rescue chain built like the one for tree nodes.
                                            if (iRescueNodeID != null)
                                            {
                                                //insert the branch back node
                                                int? iBranchNodeID = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(iRescueNodeID), BLShared.GARRALIA270BranchNodeName, string.Empty, Trans);
                                                if (iBranchNodeID != null)
                                                {
                                                    //insert todays date node
                                                    int? iDownloadNodeID = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(iBranchNodeID), "Download @ " 
                                                        + String.Format(BLShared.PCCulture, "{0:d}", DateTime.Now), String.Empty, Trans);
                                                    if (iDownloadNodeID != null)
                                                    {
                                                        // Same TopParentName container as for tree nodes;
                                                        // the category then goes at the end of the rebuilt
                                                        // ancestor path instead of under iNodeID.
                                                        int? iTopContainerID = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(iDownloadNodeID), TopParentName, String.Empty, Trans);
                                                        if (iTopContainerID != null)
                                                        {
                                                            List<NodeBase> MyList = new List<NodeBase>();

                                                            int? MyParID = null;

                                                            // Same parent lookup as for tree nodes: a rescue
                                                            // parent is traced back to its original id before
                                                            // FillStructure.
                                                            if (RescueIDs.Contains(MyCategoryNode.ParentID.ToString()))
                                                            {
                                                                MyParID = Convert.ToInt32(RescueIDs[MyCategoryNode.ParentID.ToString()]);
                                                            }
                                                            else
                                                            {
                                                                MyParID = MyCategoryNode.ParentID;
                                                            }

                                                            FillStructure(SequentialList, MyParID.Value, MyList);

                                                            int? newparid = iTopContainerID;
                                                            // Nested exactly like the tree node path: each entry
                                                            // under the previous one, each new id recorded in
                                                            // RescueIDs.
                                                            for (int j = 0; j < MyList.Count; j++)
                                                            {
                                                                NodeBase nb = MyList[j];

                                                                int? rescueparid = NDL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(newparid), nb.NodeName , String.Empty, Trans);

                                                                if (!RescueIDs.Contains(rescueparid.ToString()))
                                                                {
                                                                    RescueIDs.Add(rescueparid.ToString(), nb.NodeID.ToString());
                                                                }

                                                                newparid = rescueparid;

                                                            }

                                                            // newparid is null only when the last path node
                                                            // could not be created. The category is then not
                                                            // saved, and CategoryNodeID stays null.
                                                            if (newparid != null)
                                                            {
                                                                // insert the measurement node
                                                                Log.Instance.LogMsg("inserting measurement node. info " + MyCategoryNode.ToString(), Log.Level.Verbose);

                                                                int? iSampleRate = null;
                                                                int? iFilterMK1 = null;
                                                                int? iFilterMK2 = null;

                                                                // Sample rate and both filters are copied into plain
                                                                // nullable ints. A missing value stays null and is
                                                                // passed on as such, while Emissivity and Recordtime
                                                                // go in unchanged.
                                                                if (MyCategoryNode.CategoryDetail.Samplerate != null)
                                                                {
                                                                    iSampleRate = MyCategoryNode.CategoryDetail.Samplerate.Value;
                                                                }
                                                                if (MyCategoryNode.CategoryDetail.Filter_mk1 != null)
                                                                {
                                                                    iFilterMK1 = MyCategoryNode.CategoryDetail.Filter_mk1.Value;
                                                                }
                                                                if (MyCategoryNode.CategoryDetail.Filter_mk2 != null)
                                                                {
                                                                    iFilterMK2 = MyCategoryNode.CategoryDetail.Filter_mk2.Value;
                                                                }

                                                                // Saved through NodeBusinessLogic under Trans,
                                                                // beneath the rebuilt path. NodeOrder is not
                                                                // assigned on this path.
                                                                CategoryNodeID = NDL.SaveCategoryAndRetrieveID(MyCategoryNode.NodeName,
                                                                Convert.ToInt32(newparid), MyCategoryNode.CategoryDetail.CategorySensor.SoftID, 
                                                                iSampleRate, iFilterMK1, iFilterMK2, MyCategoryNode.CategoryDetail.Emissivity,
                                                                MyCategoryNode.CategoryDetail.Recordtime, Trans);
                                                                // CategoryIDs receives every category inserted in
                                                                // this method, rescued or placed directly, but never
                                                                // a reused one.
                                                                CategoryIDs.Add(CategoryNodeID.ToString());
                                                                ++Counter.NewRescueNodes;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //our destination parent is a node
                                            MyCategoryNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(iNodeID));
                                            // insert the measurement node
                                            Log.Instance.LogMsg("inserting measurement node. info " + MyCategoryNode.ToString(), Log.Level.Verbose);
                                            // MyCategoryNode now carries the new parent and the
                                            // order number from the lines above when handed to
                                            // SaveCategoryNode.
                                            CategoryNodeID = SaveCategoryNode(MyCategoryNode, false, Trans);
                                            // insert the category ids into to list
                                            CategoryIDs.Add(CategoryNodeID.ToString());
                                            //if our category is a part of rescue node then we do not count category
                                            if (RescueIDs.Contains(MyCategoryNode.ParentID.ToString()) )
                                            {
                                                // For example, under a tree node that was inserted
                                                // as rescue id 57, the category counts toward
                                                // NewRescueNodes.
                                                ++Counter.NewRescueNodes;
                                            }
                                            else
                                            {
                                                ++Counter.NewCategories;
                                            }
                                        }

                                        // Runs for all three outcomes. A failed rescue chain
                                        // leaves CategoryNodeID null and stores an empty string,
                                        // and a repeated old id makes Hashtable.Add throw.
                                        NodeIDs.Add(OldNodeID.ToString(), CategoryNodeID.ToString());
                                    }
                                    else
                                    {
                                        // Only the last missing SoftID is kept, because each miss
                                        // overwrites the field.
                                        Counter.SoftIDMissing = "Name - " + MyCategoryNode.NodeName + " SoftID - "
                                            + MyCategoryNode.CategoryDetail.CategorySensor.SoftID;
                                    }
                                }
                            }
                        }
                        break;
                }
                return true;
            }

            catch (Exception ex)
            {
                // Exceptions go back to the caller; nothing in this method rolls back Trans.
                throw ex;
            }
        }

        //saves database node details and return the node id after saving
        private int? SaveDatabaseNode(DatabaseNode CurrentDatabase, IDbTransaction Trans)
        {
            // Inserts a database node and returns its new id, or null if none was read back. A
            // null ParentID is first replaced by the root parent id, which is written back onto
            // CurrentDatabase.
            IDataReader MyReader = null;
            int? newNodeID = null;

            if (CurrentDatabase.ParentID == null)
            {
                CurrentDatabase.ParentID = GetRootParentID();
            }

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Only the name is passed as a parameter. Type key, parent and order are formatted
                // into the text, and the Format arguments follow the column list: node_key,
                // node_parentid, node_order.
                _sSQL = "insert into tbl_mast_nodes (node_name, node_key, node_parentid, node_order) "
                            + "values (@node_name,{0},{1},{2});";

                // TreeNodeType's hash code is stored as node_key; for an int-based enum that
                // equals its numeric value.
                _sSQL = String.Format(_sSQL,
                    CurrentDatabase.TreeNodeType.GetHashCode(), CurrentDatabase.ParentID, CurrentDatabase.NodeOrder);

                // The statement from LastInsertID is appended so that the same command, run as a
                // reader, returns the new row's id in its first column.
                _sSQL += _Database.LastInsertID("");

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                // The command runs on the database's connection and joins Trans, so Trans must
                // belong to that connection.
                cmd.Connection = _Database.GetConnection();
                cmd.Transaction = Trans;

                IDbDataParameter NameParam = cmd.CreateParameter();
                NameParam.ParameterName = "@node_name";
                NameParam.Value = CurrentDatabase.NodeName;
                cmd.Parameters.Add(NameParam);

                try
                {
                    MyReader = cmd.ExecuteReader();
                    // If the reader returns no row, the id stays null and no icon is saved.
                    if (MyReader.Read())
                    {
                        newNodeID = Convert.ToInt32(MyReader[0].ToString());
                    }
                    MyReader.Close();

                    if (newNodeID != null)
                    {
                        //save database logo if supplied in system image table
                        if (CurrentDatabase.DatabaseIcon != null)
                        {
                            // The icon is saved under the same transaction as the node row.
                            SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(newNodeID), Trans);
                        }
                    }
                    // Logged even when no id was read back; the new id then prints empty.
                    Log.Instance.LogMsg("database node saved to DB " + _Database.DbType.ToString() + " new id= " + newNodeID.ToString()
                        + " info " + _Database.ToString(), Log.Level.Verbose);
                    return newNodeID;
                }

                catch (Exception Ex)
                {
                    throw Ex;
                }
                finally
                {
                    if (MyReader != null)
                    {
                        MyReader.Close();
                    }
                }
            }
            else
            {
                // This branch opens the connection itself and does not use Trans.
                _Database.OpenConnection();

                // The guid is cleared before Set. Get then looks the node up again, and an id is
                // taken only when exactly one match comes back; otherwise null is returned.
                CurrentDatabase.m_guid = System.Guid.Empty;

                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);
                    List<object> retrieveList = PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);

                    if (retrieveList.Count == 1)
                    {
                        newNodeID = Convert.ToInt32(((DatabaseNode)retrieveList[0]).NodeID);
                        //save database logo if supplied in system image table
                        if (CurrentDatabase.DatabaseIcon != null)
                        {
                            // The image save here gets _Database.CurrentTransaction instead of
                            // Trans.
                            SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(newNodeID), _Database.CurrentTransaction);
                        }
                    }
                    
                    return newNodeID;
                }
                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
            
        }

        //update database node
        public bool UpdateDatabase(DatabaseNode CurrentDatabase, IDbTransaction Trans)
        {
            // Rewrites only the name and order of an existing database node; its parent is left
            // unchanged. The icon update always runs afterwards, under the same transaction.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // The name is a parameter; order and id are formatted into the text.
                _sSQL = "update tbl_mast_nodes set node_name=@node_name, node_order={0} where node_id={1};";

                _sSQL = String.Format(_sSQL, CurrentDatabase.NodeOrder,
                    CurrentDatabase.NodeID);

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                cmd.Transaction = Trans;

                IDbDataParameter NameParam = cmd.CreateParameter();
                NameParam.ParameterName = "@node_name";
                NameParam.Value = CurrentDatabase.NodeName;
                cmd.Parameters.Add(NameParam);

                try
                {
                    cmd.ExecuteNonQuery();

                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage, CurrentDatabase.DatabaseIcon, 
                        Convert.ToInt32(CurrentDatabase.NodeID), Trans);

                    return true;
                }

                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
            else
            {
                try
                {
                    // Unlike the save path, this branch does not call OpenConnection before Set.
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage, CurrentDatabase.DatabaseIcon,
                            Convert.ToInt32(CurrentDatabase.NodeID), _Database.CurrentTransaction);
                    return true;
                }
                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
        }

        /// <summary>
        /// Same update as the two-argument overload, except that the icon is updated only when
        /// WithDetail is true, and the SQLite path logs the update.
        /// </summary>
        public bool UpdateDatabase(DatabaseNode CurrentDatabase, IDbTransaction Trans, bool WithDetail)
        {
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "update tbl_mast_nodes set node_name=@node_name, node_order={0} where node_id={1};";

                _sSQL = String.Format(_sSQL, CurrentDatabase.NodeOrder,
                    CurrentDatabase.NodeID);

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                cmd.Transaction = Trans;

                IDbDataParameter NameParam = cmd.CreateParameter();
                NameParam.ParameterName = "@node_name";
                NameParam.Value = CurrentDatabase.NodeName;
                cmd.Parameters.Add(NameParam);

                try
                {
                    cmd.ExecuteNonQuery();

                    if (WithDetail)
                    {
                        UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage, CurrentDatabase.DatabaseIcon,
                        Convert.ToInt32(CurrentDatabase.NodeID), Trans);
                    }
                
                    Log.Instance.LogMsg("database node updated to DB " + _Database.DbType.ToString() + " info " + _Database.ToString(), Log.Level.Verbose);
                    return true;
                }

                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
            else
            {
                try
                {
                    // Set runs whatever WithDetail is; only the image step depends on it.
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);

                    if (WithDetail)
                    {
                        UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage, CurrentDatabase.DatabaseIcon,
                            Convert.ToInt32(CurrentDatabase.NodeID), _Database.CurrentTransaction);
                    }
                    return true;
                }
                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
        }

        //saves newly created tree node and return the new node id
        public int? SaveTreeNodeNode(TreeNode CurrentTreeNode, IDbTransaction Trans)
        {
            // Inserts a tree node and returns its new id, or null when none is read back. On
            // success it also stores the node's images and places a copy of the node, carrying the
            // new id, in the _TreeNodeList cache.
            IDataReader MyReader = null;
            int? newNodeID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // The column order differs from the database node insert, and the Format arguments
                // follow this list: parent, type key, order.
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) "
                           + "values (@node_name,{0},{1},{2});";

                _sSQL = String.Format(_sSQL, CurrentTreeNode.ParentID,
                    CurrentTreeNode.TreeNodeType.GetHashCode(), CurrentTreeNode.NodeOrder);

                // As in SaveDatabaseNode, the id query is appended so the reader returns the new
                // id.
                _sSQL += _Database.LastInsertID("");

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                cmd.Transaction = Trans;

                IDbDataParameter NameParam = cmd.CreateParameter();
                NameParam.ParameterName = "@node_name";
                NameParam.Value = CurrentTreeNode.NodeName;
                cmd.Parameters.Add(NameParam);

                try
                {
                    MyReader = cmd.ExecuteReader();
                    if (MyReader.Read())
                    {
                        newNodeID = Convert.ToInt32(MyReader[0].ToString());
                    }
                    MyReader.Close();

                    if (newNodeID != null)
                    {
                        //insert the measurement node images (if any)
                        if (CurrentTreeNode.NodeIcons.Count > 0)
                        {
                            SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(newNodeID), Trans);
                        }

                        //insert the other image (if any)
                        if (CurrentTreeNode.NavigationImage != null)
                        {
                            SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(newNodeID), Trans);
                        }

                        // The cache receives a clone carrying the new id, while CurrentTreeNode
                        // keeps its NodeID unchanged on this path. Any cached entry under that id
                        // is removed before AddTreeNode.
                        TreeNode t = CurrentTreeNode.Clone() as TreeNode;
                        t.NodeID = newNodeID;

                        if (_TreeNodeList.ContainsKey(newNodeID))
                        {
                            _TreeNodeList.Remove(newNodeID);
                        }
                        AddTreeNode(t);
                    }
                    Log.Instance.LogMsg("tree node saved to DB " + _Database.DbType.ToString() + " new id= " + newNodeID.ToString()
                        + " info " + CurrentTreeNode.ToString(), Log.Level.Verbose);
                    return newNodeID;
                }

                catch (Exception Ex)
                {
                    throw Ex;
                }
                finally
                {
                    if (MyReader != null)
                    {
                        MyReader.Close();
                    }
                }
            }
            else
            {
                // This branch opens the connection itself and uses _Database.CurrentTransaction
                // instead of Trans.
                _Database.OpenConnection();

                // NodeID and m_guid are cleared on the caller's own object before Set.
                CurrentTreeNode.NodeID = null;
                CurrentTreeNode.m_guid = System.Guid.Empty;

                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentTreeNode);

                    List<object> retrieveList = PersistenceFacade.GetInstance.Get(CurrentTreeNode, TreeNode.className);

                    // The id is taken only when Get returns exactly one match; otherwise newNodeID
                    // stays null and no images are saved.
                    if (retrieveList.Count == 1)
                    {
                        newNodeID = Convert.ToInt32(((TreeNode)retrieveList[0]).NodeID);

                        if (newNodeID != null)
                        {
                            //insert the measurement node images (if any)
                            if (CurrentTreeNode.NodeIcons.Count > 0)
                            {
                                SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(newNodeID), _Database.CurrentTransaction);
                            }

                            //insert the other image (if any)
                            if (CurrentTreeNode.NavigationImage != null)
                            {
                                SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(newNodeID), _Database.CurrentTransaction);
                            }
                        } 
                
                    }

                    // Unlike the SQLite path, the cache step runs even when no id came back.
                    TreeNode t = CurrentTreeNode.Clone() as TreeNode;
                    t.NodeID = newNodeID;

                    if (_TreeNodeList.ContainsKey(newNodeID))
                    {
                        _TreeNodeList.Remove(newNodeID);
                    }
                    AddTreeNode(t);
                    return newNodeID;
                }
                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
            
        }
        //update tree node
        public bool UpdateTreeNode(TreeNode CurrentTreeNode, IDbTransaction Trans)
        {
            // Rewrites the name, parent and order of an existing tree node, so it can also move a
            // node to another parent. The node icons and navigation image go to the image update
            // methods, and ModifyTreeNode refreshes the cache last.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Here node_parentid is rewritten as well, unlike the database node update.
                _sSQL = "update tbl_mast_nodes set node_name=@node_name, node_parentid={0}, node_order={1} where node_id={2};";

                _sSQL = String.Format(_sSQL, CurrentTreeNode.ParentID,
                    CurrentTreeNode.NodeOrder, CurrentTreeNode.NodeID);

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                cmd.Transaction = Trans;

                IDbDataParameter NameParam = cmd.CreateParameter();
                NameParam.ParameterName = "@node_name";
                NameParam.Value = CurrentTreeNode.NodeName;
                cmd.Parameters.Add(NameParam);

                try
                {
                    cmd.ExecuteNonQuery();

                    //update the measurement node images (if any)
                    UpdateNodeImages(ImageBusinessLogic.ImageTypes.NodeImage, CurrentTreeNode.NodeIcons, Convert.ToInt32(CurrentTreeNode.NodeID), Trans);
                    //update the other image (if any)
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NavigationImage, CurrentTreeNode.NavigationImage, Convert.ToInt32(CurrentTreeNode.NodeID), Trans);
                    // Reached only after the row and images were written without an exception, so
                    // a failed update leaves the cache unchanged.
                    ModifyTreeNode(CurrentTreeNode);

                    return true;
                }

                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
            else
            {
                _Database.OpenConnection();
                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentTreeNode);
                    // Images are updated under _Database.CurrentTransaction; Trans is not used in
                    // this branch.
                    UpdateNodeImages(ImageBusinessLogic.ImageTypes.NodeImage, CurrentTreeNode.NodeIcons, 
                        Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NavigationImage, CurrentTreeNode.NavigationImage,
                        Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);
                    ModifyTreeNode(CurrentTreeNode);
                    return true;
                }
                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
            
        }

        /// <summary>
        /// Same as the two-argument overload, but the image updates run only when WithDetail is
        /// true. The row and the cache are updated in every case, and the SQLite path logs the
        /// update.
        /// </summary>
        public bool UpdateTreeNode(TreeNode CurrentTreeNode, IDbTransaction Trans, bool WithDetail)
        {
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "update tbl_mast_nodes set node_name=@node_name, node_parentid={0}, node_order={1} where node_id={2};";

                _sSQL = String.Format(_sSQL, CurrentTreeNode.ParentID,
                    CurrentTreeNode.NodeOrder, CurrentTreeNode.NodeID);

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                cmd.Transaction = Trans;

                IDbDataParameter NameParam = cmd.CreateParameter();
                NameParam.ParameterName = "@node_name";
                NameParam.Value = CurrentTreeNode.NodeName;
                cmd.Parameters.Add(NameParam);

                try
                {
                    cmd.ExecuteNonQuery();
                    if (WithDetail)
                    {
                        //update the measurement node images (if any)
                        UpdateNodeImages(ImageBusinessLogic.ImageTypes.NodeImage, CurrentTreeNode.NodeIcons, Convert.ToInt32(CurrentTreeNode.NodeID), Trans);
                        //update the other image (if any)
                        UpdateNodeImage(ImageBusinessLogic.ImageTypes.NavigationImage, CurrentTreeNode.NavigationImage, Convert.ToInt32(CurrentTreeNode.NodeID), Trans);
                    }
                    
                    Log.Instance.LogMsg("tree node updated to DB " + _Database.DbType.ToString() + " info "
                        + CurrentTreeNode.ToString(), Log.Level.Verbose);

                    ModifyTreeNode(CurrentTreeNode);

                    return true;
                }

                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
            else
            {
                _Database.OpenConnection();
                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentTreeNode);
                    if (WithDetail)
                    {
                        UpdateNodeImages(ImageBusinessLogic.ImageTypes.NodeImage, CurrentTreeNode.NodeIcons,
                            Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);
                        UpdateNodeImage(ImageBusinessLogic.ImageTypes.NavigationImage, CurrentTreeNode.NavigationImage,
                            Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);
                        
                    }
                    // The cache is refreshed whatever WithDetail is, once Set has succeeded.
                    ModifyTreeNode(CurrentTreeNode);
                    return true;
                }
                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
        }

    }
}
