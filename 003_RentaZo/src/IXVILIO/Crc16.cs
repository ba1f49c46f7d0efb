namespace RentaZo.IXVILIO
{
    /// <summary>
    /// CRC-16/CCITT as the IXVILIO checks an uploaded file: polynomial 0x1021, most significant bit
    /// first, start value 0xFFFF, no final XOR. "123456789" gives 0x29B1.
    /// </summary>
    public static class Crc16
    {
        private const ushort POLYNOMIAL = 0x1021;
        private const ushort START = 0xFFFF;

        /// <summary>
        /// CRC of the first length bytes of buffer.
        /// </summary>
        public static ushort Crc16CITT(byte[] buffer, int length)
        {
            ushort crc = START;
            for (int i = 0; i < length; i++)
            {
                crc ^= (ushort)(buffer[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 0x8000) != 0)
                        crc = (ushort)((crc << 1) ^ POLYNOMIAL);
                    else
                        crc = (ushort)(crc << 1);
                }
            }
            return crc;
        }
    }
}
