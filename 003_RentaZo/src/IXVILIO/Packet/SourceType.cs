/*
 * Classifies a packet's source as internal, external or unknown.
 */
namespace RentaZo.IXVILIO.Packet
{
	public enum SourceType
	{
		Internal,
		External,
		Unknown
	}
}
