/*
 * Sort choices for filters: by node id, by node order, or by both.
 */
namespace RentaZo.Persistency.Model.Filters
{
	public enum OrderBy
	{
		node_id,
		node_order,
		node_id_and_node_order
	}
}
