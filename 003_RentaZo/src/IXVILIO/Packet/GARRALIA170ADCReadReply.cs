namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// ADC Read Reply from IXVILIO 
    /// </summary>
    /// <remarks>
    /// <example>
    /// Usage Example
    /// <code>
    /// GARRALIA170ADCReadReply adcReadReply = new GARRALIA170ADCReadReply(dataBlock);
    /// int val=adcReadReply.p_value;
    /// </code>
    /// </example>
    /// </remarks>
    public class GARRALIA170ADCReadReply:GARRALIA170DecimalValueReply
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">ADC read data</param>
        public GARRALIA170ADCReadReply(byte[] data)
            :base (data)
        { }
    }
}
