/*
 * Holds identity and version data for a device and fills it from either a local device information
 * file or an extranet API response. Each loader sets only the fields its source carries and leaves
 * the rest untouched, so one object can be loaded from both in turn; the overlapping device
 * number, PCB number and PCB id keep the value of the later load. Both loaders return true
 * whenever they finish; a missing required node or attribute, or unparseable text, surfaces as an
 * exception rather than false. New instances start with softwareCode DEVICE2XX, numbers at zero
 * and the due date at DateTime.MinValue.
 */
using System;
using System.Xml;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    public class GARRALIA270DeviceInfo
    {
        private long m_PcbId;
        private int m_PcbNr;
        private int m_ExtranetDeviceId;
        private int m_ExtranetAssignedCompanyId;
        private int m_DeviceNr;
        private DeviceType m_DeviceType;
        private int m_BatchNr;
        private int m_PcbIssue;
        private int m_BatchMonth;
        private int m_BatchYear;
        private DateTime m_CalibrationDueDate;
        private SoftwareCode m_softwareCode;
        private int m_kernelVersionNo;
        private int m_fpgaVersionNo;
        private int m_firmwareVersionNo;
        private int m_webserviceVersionNo;
        private int m_ubootVersionNo;

        public GARRALIA270DeviceInfo()
        {
            m_softwareCode = SoftwareCode.DEVICE2XX;
        }

        /// <summary>
        /// Loads the file at _docPath with XmlResolver set to null, so external entities and DTD
        /// references are not resolved. Expects a DeviceInformation root with EqNr, PcbNr,
        /// SerialNr, PcbIssue, KernelVersion, FpgaVersion and FirmwareVersion children; if one is
        /// missing, SelectSingleNode returns null and reading InnerText throws.
        /// </summary>
        public bool LoadFromDeviceXml(string _docPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(_docPath);

            XmlNode info = doc.SelectSingleNode("/DeviceInformation");

            // EqNr fills the same field that the extranet loader fills from equipment_no.
            m_DeviceNr = Convert.ToInt32(info.SelectSingleNode("EqNr").InnerText);
            m_PcbNr = Convert.ToInt32(info.SelectSingleNode("PcbNr").InnerText);
            // SerialNr is stored as the PCB id but parsed as a 32-bit int before widening to the
            // long field, so values above 2147483647 throw OverflowException.
            m_PcbId = Convert.ToInt32(info.SelectSingleNode("SerialNr").InnerText);
            m_PcbIssue = Convert.ToInt32(info.SelectSingleNode("PcbIssue").InnerText);
            m_kernelVersionNo = Convert.ToInt32(info.SelectSingleNode("KernelVersion").InnerText);
            m_fpgaVersionNo = Convert.ToInt32(info.SelectSingleNode("FpgaVersion").InnerText);
            m_firmwareVersionNo = Convert.ToInt32(info.SelectSingleNode("FirmwareVersion").InnerText);

            // UBootVersion is optional: when absent the previous ubootVersionNo stays, which is
            // zero on a new instance.
            XmlNode ubootNode = info.SelectSingleNode("UBootVersion");
            if (ubootNode != null)
                m_ubootVersionNo = Convert.ToInt32(info.SelectSingleNode("UBootVersion").InnerText);

            doc = null;

            return true;
        }

        /// <summary>
        /// Reads /response/output/data/device with its device_type, pcb and last_calibration_key
        /// children. The device, device_type and pcb nodes must exist, and equipment_no, id,
        /// assigned_company_id, pcb_id, pcb_no and code are required attributes; only the
        /// calibration node may be missing.
        /// </summary>
        public bool LoadFromExtranetXml(XmlDocument _xml)
        {
            XmlNode device = _xml.SelectSingleNode("/response/output/data/device");
            XmlNode deviceType = device.SelectSingleNode("device_type");
            XmlNode pcb = device.SelectSingleNode("pcb");
            XmlNode calibration = device.SelectSingleNode("last_calibration_key");

            p_DeviceNr = Convert.ToInt32(device.Attributes.GetNamedItem("equipment_no").Value);
            p_ExtranetDeviceId = Convert.ToInt32(device.Attributes.GetNamedItem("id").Value);
            p_ExtranetAssignedCompanyId = Convert.ToInt32(device.Attributes.GetNamedItem("assigned_company_id").Value);
            // pcb_id also goes through Convert.ToInt32, so it is limited to the int range even
            // though p_PcbId is a long.
            p_PcbId = Convert.ToInt32(device.Attributes.GetNamedItem("pcb_id").Value);
            p_PcbNr = Convert.ToInt32(pcb.Attributes.GetNamedItem("pcb_no").Value);
            // Enum.Parse matches the code text to a member name case-sensitively: "BLOKMK2" gives
            // DeviceType.BLOKMK2, "blokmk2" throws ArgumentException, and a numeric string such as
            // "3" is accepted as KMUS.
            p_DeviceType = (DeviceType)Enum.Parse(typeof(DeviceType), deviceType.Attributes.GetNamedItem("code").Value.ToString());

            // The due date is set only when the calibration node exists and carries a non-empty
            // calibration_end; otherwise the earlier value is kept. Convert.ToDateTime parses with
            // the current culture.
            if (calibration != null && calibration.Attributes.GetNamedItem("calibration_end") != null && calibration.Attributes.GetNamedItem("calibration_end").Value != "")
                p_CalibrationDueDate = Convert.ToDateTime(calibration.Attributes.GetNamedItem("calibration_end").Value);

            return true;
        }

        #region Properties

        public long p_PcbId
        {
            get { return m_PcbId; }
            set { m_PcbId = value; }
        }

        public int p_PcbNr
        {
            get { return m_PcbNr; }
            set { m_PcbNr = value; }
        }

        public int p_ExtranetDeviceId
        {
            get { return m_ExtranetDeviceId; }
            set { m_ExtranetDeviceId = value; }
        }

        public int p_ExtranetAssignedCompanyId
        {
            get { return m_ExtranetAssignedCompanyId; }
            set { m_ExtranetAssignedCompanyId = value; }
        }

        public int p_DeviceNr
        {
            get { return m_DeviceNr; }
            set 
            {
                
                m_DeviceNr = value; 
            }
        }

        // Alias for p_DeviceNr due to Extranet naming this "Equipment No", not "Device No"
        public int p_EquipmentNr
        {
            get { return m_DeviceNr; }
            set
            {
                m_DeviceNr = value;
            }
        }

        public DeviceType p_DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        public int p_PcbIssue
        {
            get { return m_PcbIssue; }
            set { m_PcbIssue = value; }
        }

        /// <summary>
        /// Batch number, month and year are set by neither loader; they keep whatever callers
        /// assign.
        /// </summary>
        public int p_BatchNr
        {
            get { return m_BatchNr; }
            set { m_BatchNr = value; }
        }

        public int p_BatchMonth
        {
            get { return m_BatchMonth; }
            set { m_BatchMonth = value; }
        }

        public int p_BatchYear
        {
            get { return m_BatchYear; }
            set { m_BatchYear = value; }
        }

        public DateTime p_CalibrationDueDate
        {
            get { return m_CalibrationDueDate; }
            set { m_CalibrationDueDate = value; }
        }

        public SoftwareCode softwareCode
        {
            get
            {
                return m_softwareCode;
            }
            set
            {
                m_softwareCode = value;
            }
        }

        public int kernelVersionNo
        {
            get
            {
                return m_kernelVersionNo;
            }
            set
            {
                m_kernelVersionNo = value;
            }
        }

        public int fpgaVersionNo
        {
            get
            {
                return m_fpgaVersionNo;
            }
            set
            {
                m_fpgaVersionNo = value;
            }
        }

        public int firmwareVersionNo
        {
            get
            {
                return m_firmwareVersionNo;
            }
            set
            {
                m_firmwareVersionNo = value;
            }
        }

        /// <summary>
        /// webserviceVersionNo is likewise filled by neither loader.
        /// </summary>
        public int webserviceVersionNo
        {
            get
            {
                return m_webserviceVersionNo;
            }
            set
            {
                m_webserviceVersionNo = value;
            }
        }

        public int ubootVersionNo
        {
            get
            {
                return m_ubootVersionNo;
            }
            set
            {
                m_ubootVersionNo = value;
            }
        }

        #endregion
    }
}
