/*
 * Parses an ASCII reply packet into one byte value and an acknowledgement flag. The constructor
 * rejects data shorter than seven bytes, requires both "OK" and "0x" in the text, then reads the
 * first space-separated token as hexadecimal; p_ack ends true only when every check passes,
 * otherwise an exception escapes.
 */
using System;

namespace RentaZo.IXVILIO.Packet
{

    /// <summary>
    /// Class to hold the reply for hex value packet.
    /// </summary>
    public class GARRALIA170HexValueReply
    {
        private const int SIZE = 7; // in bytes

        private byte m_value;
        private bool m_ack;

        public GARRALIA170HexValueReply(byte[] data)
        {
            p_ack = false;

            // SIZE is only a lower bound; longer data is accepted.
            if (data.Length < GARRALIA170HexValueReply.SIZE)
            {
                throw new Exception(String.Format("Data length {0} bad size to be a packet.", data.Length));
            }

            string sTemp = "";

            System.Text.ASCIIEncoding aEncoding = new System.Text.ASCIIEncoding();
            sTemp = aEncoding.GetString(data);

            // Value is between "0x" and "."
            string[] arrayTemp = sTemp.Split(' ');

            if (!sTemp.Contains("OK"))
            {
                throw new Exception("HexValue reply does not contain OK chars.");
            }

            if (sTemp.Contains("0x"))
            {
                if (arrayTemp.Length > 0)
                {
                    // Base-16 conversion accepts a leading "0x", so for "0x1F OK" the token "0x1F"
                    // gives 31; the byte cast keeps only the low byte, so "0x1FF" gives 255.
                    Int32 result = Convert.ToInt32(arrayTemp[0], 16);
                    m_value = (byte)result;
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

            p_ack = true;
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        public byte p_value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }
}
