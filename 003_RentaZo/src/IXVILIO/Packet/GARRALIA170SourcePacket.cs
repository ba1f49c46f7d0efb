/*
 * Builds the text command that picks the signal source: External gives "SOURCE 0", Internal gives
 * "SOURCE 1", and Unknown throws.
 */
using System;

namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170SourcePacket:BasePacket
    {
        public GARRALIA170SourcePacket(SourceType type)
        {
            switch (type)
            {
                case SourceType.External:
                    p_command = String.Format("SOURCE 0");
                    break;
                case SourceType.Internal:
                    p_command = String.Format("SOURCE 1");
                    break;
                case SourceType.Unknown:
                    throw new Exception("Source type may not be used in command.");
                // Any other value leaves p_command unset.
                default:
                    break;
            }
        }
        /// <summary>
        /// Prefixes the command text with the class name.
        /// </summary>
        public override string ToString()
        {
            string retval = "";
            retval += String.Format("GARRALIA170SourcePacket: {0}", p_command); 
            return retval;  
        }
    }
}
