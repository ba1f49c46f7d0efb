namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Reply to MIXER; all decoding is left to GARRALIA170LogicValueReply.
    /// </summary>
    public class GARRALIA170MixerReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170MixerReply(byte[] data)
            : base(data)
        {
        }
    }
}
