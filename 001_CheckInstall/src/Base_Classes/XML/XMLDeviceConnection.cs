using System;
using System.Xml;
using System.IO;

namespace CheckInstall.Base_Classes.XML
{
	/// <summary>
	/// XML class to read and write device connections parameters.
	/// </summary>
	internal class XMLDeviceConnection : CheckInstall.Base_Classes.XML.XML
	{
		private string m_devConElement = "DeviceConnections";
		private string m_devConGARRALIA270_IPAddress = "GARRALIA270IP";
		private string m_devConIXVILIO_ComPort = "GARRALIA170ComPort";

 
        private static string _CompanyLabel = "MINENOR" ;
        /// <summary>
        /// Built once when the type is initialized: the all-users public folder plus a fixed
        /// subpath under Documents.
        /// </summary>
        public static string m_FileName = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UAS\\deviceConnection.xml";

		
		/// <summary>
		/// object reflecting the device connection parameters within the default xml file.
		/// </summary>
		public XMLDeviceConnection():base(m_FileName)
		{
			m_additionalNote = "Device connectivity parameter file";
		}
		public XMLDeviceConnection(string filename):base(filename)
		{
			m_additionalNote = "Device connectivity parameter file";
		}

		/// <summary>
		/// get the IP address to connect to the MINENOR.
		/// </summary>
		/// <param name="ip"></param>
		public bool LoadGARRALIA270IP (ref string ip)
		{
			try 
			{
				// Reopening before each read picks up any edits written since the last call, and
				// creates the file if it is absent.
				OpenDocument();
				ip = ReadSubElement(m_devConElement, m_devConGARRALIA270_IPAddress);
				Log.Instance.LogMsg("Reading MINENOR IP address: " + ip, Log.Level.Verbose);
				return true;
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error reading MINENOR IP address: " + e.Message, Log.Level.Error);
			}
			return false;
		}
		/// <summary>
		/// store the IP address to connect to the MINENOR.
		/// </summary>
		/// <param name="ip"></param>
		public void StoreGARRALIA270IP(string ip)
		{
			try 
			{
				OpenDocument();
				WriteSubElement(m_devConElement, m_devConGARRALIA270_IPAddress, ip);
				Log.Instance.LogMsg("Reading MINENOR IP address: "+ ip, Log.Level.Verbose);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error reading MINENOR IP address: " + e.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// get the com port number, the ixvilio is connected to.
		/// </summary>
		/// <param name="comPort"></param>
		public bool LoadGARRALIA170ComPort (ref string comPort)
		{
			try 
			{
				OpenDocument();
				comPort = ReadSubElement(m_devConElement, m_devConIXVILIO_ComPort);
				Log.Instance.LogMsg("Reading IXVILIO Com port: " + comPort, Log.Level.Verbose);
				return true;
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error reading IXVILIO Com port: " + e.Message, Log.Level.Error);
			}
			return false;
		}
		/// <summary>
		///  store the com port number, the ixvilio is connected to.
		/// </summary>
		/// <param name="comPort"></param>
		public void StoreGARRALIA170ComPort (string comPort)
		{
			try 
			{
				OpenDocument();
				WriteSubElement(m_devConElement, m_devConIXVILIO_ComPort, comPort);
				Log.Instance.LogMsg("Reading IXVILIO Com port: " + comPort, Log.Level.Verbose);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error reading IXVILIO Com port: " + e.Message, Log.Level.Error);
			}
		}
		/// <summary>
		/// function to create a new xml file with minimum self explaining header and general data. 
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

				xmlroot = m_xmlDoc.CreateElement(m_rootElement);

				XmlElement newElement;
				newElement = m_xmlDoc.CreateElement("Time");
				// The timestamp uses the current culture format, so the text depends on the
				// machine's regional settings.
				newElement.InnerText = DateTime.Now.ToString() ;
				xmlroot.InsertAfter(newElement, xmlroot.LastChild) ;
				tmpStr = tmpStr + "Time " + newElement.InnerText;

				newElement = m_xmlDoc.CreateElement("Note");
				newElement.InnerText = m_additionalNote;
				xmlroot.InsertAfter(newElement, xmlroot.LastChild) ;
				tmpStr = tmpStr + "Note " + newElement.InnerText;

				// The root is attached only after its children are filled, and after the
				// declaration, so the declaration comes first in the saved file.
				m_xmlDoc.AppendChild(xmlroot);
				xmlroot= m_xmlDoc.DocumentElement;

                        //check the direktory if available
                if (!Directory.Exists(this.p_FileName))
                {
                     Directory.CreateDirectory(Path.GetDirectoryName(this.p_FileName));
                }

				m_xmlDoc.Save(this.p_FileName);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + tmpStr + "): " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			}
			Log.Instance.LogMsg(tmpStr, Log.Level.Warning);
		}
	}
}
