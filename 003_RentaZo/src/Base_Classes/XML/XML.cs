/*
 * Wraps a single XmlDocument that is backed either by a file path or, when the file name is null,
 * by an in-memory XML string. OpenDocument must run first: it loads the file or the string, and
 * when the file or its folder is missing it builds a fresh document through the overridable
 * CreateNewXML and saves it. The protected read helpers look only at direct children of the root
 * element, matched by local name, and return InnerXml text. The write helpers create missing
 * elements and then persist at once, either saving the file or reserialising into the stream
 * field, so every write is a full save.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;//contains Hashtable

namespace RentaZo.Base_Classes.XML
{
	/// <summary>
	/// Summary description for XML.
	/// </summary>
	public class XML
	{
        //----------------------------
        // Member Variable Declaration 
        //----------------------------
        private static String _CompanyLabel = "MINENOR";
        /// <summary>
        /// With the parameterless constructor the document is file-backed at this path under the
        /// all-users public folder. The stream branch is used only when a null file name is passed
        /// in or set.
        /// </summary>
        private String m_configFileName = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UAS\\default.xml";
        /// <summary>
        /// Read by OpenDocument only when m_configFileName is null, and refreshed from ToString
        /// after each write in that mode.
        /// </summary>
        private String m_xmlStream = "";
        /// <summary>
        /// CreateNewXML gives a new root this name, and WriteSubElement looks the root up by it, so
        /// it must match the root of any loaded file for sub-element writes to work.
        /// </summary>
        protected String m_rootElement  = "UltraWaveAnalysisConfiguration";
        protected String fc = "1234567890";
        /// <summary>
        /// Overwritten by the constructors and by subclasses; the base CreateNewXML does not write
        /// it into the document.
        /// </summary>
        protected String m_additionalNote = "Global configuration parameters";
        /// <summary>
        /// The one document that every read, write and ToString works on. OpenDocument replaces it
        /// when the file is missing, and CloseDocument sets it to null.
        /// </summary>
        protected XmlDocument m_xmlDoc = new XmlDocument();

        //------------
        // Constructor
        //------------
        public XML()
        {        
        }


        //------------
        // CONSTRUCTOR: opens the given XML file  
        //------------
        public XML(String filename)
		{        
            m_configFileName = filename;
            m_additionalNote = "XML Object created to read parameters.";
		}



        //------------
        // CONSTRUCTOR: opens custom XML file  
        //------------
        public XML(String filename, String root)        
        {          
            m_configFileName = filename;
            m_rootElement = root;
        }


        //------------
        // CONSTRUCTOR: opens XML stream  
        //------------      
        public XML(String filename, String root, String xmlStream)          
        {
            // The stream is consulted only when filename is null; with a non-null filename it is
            // ignored and the file is loaded instead.
            m_xmlStream = xmlStream;
            m_configFileName = filename;                      
            m_rootElement = root;
        }


        //------------
        // Open XML File/Stream
        //------------        
        public virtual void OpenDocument() 
        {
            try 
            {
                // A null resolver stops Load from fetching external resources, such as DTDs or
                // external entities, that the file refers to.
                m_xmlDoc.XmlResolver = null;
                if (m_configFileName != null) 
                {
                    // Open XML document file with the specified file name.
                    m_xmlDoc.Load(m_configFileName);
                    Log.Instance.LogMsg("Opening XML config file " + m_configFileName, Log.Level.Verbose);
                } 
                else 
                {
                    // Open XML document from stream.
                    m_xmlDoc.LoadXml(m_xmlStream);
                    Log.Instance.LogMsg("Opening XML stream.", Log.Level.Verbose);
                }
            } 
            catch (DirectoryNotFoundException ex) 
            {
                // A missing folder or file is treated as first use. A fresh XmlDocument is needed
                // because CreateNewXML appends a declaration and a root, and a document can hold
                // only one root element. If creation fails, CreateNewXML throws and that exception
                // leaves this method.
                Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file\n" + ex.Message,
                    Log.Level.Warning);
                m_xmlDoc = new XmlDocument();
                CreateNewXML();
            } 
            catch (FileNotFoundException) 
            {
                Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file",
                    Log.Level.Warning);
                m_xmlDoc = new XmlDocument();
                CreateNewXML();
            }
            catch (Exception ex)
            {
                // Any other failure, such as malformed XML or denied access, is only logged and
                // the method returns normally, so the caller cannot tell that loading failed.
                Log.Instance.LogMsg("Cannot open XML document.\n" + ex.Message, Log.Level.Warning);
            }
        }


        //------------
        // Close XML file/stream
        //------------
        public virtual void CloseDocument() 
        {         
            // After this, every method that touches the document throws NullReferenceException.
            // OpenDocument catches that in its general handler and only logs it, so it does not
            // load a new document.
            m_xmlDoc = null;
        }


        //------------
        // This method searches through the given XML node for the named element.
        //------------
        private String ReadInElement(XmlNode xmlNode, String name) 
        {
            // Null when no child matches, and with several matches the last one wins. InnerXml
            // keeps markup and escapes, so "a &amp; b" stays escaped.
            String result = null;
            try 
            {
                foreach (XmlNode node in xmlNode) 
                {
                    if (node.NodeType == XmlNodeType.Element && node.LocalName.Equals(name)) 
                    {
                        result = node.InnerXml;
                    }
                }
            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error in ReadInElement: " + e.Message, Log.Level.Error);
                // Rethrowing as a plain Exception keeps only the message and drops the original
                // type and stack trace. The other helpers follow the same pattern, so callers can
                // only catch Exception.
                throw new Exception(e.Message);
            }
            return result;

        }


        //------------
        //Returns the list of sub-sub-elements
        //------------
        private Hashtable ReadSomeInElement(XmlNode xmlNode, String name) 
        {
            // Keys are InnerXml and values are InnerText, which differ only when the content has
            // markup or escapes: <p>a &amp; b</p> gives the key "a &amp; b" and the value "a & b".
            // Hashtable.Add throws on a duplicate key, so two matching children with the same
            // content make the whole call fail and rethrow.
            Hashtable result = new Hashtable();
            try 
            {
                foreach (XmlNode node in xmlNode) 
                {
                    if (node.NodeType == XmlNodeType.Element && node.LocalName.Equals(name)) 
                    {
                        result.Add(node.InnerXml, node.InnerText);
                    }
                }

            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error in ReadInElement: " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
            return result;
        }


        //------------
        // read the named sub-element within a given element.
        //------------        
        protected String ReadSubElement(String element, String name) 
        {

            // Read outside the try. With no root element this is null, and the foreach below then
            // throws NullReferenceException, which is logged and rethrown.
            XmlElement rootElement = m_xmlDoc.DocumentElement;
            String result = null;
            try 
            {
                // There is no NodeType check here, so text and comment nodes are compared too,
                // under names such as "#text". Every matching element overwrites result, even with
                // null: with two DeviceConnections elements where only the first has the child,
                // the answer is null.
                foreach (XmlNode node in rootElement) 
                {
                    if (node.LocalName.Equals(element)) 
                    {
                        result = ReadInElement(node, name);
                    }
                }
            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error in ReadSubElement: " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
            return result;
        }


        //------------
        //Returns a list of SOME sub-sub-elements
        //------------
        protected Hashtable ReadSubElements(String element, String name) 
        {
            XmlElement rootElement = m_xmlDoc.DocumentElement;
            // Stays null when no element matches, whereas a matching element with no matching
            // children gives an empty Hashtable; callers must handle both.
            Hashtable result = null;

            try 
            {
                //look at all sub-elements
                foreach (XmlNode node in rootElement) 
                {
                    //if the element name matches, search inside it for sub-subelements
                    if (node.LocalName.Equals(element)) 
                    {
                        result = ReadSomeInElement(node, name);
                    }
                }

            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error in ReadSubElement: " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }

            return result;
        }


        //------------
        //Read named element
        //------------		
        protected String ReadElement(String element) {
               
            // Ends with the InnerXml of the last direct child of the root that has this local
            // name, or null when there is none.
            XmlElement rootElement = m_xmlDoc.DocumentElement;
            String result = null;
            
            try 
            {
                foreach (XmlNode node in rootElement) 
                {
                    if (node.LocalName.Equals(element)) {
                        result = node.InnerXml;
                    }
                }

            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error in ReadElement: " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
            return result;
        }


        //------------
        // Returns whether the named element within the config. file exists 
        //------------
        public bool IsNodeExists(String tag)
        {
            // Searches the whole document at any depth and ignores namespaces. The tag is pasted
            // into the XPath string literal, so a tag that contains an apostrophe makes an invalid
            // expression, and SelectSingleNode then throws an exception that is not caught here.
            XmlNode n = m_xmlDoc.SelectSingleNode("//*[local-name()='" + tag + "']");
            if (n == null)
            {
                return false;
            }
            else
            { 
                return true;
            }
        }

        //------------
        // This method writes the given element within the specified XMLnode.
        //------------
        private void WriteInElement(XmlNode xmlNode, String name, String value) 
        {

            Boolean written = false;
            try 
            {
                foreach (XmlNode node in xmlNode) 
                {
                    // Unlike the readers, which keep only the last match, this overwrites every
                    // matching child. Assigning InnerXml parses the value as markup: "<b/>"
                    // becomes a child element, and a bare "&" throws XmlException.
                    if (node.NodeType == XmlNodeType.Element && node.LocalName.Equals(name)) 
                    {
                        node.InnerXml = value;
                        written = true;
                    }
                }
                if (!written) 
                {
                    // Created without a namespace. InsertAfter with the last child appends it at
                    // the end; on an empty node the reference child is null, and the element is
                    // placed first.
                    XmlElement e = m_xmlDoc.CreateElement(name);
                    e.InnerXml = value;
                    xmlNode.InsertAfter(e, xmlNode.LastChild);
                }

                // Every write is persisted at once; in stream mode the whole document is
                // reserialised into m_xmlStream.
                if (m_configFileName != null) 
                {
                    m_xmlDoc.Save(m_configFileName);
                } 
                else 
                {
                    m_xmlStream = ToString();
                }
            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error in WriteInElement: " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
        }


        //------------
        // This writes the named sub-element within a given element. If the element 
        // does not exist, it will be created..
        //------------
        protected void WriteSubElement(String elementName, String name, String value) {

            try 
            {
                XmlElement rootElement = m_xmlDoc.DocumentElement;

                // This XPath is evaluated from the document node, so it finds the root only when
                // the root's name equals m_rootElement. Otherwise parentNode is null and the next
                // line throws, which is logged and rethrown.
                XmlNode parentNode = m_xmlDoc.SelectSingleNode(m_rootElement);

                XmlNode xmlNode = parentNode.SelectSingleNode(elementName);

                // A missing element is appended to the root and then looked up again.
                // SelectSingleNode returns the first match while ReadSubElement reads the last
                // one, so with duplicate elements a write and a later read can use different
                // elements.
                if (xmlNode == null) 
                {
                    XmlElement e = m_xmlDoc.CreateElement(elementName);
                    rootElement.InsertAfter(e, rootElement.LastChild);
                }
                xmlNode = parentNode.SelectSingleNode(elementName);
                WriteInElement(xmlNode, name, value);
            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error in WriteSubElement: " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
       }


        //------------
        // This writes the named element. If the element does not exist, it will be created.
        //------------
        protected void WriteElement(String elementName, String value) {
           
            try 
            {
                XmlElement rootElement = m_xmlDoc.DocumentElement;
                // Takes the first direct child of the root with this name, so elementName must be
                // a valid XPath name step. ReadElement returns the last match, so duplicate
                // elements can split reads from writes.
                XmlNode node = rootElement.SelectSingleNode(elementName);
                if (node == null) 
                {
                    XmlElement e = m_xmlDoc.CreateElement(elementName);
                    rootElement.InsertAfter(e, rootElement.LastChild);
                    node = e;
                }
                // Replaces all content of the element, parsed as markup as in WriteInElement,
                // before the document is saved.
                node.InnerXml = value;
                
                if (m_configFileName != null) 
                {
                    m_xmlDoc.Save(m_configFileName);
                } 
                else 
                {
                    m_xmlStream = ToString();
                }
                
            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error in WriteSubElement: " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
        }


        //------------
        // Create new XML
        //------------    
        protected virtual void CreateNewXML()
        {
            String result = "new XML header: ";
            try 
            {
                // Create XML header.
                XmlDeclaration dec = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(dec);

                // Create root XML element.
                m_xmlDoc.AppendChild(m_xmlDoc.CreateElement(m_rootElement));
                
                if (m_configFileName != null) 
                {
                    // The check runs against the file path, which is normally not a directory, so
                    // CreateDirectory runs on the file's folder every time. It does nothing when
                    // that folder already exists.
                    if (!Directory.Exists(m_configFileName))
                        Directory.CreateDirectory(Path.GetDirectoryName(m_configFileName));

                    // Saving document to specific file.
                    m_xmlDoc.Save(m_configFileName);
                } 
                else 
                {
                    // Saving document stream.
                    m_xmlStream = ToString();
                }
            } 
            catch (Exception e) 
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + result + "): " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
            // The base method never adds to result, so after a successful creation this logs only
            // the fixed prefix, as a warning.
            Log.Instance.LogMsg(result, Log.Level.Warning);
        }


        //------------
        // Properties
        //------------     
        // Property: FileName
        public String p_FileName
        {
            get 
            {
                return m_configFileName;
            }
            set 
            {
                // Setting null switches OpenDocument and the write methods to stream mode; setting
                // a path switches them back to the file.
                m_configFileName = value;
            }
        }

        // Property: XMLStream
        public String p_XMLStream 
        {
            get 
            {
                return m_xmlStream;
            }
            set 
            {
                m_xmlStream = value;
            }
        }


        //------------
        // Basic methods section
        //------------        
        public override String ToString() 
        {
            // Serialises the whole document, including any declaration, with XmlTextWriter's
            // default unindented output. The write methods store this text in m_xmlStream.
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
            m_xmlDoc.WriteTo(xmlTextWriter);
            return stringWriter.ToString();
        }
	}     
}
