/*
 * Parses a raw ASCII reply to a clock register read into a byte value and an acknowledge flag. The
 * constructor decodes the bytes and trims CR, LF and spaces from both ends. It then requires both
 * "OK" and "0x" in the text before reading the first space-separated token as hexadecimal.
 */
using System;
using System.Text;

namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170GetClockRegReply
    {
        /// <summary>
        /// Replies shorter than nine bytes are rejected before any decoding.
        /// </summary>
        private const int SIZE = 9;

        public GARRALIA170GetClockRegReply(byte[] data)
        {
            p_ack = false;
            if (data.Length < SIZE)
            {
                throw new Exception(string.Format("Data length {0} bad size to be a packet.", data.Length));
            }
            else
            {
                string tmp = "";
                ASCIIEncoding enc = new ASCIIEncoding();
                tmp = enc.GetString(data);
                tmp = tmp.Trim(new char[] { '\r', '\n', ' ' });
                string[] tmpArray = tmp.Split(new char[] { ' ' });
                if (tmp.Contains("OK"))
                {
                    if (tmp.Contains("0x"))
                    {
                        if (tmpArray.Length > 0)
                        {
                            // Convert.ToInt32 with base 16 accepts the 0x prefix, so for "0x1F OK"
                            // the first token "0x1F" gives 31. In the default unchecked context
                            // the cast to byte keeps only the low eight bits, so 0x1FF would store
                            // 255.
                            int t = Convert.ToInt32(tmpArray[0], 16);
                            m_value = (byte)t;
                        }
                        else
                        {
                            throw new Exception("HexValue strings cannot be parsed for integer value.");
                        }
                    }
                    else
                    {
                        throw new Exception("HexValue reply does not contain 0x chars.");
                    }
                }
                else
                {
                    throw new Exception("HexValue reply does not contain OK chars.");
                }
                // Reached only after a successful parse, since each failing branch above throws
                // first.
                p_ack = true;
            }
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        private bool m_ack = false;

        public byte p_value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        private byte m_value = 0;
    }
}
