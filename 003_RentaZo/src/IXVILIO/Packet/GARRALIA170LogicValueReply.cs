using System;
using System.Text;

namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Reply that carries no value, only whether the IXVILIO carried the command out: p_ack is
    /// true when the reply holds "OK". Unlike the value replies, a reply without "OK" is not
    /// thrown but kept with p_ack false, so each caller decides what a refusal means (Lock throws,
    /// Return only logs).
    /// </summary>
    public class GARRALIA170LogicValueReply
    {
        /// <summary>
        /// Packet Size: 2 (i.e. "OK")
        /// </summary>
        private const int SIZE = 2;

        private bool m_ack;

        public GARRALIA170LogicValueReply(byte[] data)
        {
            p_ack = false;

            if (data.Length < SIZE)
            {
                throw new Exception(string.Format("Data length {0} bad size to be a packet.", data.Length));
            }

            ASCIIEncoding encoder = new ASCIIEncoding();
            p_ack = encoder.GetString(data).Contains("OK");
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }
    }
}
