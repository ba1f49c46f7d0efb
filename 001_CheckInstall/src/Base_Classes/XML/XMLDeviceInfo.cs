/*
 * Reads a device description XML file into nine string properties. LoadDeviceInfo opens the file
 * through OpenDocument, reads one element per tag field into the matching property via the
 * inherited ReadElement, and logs the resulting ToString text. A failure to open a missing file or
 * folder is logged and rethrown, then caught and logged again by LoadDeviceInfo. Callers therefore
 * see no exception, and the properties keep their previous values.
 */
using System;
using System.IO;

namespace CheckInstall.Base_Classes.XML
{
    /// <summary>
    ///     Device information file I/O
    /// </summary>
    class XMLDeviceInfo : XML
    {
        private string m_infoVersion;
        private string m_firmwareVersion;
        private string m_kernelVersion;
        private string m_fpgaVersion;
        private string m_PCBId;
        private string m_PCBNr;
        private string m_eqNr;
        private string m_PCBIssue;
        private string m_procesId;

        /// <summary>
        /// XML element tags
        /// </summary>
        private string m_infoVersionTag = "InfoVersion";
        private string m_firmwareVersionTag = "FirmwareVersion";
        private string m_kernelVersionTag = "KernelVersion";
        private string m_fpgaVersionTag = "FpgaVersion";
        /// <summary>
        /// The PCBId property is read from the SerialNr element, not from an element named after
        /// it.
        /// </summary>
        private string m_PCBIdTag = "SerialNr";
        private string m_PCBIssueTag = "PcbIssue";
        private string m_procesIdTag = "ProcesID";
        private string m_PCBNrTag = "PcbNr";
        private string m_eqNrTag = "EqNr";

        /// <summary>
        /// Evaluated once, when the type is first used. The default constructor builds the path
        /// public folder\Documents\label\UAS\device.xml from it and the label below.
        /// </summary>
        private static string m_MyDocFolder = BLShared.GetAllUsersPublicFolder();
        private static string _CompanyLabel = "MINENOR";

        public XMLDeviceInfo()
            : base(m_MyDocFolder + "\\Documents\\" + _CompanyLabel + "\\UAS\\device.xml", "DeviceInformation")
        {
        }

        /// <summary>
        /// Lets a caller read a file at another path, with the same second base argument as the
        /// default constructor.
        /// </summary>
        public XMLDeviceInfo(string filename)
            : base(filename, "DeviceInformation")
        {
        }

        public override void OpenDocument()
        {
            try
            {
                m_xmlDoc.Load(p_FileName);
                Log.Instance.LogMsg("Opening XML config file " + p_FileName, Log.Level.Verbose);
            }
            catch (DirectoryNotFoundException ex)
            {
                Log.Instance.LogMsg("XML config file " + p_FileName+"not found", Log.Level.Error);
                // Rethrown as a plain Exception that carries only the message, so callers cannot
                // catch FileNotFoundException or DirectoryNotFoundException by type. Other load
                // errors pass through unchanged.
                throw new Exception(ex.Message);
            }
            catch (FileNotFoundException ex)
            {
                Log.Instance.LogMsg("XML config file "+p_FileName+"not found", Log.Level.Error);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        ///     Loads the device information
        /// </summary>
        public void LoadDeviceInfo()
        {
            try
            {
                // The file is reopened on every call, so repeated loads pick up changes made to it
                // on disk.
                OpenDocument();

                p_infoVersion = ReadElement(m_infoVersionTag);
                p_firmwareVersion = ReadElement(m_firmwareVersionTag);
                p_kernelVersion = ReadElement(m_kernelVersionTag);
                p_fpgaVersion = ReadElement(m_fpgaVersionTag);
                p_PCBId = ReadElement(m_PCBIdTag);
                p_PCBIssue = ReadElement(m_PCBIssueTag);
                p_procesId = ReadElement(m_procesIdTag);
                p_PCBNr = ReadElement(m_PCBNrTag);
                p_eqNr = ReadElement(m_eqNrTag);
            }
            catch (Exception ex)
            {
                // A failure part-way leaves the properties read so far updated and the rest
                // unchanged.
                Log.Instance.LogMsg("Error reading database configuration parameters: "+ex.Message,Log.Level.Error);
            }
            // Runs even after an error, so the log shows whatever the properties hold, including
            // null for any never read.
            Log.Instance.LogMsg("Loading: " + ToString(), Log.Level.Verbose);
        }

        public override string ToString()
        {
            string ss = "XMLDeviceInfo ";
            ss += "infoVersion " + p_infoVersion;
            ss += ", firmwareVersion " + p_firmwareVersion;
            ss += ", kernelVersion " + p_kernelVersion;
            ss += ", fpgaVersion " + p_fpgaVersion;
            ss += ", PCBId " + p_PCBId;
            ss += ", PCBNr " + p_PCBNr;
            ss += ", eqNr " + p_eqNr;
            ss += ", PCBIssue " + p_PCBIssue;
            ss += ", procesId " + p_procesId;
            return ss;
        }

        public string p_infoVersion { get { return m_infoVersion; } set { m_infoVersion = value; } }
        public string p_firmwareVersion { get { return m_firmwareVersion; } set { m_firmwareVersion = value; } }
        public string p_kernelVersion { get { return m_kernelVersion; } set { m_kernelVersion = value; } }
        public string p_fpgaVersion { get { return m_fpgaVersion; } set { m_fpgaVersion = value; } }
        public string p_PCBId { get { return m_PCBId; } set { m_PCBId = value; } }
        public string p_PCBNr { get { return m_PCBNr; } set { m_PCBNr = value; } }
        public string p_eqNr { get { return m_eqNr; } set { m_eqNr = value; } }
        public string p_PCBIssue { get { return m_PCBIssue; } set { m_PCBIssue = value; } }
        public string p_procesId { get { return m_procesId; } set { m_procesId = value; } }
    }
}
