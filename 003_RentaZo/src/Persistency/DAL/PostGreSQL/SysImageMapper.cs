/*
 * Maps system images between SysImage objects and a PostgreSQL table that has an id sequence, a
 * uid and a soft-delete active flag. Reads go through DataAccess and fill cacheList, keyed by the
 * GUID string. Once the parameterless Get has loaded all active rows, m_data_sync routes filtered
 * Get calls to that cache instead of the database. Set inserts new images and reads them back for
 * their database id, Remove deletes or deactivates rows and evicts them from the cache, and
 * RecreateTable drops and rebuilds the schema.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using RentaZo.Database;
using RentaZo.SystemImage;
using System.Data;
using static RentaZo.SystemImage.ImageBusinessLogic;
using System.Linq;

namespace RentaZo.Persistency.DAL.PostGreSQL
{
    class SysImageMapper : PersistenceLayerMapper
    {
        /// <summary>
        /// Table and sequence names used to build the queries and the schema; the table's img_id
        /// defaults to the sequence's next value.
        /// </summary>
        private string m_tableName = "tbl_mast_sysimages";
        private string m_sequenceName = "seq_sysimages";
        private DataAccess m_dataAccess;
        public static string className { get { return m_className; } }
        /// <summary>
        /// Exposed through className and used in the exception messages of the read methods.
        /// </summary>
        private static string m_className = "SysImage";

        public SysImageMapper()
        {
            try
            {
                // Construction fails when DataAccess cannot be created; the error is logged and
                // rethrown wrapped, so no mapper exists without a data access object.
                m_dataAccess = new DataAccess();
                return ;
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Fail to connect PostGreSQL database.", Log.Level.Error);
                throw new Exception("Can not connect to specified PostGreSQL Database.", e);
            }
        }

        public override List<object> Get()
        {
            List<object> result = new List<object>();
            IDataReader dataReader = null;
            SystemImage.SysImage tmpImage = null;
            string query;

            // Raised before the query and lowered in the finally block, so the facade's depth
            // count stays balanced even when reading throws.
            PersistenceFacade.GetInstance.CallDepth += 1;
            // Only rows with active=true are loaded, so deactivated images never enter the cache
            // through this path.
            query = string.Format("Select * from {0}{1};", m_tableName, " where active=true");
            try
            {
                // Executes the query and reads every active image record.
                dataReader = m_dataAccess.ExecuteReader(query, true);
                while (dataReader.Read())
                {
                    // Each row becomes the returned object, and a second SysImage built from it
                    // goes into cacheList. A GUID that is already cached keeps its earlier entry.
                    tmpImage = new SystemImage.SysImage((byte[])dataReader["img_data"]);
                    tmpImage.ImageID = Convert.ToInt32((dataReader["img_id"]).ToString());
                    tmpImage.m_guid = new Guid(dataReader["uid"].ToString());
                    tmpImage.ImageType = (ImageTypes)Convert.ToInt32((dataReader["img_type"]).ToString());
                    result.Add(tmpImage);
                    if (!cacheList.ContainsKey(tmpImage.m_guid.ToString()))
                    {
                        cacheList.Add(tmpImage.m_guid.ToString(), new SystemImage.SysImage(tmpImage));
                    }
                }
                dataReader.Close();
                // In this class the flag is set only here. After one full load of active rows, the
                // three-argument Get answers from cacheList and no longer queries the table.
                m_data_sync = true;
                // Reading succeeds only while the facade's LazynessLevel is at or below the
                // current depth. With depth 1 after the increment, a level of 0 or 1 returns and a
                // level of 2 throws. The cache and m_data_sync are already updated when it throws.
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    // Further processing of collections included in object.
                    throw new Exception(string.Format("Get {0} with lazyness level >0 is not implemented.", m_className));
                }
            }
            catch (Exception E)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + E, Log.Level.Error);
                // Every failure, including the depth check above, is rethrown as a plain Exception
                // whose message embeds the original exception text rather than linking it as an
                // inner exception.
                throw new Exception("Error during execution of GetFromStorage: " + E);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                PersistenceFacade.GetInstance.CallDepth -= 1;
            }
            return result;
        }

        public override List<object> Get(object entity)
        {
            return this.Get(entity, null, null);
        }

        public override List<object> Get(object entity, object filterObj)
        {
            if (filterObj == null)
            {
                return this.Get(entity, null, null);
            }
            throw new NotImplementedException("Filter objects not implemented.");
        }

        /// <summary>
        /// Until the active rows have been loaded, this forwards to GetFromStorage; afterwards it
        /// filters the cache in memory. The LINQ filters are chained lazily and run in the foreach:
        /// GUID when not empty, ImageID when not null, and ImageType always. Because ImageType is
        /// always applied, a default ImageType on the template still restricts the match.
        /// </summary>
        public override List<object> Get(object entity, object filterObj1, object filterObj2)
        {
            IEnumerable<Object> items;
            // The entity serves as a query template, and any other type is rejected before either
            // path runs.
            if (!(entity is SystemImage.SysImage))
                throw new Exception("Passed entity object is not of SysImage type");
            SystemImage.SysImage tmpImage = (SystemImage.SysImage)entity;
            if (m_data_sync)
            {
                items = from myCacheItem in this.cacheList.Values select myCacheItem;
                if (tmpImage.m_guid != Guid.Empty)
                {
                    items = from myCacheItem in items
                            where ((SystemImage.SysImage)myCacheItem).m_guid == tmpImage.m_guid
                            select myCacheItem;
                }
                if (tmpImage.ImageID != null)
                {
                    items = from myCacheItem in items
                            where ((SystemImage.SysImage)myCacheItem).ImageID == tmpImage.ImageID
                            select myCacheItem;
                }
                items = from myCacheItem in items
                        where ((SystemImage.SysImage)myCacheItem).ImageType == tmpImage.ImageType
                        select myCacheItem;
                // Checked after the filters are built but before they run, so a non-null order
                // object throws without reading the cache.
                if (filterObj2 != null)
                {
                    throw new NotImplementedException("Passed filterObj2 order object type is not implemented.");
                }
                List<object> result = new List<object>();
                foreach (SystemImage.SysImage item in items)
                {
                    // Each match is returned as a new SysImage built from the cached one, not as
                    // the cache entry itself.
                    result.Add(new SystemImage.SysImage(item));
                }
                return result;
            }
            return GetFromStorage(entity, filterObj1, filterObj2);
        }

        /// <summary>
        /// Builds a WHERE clause from the template entity, runs it and returns every matching row,
        /// adding unseen GUIDs to the cache but leaving m_data_sync unchanged. sql_altered records
        /// whether "where" has been written, so each later condition starts with "and". Example:
        /// ImageID 5, ImageType 2, an empty GUID and a null m_isActive give select * from
        /// tbl_mast_sysimages where img_id='5' and img_type='2' and active=true.
        /// </summary>
        public List<object> GetFromStorage(object entity, object filterObj1, object filterObj2)
        {
            List<object> result = new List<object>();
            IDataReader dataReader = null;
            SystemImage.SysImage tmpImage = null;
            bool sql_altered = false;
            PersistenceFacade.GetInstance.CallDepth += 1;

            if (entity is SystemImage.SysImage)
            {
                tmpImage = (SystemImage.SysImage)entity;
            }
            else
            {
                throw new Exception("Passed entity object is not of SysImage type");
            }
            string query = string.Format("select * from {0} ", m_tableName);
            if (tmpImage.ImageID != null)
            {
                if (!sql_altered)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("img_id='{0}' ", tmpImage.ImageID);
                sql_altered = true;
            }
            if (!sql_altered)
            {
                query += string.Format("where ");
            }
            else
            {
                query += string.Format("and ");
            }
            // The image type condition is always added, so the query always has a WHERE clause and
            // never returns all types.
            query += string.Format("img_type='{0}' ", (int)tmpImage.ImageType);
            sql_altered = true;
            if (tmpImage.m_guid != Guid.Empty)
            {
                if (!sql_altered)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                
                query += string.Format("uid='{0}' ", tmpImage.m_guid);
                sql_altered = true;
            }
            // A null m_isActive limits the query to active rows. A set value is written as True or
            // False, which PostgreSQL accepts as boolean literals regardless of case.
            if (tmpImage.m_isActive != null)
            {
                if (!sql_altered)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("active={0} ", tmpImage.m_isActive);
                sql_altered = true;
            }
            else
            {
                if (!sql_altered)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("active=true ");
                sql_altered = true;
            }
            // Filter part.
            if (filterObj1 != null)
            {
                // Custom filter and order objects are both rejected before the query runs.
                throw new NotImplementedException("Custom filter objects are not implemented.");
            }
            // Order part.
            if (filterObj2 != null)
            {
                throw new NotImplementedException("Custom order objects are not implemented.");
            }

            try
            {
                // Executes the query and reads every matching image record.
                dataReader = m_dataAccess.ExecuteReader(query, true);
                while (dataReader.Read())
                {
                    // Rows are mapped the same way as in the parameterless Get, and each returned
                    // object is separate from the SysImage stored in the cache.
                    tmpImage = new SystemImage.SysImage((byte[])dataReader["img_data"]);
                    tmpImage.m_guid = new Guid(dataReader["uid"].ToString());
                    tmpImage.ImageID = Convert.ToInt32((dataReader["img_id"]).ToString());
                    tmpImage.ImageType = (ImageTypes)Convert.ToInt32((dataReader["img_type"]).ToString());

                    result.Add(tmpImage);
                    if (!cacheList.ContainsKey(tmpImage.m_guid.ToString()))
                    {
                        cacheList.Add(tmpImage.m_guid.ToString(), new SystemImage.SysImage(tmpImage));
                    }
                }

                dataReader.Close();
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    // Further processing of collections included in object.
                    throw new Exception(string.Format("Get {0} with lazyness level > 0 is not implemented.", m_className));
                }
            }
            catch (Exception E)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + E, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + E);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                PersistenceFacade.GetInstance.CallDepth -= 1;
            }
            return result;
        }


        /// <summary>
        ///         GUID argument must be the database ID of corresponding image to load
        ///         Throws general <see cref="System.Exception"/> if there wasn't only one ed result.
        /// </summary>
        /// <param name="guid">GUID corresponding to database id of wanted object.</param>
        /// <returns>Image object with the corresponding GUID to that provided as argument.</returns>
        public override object GetFromStorage(Guid guid)
        {
            IDataReader dataReader = null;
            SystemImage.SysImage tmpImage = null;

            int num_images = 0; 
            PersistenceFacade.GetInstance.CallDepth += 1;

            // Looks up by uid with no active filter, so deactivated images are returned too.
            string query = string.Format("select * from {0} where uid='{1}';", m_tableName, guid);
            try
            {
                // Executes the query and reads the image record with this GUID.
                dataReader = m_dataAccess.ExecuteReader(query, true);
                // Each row read replaces tmpImage, so the last row read is the one returned; with
                // no rows the result stays null.
                while (dataReader.Read())
                {
                    tmpImage = new SystemImage.SysImage((byte[])dataReader["img_data"]);
                    tmpImage.m_guid = new Guid(dataReader["uid"].ToString());
                    tmpImage.ImageID = Convert.ToInt32((dataReader["img_id"]).ToString());
                    tmpImage.ImageType = (ImageTypes)Convert.ToInt32((dataReader["img_type"]).ToString());
                }
                dataReader.Close();
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    // Further processing of collections included in object.
                    throw new Exception(string.Format("Get {0} with lazyness level > 0 is not implemented.", m_className));
                }
            }
            catch (Exception E)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + E, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + E);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                PersistenceFacade.GetInstance.CallDepth -= 1;
            }
            if (num_images > 1)
            {
                Log.Instance.LogMsg(string.Format("Record with GUID {0} was not unique!", tmpImage.m_guid), Log.Level.Error);
                throw new Exception(string.Format("Record with GUID {0} was not unique!", tmpImage.m_guid));
            }
            // Unlike the list readers, this overwrites any existing cache entry for the GUID,
            // refreshing it from the database. A missing row leaves the cache untouched and
            // returns null.
            if (tmpImage != null)
            {
                cacheList[tmpImage.m_guid.ToString()] = new SystemImage.SysImage(tmpImage);
            }
            return tmpImage;
        }

        /// <summary>
        /// Only inserts. The object is marked active, given a new GUID when it has none, and
        /// written with its image type and data as parameters. It is then read back by GUID to copy
        /// the database-assigned img_id onto the caller's object and refresh its cache entry.
        /// Objects that already carry a GUID are rejected.
        /// </summary>
        public override void Set(object obj)
        {
            if (!(obj is SystemImage.SysImage))
                throw new Exception("Passed object is not of SysImage type");

            SystemImage.SysImage tmpImage = (SystemImage.SysImage)obj;
            string query = null;
            // Set on the caller's object before any check, so it stays true even if the insert
            // fails.
            tmpImage.m_isActive = true;
            // An object without GUID is inserted; updating an existing one is not supported.

            if (Guid.Empty == tmpImage.m_guid)
            {
                // Do an insert.
                tmpImage.m_guid = Guid.NewGuid();
                bool inserted = false;
                // The GUID is made on the client before the insert so the new row can be read back
                // by uid. A failed insert clears it again, so the next Set on the object inserts it.
                try
                {
                    IDataReader dataReader = null;
                    IDbCommand command = m_dataAccess.p_Database.GetCommand();
                    // Type and data go in as parameters, so the binary image is passed as a bytea
                    // value; the GUID is written inline as a quoted literal.
                    command.CommandText = string.Format("Insert into {0} (img_type, img_data, uid) values (", m_tableName)
                        + m_dataAccess.p_Database.FormatParameterName("img_type") + ","
                        + m_dataAccess.p_Database.FormatParameterName("img_data")
                        + string.Format(", '{0}');", tmpImage.m_guid.ToString());
                    command.Connection = m_dataAccess.p_Database.GetConnection();

                    // The connection is opened here and closed in the inner finally, whether or
                    // not the insert succeeds.
                    m_dataAccess.p_Database.OpenConnection();

                    try
                    {
                        IDataParameter parameter;
                        parameter = m_dataAccess.p_Database.GetParameter();
                        parameter.ParameterName = m_dataAccess.p_Database.FormatParameterName("img_type");
                        parameter.Value = (int)tmpImage.ImageType;
                        command.Parameters.Add(parameter);

                        parameter = m_dataAccess.p_Database.GetParameter();
                        parameter.ParameterName = m_dataAccess.p_Database.FormatParameterName("img_data");
                        parameter.Value = tmpImage.ImageData;
                        command.Parameters.Add(parameter);

                        dataReader = command.ExecuteReader();

                        if (dataReader.Read())
                        {
                            int imageID;
                            imageID = Convert.ToInt32(dataReader[0].ToString());
                        }
                        dataReader.Close();
                    }
                    catch (Exception E)
                    {
                        throw new Exception("Error Occured while trying to Save System Image into the Database", E);
                    }
                    finally
                    {
                        // Always call Close when done reading.
                        if (dataReader != null)
                            dataReader.Close();
                        m_dataAccess.p_Database.CloseConnection();
                    }
                    // From here on the row exists, so a failure while reading it back keeps the
                    // GUID on the object instead of clearing it.
                    inserted = true;
                    // Update the Object correctly.
                    SystemImage.SysImage sysImage = (SystemImage.SysImage)Get(tmpImage.m_guid);
                    tmpImage.ImageID = sysImage.ImageID;
                    if (cacheList.ContainsKey(sysImage.m_guid.ToString()))
                    {
                        cacheList[sysImage.m_guid.ToString()] = new SystemImage.SysImage(sysImage);
                    }
                    else
                    {
                        cacheList.Add(sysImage.m_guid.ToString(), new SystemImage.SysImage(sysImage));
                    }
                }
                catch (Exception E)
                {
                    if (!inserted) { tmpImage.m_guid = Guid.Empty; }
                    // Only the inner message is kept; the original exception is not attached.
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, E.Message));
                }
            }
            else
            {
                // Update
                throw new NotImplementedException("Update functionality not implemented.");
            }
        }

        public override void Remove(object entity, object filter, bool isRealDelete)
        {
            throw new NotImplementedException("Remove(object, object, bool) functionality not implemented.");
        }

        /// <summary>
        /// Both branches select the row by GUID and evict its cache entry afterwards. With
        /// isRealDelete the row is deleted; otherwise it is kept with active set to false, which
        /// hides it from the active-only reads.
        /// </summary>
        public override void Remove(object entity, bool isRealDelete)
        {
            string query = null;
            if (!(entity is SystemImage.SysImage))
                throw new Exception("Passed object is not of SysImage type");

            SystemImage.SysImage tmpImage = (SystemImage.SysImage)entity;
            if (isRealDelete)
            {
                try
                {
                    query = string.Format(@"delete from {0} where uid = '{1}'", m_tableName, tmpImage.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    // Eviction happens only after the statement succeeds, so a failed delete
                    // leaves the cache as it was.
                    if (cacheList.ContainsKey(tmpImage.m_guid.ToString()))
                    {
                        cacheList.Remove(tmpImage.m_guid.ToString());
                    }
                }
                catch (Exception E)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, E.Message));
                }
            }
            else // 'Emulated' real delete.
            {
                // Changed on the caller's object before the update runs, so it stays false even if
                // the update fails.
                tmpImage.m_isActive = false;
                try
                {
                    // The bool formats as False, a boolean literal that PostgreSQL accepts.
                    query = string.Format(@"update {0} set active={1} where uid='{2}'", m_tableName, tmpImage.m_isActive, tmpImage.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    if (cacheList.ContainsKey(tmpImage.m_guid.ToString()))
                    {
                        cacheList.Remove(tmpImage.m_guid.ToString());
                    }
                }
                catch (Exception E)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, E.Message));
                }
            }
        }


        /// <summary>
        /// Recreates the table with the corresponding definition in the actual database instance.
        /// First check if table exists and drops it in case it is found. Then recreate it.
        /// </summary>
        public override void RecreateTable()
        {
            // Drop failures are only logged as warnings so the table is still created; create
            // failures are logged as errors and rethrown.
            try
            {
                this.DropTable();
            }
            catch (Exception E)
            {
                Log.Instance.LogMsg(E.Message, Log.Level.Warning);
            }
            try
            {
                this.CreateTable();
            }
            catch (Exception E)
            {
                Log.Instance.LogMsg(E.Message, Log.Level.Error);
                throw E;
            }
            return;
        }

        public void CreateTable()
        {
            string query = null;
            try
            {
                // The sequence is created before the table because the img_id default calls
                // nextval on it; both statements go to the database as one batch.
                query = string.Format("CREATE SEQUENCE {0} " +
        "INCREMENT 1 " +
        "MINVALUE 1 " +
        "MAXVALUE 9223372036854775807 " +
        "START 1 " +
        "CACHE 1;" +
        "ALTER TABLE seq_sysimages OWNER TO postgres;",
                    m_sequenceName); 
                // active defaults to true, matching the active=true filter used by the readers;
                // uid is nullable and not unique at the table level.
                query += string.Format(@"CREATE TABLE {0} (
                img_id integer NOT NULL DEFAULT nextval('{1}'::regclass), 
                img_type smallint NOT NULL, 
                img_data bytea NOT NULL,
                uid uuid,
                active boolean DEFAULT true, 
                CONSTRAINT pk_sysimages PRIMARY KEY (img_id)
                )
                WITH (
                OIDS=FALSE
                );
                ALTER TABLE tbl_mast_sysimages OWNER TO postgres;", m_tableName, m_sequenceName);
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception E)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, E.Message));
            }
            return;
        }

        public void DropTable()
        {
            string query = null;
            // Drop table in all cases.
            try
            {
                // The table goes first because its img_id default depends on the sequence, which
                // PostgreSQL will not drop while that default exists. IF EXISTS keeps this from
                // failing on a fresh database.
                query = string.Format("DROP TABLE IF EXISTS {0};", m_tableName);
                query += string.Format("DROP SEQUENCE IF EXISTS {0};", m_sequenceName);
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception E)
            {
                throw new Exception(string.Format("Exception during remove of table {0}: {1}", query, E.Message));
            }
            return;
        }
    }
}
