using System;
using System.Collections.Generic;

namespace RentaZo.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// Base of the PostgreSQL mappers. Each mapper keeps the entities it has read or written in
    /// cacheList, keyed by the guid string; m_data_sync tells that the cache holds the whole table,
    /// so the Get overloads may answer from it.
    /// </summary>
    abstract class PersistenceLayerMapper : IMapper
    {
        protected Dictionary<string, object> cacheList = new Dictionary<string, object>();
        protected bool m_data_sync = false;

        public abstract List<object> Get();
        public abstract List<object> Get(object entity);
        public abstract List<object> Get(object entity, object filterObj);
        public abstract List<object> Get(object entity, object filterObj1, object filterObj2);

        /// <summary>
        /// Reads the entity with this guid from storage, active or not, and caches it. Null when
        /// no row has the guid.
        /// </summary>
        public abstract object GetFromStorage(Guid uid);

        public abstract void Set(object obj);
        public abstract void Remove(object obj, bool isRealDelete);
        public abstract void Remove(object obj, object objFilter, bool isRealDelete);
        public abstract void RecreateTable();

        /// <summary>
        /// The cached entity with this guid, or else the one GetFromStorage reads.
        /// </summary>
        public object Get(Guid uid)
        {
            if (cacheList.ContainsKey(uid.ToString()))
                return cacheList[uid.ToString()];
            return GetFromStorage(uid);
        }

        /// <summary>
        /// Empties the cache; the next Get() reads the table again.
        /// </summary>
        public void ClearCache()
        {
            cacheList.Clear();
            m_data_sync = false;
        }
    }
}
