/*
 * Carries the fixed UNLOCK command in the inherited p_command field, and ToString puts the class
 * name in front of it.
 */
using System;

namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170UnlockPacket : BasePacket
    {
        public GARRALIA170UnlockPacket()
        {
            p_command = "UNLOCK";
        }

        public override string ToString()
        {
            string txt = "";

            txt += String.Format("GARRALIA170UnlockPacket: {0}", p_command);

            return txt;
        }
    }
}
