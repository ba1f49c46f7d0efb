using System;
using System.Text;

namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Decimal Value Reply Packet Class
    /// </summary>
    public class GARRALIA170DecimalValueReply
    {
        #region private members

        /// <summary>
        /// Packet Size: 7 (i.e. "[7 Char] OK[Space][Return]")
        /// </summary>
        private const int SIZE = 7;
        /// <summary>
        /// Decimal Value
        /// </summary>
        private int m_value;
        /// <summary>
        /// Reply Acknowledge
        /// </summary>
        private bool m_ack;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">Byte data for packet</param>
        public GARRALIA170DecimalValueReply(byte[] data)
        {
            // Stays false until every check below passes. Any failure throws, so a constructed
            // reply always starts with p_ack true.
            p_ack = false;

            //compare submitted data length with specified packet size
            if (data.Length < SIZE)
            {
                // Only a minimum length is enforced; longer data is accepted and decoded whole.
                throw new Exception(string.Format("Data length {0} bad size to be a packet.", data.Length));
            }

            //Get the string representation of the byte data
            string val = "";
            ASCIIEncoding encoder = new ASCIIEncoding();
            // ASCII decoding turns any byte above 0x7F into '?'.
            val = encoder.GetString(data);

            //split the string into several words, including the actual reply and / or the 'OK' replay
            string[] values = val.Split(' ');

            //check that the 'OK' reply is present
            if (!val.Contains("OK"))
            {
                // OK may appear anywhere in the text, not only as a word of its own.
                throw new Exception("Decimal reply does not contain OK chars.");
            }

            try
            {
                //extract the actual decimal value from the remaining words
                if (values.Length > 0)
                {
                    // The value must be the whole first space-separated word, e.g. "0042 OK \r"
                    // gives 42. A leading space makes the first word empty and parsing fails.
                    m_value = Convert.ToInt32(values[0], 10);
                }
                else
                {
                    throw new Exception("Decimal strings cannot be parsed for integer value.");
                }
            }
            catch (Exception ex)
            {
                // Every parse failure is rethrown as a plain Exception carrying only the inner
                // message.
                throw new Exception("Decimal reply cannot be parsed for integer value: " + ex.Message);
            }

            //set the Acknowledge flag
            p_ack = true;
        }

        #region public access methods

        /// <summary>
        /// Reply Acknowledge
        /// </summary>
        public bool p_ack
        {
            set { m_ack = value; }
            get { return m_ack; }
        }

        /// <summary>
        /// Value of reply
        /// </summary>
        public int p_value
        {
            set { m_value = value; }
            get { return m_value; }
        }
        #endregion
    }
}
