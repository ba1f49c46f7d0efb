namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Data Download Packet Class
    /// </summary>
    /// <remarks>
    /// <example>
    /// Usage Example
    /// <code>
    /// GARRALIA170DownloadPacket downloadPacket = new GARRALIA170DownloadPacket();       
    /// portController.SendMessage(downloadPacket);
    /// </code>
    /// </example>
    /// </remarks>
    public class GARRALIA170DownloadPacket : BasePacket
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>Set the command as "DOWNLOAD".</remarks>
        public GARRALIA170DownloadPacket()
        {
            // The format string has no placeholders, so the command is the literal text DOWNLOAD.
            p_command = string.Format("DOWNLOAD");
        }

        /// <summary>
        /// Return GARRALIA170DownloadPacket's contents as string for debugging report
        /// </summary>
        /// <returns>Command string</returns>
        public override string ToString()
        {
            string st = "";
            // Debug text only; it shows the command and nothing else.
            st += string.Format("GARRALIA170DownloadPacket: {0}", (object)p_command);
            return st;
        }
    }
}
