/*
 * Builds an upload command that gives a buffer's byte length and CRC-16 in hexadecimal, without
 * keeping the buffer itself.
 */
namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170UploadPacket : BasePacket
    {
        private int m_length;
        private int m_crc;

        public GARRALIA170UploadPacket(byte[] buffer)
        {
            m_length = buffer.Length;
            m_crc = Crc16.Crc16CITT(buffer, buffer.Length);

            // For a 300-byte buffer, the length appears as 0x12C, in uppercase hex with no
            // padding.
            p_command = string.Format("UPLOAD 3 0x{0:X} 0x{1:X}",
              m_length, m_crc);
        }

        public override string ToString()
        {
            string res = "";
            res += string.Format("GARRALIA170UploadPacket: {0}", p_command);
            return res;
        }

        /// <summary>
        /// The setters change the stored values but not p_command, which keeps what the constructor
        /// built.
        /// </summary>
        public int p_length
        {
            get { return m_length; }
            set { m_length = value;}
        }

        public int p_crc
        {
            get { return m_crc; }
            set { m_crc = value; }
        }
    }
}
