/*
 * Builds text commands for a device that sit in the inherited p_command field and parses its
 * one-byte acknowledge reply. It also looks up report strings lazily from an embedded resource
 * table and defines plain data holders for a login user, an alarm level entry and a filter. The
 * clock-register packet checks the register address, then turns the decimal value into packed BCD
 * before writing it into the command text. The reply class either finds an acknowledge byte or
 * throws, so a reply that is built always starts with p_ack set to true.
 */
using System;

namespace RentaZo.IXVILIO.Packet
{
    /// <summary>
    /// This packet is an utility designed to set the DS1339 register.
    /// Command  : CLOCKREG ADDR VALUE
    /// Where ADDR is a number between 0 and 6 except 3.
    /// VALUE is a value between 0 and 59 for address 0 and 1.
    /// VALUE is a value between 0 and 23 for address 2.
    /// VALUE is a value between 0 and 99 for address 4.
    /// VALUE is a value between 0 and 12 for address 5.
    /// VALUE is a value between 0 and 99 for address 6.
    /// Reply : Checksum xx
    /// </summary>
    public class GARRALIA170SetClockRegPacket : BasePacket
    {
        /// <summary>
        /// Validates the address first and only then builds the command, so an address that is
        /// refused leaves no command set. Only the address is checked here; value goes straight
        /// into the BCD conversion whatever its size.
        /// </summary>
        public GARRALIA170SetClockRegPacket( int clockRegAddr, int value )
        {
            // Accepted addresses are 0, 1, 2, 4, 5 and 6. Negative numbers, 3 and anything above 6
            // throw a plain Exception that names the address.
            if ( clockRegAddr < 0 || clockRegAddr == 3 || clockRegAddr > 6 )
            {
                throw ( new Exception( string.Format( "Address {0} is bad to be used with ClockReg command.", clockRegAddr ) ) );
            }

            // The BCD result is appended as a decimal integer, not as hex digits. For address 2
            // and value 23 the text is "CLOCKREG 2 35", because 23 in BCD is 0x23, which is 35.
            p_command = "CLOCKREG " + clockRegAddr + " " + Bin2Bcd( value );
        }

        /// <summary>
        /// Packs a two-digit decimal number into one byte, with the tens digit in the high nibble
        /// and the units digit in the low nibble. Example: 59 gives 5 &lt;&lt; 4 = 0x50, the loop
        /// leaves 9, and 0x50 | 9 = 0x59 (89). From 100 up the tens part no longer fits one nibble:
        /// 123 gives 12 &lt;&lt; 4 = 192, then 192 | 3 = 195.
        /// </summary>
        private int Bin2Bcd( int bin )
        {
            // Integer division drops the units digit, and shifting by 4 puts the tens digit into
            // bits 4 to 7.
            int bcd = ( bin / 10 ) << 4;

            // Taking away 10 until the value drops below 10 leaves the units digit of a
            // non-negative number, the same as bin % 10. A negative input never enters the loop
            // and goes through unchanged; for example, -5 returns -5.
            while ( bin >= 10 )
            {
                bin -= 10;
            }

            // The OR only combines the two parts because the units digit, at most 9, uses bits 0
            // to 3 only, and those bits are zero in bcd.
            return ( bcd | bin );
        }

        /// <summary>
        /// Returns the class label followed by the command text built in the constructor, so it
        /// shows the BCD value as sent and not the value the caller passed in.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str += "GARRALIA170SetClockRegPacket: " + p_command;
            return ( str );
        }
    }

    /// <summary>
    /// Builds an I2CSEL command that selects a bus by number. The bus number is written as given,
    /// with no range check.
    /// </summary>
    public class GARRALIA170I2CBus : BasePacket
    {
        public GARRALIA170I2CBus( int bus )
        {
            p_command = "I2CSEL " + bus;
        }

        public override string ToString()
        {
            string str = "";
            str += "GARRALIA170EepromBus: " + p_command;
            return ( str );
        }
    }

    /// <summary>
    /// Reads a device reply and accepts it only if the bytes include an ASCII ACK control character
    /// (0x06).
    /// </summary>
    public class GARRALIA170EndOfTransferReply
    {
        #region Constants

        /// <summary>
        /// Smallest reply length accepted. Shorter data is refused before any decoding is done.
        /// </summary>
        private const int SIZE = 1;

        #endregion Constants

        #region Attributes

        /// <summary>
        /// Starts false but is set to true at the end of a constructor call that succeeds. Only the
        /// public setter can clear it later.
        /// </summary>
        private bool m_ack = false;

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// A null array fails at data.Length with a NullReferenceException. An empty array fails
        /// the size check with a plain Exception.
        /// </summary>
        public GARRALIA170EndOfTransferReply( byte[] data )
        {
            if ( data.Length < SIZE )
            {
                throw ( new Exception( string.Format( "Data length {0} bad size to be a packet.", data.Length ) ) );
            }

            string strData = "";
            // ASCIIEncoding turns bytes above 0x7F into '?', so only 7-bit bytes keep their value
            // in strData.
            System.Text.ASCIIEncoding asen = new System.Text.ASCIIEncoding();
            strData = asen.GetString( data );

            // The ACK byte may sit anywhere in the reply, not only at the start. Other bytes
            // around it are ignored.
            if ( !strData.Contains( "\x06" ) )
            {
                throw ( new Exception( "HexValue reply does not contain '06' chars." ) );
            }

            // Reached only when the ACK was found. Every failure before this point throws, so no
            // reply object is ever returned with this flag still false.
            m_ack = true;
        }

        #endregion Constructors

        #region Properties

        public bool p_ack
        {
            get
            {
                return m_ack;
            }
            set
            {
                m_ack = value;
            }
        }

        #endregion Properties
    }
}
namespace RentaZo.Reports {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ReportStrings {
        
        /// <summary>
        /// Stays null until ResourceManager is first read, then holds the manager that all later
        /// reads reuse.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// While this is null, each GetString call below falls back to the thread's current UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ReportStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Creates the manager on first use for the "RentaZo.Reports.ReportStrings"
                // resources in this assembly. The reference check is not locked, so two threads
                // starting at the same moment could each create one, and the last one stored is
                // kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RentaZo.Reports.ReportStrings", typeof(ReportStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each StringN property follows this same pattern and returns the entry with that name for
        /// the chosen culture. GetString returns null when no entry has that name.
        /// </summary>
        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        internal static string String10 {
            get {
                return ResourceManager.GetString("String10", resourceCulture);
            }
        }
        
        internal static string String11 {
            get {
                return ResourceManager.GetString("String11", resourceCulture);
            }
        }
        
        internal static string String12 {
            get {
                return ResourceManager.GetString("String12", resourceCulture);
            }
        }
        
        internal static string String13 {
            get {
                return ResourceManager.GetString("String13", resourceCulture);
            }
        }
        
        internal static string String14 {
            get {
                return ResourceManager.GetString("String14", resourceCulture);
            }
        }
        
        internal static string String15 {
            get {
                return ResourceManager.GetString("String15", resourceCulture);
            }
        }
        
        internal static string String16 {
            get {
                return ResourceManager.GetString("String16", resourceCulture);
            }
        }
        
        internal static string String17 {
            get {
                return ResourceManager.GetString("String17", resourceCulture);
            }
        }
        
        internal static string String18 {
            get {
                return ResourceManager.GetString("String18", resourceCulture);
            }
        }
        
        internal static string String19 {
            get {
                return ResourceManager.GetString("String19", resourceCulture);
            }
        }
        
        internal static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        
        internal static string String20 {
            get {
                return ResourceManager.GetString("String20", resourceCulture);
            }
        }
        
        internal static string String21 {
            get {
                return ResourceManager.GetString("String21", resourceCulture);
            }
        }
        
        internal static string String22 {
            get {
                return ResourceManager.GetString("String22", resourceCulture);
            }
        }
        
        internal static string String23 {
            get {
                return ResourceManager.GetString("String23", resourceCulture);
            }
        }
        
        internal static string String24 {
            get {
                return ResourceManager.GetString("String24", resourceCulture);
            }
        }
        
        internal static string String25 {
            get {
                return ResourceManager.GetString("String25", resourceCulture);
            }
        }
        
        internal static string String26 {
            get {
                return ResourceManager.GetString("String26", resourceCulture);
            }
        }
        
        internal static string String27 {
            get {
                return ResourceManager.GetString("String27", resourceCulture);
            }
        }
        
        internal static string String28 {
            get {
                return ResourceManager.GetString("String28", resourceCulture);
            }
        }
        
        internal static string String29 {
            get {
                return ResourceManager.GetString("String29", resourceCulture);
            }
        }
        
        internal static string String3 {
            get {
                return ResourceManager.GetString("String3", resourceCulture);
            }
        }
        
        internal static string String30 {
            get {
                return ResourceManager.GetString("String30", resourceCulture);
            }
        }
        
        internal static string String4 {
            get {
                return ResourceManager.GetString("String4", resourceCulture);
            }
        }
        
        internal static string String5 {
            get {
                return ResourceManager.GetString("String5", resourceCulture);
            }
        }
        
        internal static string String6 {
            get {
                return ResourceManager.GetString("String6", resourceCulture);
            }
        }
        
        internal static string String7 {
            get {
                return ResourceManager.GetString("String7", resourceCulture);
            }
        }
        
        internal static string String8 {
            get {
                return ResourceManager.GetString("String8", resourceCulture);
            }
        }
        
        internal static string String9 {
            get {
                return ResourceManager.GetString("String9", resourceCulture);
            }
        }
    }
}
namespace RentaZo.Login
{
    /// <summary>
    /// Holds one user's identity and rights as plain settable properties. Nothing here checks that
    /// the values agree with each other; for example, IsAdmin can be true while both rights flags
    /// are false.
    /// </summary>
    public class LoginUser
    {
        #region Attributes
        /// <summary>
        /// Null until the caller assigns an ID, which lets a user that has not been stored yet be
        /// told apart from one with an ID of 0.
        /// </summary>
        int? _UserID = null;
        string _UserDisplayName = String.Empty;
        string _UserName = String.Empty;
        string _Password = String.Empty;
        bool _IsActive = false;
        bool _IsAdmin = false;
        bool _HasReadRights = false;
        bool _HasWriteRights = false;
        #endregion

        #region Properties
        public int? UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                _UserID = value;
            }
        }
        public string UserDisplayName
        {
            get
            {
                return _UserDisplayName;
            }
            set
            {
                _UserDisplayName = value;
            }
        }
        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
            }
        }
        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
            }
        }
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
            }
        }
        public bool IsAdmin
        {
            get
            {
                return _IsAdmin;
            }
            set
            {
                _IsAdmin = value;
            }
        }
        public bool HasReadRights
        {
            get
            {
                return _HasReadRights;
            }
            set
            {
                _HasReadRights = value;
            }
        }
        public bool HasWriteRights
        {
            get
            {
                return _HasWriteRights;
            }
            set
            {
                _HasWriteRights = value;
            }
        }
        #endregion
    }
}
namespace RentaZo.Listings
{
    /// <summary>
    /// Holds one alarm-level record as plain settable properties, almost all of them strings, with
    /// no parsing or checks of ranges, dates or colours.
    /// </summary>
    public class AlarmLevels
    {
        #region Attributes

        private int _DetID;
        /// <summary>
        /// Unlike the other string fields this one has no initializer, so HeaderID is null rather
        /// than empty until it is set.
        /// </summary>
        private string _HeaderID;
        private string _AlarmLevel    = String.Empty;
        private string _AlarmColor    = String.Empty;
        private string _ValueRange    = String.Empty;
        private string _ValidOn       = String.Empty;
        private string _Unit          = String.Empty;
        private string _RelativeMode  = String.Empty;
        private string _ReferenceValue = String.Empty;
        private string _RefNodePath   = String.Empty;
        private string _RefMesureDate = String.Empty;
        private string _AlarmText     = String.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// The public name DetailID is backed by _DetID, and the value defaults to 0.
        /// </summary>
        public int DetailID
        {
            get
            {
                return _DetID;
            }
            set
            {
                _DetID = value;
            }
        }
        public string HeaderID
        {
            get
            {
                return _HeaderID;
            }
            set
            {
                _HeaderID = value;
            }
        }
        public string AlarmLevel
        {
            get
            {
                return _AlarmLevel;
            }
            set
            {
                _AlarmLevel = value;
            }
        }
        public string AlarmColor
        {
            get
            {
                return _AlarmColor;
            }
            set
            {
                _AlarmColor = value;
            }
        }
        public string ValueRange
        {
            get
            {
                return _ValueRange;
            }
            set
            {
                _ValueRange = value;
            }
        }
        public string ValidOn
        {
            get
            {
                return _ValidOn;
            }
            set
            {
                _ValidOn = value;
            }
        }
        public string Unit
        {
            get
            {
                return _Unit;
            }
            set
            {
                _Unit = value;
            }
        }
        public string RelativeMode
        {
            get
            {
                return _RelativeMode;
            }
            set
            {
                _RelativeMode = value;
            }
        }
        public string ReferenceValue
        {
            get
            {
                return _ReferenceValue;
            }
            set
            {
                _ReferenceValue = value;
            }
        }
        public string ReferenceNodePath
        {
            get
            {
                return _RefNodePath;
            }
            set
            {
                _RefNodePath = value;
            }
        }
        public string ReferenceMesureDate
        {
            get
            {
                return _RefMesureDate;
            }
            set
            {
                _RefMesureDate = value;
            }
        }
        public string AlarmText
        {
            get
            {
                return _AlarmText;
            }
            set
            {
                _AlarmText = value;
            }
        }

        #endregion
    }
}
namespace RentaZo.Filters
{
    /// <summary>
    /// Describes one filter by its order, minimum sample-rate value, tag and name. The class has no
    /// access modifier, so it is internal to its assembly.
    /// </summary>
    class Filter
    {
        /// <summary>
        /// Leaves both integers at 0 and both strings null until the properties are set.
        /// </summary>
        public Filter() { }

        /// <summary>
        /// Copies the four arguments into their fields without checking them, so null strings and
        /// any integer values are accepted.
        /// </summary>
        public Filter(int order, int minSampleRateValue, string tag, string name)
        {
            m_order = order;
            m_minSampleRateValue = minSampleRateValue;
            m_tag = tag;
            m_name = name;
        }

        private int m_order;

        public int p_FilterOrder
        {
            get { return m_order; }
            set { m_order = value; }
        }

        private int m_minSampleRateValue;

        public int p_MinSampleRateValue
        {
            get { return m_minSampleRateValue; }
            set { m_minSampleRateValue = value; }
        }

        private string m_tag;

        public string p_FilterTag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }

        private string m_name;

        public string p_FilterName
        {
            get { return m_name; }
            set { m_name = value; }
        }
    }
}
