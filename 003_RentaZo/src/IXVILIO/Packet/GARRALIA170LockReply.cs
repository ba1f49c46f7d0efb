/*
 * Adds nothing to its base and passes the raw reply bytes straight to GARRALIA170LogicValueReply.
 */
namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170LockReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170LockReply(byte[] data)
            : base(data)
        {}
    }
}
