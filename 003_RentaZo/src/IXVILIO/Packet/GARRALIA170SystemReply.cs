/*
 * Parses the ASCII system-information reply into serial numbers, issue number, firmware versions,
 * device type, build and compilation time. The constructor checks length and "OK", then finds each
 * field by its label with LastIndexOf and reads a fixed count of characters at a fixed distance
 * past that label. Every field must be found and read, or an exception stops the constructor, so
 * p_ack is true only on an instance whose eight fields were all filled. The properties have
 * setters, so callers can change any value after parsing.
 */
using System;
using System.Text;

namespace RentaZo.IXVILIO.Packet
{
    public class GARRALIA170SystemReply
    {
        /// <summary>
        /// Replies shorter than 340 bytes are refused before any parsing.
        /// </summary>
        private const Int32 SIZE = 340;
        private Int32 m_PCBSerialNumber;
        private Int32 m_GARRALIA170SerialNumber;
        private Int32 m_Issue;

        private String m_BootVersion;
        private String m_UpdateVersion;
        private String m_MainVersion;
        private String m_DeviceType;

        private String m_Build;
        private String m_CompilationTS;


        private bool m_ack;

        public GARRALIA170SystemReply(Byte[] data)
        {
            p_ack = false;

            if (data.Length < SIZE)
            {
                // This is the only check that logs before throwing; the others just throw.
                Log.Instance.LogMsg(string.Format("Data length {0} bad size to be a packet.", data.Length), Log.Level.Error);
                throw new Exception(string.Format("Data length {0} bad size to be a packet.", data.Length));
            }
            String PacketString = "";

            System.Text.ASCIIEncoding asen = new System.Text.ASCIIEncoding();

            PacketString = asen.GetString(data);

            //remove leading and trailing line breaks and spaces
            PacketString = PacketString.Trim(new char[] { '\r', '\n', ' '});
            // OK may appear anywhere in the reply; its position is not checked.
            if (!PacketString.Contains("OK"))
            {
                throw new Exception("HexValue reply does not contain OK chars.");
            }
           
            // IXVILIO 
            int index = PacketString.LastIndexOf("IXVILIO");
            // Only an index above zero passes, so a label at the very start of the reply is
            // rejected like an absent one; the same test guards every field below.
            if (index > 0)
            {
                try
                {
                    // The serial is the 9 characters starting 9 past the label's start, i.e. 3
                    // after "IXVILIO" ends. With the label at 100 it reads 109 to 117. A reply too
                    // short for the substring and non-digit text both end in the same exception.
                    m_GARRALIA170SerialNumber = Convert.ToInt32(PacketString.Substring(index + 9, 9));
                }
                catch
                {
                    // ArgumentOutOfRangeException from Substring and FormatException from the
                    // conversion both end up as this one exception, losing the original type.
                    throw new System.Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain IXVILIO Serial number chars.");
            }

            // PCB Serial Number
            index = PacketString.LastIndexOf("PCB: ");
            if (index > 0)
            {
                try
                {
                    // The PCB serial is the 9 characters right after the 5-character label "PCB:
                    // ".
                    m_PCBSerialNumber = Convert.ToInt32(PacketString.Substring(index + 5, 9));
                }
                catch
                {
                    throw new System.Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain PCB Serial number chars.");
            }


            // Issue
            index = PacketString.LastIndexOf("ISSUE:");
            if (index > 0)
            {
                try
                {
                    // Two characters follow "ISSUE:" and are trimmed before conversion, so a field
                    // of " 7" gives 7.
                    m_Issue = Convert.ToInt32(PacketString.Substring(index + 6, 2).Trim());
                }
                catch
                {
                    throw new System.Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain Issue number chars.");
            }

            // Boot Version
            index = PacketString.LastIndexOf("BOOT Version");
            if (index > 0)
            {
                try
                {
                    // The value starts 22 past the label's start, 10 past the end of the
                    // 12-character "BOOT Version"; only 5 characters are kept, then trimmed.
                    m_BootVersion = PacketString.Substring(index + 22, 5).Trim();
                }
                catch
                {
                    // For the string fields only Substring can fail here, when the reply ends too
                    // soon after the label.
                    throw new System.Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain Boot Version chars.");
            }

            // Update Version
            index = PacketString.LastIndexOf("UPDATE Version");
            if (index > 0)
            {
                try
                {
                    // Same 22-character offset as the boot version, though "UPDATE Version" is 14
                    // characters long, so the gap after this label is 8.
                    m_UpdateVersion = PacketString.Substring(index + 22, 5).Trim();
                }
                catch
                {
                    throw new System.Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain Update Version chars.");
            }

            // Main Version
            index = PacketString.LastIndexOf("MAIN Version");
            if (index > 0)
            {
                try
                {
                    // Besides spaces and line breaks, the 'ÿ' character is also trimmed from this
                    // and the following fields.
                    m_MainVersion = PacketString.Substring(index + 22, 5).Trim(new char[] { '\r', '\n', ' ','ÿ' });
                }
                catch
                {
                    throw new System.Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain Main Version chars.");
            }

            // Device Type
            index = PacketString.LastIndexOf("MAIN Version");
            if (index > 0)
            {
                try
                {
                    m_DeviceType = PacketString.Substring(index + 30, 4).Trim(new char[] { '\r', '\n', ' ', 'ÿ' }); ;
                }
                catch
                {
                    throw new System.Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain device type chars.");
            }


            // Build Number
            index = PacketString.LastIndexOf("Build");
            if (index > 0)
            {
                try
                {
                    // Only 2 characters are taken for the build, at offset 22 from "Build".
                    m_Build = PacketString.Substring(index + 22, 2).Trim(new char[] { '\r', '\n', ' ', 'ÿ' });
                }
                catch
                {
                    throw new System.Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain build number chars.");
            }

            // Compilation date/time
            index = PacketString.LastIndexOf("Compilation Time/Date");
            if (index > 0)
            {
                try
                {
                    // The 21-character label is followed by one character, then 24 characters of
                    // date and time; TrimEnd leaves any leading spaces in place.
                    m_CompilationTS = PacketString.Substring(index + 22, 24).TrimEnd(new char[] { '\r', '\n', ' ', 'ÿ' });
                }
                catch
                {
                    throw new System.Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain Compilation date/time chars.");
            }

            // Reached only after all eight fields parsed.
            p_ack = true;
        }
        
        
        /// <summary>
        /// Set false at the start of the constructor and true at its end, so any instance a caller
        /// receives has it true unless it is set afterwards.
        /// </summary>
        public bool p_ack {
            get{ return this.m_ack; }
            set{this.m_ack = value;}
        }
        public Int32 p_PCBSerialNumber {
            get { return this.m_PCBSerialNumber; }
            set { this.m_PCBSerialNumber = value; }
        }

        public Int32 p_GARRALIA170SerialNumber
        {
            get { return this.m_GARRALIA170SerialNumber; }
            set { this.m_GARRALIA170SerialNumber = value; }
        }
        public Int32 p_Issue
        {
            get { return this.m_Issue; }
            set { this.m_Issue = value; }
        }
        public String p_BootVersion
        {
            get { return this.m_BootVersion; }
            set { this.m_BootVersion = value; }
        }

        public String p_UpdateVersion
        {
            get { return this.m_UpdateVersion; }
            set { this.m_UpdateVersion = value; }
        }
        public String p_MainVersion
        {
            get { return this.m_MainVersion; }
            set { this.m_MainVersion = value; }
        }
        public String p_DeviceType
        {
            get { return this.m_DeviceType; }
            set { this.m_DeviceType = value; }
        }


        public String p_Build
        {
            get { return this.m_Build; }
            set { this.m_Build = value; }
        }

        public String p_CompilationTS
        {
            get { return this.m_CompilationTS; }
            set { this.m_CompilationTS = value; }
        }
 
    }
}
