using System;
using System.IO;
using System.Xml;

namespace RentaZo.Base_Classes.XML
{
    /// <summary>
    /// An internal class to read the XML app vars.
    /// </summary>
    internal class XMLRecheck
    {
        //Member Variables
        private   string      m_configFileName = "default.xml";   // name of file for output
        /// <summary>
        /// The write methods look this name up with SelectSingleNode from the document node, so the
        /// file's root element must carry it.
        /// </summary>
        protected string      m_rootElement    = "UltraWaveAnalysisConfiguration";
        protected string      m_serialNr       = "1234567890";
        protected string      m_additionalNote = "Global configuration parameters";
        protected XmlDocument m_xmlDoc         = new XmlDocument();
        
        /// <summary>
        /// Default Construction
        /// </summary>
        public XMLRecheck(){}
        
        /// <summary>
        /// Used to provide the location and name for the config XML file.
        /// Assumed that when using this object, the call is to read the
        /// XML data directly via the properties of this class.
        /// </summary>
        public XMLRecheck(string filename)
        {
            m_configFileName = filename;
            m_additionalNote = "XML Object created to read parameters.";
        }
        
        /// <summary>
        /// Used to provide the location, name, and root element names for 
        /// the config XML file.  Assumed that when using this object, the 
        /// call is to read the XML data directly via the properties of this class.
        /// </summary>
        public XMLRecheck(string filename, string root)
        {
            m_configFileName = filename;
            m_rootElement = root;
        }

        #region "Document Handling" 

        /// <summary>
        /// Opens and parses the XML file, or if not found, create the
        /// default XML file with dummy data.
        /// </summary>
        public virtual void OpenDocument()
        {
            // Only a missing directory or file leads to a new document; malformed XML or access
            // errors go to the caller.
            try
            {
                // With no resolver, Load fetches no external DTDs or entities named in the file.
                m_xmlDoc.XmlResolver = null;
                m_xmlDoc.Load(m_configFileName);
                Log.Instance.LogMsg("Opening XML config file " + m_configFileName, Log.Level.Verbose);
            }
            catch (System.IO.DirectoryNotFoundException ex)
            {
                Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file\n" + ex.Message, Log.Level.Warning);
                // A fresh document so nothing from the failed Load is kept before CreateNewXML
                // builds the default.
                m_xmlDoc = new XmlDocument();
                CreateNewXML();
            }
            catch (FileNotFoundException)
            {
                Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file", Log.Level.Warning);
                // otherwise create new doc
                m_xmlDoc = new XmlDocument();
                CreateNewXML();
            }

        }

        #endregion 

        
        #region "Methods"

        /// <summary>
        /// This private method is used to do the actual reading and locating element by name.
        /// Each of the Elements properties should call this Method for reading the value of its
        /// element.
        /// </summary>
        private String ReadInElement(XmlNode xmlNode, string name)
        {
            // Returns null when no child element has the name; with several matches the last one
            // wins. InnerXml keeps markup, so an ampersand comes back as "&amp;".
            string value = null;
            try
            {
                foreach (XmlNode subNode in xmlNode)
                {
                    if (subNode.NodeType == XmlNodeType.Element && subNode.LocalName.Equals(name))
                    {
                        value = subNode.InnerXml;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in ReadInElement: " + ex.Message, Log.Level.Error);
                // Rethrown as a plain Exception carrying only the message; the original type and
                // stack trace are not kept.
                throw new Exception(ex.Message); 
            }
            return value;
        }

        /// <summary>
        /// Reads in the value of a sub element within a known element
        /// Note: This has just a single level and only gets the one sub element node
        /// </summary>
        protected string ReadSubElement(string element, string name)
        {
            XmlElement xmlElement = m_xmlDoc.DocumentElement;
            string value = null;
            try
            {
                // Only direct children of the root are searched, and the last child with a
                // matching name is used.
                foreach (XmlNode xmlNode in xmlElement)
                {
                    if (xmlNode.LocalName.Equals(element))
                    {
                        value = ReadInElement(xmlNode, name);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in ReadSubElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message); 
            }
            return value;
        }

        /// <summary>
        /// Reads in the value of a simple element, that has no sub elements
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected string ReadElement(string element)
        {
            XmlElement xmlElement = m_xmlDoc.DocumentElement;
            string value = null;
            try
            {
                // Matches on LocalName only, so a prefixed element with the same local name also
                // matches; the last match wins.
                foreach (XmlNode xmlNode in xmlElement)
                {
                    if (xmlNode.LocalName.Equals(element))
                    {
                        value = xmlNode.InnerXml;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in ReadElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message); 
            }
            return value;
        }

        /// <summary>
        /// This method is used to write a Sub Element value.
        /// If the Element does not exist, it is created.
        /// Starts at the root element
        /// and searches the whole tree down to last parent
        /// </summary>
        private void WriteInElement(XmlNode xmlNode, string name, string value)
        {
            // Every matching child is updated, not just the first; if none matches, a new element
            // is appended as last child. The whole document is saved on each call.
            bool found = false;
            try
            {
                foreach (XmlNode subNode in xmlNode)
                {
                    if (subNode.NodeType == XmlNodeType.Element && subNode.LocalName.Equals(name))
                    {
                        subNode.InnerText = value;
                        found = true;
                    }
                }
                if (!found)  // Element not found, so create it
                {
                    XmlElement xmlElement = m_xmlDoc.CreateElement(name);
                    xmlElement.InnerText = value;
                    xmlNode.InsertAfter(xmlElement, xmlNode.LastChild);
                }
                m_xmlDoc.Save(m_configFileName);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in WriteInElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message); 
            }
        }
        /// <summary>
        /// Found a an element and insert (or Write In) Element into the XMLDoc
        /// for files that have nested Elements, such as the serial comm port
        /// file to store the COM settings in.
        /// </summary>
        /// <param name="elementName"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        protected void WriteSubElement(string elementName, string name, string value)
        {
            try
            {
                XmlElement  xmlRoot        = m_xmlDoc.DocumentElement;
                // This XPath starts at the document node, so it is null unless the root element is
                // named m_rootElement, and the next line then throws NullReferenceException.
                XmlNode     xmlRootNode    = m_xmlDoc.SelectSingleNode(m_rootElement);
                XmlNode     xmlSectionNode = xmlRootNode.SelectSingleNode(elementName);
                if (xmlSectionNode == null)   //if not found, create the element
                {
                    XmlElement xmlElement = m_xmlDoc.CreateElement(elementName);
                    xmlRoot.InsertAfter(xmlElement, xmlRoot.LastChild);
                }
                // Selected again because a newly created section was not kept as the section node.
                xmlSectionNode = xmlRootNode.SelectSingleNode(elementName);
                WriteInElement(xmlSectionNode, name, value);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in WriteSubElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message); 
            }
        }

        /// <summary>
        /// Allows the caller to write an element with a value
        /// </summary>
        protected void WriteElement(string elementName, string value)
        {
            try
            {
                XmlElement xmlRoot = m_xmlDoc.DocumentElement;
                XmlNode xmlRootNode = xmlRoot.SelectSingleNode(elementName);
                if (xmlRootNode == null)   //if not found, create the element
                {
                    XmlElement xmlElement = m_xmlDoc.CreateElement(elementName);
                    xmlRoot.InsertAfter(xmlElement, xmlRoot.LastChild);
                }
                // Writes the value into the named child of the root element, creating it when
                // missing, then saves.
                WriteInElement(xmlRoot, elementName, value);
                m_xmlDoc.Save(m_configFileName);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in WriteSubElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message); 
            }
        }
        /// <summary>
        /// This method is used when no XML Config file exists to initialize
        /// the XML basic structure and values.
        /// Note: This method is overriden in the derived class
        /// </summary>
        protected virtual void CreateNewXML()
        {
            string msg = "new XML header: ";
            try
            {
                XmlDeclaration xmlDeclaration = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);

                m_xmlDoc.AppendChild(xmlDeclaration);
                m_xmlDoc.AppendChild(m_xmlDoc.CreateElement(m_rootElement));
                // The folder is created first because Save fails when it does not exist; a bare
                // file name has no directory part and is saved relative to the working directory.
                string directory = Path.GetDirectoryName(m_configFileName);
                if (!string.IsNullOrEmpty(directory) && !System.IO.Directory.Exists(directory))
                {
                    System.IO.Directory.CreateDirectory(directory);
                }
                m_xmlDoc.Save(m_configFileName);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + msg + "): " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
            Log.Instance.LogMsg(msg, Log.Level.Warning);
        }
        #endregion


        #region "Accessors" 
        /// <summary>
        /// Changing the name after OpenDocument does not reload; later writes save the loaded
        /// document to the new path.
        /// </summary>
        public string p_FileName
        {
            get { return m_configFileName; }
            set { m_configFileName = value; }
        }
        #endregion 


    }
}
