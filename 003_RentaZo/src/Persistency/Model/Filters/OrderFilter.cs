/*
 * Wraps a single OrderBy value fixed at construction, with no setter; ToString prints it after the
 * word orderBy.
 */
namespace RentaZo.Persistency.Model.Filters
{
    public class OrderFilter
    {
        private OrderBy m_orderBy;

        public OrderBy p_order_By
        {
            get { return m_orderBy; }
        }

        public OrderFilter(OrderBy orderBy)
        {
            m_orderBy = orderBy;
        }

        public override string ToString()
        {
            return string.Format("orderBy {0}", m_orderBy);
        }
    }
}
