namespace RentaZo.IXVILIO.Packet
{  
    /// <summary>
    /// Reply to UNLOCK; all decoding is left to GARRALIA170LogicValueReply.
    /// </summary>
    public class GARRALIA170UnlockReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170UnlockReply(byte[] data) : base(data)
        {
        }
    }
}
