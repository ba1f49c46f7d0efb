namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170AmplificationPacket : BasePacket
    {
        public GARRALIA170AmplificationPacket(int amp)
        {
            // Amplification 2 gives "AMP 2", written in decimal after one space.
            p_command = string.Format("AMP {0}", amp);
        }

        /// <summary>
        /// ToString is only for logs; the device receives the bytes from ToByte, ending in a
        /// carriage return.
        /// </summary>
        public override string ToString()
        {
            string txt = "";
            txt += string.Format("GARRALIA170AmplificationPacket: {0}", p_command);
            return txt;
        }
    }
}
