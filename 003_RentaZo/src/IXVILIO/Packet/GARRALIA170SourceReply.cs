/*
 * Wraps received reply bytes as a source reply, passing them unchanged to the base.
 */
using RentaZo.IXVILIO;

namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170SourceReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170SourceReply(byte[] data)
            : base(data)
        {
        }
    }
}
