namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Command packet that sends the fixed SYSTEM command, with no arguments: the IXVILIO answers
    /// with its identity and firmware text, see GARRALIA170SystemReply.
    /// </summary>
    public class GARRALIA170SystemPacket : BasePacket
    {
        public GARRALIA170SystemPacket()
        {
            p_command = "SYSTEM";
        }

        public override string ToString()
        {
            string txt = "";
            txt += string.Format("GARRALIA170SystemPacket: {0}", p_command);
            return txt;
        }
    }
}
