/*
 * Wraps received reply bytes as an erase reply by passing them unchanged to the base constructor.
 */
using RentaZo.IXVILIO;

namespace RentaZo.IXVILIO.Packet
{    
    public class GARRALIA170EraseReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170EraseReply(byte[] data): base(data)
        {
        }
    }
}
