/*
 * Maps DatabaseNode objects to and from a PostgreSQL table of tree nodes, building SQL text with
 * String.Format and running it through a DataAccess instance. Every read turns rows into
 * DatabaseNode objects and stores copies in the inherited cacheList, keyed by the guid's string
 * form. After the parameterless Get has loaded all active database-type nodes, it sets
 * m_data_sync, and from then on the entity-based Get answers from that cache instead of querying.
 * Set inserts or updates depending on whether the node already has a guid, and the Remove
 * overloads delete rows and evict them from the cache. Each read raises PersistenceFacade's
 * CallDepth on entry and lowers it in a finally block, so it can be compared against
 * LazynessLevel.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.Linq;
using RentaZo.Persistency.Model;
using RentaZo.Node;
using RentaZo.Persistency.Model.Filters;
using System.Data;
using RentaZo.Database;


namespace RentaZo.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// Uses cacheList and m_data_sync from PersistenceLayerMapper, so the cache and the sync flag
    /// persist across calls on the same mapper instance.
    /// </summary>
    class DatabaseNodeMapper : PersistenceLayerMapper
    {
        /// <summary>
        /// Created once by the constructor and shared by every query and command in this class.
        /// </summary>
        private DataAccess m_dataAccess;

        private string m_tableName = "tbl_mast_nodes";

        /// <summary>
        /// Supplies node_id values through the column default that CreateTable declares, and is
        /// dropped together with the table in DropTable.
        /// </summary>
        private string m_sequenceName = "seq_nodeid";

        private static string m_className = "DatabaseNode";

        /// <summary>
        /// Static, so callers can read the "DatabaseNode" key without creating a mapper, whose
        /// constructor opens a database connection.
        /// </summary>
        public static string className
        {
            get
            {
                return m_className;
            }
        }

        /// <summary>
        /// If DataAccess cannot be built, the failure is logged and rethrown with the original
        /// exception as the inner exception, so no mapper exists without a data access object.
        /// </summary>
        public DatabaseNodeMapper()
        {
            try
            {
                m_dataAccess = new DataAccess();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Fail to connect PostGreSQL database.", Log.Level.Error);

                throw new Exception("Can not connect to specified PostGreSQL Database.", e);
            }
        }

        /// <summary>
        /// Wraps each value in single quotes, doubles any embedded quote and turns null into an
        /// empty string, then joins the results with commas. For example, "7", "O'Neil" and null
        /// become '7','O''Neil',''. An empty sequence yields an empty string, so the caller decides
        /// what an empty list means.
        /// </summary>
        private static string QuoteList(IEnumerable<string> values)
        {
            return String.Join(",", values.Select(value => "'" + (value ?? String.Empty).Replace("'", "''") + "'"));
        }

        /// <summary>
        /// Loads every active node of the Database tree type, returns fresh objects and caches
        /// separate copies, so later edits by the caller do not change the cache.
        /// </summary>
        public override List<Object> Get()
        {
            List<Object> list = new List<Object>();
            IDataReader reader = null;

            DatabaseNode databasenode;

            // Raised before the try and lowered in its finally block, so the depth stays balanced
            // even when the query or the lazyness check throws.
            PersistenceFacade.GetInstance.CallDepth += 1;

            string query = String.Format("select * from {0} where node_key={1} and active=true;", m_tableName, ((int)NodeBusinessLogic.TreeNodeTypes.Database));

            try
            {
                reader = m_dataAccess.ExecuteReader(query, true);

                while (reader.Read())
                {
                    databasenode = new DatabaseNode();
                    // A NULL column reads back as an empty string after ToString, which
                    // Convert.ToInt32 rejects, so one such row fails the whole read through the
                    // catch below.
                    databasenode.NodeID = Convert.ToInt32(reader["node_id"].ToString());
                    databasenode.NodeName = reader["node_name"].ToString();
                    databasenode.NodeName170 = reader["node_name_170"].ToString();
                    databasenode.ParentID = Convert.ToInt32(reader["node_parentid"].ToString());
                    databasenode.NodeOrder = Convert.ToInt32(reader["node_order"].ToString());
                    databasenode.m_guid = new Guid(reader["uid"].ToString());
                    // The boolean column goes through Convert.ToInt32 first; true becomes 1 and
                    // then true again.
                    databasenode.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));

                    list.Add(databasenode);

                    // An entry that is already cached is kept as it is, so rows read again do not
                    // overwrite copies cached earlier.
                    if (!cacheList.ContainsKey(databasenode.m_guid.ToString()))
                    {
                        cacheList.Add(databasenode.m_guid.ToString(), new DatabaseNode(databasenode));
                    }
                }

                reader.Close();

                // Set only after every row has been read without error. From here on, Get(entity,
                // …) serves results from cacheList.
                m_data_sync = true;

                // With CallDepth at 1 after the increment, any LazynessLevel of 2 or more makes
                // this throw. That happens after m_data_sync is already true, and the catch wraps
                // this exception like any other.
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NodeBase with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                // The new exception carries the full text of the old one but not the old exception
                // as its inner exception.
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);

                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

            return list;
        }

        public override List<object> Get(object entity)
        {
            return Get(entity, null);
        }

        /// <summary>
        /// Routes a single filter by its runtime type: a NodeIDListFilter fills the first filter
        /// slot, an OrderFilter fills the second, null fills neither, and any other type throws.
        /// </summary>
        public override List<object> Get(object entity, object filterObj)
        {
            if (filterObj == null)
            { return Get(entity, null, null); }

            NodeIDListFilter filter = filterObj as NodeIDListFilter;
            if (filter != null) { return Get(entity, filter, null); }

            OrderFilter orderByFilter = filterObj as OrderFilter;
            if (orderByFilter != null) { return Get(entity, null, orderByFilter); }

            throw new Exception( "Passed filter object does not correspond to one of filter object type.");
        }

        /// <summary>
        /// Non-empty fields of the entity act as criteria combined with AND. The result comes from
        /// the cache once m_data_sync is set and from the database otherwise; filterObj1 must be a
        /// NodeIDListFilter and filterObj2 an OrderFilter when they are given.
        /// </summary>
        public override List<object> Get(object entity, object filterObj1, object filterObj2)
        {
            DatabaseNode databasenodeEntity = entity as DatabaseNode;
            if (databasenodeEntity == null)
            {
                throw new Exception("Passed entity object is not of DatabaseNode type");
            }

            if (m_data_sync)
            {

                // Every criterion below is a further Where on this deferred query, so nothing is
                // evaluated until the loop that copies the results.
                IEnumerable<object> vanilla_qry = from myCacheItem in cacheList.Values select myCacheItem;

                // Guid.Empty means "no guid criterion", the same convention that GetFromStorage
                // and Set use.
                if (databasenodeEntity.m_guid != Guid.Empty)
                {
                    vanilla_qry = vanilla_qry.Where(myCacheItem => ((DatabaseNode)myCacheItem).m_guid == databasenodeEntity.m_guid);
                }

                if (databasenodeEntity.NodeID != null)
                {
                    vanilla_qry = vanilla_qry.Where(myCacheItem => ((DatabaseNode)myCacheItem).NodeID == databasenodeEntity.NodeID);
                }
                // An empty name counts as no criterion, just like null.
                if ((databasenodeEntity.NodeName != null) && (databasenodeEntity.NodeName != String.Empty))
                {
                    vanilla_qry = vanilla_qry.Where(myCacheItem => ((DatabaseNode)myCacheItem).NodeName == databasenodeEntity.NodeName);
                }
                if ((databasenodeEntity.NodeName170 != null) && (databasenodeEntity.NodeName170 != String.Empty))
                {
                    vanilla_qry = vanilla_qry.Where(myCacheItem => ((DatabaseNode)myCacheItem).NodeName170 == databasenodeEntity.NodeName170);
                }
                if (databasenodeEntity.ParentID != null)
                {
                    vanilla_qry = vanilla_qry.Where(myCacheItem => ((DatabaseNode)myCacheItem).ParentID == databasenodeEntity.ParentID);
                }
                if (databasenodeEntity.NodeOrder != null)
                {
                    vanilla_qry = vanilla_qry.Where(myCacheItem => ((DatabaseNode)myCacheItem).NodeOrder == databasenodeEntity.NodeOrder);
                }
                // A null m_isActive adds no condition here, whereas GetFromStorage then requires
                // active=true.
                if (databasenodeEntity.m_isActive != null)
                {
                    vanilla_qry = vanilla_qry.Where(myCacheItem => ((DatabaseNode)myCacheItem).m_isActive == databasenodeEntity.m_isActive);
                }
                #region filterObj1

                if (filterObj1 != null)
                {
                    NodeIDListFilter nodeIDListFilter = filterObj1 as NodeIDListFilter;
                    if (nodeIDListFilter != null)
                    {
                        // Compares the cached NodeID's decimal text with the list entries as exact
                        // strings, so "7" matches node 7 but "07" does not. An empty list matches
                        // nothing.
                        vanilla_qry = vanilla_qry.Where(myCacheItem => nodeIDListFilter.p_NodeIDList.Contains(((DatabaseNode)myCacheItem).NodeID.Value.ToString()));
                    }
                    else
                    {
                        throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                    }
                }
                #endregion

                #region filterObj2

                if (filterObj2 != null)
                {
                    OrderFilter orderByFilter = filterObj2 as OrderFilter;
                    if (orderByFilter != null)
                    {
                        // Unknown OrderBy values fall back to ordering by NodeID, the same as the
                        // SQL branch in GetFromStorage.
                        switch (orderByFilter.p_order_By)
                        {
                            case OrderBy.node_id:
                                vanilla_qry = vanilla_qry.OrderBy(myCacheItem => ((DatabaseNode)myCacheItem).NodeID);
                                break;
                            case OrderBy.node_order:
                                vanilla_qry = vanilla_qry.OrderBy(myCacheItem => ((DatabaseNode)myCacheItem).NodeOrder);
                                break;
                            case OrderBy.node_id_and_node_order:
                                // Sorts by NodeID first and uses NodeOrder only among equal
                                // NodeIDs.
                                vanilla_qry = vanilla_qry.OrderBy(myCacheItem => ((DatabaseNode)myCacheItem).NodeID).ThenBy(myCacheItem => ((DatabaseNode)myCacheItem).NodeOrder);
                                break;

                            default:
                                vanilla_qry = vanilla_qry.OrderBy(myCacheItem => ((DatabaseNode)myCacheItem).NodeID);
                                break;
                        }
                    }
                    else
                    {
                        throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                    }
                }
                #endregion

                List<Object> list = new List<object>();

                // Returns copies, so callers cannot change cached objects through the list.
                foreach (DatabaseNode item in vanilla_qry)
                {
                    list.Add(new DatabaseNode(item));
                }
                return list;
            }
            // Reached only while m_data_sync is still false, that is, before the parameterless Get
            // has succeeded.
            return GetFromStorage(entity, filterObj1, filterObj2);
        }

        /// <summary>
        /// Builds one SELECT from the entity's non-empty fields and the optional filters.
        /// appendAndRequired records whether "where" has been written yet, so each later condition
        /// starts with "and". For example, NodeName "A'b" and ParentID 3 with no filters produce:
        /// select * from tbl_mast_nodes where node_name='A''b' and node_parentid='3' and
        /// node_key=&lt;Database type value&gt; and active=true. Rows are cached as copies, but
        /// this path does not set m_data_sync.
        /// </summary>
        public List<object> GetFromStorage(object entity, object filterObj1, object filterObj2)
        {
            List<Object> list = new List<object>();
            IDataReader reader = null;
            Boolean appendAndRequired = false;

            PersistenceFacade.GetInstance.CallDepth += 1;

            DatabaseNode databasenodeEntity = entity as DatabaseNode;
            if (databasenodeEntity == null)
            {
                throw new Exception("Passed entity object is not of DatabaseNode type");
            }

            // Every fragment ends with a space, so the next fragment can be appended directly.
            String query = String.Format("select * from {0} ", m_tableName);

            #region Entity conditions

            if (databasenodeEntity.NodeID != null)
            {
                if (!appendAndRequired) 
                {
                    query += String.Format("where ");
                }
                else
                {
                    query += String.Format("and ");
                }

                // The integer is written inside quotes, and PostgreSQL converts the quoted literal
                // to the integer column type.
                query += String.Format("node_id='{0}' ", databasenodeEntity.NodeID);
                appendAndRequired = true;
            }
            if ((databasenodeEntity.NodeName != null) && (databasenodeEntity.NodeName != String.Empty))
            {
                if (!appendAndRequired )
                {
                    query += String.Format("where ");
                }
                else
                {
                    query += String.Format("and ");
                }

                // Doubling single quotes keeps a name such as O'Neil inside the string literal.
                query += String.Format("node_name='{0}' ", databasenodeEntity.NodeName.Replace("'", "''"));
                appendAndRequired = true;
            }
            if ((databasenodeEntity.NodeName170 != null) && (databasenodeEntity.NodeName170 != String.Empty))
            {
                if (!appendAndRequired)
                {
                    query += String.Format("where ");
                }
                else
                {
                    query += String.Format("and ");
                }

                query += String.Format("node_name_170='{0}' ", databasenodeEntity.NodeName170.Replace("'", "''"));
                appendAndRequired = true;
            }

            if (databasenodeEntity.ParentID != null)
            {
                if (!appendAndRequired)
                {
                    query += String.Format("where ");
                }
                else
                {
                    query += String.Format("and ");
                }

                query += String.Format("node_parentid='{0}' ", databasenodeEntity.ParentID);
                appendAndRequired = true;
            }
            if (databasenodeEntity.NodeOrder != null)
            {
                if (!appendAndRequired)
                {
                    query += String.Format("where ");
                }
                else 
                {
                    query += String.Format("and ");
                }

                query += String.Format("node_order='{0}' ", databasenodeEntity.NodeOrder);
                appendAndRequired = true;
            }
            // Matches the uuid column by the guid's string form, and only when a guid has been
            // assigned.
            if (databasenodeEntity.m_guid != Guid.Empty)
            {
                if (!appendAndRequired)
                {
                    query += String.Format("where ");
                }
                else
                {
                    query += String.Format("and ");
                }

                query += String.Format("uid='{0}' ", databasenodeEntity.m_guid);
                appendAndRequired = true;
            }

            //force-only select node of type database-node
            if (!appendAndRequired)
            {
                // This condition is always added, so from here on appendAndRequired is true and
                // every later condition starts with "and".
                query += String.Format("where ");
            }
            else
            {
                query += String.Format("and ");
            }

            query += String.Format("node_key={0} ", ((int)NodeBusinessLogic.TreeNodeTypes.Database));
            appendAndRequired = true;

            //Select only active nodes
            if (databasenodeEntity.m_isActive != null)
            {
                if (!appendAndRequired)
                {
                    query += String.Format("where ");
                }
                else
                {
                    query += String.Format("and ");
                }

                // C# formats the value as True or False, and PostgreSQL accepts these boolean
                // literals in any case.
                query += String.Format("active={0} ", databasenodeEntity.m_isActive);
                appendAndRequired = true;
            }
            else
            {
                if (!appendAndRequired)
                {
                    query += String.Format("where ");
                }
                else
                {
                    query += String.Format("and ");
                }

                // With no active flag on the entity, only active rows are returned.
                query += String.Format("active=true ");
                appendAndRequired = true;
            }
            #endregion

            #region Filter Object 1 

            if (filterObj1 != null)
            {
                NodeIDListFilter nodeIDListFilter = filterObj1 as NodeIDListFilter;
                if (nodeIDListFilter != null)
                {
                    if (!appendAndRequired)
                    {
                        query += String.Format("where ");
                    }
                    else
                    {
                        query += String.Format("and ");
                    }

                    // An empty list matches no node, as on the cached path.
                    if (nodeIDListFilter.p_NodeIDList.Length == 0) { query += "false "; }
                    else { query += String.Format("node_id in ({0}) ", QuoteList(nodeIDListFilter.p_NodeIDList)); }
                    // Set even for the empty-list case, so any condition appended later still
                    // starts with "and".
                    appendAndRequired = true;
                }
                else
                {
                    throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                }
            }
            #endregion

            #region Filter Object 2 

            if (filterObj2 != null)
            {
                OrderFilter filterType2 = filterObj2 as OrderFilter;
                if (filterType2 != null)
                {
                    string orderby;
                    // Maps the enum to column names exactly as the cached path does, so both paths
                    // order results the same way.
                    switch (filterType2.p_order_By)
                    {
                        case OrderBy.node_id:
                            orderby = "node_id";
                            break;
                        case OrderBy.node_order:
                            orderby = "node_order";
                            break;
                        case OrderBy.node_id_and_node_order:
                            orderby = "node_id, node_order";
                            break;
                        default:
                            orderby = "node_id";
                            break;
                    }
                    // Appended after all conditions, so ORDER BY always comes last in the
                    // statement.
                    query += String.Format("order by {0} ", orderby);
                }
                else
                {
                    throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                }
            }
            #endregion

            try
            {
                reader = m_dataAccess.ExecuteReader(query, true);

                while (reader.Read())
                {
                    // The variable is reused for each row; the criteria object is no longer needed
                    // once the query text exists.
                    databasenodeEntity = new DatabaseNode();
                    databasenodeEntity.NodeID = Convert.ToInt32(reader["node_id"].ToString());
                    databasenodeEntity.NodeName = reader["node_name"].ToString();
                    databasenodeEntity.NodeName170 = reader["node_name_170"].ToString();
                    databasenodeEntity.ParentID = Convert.ToInt32(reader["node_parentid"].ToString());
                    databasenodeEntity.NodeOrder = Convert.ToInt32(reader["node_order"].ToString());
                    databasenodeEntity.m_guid = new Guid(reader["uid"].ToString());
                    databasenodeEntity.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));
                    list.Add(databasenodeEntity);

                    // As in the parameterless Get, an entry that is already cached is not
                    // replaced.
                    if (!cacheList.ContainsKey(databasenodeEntity.m_guid.ToString()))
                    {
                        cacheList.Add(databasenodeEntity.m_guid.ToString(), new DatabaseNode(databasenodeEntity));
                    }
                }

                reader.Close();

                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get DatabaseNode with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);

                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

            return list;
        }

        /// <summary>
        /// Reads one row by uid alone, with no node_key or active condition, so an inactive row is
        /// still returned. Zero rows give null and cache nothing; more than one row throws after
        /// the reader is closed.
        /// </summary>
        public override Object GetFromStorage(System.Guid guid)
        {
            IDataReader reader = null;
            DatabaseNode databasenode = null;
            Int32 count = 0;

            PersistenceFacade.GetInstance.CallDepth += 1;

            string query = String.Format("select * from {0} where uid='{1}';", m_tableName, guid);

            try
            {
                reader = m_dataAccess.ExecuteReader(query, true);

                while (reader.Read())
                {
                    databasenode = new DatabaseNode();
                    databasenode.NodeID = Convert.ToInt32(reader["node_id"].ToString());
                    databasenode.NodeName = reader["node_name"].ToString();
                    databasenode.NodeName170 = reader["node_name_170"].ToString();
                    databasenode.ParentID = Convert.ToInt32(reader["node_parentid"].ToString());
                    databasenode.NodeOrder = Convert.ToInt32(reader["node_order"].ToString());
                    databasenode.m_guid = new Guid(reader["uid"].ToString());
                    databasenode.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));
                    // Counts the rows so that a uid matching several rows can be reported below.
                    // databasenode then holds the last row read.
                    count++;
                }

                reader.Close();

                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get DatabaseNode with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);

                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

            // The uid column has no unique constraint in CreateTable, so uniqueness is checked
            // here at read time.
            if (count > 1)
            {
                Log.Instance.LogMsg(String.Format("Record with GUID {0} was not unique!", databasenode.m_guid), Log.Level.Error);
                throw new Exception(String.Format("Record with GUID {0} was not unique!", databasenode.m_guid));
            }

            if (databasenode != null)
            {
                // Caches a copy of the single row that was found.
                cacheList.Add(databasenode.m_guid.ToString(), new DatabaseNode(databasenode));
            }

            return databasenode;
        }

        /// <summary>
        /// Writes the node and always marks it active first, so saving an inactive node reactivates
        /// it. An empty guid means a new row: a guid is generated and the row is inserted. Any
        /// other guid updates the row with that uid. Either way, the cache ends up holding a copy
        /// of the saved state.
        /// </summary>
        public override void Set(object obj)
        {
            DatabaseNode databasenode = obj as DatabaseNode;
            if (databasenode == null)
            {
                throw new Exception("Passed object is not of DatabaseNode type");
            }

            //DatabaseNode default active true
            string query = null;
            databasenode.m_isActive = true;

            if (databasenode.m_guid == Guid.Empty)
            {
                // The guid is assigned before the insert so the new row can be found again by uid,
                // which is how the NodeID produced by the sequence is learned.
                databasenode.m_guid = Guid.NewGuid();
                bool inserted = false;
                try
                {
                    // A null NodeName170 becomes an empty string when formatted, so the column is
                    // stored as '' rather than NULL.
                    string node_name_170 = null;
                    if (databasenode.NodeName170 != null) 
                    {
                        node_name_170 = databasenode.NodeName170.Replace("'", "''");
                    }

                    // node_id is left out so the column default draws the next value from the
                    // sequence.
                    query = "insert into {0} ( node_name, node_name_170, node_parentid, node_key, node_order, uid, active) values ('{1}','{2}',{3},{4},'{5}','{6}',{7});";
                    // NodeName must not be null. Replace would throw before any SQL runs, the
                    // catch would report it and the guid would be cleared again.
                    query = String.Format(query, m_tableName, databasenode.NodeName.Replace("'", "''"), node_name_170, databasenode.ParentID, (int)databasenode.TreeNodeType, databasenode.NodeOrder, databasenode.m_guid, databasenode.m_isActive);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    // Marks the point after which the row exists. A failure while reading back or
                    // caching then keeps the guid, so a retry updates the row instead of inserting
                    // a second one.
                    inserted = true;
                    Log.Instance.LogMsg("DatabaseNodeMapper - node inserted to DB " + m_dataAccess.p_Database.DbType + " info " + databasenode.ToString(), Log.Level.Verbose);

                    // Reads the new row back by its guid and copies the NodeID the database
                    // assigned onto the caller's object.
                    NodeBase nodeBase = (DatabaseNode)Get(databasenode.m_guid);
                    databasenode.NodeID = nodeBase.NodeID;
                    if (cacheList.ContainsKey(nodeBase.m_guid.ToString()))
                    {
                        cacheList[nodeBase.m_guid.ToString()] = new DatabaseNode(databasenode);
                    }
                    else
                    {
                        cacheList.Add(nodeBase.m_guid.ToString(), new DatabaseNode(databasenode));
                    }
                }
                catch (Exception e)
                {
                    // A failed insert clears the guid again, so the next Set on the object inserts it.
                    if (!inserted) { databasenode.m_guid = Guid.Empty; }
                    // Only the query text and the message survive; the original exception is not
                    // attached.
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                try
                {
                    string node_name_170 = null;
                    if (databasenode.NodeName170 != null) 
                    {
                        node_name_170 = databasenode.NodeName170.Replace("'", "''");
                    }

                    // Overwrites every column of the row with the given uid; node_id itself is
                    // never changed by an update.
                    query = "update {0} set node_name='{1}', node_name_170='{2}', node_parentid='{3}', node_key='{4}', node_order='{5}', active={6} where uid='{7}';";
                    query = String.Format(query, m_tableName, databasenode.NodeName.Replace("'", "''"), node_name_170, databasenode.ParentID, (int)databasenode.TreeNodeType, databasenode.NodeOrder, databasenode.m_isActive, databasenode.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    Log.Instance.LogMsg("DatabaseNodeMapper - node updated to DB " + m_dataAccess.p_Database.DbType + " info " + databasenode.ToString(), Log.Level.Verbose);

                    // The cache entry is replaced with a copy of what was just written.
                    if (cacheList.ContainsKey(databasenode.m_guid.ToString()))
                    {
                        cacheList[databasenode.m_guid.ToString()] = new DatabaseNode(databasenode);
                    }
                    else
                    {
                        cacheList.Add(databasenode.m_guid.ToString(), new DatabaseNode(databasenode));
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }

            int callDepth = PersistenceFacade.GetInstance.CallDepth;
            int lazynessLevel = PersistenceFacade.GetInstance.LazynessLevel;
        }

        /// <summary>
        /// Removes the row with the node's uid and then evicts its cache entry. The cache is
        /// touched only after the statement succeeds.
        /// </summary>
        public override void Remove(object obj, bool isRealDelete)
        {
            DatabaseNode databasenode = obj as DatabaseNode;
            if (databasenode == null)
            {
                throw new Exception("Passed object is not of DatabaseNode type");
            }

            // The argument is overwritten, so every call performs a hard delete and logs a warning
            // first.
            isRealDelete = true;
            Log.Instance.LogMsg(String.Format("Force hard delete of DatabaseNode where uid = '{0}'", databasenode.m_guid), Log.Level.Warning);

            string query = null;

            if (isRealDelete)
            {
                //Actual delete is performed
                try
                {
                    query = String.Format("delete from {0} where uid = '{1}'", m_tableName, databasenode.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);

                    if (cacheList.ContainsKey(databasenode.m_guid.ToString()))
                    {
                        cacheList.Remove(databasenode.m_guid.ToString());
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                //Soft delete as Active=false is performed
                databasenode.m_isActive = false;

                try
                {
                    query = String.Format("update {0} set active={1} where uid='{2}'", m_tableName, databasenode.m_isActive, databasenode.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);

                    if (cacheList.ContainsKey(databasenode.m_guid.ToString()))
                    {
                        cacheList.Remove(databasenode.m_guid.ToString());
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
        }

        /// <summary>
        /// Removes the nodes whose uids are listed in a GuidListFilter. Without a filter, a node
        /// that has a guid is removed through the single-object overload; a node without a guid
        /// throws. The entity is used only for that check.
        /// </summary>
        public override void Remove(object obj, object objFilter, bool isRealDelete)
        {
            DatabaseNode databasenode = obj as DatabaseNode;
            if (databasenode == null)
            {
                throw new Exception("Passed object is not of DatabaseNode type");
            }

            GuidListFilter filter = null;
            if (objFilter != null)
            {
                filter = objFilter as GuidListFilter;
                if (filter == null)
                {
                    throw new Exception("Passed objFilter object type does not correspond to one of filter object type.");
                }
            }
            else if (databasenode.m_guid != Guid.Empty)
            { Remove(obj, isRealDelete); return; }
            else
            {
                throw new Exception("Passed object has no Guid");
            }

            isRealDelete = true;
            // Both this method and the single-object overload set the flag to true, so every call
            // takes the delete branch.
            Log.Instance.LogMsg(String.Format("Force hard delete of DatabaseNode where uid in ('{0}')", String.Join("','", filter.p_GuidList)), Log.Level.Warning);

            string query = null;

            if (isRealDelete)
            {
                //Actual delete is performed
                try
                {
                    // Each guid string is quoted and escaped by QuoteList before going into the IN
                    // list.
                    query = String.Format("delete from {0} where uid in ({1})", m_tableName, QuoteList(filter.p_GuidList));
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // Cache keys are Guid.ToString() results (lowercase, hyphenated), so only
                    // filter entries written in that form evict their cached copy.
                    for (int i = 0; i < filter.p_GuidList.Length; i++)
                    {
                        if (cacheList.ContainsKey(filter.p_GuidList[i]))
                        {
                            cacheList.Remove(filter.p_GuidList[i]);
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                //Soft delete as Active=false is performed
                try
                {
                    query = String.Format("update {0} set active={1} where uid in ({2})", m_tableName, false, QuoteList(filter.p_GuidList));
                    m_dataAccess.ExecuteNonQuery(query, true);

                    for (int i = 0; i < filter.p_GuidList.Length; i++)
                    {
                        if (cacheList.ContainsKey(filter.p_GuidList[i]))
                        {
                            cacheList.Remove(filter.p_GuidList[i]);
                        }
                    }
                }
                catch (Exception e)
                {
                     throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
        }

        /// <summary>
        /// A failed drop is only logged as a warning, for instance when there is nothing to drop. A
        /// failed create is logged as an error and rethrown.
        /// </summary>
        public override void RecreateTable()
        {
            try
            {
                DropTable();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg(e.Message, Log.Level.Warning);
            }

            try
            {
                CreateTable();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg(e.Message, Log.Level.Error);
                throw e;
            }
        }

        /// <summary>
        /// Creates the sequence before the table because the node_id default refers to it through
        /// nextval. All statements are sent as a single batch.
        /// </summary>
        public void CreateTable()
        {
            string query = null;
            try
            {
                query = String.Format("CREATE SEQUENCE {0} " +
                                    "INCREMENT 1 " +
                                    " MINVALUE 1 " +
                                    " MAXVALUE 9223372036854775807 " +
                                    " START 1 " +
                                    " CACHE 1;" +
                                    "ALTER TABLE {0} OWNER TO postgres;"
                                   , m_sequenceName);

                query += String.Format("CREATE TABLE {0} ( " +
                                           " node_id integer NOT NULL DEFAULT nextval('{1}'::regclass), "
                                           , m_tableName, m_sequenceName);

                // Names are limited to 50 characters and node_name_170 to 12. node_key, node_order
                // and node_name are required, while active defaults to true.
                query += String.Format("node_name character varying(50) NOT NULL, " +
                                       " node_name_170 character varying(12), " +
                                       " node_parentid integer, " +
                                       " node_key smallint NOT NULL, " +
                                       " node_order integer NOT NULL, uid uuid, active boolean DEFAULT true, " +
                                       " CONSTRAINT pk_mast_nodes PRIMARY KEY (node_id))" +
                                       "WITH (OIDS=FALSE);" +
                                       "ALTER TABLE tbl_mast_nodes OWNER TO postgres;");

                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
            }
        }

        /// <summary>
        /// Drops the table before the sequence, because the node_id default depends on the
        /// sequence. IF EXISTS makes each drop a no-op when the object is missing.
        /// </summary>
        public void DropTable()
        {
            string query = null;
            try
            {
                query = String.Format("DROP TABLE IF EXISTS {0};", m_tableName);
                query += String.Format("DROP SEQUENCE IF EXISTS {0};", m_sequenceName);
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Exception during remove of table {0}: {1}", query, e.Message));
            }
        }
    }
}
