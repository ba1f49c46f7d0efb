using System.Collections;

namespace RentaZo.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// The persistence layer on PostgreSQL: each mapper is registered under the class name of the
    /// entity it maps, which is also the entity's type name (Set and Remove look it up by that).
    /// </summary>
    class PostGreSQLPersistenceLayer : AbstractPersistenceLayer
    {
        /// <summary>
        /// A new layer, with new mappers and empty caches, on each call.
        /// </summary>
        public static PostGreSQLPersistenceLayer GetInstance
        {
            get { return new PostGreSQLPersistenceLayer(); }
        }

        public override Hashtable GetMappers()
        {
            Hashtable mappers = new Hashtable();
            mappers.Add(NodeBaseMapper.className, new NodeBaseMapper());
            mappers.Add(DatabaseNodeMapper.className, new DatabaseNodeMapper());
            mappers.Add(TreeNodeMapper.className, new TreeNodeMapper());
            mappers.Add(MeasurementNodeMapper.className, new MeasurementNodeMapper());
            mappers.Add(SysImageMapper.className, new SysImageMapper());
            mappers.Add(NarrativeMapper.className, new NarrativeMapper());
            mappers.Add(NaviPointMapper.className, new NaviPointMapper());
            return mappers;
        }
    }
}
