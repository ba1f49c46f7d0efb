using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// The software taking part in an update request (the requesting program, or the software being updated).
    /// </summary>
    public class SoftwareInfo
    {
        private SoftwareCode m_softwareCode;

        public SoftwareCode softwareCode
        {
            get { return m_softwareCode; }
            set { m_softwareCode = value; }
        }
    }
}
