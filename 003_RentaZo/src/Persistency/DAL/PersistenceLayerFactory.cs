using System;
using RentaZo.Persistency.DAL.PostGreSQL;

namespace RentaZo.Persistency.DAL
{
    /// <summary> Factory class for obtaining a concrete persistence layer. </summary>
    public abstract class PersistenceLayerFactory
    {
        //Persistence technology and database specification
        public enum PersistenceLayerType
        {
            PostGreSQL
        }

        /// <summary> Method that gets the indicated specified database persistence
        /// layer to use. </summary>
        public static IPersistenceFacade GetPersistenceLayer(PersistenceLayerType layerType)
        {
            // Only PostgreSQL is handled. Any other value, such as an integer cast to this enum,
            // throws. The caller gets whatever PostGreSQLPersistenceLayer.GetInstance returns.
            switch (layerType)
            {
                case PersistenceLayerType.PostGreSQL:
                    {
                        return PostGreSQLPersistenceLayer.GetInstance;
                    }
                default:
                    {
                        throw new Exception("PersistenceLayerType unknown");
                    }
            }
        }
    }
}
