using System;
using System.Xml;
using CheckInstall.Base_Classes.License;

namespace CheckInstall.Base_Classes.XML
{
	/// <summary>
	/// XML class to read and write update authorization parameters.
	/// </summary>
	public  class XMLUpdateAuth : CheckInstall.Base_Classes.XML.XML
	{
		
		private string m_authElement = "UASAuthorizationInfo";
		private string m_version = "version";
		private string m_datetime = "datetime";
		private string m_serialNr = "serialNr";
		private string m_productCode = "productCode";
		private string m_licenseGroupElement = "licenseGroup";
		private string m_LicenseNr1 = "LicenseNr1";
		private string m_LicenseNr2 = "LicenseNr2";
		private string m_LicenseNr3 = "LicenseNr3";
		private string m_LicenseNr4 = "LicenseNr4";
		private string m_LicenseNr5 = "LicenseNr5";
	
	  /// <summary>
        /// create license XML from data stream.
        /// </summary>
        /// <param name="XMLStream"></param>
        public XMLUpdateAuth(string XMLStream) : base(null, null, XMLStream)
		{
		}

        /// <summary>
        /// open the xml stream.
        /// </summary>
        public override void OpenDocument()
        {
            try
            {
                // Prevents LoadXml from resolving external DTDs or entities named inside the
                // supplied stream.
                m_xmlDoc.XmlResolver = null;
                // Unlike the base version, a malformed or empty stream is never replaced with a
                // new document. The caller receives the exception and must call CreateNewDocument
                // itself.
                m_xmlDoc.LoadXml(p_XMLStream);
                Log.Instance.LogMsg("Opening XML stream.", Log.Level.Verbose);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// create a new xml stream.
        /// </summary>
        public void CreateNewDocument()
        {
            Log.Instance.LogMsg("Creating new XML stream.", Log.Level.Warning);
            m_xmlDoc = new XmlDocument();
            CreateNewXML();
        }
		/// <summary>
		/// load all update authorization parameters into a container class.
		/// </summary>
		/// <param name="li"></param>
		public void LoadParameters(ref UpdateAuth li )
		{
			LoadSerialNumber(ref li);
			LoadProductCode(ref li);
			LoadLicenseNumbers(ref li);
		}
		/// <summary>
		/// load the MINENOR serial number onto to the container class.
		/// </summary>
		/// <param name="li"></param>
		public void LoadSerialNumber(ref UpdateAuth li)
		{
			try 
			{
				// These values are read directly under the root, while license numbers sit one
				// level deeper under licenseGroup.
				li.p_serialNr = ReadElement(m_serialNr);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error reading serial number from: \n" + e.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading serial number from: \n"+ this.ToString(), Log.Level.Verbose);
		}
		/// <summary>
		/// load the product code onto to the container class.
		/// </summary>
		/// <param name="li"></param>
		public void LoadProductCode(ref UpdateAuth li)
		{
			try 
			{
				li.p_productCode = ReadElement(m_productCode);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error reading product code from: \n" + e.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading product code from: \n"+ this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// load up to 5 license numbers onto to the container class.
		/// </summary>
		/// <param name="li"></param>
		public void LoadLicenseNumbers(ref UpdateAuth li)
		{
			// An exception part way through leaves the earlier numbers set and the later ones
			// unchanged. A missing license entry becomes null.
			try 
			{
				li.p_LicenseNr1 = ReadSubElement(m_licenseGroupElement, m_LicenseNr1);
				li.p_LicenseNr2 = ReadSubElement(m_licenseGroupElement, m_LicenseNr2);
				li.p_LicenseNr3 = ReadSubElement(m_licenseGroupElement, m_LicenseNr3);
				li.p_LicenseNr4 = ReadSubElement(m_licenseGroupElement, m_LicenseNr4);
				li.p_LicenseNr5 = ReadSubElement(m_licenseGroupElement, m_LicenseNr5);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error reading license numbers from: \n" + e.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading license numbers from: \n" + this.ToString(), Log.Level.Verbose);
		}

        /// <summary>
        /// will return true if a license number exists within the xml file.
        /// </summary>
        /// <param name="licenseNumber"></param>
        /// <param name="li"></param>
		public bool IsLicenseMatch(string licenseNumber, UpdateAuth li)
		{
			bool ret = false;
			// The loop checks all five slots and does not stop at the first match, so duplicate
			// numbers give the same result.
			for (int i = 0 ; i < 5 ; i++)
			{
				switch (i)
				{
					case 0:
						if (li.p_LicenseNr1 == licenseNumber) ret = true;
						break;
					case 1:
						if (li.p_LicenseNr2 == licenseNumber) ret = true;
						break;
					case 2:
						if (li.p_LicenseNr3 == licenseNumber) ret = true;
						break;
					case 3:
						if (li.p_LicenseNr4 == licenseNumber) ret = true;
						break;
					case 4:
						if (li.p_LicenseNr5 == licenseNumber) ret = true;
						break;
				}
			}
			return ret;
		}

        /// <summary>
        /// function to create a new xml stream header. 
        /// </summary>
        protected override void CreateNewXML()
        {
            XmlElement xmlroot;
            string tmpStr = "new XML header: ";

            try
            {
                XmlDeclaration xmldecl;
                xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(xmldecl);

                // The root is named m_authElement rather than m_rootElement, so base writers that
                // look up m_rootElement will not find this root.
                xmlroot = m_xmlDoc.CreateElement(m_authElement);

                XmlElement newElement;

                newElement = m_xmlDoc.CreateElement(m_datetime);
                newElement.InnerText = DateTime.Now.ToString();
                xmlroot.InsertAfter(newElement, xmlroot.LastChild);
                tmpStr = tmpStr + "datetime " + newElement.InnerText;

                m_xmlDoc.AppendChild(xmlroot);
                xmlroot = m_xmlDoc.DocumentElement;

                // Nothing is saved here; the new document is kept only by storing its ToString()
                // result back into the stream property.
                p_XMLStream = this.ToString();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + tmpStr + "): " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
            Log.Instance.LogMsg(tmpStr, Log.Level.Warning);
        }
	}
}
