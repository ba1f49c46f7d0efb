/*
 * Maps measurement nodes between MeasurementNode objects and rows of a PostgreSQL table through
 * hand-built SQL, and keeps a guid-keyed cache of node copies in the inherited cacheList. Get()
 * loads every active row whose node_key is the Category type's hash code, fills the cache and sets
 * m_data_sync. From then on Get(entity, ...) answers queries by filtering the cache; before that
 * it falls back to GetFromStorage, which builds a WHERE clause from the entity's set fields. Set
 * inserts or updates a row and refreshes its cache entry, and the Remove overloads delete rows and
 * drop their entries. Each reader raises the shared PersistenceFacade CallDepth on entry and
 * lowers it again in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RentaZo.Node;
using RentaZo.Persistency.Model.Filters;

namespace RentaZo.Persistency.DAL.PostGreSQL {
    /// <summary>
    /// Relies on the base class for cacheList and m_data_sync; the entries this class adds are new
    /// MeasurementNode objects built from a node, keyed by the string form of its guid, rather than
    /// the caller's own instances.
    /// </summary>
    class MeasurementNodeMapper : PersistenceLayerMapper {
        /// <summary>
        /// Created once in the constructor and used by every query and command below.
        /// </summary>
        Database.DataAccess m_dataAccess;

        // table name to store measurement nodes
        string m_tableName = "tbl_mast_nodes";

        // sequence name to allow Auto Increment for primary key
        string m_sequenceName = "seq_nodeid";

        static string m_className = "MeasurementNode";
 
        /**
         * @brief Class name
         */ 
        public static string className
        {
            get { return m_className; }
        }

        /**
         * @brief Constructor
         */ 
        public MeasurementNodeMapper() {
            // A failure to create the data access object is logged and rethrown as a new exception
            // with the original as its inner exception, so no mapper is built without one.
            try {
                m_dataAccess = new Database.DataAccess();                
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Fail to connect PostGreSQL database.", Log.Level.Error);
                throw new Exception("Can not connect to specified PostGreSQL Database.", e);   
            }
        }

        /**
         * @brief Get all active measurement nodes from Data Base
         */ 
        public override List<object> Get() {
            List<object> myMeasUTCAs = new List<object>();
            IDataReader dataReader = null;
            MeasurementNode myMeasurementUTCA = null;

            // UGLY!!
            PersistenceFacade.GetInstance.CallDepth += 1;

            // Only active rows of the Category node type are loaded; that enum member's hash code
            // is the node_key value, the same one GetFromStorage adds to its WHERE clause.
            string sqlstr = string.Format("select * from {0} where node_key={1} and active=true;", m_tableName, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());

            try {
                // Any failure from here on, including the lazyness check below, is logged and
                // rethrown; the finally block closes the reader and restores CallDepth on both
                // paths.
                dataReader = m_dataAccess.ExecuteReader(sqlstr, true);                
                while (dataReader.Read()) {
                    myMeasurementUTCA = new MeasurementNode();
                    myMeasurementUTCA.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                    myMeasurementUTCA.NodeName = dataReader["node_name"].ToString();
                    myMeasurementUTCA.NodeName170 = dataReader["node_name_170"].ToString();
                    // Numeric columns are converted through their text form, so a NULL
                    // node_parentid, whose text is empty, makes Convert.ToInt32 throw and fails
                    // the whole load.
                    myMeasurementUTCA.ParentID =Convert.ToInt32(dataReader["node_parentid"].ToString());
                    myMeasurementUTCA.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                    myMeasurementUTCA.m_guid = new Guid(dataReader["uid"].ToString());
                    // This reader turns the active column into a bool through an integer
                    // conversion, while the other readers parse its text.
                    myMeasurementUTCA.m_isActive = Convert.ToBoolean(Convert.ToInt32(dataReader["active"]));
                    myMeasUTCAs.Add(myMeasurementUTCA);

                    // Only nodes whose guid is not yet cached are added, so an existing cache
                    // entry is kept as it is and not refreshed from this row.
                    if (!cacheList.ContainsKey(myMeasurementUTCA.m_guid.ToString())) {
                        cacheList.Add(myMeasurementUTCA.m_guid.ToString(), new MeasurementNode(myMeasurementUTCA));
                    }
                }
                dataReader.Close();

                // Set before the lazyness check, so the flag stays true even if that check throws;
                // once true, Get(entity, ...) reads only the cache.
                this.m_data_sync = true;

                // CallDepth was raised by one on entry, so a top-level call sees 1; with a
                // LazynessLevel of 2 that gives 1 < 2 and the call fails after the rows are read.
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel) {
                    throw new Exception("Get MeasurementNode with lazyness level >0 is not implemented.");
                }

            }
            catch (Exception e) {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: "+ e, Log.Level.Error);
                // The new exception holds the original's full text in its message, not as an inner
                // exception.
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally {
                if (dataReader != null) {
                    dataReader.Close();
                }

                // UGLY!!
                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

            // Returns every node read in this call, including those whose guid was already cached.
            return myMeasUTCAs;
        }


        /**
         * @brief Get Measurement node from data base
         * 
         * SELECT UltrasonicCAMeasurement           // Assume measurement Ultrasonic CA is not null
         */ 
        public override List<object> Get(object entity) {
            // Same as passing a null filter, which ends in Get(entity, null, null).
            return Get(entity, null);
        }

        public override List<object> Get(object entity, object filterObj) {
            // The single filter is routed by its type: a NodeIDListFilter goes to the first slot
            // and an OrderFilter to the second, so the three-argument overload tests each slot for
            // one type only; any other type throws.
            if (filterObj == null)                  { return Get(entity, null, null); }
            if (filterObj is NodeIDListFilter)      { return Get(entity, filterObj as NodeIDListFilter , null); }
            if (filterObj is OrderFilter)           { return Get(entity, null, filterObj as OrderFilter); }
            throw new Exception("Passed filter object does not correspond to one of filter object type.");
        }

        public override List<object> Get(object entity, object filterObj1, object filterObj2) {
            // The entity serves as a query by example: each field that is set (non-empty guid,
            // non-null number, non-empty name) becomes an equality condition, and unset fields are
            // ignored.
            MeasurementNode myMeasUTCA = entity as MeasurementNode;
            if (myMeasUTCA == null) {
                throw new Exception("Passed entity object is not of MeasurementNode type");
            }

            // Once m_data_sync is true (Get() sets it), queries are answered from the cache alone
            // without touching the database; before that they go to GetFromStorage.
            if (m_data_sync) {                          
                {
                    // convert list<object> of cache to IEnumerable<object> list
                    IEnumerable<object> cachedMeasUTCAs = cacheList.Values.Select<object, object>(myCacheItem => myCacheItem);

                    // Each Where wraps the previous sequence, so the conditions combine with AND
                    // and run only when the loop below enumerates them. Unlike GetFromStorage, no
                    // node_key condition is added and a null m_isActive places no condition on
                    // activity.
                    if (myMeasUTCA.m_guid != Guid.Empty) { cachedMeasUTCAs = cachedMeasUTCAs.Where(myCacheItem  => ((MeasurementNode)myCacheItem).m_guid == myMeasUTCA.m_guid); }
                    if (myMeasUTCA.NodeID != null) { cachedMeasUTCAs = cachedMeasUTCAs.Where(myCacheItem => ((MeasurementNode)myCacheItem).NodeID == myMeasUTCA.NodeID); }
                    if (myMeasUTCA.NodeName != null && myMeasUTCA.NodeName != String.Empty) { cachedMeasUTCAs = cachedMeasUTCAs.Where(myCacheItem => ((MeasurementNode)myCacheItem).NodeName == myMeasUTCA.NodeName); }
                    if (myMeasUTCA.NodeName170 != null && myMeasUTCA.NodeName170 != String.Empty) { cachedMeasUTCAs = cachedMeasUTCAs.Where(myCacheItem => ((MeasurementNode)myCacheItem).NodeName170 == myMeasUTCA.NodeName170); }
                    if (myMeasUTCA.ParentID != null) { cachedMeasUTCAs = cachedMeasUTCAs.Where(myCacheItem => ((MeasurementNode)myCacheItem).ParentID == myMeasUTCA.ParentID); }
                    if (myMeasUTCA.NodeOrder != null) { cachedMeasUTCAs = cachedMeasUTCAs.Where(myCacheItem => ((MeasurementNode)myCacheItem).NodeOrder == myMeasUTCA.NodeOrder); }
                    if (myMeasUTCA.m_isActive != null) { cachedMeasUTCAs = cachedMeasUTCAs.Where(myCacheItem => ((MeasurementNode)myCacheItem).m_isActive == myMeasUTCA.m_isActive); }
                    

                    if (filterObj1 != null) {
                        NodeIDListFilter myNodeIDListFilter = filterObj1 as NodeIDListFilter;
                        if (myNodeIDListFilter != null) {
                            // Node ids are compared as strings, so the list must hold the exact
                            // decimal text: "7" matches node 7 but "07" does not, and an empty
                            // list leaves no items.
                            cachedMeasUTCAs = cachedMeasUTCAs.Where(myCacheItem => myNodeIDListFilter.p_NodeIDList.Contains(((MeasurementNode)myCacheItem).NodeID.Value.ToString()));
                        }
                        else {
                            throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                        }
                    }

                    if (filterObj2 != null) {
                        OrderFilter myOrderFilter = filterObj2 as OrderFilter;
                        if (myOrderFilter != null) {
                            // Ordering is applied after filtering and LINQ's OrderBy keeps equal
                            // keys in their cache order; any OrderBy value besides the three
                            // handled ones sorts by NodeID, as the SQL path does.
                            switch (myOrderFilter.p_order_By) {
                                case OrderBy.node_id: { cachedMeasUTCAs = cachedMeasUTCAs.OrderBy(myCacheItem => ((MeasurementNode)myCacheItem).NodeID); break; }
                                case OrderBy.node_order: { cachedMeasUTCAs = cachedMeasUTCAs.OrderBy(myCacheItem => ((MeasurementNode)myCacheItem).NodeOrder); break; }
                                case OrderBy.node_id_and_node_order: { cachedMeasUTCAs = cachedMeasUTCAs.OrderBy(myCacheItem => ((MeasurementNode)myCacheItem).NodeID).ThenBy(myCacheItem => ((MeasurementNode)myCacheItem).NodeOrder); break; }
                                default: { cachedMeasUTCAs = cachedMeasUTCAs.OrderBy(myCacheItem => ((MeasurementNode)myCacheItem).NodeID); break; }
                            }
                        }
                        else {
                            throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                        }
                    }

                    // convert cachedMeasUTCAs to List<object>
                    List<object> myMeasUTCAs = new List<object>();
                    // Callers receive new MeasurementNode objects built from the cached ones, not
                    // the cache's own instances.
                    foreach (MeasurementNode myItem in cachedMeasUTCAs) {
                        myMeasUTCAs.Add(new MeasurementNode(myItem));
                    }
                    return myMeasUTCAs;
                }
            }
            else {
                // This path leaves m_data_sync as it is, so only Get() switches later calls over
                // to the cache.
                return this.GetFromStorage(entity, filterObj1, filterObj2);
            }
        }


        /**
         * @brief Get Measurement node from data base
         * 
         * SELECT UltrasonicCAMeasurement           // Assume measurement Ultrasonic CA is not null
         */
        public List<object> GetFromStorage(object entity, object filterObj1, object filterObj2) {
	        List<object> myMeasUTCAs = new List<object>();
            IDataReader  dataReader  = null;
            // hasCriteria picks "where" for the first condition and "and" for each later one.
            bool           hasCriteria = false;

            // UGLY!!
            PersistenceFacade.GetInstance.CallDepth += 1;

            // basic query
            MeasurementNode myMeasurementUTCA = entity as MeasurementNode;
            if (myMeasurementUTCA == null) { throw new Exception("Passed entity object is not of MeasurementNode type"); }
	        string sqlstr     = string.Format("select * from {0} ",m_tableName);            

	        // add where condition if possible
	        if (myMeasurementUTCA.NodeID != null) {
	            if (!hasCriteria) { sqlstr += string.Format("where "); }
	            else              { sqlstr += string.Format("and "); }
	            sqlstr += string.Format("node_id='{0}' ", myMeasurementUTCA.NodeID);
	            hasCriteria = true;
	        }
            if (myMeasurementUTCA.NodeName != null && myMeasurementUTCA.NodeName != String.Empty) {
	            if (!hasCriteria) { sqlstr += string.Format("where ");}
	            else              { sqlstr += string.Format("and "); }
	            // Single quotes in the name are doubled so the value stays inside its SQL string
	            // literal.
	            sqlstr += string.Format("node_name='{0}' ", myMeasurementUTCA.NodeName.Replace("'", "''"));
	            hasCriteria = true;
	        }
            if (myMeasurementUTCA.NodeName170 != null && myMeasurementUTCA.NodeName170 != String.Empty) {
                if (!hasCriteria) { sqlstr += string.Format("where "); }
                else { sqlstr += string.Format("and "); }
                sqlstr += string.Format("node_name_170='{0}' ", myMeasurementUTCA.NodeName170.Replace("'", "''"));
                hasCriteria = true;
            }
            if (myMeasurementUTCA.ParentID != null) {
	            if (!hasCriteria) { sqlstr += string.Format("where ");}
	            else              { sqlstr += string.Format("and "); }
	            sqlstr += string.Format("node_parentid='{0}' ", myMeasurementUTCA.ParentID);
	            hasCriteria = true;
	        }
            if (myMeasurementUTCA.NodeOrder != null) {
	            if (!hasCriteria) { sqlstr += string.Format("where ");}
	            else              { sqlstr += string.Format("and "); }
	            sqlstr += string.Format("node_order='{0}' ", myMeasurementUTCA.NodeOrder);
	            hasCriteria = true;
	        }
            if (myMeasurementUTCA.m_guid != Guid.Empty) {
                if (!hasCriteria) { sqlstr += string.Format("where "); }
                else { sqlstr += string.Format("and "); }
                sqlstr += string.Format("uid='{0}' ", myMeasurementUTCA.m_guid);
                hasCriteria = true;
            }
            // The node_key condition is always appended, so every query built here has a WHERE
            // clause and all later conditions start with "and".
            if (!hasCriteria) { sqlstr += string.Format("where "); }
            else { sqlstr += string.Format("and "); }
            sqlstr += string.Format("node_key={0} ", NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
            hasCriteria = true;
            // A set m_isActive is written as its bool text, True or False, which PostgreSQL
            // accepts as a case-insensitive boolean keyword; when unset, only active rows are
            // returned.
            if (myMeasurementUTCA.m_isActive != null) {
                if (!hasCriteria) { sqlstr += string.Format("where "); }
                else { sqlstr += string.Format("and "); }
                sqlstr += string.Format("active={0} ", myMeasurementUTCA.m_isActive);
                hasCriteria = true;
            }
            else {
                if (!hasCriteria) { sqlstr += string.Format("where "); }
                else { sqlstr += string.Format("and "); }
                sqlstr += string.Format("active=true ");
                hasCriteria = true;
            }            

            // A filter in the first slot must be a NodeIDListFilter, or the call throws before the
            // query runs.
            if (filterObj1 != null) {
                NodeIDListFilter myNodeIDListFilter = filterObj1 as NodeIDListFilter;
                if (myNodeIDListFilter != null) {
                    if (!hasCriteria) { sqlstr += string.Format("where "); }
                    else { sqlstr += string.Format("and "); }
                    // QuotedList joins the items with ',' and this format adds the outer quotes.
                    // For example, {"3","7"} becomes node_id in ('3','7').
                    // An empty list matches no node, as on the cached path.
                    if (myNodeIDListFilter.p_NodeIDList.Length == 0) { sqlstr += "false "; }
                    else { sqlstr += string.Format("node_id in ('{0}') ", QuotedList(myNodeIDListFilter.p_NodeIDList)); }
                    hasCriteria = true;
                }
                else {
                    throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                }
            }

            // The ORDER BY clause is appended last, after every WHERE condition; an OrderBy value
            // outside the three handled ones falls back to node_id.
            if (filterObj2 != null) {
                OrderFilter myOrderFilter = filterObj2 as OrderFilter;
                if (myOrderFilter != null) {
                    string order_by;
                    switch (myOrderFilter.p_order_By) {
                        case OrderBy.node_id: { order_by = "node_id"; break; }
                        case OrderBy.node_order: { order_by = "node_order"; break; }
                        case OrderBy.node_id_and_node_order: { order_by = "node_id, node_order"; break; }
                        default: { order_by = "node_id"; break; }
                    }
                    sqlstr += string.Format("order by {0} ", order_by);                    
                }
                else {
                    throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                }
            }
            
	        
	        try {
	            // These rows come straight from the database, and each one is also added to the
	            // cache when its guid is not yet there.
	            dataReader = m_dataAccess.ExecuteReader(sqlstr,true);

	            while (dataReader.Read()) {
			        myMeasurementUTCA = new MeasurementNode();
	                myMeasurementUTCA.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
	                myMeasurementUTCA.NodeName = dataReader["node_name"].ToString();
	                myMeasurementUTCA.NodeName170 = dataReader["node_name_170"].ToString();
                    myMeasurementUTCA.ParentID =Convert.ToInt32(dataReader["node_parentid"].ToString());
	                myMeasurementUTCA.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
	                myMeasurementUTCA.m_guid = new Guid(dataReader["uid"].ToString());
                    // The active value is turned into text and parsed by Convert.ToBoolean, which
                    // accepts "True" or "False" in any case.
                    myMeasurementUTCA.m_isActive = Convert.ToBoolean(dataReader["active"].ToString());
	                myMeasUTCAs.Add(myMeasurementUTCA);

                    if (!cacheList.ContainsKey(myMeasurementUTCA.m_guid.ToString())) {
                        cacheList.Add(myMeasurementUTCA.m_guid.ToString(), new MeasurementNode(myMeasurementUTCA));
                    }
	            }

	            dataReader.Close();

	            // The same lazyness check as in Get(): it throws after the rows are read and
	            // cached, and the catch below wraps that exception too.
	            if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel) {
	        	    throw new Exception("Get MeasurementNode with lazyness level >0 is not implemented.");
	            }
	        }

	        catch (Exception e) {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: "+ e, Log.Level.Error);
	            throw new Exception("Error during execution of GetFromStorage: " + e);
	        }
            finally {
                if (dataReader != null) {
                    dataReader.Close();
                }

                // UGLY!!
                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

			 
	        // An empty list is returned when no row matches.
	        return myMeasUTCAs;
        }

        /**
         * @brief Get Measurement UT CA from data base
         * 
         * SELECT UltrasonicCAMeasurement           // Assume measurement Ultrasonic CA is not null
         */ 
        public override object GetFromStorage(Guid guid) {
            IDataReader dataReader = null;
            MeasurementNode myMeasurementUTCA = null;
            int obj_count = 0;

            // UGLY!!
            PersistenceFacade.GetInstance.CallDepth += 1;


            // Looks up a node by uid alone, with no node_key or active condition, so inactive
            // nodes and nodes of other types are found too.
            string sqlstr = string.Format("select * from {0} where uid='{1}';", m_tableName, guid);
            
            try {
                dataReader = m_dataAccess.ExecuteReader(sqlstr,true);

                //  a loop here, because theoretically there could be more than one row in the table having the same identifier
                while (dataReader.Read()) {
                    myMeasurementUTCA = new MeasurementNode();
                    myMeasurementUTCA.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                    myMeasurementUTCA.NodeName = dataReader["node_name"].ToString();
                    myMeasurementUTCA.NodeName170 = dataReader["node_name_170"].ToString();
                    myMeasurementUTCA.ParentID =Convert.ToInt32(dataReader["node_parentid"].ToString());
                    myMeasurementUTCA.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                    myMeasurementUTCA.m_guid = new Guid(dataReader["uid"].ToString());
                    myMeasurementUTCA.m_isActive = Convert.ToBoolean(dataReader["active"].ToString());                    
                    // obj_count records how many rows matched; each row overwrites
                    // myMeasurementUTCA, so after the loop it holds the last one.
                    obj_count++;
                }
                dataReader.Close();

                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel) {
                    throw new Exception("Get MeasurementNode with lazyness level >0 is not implemented.");
                }
            }

            catch (Exception e) {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: "+ e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally {
                if (dataReader != null) {
                    dataReader.Close();
                }

                // UGLY!!
                PersistenceFacade.GetInstance.CallDepth -= 1;
            }
        

            // Raise alert if object was not unique
            if (obj_count > 1) {
                // This check runs after the finally block, so its exception is not wrapped by the
                // catch above; the reader is already closed and CallDepth restored.
                Log.Instance.LogMsg(string.Format("Record with GUID {0} was not unique!", myMeasurementUTCA.m_guid), Log.Level.Error);
                throw new Exception(string.Format("Record with GUID {0} was not unique!", myMeasurementUTCA.m_guid));
            }

            // With no matching row the method returns null and leaves the cache untouched;
            // otherwise the single node is cached under its guid string.
            if (myMeasurementUTCA != null) {
                cacheList.Add(myMeasurementUTCA.m_guid.ToString(), new MeasurementNode(myMeasurementUTCA));
            }
		 
            return myMeasurementUTCA;
        }

        /**
         * @brief Update Measurement Ultrasonic C.A. to Data Base
         * 
         * UPDATE MeasurementUltrasonicCA INFORMATION
         */
        public override void Set(object obj)  {

            MeasurementNode myMeasUTCA = obj as MeasurementNode;
            if (myMeasUTCA == null) { throw new Exception("Passed object is not of MeasurementNode type"); }

            string sqlstr = null;
            // Every node saved here is marked active, whatever the caller set, both in the row and
            // on the passed object.
            myMeasUTCA.m_isActive = true;

            // An empty guid marks a node not yet stored, so it is inserted; any other guid updates
            // the row with that uid.
            if (myMeasUTCA.m_guid == Guid.Empty) {
                // The guid is set before the insert runs. If the insert itself fails, the guid is
                // cleared again, so the next Set on the object inserts it.
                myMeasUTCA.m_guid = Guid.NewGuid();
                bool inserted = false;
                try {
                    string NodeName170 = null;
                    // A null NodeName170 formats as empty text, so the row gets '' in that column,
                    // not NULL; the update branch does the same.
                    if (myMeasUTCA.NodeName170 != null) { NodeName170 = myMeasUTCA.NodeName170.Replace("'", "''"); }

                    sqlstr = "insert into {0} ( node_name, node_name_170, node_parentid, node_key, node_order, uid, active) values ('{1}','{2}',{3},{4},'{5}','{6}',{7});";

                    // node_id is left out of the insert so its column default draws the next
                    // sequence value. node_key stores the hash code of the node's own
                    // TreeNodeType, while the readers here filter on Category, so a node of
                    // another type is stored but not returned by Get() or GetFromStorage(entity,
                    // ...).
                    sqlstr = string.Format(sqlstr, m_tableName, myMeasUTCA.NodeName.Replace("'", "''"), NodeName170, myMeasUTCA.ParentID, myMeasUTCA.TreeNodeType.GetHashCode(), myMeasUTCA.NodeOrder, myMeasUTCA.m_guid, myMeasUTCA.m_isActive);

                    m_dataAccess.ExecuteNonQuery(sqlstr,true);
                    
                    // Marks that the row now exists, so a failure in the read-back below keeps the
                    // new guid and a later Set updates that row instead of inserting a second one.
                    inserted = true;
                    Log.Instance.LogMsg("MeasurementNodeMapper - node inserted to DB " + m_dataAccess.p_Database.DbType.ToString() + " info " + myMeasUTCA.ToString(), Log.Level.Verbose);

                    // get measurement ID
                    MeasurementNode newMeasUTCA = (MeasurementNode)Get(myMeasUTCA.m_guid);
                    // The node_id chosen by the sequence is only known after reading the row back,
                    // and is copied onto the caller's object.
                    myMeasUTCA.NodeID = newMeasUTCA.NodeID;

                    // The cache entry is set from the read-back node, replacing any entry already
                    // stored under that guid.
                    if (cacheList.ContainsKey(newMeasUTCA.m_guid.ToString())) {
                        cacheList[newMeasUTCA.m_guid.ToString()] = new MeasurementNode(newMeasUTCA);
                    }
                    else {
                        cacheList.Add(newMeasUTCA.m_guid.ToString(), new MeasurementNode(newMeasUTCA));
                    }
                    
                }
                catch (Exception e) {
                    if (!inserted) { myMeasUTCA.m_guid = Guid.Empty; }
                    throw new Exception(string.Format("Exception during query {0}: {1}", sqlstr, e.Message));
                }
            }
            else {
                try {
                    string NodeName170 = null;
                    if (myMeasUTCA.NodeName170 != null) { NodeName170 = myMeasUTCA.NodeName170.Replace("'", "''"); }

                    sqlstr = "update {0} set node_name='{1}', node_name_170='{2}', node_parentid='{3}', node_key='{4}', node_order='{5}', active={6} where uid='{7}';";

                    // The update rewrites every column except node_id and uid, and finds the row
                    // by uid.
                    sqlstr = string.Format(sqlstr, m_tableName, myMeasUTCA.NodeName.Replace("'", "''"), NodeName170, myMeasUTCA.ParentID, myMeasUTCA.TreeNodeType.GetHashCode(), myMeasUTCA.NodeOrder, myMeasUTCA.m_isActive, myMeasUTCA.m_guid);

                    m_dataAccess.ExecuteNonQuery(sqlstr,true);
                    Log.Instance.LogMsg("MeasurementNodeMapper - node updated to DB " + m_dataAccess.p_Database.DbType.ToString() + " info " + myMeasUTCA.ToString(), Log.Level.Verbose);

                    // The cache gets a new MeasurementNode built from the caller's object, added
                    // or replacing the entry for its guid.
                    if (cacheList.ContainsKey(myMeasUTCA.m_guid.ToString())) {
                        cacheList[myMeasUTCA.m_guid.ToString()] = new MeasurementNode(myMeasUTCA);
                    }
                    else {
                        cacheList.Add(myMeasUTCA.m_guid.ToString(), new MeasurementNode(myMeasUTCA));
                    }

                }
                catch (Exception e) {
                    throw new Exception(string.Format("Exception during query {0}: {1}", sqlstr, e.Message));
                }
            }
        }

        /**
         * @brief Delete measurement ultrasonic C.A from Data Base
         * 
         * DELETE Measurement Ultrasonic Ca INFORMATION
         */
        public override void Remove(object obj, bool isRealDelete) {
            MeasurementNode myMeasUTCA = obj as MeasurementNode;
            if (myMeasUTCA == null) { throw new Exception("Passed object is not of MeasurementNode type"); }

            // The caller's flag is overridden, so this overload always hard-deletes the row and
            // logs a warning to say so.
            isRealDelete = true;

            Log.Instance.LogMsg(string.Format("Force hard delete of MeasurementNode where uid = '{0}'", myMeasUTCA.m_guid), Log.Level.Warning);

            string sqlstr = null;
            if (isRealDelete) {
                try {
                    sqlstr = string.Format("delete from {0} where uid = '{1}'", m_tableName, myMeasUTCA.m_guid);
                    m_dataAccess.ExecuteNonQuery(sqlstr,true);
                    
                    // The cache entry is dropped only after the delete command returns, so a
                    // failed delete leaves the cache as it was.
                    if (cacheList.ContainsKey(myMeasUTCA.m_guid.ToString())) {
                        cacheList.Remove(myMeasUTCA.m_guid.ToString());
                    }
                }
                catch (Exception e) {
                    throw new Exception(string.Format("Exception during query {0}: {1}", sqlstr, e.Message));
                }
            }
            else {
                myMeasUTCA.m_isActive = false;
                try {
                    sqlstr = string.Format("update {0} set active={1} where uid='{2}'", m_tableName, myMeasUTCA.m_isActive, myMeasUTCA.m_guid);
                    m_dataAccess.ExecuteNonQuery(sqlstr,true);
                    
                    if (cacheList.ContainsKey(myMeasUTCA.m_guid.ToString())) {
                        cacheList.Remove(myMeasUTCA.m_guid.ToString());
                    }
                }
                catch (Exception e) {
                    throw new Exception(string.Format("Exception during query {0}: {1}", sqlstr, e.Message));
                }
            }
        }

        /**
         * @brief Delete multi measurement nodes from Data Base
         * 
         * DELETE Measurement Ultrasonic Ca INFORMATION
         */
        public override void Remove(object obj, object objFilter, bool isRealDelete) {
            MeasurementNode myMeasUTCA = obj as MeasurementNode;
            if (myMeasUTCA == null) { throw new Exception("Passed object is not of MeasurementNode type"); }

            GuidListFilter myGuidListFilter =  null;
            // A GuidListFilter selects the rows to delete; without a filter the node's own guid is
            // used through the single-node Remove, and a node with neither throws.
            if (objFilter != null) {
                myGuidListFilter = objFilter as GuidListFilter;
                if (myGuidListFilter == null) { throw new Exception("Passed objFilter object type does not correspond to one of filter object type."); }
            }
            else if (myMeasUTCA.m_guid != Guid.Empty) {
                Remove(obj, isRealDelete);
                return;
            }
            else {
                throw new Exception("Passed object has no Guid");
            }

            // As in the single-node overload, the flag is overridden and the delete is always
            // hard.
            isRealDelete = true;

            Log.Instance.LogMsg(string.Format("Force hard delete of MeasurementNode where uid in ('{0}')", String.Join("','", myGuidListFilter.p_GuidList)), Log.Level.Warning);

            string sqlstr = null;
            if (isRealDelete) {
                try {
                    // Example: guids {"a","b"} give delete from tbl_mast_nodes where uid in
                    // ('a','b'). Cache keys come from Guid.ToString, which is lower case with
                    // hyphens, so a list item removes its entry only when written in that exact
                    // form.
                    sqlstr = string.Format("delete from {0} where uid in ('{1}')", m_tableName, QuotedList(myGuidListFilter.p_GuidList));
                    m_dataAccess.ExecuteNonQuery(sqlstr, true);

                    for (int i = 0; i < myGuidListFilter.p_GuidList.Length; i++) { 
                        if (cacheList.ContainsKey(myGuidListFilter.p_GuidList[i])) {
                            cacheList.Remove(myGuidListFilter.p_GuidList[i]);
                        }
                    }
                }
                catch (Exception e) {
                    throw new Exception(string.Format("Exception during query {0}: {1}", sqlstr, e.Message));
                }
            }
            else {
                try {
                    sqlstr = string.Format("update {0} set active={1} where uid in ('{2}')", m_tableName, false, QuotedList(myGuidListFilter.p_GuidList));
                    m_dataAccess.ExecuteNonQuery(sqlstr, true);

                    for (int i = 0; i < myGuidListFilter.p_GuidList.Length; i++) {
                        if (cacheList.ContainsKey(myGuidListFilter.p_GuidList[i])) {
                            cacheList.Remove(myGuidListFilter.p_GuidList[i]);
                        }
                    }
                }
                catch (Exception e) {
                    throw new Exception(string.Format("Exception during query {0}: {1}", sqlstr, e.Message));
                }
            }
        } 

        // joins the items as quoted SQL literals, escaping single quotes
        private static string QuotedList(string[] items) {
            // Single quotes in each item are doubled before the join, and the caller adds the
            // outer quotes: {"a'b","c"} returns a''b','c, which becomes ('a''b','c'). A null item
            // joins as empty text.
            return String.Join("','", items.Select(item => item == null ? null : item.Replace("'", "''")));
        }
 
        public override void RecreateTable() {
            try {
                // A failed drop is only logged as a warning so creation still runs; a failed
                // create is logged as an error and rethrown.
                this.DropTable();
            }
            catch (Exception e) {
                Log.Instance.LogMsg(e.Message, Log.Level.Warning);
            }

            // recreate tables
            try {
                this.CreateTable();
            }
            catch (Exception e) {
                Log.Instance.LogMsg(e.Message, Log.Level.Error);
                throw e;
            }
        }

        public void CreateTable() {
            string sqlstr = null;

            // The sequence, its owner, the table and the table owner are sent as one batch in a
            // single ExecuteNonQuery call.
            try{
                // create seq auto increment
                sqlstr =  string.Format("CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                                        "ALTER TABLE {0} OWNER TO postgres;", m_sequenceName);                
                
                // create table
                sqlstr += string.Format("CREATE TABLE {0} (" + 
                     "  node_id integer NOT NULL DEFAULT nextval('{1}'::regclass), ", m_tableName, m_sequenceName);
                // node_name holds at most 50 characters and node_name_170 at most 12; uid carries
                // no unique constraint, so duplicate uids can exist, which GetFromStorage(Guid)
                // detects by counting rows.
                sqlstr += string.Format("node_name character varying(50) NOT NULL,  node_name_170 character varying(12),  node_parentid integer,  node_key smallint NOT NULL,  node_order integer NOT NULL, uid uuid, active boolean DEFAULT true,  CONSTRAINT pk_mast_nodes PRIMARY KEY (node_id))" +
                        "WITH (OIDS=FALSE);" +
                        "ALTER TABLE tbl_mast_nodes OWNER TO postgres;");
                
                m_dataAccess.ExecuteNonQuery(sqlstr,true);
            }
            catch (Exception e) {
                throw new Exception(string.Format("Exception during query {0}: {1}", sqlstr, e.Message));
            }
        }

        public void DropTable() {
            string sqlstr = null;

            try {
                //  drop tables
                sqlstr = string.Format("DROP TABLE IF EXISTS {0};", m_tableName);

                // drop also the seq for auto increment the PK
                sqlstr += string.Format("DROP SEQUENCE IF EXISTS {0};", m_sequenceName);

                // The table is dropped before the sequence because the node_id default depends on
                // it, and PostgreSQL refuses to drop a sequence still used by a column default; IF
                // EXISTS lets the batch run when either object is missing.
                m_dataAccess.ExecuteNonQuery(sqlstr,true);
            }
            catch (Exception e) {
                throw new Exception(string.Format("Exception during remove of table {0}: {1}", sqlstr, e.Message));
            }
        }
    }
}
