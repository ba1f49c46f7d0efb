/*
 * Maps NaviPoint objects to rows of a PostgreSQL table and keeps a cache of copies keyed by the
 * guid string. Reads build SQL from the non-null fields of a sample NaviPoint until a full load
 * through Get() sets m_data_sync; after that, the same sample filters the cache in memory. Set
 * inserts or updates depending on whether the guid is empty, Remove deletes or deactivates a row,
 * and both keep the cache in step. Every storage read raises PersistenceFacade's CallDepth and
 * lowers it in finally, and it rejects a lazyness level above the current depth. RecreateTable
 * drops and rebuilds the table together with the sequence that supplies its ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RentaZo.Persistency.Model;
using RentaZo.Database;

namespace RentaZo.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// Mapper class for the navigation points
    /// </summary>
    class NaviPointMapper : PersistenceLayerMapper
    {
        /// <summary>
        /// Created in the constructor; every query and command of this mapper goes through it.
        /// </summary>
        private DataAccess m_dataAccess;
        private string m_tableName = "tbl_mast_navigationpoints";
        /// <summary>
        /// Supplies the default for point_id; CreateTable creates it and DropTable drops it
        /// together with the table.
        /// </summary>
        private string m_sequenceName = "seq_navipoints";
        /// <summary>
        /// Equals the type name "NaviPoint", which AbstractPersistenceLayer's Set and Remove use as
        /// the mapper key through GetType().Name.
        /// </summary>
        private static string m_className = "NaviPoint";

        #region Constructor & Static member Properties

        public static string className
        {
            get { return m_className; }
        }

        /// <summary>
        /// Constructor of NaviPointMapper
        /// </summary>
        public NaviPointMapper()
        {
            // If the DataAccess cannot be created, the failure is logged and rethrown wrapped, so
            // no mapper is built without a data access object.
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
        #endregion

        #region General Get Methods
        /// <summary>
        /// <see cref="M:RentaZo.Persistency.DAL.PostGreSQL.PersistenceLayerMapper.GetFromStorage(System.Data.IDataReader)"/>.
        /// This implementation returns allways all active entities in the storage.
        /// </summary>
        /// <returns></returns>
        public override List<object> Get()
        {
            // Loads every active row and returns new objects. It also adds a copy of each row to
            // the cache when its guid key is not there yet, and it marks the cache as a full copy
            // of the active rows.
            List<object> ret = new List<object>();
            IDataReader dataReader = null;
            NaviPoint tmpNaviPoint = null;
            // Raised before any work; the finally block lowers it again, so the count stays
            // balanced even when the query throws.
            PersistenceFacade.GetInstance.CallDepth++;


            string query = string.Format("select * from {0} where active=true;", m_tableName);
            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);

                while (dataReader.Read())
                {
                    tmpNaviPoint = new NaviPoint();
                    tmpNaviPoint.NaviPointID = Convert.ToInt32(dataReader["point_id"].ToString());
                    tmpNaviPoint.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                    tmpNaviPoint.LinkedNodeID = Convert.ToInt32(dataReader["link_node_id"].ToString());
                    tmpNaviPoint.Location = new System.Drawing.Point(Convert.ToInt32(dataReader["point_x"].ToString()),Convert.ToInt32(dataReader["point_y"].ToString()));
                    tmpNaviPoint.m_guid = new Guid(dataReader["uid"].ToString());
                    tmpNaviPoint.m_isActive = Convert.ToBoolean(Convert.ToInt32(dataReader["active"]));
                    ret.Add(tmpNaviPoint);
                    // An existing cache entry is not overwritten, so a copy that Set has already
                    // refreshed is kept.
                    if (!cacheList.ContainsKey(tmpNaviPoint.m_guid.ToString()))
                    {
                        cacheList.Add(tmpNaviPoint.m_guid.ToString(), new NaviPoint(tmpNaviPoint));
                    }

                }
                dataReader.Close();

                // From here on, Get(entity, ...) answers from the cache instead of running SQL.
                m_data_sync = true;

                // With LazynessLevel 0, a top-level call has CallDepth 1 here and passes. With
                // LazynessLevel 2 it throws, after the rows were already cached and m_data_sync
                // was set.
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get Navigation Points with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                // Every failure, including the lazyness check, is logged and rethrown as a plain
                // Exception that carries the inner text in its message; the inner exception object
                // is not attached.
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                // Covers the path where reading threw before the Close above.
                if (dataReader != null)
                    dataReader.Close();
                PersistenceFacade.GetInstance.CallDepth--;
            }
            return ret;
        }

        /// <summary>
        /// <see cref="M:RentaZo.Persistency.DAL.AbstractPersistenceLayer.Get(object, string)"/>
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override List<object> Get(object entity)
        {
            // Chains through the two- and three-argument overloads, so all entity reads share one
            // filter path.
            return Get(entity, null);
        }
        /// <summary>
        /// <see cref="M:RentaZo.Persistency.DAL.AbstractPersistenceLayer.Get(object, object, string)"/>
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="filterObj"></param>
        /// <returns></returns>
        public override List<object> Get(object entity, object filterObj)
        {
            // A null filter becomes the three-argument call; any non-null filter is rejected.
            if (filterObj == null)
            {
                return Get(entity, null,null);
            }
            throw new NotImplementedException("Get based on filter objects not implemented.");
        }

        /// <summary>
        /// <see cref="M:RentaZo.Persistency.DAL.AbstractPersistenceLayer.Get(object, object, object, string)"/>
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="filterObj1"></param>
        /// <param name="filterObj2"></param>
        /// <returns></returns>
        public override List<object> Get(object entity, object filterObj1, object filterObj2)
        {
            // A null entity means no restriction; any object that is not a NaviPoint is rejected.
            NaviPoint naviPoint = null;

            if (entity != null)
            {
                naviPoint = entity as NaviPoint;
                if (naviPoint == null)
                {
                    throw new Exception("Passed entity object is not of NaviPoint type");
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


            // Cache path. Each non-null field of the sample adds one more where on top of the
            // previous ones. For example, a sample with only NodeID 3 keeps every cached point
            // with NodeID 3. Active and inactive cached points both pass unless m_isActive is set
            // on the sample.
            if (m_data_sync)
            {
                var query = from myCacheItem in cacheList.Values
                            select myCacheItem;
                if (naviPoint != null)
                {
                    // Guid should always be unique 
                    if (naviPoint.m_guid != Guid.Empty)
                    {
                        query = from myCacheItem in query
                                where ((NaviPoint)myCacheItem).m_guid == naviPoint.m_guid
                                select myCacheItem;
                    }
                    if (naviPoint.NaviPointID != null)
                    {
                        query = from myCacheItem in query
                                where ((NaviPoint)myCacheItem).NaviPointID == naviPoint.NaviPointID
                                select myCacheItem;
                    }
                    if (naviPoint.NodeID != null)
                    {
                        query = from myCacheItem in query
                                where ((NaviPoint)myCacheItem).NodeID == naviPoint.NodeID
                                select myCacheItem;
                    }
                    if (naviPoint.LinkedNodeID != null)
                    {
                        query = from myCacheItem in query
                                where ((NaviPoint)myCacheItem).LinkedNodeID == naviPoint.LinkedNodeID
                                select myCacheItem;
                    }

                    // Point.IsEmpty is true only for (0,0), so a sample at (0,0) does not filter
                    // on location, while a sample at (0,5) requires X 0 and Y 5.
                    if (naviPoint.Location.IsEmpty == false)
                    {
                        query = from myCacheItem in query
                                where ((NaviPoint)myCacheItem).Location.X == naviPoint.Location.X
                                where ((NaviPoint)myCacheItem).Location.Y == naviPoint.Location.Y
                                select myCacheItem;
                    }

                    if (naviPoint.m_isActive != null)
                    {
                        query = from myCacheItem in query
                                where ((NaviPoint)myCacheItem).m_isActive == naviPoint.m_isActive
                                select myCacheItem;
                    }
                }

                // The query is deferred, so the filters run while this loop enumerates it. Each
                // match is copied, so callers can change the results without touching the cache.
                List<object> cacheListCopy = new List<object>();
                foreach (NaviPoint myndptItem in query)
                {
                    cacheListCopy.Add(new NaviPoint(myndptItem));
                }
                return cacheListCopy;
            }
            else
            {
                // Until a full load has happened, the same sample is turned into SQL.
                return GetFromStorage(entity, filterObj1, filterObj2);
            }
        }

        public List<object> GetFromStorage(object entity, object filterObj1, object filterObj2)
        {
            // restrictionSet records whether "where" has been written yet, so each further
            // condition is joined with "and". For a sample with NodeID 3 and LinkedNodeID 7,
            // everything else null or empty, the text becomes "select * from
            // tbl_mast_navigationpoints where node_id='3' and link_node_id='7' and active=true ".
            bool restrictionSet = false;
            List<object> ret = new List<object>();
            IDataReader dataReader = null;
            PersistenceFacade.GetInstance.CallDepth++;

            NaviPoint naviPoint = null;

            if (entity != null)
            {
                naviPoint = entity as NaviPoint;
                if (naviPoint == null)
                {
                    throw new Exception("Passed entity object is not of NaviPoint type");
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

            string query = string.Format("select * from {0} ", m_tableName);
            if (naviPoint != null)
            {
                if (naviPoint.NaviPointID != null)
                {
                    if (!restrictionSet)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    query += string.Format("point_id='{0}' ", naviPoint.NaviPointID);
                    restrictionSet = true;
                }
                if (naviPoint.NodeID != null)
                {
                    if (!restrictionSet)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    query += string.Format("node_id='{0}' ", naviPoint.NodeID);
                    restrictionSet = true;
                }
                if (naviPoint.LinkedNodeID != null)
                {
                    if (!restrictionSet)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    query += string.Format("link_node_id='{0}' ", naviPoint.LinkedNodeID);
                    restrictionSet = true;
                }

                // Location is split into two clauses with the same IsEmpty test, so X and Y are
                // always restricted together.
                if (naviPoint.Location.IsEmpty == false)
                {
                    if (!restrictionSet)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    query += string.Format("point_x='{0}' ", naviPoint.Location.X);
                    restrictionSet = true;
                }
                if (naviPoint.Location.IsEmpty == false)
                {
                    if (!restrictionSet)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    query += string.Format("point_y='{0}' ", naviPoint.Location.Y);
                    restrictionSet = true;
                }
                if (naviPoint.m_guid != Guid.Empty)
                {
                    if (!restrictionSet)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    query += string.Format("uid='{0}' ", naviPoint.m_guid);
                    restrictionSet = true;
                }
                // When m_isActive is null the query falls back to active=true, so inactive rows
                // are returned only when false is asked for explicitly.
                if (naviPoint.m_isActive != null)
                {
                    if (!restrictionSet)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    query += string.Format("active={0} ", naviPoint.m_isActive);
                    restrictionSet = true;
                }
                else
                {
                    if (!restrictionSet)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    query += string.Format("active=true ");
                    restrictionSet = true;
                }
            }
            else
            {
                // Without a sample, only active rows are read.
                if (!restrictionSet)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("active=true ");
                restrictionSet = true;
            }

            // Unlike Get(), this does not set m_data_sync, because a filtered result is not the
            // whole table.
            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);

                while (dataReader.Read())
                {
                    naviPoint = new NaviPoint();
                    naviPoint.NaviPointID = Convert.ToInt32(dataReader["point_id"].ToString());
                    naviPoint.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                    naviPoint.LinkedNodeID = Convert.ToInt32(dataReader["link_node_id"].ToString());
                    naviPoint.Location = new System.Drawing.Point(Convert.ToInt32(dataReader["point_x"].ToString()), Convert.ToInt32(dataReader["point_y"].ToString()));
                    naviPoint.m_guid = new Guid(dataReader["uid"].ToString());
                    naviPoint.m_isActive = Convert.ToBoolean(Convert.ToInt32(dataReader["active"]));
                    ret.Add(naviPoint);
                    // Copies of the rows read here go into the cache, including inactive rows when
                    // the sample asked for active false.
                    if (!cacheList.ContainsKey(naviPoint.m_guid.ToString()))
                    {
                        cacheList.Add(naviPoint.m_guid.ToString(), new NaviPoint(naviPoint));
                    }
                }
                dataReader.Close();
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NaviPoint with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                PersistenceFacade.GetInstance.CallDepth--;
            }
            return ret;
        }
        #endregion

        #region Special Get Methods


        /// <summary>
        /// <see cref="M:RentaZo.Persistency.DAL.PostGreSQL.PersistenceLayerMapper.GetFromStorage(System.Guid)"/>
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public override object GetFromStorage(Guid guid)
        {
            // Reads the row with this uid whether it is active or not. objectCount counts the
            // rows, and naviPoint keeps the last one read.
            IDataReader dataReader = null;
            NaviPoint naviPoint = null;
            int objectCount = 0;
            PersistenceFacade.GetInstance.CallDepth++;

            string query = string.Format("select * from {0} where uid='{1}';", m_tableName, guid);
            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);

                while (dataReader.Read())
                {
                    naviPoint = new NaviPoint();
                    naviPoint.NaviPointID = Convert.ToInt32(dataReader["point_id"].ToString());
                    naviPoint.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                    naviPoint.LinkedNodeID = Convert.ToInt32(dataReader["link_node_id"].ToString());
                    naviPoint.Location = new System.Drawing.Point(Convert.ToInt32(dataReader["point_x"].ToString()), Convert.ToInt32(dataReader["point_y"].ToString()));
                    naviPoint.m_guid = new Guid(dataReader["uid"].ToString());
                    naviPoint.m_isActive = Convert.ToBoolean(Convert.ToInt32(dataReader["active"]));
                    objectCount++;
                }
                dataReader.Close();
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NaviPoint with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                PersistenceFacade.GetInstance.CallDepth--;
            }

            // More than one row is an error. When no row matches, null is returned and nothing is
            // cached.
            if (objectCount > 1)
            {
                Log.Instance.LogMsg(string.Format("Record with GUID {0} was not unique!", naviPoint.m_guid), Log.Level.Error);
                throw new Exception(string.Format("Record with GUID {0} was not unique!", naviPoint.m_guid));
            }
            if (naviPoint != null)
            {
                // The cache gets its own copy, so the returned object can be changed freely.
                cacheList.Add(naviPoint.m_guid.ToString(), new NaviPoint(naviPoint));
            }
            return naviPoint;
        }

        #endregion
        #region Set, Remove Methods
        /// <summary>
        /// <see cref="M:RentaZo.Persistency.DAL.AbstractPersistencyLayer.Set(object)"/>
        /// </summary>
        /// <param name="obj"></param>
        public override void Set(object obj)
        {
            // Checks the type, then forces m_isActive to true, so Set also reactivates a
            // deactivated point. An empty guid means insert; any other guid updates the row with
            // that uid.
            NaviPoint naviPoint = obj as NaviPoint;
            if (naviPoint == null)
            {
                throw new Exception("Passed object is not of NaviPoint type");
            }
            string query = null;
            //an newly set entity is always valid
            naviPoint.m_isActive = true;
            if (naviPoint.m_guid == Guid.Empty)
            {
                // The new guid is assigned to the caller's object only after the insert succeeded.
                // If the insert fails, the next Set on the same object inserts again.
                Guid newGuid = Guid.NewGuid();

                try
                {
                    // point_id is left out, so the sequence default fills it in. The row is
                    // written under the new guid.
                    query = "insert into {0} ( node_id, link_node_id, point_x, point_y, uid, active) values ('{1}','{2}','{3}','{4}','{5}',{6});";
                    query = string.Format(query, m_tableName, naviPoint.NodeID, naviPoint.LinkedNodeID, naviPoint.Location.X, naviPoint.Location.Y, newGuid, naviPoint.m_isActive);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    naviPoint.m_guid = newGuid;

                    // The id generated by the sequence is known only after the insert. So the row
                    // is read back by guid through the base mapper's Get(Guid), and its id is
                    // copied onto the caller's object.
                    NaviPoint insertedNaviPoint = (NaviPoint)Get(naviPoint.m_guid);
                    naviPoint.NaviPointID = insertedNaviPoint.NaviPointID;

                    // The cache entry for the guid is replaced or added with a copy of the row as
                    // read back.
                    if (cacheList.ContainsKey(insertedNaviPoint.m_guid.ToString()))
                    {
                        cacheList[insertedNaviPoint.m_guid.ToString()] = new NaviPoint(insertedNaviPoint);
                    }
                    else
                    {
                        cacheList.Add(insertedNaviPoint.m_guid.ToString(), new NaviPoint(insertedNaviPoint));
                    }
                }
                catch (Exception e)
                {
                    // Failures are rethrown with the query text and the inner message; the inner
                    // exception object is not attached.
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }

            else //update
            {
                try
                {
                    // The update matches on uid and writes every column except point_id and uid,
                    // so a changed NaviPointID on the object is never stored.
                    query = "update {0} set node_id='{1}', link_node_id='{2}',point_x='{3}',point_y='{4}',active={5} where uid='{6}';";
                    query = string.Format(query, m_tableName, naviPoint.NodeID, naviPoint.LinkedNodeID, naviPoint.Location.X, naviPoint.Location.Y, naviPoint.m_isActive, naviPoint.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // The cache entry becomes a copy of the caller's object as just written.
                    if (cacheList.ContainsKey(naviPoint.m_guid.ToString()))
                    {
                        cacheList[naviPoint.m_guid.ToString()] = new NaviPoint(naviPoint);
                    }
                    else
                    {
                        cacheList.Add(naviPoint.m_guid.ToString(), new NaviPoint(naviPoint));
                    }
                }
                catch (Exception Ex)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, Ex.Message));
                }
            }
        }

        /// <summary>
        /// <see cref="M:RentaZo.Persistency.DAL.AbstractPersistencyLayer.Remove(object, bool)"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isRealDelete"></param>
        public override void Remove(object obj, bool isRealDelete)
        {
            // Checks the type and delegates with no filter to the three-argument overload.
            NaviPoint naviPoint = obj as NaviPoint;
            if (naviPoint == null)
            {
                throw new Exception("Passed object is not of NaviPoint type");
            }
            Remove(obj, null, isRealDelete);
        }

        /// <summary>
        /// <see cref="M:RentaZo.Persistency.DAL.AbstractPersistencyLayer.Remove(object, object, bool)"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="objFilter"></param>
        /// <param name="isRealDelete"></param>
        public override void Remove(object obj, object objFilter, bool isRealDelete)
        {
            NaviPoint naviPoint = obj as NaviPoint;
            if (naviPoint == null)
            {
                throw new Exception("Passed object is not of NaviPoint type");
            }
            // No filter is supported; any non-null filter is rejected before anything is written.
            if (objFilter != null)
            {
                throw new NotImplementedException("Remove based on filter objects not implemented.");
            }

            string query = null;

            // A real delete removes the row. Otherwise the row stays with active set to false. In
            // both cases the cache entry is dropped, so cache-served reads no longer return the
            // point.
            if (isRealDelete)
            {
                try
                {
                    query = string.Format("delete from {0} where uid ='{1}'", m_tableName, naviPoint.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    if (cacheList.ContainsKey(naviPoint.m_guid.ToString()))
                    {
                        cacheList.Remove(naviPoint.m_guid.ToString());
                    }
                }
                catch (Exception Ex)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, Ex.Message));
                }
            }
            else
            {
                try
                {
                    query = string.Format("update {0} set active={1} where uid='{2}'", m_tableName, false, naviPoint.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    if (cacheList.ContainsKey(naviPoint.m_guid.ToString()))
                    {
                        cacheList.Remove(naviPoint.m_guid.ToString());
                    }
                }
                catch (Exception Ex)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, Ex.Message));
                }
            }
        }

        #region Create & RecreateTable
        /// <summary>
        /// Drop failures are only logged as warnings, so a missing table does not stop the rebuild.
        /// Create failures are logged and rethrown. Dropping first is needed because CREATE
        /// SEQUENCE and CREATE TABLE fail when those objects already exist.
        /// </summary>
        public override void RecreateTable()
        {
            try
            {
                DropTable();
            }
            catch (Exception Ex)
            {
                Log.Instance.LogMsg(Ex.Message, Log.Level.Warning);
            }
            try
            {
                CreateTable();
            }
            catch (Exception Ex)
            {
                Log.Instance.LogMsg(Ex.Message, Log.Level.Error);
                throw Ex;
            }

        }
        public void CreateTable()
        {
            string query = null;
            try
            {
                // The sequence is created before the table because the point_id default calls
                // nextval on it.
                query = string.Format("CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE {0} OWNER TO postgres;", m_sequenceName);
                query += string.Format("CREATE TABLE {0} (  point_id integer NOT NULL DEFAULT nextval('{1}'::regclass), ", m_tableName, m_sequenceName);
                // The foreign keys require tbl_mast_nodes to exist first, and deleting a node
                // cascades to its navigation points. The unique constraint allows at most one
                // point per pair of node and linked node, so Set fails when it inserts a second
                // point for an existing pair.
                query += string.Format("node_id integer NOT NULL,link_node_id integer NOT NULL, point_x integer NOT NULL, point_y integer NOT NULL, uid uuid, active boolean DEFAULT true, CONSTRAINT pk_navipoints PRIMARY KEY (point_id), CONSTRAINT fk_headernodeid FOREIGN KEY (node_id) REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE ON UPDATE NO ACTION ON DELETE CASCADE, CONSTRAINT fk_linknodeid FOREIGN KEY (link_node_id) REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE ON UPDATE NO ACTION ON DELETE CASCADE, CONSTRAINT uq_navipoints UNIQUE (node_id, link_node_id)) WITH (OIDS=FALSE);ALTER TABLE {0} OWNER TO postgres;", m_tableName);

                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception Ex)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, Ex.Message));
            }
        }
        public void DropTable()
        {
            string query = null;
            try
            {
                // The table is dropped before the sequence because the table's point_id default
                // depends on that sequence.
                query = string.Format("DROP TABLE IF EXISTS {0};", m_tableName);
                query += string.Format("DROP SEQUENCE IF EXISTS {0};", m_sequenceName);
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception Ex)
            {
                throw new Exception(string.Format("Exception during remove of table {0}: {1}", query, Ex.Message));
            }

        }
        #endregion

        #endregion
    }
}
