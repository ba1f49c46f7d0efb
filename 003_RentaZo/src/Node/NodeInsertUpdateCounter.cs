/*
 * Callback that receives an integer counter value from node inserts or updates.
 */
namespace RentaZo.Node
{
	public delegate void NodeInsertUpdateCounter(int value);
}
