namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Reply to SERNUM: the instrument serial number in decimal before the "OK", for example
    /// "170000042 OK". Parsing is left to GARRALIA170DecimalValueReply.
    /// </summary>
    public class GARRALIA170SernumReply : GARRALIA170DecimalValueReply
    {
        public GARRALIA170SernumReply(byte[] data)
            : base(data)
        {
        }

        public int p_serialNumber
        {
            get { return p_value; }
        }
    }
}
