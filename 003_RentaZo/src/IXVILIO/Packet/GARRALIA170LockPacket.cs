
/*
 * Builds a packet whose command is fixed to LOCK when it is constructed, and renders that command
 * as a labelled string.
 */
using RentaZo.IXVILIO.Packet;

namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170LockPacket : IXVILIO.Packet.BasePacket
    {
        #region Constructor
        public GARRALIA170LockPacket()
        {
            // p_command is inherited from BasePacket, so each new instance already carries LOCK
            // and needs no further setup.
            this.p_command = "LOCK";
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This gives only the command, for example "GARRALIA170LockPacket: LOCK".
        /// </summary>
        public override string ToString()
        {
            string strPacket = "";

            strPacket += string.Format("GARRALIA170LockPacket: {0}", this.p_command);

            return strPacket;
        }
        #endregion

    }
}
