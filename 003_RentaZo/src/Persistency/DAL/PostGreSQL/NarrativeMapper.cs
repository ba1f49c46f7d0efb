using System;
using System.Collections.Generic;
using System.Linq;
using RentaZo.Database;
using RentaZo.Persistency.Model;
using Npgsql;
using System.Data;

namespace RentaZo.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// Maps Narrative objects to tbl_mast_event_narratives. cacheList is keyed by the GUID string
    /// and holds copies, never the caller's objects.
    /// </summary>
    class NarrativeMapper : PersistenceLayerMapper
    {
        private DataAccess m_dataAccess;
        private static string m_className = "Narrative";

        /// <summary>
        /// Name of the PostGreSQL table which this class deals with
        /// </summary>
        private string m_tableName = "tbl_mast_event_narratives";

        /// <summary>
        /// Name of the PostGreSQL sequence which this class deals with
        /// </summary>
        private string m_sequenceName = "seq_narav_id";


        /// <summary>
        /// Constructor.
        /// </summary>
        public NarrativeMapper()
        {
            try
            {
                // A connection failure is logged and rethrown with the original exception attached
                // as the inner exception.
                m_dataAccess = new DataAccess();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Fail to connect PostGreSQL database.", Log.Level.Error);
                throw new Exception("Can not connect to specified PostGreSQL Database.", e);
            }
        }

        /// <summary>
        /// Get ALL active records from the DB table corresponding to 'Narrative' in DB.
        /// </summary>
        /// <returns>object of type 'List<Narrative>'</returns>
        public override List<object> Get()
        {
            List<object> retList = new List<object>();
            IDataReader dataReader = null;
            Narrative tObject = null;

            // Every path inside the try undoes this in the finally block, so the depth stays
            // balanced when a read throws.
            PersistenceFacade.GetInstance.CallDepth += 1;

            // Only active rows are loaded here, so soft-deleted narratives never reach the cache
            // through this method.
            string query = string.Format("select * from {0} where active=true;", m_tableName);

            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);
                while (dataReader.Read())
                {
                    tObject = new Narrative();
                    tObject.m_id = Convert.ToInt32(dataReader["nar_id"].ToString());
                    tObject.m_message = dataReader["nar_message"].ToString();
                    tObject.m_guid = new Guid(dataReader["uid"].ToString());
                    tObject.m_isActive = Convert.ToBoolean(Convert.ToInt32(dataReader["active"]));

                    retList.Add(tObject);
                    
                    // An entry already in the cache is kept as it is and is not refreshed from
                    // this read.
                    if (cacheList.ContainsKey(tObject.m_guid.ToString()) == false)
                    {
                        cacheList.Add(tObject.m_guid.ToString(), new Narrative(tObject));
                    }
                }

                dataReader.Close();

                // This is set only after every row was read. From then on Get(entity, ...) answers
                // from the cache instead of the database.
                m_data_sync = true;

                // This check runs after the rows are cached and the sync flag is set, so a throw
                // here still leaves the cache filled.
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get Narrative with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                // Close the dataReader in the finally section to make sure the reader connection is closed.
                if (dataReader != null)
                {
                    dataReader.Close();
                }

                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

            return retList;
        }

        public override List<object> Get(Object entity)
        {
            return Get(entity, null);
        }

        /// <summary>
        /// An overloaded method 'Get()'
        /// </summary>
        public override List<object> Get(Object entity, Object filterObj)
        {
            // Only a null filter is supported.
            if (filterObj == null)
            {
                return Get(entity, null, null);
            }
            else
            {
                throw new NotImplementedException("Get based on filter objects not implemented.");
            }
        }

        /// <summary>
        /// An overloaded method 'Get()'
        /// </summary>
        public override List<object> Get(Object entity, Object filterObj1, Object filterObj2)
        {
            // check if properties were set and build query accordingly
            // if not properties were set, build command to work against all records
            Narrative tObject = null;

            // A null entity means no key filter, so every cached row is returned.
            if (entity != null)
            {
                tObject = entity as Narrative;

                // if passed object is not of correct type, throw exception
                if(tObject == null)
                {
                    throw new Exception("Passed entity object is not of Narrative type");
                }
            }

            if (filterObj1 != null)
            {
                throw new NotImplementedException("Get based on filter objects not implemented.");
            }


            if (filterObj2 != null)
            {
                throw new NotImplementedException("Get based on filter objects not implemented.");
            }


            // extract objects from cache
            if(m_data_sync == true && (tObject == null || tObject.m_isActive != false))
            {
                IEnumerable<object> query = from myCacheItem in cacheList.Values
                                            select myCacheItem;


                // filter query with key properties
                if (tObject != null)
                {
                    // Each key field that is set narrows the result. Fields left at their empty
                    // value (empty GUID, null, empty string) are ignored.
                    if (tObject.m_guid != Guid.Empty)
                    {
                        query = query.Where<object>(myCacheItem => ((Narrative)myCacheItem).m_guid == tObject.m_guid);
                    }

                    if (tObject.m_id != null)
                    {
                        query = query.Where<object>(myCacheItem => ((Narrative)myCacheItem).m_id == tObject.m_id);
                    }

                    if (tObject.m_message != null && tObject.m_message != string.Empty)
                    {
                        query = query.Where<object>(myCacheItem => ((Narrative)myCacheItem).m_message == tObject.m_message);
                    }

                    if (tObject.m_isActive != null)
                    {
                        query = query.Where<object>(myCacheItem => ((Narrative)myCacheItem).m_isActive == tObject.m_isActive);
                    }
                }

                // copy query results to list
                List<object> tmp = new List<object>();
                foreach (Narrative item in query)
                {
                    // The caller gets copies, so editing a result does not change the cache until
                    // Set is called.
                    tmp.Add(new Narrative(item));
                }

                // When the cache is in sync and nothing matches, an empty list comes back and the
                // database is not asked.
                return tmp;
            }

            // no cached data found, retrieve it from storage
            return GetFromStorage(entity, filterObj1, filterObj2);
        }

        /// <summary>
        /// Get Narrative records from the DB using any combination of Narrative names.
        /// </summary>
        /// <param name="entity">object of type 'Narrative' containing search parameters, can be null.</param>
        /// <param name="filterObj1">reference to another object.&lt;NYI&gt;</param>
        /// <param name="filterObj2">reference to another object.&lt;NYI&gt;</param>
        /// <returns>object of type 'List<Narrative>'</returns>
        public List<object> GetFromStorage(Object entity, Object filterObj1, Object filterObj2)
        {
            List<object> retList = new List<object>();
            IDataReader dataReader = null;
            bool whereCondition = false;

            // This is incremented before the argument checks below, which throw outside the try
            // block.
            PersistenceFacade.GetInstance.CallDepth += 1;

            // check if properties were set and build query accordingly
            // if not properties were set, build command to work against all records
            Narrative tObject = null; 


            if (entity != null)
            {
                tObject = entity as Narrative;

                // if passed object is not of correct type, throw exception
                if(tObject == null)
                {
                    throw new Exception("Passed entity object is not of Narrative type");
                }
            }

            if (filterObj1 != null)
            {
                throw new NotImplementedException("Get based on filter objects not implemented.");
            }


            if (filterObj2 != null)
            {
                throw new NotImplementedException("Get based on filter objects not implemented.");
            }
            
            // Each set field appends one condition, and whereCondition picks "where" for the first
            // and "and" for the rest. For example, m_id=5 with m_isActive null gives "select *
            // from tbl_mast_event_narratives where nar_id='5' and active=true ".
            string query = string.Format("select * from {0} ", m_tableName);

            if(tObject != null)
            {
                if (tObject.m_id != null)
                {
                    if(whereCondition == false)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    query += string.Format("nar_id='{0}' ", tObject.m_id);
                    whereCondition = true;
                }

                if (tObject.m_message != null && tObject.m_message != string.Empty)
                {
                    if (whereCondition == false)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    // The message is the only free text in the query, so it goes through
                    // QuoteLiteral.
                    query += string.Format("nar_message={0} ", QuoteLiteral(tObject.m_message));
                    whereCondition = true;
                }

                if (tObject.m_guid != Guid.Empty)
                {
                    if (whereCondition == false)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    
                    query += string.Format("uid='{0}' ", tObject.m_guid);
                    whereCondition = true;
                }

                if (tObject.m_isActive != null)
                {
                    if (whereCondition == false)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    // string.Format writes the bool as True or False, and PostgreSQL reads these
                    // as boolean literals in any case.
                    query += string.Format("active={0} ", tObject.m_isActive);
                    whereCondition = true;
                }
                else
                {
                    // An unset m_isActive limits the result to active rows. Soft-deleted rows are
                    // returned only when m_isActive is explicitly false.
                    if (whereCondition == false)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    query += string.Format("active=true ");
                    whereCondition = true;
                }
            }
            else
            {
                // With no entity, all active rows are returned.
                if (whereCondition == false)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                
                query += string.Format("active=true ");
                whereCondition = true;
            }

            
            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);
                while (dataReader.Read())
                {
                    tObject = new Narrative();
                    tObject.m_id = Convert.ToInt32(dataReader["nar_id"].ToString());
                    tObject.m_message = dataReader["nar_message"].ToString();
                    tObject.m_guid = new Guid(dataReader["uid"].ToString());
                    tObject.m_isActive = Convert.ToBoolean(Convert.ToInt32(dataReader["active"]));

                    retList.Add(tObject);
                    
                    if (tObject.m_isActive == true && cacheList.ContainsKey(tObject.m_guid.ToString()) == false)
                    {
                        cacheList.Add(tObject.m_guid.ToString(), new Narrative(tObject));
                    }
                }

                // Unlike Get(), this does not set m_data_sync, so a filtered read never switches
                // later lookups over to the cache.
                dataReader.Close();


                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get Narrative with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                // Close the dataReader in the finally section to make sure the reader connection is closed.
                if (dataReader != null)
                {
                    dataReader.Close();
                }

                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

            return retList;
        }


        /// <summary>
        /// Get Narrative records from the DB using a GUID as a search parameter.
        /// </summary>
        /// <param name="guid">GUID of the record to search for</param>
        /// <returns>object of type 'Narrative', null if not found</returns>
        public override object GetFromStorage(Guid guid)
        {
            IDataReader dataReader = null;
            Narrative tObject = null;
            int recordsFound = 0;

            PersistenceFacade.GetInstance.CallDepth += 1;

            // There is no active filter here, so a soft-deleted row is also found by its GUID.
            string query = string.Format("select * from {0} where uid='{1}';", m_tableName, guid);

            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);
                // The loop keeps the last row read and counts all rows, so duplicate GUIDs can be
                // detected after the reader is closed.
                while (dataReader.Read())
                {
                    tObject = new Narrative();
                    tObject.m_id = Convert.ToInt32(dataReader["nar_id"].ToString());
                    tObject.m_message = dataReader["nar_message"].ToString();
                    tObject.m_guid = new Guid(dataReader["uid"].ToString());
                    tObject.m_isActive = Convert.ToBoolean(Convert.ToInt32(dataReader["active"]));
                    
                    recordsFound++;
                }

                dataReader.Close();

                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get Narrative with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                // Close the dataReader in the finally section to make sure the reader connection is closed.
                if (dataReader != null)
                {
                    dataReader.Close();
                }

                PersistenceFacade.GetInstance.CallDepth -= 1;
            }


            // The uid column has no unique constraint, so more than one row can carry the same
            // GUID. In that case this throws instead of picking one.
            if (recordsFound > 1)
            {
                Log.Instance.LogMsg(string.Format("Record with GUID {0} was not unique!", tObject.m_guid), Log.Level.Error);
                throw new Exception(string.Format("Record with GUID {0} was not unique!", tObject.m_guid));
            }


            // When no row is found, null is returned and the cache is left untouched.
            if (tObject != null)
            {
                cacheList.Add(tObject.m_guid.ToString(), new Narrative(tObject));
            }


            return tObject;
        }

        /// <summary>
        /// Insert and update operations for Narrative records. Inserts a new record if flag "m_guid" is null and updates an
        /// already existing record if "m_guid" is set.
        /// </summary>
        /// <param name="obj">record of type 'Narrative', must not be null</param>
        public override void Set(object obj)
        {
            Narrative tObject = obj as Narrative;

            // if passed object is not of correct type, throw exception
            if(tObject == null)
            {
                throw new Exception("Passed object is not of Narrative type");
            }


            string query = null;

            // Every save marks the record active, so saving a soft-deleted narrative makes it
            // active again.
            tObject.m_isActive = true;

            // An empty GUID means the record is new. The GUID generated below becomes both the uid
            // column value and the cache key.
            if (tObject.m_guid == Guid.Empty)
            {
                //GUID == NULL means that this is a new record and has to be inserted
                
                //generate new guid
                tObject.m_guid = Guid.NewGuid();
                bool inserted = false;
                
                // If the insert fails, the GUID is cleared again, so the next Set on the object
                // inserts it; the object keeps active=true.
                try
                {
                    // nar_id is left out so that the sequence default assigns it.
                    query = "insert into {0} ( nar_message, uid, active) values ({1},'{2}',{3});";
                    
                    query = string.Format(query, m_tableName,
                            QuoteLiteral(tObject.m_message),
                            tObject.m_guid,
                            tObject.m_isActive);

                    m_dataAccess.ExecuteNonQuery(query, true);
                    inserted = true;
                    
                    // refetch record in order to retrieve the primary key value
                    Narrative refetchObj = (Narrative)Get(tObject.m_guid);

					// Copies the database-assigned nar_id back into the caller's object.
					tObject.m_id = refetchObj.m_id;
                    
                    // add new object to cache
                    if(cacheList.ContainsKey(refetchObj.m_guid.ToString()) == true)
                    {
                        cacheList[refetchObj.m_guid.ToString()] = new Narrative(refetchObj);
                    }
                    else
                    {
                        cacheList.Add(refetchObj.m_guid.ToString(), new Narrative(refetchObj));
                    }
                }
                catch (Exception ex)
                {
                    if (!inserted) { tObject.m_guid = Guid.Empty; }
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
                }
            }
            else
            {
                //record already exists and can be updated
                
                try
                {
                    // Rows are matched by uid only. nar_id is never changed by an update.
                    query = "update {0} set nar_message={1}, active={2} where uid='{3}';";
                    
                    query = string.Format(query, m_tableName,
                            QuoteLiteral(tObject.m_message),
                            tObject.m_isActive,
                            tObject.m_guid);

                    m_dataAccess.ExecuteNonQuery(query, true);
                    
                    // update object in cache
                    if(cacheList.ContainsKey(tObject.m_guid.ToString()) == true)
                    {
                        // The cache gets a copy, so later edits to the caller's object do not leak
                        // into it.
                        cacheList[tObject.m_guid.ToString()] = new Narrative(tObject);
                    }
                    else
                    {
                        cacheList.Add(tObject.m_guid.ToString(), new Narrative(tObject));
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
                }
            }
        }

        /// <summary>
        /// Remove a record, either soft or real.
        /// </summary>
        public override void Remove(object obj, bool isRealDelete)
        {
            Narrative tObject = obj as Narrative;

            // if passed object is not of correct type, throw exception
            if(tObject == null)
            {
                throw new Exception("Passed object is not of Narrative type");
            }

            Remove(obj, null, isRealDelete);
        }

        /// <summary>
        /// An overloaded method of 'Remove(object obj, bool isRealDelete)'. This method enables the implementation of additional
        /// filter parameters to remove a record.
        /// </summary>
        public override void Remove(object obj, object objFilter, bool isRealDelete)
        {
            Narrative tObject = obj as Narrative;

            // if passed object is not of correct type, throw exception
            if (tObject == null)
            {
                throw new Exception("Passed object is not of Narrative type");
            }

            if (objFilter != null)
            {
                throw new NotImplementedException("Remove based on filter objects not implemented.");
            }

            string query = null;

            // A real delete removes the row. A soft delete only sets active=false, and the row can
            // still be read by GUID or with m_isActive=false.
            if (isRealDelete == true)
            {
                //real delete from database
                
                try
                {
                    query = string.Format("delete from {0} where uid ='{1}'",
                        m_tableName,
                        tObject.m_guid);
                    
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // remove entry from cache
                    if (cacheList.ContainsKey(tObject.m_guid.ToString()) == true)
                    {
                        // Both kinds of delete drop the cache entry, so cache-backed lookups stop
                        // returning the record.
                        cacheList.Remove(tObject.m_guid.ToString());
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
                }
            }
            else
            {
                //soft delete
                
                try
                {
                    query = string.Format("update {0} set active={1} where uid='{2}'",
                        m_tableName,
                        false,
                        tObject.m_guid);
                    
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // remove entry from cache
                    if (cacheList.ContainsKey(tObject.m_guid.ToString()) == true)
                    {
                        cacheList.Remove(tObject.m_guid.ToString());
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
                }
            }
        }

        /// <summary>
        /// This method creates the table and sequence which are used in this class, it drops the table and sequence beforehand
        /// if they already exists.
        /// </summary>
        public override void RecreateTable()
        {
            try
            {
                // A failure to drop is only logged as a warning, so creation is still attempted. A
                // failure to create is rethrown.
                DropTable();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Warning);
            }

            try
            {
                CreateTable();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                throw ex;
            }
        }

        /// <summary>
        /// This method creates the table which this class uses.
        /// </summary>
        public void CreateTable()
        {
            string query = null;

            try
            {
                // The sequence has to exist before the table, because the nar_id default calls
                // nextval on it.
                query = string.Format("CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                                       "ALTER TABLE {0} OWNER TO postgres;", m_sequenceName);

                query += string.Format("CREATE TABLE {0} ( " +
                                       " nar_id integer NOT NULL DEFAULT nextval('{1}'::regclass), ",
                                       m_tableName, m_sequenceName);

                // nar_message is limited to 50 characters and is NOT NULL, so longer messages are
                // rejected by the database. uid may be null and is not unique.
                query += string.Format("nar_message character varying(50) NOT NULL, uid uuid, active boolean DEFAULT true, " +
                                       " CONSTRAINT pk_mast_narratives PRIMARY KEY (nar_id))" +
                                       "WITH (OIDS=FALSE);" +
                                       "ALTER TABLE {0} OWNER TO postgres;",
                                       m_tableName);


                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }
        }

        /// <summary>
        /// This method drops the table and sequence which are used in this class.
        /// </summary>
        public void DropTable()
        {
            string query = null;

            try
            {
                // The table is dropped before the sequence, because the nar_id default depends on
                // the sequence.
                query = string.Format("DROP TABLE IF EXISTS {0};", m_tableName);

                query += string.Format("DROP SEQUENCE IF EXISTS {0};", m_sequenceName);

                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Exception during remove of table {0}: {1}", query, ex.Message));
            }
        }

        /// <summary>
        /// Builds a PostgreSQL escape string literal for the given text.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            // Backslashes are doubled because E'' strings treat them as escapes, and single quotes
            // are doubled to stay inside the literal. For example, It's\x becomes E'It''s\\x'. A
            // null value throws here.
            return "E'" + value.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Name of this class.
        /// </summary>
        public static string className
        {
            get { return m_className; }
        }
    }
}
