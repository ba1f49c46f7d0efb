namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Command packet that sends the fixed ERASE command, with no arguments: the IXVILIO clears
    /// its survey and measurement memory.
    /// </summary>
    public class GARRALIA170ErasePacket : BasePacket
    {
        public GARRALIA170ErasePacket()
        {
            p_command = "ERASE";
        }

        public override string ToString()
        {
            string txt = "";
            txt += string.Format("GARRALIA170ErasePacket: {0}", p_command);
            return txt;
        }
    }
}
