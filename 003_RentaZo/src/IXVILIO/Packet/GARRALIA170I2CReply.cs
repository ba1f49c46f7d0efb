namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Reply to I2CREG (GARRALIA170I2CRead): the byte read from the device memory in hex before the
    /// "OK", for example "0x2A OK". Parsing is left to GARRALIA170HexValueReply.
    /// </summary>
    public class GARRALIA170I2CReply : GARRALIA170HexValueReply
    {
        public GARRALIA170I2CReply(byte[] data)
            : base(data)
        {
        }
    }
}
