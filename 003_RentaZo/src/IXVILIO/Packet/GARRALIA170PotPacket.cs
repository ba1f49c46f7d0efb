/*
 * Builds text commands and stores them in the inherited p_command: a pot command with a decimal
 * pot number and a hex value, and an I2C register read with a hex page and address. ToString puts
 * a label in front of the command.
 */
namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170PotPacket : BasePacket
    {
        public GARRALIA170PotPacket(int pot, int value)
        {
            // Example: pot 1 and value 10 give "POT1 0x0A". X2 only sets a minimum width, so a
            // value of 300 gives "0x12C".
            p_command = string.Format("POT{0} 0x{1:X2}", pot, value);
        }

        public override string ToString()
        {
            string str = "";

            str += string.Format("GARRALIA170PotPacket: {0}", p_command);

            return str;
        }
    }

    public class GARRALIA170I2CRead : BasePacket
    {
        public GARRALIA170I2CRead(int page, int address)
        {
            p_command = string.Format("I2CREG 0x{0:X2} 0x{1:X2}", page, address);
        }

        public override string ToString()
        {
            string str = "";

            str += string.Format("GARRALIA170ReadEepromAddress: {0}", p_command);

            return str;
        }
    }
}
