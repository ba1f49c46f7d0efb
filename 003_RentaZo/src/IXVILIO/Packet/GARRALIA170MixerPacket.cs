/*
 * Builds the MIXER command text for a band number, e.g. band 3 gives "MIXER 3", held in the
 * inherited p_command field.
 */
using System;

namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170MixerPacket : BasePacket
    {
        public GARRALIA170MixerPacket(int bandNr)
        {
            p_command = String.Format("MIXER {0}", bandNr);
        }

        public override string ToString()
        {
            string txt = "";

            txt += String.Format("GARRALIA170MixerPacket: {0}", p_command);

            return txt;
        }
    }
}
