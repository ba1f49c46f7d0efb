using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace RentaZo.Persistency.DAL
{
    /// <summary>
    /// Singleton facade that forwards every call to the layer built by PersistenceLayerFactory.
    /// Callers hold the facade, not the layer, so setting Type switches the backend for all of them
    /// at once.
    /// </summary>
    public class PersistenceFacade : IPersistenceFacade
    {
        private static PersistenceFacade m_facade;
        private IPersistenceFacade m_persistantLayer;
        private PersistenceLayerFactory.PersistenceLayerType m_type;
        /// <summary>
        /// LazynessLevel and CallDepth are only stored here. This class never reads them; whoever
        /// uses them reads them through the properties.
        /// </summary>
        protected int m_level; // Lazyness level of the entity loading.
        private int m_callDepth;

        /// <summary>
        /// Singleton constructor.
        /// </summary>
        private PersistenceFacade()
        {
            // Only the thread that first reads GetInstance is switched to en-US, and only once.
            // Other threads keep their own culture.
            CultureInfo ci = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = ci;

            // PostGreSQL is the backend until Type is assigned.
            m_type = PersistenceLayerFactory.PersistenceLayerType.PostGreSQL;
            m_persistantLayer = PersistenceLayerFactory.GetPersistenceLayer(m_type);
        }

        /// <summary>
        /// Clears the data accesss cache.
        /// </summary>
        public void ClearCache()
        {
            m_persistantLayer.ClearCache();
        }
        /// <summary>
        /// Reloads the performance caches.
        /// </summary>
        public void ReloadPerformanceCaches()
        {
            m_persistantLayer.ReloadPerformanceCaches();
        }

        /// <summary>
        /// Gets all the data of a single class.
        /// </summary>
        /// <param name="className"> The name of the class to retrieve (with Namespace).</param>
        /// <returns> Return a list of all saved objects for the given classtype.</returns>
        public List<object> Get(string className)
        {
            return m_persistantLayer.Get(className);
        }

         /// <summary>
        /// Gets all the connected objects of an entity.
        /// </summary>
        /// <param name="entity"> The entity that is the leader.</param>
        /// <param name="className"> The name of the class to retrieve (with Namespace).</param>
        /// <returns> Return a list of all idpersistent objects.</returns>
        public List<object> Get(object entity, string className)
        {
            return m_persistantLayer.Get(entity, className);             
        }

        /// <summary>
        /// Gets all the connected objects of an entity and an object filter
        /// </summary>
        /// <param name="entity"> The entity that is the leader.</param>
        /// <param name="filterObj"> The object used as a filter.</param>
        /// <param name="className"> The name of the class to retrieve (with Namespace).</param>
        /// <returns> Return a list of all idpersistent objects.</returns>
        public List<object> Get(object entity, object filterObj, string className)
        {
            return m_persistantLayer.Get(entity, filterObj, className);
        }

        /// <summary>
        /// Gets all the connected objects of an entity and two object filters
        /// </summary>
        /// <param name="entity"> The entity that is the leader.</param>
        /// <param name="filterObj1"> The first object used as a filter.</param>
        /// <param name="filterObj2"> The second object used as a filter.</param>
        /// <param name="className"> The name of the class to retrieve (with Namespace).</param>
        /// <returns> Return a list of all idpersistent objects.</returns>
        public List<object> Get(object entity, object filterObj1,object filterObj2, string className)
        {
            return m_persistantLayer.Get(entity, filterObj1, filterObj2, className);
        }

        /// <summary>
        /// Gets a single object instance for a given GUID and class name.
        /// </summary>
        /// <param name="uid"> GUID of the entity to find.</param>
        /// <param name="className"> The name of the class to retrieve (with Namespace).</param>
        /// <returns> Return the retrieved entity or null if the entity is not found.</returns>
        public object Get(Guid uid, string className)
        {
            // A missing entity gives null rather than an exception, so callers must check the
            // result.
            return m_persistantLayer.Get(uid, className);
        }
        
        /// <summary>
        /// Saves a sets of object in the database.
        /// Checks if each object concrete class implements the ISafePersistable interface 
        /// so that in case it does it will create the property bags in such object
        /// for safe persistance.
        /// </summary>
        /// <param name="obj"> The object to safe.</param>
        public void Set(object obj)
        {
            m_persistantLayer.Set(obj);
        }

        /// <summary>
        /// Removes a single entity from the database
        /// </summary>
        /// <param name="obj"> The Entity to remove.</param>
        public void Remove(object obj, bool isRealDelete)
        {
            // isRealDelete is passed through unchanged. What it means is up to the active layer.
            m_persistantLayer.Remove(obj, isRealDelete);            
        }

        /// <summary>
        /// Removes a single entity from the database based on a column filter 
        /// </summary>
        /// <param name="obj"> The Entity to remove.</param>
        /// <param name="objFilter"> The filter object based on a column</param>
        public void Remove(object obj, object objFilter, bool isRealDelete)
        {
            m_persistantLayer.Remove(obj, objFilter, isRealDelete);
        }

        /// <summary>
        /// Recreate the table of the class corresponding to the given type.
        /// This operation destroys the existing table and its content.
        /// </summary>
        /// <param name="className"> The ctype of the entities contained in the table to destroy.</param>
        public void RecreateTable(string className)
        {
            m_persistantLayer.RecreateTable(className);
        }

        /// <summary>
        /// Recreates the Database. It drops all tables and re-creates all tables.
        /// </summary>
        public void RecreateDatabase()
        {
            m_persistantLayer.RecreateDatabase();
        }

        #region Properties.

        /// <summary>
        /// Property that allows access to the sigleton instance of the persistency layer facade.
        /// </summary>
        public static PersistenceFacade GetInstance
        {
            get
            {
                // Built on first access. Every later access returns the same instance.
                if (m_facade == null)
                {
                    m_facade = new PersistenceFacade();
                }
                return m_facade;
            }
        }

        /// <summary>
        /// Gets or sets the type of the persistence layer.
        /// </summary>
        public PersistenceLayerFactory.PersistenceLayerType Type
        {
            get { return m_type; }
            set
            {
                // A new layer object is built from the factory even when the value is unchanged.
                // Anything cached in the previous layer is no longer reached through this facade.
                m_type = value;
                m_persistantLayer = PersistenceLayerFactory.GetPersistenceLayer(value);
            }
        }

        /// <summary>
        /// Gets or sets the lazyness level of the entity loading.
        /// </summary>
        public int LazynessLevel
        {
            get { return m_level; }
            set { m_level = value; }
        }

        /// <summary>
        /// Gets or sets the calldepth of the current call.
        /// </summary>
        public int CallDepth
        {
            get { return m_callDepth; }
            set { m_callDepth = value; }
        }

        #endregion
    }
}
