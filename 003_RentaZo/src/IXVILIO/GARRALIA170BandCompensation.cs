/*
 * Holds one band's compensation settings as public fields that callers set directly, with no
 * checks, and formats them into a single line of text.
 */
namespace RentaZo.IXVILIO
{
    public class GARRALIA170BandCompensation
    {
        public string Name;
        public int BandNr;
        /// <summary>
        /// These are bytes, so each holds 0 to 255, while LevelUnder and LevelOver below are full
        /// ints.
        /// </summary>
        public byte RmsZero;
        public byte RmsGain;
        public int LevelUnder;
        public int LevelOver;
        /// <summary>
        /// Eight gain values, each limited by the byte type to 0 through 255.
        /// </summary>
        public byte Gain10;
        public byte Gain20;
        public byte Gain30;
        public byte Gain40;
        public byte Gain50;
        public byte Gain60;
        public byte Gain70;
        public byte Gain80;

        override public string ToString()
        {
            // Builds the text by appending one "Label: value, " piece per field. The last field
            // has no trailing separator, and a null Name is written as empty text.
            string ret = "";
            ret += string.Format("GARRALIA170BandCompensation: ");
            ret += string.Format("Name: {0}, ", Name);
            ret += string.Format("RmsZero: {0}, ", RmsZero);
            ret += string.Format("RmsGain: {0}, ", RmsGain);
            ret += string.Format("LevelUnder: {0}, ", LevelUnder);
            ret += string.Format("LevelOver: {0}, ", LevelOver);
            ret += string.Format("Gain10: {0}, ", Gain10);
            ret += string.Format("Gain20: {0}, ", Gain20);
            ret += string.Format("Gain30: {0}, ", Gain30);
            ret += string.Format("Gain40: {0}, ", Gain40);
            ret += string.Format("Gain50: {0}, ", Gain50);
            ret += string.Format("Gain60: {0}, ", Gain60);
            ret += string.Format("Gain70: {0}, ", Gain70);
            ret += string.Format("Gain80: {0}", Gain80);
            return ret;
        }
    }
}
