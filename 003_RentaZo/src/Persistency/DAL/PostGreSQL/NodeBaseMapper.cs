/*
 * Maps NodeBase objects to and from rows of the PostgreSQL table tbl_mast_nodes. Reads build SQL
 * text, run it through DataAccess.ExecuteReader and copy each row's columns into a new NodeBase,
 * while Set, Remove and the table functions run their statements through ExecuteNonQuery. Each row
 * read from the database is also stored in the inherited cacheList under its GUID string, and
 * writes and deletes update that cache after their statement succeeds. Once the filterless Get has
 * loaded the active rows it sets m_data_sync, and the three-argument Get then answers from
 * cacheList with LINQ instead of querying. The row-to-object mapping appears three times, so a
 * column change must be made in each copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RentaZo.Node;
using NpgsqlTypes;
using RentaZo.Database;
using RentaZo.Persistency.Model.Filters;

namespace RentaZo.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// Data mapper for NodeBase. The public overrides take plain object arguments, cast them, and
    /// throw a general Exception when an entity or filter has the wrong type.
    /// </summary>
    class NodeBaseMapper : PersistenceLayerMapper
    {
        /// <summary>
        /// The table name is spliced into every statement with String.Format. The trailing ALTER
        /// TABLE in CreateTable names tbl_mast_nodes literally, so changing this value alone leaves
        /// that statement on the old name.
        /// </summary>
        private string m_tableName = "tbl_mast_nodes";
        /// <summary>
        /// Sequence that supplies the node_id column default. CreateTable creates it before the
        /// table, and DropTable drops it after the table.
        /// </summary>
        private string m_sequenceName = "seq_nodeid";
        /// <summary>
        /// Name reported through the static className property, which can be read without an
        /// instance.
        /// </summary>
        private static string m_className = "NodeBase";
        /// <summary>
        /// Created once in the constructor and used by every statement this mapper instance runs.
        /// </summary>
        private DataAccess m_dataAccess;


        public static string className
        {
            get { return m_className; }
        }

        /// <summary>
        /// Creates the database access object up front, so a connection problem surfaces when the
        /// mapper is constructed. The failure is logged and rethrown with the original as inner
        /// exception.
        /// </summary>
        public NodeBaseMapper()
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


        // ***************************************************************************** //
        // ***                                                                       *** //
        // ***                   FUNCTIONS WITHOUT FILTERS                           *** //
        // ***                                                                       *** //
        // ***************************************************************************** //

        #region FUNCTIONS WITHOUT FILTERS


        public override List<object> Get()
        {
            // Loads every row with active=true and returns each one as a NodeBase. Any row whose
            // GUID is not yet in cacheList is added; entries already cached are kept as they are
            // and are not refreshed from the row.
            List<object> myNodeBaseList = new List<object>();
            IDataReader result = null;
            NodeBase myNodeBase = null;

            // Raised here and lowered in the finally block, so the facade's depth counter returns
            // to its earlier value even when the read throws.
            PersistenceFacade.GetInstance.CallDepth++;


            //query for items
            string query;
            query = String.Format(@"select * from {0} where active=true;", this.m_tableName);
            try
            {
                result = m_dataAccess.ExecuteReader(query, true);
                while (result.Read())
                {
                    // Get next line of returned results
                    myNodeBase = new NodeBase();

                    // Columns are read by name and parsed from their string form. node_key is cast
                    // back to the TreeNodeTypes enum from its number, which is the number Set
                    // writes with GetHashCode.
                    myNodeBase.NodeID = Convert.ToInt32(result["node_id"].ToString());
                    myNodeBase.NodeName = result["node_name"].ToString();
                    myNodeBase.NodeName170 = result["node_name_170"].ToString();
                    myNodeBase.ParentID = Convert.ToInt32(result["node_parentid"].ToString());
                    myNodeBase.TreeNodeType = (NodeBusinessLogic.TreeNodeTypes)Convert.ToInt32(result["node_key"].ToString());
                    myNodeBase.NodeOrder = Convert.ToInt32(result["node_order"].ToString());
                    myNodeBase.m_guid = new Guid(result["uid"].ToString());
                    // active is converted to an integer first and then to bool, so a true column
                    // gives 1 and then true.
                    myNodeBase.m_isActive = Convert.ToBoolean(Convert.ToInt32(result["active"]));

                    //add to the list
                    myNodeBaseList.Add(myNodeBase);



                    // ADD TO the local cache
                    if (!this.cacheList.ContainsKey(myNodeBase.m_guid.ToString()))
                    {
                        // The key is the GUID's lowercase hyphenated string from Guid.ToString().
                        // The cache receives a separate NodeBase built from the row, not the
                        // object placed in the returned list.
                        this.cacheList.Add(myNodeBase.m_guid.ToString(), new NodeBase(myNodeBase));
                    }
                }
                result.Close(); //BUG (the reader should be closed when the result iterator reaches the last item. Due to error in framework, this must be done by calling close explicitly.); See information http://msdn.microsoft.com/en-US/library/system.data.sqlclient.sqlcommand.executereader.aspx

                // From here on, the three-argument Get serves its results from cacheList instead
                // of querying the database.
                m_data_sync = true;  // cache contains data from DB

                // if only the first level of hierarchy should be read
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NodeBase with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                // The rethrown exception carries the original only as text in its message, not as
                // InnerException.
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (result != null)
                {
                    // This second Close also runs when Read or the column mapping throws, so the
                    // reader is closed on every path out of the method.
                    result.Close();
                }
                
                PersistenceFacade.GetInstance.CallDepth--;
            }
            return myNodeBaseList;
        } //end get()


        #endregion






        // ***************************************************************************** //
        // ***                                                                       *** //
        // ***                   FUNCTIONS WITH ONE FILTER                           *** //
        // ***                                                                       *** //
        // ***************************************************************************** //

        #region FUNCTIONS WITH ONE FILTER

        public override List<object> Get(object entity)
        {
            // Same as Get(entity, null), which forwards to the three-argument overload with no
            // filters.
            return this.Get(entity, null);
        }


        /// <summary>
        /// Routes a single filter into its slot of the three-argument Get by type. A
        /// NodeIDListFilter becomes the first filter and an OrderFilter the second; null means no
        /// filter, and any other type throws.
        /// </summary>
        public override List<object> Get(object entity, object filterObj)
        {
            if (filterObj == null)
            {
                return this.Get(entity, null, null);
            }

            // Called with NodeIDListFilter
            NodeIDListFilter myNodeFilter = filterObj as NodeIDListFilter;
            if (myNodeFilter != null)
            {
                return this.Get(entity, myNodeFilter, null);
            }


            // Called with OrderFilter
            OrderFilter myOrderFilter = filterObj as OrderFilter;
            if (myOrderFilter != null)
            {
                return this.Get(entity, null, myOrderFilter);
            }



            throw new Exception("Passed filter object does not correspond to one of filter object type.");
        }
        #endregion






        // ***************************************************************************** //
        // ***                                                                       *** //
        // ***                   FUNCTIONS WITH TWO FILTERS                          *** //
        // ***                                                                       *** //
        // ***************************************************************************** //
        #region FUNCTIONS WITH TWO FILTERS

        public override List<object> Get(object entity, object filterObj1, object filterObj2)
        {
            //try to read only from cache (if in sync)
            NodeBase myNodeBase = null;

            // A null entity means no field conditions. A non-null entity must be a NodeBase, and
            // each of its set fields becomes a match condition.
            if (entity != null)
            {
                myNodeBase = entity as NodeBase;

                if (myNodeBase == null)
                {
                    throw new Exception("Passed entity object is not of NodeBase type");
                }
            }

            // When m_data_sync is set, all filtering and ordering happen in memory over cacheList
            // and the database is not queried. Otherwise the call is handed to GetFromStorage with
            // the same arguments.
            if (this.m_data_sync == true)
            {
                // The query is deferred: each filter below wraps it in another where clause, and
                // nothing runs until the foreach near the end. All conditions combine with AND.
                // Example: an entity with ParentID 4 and NodeOrder 2 keeps only cached nodes that
                // have both ParentID 4 and NodeOrder 2.
                IEnumerable<object> results = from myCacheItem in this.cacheList.Values
                                              select myCacheItem;

                // An empty GUID, a null number or a null or empty name leaves that field out of
                // the conditions.
                if (myNodeBase != null)
                {
                    // filter by guid (if required)
                    if (myNodeBase.m_guid != Guid.Empty)
                    {
                        results = from myCacheItem in results
                                  where ((NodeBase)myCacheItem).m_guid == myNodeBase.m_guid
                                  select myCacheItem;
                    }
                    
                    // filter by NodeID (if required)
                    if (myNodeBase.NodeID != null)
                    {
                        results = from myCacheItem in results
                                  where ((NodeBase)myCacheItem).NodeID == myNodeBase.NodeID
                                  select myCacheItem;
                    }

                    // filter by NodeName (if required)
                    if (myNodeBase.NodeName != null && myNodeBase.NodeName != string.Empty)
                    {
                        results = from myCacheItem in results
                                  where ((NodeBase)myCacheItem).NodeName == myNodeBase.NodeName
                                  select myCacheItem;
                    }

                    // filter by NodeName170 (if required)
                    if (myNodeBase.NodeName170 != null && myNodeBase.NodeName170 != string.Empty)
                    {
                        results = from myCacheItem in results
                                  where ((NodeBase)myCacheItem).NodeName170 == myNodeBase.NodeName170
                                  select myCacheItem;
                    }

                    // filter by ParentID (if required)
                    if (myNodeBase.ParentID != null)
                    {
                        results = from myCacheItem in results
                                  where ((NodeBase)myCacheItem).ParentID == myNodeBase.ParentID
                                  select myCacheItem;
                    }

                    // filter by NodeOrder (if required)
                    if (myNodeBase.NodeOrder != null)
                    {
                        results = from myCacheItem in results
                                  where ((NodeBase)myCacheItem).NodeOrder == myNodeBase.NodeOrder
                                  select myCacheItem;
                    } 

                    // filter by m_isActive (if required)
                    if (myNodeBase.m_isActive != null)
                    {
                        // m_isActive is nullable here. Null skips the condition, while true or
                        // false keeps only the cached nodes with that flag.
                        results = from myCacheItem in results
                                  where ((NodeBase)myCacheItem).m_isActive == myNodeBase.m_isActive
                                  select myCacheItem;
                    }
                }

                //custom filtering
                if (filterObj1 != null)
                {
                    //called with NodeIDListFilter
                    NodeIDListFilter myNodeIDListFilter = filterObj1 as NodeIDListFilter;
                    if (myNodeIDListFilter != null)
                    {
                        // Matches by comparing each cached NodeID's decimal string with the list
                        // entries. An entry must therefore be written exactly as Int32.ToString
                        // writes the number, for example "12" and not "012".
                        results = from myCacheItem in results
                                  where myNodeIDListFilter.p_NodeIDList.Contains(((NodeBase)myCacheItem).NodeID.Value.ToString())
                                  select myCacheItem;
                    }
                    else
                    {
                        // Any type other than NodeIDListFilter in the first slot throws.
                        throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                    }
                }

                //order the results
                if (filterObj2 != null)
                {
                    //called with OrderFilter
                    OrderFilter myOrderFilter = filterObj2 as OrderFilter;
                    if (myOrderFilter != null)
                    {
                        // Each ordering mirrors the SQL order by that GetFromStorage builds, with
                        // NodeID as the fallback for any other OrderBy value. Without an
                        // OrderFilter, results keep the enumeration order of cacheList.
                        switch (myOrderFilter.p_order_By)
                        {
                            case OrderBy.node_id:
                                results = from myCacheItem in results
                                          orderby ((NodeBase)myCacheItem).NodeID
                                          select myCacheItem;
                                break;

                            case OrderBy.node_order:
                                results = from myCacheItem in results
                                          orderby ((NodeBase)myCacheItem).NodeOrder
                                          select myCacheItem;
                                break;

                            case OrderBy.node_id_and_node_order:
                                // Sorts by NodeID first; NodeOrder only decides between nodes
                                // whose NodeID is equal.
                                results = from myCacheItem in results
                                          orderby ((NodeBase)myCacheItem).NodeID, ((NodeBase)myCacheItem).NodeOrder
                                          select myCacheItem;
                                break;

                            default:
                                results = from myCacheItem in results
                                          orderby ((NodeBase)myCacheItem).NodeID
                                          select myCacheItem;
                                break;
                        }
                    }
                    else
                    {
                        throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                    }
                }



                // results are already sorted and filtered from the cache, no need for order again, re-copy to another list
                List<object> myNodeBaseList = new List<object>();
                // Enumerating here runs the composed query. Each match is wrapped in a new
                // NodeBase, so the caller receives objects other than the ones held in cacheList.
                foreach (NodeBase myResultItem in results)
                {
                    myNodeBaseList.Add(new NodeBase(myResultItem));
                }

                return myNodeBaseList;
            }


            // if cache is not synced, read from Database (or build cache from DB)
            return this.GetFromStorage(entity, filterObj1, filterObj2);
        }

        #endregion








        #region GetFromStorage

        /// <summary>
        /// Builds one SELECT from the entity's set fields and the two filters, runs it, and returns
        /// the mapped rows while adding unseen GUIDs to cacheList. Unlike Get(), it leaves
        /// m_data_sync unchanged.
        /// </summary>
        public List<object> GetFromStorage(object entity, object filterObj1, object filterObj2)
        {
            List<object> myNodeBaseList = new List<object>();
            IDataReader result = null;
            // Stays false until the first condition is written. Each condition checks it to choose
            // between where and and, so conditions can be added or reordered without breaking the
            // SQL.
            bool isFirstMatch = false;

            PersistenceFacade.GetInstance.CallDepth++;


            NodeBase myNodeBase = null;

            if (entity != null)
            {

                myNodeBase = entity as NodeBase;

                if (myNodeBase == null)
                {
                    throw new Exception("Passed entity object is not of NodeBase type");
                }
            }


            //query for items
            string query;
            // Each fragment ends with a space, which keeps the pieces separate when they are
            // concatenated.
            query = String.Format(@"select * from {0} ", this.m_tableName);


            // Example: an entity with NodeName it's, ParentID 4 and no m_isActive gives select *
            // from tbl_mast_nodes where node_name='it''s' and node_parentid='4' and active=true.
            // Doubling the single quote keeps the name inside its string literal.
            if (myNodeBase != null)
            {
                // filter by NodeID (if required)
                if (myNodeBase.NodeID != null)
                {
                    if (!isFirstMatch)
                    {
                        query += String.Format(@"where ");
                    }
                    else
                    {
                        query += String.Format(@"and ");
                    }
                    // Numbers are written inside quotes, and PostgreSQL converts the quoted
                    // literal to the integer column type.
                    query += String.Format(@"node_id='{0}' ", myNodeBase.NodeID);

                    isFirstMatch = true;
                }

                // filter by node name (if required)
                if (myNodeBase.NodeName != null && myNodeBase.NodeName != String.Empty)
                {
                    if (!isFirstMatch)
                    {
                        query += String.Format(@"where ");
                    }
                    else
                    {
                        query += String.Format(@"and ");
                    }
                    query += String.Format(@"node_name='{0}' ", myNodeBase.NodeName.Replace("'", "''"));

                    isFirstMatch = true;
                }

                // filter by node name170 (if required)
                if (myNodeBase.NodeName170 != null && myNodeBase.NodeName170 != String.Empty)
                {
                    if (!isFirstMatch)
                    {
                        query += String.Format(@"where ");
                    }
                    else
                    {
                        query += String.Format(@"and ");
                    }
                    query += String.Format(@"node_name_170='{0}' ", myNodeBase.NodeName170.Replace("'", "''"));

                    isFirstMatch = true;
                }

                // filter by parent ID (if required)
                if (myNodeBase.ParentID != null)
                {
                    if (!isFirstMatch)
                    {
                        query += String.Format(@"where ");
                    }
                    else
                    {
                        query += String.Format(@"and ");
                    }
                    query += String.Format(@"node_parentid='{0}' ", myNodeBase.ParentID);

                    isFirstMatch = true;
                }

                // filter by node order (if required)
                if (myNodeBase.NodeOrder != null)
                {
                    if (!isFirstMatch)
                    {
                        query += String.Format(@"where ");
                    }
                    else
                    {
                        query += String.Format(@"and ");
                    }
                    query += String.Format(@"node_order='{0}' ", myNodeBase.NodeOrder);

                    isFirstMatch = true;
                }

                // filter by guid m_guid
                if (myNodeBase.m_guid != Guid.Empty)
                {
                    if (!isFirstMatch)
                    {
                        query += String.Format(@"where ");
                    }
                    else
                    {
                        query += String.Format(@"and ");
                    }
                    // Guid's default ToString yields only hex digits and hyphens, which PostgreSQL
                    // accepts as a uuid literal.
                    query += String.Format(@"uid='{0}' ", myNodeBase.m_guid);

                    isFirstMatch = true;
                }

                

                // filter by active flag (if required)
                if (myNodeBase.m_isActive != null)
                {
                    if (!isFirstMatch)
                    {
                        query += String.Format(@"where ");
                    }
                    else
                    {
                        query += String.Format(@"and ");
                    }
                    // A nullable bool formats as True or False, which PostgreSQL reads as boolean
                    // keywords. As a result, m_isActive set to false selects deactivated rows.
                    query += String.Format(@"active={0} ", myNodeBase.m_isActive);

                    isFirstMatch = true;
                }
                else
                {
                    // filter by not deleted (active is true)
                    if (!isFirstMatch)
                    {
                        query += String.Format(@"where ");
                    }
                    else
                    {
                        query += String.Format(@"and ");
                    }
                    // When the entity carries no active flag, only active rows are returned by
                    // default.
                    query += String.Format(@"active=true ");

                    isFirstMatch = true;
                }
            }
            else
            {
                // filter by not deleted (active is true)
                if (!isFirstMatch)
                {
                    query += String.Format(@"where ");
                }
                else
                {
                    query += String.Format(@"and ");
                }
                // With no entity at all, the query is limited to active rows, the same rows that
                // the filterless Get loads.
                query += String.Format(@"active=true ");

                isFirstMatch = true;
            }



            // Both branches above end by writing an active condition, so isFirstMatch is always
            // true here and the ID list is always joined with and.
            if (filterObj1 != null)
            {
                //called with NodeIDListFilter
                NodeIDListFilter myNodeIDListFilter = filterObj1 as NodeIDListFilter;
                if (myNodeIDListFilter != null)
                {
                    if (!isFirstMatch)
                    {
                        query += String.Format(@"where ");
                    }
                    else
                    {
                        query += String.Format(@"and ");
                    }
                    // Each ID goes through Int32.Parse, so a non-numeric entry throws
                    // FormatException before the query runs, and only digits reach the SQL.
                    // Example: {"3","12"} becomes "node_id in (3,12)". An empty list matches no
                    // node, as on the cached path.
                    if (myNodeIDListFilter.p_NodeIDList.Length == 0) { query += "false "; }
                    else { query += String.Format(@"node_id in ({0}) ", String.Join(@",", myNodeIDListFilter.p_NodeIDList.Select(id => Int32.Parse(id).ToString()))); }

                    isFirstMatch = true;
                }
                else
                {
                    throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                }
            }



            //order the results
            if (filterObj2 != null)
            {
                //called with OrderFilter
                OrderFilter myOrderFilter = filterObj2 as OrderFilter;
                if (myOrderFilter != null)
                {
                    String myOrder;

                    // The order by text comes only from these fixed strings and never from caller
                    // input. It is appended after all conditions, as SQL requires.
                    switch (myOrderFilter.p_order_By)
                    {
                        case OrderBy.node_id:
                            myOrder = @"node_id";
                            break;

                        case OrderBy.node_order:
                            myOrder = @"node_order";
                            break;

                        case OrderBy.node_id_and_node_order:
                            myOrder = @"node_id, node_order";
                            break;

                        default:
                            myOrder = @"node_id";
                            break;
                    }

                    query += String.Format(@"order by {0} ", myOrder);
                }
                else
                {
                    throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                }

            }


            try
            {
                result = m_dataAccess.ExecuteReader(query, true);
                while (result.Read())
                {
                    // Get next line of returned results

                    myNodeBase = new NodeBase();

                    // Same column mapping as in Get() and in GetFromStorage(Guid); the three
                    // copies must be kept in step.
                    myNodeBase.NodeID = Convert.ToInt32(result["node_id"].ToString());
                    myNodeBase.NodeName = result["node_name"].ToString();
                    myNodeBase.NodeName170 = result["node_name_170"].ToString();
                    myNodeBase.ParentID = Convert.ToInt32(result["node_parentid"].ToString());
                    myNodeBase.TreeNodeType = (NodeBusinessLogic.TreeNodeTypes)Convert.ToInt32(result["node_key"].ToString());
                    myNodeBase.NodeOrder = Convert.ToInt32(result["node_order"].ToString());
                    myNodeBase.m_guid = new Guid(result["uid"].ToString());
                    myNodeBase.m_isActive = Convert.ToBoolean(Convert.ToInt32(result["active"]));

                    //add to the list
                    myNodeBaseList.Add(myNodeBase);

                    // ADD TO the local cache
                    if (!this.cacheList.ContainsKey(myNodeBase.m_guid.ToString()))
                    {
                        // A row already in the cache keeps its cached object, and only GUIDs not
                        // yet present are added.
                        this.cacheList.Add(myNodeBase.m_guid.ToString(), new NodeBase(myNodeBase));
                    }
                }
                result.Close(); //BUG (the reader should be closed when the result iterator reaches the last item. Due to error in framework, this must be done by calling close explicitly.); See information http://msdn.microsoft.com/en-US/library/system.data.sqlclient.sqlcommand.executereader.aspx

                // if only the first level of hierarchy should be read
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NodeBase with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (result != null)
                {
                    result.Close(); //BUG (the reader should be closed when all intended data are read. Due to error in framework, this must be done by calling close explicitly.); See information http://msdn.microsoft.com/en-US/library/system.data.sqlclient.sqlcommand.executereader.aspx
                }
                
                PersistenceFacade.GetInstance.CallDepth--; // each call of  function decrement counter, when counter is zero, PersistenceFacade: cleans helpList, sets filter to overall view
            }
            return myNodeBaseList;
        } //end GetFromStorage()
        #endregion








        // ***************************************************************************** //
        // ***                                                                       *** //
        // ***                   GET BY GUID                                         *** //
        // ***                                                                       *** //
        // ***************************************************************************** //
        #region GET BY GUID
        public override object GetFromStorage(Guid guid)
        {
            // Reads the row with the given uid regardless of its active flag. Returns it as a
            // NodeBase, or null when no row matches.
            IDataReader result = null;
            NodeBase myNodeBase = null;
            // Counts the matched rows so that duplicates can be reported after the reader is
            // closed.
            int recordCount = 0;

            PersistenceFacade.GetInstance.CallDepth++;


            
            //query for items
            string query;
            // The Guid's string form has only hex digits and hyphens, so the value needs no
            // escaping inside the quotes.
            query = String.Format(@"select * from {0} where uid='{1}';", this.m_tableName, guid);

            try
            {
                result = m_dataAccess.ExecuteReader(query, true);
                // When several rows match, each one overwrites myNodeBase, so the last row's
                // values are the ones named in the duplicate message below.
                while (result.Read())
                {
                    // Get next line of returned results

                    myNodeBase = new NodeBase();

                    myNodeBase.NodeID = Convert.ToInt32(result["node_id"].ToString());
                    myNodeBase.NodeName = result["node_name"].ToString();
                    myNodeBase.NodeName170 = result["node_name_170"].ToString();
                    myNodeBase.ParentID = Convert.ToInt32(result["node_parentid"].ToString());
                    myNodeBase.TreeNodeType = (NodeBusinessLogic.TreeNodeTypes)Convert.ToInt32(result["node_key"].ToString());
                    myNodeBase.NodeOrder = Convert.ToInt32(result["node_order"].ToString());
                    myNodeBase.m_guid = new Guid(result["uid"].ToString());
                    myNodeBase.m_isActive = Convert.ToBoolean(Convert.ToInt32(result["active"]));

                    recordCount++;
                }
                result.Close(); //BUG (the reader should be closed when the result iterator reaches the last item. Due to error in framework, this must be done by calling close explicitly.); See information http://msdn.microsoft.com/en-US/library/system.data.sqlclient.sqlcommand.executereader.aspx

                // if only the first level of hierarchy should be read
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NodeBase with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (result != null)
                {
                    result.Close(); //BUG (the reader should be closed when all intended data are read. Due to error in framework, this must be done by calling close explicitly.); See information http://msdn.microsoft.com/en-US/library/system.data.sqlclient.sqlcommand.executereader.aspx
                }
                
                PersistenceFacade.GetInstance.CallDepth--; // each call of  function decrement counter, when counter is zero, PersistenceFacade: cleans helpList, sets filter to overall view
            }


            
            // not unique element
            if (recordCount > 1)
            {
                // The uniqueness check runs after the finally block, so CallDepth is already
                // lowered and the reader closed when this throws.
                Log.Instance.LogMsg(String.Format("Record with GUID {0} was not unique!", myNodeBase.m_guid), Log.Level.Error);
                throw new Exception(String.Format("Record with GUID {0} was not unique!", myNodeBase.m_guid));
            }
            

            // ADD TO the local cache
            if (myNodeBase != null)
            {
                // Uses the indexer rather than Add, so a fresh read replaces any cached entry for
                // this GUID. The list reads, by contrast, keep existing entries.
                this.cacheList[myNodeBase.m_guid.ToString()] = new NodeBase(myNodeBase);
            }


            return myNodeBase;
        }// end GetFromStorage(Guid guid)
        #endregion








        // ***************************************************************************** //
        // ***                                                                       *** //
        // ***                   SET FUNCTIONS                                       *** //
        // ***                                                                       *** //
        // ***************************************************************************** //
        #region SET

        public override void Set(object obj)
        {
            // Writes a NodeBase in one of two ways. An empty GUID means the node has no row yet,
            // so it is inserted under a new GUID; any other GUID updates the row with that uid.
            // Both paths then store a NodeBase for the node in cacheList.
            NodeBase myNodeBase = obj as NodeBase;

            if (myNodeBase == null)
            {
                throw new Exception("Passed object is not of NodeBase type");
            }

            
            // init null for exception safety
            String query = null;


            // guarantee that Node remains active on update
            myNodeBase.m_isActive = true;


            // record does not have GUID 
            //   -> record is not present in DB
            //   -> record must be INSERTED to the DB
            if (myNodeBase.m_guid == Guid.Empty)
            {
                // generate new GUID
                myNodeBase.m_guid = Guid.NewGuid();
                // Records whether the INSERT statement itself succeeded, which decides in the
                // catch below whether the new GUID is taken back.
                bool inserted = false;

                
                #region INSERT
                try
                {
                    //NOTE: utilized escaping on input char array data, sync param is always true
                    // input text unescaped nodename fields to prevent SQL injections 

                    String txt_nodename_resc = null;
                    // NodeName170 is optional and stays null when unset. NodeName is escaped
                    // directly in the format call below, so a null NodeName makes Replace throw,
                    // and the catch rewraps that exception.
                    if (myNodeBase.NodeName170 != null)
                    {
                        txt_nodename_resc = myNodeBase.NodeName170.Replace("'", "''");
                    }

                    // compose and execute query
                    query = "insert into {0} ( node_name, node_name_170, node_parentid, node_key, node_order, uid, active) values ('{1}','{2}',{3},{4},'{5}','{6}',{7});";
                    // node_id is not listed, so the column default, nextval on the sequence,
                    // assigns it. For an int-based enum, GetHashCode returns its numeric value,
                    // which goes into node_key. The bool m_isActive formats as True, which
                    // PostgreSQL reads as a boolean keyword.
                    query = String.Format(query, this.m_tableName, myNodeBase.NodeName.Replace("'", "''"), txt_nodename_resc, myNodeBase.ParentID, myNodeBase.TreeNodeType.GetHashCode(), myNodeBase.NodeOrder, myNodeBase.m_guid, myNodeBase.m_isActive);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    inserted = true;


                    // get the id of the inserted record
                    NodeBase myTempNodeBase = (NodeBase)this.Get(myNodeBase.m_guid);
                    // The INSERT does not return the database-assigned node_id, so the row is read
                    // back by its new GUID and the ID is copied onto the caller's object.
                    myNodeBase.NodeID = myTempNodeBase.NodeID; // update the ID in the object


                    // sync cache
                    if (this.cacheList.ContainsKey(myTempNodeBase.m_guid.ToString()))
                    {
                        // The cache receives the read-back object, which carries the node_id from
                        // the database.
                        this.cacheList[myTempNodeBase.m_guid.ToString()] = new NodeBase(myTempNodeBase);
                    }
                    else
                    {
                        this.cacheList.Add(myTempNodeBase.m_guid.ToString(), new NodeBase(myTempNodeBase));
                    }

                    


                }
                catch (Exception e)
                {
                    // A failed insert clears the GUID again, so the next Set on the object inserts it.
                    if (!inserted) { myNodeBase.m_guid = Guid.Empty; }
                    // Only the original exception's message is kept, together with the SQL text.
                    // If formatting itself failed, query still holds the unformatted template.
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
                #endregion
            }
            // record has GUID
            //   -> record is probably present in DB
            //   -> record must be UPDATED in the DB or INSERTED with GUID
            else
            {
                #region UPDATE
                try
                {
                    //NOTE: utilized escaping on input char array data, sync param is always true
                    // input text unescaped nodename fields to prevent SQL injections 

                    String txt_nodename_resc = null;
                    if (myNodeBase.NodeName170 != null)
                    {
                        txt_nodename_resc = myNodeBase.NodeName170.Replace("'", "''");
                    }
                        

                    // compose and execute query
                    query = "update {0} set node_name='{1}', node_name_170='{2}', node_parentid='{3}', node_key='{4}', node_order='{5}', active={6} where uid='{7}';";
                    // Uses the same escaping and value formatting as the insert. active is always
                    // True because it was forced above, and node_id is never written.
                    query = String.Format(query, this.m_tableName, myNodeBase.NodeName.Replace("'", "''"), txt_nodename_resc, myNodeBase.ParentID, myNodeBase.TreeNodeType.GetHashCode(), myNodeBase.NodeOrder, myNodeBase.m_isActive, myNodeBase.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);


                    // sync cache
                    if (this.cacheList.ContainsKey(myNodeBase.m_guid.ToString()))
                    {
                        // The caller's object is cached here with whatever NodeID it carries,
                        // since no read-back follows the update.
                        this.cacheList[myNodeBase.m_guid.ToString()] = new NodeBase(myNodeBase);
                    }
                    else
                    {
                        this.cacheList.Add(myNodeBase.m_guid.ToString(), new NodeBase(myNodeBase));
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
                #endregion
            }
        }// end Set(obj)

        #endregion








        // ***************************************************************************** //
        // ***                                                                       *** //
        // ***                   REMOVE FUNCTIONS                                    *** //
        // ***                                                                       *** //
        // ***************************************************************************** //
        #region REMOVE

        public override void Remove(object obj, bool isRealDelete)
        {
            // Deletes the row with the node's uid. The isRealDelete argument is overwritten with
            // true before the branch, so the hard delete runs on every call and a warning is
            // logged first.
            NodeBase myNodeBase = obj as NodeBase;

            if (myNodeBase == null)
            {
                throw new Exception("Passed object is not of NodeBase type");
            }

            //reset to true before call of webservice
            isRealDelete = true;  // always real delete
            Log.Instance.LogMsg(String.Format("Force hard delete of NodeBase where uid = '{0}'", myNodeBase.m_guid), Log.Level.Warning);

            // init null for exception safety
            string query = null;

            if (isRealDelete)
            {
                // delete item from the DB (canot be undone)
                #region HARD DELETE		
                try
                {
                    // compose and execute query
                    query = String.Format(@"delete from {0} where uid = '{1}'", this.m_tableName, myNodeBase.m_guid);
                    // If the DELETE throws, the catch rethrows before the cache is touched, so
                    // cacheList keeps its entry.
                    m_dataAccess.ExecuteNonQuery(query, true);


                    // sync cache
                    if (this.cacheList.ContainsKey(myNodeBase.m_guid.ToString()))
                    {
                        // The key is the GUID's ToString form, matching how the reads store
                        // entries.
                        this.cacheList.Remove(myNodeBase.m_guid.ToString());
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
                #endregion
            }
            else
            {
                // mark item in the DB as inactive (or delete for another reason)
                // if item is needed again, it can be reactivated
                #region SOFT DELETE
                myNodeBase.m_isActive = false;
                try
                {
                    // compose and execute query
                    query = String.Format(@"update {0} set active={1} where uid='{2}'", this.m_tableName, myNodeBase.m_isActive, myNodeBase.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);


                    // sync cache
                    if (this.cacheList.ContainsKey(myNodeBase.m_guid.ToString()))
                    {
                        this.cacheList.Remove(myNodeBase.m_guid.ToString());
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
                #endregion

            }
        }

        /// <summary>
        /// Deletes every row whose uid appears in a GuidListFilter. Without a filter, it falls back
        /// to the single-object Remove when the node has a GUID and throws when it has none. When a
        /// filter is given, the node object is only type-checked.
        /// </summary>
        public override void Remove(object obj, object objFilter, bool isRealDelete)
        {
            //polymorphic implementation of normal remove function
            // remove items base on specified filter (guid list)

            NodeBase myNodeBase = obj as NodeBase;

            if (myNodeBase == null)
            {
                throw new Exception("Passed object is not of NodeBase type");
            }


            GuidListFilter myGuidListFilter = null;
            if (objFilter != null)
            {
                // Called with GuidListFilter
                myGuidListFilter = objFilter as GuidListFilter;
                if (myGuidListFilter == null)
                {
                    throw new Exception("Passed objFilter object type does not correspond to one of filter object type.");
                }
            }
            else if (myNodeBase.m_guid != Guid.Empty)
            {
                this.Remove(obj, isRealDelete);
                return;
            }
            else
            {
                throw new Exception("Passed object has no Guid");
            }


            //reset to true before call of webservice
            isRealDelete = true;  // always real delete
            // Logs the list exactly as given, before the entries are parsed.
            Log.Instance.LogMsg(String.Format("Force hard delete of NodeBase where uid in ('{0}')", String.Join(@"','", myGuidListFilter.p_GuidList)), Log.Level.Warning);


            // init null for exception safety
            string query = null;

            if (isRealDelete)
            {
                // delete item from the DB (canot be undone)
                #region HARD DELETE		
                try
                {
                    // compose and execute query
                    query = String.Format(@"delete from {0} where uid in ('{1}')", this.m_tableName, String.Join(@"','", myGuidListFilter.p_GuidList.Select(uid => new Guid(uid).ToString())));
                    // Each entry in the statement above is parsed with new Guid and rewritten in
                    // lowercase hyphenated form. A malformed string throws FormatException before
                    // the DELETE runs; a braced or uppercase GUID string is written without braces
                    // and in lowercase.
                    m_dataAccess.ExecuteNonQuery(query, true);


                    // sync cache
                    for (int i = 0; i < myGuidListFilter.p_GuidList.Length; i++)
                    {
                        // Cache removal uses the list entries as given, so only entries already in
                        // the lowercase hyphenated form of Guid.ToString find their cached node.
                        if (this.cacheList.ContainsKey(myGuidListFilter.p_GuidList[i]))
                        {
                            this.cacheList.Remove(myGuidListFilter.p_GuidList[i]);
                        }
                    }

                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
                #endregion
            }
            else
            {
                // mark item in the DB as inactive (or delete for another reason)
                // if item is needed again, it can be reactivated
                #region SOFT DELETE
                try
                {
                    // compose and execute query
                    query = String.Format(@"update {0} set active={1} where uid in ('{2}')", this.m_tableName, false, String.Join(@"','", myGuidListFilter.p_GuidList.Select(uid => new Guid(uid).ToString())));
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // sync cache
                    for (int i = 0; i < myGuidListFilter.p_GuidList.Length; i++)
                    {
                        if (this.cacheList.ContainsKey(myGuidListFilter.p_GuidList[i]))
                        {
                            this.cacheList.Remove(myGuidListFilter.p_GuidList[i]);
                        }
                    }

                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
                #endregion
            }
        }

        #endregion






        #region CREATE/DROP table functions

        /// <summary>
        /// Drops and recreates the table and its sequence, which deletes all stored nodes. A
        /// failing drop is only logged as a warning, while a failing create is logged and rethrown.
        /// cacheList and m_data_sync are not reset here.
        /// </summary>
        public override void RecreateTable()
        {
            // drop table
            try
            {
                this.DropTable();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg(e.Message, Log.Level.Warning);
                //continue
            }

            // create table
            try
            {
                this.CreateTable();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg(e.Message, Log.Level.Error);
                throw e;
            }
        }


        /// <summary>
        /// Creates the sequence first, because the node_id default calls nextval on it, and then
        /// the table. All statements go as one batch through a single ExecuteNonQuery.
        /// </summary>
        public void CreateTable()
        {
            string query = null;

            try
            {
                //sequence
                query = String.Format(@"CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE {0} OWNER TO postgres;", m_sequenceName);


                //table
                query += String.Format(@"CREATE TABLE {0} (  node_id integer NOT NULL DEFAULT nextval('{1}'::regclass), ", m_tableName, m_sequenceName);
                // Column rules: node_name is required and holds up to 50 characters, node_name_170
                // holds up to 12, and node_key and node_order are required. active defaults to
                // true, and node_id is the primary key pk_mast_nodes.
                query += String.Format(@"node_name character varying(50) NOT NULL,  node_name_170 character varying(12),  node_parentid integer,  node_key smallint NOT NULL,  node_order integer NOT NULL, uid uuid, active boolean DEFAULT true,  CONSTRAINT pk_mast_nodes PRIMARY KEY (node_id))WITH (OIDS=FALSE);ALTER TABLE tbl_mast_nodes OWNER TO postgres;");


                // make exec
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                // Rethrown with the whole batch text, so the message shows every statement that
                // was attempted.
                throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
            }
        }

        /// <summary>
        /// Drops the table before the sequence, since PostgreSQL refuses to drop a sequence that a
        /// column default still uses. IF EXISTS lets both steps pass when the objects are absent.
        /// </summary>
        public void DropTable()
        {
            string query = null;

            try
            {
                query = String.Format(@"DROP TABLE IF EXISTS {0};", m_tableName);
                query += String.Format(@"DROP SEQUENCE IF EXISTS {0};", m_sequenceName);

                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Exception during remove of table {0}: {1}", query, e.Message));
            }
        }
        #endregion
    }
}
