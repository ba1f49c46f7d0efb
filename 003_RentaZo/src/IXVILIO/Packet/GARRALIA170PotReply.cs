namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Reply to POTn; all decoding is left to GARRALIA170LogicValueReply.
    /// </summary>
    public class GARRALIA170PotReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170PotReply(byte[] data)
            : base(data)
        {
        }
    }
}
