/*
 * Holds the array of GUID strings given at construction and returns that same array reference
 * through p_GuidList.
 */
namespace RentaZo.Persistency.Model.Filters
{
    internal class GuidListFilter
    {
        private string[] m_GuidList;
        public GuidListFilter(string[] Guids)
        {
            m_GuidList = Guids;
        }

        public string[] p_GuidList 
        {
            get
            {
                return m_GuidList;
            }
        }
    }
}
