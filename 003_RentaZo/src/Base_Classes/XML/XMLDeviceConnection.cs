/*
 * Keeps two device connection settings, an IP address and a COM port, as children of a
 * DeviceConnections element in a file-backed XML document, by default deviceConnection.xml. Every
 * load and store calls OpenDocument first, so it acts on the file's current content and recreates
 * the file when it is missing. Stores go through WriteSubElement, which saves the file at once.
 * Failures are logged: the load methods then return false and leave their ref argument unchanged,
 * and the store methods return quietly.
 */
using System;
using System.Xml;
using System.IO;

namespace RentaZo.Base_Classes.XML
{
    /// <summary>
    /// Reads and stores device connection parameters.
    /// </summary>
    class XMLDeviceConnection : XML
    {
        //-----------------------------------------------------
        // Device Connection Configuration Parameter Definition
        //-----------------------------------------------------
        private static String _CompanyLabel = "MINENOR";
        /// <summary>
        /// Evaluated once, when the type is first used, and passed to the base class by the
        /// parameterless constructor; the root element name stays the base default.
        /// </summary>
        public static String m_FileName = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UAS\\deviceConnection.xml";

        /// <summary>
        /// These strings are the element names stored in the file, so changing them stops existing
        /// files from being read.
        /// </summary>
        private String m_devConElement = "DeviceConnections";
        private String m_devConGARRALIA270_IPAddress = "GARRALIA270IP";
        private String m_devConIXVILIO_ComPort = "GARRALIA170ComPort";


        //-------------------
        //CONSTRUCTOR
        //Opens default config file
        //-------------------
        public XMLDeviceConnection() : base(m_FileName)
        {
            // CreateNewXML writes this note into the Note element when it builds a new file.
            m_additionalNote = "Device connectivity parameter file";
        }


        //-------------------
        //CONSTRUCTOR
        //Opens the given config file
        //-------------------
        public XMLDeviceConnection(String filename) : base(filename)
        {
            m_additionalNote = "Device connectivity parameter file";
        }


        //-------------------
        //LoadGARRALIA270IP
        //-------------------     
        public Boolean LoadGARRALIA270IP(ref String ip) 
        {
            try 
            {
                OpenDocument();
                // True means only that no exception was thrown: when the element is absent, ip
                // becomes null. OpenDocument only logs load errors other than a missing file, so
                // such errors surface here only if the read itself then throws.
                ip = ReadSubElement(m_devConElement, m_devConGARRALIA270_IPAddress);

                Log.Instance.LogMsg("Reading MINENOR IP address: " + ip, Log.Level.Verbose);
                return true;
            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error reading MINENOR IP address: " + e.Message, Log.Level.Error);    
            }
            return false;
        }

        
        //-------------------
        //StoreGARRALIA270IP
        //-------------------
        public void StoreGARRALIA270IP(String ip) 
        {
            try 
            {
                OpenDocument();
                // On a file just created by CreateNewXML, the root carries the base root name, so
                // WriteSubElement finds it, adds DeviceConnections and then the value, and saves
                // after the write.
                WriteSubElement(m_devConElement, m_devConGARRALIA270_IPAddress, ip);
                Log.Instance.LogMsg("Reading MINENOR IP address: " + ip, Log.Level.Verbose);
            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error reading MINENOR IP address: " + e.Message, Log.Level.Error);
            }
        }


        //-------------------
        //LoadGARRALIA170ComPort
        //-------------------
        public Boolean LoadGARRALIA170ComPort(ref String comPort) 
        {
            try 
            {
                OpenDocument();
                // Same contract as LoadGARRALIA270IP: comPort is null and the result is true when
                // the element is absent.
                comPort = ReadSubElement(m_devConElement, m_devConIXVILIO_ComPort);

                Log.Instance.LogMsg("Reading IXVILIO Com port: " + comPort, Log.Level.Verbose);
                return true;
            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error reading IXVILIO Com port: " + e.Message, Log.Level.Error);
            }
            return false;
        }

        
        //-------------------
        //StoreGARRALIA170ComPort
        //-------------------
        public void StoreGARRALIA170ComPort(String comPort) 
        {
            try 
            {
                // Same reload-then-write order as StoreGARRALIA270IP.
                OpenDocument();
                WriteSubElement(m_devConElement, m_devConIXVILIO_ComPort, comPort);
                Log.Instance.LogMsg("Reading IXVILIO Com port: " + comPort, Log.Level.Verbose);
            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error reading IXVILIO Com port: " + e.Message, Log.Level.Error);
            }
        }


        //-------------------
        // XML Methods
        //-------------------
        //-------------------
        // Create new XML
        //
        // Override :
        //-------------------  
        protected override void CreateNewXML() 
        {
            // Unlike the base version, this has no stream branch: the document is always saved to
            // p_FileName, so this override needs a non-null file name.
            XmlElement rootElement;
            String result = "new XML header: ";
            try 
            {
                // Create XML header.
                XmlDeclaration dec = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(dec);

                // Create root XML element.
                rootElement = m_xmlDoc.CreateElement(m_rootElement);
                XmlElement e;
                e = m_xmlDoc.CreateElement("Time");
                // DateTime.Now.ToString uses the current culture, so the stored time format
                // depends on the machine's settings.
                e.InnerText = DateTime.Now.ToString();
                rootElement.InsertAfter(e, rootElement.LastChild);
                result += "Time " + e.InnerText;

                e = m_xmlDoc.CreateElement("Note");
                e.InnerText = m_additionalNote;
                rootElement.InsertAfter(e, rootElement.LastChild);
                result += "Note " + e.InnerText;

                // The root is attached only after its Time and Note children are built, and then
                // the whole document is saved.
                m_xmlDoc.AppendChild(rootElement);
                rootElement = m_xmlDoc.DocumentElement;

                // As in the base version, the folder is created whenever the path itself is not a
                // directory; CreateDirectory does nothing for a folder that already exists.
                if (!Directory.Exists(p_FileName))
                        Directory.CreateDirectory(Path.GetDirectoryName(p_FileName));

                // Saving document to specific file.
                m_xmlDoc.Save(p_FileName);
            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + result + "): " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
            Log.Instance.LogMsg(result, Log.Level.Warning);
        }
    }
}
