using System;
using System.Xml;
using System.IO;
using CheckInstall.Base_Classes.License ;

namespace CheckInstall.Base_Classes.XML
{
	/// <summary>
	/// The base class to read xml files. Do not create an object out of this
	/// class because some functions are virtual and have to be used by the subclass.
	/// </summary>
	internal class XMLRecheck
	{
		private string m_configFileName = "default.xml";
		protected string m_rootElement = "UltraWaveAnalysisConfiguration" ;

		protected string m_serialNr = "1234567890" ;  

		protected string m_additionalNote = "Global configuration parameters" ;

		protected XmlDocument m_xmlDoc = new XmlDocument();
		/// <summary>
		/// object constructor.
		/// </summary>
		public XMLRecheck()
		{
		}
		/// <summary>
		/// object constructor.
		/// </summary>
		/// <param name="filename">file name where to write the data in.</param>
		public XMLRecheck(string filename)
		{
			m_configFileName = filename;
			m_additionalNote = "XML Object created to read parameters.";
		}
		/// <summary>
		/// object constructor.
		/// </summary>
		/// <param name="filename">file name where to write the data in.</param>
		/// <param name="root">root element name.</param>
		public XMLRecheck(string filename, string root)
		{
			m_configFileName = filename;
			m_rootElement = root;
		}
		/// <summary>
		/// function to open a XML xonfig file. If the xml file does not exist, it automatically created.
		/// </summary>
		public virtual void OpenDocument()
		{	
			try 
			{
				// Clearing the resolver keeps Load from fetching any external DTD or entity the
				// file refers to, so loading never goes to the network or other files.
				m_xmlDoc.XmlResolver = null;
				m_xmlDoc.Load             (m_configFileName);
				Log.Instance.LogMsg("Opening XML config file " + m_configFileName, Log.Level.Verbose);
			}
			catch (DirectoryNotFoundException e)
			{
				Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file\n" + e.Message, Log.Level.Warning);
				// A fresh XmlDocument is needed because the failed load may have left the old one
				// partly filled, and CreateNewXML appends to whatever it is given.
				m_xmlDoc = new XmlDocument();
				CreateNewXML();
			}
			catch (FileNotFoundException)
			{
				Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file", Log.Level.Warning);
				m_xmlDoc = new XmlDocument();
				CreateNewXML();
			}
		}
		/// <summary>
		/// function to return the content of a xml tree node element. This
		/// function scans one step into the tree. The last step is the field name.
		/// </summary>
		private string ReadInElement(XmlNode xmlNode, string name)
		{
			string innerXml = null;
			try
			{
				foreach (XmlNode node in xmlNode)
				{
					// The element test skips text, comments and whitespace nodes, whose LocalName
					// could otherwise match.
					if(node.NodeType == XmlNodeType.Element && node.LocalName.Equals(name))
					{
						innerXml = node.InnerXml;
					}
				}
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in ReadInElement: " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			}
			return innerXml;
		}
		/// <summary>
		/// function to load config data from the xml file. We assume a
		/// three level hosting structure: root > element > name: value.
		/// </summary>
		protected string ReadSubElement(string element, string name)
		{
			// DocumentElement is null on a document with no root, so the foreach then throws and
			// the caller gets a rethrown exception carrying only the message.
			XmlElement rootNode = m_xmlDoc.DocumentElement;
			string ret = null;
			try
			{
				foreach (XmlNode node in rootNode)
				{
					if(node.LocalName.Equals(element))
					{
						ret = ReadInElement(node, name);
					}
				}
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in ReadSubElement: " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			}
			return ret;
		}

		/// <summary>
		/// Reads a value that sits directly under the root. Null means no child has that name.
		/// </summary>
		protected string ReadElement(string element)
		{
			XmlElement rootNode = m_xmlDoc.DocumentElement;
			string ret = null;
			try
			{
				foreach (XmlNode node in rootNode)
				{
					if(node.LocalName.Equals(element))
					{
						ret = node.InnerXml;
					}
				}
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in ReadElement: " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			}
			return ret;
		}
		/// <summary>
		/// function to write config data to the xml file. We assume a
		/// three level hosting structure: root > element > fieldName.
		/// </summary>
		private void WriteInElement(XmlNode xmlNode, string name, string value)
		{
			bool found = false;
			try
			{
				foreach (XmlNode node in xmlNode)
				{
					if(node.NodeType == XmlNodeType.Element && node.LocalName.Equals(name))
					{
						// InnerText stores the value as plain text, so a character such
						// as '<' is escaped rather than parsed as markup.
						node.InnerText = value;
						found = true;
					}
				}
				if (!found)
				{
					XmlElement newElement;
					newElement = m_xmlDoc.CreateElement(name);
					newElement.InnerText = value;
					xmlNode.InsertAfter(newElement, xmlNode.LastChild);
				}
				m_xmlDoc.Save(m_configFileName);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in WriteInElement: " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			}
		}
		/// <summary>
		/// function to write data into a sub element of the root element.
		/// </summary>
		protected void WriteSubElement(string elementName, string name, string value)
		{
			
			try
			{
				XmlElement rootNode = m_xmlDoc.DocumentElement;
				// SelectSingleNode with a bare name is evaluated from the document node, so this
				// finds the root only when m_rootElement matches the document element's name.
				XmlNode elementNode = m_xmlDoc.SelectSingleNode(m_rootElement);
				XmlNode nameNode = elementNode.SelectSingleNode(elementName);
				// The element is created under DocumentElement and then looked up again through
				// elementNode. Both must refer to the same root for the second lookup to find it.
				if (nameNode == null)
				{
					XmlElement newElement = m_xmlDoc.CreateElement(elementName);
					rootNode.InsertAfter(newElement, rootNode.LastChild) ;
				}
				nameNode = elementNode.SelectSingleNode(elementName);
				WriteInElement(nameNode, name, value);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in WriteSubElement: " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			}
		}
		/// <summary>
		/// function to write data directly under a specified element.
		/// </summary>
		protected void WriteElement(string elementName, string value)
		{
			
			try
			{
				XmlElement rootNode = m_xmlDoc.DocumentElement;
				if (rootNode == null)
				{
					rootNode = m_xmlDoc.CreateElement(m_rootElement);
					m_xmlDoc.AppendChild(rootNode);
				}
				XmlNode elementNode = rootNode.SelectSingleNode(elementName);
				if (elementNode == null)
				{
					XmlElement newElement = m_xmlDoc.CreateElement(elementName);
					rootNode.InsertAfter(newElement, rootNode.LastChild) ;
					elementNode = newElement;
				}
				elementNode.InnerXml = value ;
				m_xmlDoc.Save(m_configFileName);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in WriteSubElement: " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// function to create a new xml file with minimum self explaining header and general data. 
		/// </summary>
		protected virtual void CreateNewXML()
		{
			string tmpStr = "new XML header: ";
			try
			{
				XmlDeclaration xmldecl;
                xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
				m_xmlDoc.AppendChild(xmldecl);
				
				m_xmlDoc.AppendChild(m_xmlDoc.CreateElement(m_rootElement));

                //check the direktory if available
                string configDir = Path.GetDirectoryName(m_configFileName);
                if (!string.IsNullOrEmpty(configDir) && !Directory.Exists(configDir))
                {
                    Directory.CreateDirectory(configDir);
                }

				m_xmlDoc.Save(m_configFileName);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + tmpStr + "): " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			}
			Log.Instance.LogMsg(tmpStr, Log.Level.Warning);
		}
		/// <summary>
		/// property to read the configuration file name. The default is default.xml.
		/// </summary>
		public string p_FileName
		{
			get {return m_configFileName;}
			set {m_configFileName = value;}
		}

	}
}
