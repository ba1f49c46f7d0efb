/*
 * Holds a list of node IDs given at construction and exposes it read-only.
 */
namespace RentaZo.Persistency.Model.Filters
{
    class NodeIDListFilter
    {

        #region Variables
        private string[] m_NodeIDList;
        #endregion

        #region Constructor
        public NodeIDListFilter(string[] NodeIDS)
        {
            // The array is stored by reference, not copied, so later changes by the caller show
            // through p_NodeIDList.
            m_NodeIDList = NodeIDS;
        }
        #endregion

        #region Properties
        public string[] p_NodeIDList
        {
            get { return m_NodeIDList; }
        }
        #endregion        
    }
}
