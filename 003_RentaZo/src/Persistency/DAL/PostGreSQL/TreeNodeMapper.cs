/*
 * Maps TreeNode objects to rows of a PostgreSQL table and back, through a DataAccess object that
 * runs SQL text built here by string formatting. The parameterless Get loads the active rows of
 * the TreeNode key into the inherited cacheList, keyed by guid text, and sets m_data_sync. After
 * that, the three-argument Get answers queries from that cache in memory; before it, the same
 * criteria become a WHERE clause in GetFromStorage. Set inserts or updates a row and refreshes its
 * cache entry, the Remove overloads delete rows and evict entries, and CreateTable, DropTable and
 * RecreateTable manage the table and its id sequence. Each method that reads rows raises the
 * shared PersistenceFacade CallDepth and lowers it again in its finally block.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using RentaZo.Node;
using RentaZo.Database;
using RentaZo.Persistency.Model.Filters;

namespace RentaZo.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// Inherits cacheList and m_data_sync from PersistenceLayerMapper. The cache holds one TreeNode
    /// per guid text, and within this class only the parameterless Get sets m_data_sync.
    /// </summary>
    class TreeNodeMapper : PersistenceLayerMapper
    {
        /// <summary>
        /// Created in the constructor; every query and command in this class goes through it.
        /// </summary>
        private DataAccess m_dataAccess;

        /// <summary>
        /// Placed straight into the SQL text of the queries and commands below, so it must stay a
        /// valid PostgreSQL identifier.
        /// </summary>
        private string m_tableName = "tbl_mast_nodes";
        /// <summary>
        /// Supplies node_id values through the column default that CreateTable declares on the
        /// table.
        /// </summary>
        private string m_sequenceName = "seq_nodeid";

        /// <summary>
        /// Returned by the static className property.
        /// </summary>
        private static string m_className = "TreeNode";

        // 
        // constructor
        //
        public TreeNodeMapper()
        {
            // A failure while creating DataAccess is logged and rethrown wrapped, so a mapper is
            // never left without a DataAccess.
            try
            {
                m_dataAccess = new DataAccess(); 
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Fail to connect PostGreSQL database.", Log.Level.Error);
                throw new Exception("Can not connect to specified PostGreSQL Database.", ex);
            }
        }


        // Execute Select * from TreeNode where node_key = TreeNode and active = true
        // return List<object> of TreeNode
        public override List<object> Get()
        {
            List<Object> tnList = new List<Object>();
            System.Data.IDataReader reader = null;
            TreeNode tNode = null;
            
            // Raised before the query and lowered in the finally block, so the depth stays
            // balanced when the read throws.
            PersistenceFacade.GetInstance.CallDepth += 1;

            // Reads only rows whose node_key equals the TreeNode value of TreeNodeTypes and whose
            // active flag is true, so inactive rows never reach the cache through this method.
            string query = string.Format("select * from {0} where node_key={1} and active=true;", m_tableName, (int)NodeBusinessLogic.TreeNodeTypes.TreeNode);

            try
            {
                reader = m_dataAccess.ExecuteReader(query, true);

                while (reader.Read())
                {
                    tNode = new TreeNode();

                    // Each column is read through its text form and converted. A NULL in node_id,
                    // node_parentid or node_order gives empty text, and Convert.ToInt32 then
                    // throws.
                    tNode.NodeID = Convert.ToInt32(reader["node_id"].ToString());
                    tNode.NodeName = reader["node_name"].ToString();
                    tNode.NodeName170 = reader["node_name_170"].ToString();
                    tNode.ParentID = Convert.ToInt32(reader["node_parentid"].ToString());
                    tNode.NodeOrder = Convert.ToInt32(reader["node_order"].ToString());
                    tNode.m_guid = new Guid(reader["uid"].ToString());
                    // The boolean column is turned into 1 or 0 by Convert.ToInt32 and then back
                    // into true or false.
                    tNode.m_isActive =  Convert.ToBoolean(Convert.ToInt32(reader["active"]));

                    tnList.Add(tNode);

                    // The cache key is the guid in Guid.ToString() form. When that key is already
                    // present, the existing entry is kept and not replaced by the row just read.
                    if (!cacheList.ContainsKey(tNode.m_guid.ToString()))
                    {
                        cacheList.Add(tNode.m_guid.ToString(), new TreeNode(tNode));
                    }
                }
                
                reader.Close();
                
                // From here on, the three-argument Get answers from cacheList instead of querying
                // the database.
                this.m_data_sync = true;
                
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NodeBase with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a column value that cannot be converted, is logged and
                // rethrown as a new Exception carrying the original text.
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + ex, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + ex);
            }
            finally
            {
                // Closing again here covers the paths where the loop threw before reaching the
                // Close above.
                if (reader != null) reader.Close();

                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

            return tnList;
        }


        // Execute Select * from TreeNode where [entity.id] and node_key = TreeNode and active = true
        // return List<object> of TreeNode
        public override List<object> Get(object entity)
        {
            // Delegates with both filter slots left empty.
            return Get(entity, null, null);
        }

        /// <summary>
        /// Routes a single filter into the slot its type belongs to: a NodeIDListFilter goes into
        /// the first slot and an OrderFilter into the second. Any other type throws.
        /// </summary>
        public override List<object> Get(object entity, object filterObj)
        {
            if (filterObj == null)
            {
                return Get(entity, null, null);
            }
            else if (filterObj is NodeIDListFilter)
            {
                return Get(entity, filterObj, null);
            }
            else if (filterObj is OrderFilter)
            {
                return Get(entity, null, filterObj);
            }
            
            throw new Exception("Passed filter object does not correspond to one of filter object type.");
        }

        public override List<object> Get(object entity, object filterObj1, object filterObj2)
        {
            // The entity works as a query by example. Each field that is set becomes an equality
            // condition, and unset fields match anything.
            TreeNode tNode = entity as TreeNode;
            if (tNode == null) throw new Exception("Passed entity object is not of TreeNode type");

            // With the cache loaded, matching runs in memory over cacheList. Otherwise, the same
            // entity and filters go to the database through GetFromStorage.
            if (this.m_data_sync)
            {
                // Conditions are chained as Where calls on a lazy sequence and applied together
                // when the foreach below enumerates it. For example, a node with NodeID 7 and
                // ParentID 2 keeps only cache entries that have both values.
                IEnumerable<object> query = cacheList.Values.Select(myCacheItem => myCacheItem);

                if (tNode.m_guid != Guid.Empty)
                {
                    query = query.Where(myCacheItem => ((TreeNode)myCacheItem).m_guid == tNode.m_guid);
                }

                if (tNode.NodeID != null)
                {
                    query = query.Where(myCacheItem => ((TreeNode)myCacheItem).NodeID == tNode.NodeID);
                }

                // Null and empty names both count as unset, so an empty name cannot be searched
                // for.
                if (tNode.NodeName != null && tNode.NodeName != string.Empty)
                {
                    query = query.Where(myCacheItem => ((TreeNode)myCacheItem).NodeName == tNode.NodeName);
                }

                if (tNode.NodeName170 != null && tNode.NodeName170 != string.Empty)
                {
                    query = query.Where(myCacheItem => ((TreeNode)myCacheItem).NodeName170 == tNode.NodeName170);
                }

                if (tNode.ParentID != null)
                {
                    query = query.Where(myCacheItem => ((TreeNode)myCacheItem).ParentID == tNode.ParentID);
                }

                if (tNode.NodeOrder != null)
                {
                    query = query.Where(myCacheItem => ((TreeNode)myCacheItem).NodeOrder == tNode.NodeOrder);
                }

                // When m_isActive is null, no condition on the active flag is added on this path.
                if (tNode.m_isActive != null)
                {
                    query = query.Where(myCacheItem => ((TreeNode)myCacheItem).m_isActive == tNode.m_isActive);
                }

                if (filterObj1 != null)
                {
                    NodeIDListFilter filter = filterObj1 as NodeIDListFilter;
                    if (filter != null)
                    {
                        // The filter holds ids as strings, so each cached NodeID is compared as
                        // its decimal text. NodeID 12 matches the string 12 but not 012, and an
                        // empty list matches nothing.
                        query = query.Where(myCacheItem => filter.p_NodeIDList.Contains(((TreeNode)myCacheItem).NodeID.Value.ToString()));
                    }
                    else
                    {
                        throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                    }
                }

                if (filterObj2 != null)
                {
                    OrderFilter filter = filterObj2 as OrderFilter;
                    if (filter != null)
                    {
                        // Sorting is applied after all Where calls. An OrderBy value not listed
                        // falls back to node_id, the same as in GetFromStorage.
                        switch (filter.p_order_By)
                        {
                            case OrderBy.node_id:
                                query = query.OrderBy(myCacheItem => ((TreeNode)myCacheItem).NodeID);
                                break;
                            case OrderBy.node_order:
                                query = query.OrderBy(myCacheItem => ((TreeNode)myCacheItem).NodeOrder);
                                break;
                            case OrderBy.node_id_and_node_order:
                                // ThenBy keeps the node_id order and uses node_order only to break
                                // ties between equal ids.
                                query = query.OrderBy(myCacheItem => ((TreeNode)myCacheItem).NodeID).ThenBy(myCacheItem => ((TreeNode)myCacheItem).NodeOrder);
                                break;
                            default:
                                query = query.OrderBy(myCacheItem => ((TreeNode)myCacheItem).NodeID);
                                break;
                        }
                    }
                    else
                    {
                        throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                    }
                }

                // New TreeNode objects are constructed from the matched entries, and those are
                // returned instead of the cache entries themselves.
                List<object> resultList = new List<object>();
                
                foreach (TreeNode myTNode in query)
                {
                    resultList.Add(new TreeNode(myTNode));
                }

                return resultList;
            }
            else
            {
                return GetFromStorage(entity, filterObj1, filterObj2);
            }
        }
        
        // Execute Select * from TreeNode where [entity.id] and node_key = TreeNode and active = true
        // return List<object> of TreeNode
        public List<object> GetFromStorage(object entity, object filterObj1, object filterObj2)
        {
            List<Object> tnList = new List<Object>();
            System.Data.IDataReader reader = null;
            
            // Decides whether the next condition starts with where or and. Each block below sets
            // it to true after appending its condition.
            bool isWhereClauseExist = false;

            PersistenceFacade.GetInstance.CallDepth += 1;

            //
            // read the TreeNode
            //
            TreeNode tNode = entity as TreeNode;
            if (tNode == null) throw new Exception("Passed entity object is not of TreeNode type");

            // For a node with only NodeID 7 and NodeName A set, the text becomes: select * from
            // tbl_mast_nodes where node_id='7' and node_name='A' and node_key=<TreeNode key> and
            // active=true.
            string query = string.Format("select * from {0} ", m_tableName);

            if (tNode.NodeID != null)
            {
                if (!isWhereClauseExist)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                // The id is written as a quoted literal, which PostgreSQL converts to the integer
                // type of the column.
                query += string.Format("node_id='{0}' ", tNode.NodeID);
                isWhereClauseExist = true;
            }

            if (tNode.NodeName != null && tNode.NodeName != string.Empty)
            {
                if (!isWhereClauseExist)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                // Single quotes are doubled so the name stays inside its SQL literal; for example,
                // it's becomes it''s.
                query += string.Format("node_name='{0}' ", tNode.NodeName.Replace("'", "''"));
                isWhereClauseExist = true;
            }

            if (tNode.NodeName170 != null && tNode.NodeName170 != string.Empty)
            {
                if (!isWhereClauseExist)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("node_name_170='{0}' ", tNode.NodeName170.Replace("'", "''"));
                isWhereClauseExist = true;
            }

            if (tNode.ParentID != null)
            {
                if (!isWhereClauseExist)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("node_parentid='{0}' ", tNode.ParentID);
                isWhereClauseExist = true;
            }

            if (tNode.NodeOrder != null)
            {
                if (!isWhereClauseExist)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("node_order='{0}' ", tNode.NodeOrder);
                isWhereClauseExist = true;
            }

            if (tNode.m_guid != Guid.Empty)
            {
                if (!isWhereClauseExist)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("uid='{0}' ", tNode.m_guid);
                isWhereClauseExist = true;
            }

            // node_key is added unconditionally, so only rows of the TreeNode type are read,
            // whatever else the entity sets.
            if (!isWhereClauseExist)
            {
                query += string.Format("where ");
            }
            else
            {
                query += string.Format("and ");
            }
            query += string.Format("node_key={0} ", (int)NodeBusinessLogic.TreeNodeTypes.TreeNode);
            isWhereClauseExist = true;

            // A set m_isActive formats as True or False, which PostgreSQL reads as boolean
            // keywords. A null value restricts the result to active rows.
            if (tNode.m_isActive != null)
            {
                if (!isWhereClauseExist)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("active={0} ", tNode.m_isActive);
                isWhereClauseExist = true;
            }
            else
            {
                if (!isWhereClauseExist)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("active=true ");
                isWhereClauseExist = true;
            }

            if (filterObj1 != null)
            {
                NodeIDListFilter filter = filterObj1 as NodeIDListFilter;
                if (filter != null)
                {
                    if (!isWhereClauseExist)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    // Each id is quoted and its quotes doubled. For example, the ids 3 and 5
                    // become node_id in ('3','5'). A null id becomes ''. An empty list matches no
                    // node, as on the cached path.
                    if (filter.p_NodeIDList.Length == 0) { query += "false "; }
                    else { query += string.Format("node_id in ('{0}') ", string.Join("','", filter.p_NodeIDList.Select(id => (id ?? string.Empty).Replace("'", "''")))); }
                    isWhereClauseExist = true;
                }
                else
                {
                    throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                }
            }

            // The order clause is appended after every condition, because SQL requires the where
            // part to come before order by.
            if (filterObj2 != null)
            {
                OrderFilter filter = filterObj2 as OrderFilter;
                if (filter != null)
                {
                    string orderByStr = null;

                    switch (filter.p_order_By)
                    {
                        case OrderBy.node_id:
                            orderByStr = "node_id";
                            break;
                        case OrderBy.node_order:
                            orderByStr = "node_order";
                            break;
                        case OrderBy.node_id_and_node_order:
                            orderByStr = "node_id, node_order";
                            break;
                        default:
                            orderByStr = "node_id";
                            break;
                    }

                    query += string.Format("order by {0} ", orderByStr);
                }
                else
                {
                    throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                }
            }

            try
            {
                reader = m_dataAccess.ExecuteReader(query, true);

                // Rows read here are also added to the cache, but m_data_sync is not set here, so
                // later calls keep going to the database until the parameterless Get runs.
                while (reader.Read())
                {
                    tNode = new TreeNode();

                    tNode.NodeID = Convert.ToInt32(reader["node_id"].ToString());
                    tNode.NodeName = reader["node_name"].ToString();
                    tNode.NodeName170 = reader["node_name_170"].ToString();
                    tNode.ParentID = Convert.ToInt32(reader["node_parentid"].ToString());
                    tNode.NodeOrder = Convert.ToInt32(reader["node_order"].ToString());
                    tNode.m_guid = new Guid(reader["uid"].ToString());
                    tNode.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));

                    tnList.Add(tNode);

                    if (!cacheList.ContainsKey(tNode.m_guid.ToString()))
                    {
                        cacheList.Add(tNode.m_guid.ToString(), new TreeNode(tNode));
                    }
                }

                reader.Close();

                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get TreeNode with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + ex, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + ex);
            }
            finally
            {
                if (reader != null) reader.Close();

                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

            return tnList;
        }
        
        // Execute Select * from TreeNode where uid = guid
        // return TreeNode
        // Lazyness is not implemented
        public override Object GetFromStorage(Guid guid)
        {
            System.Data.IDataReader reader = null;
            TreeNode tNode = null;

            int count = 0;

            PersistenceFacade.GetInstance.CallDepth += 1;

            // The uid alone selects the row. Neither node_key nor active is checked, so an
            // inactive node is returned as well.
            string query = string.Format("select * from {0} where uid='{1}';", m_tableName , guid);

            try
            {
                reader = m_dataAccess.ExecuteReader(query, true);

                // Each row read replaces tNode, and count records how many rows matched. tNode
                // stays null when no row matched.
                while (reader.Read())
                {
                    tNode = new TreeNode();

                    tNode.NodeID = Convert.ToInt32(reader["node_id"].ToString());
                    tNode.NodeName = reader["node_name"].ToString();
                    tNode.NodeName170 = reader["node_name_170"].ToString();
                    tNode.ParentID = Convert.ToInt32(reader["node_parentid"].ToString());
                    tNode.NodeOrder = Convert.ToInt32(reader["node_order"].ToString());
                    tNode.m_guid = new Guid(reader["uid"].ToString());
                    tNode.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));

                    ++count;
                }

                reader.Close();

                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get TreeNode with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + ex, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + ex);
            }
            finally
            {
                if (reader != null) reader.Close();

                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

            // Uniqueness is checked after the reader is closed. More than one row is logged and
            // thrown, and the message names the guid of the last row read.
            if (count > 1)
            {
                Log.Instance.LogMsg(String.Format("Record with GUID {0} was not unique!", tNode.m_guid), Log.Level.Error);
                throw new Exception(String.Format("Record with GUID {0} was not unique!", tNode.m_guid));
            }

            // A found node is added to the cache under its guid text. A null result is returned as
            // it is.
            if (tNode != null)
            {
                cacheList.Add(tNode.m_guid.ToString(), new TreeNode(tNode));
            }
            
            return tNode;
        }

        public override void Set(Object obj)
        {
            TreeNode tNode = obj as TreeNode;
            if (tNode == null) throw new Exception("Passed object is not of TreeNode type");

            String query = null;
            // Set always stores the node as active, on both insert and update, so a saved node is
            // active afterwards.
            tNode.m_isActive = true;

            // An empty guid marks a node that has never been stored. Any other guid is treated as
            // an existing row and updated by uid.
            if (tNode.m_guid == System.Guid.Empty)
            {
                // The new guid is assigned before the insert and is cleared again if the insert
                // throws, so a later Set on the same object takes the insert path again.
                tNode.m_guid = System.Guid.NewGuid();
                bool inserted = false;

                try
                {
                    // A null NodeName170 formats as empty text, so node_name_170 is stored as ''
                    // rather than NULL. NodeName has no such check, and a null NodeName throws
                    // inside this try.
                    string nodeName170ToSave = null;
                    if (tNode.NodeName170 != null)
                    {
                        nodeName170ToSave = tNode.NodeName170.Replace("'", "''");
                    }
                    
                    // node_id is left out of the column list so the sequence default declared in
                    // CreateTable fills it.
                    query = "insert into {0} ( node_name, node_name_170, node_parentid, node_key, node_order, uid, active) values ('{1}','{2}',{3},{4},'{5}','{6}',{7});";

                    query = string.Format(query, m_tableName, tNode.NodeName.Replace("'", "''"), nodeName170ToSave, tNode.ParentID, (int)tNode.TreeNodeType, tNode.NodeOrder, tNode.m_guid, tNode.m_isActive);
                    

                    m_dataAccess.ExecuteNonQuery(query, true);
                    // Set once the insert has succeeded, so a failure while reading the row back
                    // keeps the new guid, which now names a stored row.
                    inserted = true;

                    Log.Instance.LogMsg("TreeNodeMapper - node inserted to DB " + this.m_dataAccess.p_Database.DbType + " info " + tNode.ToString(), Log.Level.Verbose);
                    // update the id
                    TreeNode tempNodeInfo = (TreeNode)this.Get(tNode.m_guid);
                    // Reading the row back by guid is how this method learns the node_id that the
                    // sequence generated.
                    tNode.NodeID = tempNodeInfo.NodeID;

                    // update the chache
                    if (cacheList.ContainsKey(tempNodeInfo.m_guid.ToString()))
                    {
                        // The cache entry is built from the row as read back, replacing any
                        // earlier entry stored under the same guid.
                        cacheList[tempNodeInfo.m_guid.ToString()] = new TreeNode(tempNodeInfo);
                    }
                    else
                    {
                        cacheList.Add(tempNodeInfo.m_guid.ToString(), new TreeNode(tempNodeInfo));
                    }
                }
                catch (Exception ex)
                {
                    if (!inserted)
                    {
                        tNode.m_guid = System.Guid.Empty;
                    }
                    // Only the inner exception's message is kept, together with the query text
                    // that failed.
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
                }
            }
            else
            {
                try
                {
                    string nodeName170ToSave = null;
                    if (tNode.NodeName170 != null)
                    {
                        nodeName170ToSave = tNode.NodeName170.Replace("'", "''");
                    }

                    // Every column except node_id is rewritten from the object, and the row is
                    // found by uid, so an update never changes node_id.
                    query = "update {0} set node_name='{1}', node_name_170='{2}', node_parentid='{3}', node_key='{4}', node_order='{5}', active={6} where uid='{7}';";

                    query = string.Format(query, m_tableName, tNode.NodeName.Replace("'", "''"), (nodeName170ToSave == null) ? string.Empty : nodeName170ToSave, tNode.ParentID, (int)tNode.TreeNodeType, tNode.NodeOrder, tNode.m_isActive, tNode.m_guid);

                    m_dataAccess.ExecuteNonQuery(query, true);

                    Log.Instance.LogMsg("TreeNodeMapper - node updated to DB " + this.m_dataAccess.p_Database.DbType + " info " + tNode.ToString(), Log.Level.Verbose);

                    // update the cache
                    if (cacheList.ContainsKey(tNode.m_guid.ToString()))
                    {
                        // The cache entry for this guid is replaced, or added if the guid was not
                        // cached yet.
                        cacheList[tNode.m_guid.ToString()] = new TreeNode(tNode);
                    }
                    else
                    {
                        cacheList.Add(tNode.m_guid.ToString(), new TreeNode(tNode));
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
                }
            }
        }

        // Delete the TreeNode from DB based on Guid (always a hard delete)
        public override void Remove(Object obj, Boolean isRealDelete)
        {
            String query = null;
            isRealDelete = true;

            TreeNode tNode = obj as TreeNode;
            if (tNode == null) throw new Exception("Passed object is not of TreeNode type");
            Log.Instance.LogMsg(string.Format("Force hard delete of TreeNode where uid = '{0}'", tNode.m_guid), Log.Level.Warning);

            if (isRealDelete)
            {
                try
                {
                    // The guid is formatted in its standard hyphenated form, which PostgreSQL
                    // accepts as a uuid literal.
                    query = string.Format("delete from {0} where uid = '{1}'", this.m_tableName, tNode.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // The cache entry is removed only after the delete statement has returned
                    // without throwing.
                    if (cacheList.ContainsKey(tNode.m_guid.ToString()))
                    {
                        cacheList.Remove(tNode.m_guid.ToString());
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, ex.Message));
                }
            }
            else
            {
                tNode.m_isActive = false;
                
                try
                {
                    query = string.Format("update {0} set active={1} where uid='{2}'", this.m_tableName, tNode.m_isActive, tNode.m_guid);

                    m_dataAccess.ExecuteNonQuery(query, true);

                    if (cacheList.ContainsKey(tNode.m_guid.ToString()))
                    {
                        cacheList[tNode.m_guid.ToString()] = new TreeNode(tNode);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
                }
            }

        }

        /// <summary>
        /// With a GuidListFilter, every listed uid is deleted in one statement. Without a filter,
        /// the node's own guid goes through the two-argument Remove, and a node with an empty guid
        /// throws.
        /// </summary>
        public override void Remove(Object obj, Object objFilter, Boolean isRealDelete)
        {
            TreeNode tNode = obj as TreeNode;
            if (tNode == null) throw new Exception("Passed object is not of TreeNode type");

            GuidListFilter guidListFilter = null;
            if (objFilter != null)
            {
                guidListFilter = objFilter as GuidListFilter;
                if (guidListFilter == null) throw new Exception("Passed objFilter object type does not correspond to one of filter object type.");
            }
            else
            {
                if (tNode.m_guid != Guid.Empty)
                {
                    Remove(obj, isRealDelete);
                    return;
                }
                else
                {
                    throw new Exception("Passed object has no Guid");
                }
            }

            String query = null;
            isRealDelete = true;

            Log.Instance.LogMsg(string.Format("Force hard delete of TreeNode where uid in ('{0}')", string.Join("','", guidListFilter.p_GuidList)), Log.Level.Warning);

            if (isRealDelete)
            {
                try
                {
                    // Each guid string is quoted and its quotes doubled. For example, the strings
                    // a and b yield uid in ('a','b'), and a null entry becomes ''.
                    query = string.Format("delete from {0} where uid in ('{1}')", this.m_tableName, string.Join("','", guidListFilter.p_GuidList.Select(uid => (uid ?? string.Empty).Replace("'", "''"))));

                    m_dataAccess.ExecuteNonQuery(query, true);
                    
                    // Cache keys are Guid.ToString() text, so only filter strings in that same
                    // lowercase hyphenated form find and evict their entry.
                    for (int i = 0; i < guidListFilter.p_GuidList.Length; ++i)
                    {
                        if (cacheList.ContainsKey(guidListFilter.p_GuidList[i]))
                        {
                            cacheList.Remove(guidListFilter.p_GuidList[i]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, ex.Message));
                }
            }
            else
            {
                try
                {
                    query = string.Format("update {0} set active={1} where uid in ('{2}')", this.m_tableName, false, string.Join("','", guidListFilter.p_GuidList.Select(uid => (uid ?? string.Empty).Replace("'", "''"))));

                    m_dataAccess.ExecuteNonQuery(query, true);

                    for (int i = 0; i < guidListFilter.p_GuidList.Length; ++i)
                    {
                        if (cacheList.ContainsKey(guidListFilter.p_GuidList[i]))
                        {
                            cacheList.Remove(guidListFilter.p_GuidList[i]);
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
                }
            }
        }

        /// <summary>
        /// A failed drop is logged as a warning and creation still runs. A failed create is logged
        /// as an error and rethrown.
        /// </summary>
        public override void RecreateTable()
        {
            try
            {
                this.DropTable();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Warning);
            }

            try
            {
                this.CreateTable();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                throw ex;
            }
        }

        public void CreateTable()
        {
            string query = null;

            // The sequence is created before the table because the node_id column default refers
            // to it by name.
            try 
            { 
                // Create sequence
                query = string.Format("CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;", m_sequenceName);
                query += string.Format("ALTER TABLE {0} OWNER TO postgres;", m_sequenceName);

                // Create TreeNode table
                query += string.Format("CREATE TABLE {0} (  node_id integer NOT NULL DEFAULT nextval('{1}'::regclass), ", m_tableName, m_sequenceName);
                // node_name holds at most 50 characters and node_name_170 at most 12. Longer
                // values sent by Set make PostgreSQL reject the insert or update.
                query += string.Format("node_name character varying(50) NOT NULL,  node_name_170 character varying(12),  node_parentid integer,  node_key smallint NOT NULL,  node_order integer NOT NULL, uid uuid, active boolean DEFAULT true,  CONSTRAINT pk_mast_nodes PRIMARY KEY (node_id))WITH (OIDS=FALSE);");
                query += string.Format("ALTER TABLE tbl_mast_nodes OWNER TO postgres;");

                // All statements are sent as one semicolon-separated text in a single call.
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }
        }
        public void DropTable()
        {
            string query = null;

            try
            {
                // The table is dropped before the sequence because the node_id default depends on
                // the sequence, and PostgreSQL refuses to drop a sequence while such a default
                // still uses it.
                query = string.Format("DROP TABLE IF EXISTS {0};", m_tableName);
                query += string.Format("DROP SEQUENCE IF EXISTS {0};", m_sequenceName);
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception ex)
            {
                // The thrown message includes the full drop text that was being run.
                throw new Exception(string.Format("Exception during remove of table {0}: {1}", query, ex.Message));
            }
        }

        //
        // static properties
        //
        public static String className { get { return m_className; } }
    }
}
