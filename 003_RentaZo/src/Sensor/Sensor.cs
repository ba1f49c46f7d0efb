
/*
 * Holds one sensor's identifiers, group type and four optional integer parameters as plain
 * settable properties, and derives five read-only flags from them. IsExtended is computed from
 * SensorGroupType, while the other four flags each test SoftID against a fixed set of string
 * codes. Every flag is recomputed on each read, so it follows any later change to SensorGroupType
 * or SoftID, and no call order is needed. The four SoftID code sets share no value, so at most one
 * of those four flags is true for a given SoftID.
 */
namespace RentaZo.Sensor
{
    public class Sensor
    {
        #region Private Variables
        /// <summary>
        /// Defaults to None, which IsExtended treats like any non-extended group, so a new Sensor
        /// reports IsExtended as false.
        /// </summary>
        private SensorBusinessLogic.SensorGroups _SensorGroupType = SensorBusinessLogic.SensorGroups.None;

        /// <summary>
        /// The nullable IDs and parameters start as null, so an unset value can be told apart from
        /// zero, whereas the string identifiers start empty rather than null.
        /// </summary>
        private int? _SensorID = null;
        private int? _SensorGroupID = null;
        private string _SensorName = string.Empty;
        private string _SoftID = string.Empty;
        private string _HardID = string.Empty;
        private int? _ParaOne = null;
        private int? _ParaTwo = null;
        private int? _ParaThree = null;
        private int? _ParaFour = null;
        /// <summary>
        /// These backing fields only hold the last computed result: each getter overwrites its
        /// field before returning it, and no other member reads them.
        /// </summary>
        private bool _IsExtended;
        private bool _IsDynamicHeterodyned;
        private bool _IsStaticHeterodyned;
        private bool _IsDynamicRaw;
        private bool _IsStaticRaw;
        #endregion

        #region Properties
        public int? SensorID
        {
            get {return _SensorID;}
            set {_SensorID = value; }
        }

        public int? SensorGroupID
        {
            get {return _SensorGroupID;}
            set {_SensorGroupID = value; }
        }

        public string SensorName
        {
            get {return _SensorName;}
            set {_SensorName = value; }
        }

        public string SoftID
        {
            get {return _SoftID;}
            set {_SoftID = value; }
        }

        public string HardID
        {
            get {return _HardID;}
            set {_HardID = value; }
        }

        /// <summary>
        /// Setting this is the only way to change IsExtended, which has no setter of its own.
        /// </summary>
        public SensorBusinessLogic.SensorGroups SensorGroupType
        {
            get { return _SensorGroupType; }
            set { _SensorGroupType = value; }
        }

        /// <summary>
        /// The four parameters are passed through unchecked, with no range or null rule applied
        /// here.
        /// </summary>
        public int? ParameterOne
        {
            get { return _ParaOne; }
            set { _ParaOne = value; }
        }

        public int? ParameterTwo
        {
            get { return _ParaTwo; }
            set { _ParaTwo = value; }
        }        

        public int? ParameterThree
        {
            get { return _ParaThree; }
            set { _ParaThree = value; }
        }

        public int? ParameterFour
        {
            get { return _ParaFour; }
            set { _ParaFour = value; }
        }

        public bool IsExtended
        {
            get
            {
                // Only the three _Extended group members give true, and every other value,
                // including None, falls to default and gives false.
                switch (_SensorGroupType)
                {
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        _IsExtended = true;
                        break;
                    default:
                        _IsExtended = false;
                        break;
                }

                return _IsExtended;
            }
        }

        public bool IsDynamicHeterodyned
        {
            get
            {
                // Matching is exact and case-sensitive, so "0x030a" or a code with surrounding
                // spaces gives false, and a null SoftID also reaches default and gives false.
                switch (SoftID)
                {
                    // Only membership in this list of fourteen codes is tested, so the order of
                    // the case labels does not matter.
                    case "0x030A":
                    case "0x0308":
                    case "0x030B":
                    case "0x0303":
                    case "0x0302":
                    case "0x0304":
                    case "0x0305":
                    case "0x0301":
                    case "0x030C":
                    case "0x030E":
                    case "0x030F":
                    case "0x0310":
                    case "0x030D":
                    case "0x0311":
                        _IsDynamicHeterodyned = true;
                        break;
                    default:
                        _IsDynamicHeterodyned = false;
                        break;
                }

                return _IsDynamicHeterodyned;
            }
        }

        public bool IsStaticHeterodyned
        {
            get
            {
                // Fifteen codes qualify. 0x0239 is included, but 0x0219 and 0x0229 are not,
                // because those belong to IsStaticRaw.
                switch (SoftID)
                {
                    case "0x020A":
                    case "0x0208":
                    case "0x020B":
                    case "0x0211":
                    case "0x0203":
                    case "0x0202":
                    case "0x0204":
                    case "0x0205":
                    case "0x0201":
                    case "0x020C":
                    case "0x020E":
                    case "0x020F":
                    case "0x0210":
                    case "0x020D":
                    case "0x0239":
                        _IsStaticHeterodyned = true;
                        break;
                    default:
                        _IsStaticHeterodyned = false;
                        break;
                }

                return _IsStaticHeterodyned;
            }
        }

        public bool IsDynamicRaw
        {
            get
            {
                // Thirteen 0x04xx codes and two 0x0Exx codes qualify. For example, SoftID "0x0E01"
                // gives true here and false from the other three SoftID flags.
                switch (SoftID)
                {
                    case "0x040A":
                    case "0x0408":
                    case "0x0403":
                    case "0x0402":
                    case "0x0404":
                    case "0x0405":
                    case "0x0401":
                    case "0x040C":
                    case "0x040E":
                    case "0x040F":
                    case "0x0410":
                    case "0x040D":
                    case "0x0E01":
                    case "0x0E02":
                    case "0x0411":
                        _IsDynamicRaw = true;
                        break;
                    default:
                        _IsDynamicRaw = false;
                        break;
                }

                return _IsDynamicRaw;
            }
        }
        public bool IsStaticRaw
        {
            get
            {
                // Only four codes qualify, two of them in the 0x02xx range next to the
                // IsStaticHeterodyned set. Adding a code to one of the four lists without removing
                // it from another would let two flags be true at once.
                switch (SoftID)
                {

                    case "0x0219":
                    case "0x0229":
                    case "0x0C01":
                    case "0x0C02":
                        _IsStaticRaw = true;
                        break;
                    default:
                        _IsStaticRaw = false;
                        break;
                }

                return _IsStaticRaw;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Leaves every field at its declared default, so callers fill the sensor through the
        /// property setters.
        /// </summary>
        public Sensor()
        {

        }
        #endregion
    }
}
