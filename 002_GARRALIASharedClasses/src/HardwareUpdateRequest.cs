/*
 * An update request for a device's hardware side, adding the device description and the software
 * being installed to the base UpdateRequest.
 */
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    public class HardwareUpdateRequest : UpdateRequest
    {
        private GARRALIA270DeviceInfo m_deviceInfo;
        private SoftwareInfo m_updatingSoftwareInfo;

        public HardwareUpdateRequest()
        {
            m_updatingSoftwareInfo = new SoftwareInfo();
        }

        public GARRALIA270DeviceInfo deviceInfo
        {
            get { return m_deviceInfo; }
            set { m_deviceInfo = value; }
        }
        public SoftwareInfo updatingSoftwareInfo
        {
            get { return m_updatingSoftwareInfo; }
            set { m_updatingSoftwareInfo = value; }
        }
        /// <summary>
        /// Reads through deviceInfo, which the constructor leaves null, so this throws
        /// NullReferenceException until deviceInfo is set.
        /// </summary>
        public SoftwareCode softwareCode
        {
            get { return m_deviceInfo.softwareCode; }
        }
    }
}
