namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Sensor Amplification Reply Packet Class
    /// </summary>
    public class GARRALIA170AmplificationReply : GARRALIA170LogicValueReply
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">Reply data</param>
        public GARRALIA170AmplificationReply(byte[] data)
            : base(data)
        { }
    }
}
