namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Adds nothing to GARRALIA170LogicValueReply, and the data is passed to its constructor
    /// unchanged.
    /// </summary>
    public class GARRALIA170I2CBusReply : GARRALIA170LogicValueReply
    {
        #region Constructors

        public GARRALIA170I2CBusReply(byte[] data)
            : base(data)
        {
        }

        
         #endregion
    }
}
