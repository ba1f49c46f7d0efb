namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// Reads one DS1339 register: CLOCKREG ADDR without a value, the read form of
    /// GARRALIA170SetClockRegPacket. Reply: the register in hex (BCD), see
    /// GARRALIA170GetClockRegReply.
    /// </summary>
    public class GARRALIA170GetClockRegPacket : BasePacket
    {
        public GARRALIA170GetClockRegPacket(int clockRegAddr)
        {
            p_command = "CLOCKREG " + clockRegAddr;
        }

        public override string ToString()
        {
            string str = "";
            str += "GARRALIA170GetClockRegPacket: " + p_command;
            return (str);
        }
    }
}
