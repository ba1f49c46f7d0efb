/*
 * Reads a blacklist-authorization XML string into a BlackListAuth object, or builds a fresh
 * document holding only an XML declaration and a root element with the current date and time.
 * OpenDocument parses the string passed to the constructor. LoadParameters then copies the product
 * version, the product code and the serial group into the caller's object, and each loader catches
 * and logs its own errors. IsSerialBlackListed looks the serial up in the list that LoadBlackList
 * filled, so loading must come first.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using RentaZo.Base_Classes.License;

namespace RentaZo.Base_Classes.XML
{
    public class XMLBlackListAuth : XML
    {
        /// <summary>
        /// These are the element names the document is read and written with: the root and datetime
        /// names when a document is built, and the productVersion, productCode, serialGroup and
        /// serial names when values are loaded.
        /// </summary>
        private string m_authElement = "UASBlackListAuthorizationInfo";
        private string m_version = "version";
        private string m_datetime = "datetime";
        private string m_productVersion = "productVersion";
        private string m_productCode = "productCode";
        private string m_serialGroupElement = "serialGroup";
        private string m_serial = "serial";

        // Constructor
        public XMLBlackListAuth(string XMLStream)
            : base(null, null, XMLStream)
        {
        }

        // This function open the xml document
        override public void OpenDocument()
        {
            try
            {
                // With no resolver, LoadXml does not fetch external DTDs or entities that the
                // input refers to.
                m_xmlDoc.XmlResolver = null;
                m_xmlDoc.LoadXml(p_XMLStream);
                Log.Instance.LogMsg("Opening XML stream.", Log.Level.Verbose);
            }
            catch (Exception e)
            {
                // Callers get a plain Exception that carries only the original message, not the
                // original exception type.
                throw new Exception(e.Message);
            }
        }

        // This function creates a new XML Document
        public void CreateNewDocument()
        {
            Log.Instance.LogMsg("Creating new XML stream.", Log.Level.Warning);
            // A new XmlDocument is needed because CreateNewXML appends a root element, and
            // XmlDocument refuses a second root on a document that already has one.
            m_xmlDoc = new XmlDocument();
            CreateNewXML();
        }

        // This function loads all parameters
        public void LoadParameters(ref BlackListAuth li)
        {
            // Each loader swallows its own failure, so a bad product code still lets the serial
            // list load, and a field that failed keeps its previous value.
            LoadProductVersion(ref li);
            LoadProductCode(ref li);
            LoadBlackList(ref li);
        }

        // This function loads product version
        public void LoadProductVersion(ref BlackListAuth li)
        {
            // Product Version
            try
            {
                li.p_productVersion = ReadElement(m_productVersion);

            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading product version from: \n" + e.Message, Log.Level.Error);
            }
            // This verbose entry is written whether or not the read above succeeded.
            Log.Instance.LogMsg("Reading product version from: \n" + ToString(), Log.Level.Verbose);
        }

        // This function loads product code
        public void LoadProductCode(ref BlackListAuth li)
        {
            // Product Code
            try
            {
                li.p_productCode = ReadElement(m_productCode);

            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading product code from: \n" + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading product code from: \n" + ToString(), Log.Level.Verbose);
        }

        // This function loads black list
        public void LoadBlackList(ref BlackListAuth li)
        {
            // Black list
            try
            {
                li.p_blackList = ReadSubElements(m_serialGroupElement, m_serial);

            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading serial numbers from: \n" + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading serial numbers from: \n" + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// This is an exact, case-sensitive key match against the loaded list. Unlike the loaders,
        /// li is passed by value.
        /// </summary>
        public bool IsSerialBlackListed(string serialNumber, BlackListAuth li)
        {
            return li.p_blackList.ContainsKey(serialNumber);
        }

        // This function creates a new xml document
        override protected void CreateNewXML()
        {
            XmlElement node;
            string log_msg = "new XML header: ";
            try
            {
                XmlDeclaration xmldecl;
                // The declaration is appended first so it comes before the root element in the
                // output.
                xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(xmldecl);

                // Write root element
                node = m_xmlDoc.CreateElement(m_authElement);

                // Date and time
                XmlElement wr = m_xmlDoc.CreateElement(m_datetime);
                // The timestamp is local time in the current culture's default format, so its text
                // varies by machine settings.
                wr.InnerText = DateTime.Now.ToString();
                // The new element has no children, so LastChild is null and the datetime element
                // becomes its only child.
                node.InsertAfter(wr, node.LastChild);
                log_msg += "datetime " + wr.InnerText;

                m_xmlDoc.AppendChild(node);

                node = m_xmlDoc.DocumentElement;

                // The serialized document is written back to p_XMLStream so the stored string
                // matches the document just built.
                p_XMLStream = ToString();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + log_msg + "): " + e.Message, Log.Level.Error);
                // The error is logged with the partly built header text before it is rethrown.
                throw new Exception(e.Message);
            }

            Log.Instance.LogMsg(log_msg, Log.Level.Warning);
        }
    }
}
