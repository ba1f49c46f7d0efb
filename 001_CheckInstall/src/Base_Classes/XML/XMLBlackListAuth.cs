using System;
using System.Xml;

using CheckInstall.Base_Classes;
using CheckInstall.Base_Classes.License;

namespace CheckInstall.Base_Classes.XML
{
    public class XMLBlackListAuth : XML
    {
        // Elements in file
        private string m_authElement = "UASBlackListAuthorizationInfo";
        private string m_version = "version";
        private string m_datetime = "datetime";

        private string m_productVersion = "productVersion";
        private string m_productCode = "productCode";

        private string m_serialGroupElement = "serialGroup";
        private string m_serial = "serial";

        public XMLBlackListAuth(string XMLStream)
            :base(null, null, XMLStream)
        {
        }

        public override void OpenDocument() 
        {
            try
            {
                m_xmlDoc.LoadXml(p_XMLStream);
                Log.Instance.LogMsg("Opening XML stream.", Log.Level.Verbose);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void CreateNewDocument()
        {
            Log.Instance.LogMsg("Creating new XML stream.", Log.Level.Warning);

            m_xmlDoc = new XmlDocument();

            this.CreateNewXML();
        }

        public void LoadParameters(ref BlackListAuth li)
        {
            LoadProductVersion(ref li);
            LoadProductCode(ref li);
            LoadBlackList(ref li);
        }

        public void LoadProductVersion(ref BlackListAuth li)
        {
            try
            {
                li.p_productVersion = ReadElement(m_productVersion);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading product version from: \n" + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading product version from: \n" + ToString(), Log.Level.Verbose);
        }
        public void LoadProductCode(ref BlackListAuth li)
        {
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
        public void LoadBlackList(ref BlackListAuth li)
        {
            try
            {
                li.p_blackList = this.ReadSubElements(m_serialGroupElement, m_serial);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading serial numbers from: \n" + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading serial numbers from: \n" + ToString(), Log.Level.Verbose);
        }

        public bool IsSerialBlackListed(string serialNumber, BlackListAuth li)
        {
            return li.p_blackList.ContainsKey(serialNumber);
        }

        protected override void CreateNewXML()
        {
            XmlElement rootNode;

            String debugInfo = "new XML header: ";

            try
            {
                // Create root node and attach it to the document
                XmlDeclaration decl = (XmlDeclaration)m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(decl);

                rootNode = (XmlElement)m_xmlDoc.CreateElement(m_authElement);
                
                // Add elements to the new root element
                XmlElement datetime = m_xmlDoc.CreateElement(m_datetime);
                datetime.InnerText = DateTime.Now.ToString();
                rootNode.InsertAfter(datetime, rootNode.LastChild);
                debugInfo += "datetime " + datetime.InnerText;

                // Attach new elements to nodes
                m_xmlDoc.AppendChild(rootNode);
                rootNode = (XmlElement)m_xmlDoc.DocumentElement;
                p_XMLStream = this.ToString();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + debugInfo + "): " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
            Log.Instance.LogMsg(debugInfo, Log.Level.Warning);
        }
   } // XMLBlackListAuth
}
