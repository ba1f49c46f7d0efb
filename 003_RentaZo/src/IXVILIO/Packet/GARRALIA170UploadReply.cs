namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Reply to UPLOAD, before the file is sent; all decoding is left to GARRALIA170LogicValueReply.
    /// </summary>
    public class GARRALIA170UploadReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170UploadReply(byte[] data)
            : base(data)
        {
        }
    }
}
