using System.Text;

namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Base of the command packets sent to the IXVILIO. Each packet puts its ASCII command line in
    /// p_command, for example "SERNUM" or "POT1 0x0A"; ToByte gives the bytes sent on the line,
    /// the command followed by a carriage return. The return packet has an empty command, so it
    /// sends the carriage return alone.
    /// </summary>
    public abstract class BasePacket
    {
        private const string TERMINATOR = "\r";

        private string m_command = string.Empty;

        protected string p_command
        {
            get { return m_command; }
            set { m_command = value; }
        }

        public byte[] ToByte()
        {
            ASCIIEncoding encoder = new ASCIIEncoding();
            return encoder.GetBytes(p_command + TERMINATOR);
        }
    }
}
