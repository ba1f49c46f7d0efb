/*
 * A base model that holds a Guid identifier and a nullable active flag, with a copy constructor
 * and a text form of both values.
 */
using System;
using System.Data.Common;

namespace RentaZo.Persistency.Model
{
    public class DatabaseItem
    {
        public Guid m_guid { get; set; }
        public Nullable<Boolean> m_isActive { get; set; }

        public DatabaseItem()
        {
        }

        /// <summary>
        /// Copies both values from item; a null item throws NullReferenceException.
        /// </summary>
        public DatabaseItem(DatabaseItem item)
        {
            m_guid = item.m_guid;
            m_isActive = item.m_isActive;
        }

        public override string ToString()
        {
            return String.Format("guid {0}, isActive {1}", m_guid, m_isActive);
        }
    }

}
