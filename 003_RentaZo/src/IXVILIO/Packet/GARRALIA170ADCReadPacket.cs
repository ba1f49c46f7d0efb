/*
 * Builds the ADREAD text command for one channel (channel 3 gives "ADREAD 3") and prints it after
 * the class label.
 */
namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170ADCReadPacket : BasePacket
    {
        public GARRALIA170ADCReadPacket(int channel)
        {
            p_command = string.Format("ADREAD {0}", channel);
        }

        public override string ToString()
        {
            string res = "";
            res += string.Format("GARRALIA170ADCReadPacket: {0}", p_command);
            return res;
        }
    }
}
