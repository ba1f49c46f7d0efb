namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Reply to the bare carriage return that brings the IXVILIO back to its command prompt;
    /// all decoding is left to GARRALIA170LogicValueReply.
    /// </summary>
    public class GARRALIA170ReturnReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170ReturnReply(byte[] data)
            : base(data)
        {
        }
    }
}
