/*
 * Outgoing packet whose command text is fixed to SERNUM when it is constructed; ToString prefixes
 * that command with the class name.
 */
using System;

namespace RentaZo.IXVILIO.Packet
{   
    public class GARRALIA170SernumPacket: BasePacket
    {
        public GARRALIA170SernumPacket()
        {
            // String.Format with no arguments returns the literal as is, so the command is exactly
            // SERNUM.
            p_command = String.Format("SERNUM");
        }
        public override string ToString()
        {
            string returnStr = "";
            returnStr += string.Format("GARRALIA170SernumPacket: {0}", p_command);
            return returnStr;
        }

	}
}
