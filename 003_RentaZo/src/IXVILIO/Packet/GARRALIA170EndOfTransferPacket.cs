namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Ends a file transfer early: the command is the EOT control character (0x04), which the
    /// IXVILIO acknowledges with ACK (0x06), see GARRALIA170EndOfTransferReply.
    /// </summary>
    public class GARRALIA170EndOfTransferPacket : BasePacket
    {
        public GARRALIA170EndOfTransferPacket()
        {
            p_command = "\x04";
        }

        public override string ToString()
        {
            string txt = "";
            txt += "GARRALIA170EndOfTransferPacket: EOT";
            return txt;
        }
    }
}
