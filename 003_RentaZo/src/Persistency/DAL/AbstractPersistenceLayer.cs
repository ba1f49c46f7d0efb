using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using RentaZo.Node;
using RentaZo.Persistency.Model;
using RentaZo.Persistency.DAL;

namespace RentaZo.Persistency.DAL
{
    /// <summary>
    /// The abstract persistence layer implements the interface for IPersistenceFacade and additionally provides 
    /// the loading and selection of the corresponding mapper classes.
    /// </summary>
    abstract class AbstractPersistenceLayer : IPersistenceFacade
    {
        /// <summary>
        /// Hashtable with all the existing mappers. The mapper name (string type) is the key to access the Hashtable.
        /// </summary>
        public Hashtable m_mappers;

        /// <summary>
        /// Starts a generic fetch method that retrieves the corresponding mapper class (load, save etc).
        /// </summary>
        /// <returns>Returns a Hashtable with the Mapper table. The implementation of this method has to get the 
        /// mapper class based on the chosen technology.</returns>
        public abstract Hashtable GetMappers();

        /// <summary>
        /// Constructor for AbstractPersistenceLayer. Calls the GetMappers method to load all configured mappers.
        /// </summary>
        public AbstractPersistenceLayer()
        {
            //Initialize the diferent Mappers.
            m_mappers = GetMappers();
        }



        #region IPersistenceFacade Implements
        /// <summary>
        /// Perform a reload to refresh the cache
        /// </summary>
        public void ReloadPerformanceCaches()
        {
            // Only the mappers registered under the database node, tree node and measurement node
            // class names are reloaded. Every other mapper keeps its cache as it is.
            foreach (string myName in m_mappers.Keys)
            {
                if (myName == DatabaseNode.className || myName == TreeNode.className || myName == MeasurementNode.className)
                {
                    // ClearCache runs before Get so that the following Get starts from an empty
                    // cache.
                    IMapper mapper = (IMapper)m_mappers[myName];
                    mapper.ClearCache();
                    mapper.Get();
                }
            }
        }

        /// <summary>
        /// Perform a cache cleanup for all mappers
        /// </summary>
        public void ClearCache()
        {
            // The keys come from the table itself, so the lookup in ClearCache(string) always
            // finds them here.
            foreach (string myName in m_mappers.Keys)
            {
                ClearCache(myName);
            }
        }

        /// <summary>
        /// Perform a cache cleanup for the configured mapper
        /// </summary>
        /// <param name="className">Mapper name</param>
        private void ClearCache(string className)
        {
            // An unknown name is logged and then thrown as a plain Exception. Every entry point in
            // this class uses the same guard.
            if (!m_mappers.ContainsKey(className))
            {
                Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", className));
            }
            IMapper mapper = (IMapper)m_mappers[className];
            mapper.ClearCache();
        }
      
        /// <summary>
        /// Generic Get Method to retrieve all the desired entities from the storage.
        /// </summary>
        /// <param name="className">Entity name to load (call Entity.className).</param>
        /// <returns>List with the selected entities from the storage.</returns>
        public List<object> Get(string className)
        {
            // className must match a key returned by GetMappers, for example NaviPoint.className,
            // which is "NaviPoint".
            if (!m_mappers.ContainsKey(className))
            {
                Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", className));
            }
            IMapper mapper = (IMapper)m_mappers[className];
            return mapper.Get();
        }
        /// <summary>
        /// Generic Get Method to retrieve all the desired entities from the storage.
        /// </summary>
        /// <param name="className">Entity name to load (call Entity.className).</param>
        /// <returns>List with the selected entities from the storage.</returns>
        public List<object> Get(object entity,string className)
        {
            if (!m_mappers.ContainsKey(className))
            {
                Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", className));
            }
            IMapper mapper = (IMapper)m_mappers[className];
            return mapper.Get(entity);
        }

        /// <summary>
        /// The mapper decides which filters it accepts. NaviPointMapper throws
        /// NotImplementedException for any non-null filter.
        /// </summary>
        public List<object> Get(object entity, object  filter, string className)
        {
            if (!m_mappers.ContainsKey(className))
            {
                Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", className));
            }
            IMapper mapper = (IMapper)m_mappers[className];
            return mapper.Get(entity,filter);
        }

        /// <summary>
        /// Generic Get Method to retrieve all the desired entities from cache or storage.
        /// </summary>
        /// <param name="entity">Entity containing all the information which entities should be retrieved.</param>
        /// <returns>List with the selected entities.</returns>
        public List<object> Get(object entity, object filterObj1, object filterObj2, string className)
        {
            if (!m_mappers.ContainsKey(className))
            {
                Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", className));
            }
            IMapper mapper = (IMapper)m_mappers[className];
            return mapper.Get(entity, filterObj1, filterObj2);
        }

        /// <summary>
        /// <see cref="M:RentaZo.Persistency.DAL.PostGreSQL.PersistenceLayerMapper.GetFromStorage(System.Guid)"/>
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public object Get(System.Guid uid, string className)
        {
            if (!m_mappers.ContainsKey(className))
            {
                Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", className));
            }
            IMapper mapper = (IMapper)m_mappers[className];
            return mapper.Get(uid); 
        }

        /// <summary>
        /// Generic Set Method to persist an entity.
        /// </summary>
        /// <param name="obj">Entity to save.</param>
        public void Set(object obj)
        {
            // Set and Remove find the mapper by the short runtime type name, not by a className
            // argument. A subclass whose own name is not registered is rejected even if its base
            // class has a mapper. A null obj throws at GetType before anything is logged.
            Type myType = obj.GetType();

            if (!m_mappers.ContainsKey(myType.Name))
            {
                Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", myType.Name), Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", myType.Name));
            }
            IMapper mapper = (IMapper)m_mappers[myType.Name];
            mapper.Set(obj);
        }

        /// <summary>
        /// Generic Remove Method to remove an entity from the storage.
        /// </summary>
        /// <param name="obj">Entity to remove.</param>
        /// <param name="isRealDelete">Indicates whether the entity should be deleted in the storage (true) or just marked as invalid (false).</param>
        public void Remove(object obj, bool isRealDelete)
        {
            Type myType = obj.GetType();

            if (!m_mappers.ContainsKey(myType.Name))
            {
                Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", myType.Name), Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", myType.Name));
            }
            IMapper mapper = (IMapper)m_mappers[myType.Name];
            mapper.Remove(obj,isRealDelete);
        }

        /// <summary>
        /// This is the filtered variant of Remove. The mapper is chosen by runtime type name here
        /// too.
        /// </summary>
        public void Remove(object obj, object objFilter, bool isRealDelete)
        {
            Type myType = obj.GetType();

            if (!m_mappers.ContainsKey(myType.Name))
            {
                Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", myType.Name), Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", myType.Name));
            }
            IMapper mapper = (IMapper)m_mappers[myType.Name];
            mapper.Remove(obj, objFilter, isRealDelete);
        }

        /// <summary>
        /// This drops and recreates the storage table of one mapper. For NaviPointMapper every row
        /// is lost.
        /// </summary>
        public void RecreateTable(string className)
        {
            if (!m_mappers.ContainsKey(className))
            {
                Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", className));
            }
            IMapper mapper = (IMapper)m_mappers[className];
            mapper.RecreateTable();
        }

        /// <summary>
        /// Hashtable key order is unspecified, so tables are rebuilt in no fixed order. A table
        /// with foreign keys needs the tables it references to exist already.
        /// </summary>
        public void RecreateDatabase()
        {
            foreach (string myName in m_mappers.Keys)
            {
                IMapper mapper = (IMapper)m_mappers[myName];
                mapper.RecreateTable();
            
            }
        }
        #endregion
    }
}
