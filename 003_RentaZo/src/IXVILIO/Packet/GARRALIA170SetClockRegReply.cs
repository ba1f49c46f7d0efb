namespace RentaZo.IXVILIO.Packet
{  
    /// <summary>
    /// Reply to the clock register command; all decoding is left to GARRALIA170LogicValueReply.
    /// </summary>
    public class GARRALIA170SetClockRegReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170SetClockRegReply(byte[] data) : base(data)
        {
        }
    }
}
