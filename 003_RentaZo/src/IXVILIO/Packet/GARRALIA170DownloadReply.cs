/*
 * Parses an ASCII download reply into a length and a CRC, both written in hexadecimal. The
 * constructor throws when the data is under 14 bytes, lacks "OK" anywhere, or has fields that will
 * not parse, and p_ack turns true only after both values are read.
 */
using System;
using System.Text;

namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170DownloadReply
    {
        private const Int32 SIZE = 14;
        private Int32 m_length;
        private Int32 m_crc;
        private bool m_ack;

        public GARRALIA170DownloadReply(Byte[] data)
        {
            p_ack = false;

            if (data.Length < SIZE)
            {
                throw new Exception(String.Format("Data length {0} bad size to be a packet.", data.Length));
            }
            String ReplyString = "";

            System.Text.ASCIIEncoding asen = new System.Text.ASCIIEncoding();

            ReplyString = asen.GetString(data);
            String[] Values = ReplyString.Split(new char[] { ' ' });
            if (!ReplyString.Contains("OK"))
            {
                throw new Exception("HexValue reply does not contain OK chars.");
            }
 
            try
            {
                // Characters 1 to 7 hold the length; for example "00010A0" parses as 0x10A0, which
                // is 4256.
                m_length = Convert.ToInt32(ReplyString.Substring(1, 7).Trim(),16);
                // The CRC takes characters 8 to 12, stripped of spaces and line breaks first.
                m_crc = Convert.ToInt32(ReplyString.Substring(8, 5).Trim(new char []{' ','\r','\n'}), 16);
            }
            catch
            {
                throw new System.Exception("HexValue strings cannot be parsed for integer value.");
            }
            p_ack = true;
        }
        
        
        public bool p_ack {
            get { return this.m_ack; }
            set{ this.m_ack = value; }
        }
        public Int32 p_length {
            get{ return this.m_length; }
            set{ this.m_length = value; }
        }
        public Int32 p_crc {
            get { return this.m_crc; }
            set { this.m_crc = value; }
        }

    }
}
