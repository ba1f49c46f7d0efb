    using System;
    using System.Collections;
    using System.IO;
    using System.Xml;
    using CheckInstall.Logger;

    namespace CheckInstall.Base_Classes.XML
    {
	/// <summary>
	/// Wraps one XmlDocument that is backed by a file, or by the string m_xmlStream when
	/// m_configFileName is null. Every write saves at once to whichever backing is active.
	/// </summary>
	public class XML
	{
		#region Members
		private static string _CompanyLabel = "MINENOR";

		/// <summary>
		/// The folder is created on the first save if it is absent.
		/// </summary>
		private string m_configFileName = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UAS\\default.xml";
		private string m_xmlStream = "";

		protected string m_rootElement = "UltraWaveAnalysisConfiguration";
		protected string m_id = "1234567890";
		protected string m_additionalNote = "Global configuration parameters";
		protected XmlDocument m_xmlDoc = new XmlDocument();

		#endregion

		#region + Constructors 

		public XML()
		{
		
		}

		public XML(string filename)
		{
			m_configFileName = filename;
			m_additionalNote = "XML Object created to read parameters.";
		}

		public XML(string filename, string root)
		{
			m_configFileName = filename;
			m_rootElement = root;
		}

		public XML(string filename, string root, string xmlStream)
		{
			m_xmlStream = xmlStream;
			m_configFileName = filename;
			m_rootElement = root;
		}    
		

		/// <summary>
		/// Open an XML-document to operate on it.
		/// </summary>
		public virtual void OpenDocument()
		{
			// A missing file or folder yields a new document with only the declaration and root,
			// and that document is saved. Any other load failure, such as malformed XML, is only
			// logged, so callers get no exception.
			try
			{
				if(m_configFileName != null)
				{
					m_xmlDoc.Load(m_configFileName);
					Log.Instance.LogMsg("Opening XML config file " + m_configFileName, Log.Level.Verbose);
				}
				else
				{
					m_xmlDoc.LoadXml(m_xmlStream);
					Log.Instance.LogMsg("Opening XML stream.", Log.Level.Verbose);
				}
			}
			catch (DirectoryNotFoundException eDir)
			{
				Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file\n" + eDir.Message, Log.Level.Warning);
				// Start from a fresh instance so the created document holds only the declaration
				// and the root.
				m_xmlDoc = new XmlDocument();
				CreateNewXML();
			}
			catch (FileNotFoundException)
			{
				Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file", Log.Level.Warning);
				m_xmlDoc = new XmlDocument();
				CreateNewXML();
			}
			catch (Exception e)
			{
				Log.Instance.LogMsg("Cannot open XML document.\n" + e.Message, Log.Level.Warning);
				return;
			} // catch
		} // OpenDocument

		#endregion
		
		/// <summary>
		/// Close the currrent XML-document.
		/// </summary>
		public virtual void CloseDocument()
		{
			// Nothing is saved here, because every write has already saved itself.
			m_xmlDoc = null;
		} // CloseDocument

		/// <summary>
		/// Read from an XML-document.
		/// </summary>
		/// <param name="xmlNode">Actual XML-node to read from.</param>
		/// <param name="name">Sub-element to read.</param>
		/// <returns>Value as string.</returns>
		private string ReadInElement(System.Xml.XmlNode xmlNode, string name)
		{
            // Returns null when no matching child exists. If several match, the last one wins.
            string sOut = null;

			try
			{
				foreach (XmlNode element in xmlNode)
				{
					if(element.NodeType == XmlNodeType.Element &&
						element.LocalName.Equals(name))
					{
						// InnerXml rather than InnerText, so nested markup comes back as markup
						// text.
						sOut = element.InnerXml;
					}
				}
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in ReadInElement: " + e.Message, Log.Level.Error);
				// Callers see a plain Exception that carries only the message, so they must catch
				// Exception and not an XML-specific type.
				throw new Exception(e.Message);
			} // catch
            return sOut;
		} // ReadInElement

        /// <summary>
        /// Keys each matching child by its InnerXml, with InnerText as the value. Two children with
        /// the same content make Hashtable.Add throw, and that is logged and rethrown.
        /// </summary>
        private Hashtable ReadSomeInElement(System.Xml.XmlNode xmlNode, string name)
        {
            Hashtable sOut = new Hashtable();

            try
            {
                foreach (XmlNode element in xmlNode)
                {
                    if (element.NodeType == XmlNodeType.Element &&
                        element.LocalName.Equals(name))
                    {
                        sOut.Add(element.InnerXml, element.InnerText);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error in ReadInElement: " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            } // catch
            return sOut;
        } // ReadSomeInElement


		/// <summary>
		/// Read from an XML-document.
		/// </summary>
		/// <param name="element">Element to read from.</param>
		/// <param name="name">Sub-element to read.</param>
		/// <returns>Value as string.</returns>
		protected string ReadSubElement(string element, string name)
		{
			// Only direct children of the root are searched, and the last match wins. With no root
			// element the loop throws, and that is logged and rethrown.
			XmlElement xmlRoot = m_xmlDoc.DocumentElement;
			string sOut = null;

			try 
			{
				// Read out using the name.
				foreach(XmlNode root in xmlRoot)
				{
					if(root.LocalName.Equals(element))
					{
						sOut = ReadInElement(root, name);
					}
				}
			} // try
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in ReadSubElement: " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			} // catch
			
			return sOut;
		} // ReadSubElement

		protected Hashtable ReadSubElements(string element, string name)
        {
            XmlElement xmlRoot = m_xmlDoc.DocumentElement;
            // Stays null, not an empty table, when no child named element exists.
            Hashtable sOut = null;

            try
            {
                // Read out using the name.
                foreach (XmlNode root in xmlRoot)
                {
                    if (root.LocalName.Equals(element))
                    {
                        sOut = ReadSomeInElement(root, name);
                    }
                }
            } // try
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error in ReadSubElement: " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            } // catch

            return sOut;
        } // ReadSubElements
		
		protected string ReadElement(string element)
		{
			XmlElement xmlRoot = m_xmlDoc.DocumentElement;
			string sOut = null;

			try
			{
				foreach(XmlNode root in xmlRoot)
				{
					if(root.LocalName.Equals(element))
					{
						sOut = root.InnerXml;
					}
				}

			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in ReadElement: " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			} // catch
			return sOut;
		} // ReadElement
	
	
		/// <summary>
		/// Matches at any depth regardless of namespace. tag is placed inside quotes in the XPath,
		/// so it must not contain an apostrophe.
		/// </summary>
		public bool IsNodeExists(string tag)
		{
			System.Xml.XmlNode node = m_xmlDoc.SelectSingleNode("//*[local-name()='" + tag + "']");
			return (node == null) ? false : true;
		} // IsNodeExist

		/// <summary>
		/// Write to an XML-document.
		/// </summary>
		/// <param name="xmlNode">Actual XML-node to write the element to.</param>
		/// <param name="name">Sub-element to write to.</param>
		/// <param name="value">Value to write.</param>
		private void WriteInElement(System.Xml.XmlNode xmlNode, string name, string value)
		{
			bool bFound = false;

			try
			{
				// Find element.
				foreach (XmlNode element in xmlNode)
				{
					if(element.NodeType == XmlNodeType.Element
						&& element.LocalName.Equals(name))
					{
						// Every matching child is overwritten, not only the first. value is parsed
						// as markup, so a bare "<" or "&" makes this throw.
						element.InnerXml = value;
						bFound = true;
					} // if
				} // foreach

				// If no element has been found.
				if(!bFound)
				{
					XmlElement newElement = m_xmlDoc.CreateElement(name);
					newElement.InnerXml = value;
					xmlNode.InsertAfter(newElement, xmlNode.LastChild);
				} // if bFound
				
				// New or modified element.
				if(m_configFileName != null)
				{
					m_xmlDoc.Save(m_configFileName);
				}
				else
				{
					m_xmlStream = ToString();
				}
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in WriteInElement: " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			} // catch
		} // WriteInElement

		/// <summary>
		/// Main methode that actually writes to an element inside the root.
		/// </summary>
		/// <param name="elementName">XML-element to write to.</param>
		/// <param name="name">Sub-element to write to.</param>
		/// <param name="value">Value to write.</param>
		protected void WriteSubElement(string elementName, string name, string value)
		{
			try
			{
				XmlElement xmlRoot = m_xmlDoc.DocumentElement;
				// The bare-name XPath only finds the root when it is named exactly m_rootElement.
				// Otherwise the lookups below throw.
				XmlNode xmlNode = m_xmlDoc.SelectSingleNode(m_rootElement);

				XmlNode xmlSubNode = xmlNode.SelectSingleNode(elementName);

				// If sub-node is not found.
				if(xmlSubNode == null)
				{
					XmlElement newElem = m_xmlDoc.CreateElement(elementName);
					xmlRoot.InsertAfter(newElem, xmlRoot.LastChild);
				} // if

				// In any case, sub-node exists.
				xmlSubNode = xmlNode.SelectSingleNode(elementName);

				// Write to element.
				WriteInElement(xmlSubNode, name, value);
			} // try
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in WriteSubElement: " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			} // catch
		} // WriteSubElement

		/// <summary>
		/// Main methode that actually writes to an element inside the root.
		/// </summary>
		/// <param name="elementName">XML-element to write to.</param>
		/// <param name="value">Value to write.</param>
		protected void WriteElement(string elementName, string value)
		{
			try
			{
				XmlElement xmlRoot = m_xmlDoc.DocumentElement;
				XmlNode xmlNode = xmlRoot.SelectSingleNode(elementName);

				// If node is not found.
				if(xmlNode == null)
				{
					XmlElement newElem = m_xmlDoc.CreateElement(elementName);
					xmlRoot.InsertAfter(newElem, xmlRoot.LastChild);
					xmlNode = newElem;
				} // if

				// Write to element.
				xmlNode.InnerXml = value;

				// New or modified element.
				if(m_configFileName != null)
				{
					m_xmlDoc.Save(m_configFileName);
				}
				else
				{
					m_xmlStream = ToString();
				}
			} // try
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in WriteSubElement: " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			} // catch
		} // WriteElement

		#region Setter/Getter
		public string p_FileName
		{
			get {return m_configFileName;}
			set {m_configFileName = value;}
		} // p_FileName
		
		public string p_XMLStream
		{
			get {return m_xmlStream;}
			set {m_xmlStream = value;}
		} // p_XMLStream
		#endregion

		/// <summary>
		/// Creates a new xml-document
		/// </summary>
		protected virtual void CreateNewXML()
		{
			string newHeader = "new XML header: ";
			try
			{	// Create header.
				// The declaration must come before the root, because an XmlDocument accepts a
				// declaration only as its first node.
				XmlDeclaration xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
				m_xmlDoc.AppendChild(xmldecl);
				m_xmlDoc.AppendChild(m_xmlDoc.CreateElement(m_rootElement));
				
				if(m_configFileName != null)
				{
					// CreateDirectory also succeeds when the folder already exists.
					if(!(Directory.Exists(m_configFileName)))
					{
						Directory.CreateDirectory(Path.GetDirectoryName(m_configFileName));
					}
					m_xmlDoc.Save(m_configFileName);
				}
				else
				{
					m_xmlStream = ToString();
				} // else
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + newHeader + "): " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			} // catch	
			Log.Instance.LogMsg(newHeader, Log.Level.Warning);
			
		} // CreateNewXML

		/// <summary>
		/// Return a string representation of the XML object.
		/// </summary>
		/// <returns>XML object as a single string.</returns>
		public override string ToString()
		{
			// Output is unindented and includes the XML declaration when one exists.
			StringWriter sWriter = new StringWriter();
			XmlTextWriter xmlTWriter = new XmlTextWriter(sWriter);

			m_xmlDoc.WriteTo(xmlTWriter);
			
			return sWriter.ToString();
		} // ToString

	} // class XML
}
