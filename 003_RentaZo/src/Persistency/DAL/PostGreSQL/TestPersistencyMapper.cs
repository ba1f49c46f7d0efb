/*
 * Maps TestPersistency objects to and from a PostgreSQL table through a DataAccess created in the
 * constructor, building each SQL statement as text with string.Format. Every read turns rows into
 * TestPersistency objects and adds them to the inherited cacheList, keyed by the guid's string
 * form. The parameterless Get loads the active rows and sets m_data_sync, and once that flag is
 * true the filtered Get answers from the cache instead of the database. Set inserts when the guid
 * is empty, assigning a new one, and updates otherwise. Remove either deletes rows or sets their
 * active column to false, and the cache is changed only after the command has run. RecreateTable
 * drops and then re-creates the table together with the sequence that numbers its id column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaZo.Database;
using RentaZo.Persistency.Model;
using System.Data;
using System.Globalization;
using RentaZo.Persistency.Model.Filters;

namespace RentaZo.Persistency.DAL.PostGreSQL
{
    class TestPersistencyMapper : PersistenceLayerMapper
    {
        /// <summary>
        /// Table name inserted unquoted into every query; the sequence name is used only by
        /// CreateTable and DropTable.
        /// </summary>
        private string m_tableName = "TestTable";
        private string m_sequenceName = "TestTableSeq";
        /// <summary>
        /// Assigned in the constructor; every query of this mapper goes through this one instance.
        /// </summary>
        private DataAccess m_dataAccess = null;

        /// <summary>
        /// If DataAccess cannot be created, the failure is logged and rethrown with the original
        /// exception kept as the inner exception, so no mapper exists without a data access object.
        /// </summary>
        public TestPersistencyMapper()
            : base()
        {
            try
            {
                m_dataAccess = new DataAccess();
            }
            catch(Exception ex)
            {
                Log.Instance.LogMsg("Fail to connect PostGreSQL database.", Log.Level.Error);
                throw new Exception("Can not connect to specified PostGreSQL Database.", ex);
            }
        }

        public static string className
        {
            get
            {
                return m_className;
            }
        }

        private static string m_className = "Test";

        /// <summary>
        /// Doubles each single quote so a value fits inside a quoted SQL literal, e.g. it's becomes
        /// it''s; null is passed through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Manage of Investigations

        /// <summary>
        /// Reads every row with active=true. A row whose guid is already a cache key leaves the
        /// existing cached instance in place, although the new object still goes into the returned
        /// list. m_data_sync is set only after all rows were read without an exception.
        /// </summary>
        public override List<object> Get()
        {
            List<object> returnedList = new List<object>();

            IDataReader reader = null;
            TestPersistency returnObj = null;

            string query = string.Format(@"select * from {0} where active=true;", m_tableName);

            try
            {
                reader = m_dataAccess.ExecuteReader(query, true);

                //query execution succesfull
                while (reader.Read())
                {
                    returnObj = new TestPersistency();

                    // Each column is turned into a string and parsed again. active goes through
                    // Convert.ToInt32 first, so any non-zero value becomes true.
                    returnObj.m_someInteger = Convert.ToInt32(reader["someInteger"].ToString());
                    // someFloat is parsed as a decimal and only then narrowed to float.
                    returnObj.m_someFloat = (float)Convert.ToDecimal(reader["someFloat"].ToString());
                    returnObj.m_someString = reader["someString"].ToString();
                    returnObj.m_guid = new Guid(reader["guid"].ToString());
                    returnObj.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));

                    returnedList.Add(returnObj);

                    if (!this.cacheList.ContainsKey(returnObj.m_guid.ToString()))
                    {
                        this.cacheList.Add(returnObj.m_guid.ToString(), returnObj);
                    }
                }
                reader.Close();

                // From here on, Get(entity, ...) serves results from cacheList rather than
                // querying the table.
                this.m_data_sync = true;
            }
            catch (Exception ex)
            {
                // The whole exception text is put into the new message; the original is not
                // attached as an inner exception.
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + ex, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + ex);
            }
            finally
            {
                // Closes the reader also when Read or a conversion throws part way through the
                // rows.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return returnedList;
        }


        /// <summary>
        /// Chains to the three-argument overload with null filters.
        /// </summary>
        public override List<object> Get(object entity)
        {
            return Get(entity, null);
        }


        /// <summary>
        /// Chains to the three-argument overload with a null second filter.
        /// </summary>
        public override List<object> Get(object entity, object filterObj)
        {
            return Get(entity, filterObj, null);
        }


        /// <summary>
        /// entity is the filter and must be a TestPersistency. While m_data_sync is true, only its
        /// m_guid is used: an empty guid returns every cached object, otherwise only the one with
        /// that guid. The cache path applies no active condition, so objects soft-removed by Remove
        /// stay in the result. When not synced, the call falls through to GetFromStorage.
        /// </summary>
        public override List<object> Get(object entity, object filterObj1, object filterObj2)
        {
            TestPersistency filterObject = entity as TestPersistency;
            if (filterObject == null)
            {
                throw new Exception("Passed filter object is not of TestPersistency type");
            }

            if (this.m_data_sync)
            {
                IEnumerable<object> tmpResult = from myCacheItem in this.cacheList.Values
                                                select myCacheItem;

                if (filterObject.m_guid != Guid.Empty)
                {
                    // Example: a filter whose m_guid is G yields a list holding just the cached
                    // object with guid G, or an empty list if G was never cached.
                    tmpResult = tmpResult.Where(myCacheItem => ((TestPersistency)myCacheItem).m_guid == filterObject.m_guid);
                }

                List<object> returnObjectList = new List<object>();
                foreach (TestPersistency item in tmpResult)
                {
                    returnObjectList.Add(item);
                }

                return returnObjectList;
            }
            else
            {
                return GetFromStorage(entity, filterObj1, filterObj2);
            }
        }

        /// <summary>
        /// Builds a WHERE clause from the filter's fields in a fixed order. filledFirstCondition
        /// makes the first condition start with "where" and every later one with "and". Example: if
        /// only m_someString = "a" passes its check and m_isActive is null, the query becomes:
        /// select * from TestTable where someString='a' and active=true.
        /// </summary>
        public List<object> GetFromStorage(object entity, object filterObj1, object filterObj2)
        {
            List<object> returnedList = new List<object>();

            IDataReader reader = null;
            bool filledFirstCondition = false;

            TestPersistency filterObject = entity as TestPersistency;
            if (filterObject == null)
            {
                throw new Exception("Passed filter object is not of TestPersistency type");
            }

            string query = string.Format(@"select * from {0} ", m_tableName);

            if (filterObject.m_someInteger != null)
            {
                if (!filledFirstCondition)
                {
                    query += string.Format(@"where ");
                }
                else
                {
                    query += string.Format(@"and ");
                }

                query += string.Format(@"someInteger='{0}' ", filterObject.m_someInteger);

                filledFirstCondition = true;
            }

            if (filterObject.m_someFloat != null)
            {
                if (!filledFirstCondition)
                {
                    query += string.Format(@"where ");
                }
                else
                {
                    query += string.Format(@"and ");
                }

                // InvariantCulture keeps '.' as the decimal separator, so 1.5 is written as '1.5'
                // whatever the current culture is.
                query += string.Format(CultureInfo.InvariantCulture, @"someFloat='{0}' ", filterObject.m_someFloat);

                filledFirstCondition = true;
            }

            if (filterObject.m_someString != null)
            {
                if (!filledFirstCondition)
                {
                    query += string.Format(@"where ");
                }
                else
                {
                    query += string.Format(@"and ");
                }

                query += string.Format(@"someString='{0}' ", EscapeSql(filterObject.m_someString));

                filledFirstCondition = true;
            }

            if (filterObject.m_guid != Guid.Empty)
            {
                if (!filledFirstCondition)
                {
                    query += string.Format(@"where ");
                }
                else
                {
                    query += string.Format(@"and ");
                }

                query += string.Format(@"guid='{0}' ", filterObject.m_guid);

                filledFirstCondition = true;
            }

            // A null m_isActive still adds active=true. Inactive rows therefore come back only
            // when the filter explicitly asks for active=False.
            if (filterObject.m_isActive != null)
            {
                if (!filledFirstCondition)
                {
                    query += string.Format(@"where ");
                }
                else
                {
                    query += string.Format(@"and ");
                }

                // A bool formats as True or False, which PostgreSQL reads as a boolean literal
                // without quotes.
                query += string.Format(@"active={0} ", filterObject.m_isActive);

                filledFirstCondition = true;
            }
            else
            {
                if (!filledFirstCondition)
                {
                    query += string.Format(@"where ");
                }
                else
                {
                    query += string.Format(@"and ");
                }

                query += string.Format(@"active=true ");
                filledFirstCondition = true; 
            }

            try
            {
                reader = m_dataAccess.ExecuteReader(query, true);

                //query execution succesfull
                while (reader.Read())
                {
                    // The variable that held the filter is reused for each row's new object; the
                    // caller's filter instance itself is not modified.
                    filterObject = new TestPersistency();

                    filterObject.m_someInteger = Convert.ToInt32(reader["someInteger"].ToString());
                    filterObject.m_someFloat = (float)Convert.ToDecimal(reader["someFloat"].ToString());
                    filterObject.m_someString = reader["someString"].ToString();
                    filterObject.m_guid = new Guid(reader["guid"].ToString());
                    filterObject.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));

                    returnedList.Add(filterObject);

                    // Rows are added to the cache here, but m_data_sync is not set, so later
                    // filtered Gets keep querying the table.
                    if (!this.cacheList.ContainsKey(filterObject.m_guid.ToString()))
                    {
                        this.cacheList.Add(filterObject.m_guid.ToString(), filterObject);
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + ex, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return returnedList;
        }

        /// <summary>
        /// Looks up one row by guid with no active condition, so soft-removed rows are found too.
        /// It returns the last row read, or null when none matches. The result is not put into
        /// cacheList.
        /// </summary>
        public override object GetFromStorage(Guid guid)
        {
            IDataReader reader = null;
            TestPersistency returnObj = null;

            int count = 0;

            string query = string.Format(@"select * from {0} where guid='{1}';", m_tableName, guid);

            try
            {
                reader = m_dataAccess.ExecuteReader(query, true);

                //query execution succesfull
                while (reader.Read())
                {
                    returnObj = new TestPersistency();

                    returnObj.m_someInteger = Convert.ToInt32(reader["someInteger"].ToString());
                    returnObj.m_someFloat = (float)Convert.ToDecimal(reader["someFloat"].ToString());
                    returnObj.m_someString = reader["someString"].ToString();
                    returnObj.m_guid = new Guid(reader["guid"].ToString());
                    returnObj.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));

                    count++;
                }

                reader.Close();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + ex, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            // The uniqueness check runs only after all rows were read and the reader closed. The
            // message uses the guid of the last row read, which equals the requested guid.
            if (count > 1)
            {
                Log.Instance.LogMsg(string.Format("Record with GUID {0} was not unique!", returnObj.m_guid), Log.Level.Error);
                throw new Exception(string.Format("Record with GUID {0} was not unique!", returnObj.m_guid));
            }

            return returnObj;
        }

        /// <summary>
        /// Forces m_isActive to true before writing, so saving an object that was soft-removed
        /// makes it active again. An empty guid means insert, any other guid means update.
        /// </summary>
        public override void Set(object obj)
        {
            TestPersistency setObject = obj as TestPersistency;
            if (setObject == null)
            {
                throw new Exception("Passed object is not of TestPersistency type");
            }

            string query = null;

            setObject.m_isActive = true;

            // Example: a new object with an empty guid gets Guid.NewGuid(). The insert then writes
            // a row such as 5, 1.5, 'x', that guid and True, with the id coming from the sequence
            // default.
            if (setObject.m_guid == Guid.Empty) //insert
            {
                setObject.m_guid = Guid.NewGuid();
                bool inserted = false;

                #region Build insert query
                try
                {
                    //build query
                    query = string.Format(CultureInfo.InvariantCulture,
                           @"insert into {0} ( someInteger, someFloat, someString, guid, active) values ({1},{2},'{3}','{4}',{5});",
                           m_tableName, 
                           setObject.m_someInteger,
                           setObject.m_someFloat,
                           EscapeSql(setObject.m_someString),
                           setObject.m_guid,
                           setObject.m_isActive
                           );

                    m_dataAccess.ExecuteNonQuery(query, true);
                    // Set once the row is written, so a later failure while updating the cache
                    // keeps the new guid, which now matches the stored row.
                    inserted = true;

                    // Adds the object or replaces the cached instance, so the cache holds the
                    // caller's own object under its guid string.
                    if (this.cacheList.ContainsKey(setObject.m_guid.ToString()))
                    {
                        this.cacheList[setObject.m_guid.ToString()] = setObject;
                    }
                    else
                    {
                        this.cacheList.Add(setObject.m_guid.ToString(), setObject);
                    }
                }
                catch (Exception exc)
                {
                    // A failed insert clears the guid again, so the next Set on the object inserts it.
                    if (!inserted) { setObject.m_guid = Guid.Empty; }
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, exc.Message));
                }
                #endregion
            }
            else //update
            {
                #region Build update query
                // The update matches by guid only. The cache is changed whenever the command
                // returns without an exception, whatever number of rows it matched.
                try
                {
                    //build query
                    query = string.Format(CultureInfo.InvariantCulture,
                           @"update {0} set someInteger='{1}', someFloat='{2}', someString='{3}', active={4} where guid='{5}';",
                            m_tableName,
                           setObject.m_someInteger,
                           setObject.m_someFloat,                          
                           EscapeSql(setObject.m_someString),
                           setObject.m_isActive,
                           setObject.m_guid
                           );

                    m_dataAccess.ExecuteNonQuery(query, true);

                    if (this.cacheList.ContainsKey(setObject.m_guid.ToString()))
                    {
                        this.cacheList[setObject.m_guid.ToString()] = setObject;
                    }
                    else
                    {
                        this.cacheList.Add(setObject.m_guid.ToString(), setObject);
                    }
                }
                catch (Exception exc)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, exc.Message));
                }
                #endregion
            }
        }

        /// <summary>
        /// With isRealDelete the row and its cache entry are removed. Otherwise the row's active
        /// column is set to false, and the cache entry is replaced by the passed object only if the
        /// guid was already cached.
        /// </summary>
        public override void Remove(object obj, bool isRealDelete)
        {
            TestPersistency removeObj = obj as TestPersistency;
            if (removeObj == null)
            {
                throw new Exception("Passed object is not of TestPersistency type");
            }

            string query = null;

            if (isRealDelete)
            {
                #region Delete query
                try
                {
                    //build query
                    query = string.Format(@"delete from {0} where guid = '{1}'", m_tableName, removeObj.m_guid);

                    //execute query
                    m_dataAccess.ExecuteNonQuery(query, true);

                    if (this.cacheList.ContainsKey(removeObj.m_guid.ToString()))
                    {
                        this.cacheList.Remove(removeObj.m_guid.ToString());
                    }
                }
                catch (Exception exc)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, exc.Message));
                }
                #endregion
            }
            else
            {
                // Set before the query runs, so the object stays marked inactive even if the
                // update then fails.
                removeObj.m_isActive = false;

                #region Update query
                try
                {
                    //build query
                    query = string.Format(@"update {0} set active={1} where guid='{2}'", m_tableName, removeObj.m_isActive, removeObj.m_guid);

                    //execute query
                    m_dataAccess.ExecuteNonQuery(query, true);

                    if (this.cacheList.ContainsKey(removeObj.m_guid.ToString()))
                    {
                        this.cacheList[removeObj.m_guid.ToString()] = removeObj;
                    }
                }
                catch (Exception exc)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, exc.Message));
                }
                #endregion
            }
        }

        /// <summary>
        /// objFilter, when given, must be a GuidListFilter, and its list decides which rows are
        /// affected; removeObj's own guid is then ignored. Without a filter, a non-empty guid falls
        /// back to the single-object Remove, and an empty guid throws.
        /// </summary>
        public override void Remove(object obj, object objFilter, bool isRealDelete)
        {
            TestPersistency removeObj = obj as TestPersistency;
            if (removeObj == null)
            {
                throw new Exception("Passed object is not of TestPersistency type");
            }

            GuidListFilter filterCriteria = null;

            if (objFilter != null)
            {
                filterCriteria = objFilter as GuidListFilter;
                if (filterCriteria == null)
                {
                    throw new Exception("Passed objFilter object type does not correspond to one of filter object type.");
                }
            }
            else if (removeObj.m_guid != Guid.Empty) //we are in fact removing only one record
            {
                this.Remove(obj, isRealDelete);
                return;
            }
            else
            {
                throw new Exception("Passed object has no Guid");
            }

            string query = null;

            if (isRealDelete)
            {
                #region Delete query
                try
                {
                    //create 'IN' clausure
                    query = string.Format(@"delete from {0} where guid in ('{1}')", m_tableName, string.Join("','", Array.ConvertAll(filterCriteria.p_GuidList, EscapeSql)));

                    //execute query
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // Cache keys are Guid.ToString() strings, so list entries in any other text
                    // form (such as upper case or braces) are not removed from the cache.
                    for (int i = 0; i < filterCriteria.p_GuidList.Length; i++)
                    {
                        if (this.cacheList.ContainsKey(filterCriteria.p_GuidList[i]))
                        {
                            this.cacheList.Remove(filterCriteria.p_GuidList[i]);
                        }
                    }
                }
                catch (Exception exc)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, exc.Message));
                }
                #endregion
            }
            else
            {
                #region Update query
                try
                {
                    //build query
                    query = string.Format(@"update {0} set active={1} where guid in ('{2}')", m_tableName, false, string.Join("','", Array.ConvertAll(filterCriteria.p_GuidList, EscapeSql)));

                    //execute query
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // Soft removal marks the cached instances inactive in place instead of
                    // replacing them, so callers holding those objects see m_isActive become
                    // false.
                    for (int i = 0; i < filterCriteria.p_GuidList.Length; i++)
                    {
                        if (this.cacheList.ContainsKey(filterCriteria.p_GuidList[i]))
                        {
                            ((TestPersistency)(this.cacheList[filterCriteria.p_GuidList[i]])).m_isActive = false;
                        }
                    }
                }
                catch (Exception exc)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, exc.Message));
                }
                #endregion
            }
        }

        /// <summary>
        /// A failing drop, as when the table does not exist yet, is only logged as a warning. A
        /// failing create is logged as an error and rethrown.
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

        /// <summary>
        /// Sends the sequence and the table in one command. The sequence must be created first
        /// because the id column's default calls nextval on it.
        /// </summary>
        public void CreateTable()
        {
            string query = null;

            try
            {
                //sequence for incremental id number
                query = string.Format(@"CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807 START 1 CACHE 1;", m_sequenceName);                
                query += string.Format(@"CREATE TABLE {0} ( id integer NOT NULL DEFAULT nextval('{1}'::regclass),", m_tableName, m_sequenceName);
                query += string.Format(@"someInteger integer, someFloat float, someString character varying(50), guid character varying(50), datetime TIMESTAMP, active BOOL);");

                //wait for completition
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception exc)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, exc.Message));
            }
        }

        /// <summary>
        /// DROP TABLE has no IF EXISTS and throws when the table is missing, which RecreateTable
        /// tolerates. The table, whose id default refers to the sequence, is dropped before the
        /// sequence.
        /// </summary>
        public void DropTable()
        {
            string query = null;

            try
            {
                query = string.Format(@"DROP TABLE {0};", m_tableName);
                query += string.Format(@"DROP SEQUENCE IF EXISTS {0};", m_sequenceName);

                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception exc)
            {   
                throw new Exception(string.Format("Exception during remove of table {0}: {1}", query, exc.Message));
            }
        }       

        #endregion
    }
}
