/*
 * Reads and stores database connection settings as child elements of one DatabaseParameters
 * section in an XML file, using the base XML class's open, read, write and close helpers. Loading
 * and storing each open the document, move seven values between the file and a DBConnection, log
 * the result and close the document in a finally block. Errors in either are logged, not thrown.
 * CreateNewXML gives a new file its declaration, root, Time and Note elements.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace RentaZo.Base_Classes.XML
{
	internal class XMLAppConfig : XML
	{
        private static string _CompanyLabel = "MINENOR";
        /// <summary>
        /// The default path is built once, when the class is first used: the all-users public
        /// folder, then Documents, a company folder and UAS, ending in AppConfig.xml.
        /// </summary>
        public static string m_FileName = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UAS" + "\\AppConfig.xml";

		/// <summary>
		/// The first name is the section element, and each of the rest is the child tag for one
		/// DBConnection field.
		/// </summary>
		private string m_databaseElement = "DatabaseParameters";
		private string m_databaseProvider = "Provider";
		private string m_databaseHost = "Host";
		private string m_databaseHostPort = "Port";
		private string m_databaseUser = "User";
		private string m_databasePassword = "Password";
		private string m_databaseDatabaseName = "Database";
		private string m_databaseSchemaName = "Schema";

		public XMLAppConfig() : base(m_FileName)
		{
			m_additionalNote = "UltraWave Analysis configuration file";
		}

		public XMLAppConfig(string filename) : base(filename)
		{
			m_additionalNote = "UltraWave Analysis configuration file";
		}

		/// <summary>
		/// Fills db in place and never throws. If reading fails partway, the fields assigned before
		/// the failure keep their new values and the rest keep their old ones.
		/// </summary>
		public void LoadDataBaseParameters(ref DBConnection db)
		{
			try
			{
				OpenDocument();
				db.Provider = ReadSubElement(m_databaseElement, m_databaseProvider);
				db.ServerHost = ReadSubElement(m_databaseElement, m_databaseHost);
				db.ServerPort = ReadSubElement(m_databaseElement, m_databaseHostPort);
				db.UserName = ReadSubElement(m_databaseElement, m_databaseUser);
				// HtmlDecode turns entity references such as &amp; back into characters, undoing
				// the SecurityElement.Escape applied in StoreDataBaseParameters.
				db.Password = System.Net.WebUtility.HtmlDecode(ReadSubElement(m_databaseElement, m_databasePassword));
				db.Database = ReadSubElement(m_databaseElement, m_databaseDatabaseName);
				db.Schema = ReadSubElement(m_databaseElement, m_databaseSchemaName);

				Log.Instance.LogMsg("Reading database configuration parameters: " + db.ToString(), Log.Level.Verbose);
			}
			catch (Exception exc)
			{
				Log.Instance.LogMsg("Error reading database configuration parameters: " + exc.Message, Log.Level.Error);
			}
			finally { CloseDocument(); }
		}

		public void StoreDataBaseParameters(DBConnection db)
		{
			try
			{
				OpenDocument();
				WriteSubElement(m_databaseElement, m_databaseProvider, db.Provider);
				WriteSubElement(m_databaseElement, m_databaseHost, db.ServerHost);
				WriteSubElement(m_databaseElement, m_databaseHostPort, db.ServerPort);
				WriteSubElement(m_databaseElement, m_databaseUser, db.UserName);
				// Escape replaces <, >, &, quote and apostrophe with entity references before the
				// value is written.
				WriteSubElement(m_databaseElement, m_databasePassword, System.Security.SecurityElement.Escape(db.Password));
				WriteSubElement(m_databaseElement, m_databaseDatabaseName, db.Database);
				WriteSubElement(m_databaseElement, m_databaseSchemaName, db.Schema);

				Log.Instance.LogMsg("Storing database configuration parameters: " + db.ToString(), Log.Level.Verbose);
			}
			catch (Exception exc)
			{
				Log.Instance.LogMsg("Error storing database configuration parameters: " + exc.Message, Log.Level.Error);
			}
			finally { CloseDocument(); }

			Log.Instance.LogMsg("Loading: " + this.ToString(), Log.Level.Verbose);
		}

		protected override void CreateNewXML()
		{
			XmlElement myRootNode;
			string createSetting = "new XML header: ";
			try
			{
				XmlDeclaration xmldecl;
				xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
				m_xmlDoc.AppendChild(xmldecl);
				
				myRootNode = m_xmlDoc.CreateElement(m_rootElement);
				
				XmlElement myElement = m_xmlDoc.CreateElement("Time");
				myElement.InnerText = DateTime.Now.ToString();
				myRootNode.InsertAfter(myElement, myRootNode.LastChild);
				createSetting += "Time " + myElement.InnerText;

				myElement = m_xmlDoc.CreateElement("Note");
				myElement.InnerText = m_additionalNote;
				myRootNode.InsertAfter(myElement, myRootNode.LastChild);
				createSetting += "Note " + myElement.InnerText;
				
				m_xmlDoc.AppendChild(myRootNode);
				myRootNode = m_xmlDoc.DocumentElement;

				// CreateDirectory makes the file's parent folder, including any missing levels,
				// and does nothing if that folder already exists.
				if (!Directory.Exists(p_FileName))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(p_FileName));
				}
				m_xmlDoc.Save(p_FileName); //p_FileName here
			}
			catch (Exception exc)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + createSetting + "): " + exc.Message, Log.Level.Error);
				// Rethrows with only the message, so callers still see the failure after it has
				// been logged.
				throw new Exception(exc.Message);
			}
			// A successful creation is logged at Warning level, recording the time and note that
			// were written.
			Log.Instance.LogMsg(createSetting, Log.Level.Warning);
		}

		/// <summary>
		/// Lists the element names held in the fields, not values read from the file.
		/// </summary>
		public override string ToString()
		{
			string temp = "XMLAppConfig: ";
			temp += "Provider " + m_databaseProvider;
			temp += "Host " + m_databaseHost;
			temp += "Port " + m_databaseHostPort;
			temp += ", User " + m_databaseUser;
			temp += ", Password " + m_databasePassword;
			temp += ", DatabaseName " + m_databaseDatabaseName;
			temp += ", Schema " + m_databaseSchemaName;
			return temp;
		}
	}
}
