/*
 * A packet with an empty command text; ToString shows only the class label followed by that empty
 * command.
 */
namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170ReturnPacket : BasePacket
    {
        public GARRALIA170ReturnPacket()
        {
            p_command = string.Format("");
        }

        public override string ToString()
        {
            string res = "";
            res += string.Format("GARRALIA170ReturnPacket: {0}", p_command);
            return res;
        }
    }
}
