namespace CheckInstall.Base_Classes.XML
{
	using System;

	using CheckInstall.Logger;
	using CheckInstall.Base_Classes.License;

	/// <summary>
	/// Stores license data in license.xml. Serial, hardware code, user and company go under
	/// LicenseParameters, and each module license number goes in its own parent element. Each Load
	/// or Store method handles one group and logs errors instead of throwing them.
	/// </summary>
	internal class XMLLicenseInfoRecheck : CheckInstall.Base_Classes.XML.XML
	{
		#region Members
		
		/// <summary>
		/// Static, so the public folder is resolved once per process, before any instance exists.
		/// </summary>
		private static string m_AllUsersPublicFolder = BLShared.GetAllUsersPublicFolder();
		private static string _CompanyLabel = "MINENOR";
		/// <summary>
		/// Parent element names under the root. These strings define the file format, so renaming
		/// one leaves values already on disk unread.
		/// </summary>
		private string m_licenseElement = "LicenseParameters";
		private string m_licenseDealerElement = "DealerLicenseParameters";
		private string m_licenseStaticElement = "TrendingLicenseParameters";
		private string m_licenseStaticMINENORElement = "TrendingMINENORLicenseParameters";
		private string m_licenseDynamicElement = "AnalysisLicenseParameters";
		private string m_licenseDynamicMINENORElement = "AnalysisMINENORLicenseParameters";
		private string m_licenseDevelopmentElement = "DevelopmentLicenseParameters";
		private string m_licenseStaticNetworkElement = "StaticNetworkLicenseParameters";
		private string m_licenseStaticNetworkMINENORElement = "StaticNetworkMINENORLicenseParameters";
		private string m_licenseDynamicNetworkElement = "DynamicNetworkLicenseParameters";
		private string m_licenseDynamicNetworkMINENORElement = "DynamicNetworkMINENORLicenseParameters";
		
		/// <summary>
		/// Value element names, each used by both its Load and its Store method. Changing one
		/// changes what both read and write.
		/// </summary>
		private string m_licenseSerialNr = "Serial";
		private string m_licenseHwCode = "HardwareCode";
		private string m_licenseDealerLicenseNr = "DealerLicense";
		private string m_licenseStaticLicenseNr = "TrendingLicense";
		private string m_licenseStaticMINENORLicenseNr = "TrendingMINENORLicense";
		private string m_licenseDynamicLicenseNr = "AnalysisLicense";
		private string m_licenseDynamicMINENORLicenseNr = "AnalysisMINENORLicense";
		private string m_licenseDevelopmentLicenseNr = "DevelopmentLicense";
		private string m_licenseStaticNetworkLicenseNr = "StaticNetworkLicense";
		private string m_licenseStaticNetworkMINENORLicenseNr = "StaticNetworkMINENORLicense";
		private string m_licenseDynamicNetworkLicenseNr = "DynamicNetworkLicense";
		private string m_licenseDynamicNetworkMINENORLicenseNr = "DynamicNetworkMINENORLicense";
		private string m_licenseUsername = "Username";
		private string m_licenseCompanyName = "Company";


        #endregion

        /// <summary>
        /// Same folder layout as the base default, but the file is license.xml.
        /// </summary>
        public XMLLicenseInfoRecheck() : base(m_AllUsersPublicFolder + "\\Documents\\" + _CompanyLabel + "\\UAS\\license.xml")         
		{
			// Written into the Note element when the file is first created.
			m_additionalNote = "Licence information";
		}

        public XMLLicenseInfoRecheck(string fullFileName): base(fullFileName)
        {
            m_additionalNote = "Licence information";
        }

		
		#region Operations
		/// <summary>
		/// Unlike the base version, this always loads from p_FileName and ignores the stream. Only
		/// a missing file or folder is handled here. Other load errors, such as malformed XML or
		/// denied access, reach the caller.
		/// </summary>
		public override void OpenDocument()
		{
			try
			{
				m_xmlDoc.Load(this.p_FileName);
				Log.Instance.LogMsg("Opening XML file " + this.p_FileName, Log.Level.Verbose);
			}
			catch (System.IO.DirectoryNotFoundException eDir)
			{
				Log.Instance.LogMsg("XML file "
					+ this.p_FileName
					+ "not found", Log.Level.Warning);
				try
				{
					// If creation fails, the caller gets the original not-found message, not the
					// creation error.
					CreateNewDocument();
				}
				catch
				{
					throw new Exception(eDir.Message);
				}
			}
			catch (System.IO.FileNotFoundException eFile)
			{
				Log.Instance.LogMsg("XML file " 
					+ this.p_FileName
					+ "not found", Log.Level.Warning);
				try
				{
					CreateNewDocument();
				}
				catch
				{
					throw new Exception(eFile.Message);
				}
			}
		}

		/// <summary>
		/// Create new XML doc
		/// </summary>
		public void CreateNewDocument()
		{
			// Saves immediately. On an existing file this replaces all stored license values with
			// just Time and Note.
			Log.Instance.LogMsg("Creating new XML file " + this.p_FileName, Log.Level.Warning);
			m_xmlDoc = new System.Xml.XmlDocument();
			CreateNewXML();
		}


		/// <summary>
		/// Load dealer license parameters.
		/// </summary>
		/// <param name="li">License info object which receives the configuration.</param>
		public void LoadDealerLicenceParameters(ref LicenseInfoRecheck li)
		{
			try
			{
				// A missing element sets the field to null. On an error the field keeps its
				// previous value and only a log entry remains.
				li.p_DealerLicenseNr = this.ReadSubElement(m_licenseDealerElement, m_licenseDealerLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading dealer license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			// ToString lists element names only, so this log line contains no license values.
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Load configuration parameters of a static analyses.
		/// </summary>
		/// <param name="li">License info object which receives the configuration.</param>
		public void LoadStaticLicenceParameters(ref LicenseInfoRecheck li)
		{
			try
			{
				// Same rules as the dealer read: null when absent, unchanged on error.
				li.p_StaticLicenseNr = this.ReadSubElement(m_licenseStaticElement, m_licenseStaticLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading static license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Load configuration parameters of a static analyses.
		/// </summary>
		/// <param name="li">License info object which receives the configuration.</param>
		public void LoadStaticMINENORLicenceParameters(ref LicenseInfoRecheck li)
		{
			try
			{
				// The MINENOR variants use their own parent and value element pair, separate from
				// the plain one.
				li.p_StaticMINENORLicenseNr = this.ReadSubElement(m_licenseStaticMINENORElement, m_licenseStaticMINENORLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading static MINENOR license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}


		/// <summary>
		/// Load configuration parameters of a dynamic analyses.
		/// </summary>
		/// <param name="li">License info object which receives the configuration.</param>
		public void LoadDynamicLicenceParameters(ref LicenseInfoRecheck li)
		{
			try
			{
				li.p_DynamicLicenseNr = this.ReadSubElement(m_licenseDynamicElement, m_licenseDynamicLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading dynamic license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Load configuration parameters of a dynamic analyses.
		/// </summary>
		/// <param name="li">License info object which receives the configuration.</param>
		public void LoadDynamicMINENORLicenceParameters(ref LicenseInfoRecheck li)
		{
			try
			{
				li.p_DynamicMINENORLicenseNr = this.ReadSubElement(m_licenseDynamicMINENORElement, m_licenseDynamicMINENORLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading dynamic MINENOR license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Load development license parameters.
		/// </summary>
		/// <param name="li">License info object which receives the configuration.</param>
		public void LoadDevelopmentLicenceParameters(ref LicenseInfoRecheck li)
		{
			try
			{
				li.p_DevelopmentLicenseNr = this.ReadSubElement(m_licenseDevelopmentElement, m_licenseDevelopmentLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading development license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Load configuration parameters of a static analyses.
		/// </summary>
		/// <param name="li">License info object which receives the configuration.</param>
		public void LoadStaticNetworkLicenceParameters(ref LicenseInfoRecheck li)
		{
			try
			{
				// Network variants follow the same pattern with their own element pair.
				li.p_StaticNetworkLicenseNr = this.ReadSubElement(m_licenseStaticNetworkElement, m_licenseStaticNetworkLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading static network license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Load configuration parameters of a static analyses.
		/// </summary>
		/// <param name="li">License info object which receives the configuration.</param>
		public void LoadStaticNetworkMINENORLicenceParameters(ref LicenseInfoRecheck li)
		{
			try
			{
				li.p_StaticNetworkMINENORLicenseNr = this.ReadSubElement(m_licenseStaticNetworkMINENORElement, m_licenseStaticNetworkMINENORLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading static network MINENOR license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}


		/// <summary>
		/// Load configuration parameters of a dynamic analyses.
		/// </summary>
		/// <param name="li">License info object which receives the configuration.</param>
		public void LoadDynamicNetworkLicenceParameters(ref LicenseInfoRecheck li)
		{
			try
			{
				li.p_DynamicNetworkLicenseNr = this.ReadSubElement(m_licenseDynamicNetworkElement, m_licenseDynamicNetworkLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading dynamic network license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Load configuration parameters of a dynamic analyses.
		/// </summary>
		/// <param name="li">License info object which receives the configuration.</param>
		public void LoadDynamicNetworkMINENORLicenceParameters(ref LicenseInfoRecheck li)
		{
			try
			{
				li.p_DynamicNetworkMINENORLicenseNr = this.ReadSubElement(m_licenseDynamicNetworkMINENORElement, m_licenseDynamicNetworkMINENORLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading dynamic network MINENOR license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}

		
		/// <summary>
		/// Load general license parameters.
		/// </summary>
		/// <param name="li">License info object which receives the configuration.</param>
		public void LoadLicenceParameters(ref LicenseInfoRecheck li)
		{
			try
			{
				// Reads run in order. If one throws, the later fields are skipped while the
				// earlier ones stay assigned.
				li.p_Company = this.ReadSubElement(m_licenseElement, m_licenseCompanyName);
				li.p_Username = this.ReadSubElement(m_licenseElement, m_licenseUsername);
				li.p_HardwareCode = this.ReadSubElement(m_licenseElement, m_licenseHwCode);
				li.p_SerialNr = this.ReadSubElement(m_licenseElement, m_licenseSerialNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}


		/// <summary>
		/// Store dealer license parameters.
		/// </summary>
		/// <param name="li">License info object which stores the configuration.</param>
		public void StoreDealerLicenceParameters(LicenseInfoRecheck li)
		{
			try
			{
				// Creates the parent and value elements on the first store. The value is set as
				// InnerXml, so a license number containing "<" or "&" must already be escaped.
				this.WriteSubElement(m_licenseDealerElement, m_licenseDealerLicenseNr, li.p_DealerLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing dealer license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}
		// Store Dealer License Parameters


		/// <summary>
		/// Store configuration parameters of a static analyses.
		/// </summary>
		/// <param name="li">License info object which stores the configuration.</param>
		public void StoreStaticLicenceParameters(LicenseInfoRecheck li)
		{
			try
			{
				// Each store saves the whole file immediately. Errors are logged, not thrown.
				this.WriteSubElement(m_licenseStaticElement, m_licenseStaticLicenseNr, li.p_StaticLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing static license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}

		
		/// <summary>
		/// Store configuration parameters of a static analyses.
		/// </summary>
		/// <param name="li">License info object which stores the configuration.</param>
		public void StoreStaticMINENORLicenceParameters(LicenseInfoRecheck li)
		{
			try
			{
				this.WriteSubElement(m_licenseStaticMINENORElement, m_licenseStaticMINENORLicenseNr, li.p_StaticMINENORLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing static MINENOR license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Store configuration parameters of a dynamic analyses.
		/// </summary>
		/// <param name="li">License info object which stores the configuration.</param>
		public void StoreDynamicLicenceParameters(LicenseInfoRecheck li)
		{
			try
			{
				this.WriteSubElement(m_licenseDynamicElement, m_licenseDynamicLicenseNr, li.p_DynamicLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing dynamic license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}
		// Store Dynamic License Parameters


		/// <summary>
		/// Store configuration parameters of a dynamic analyses.
		/// </summary>
		/// <param name="li">License info object which stores the configuration.</param>
		public void StoreDynamicMINENORLicenceParameters(LicenseInfoRecheck li)
		{
			try
			{
				this.WriteSubElement(m_licenseDynamicMINENORElement, m_licenseDynamicMINENORLicenseNr, li.p_DynamicMINENORLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing dynamic MINENOR license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}
		// Store Dynamic License Parameters

		/// <summary>
		/// Store development license parameters.
		/// </summary>
		/// <param name="li">License info object which stores the configuration.</param>
		public void StoreDevelopmentLicenceParameters(LicenseInfoRecheck li)
		{
			try
			{
				this.WriteSubElement(m_licenseDevelopmentElement, m_licenseDevelopmentLicenseNr, li.p_DevelopmentLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing development license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}
		// Store Development License Parameters

		/// <summary>
		/// Store configuration parameters of a static analyses.
		/// </summary>
		/// <param name="li">License info object which stores the configuration.</param>
		public void StoreStaticNetworkLicenceParameters(LicenseInfoRecheck li)
		{
			try
			{
				this.WriteSubElement(m_licenseStaticNetworkElement, m_licenseStaticNetworkLicenseNr, li.p_StaticNetworkLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing static network license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}
		// Store Static License Parameters

		
		/// <summary>
		/// Store configuration parameters of a static network license analyses.
		/// </summary>
		/// <param name="li">License info object which stores the configuration.</param>
		public void StoreStaticNetworkMINENORLicenceParameters(LicenseInfoRecheck li)
		{
			try
			{
				this.WriteSubElement(m_licenseStaticNetworkMINENORElement, m_licenseStaticNetworkMINENORLicenseNr, li.p_StaticNetworkMINENORLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing static network MINENOR license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}
		// Store Static License Parameters

		/// <summary>
		/// Store configuration parameters of a dynamic analyses.
		/// </summary>
		/// <param name="li">License info object which stores the configuration.</param>
		public void StoreDynamicNetworkLicenceParameters(LicenseInfoRecheck li)
		{
			try
			{
				this.WriteSubElement(m_licenseDynamicNetworkElement, m_licenseDynamicNetworkLicenseNr, li.p_DynamicNetworkLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing dynamic network license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}
		// Store Dynamic License Parameters

				
		/// <summary>
		/// Store configuration parameters of a dynamic analyses.
		/// </summary>
		/// <param name="li">License info object which stores the configuration.</param>
		public void StoreDynamicNetworkMINENORLicenceParameters(LicenseInfoRecheck li)
		{
			try
			{
				this.WriteSubElement(m_licenseDynamicNetworkMINENORElement, m_licenseDynamicNetworkMINENORLicenseNr, li.p_DynamicNetworkMINENORLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing dynamic network MINENOR license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Store general license parameters.
		/// </summary>
		/// <param name="li">License info object which stores the configuration.</param>
		public void StoreLicenceParameters(LicenseInfoRecheck li)
		{
			try
			{
				// Four separate saves. A failure stops the remaining fields, while the earlier
				// ones are already on disk.
				this.WriteSubElement(m_licenseElement, m_licenseSerialNr, li.p_SerialNr);
				this.WriteSubElement(m_licenseElement, m_licenseHwCode, li.p_HardwareCode);
				this.WriteSubElement(m_licenseElement, m_licenseUsername, li.p_Username);
				this.WriteSubElement(m_licenseElement, m_licenseCompanyName, li.p_Company);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing license parameters: "
					+ ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}

		#endregion
		/// <summary>
		/// Unlike the base version, this adds Time and Note under the root and always saves to
		/// p_FileName, never to the stream.
		/// </summary>
		protected override void CreateNewXML()
		{
			System.Xml.XmlElement node;
			string newHeader = "new XML header: ";
			try
			{
				// Create header.
				System.Xml.XmlDeclaration xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
				m_xmlDoc.AppendChild(xmldecl);
				node = m_xmlDoc.CreateElement(m_rootElement);

				System.Xml.XmlElement element;
				
				element = m_xmlDoc.CreateElement("Time");
				// Local time in the current culture's default format, so the text differs between
				// machines.
				element.InnerText = System.DateTime.Now.ToString();
				node.InsertAfter(element, node.LastChild);
				newHeader += "Time " + element.InnerText;
				
				element = m_xmlDoc.CreateElement("Note");
				element.InnerText = m_additionalNote;
				node.InsertAfter(element, node.LastChild);
				newHeader += "Note " + element.InnerText;

				// The root is attached only after its children are built, keeping the declaration
				// as the first node.
				m_xmlDoc.AppendChild(node);
				node = m_xmlDoc.DocumentElement;
				
				if(!(System.IO.Directory.Exists(this.p_FileName)))
				{
					// CreateDirectory also succeeds when the folder already exists.
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(this.p_FileName));
				}
				m_xmlDoc.Save(this.p_FileName);
			}
			catch(Exception ex)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + newHeader + "): " + ex.Message, Log.Level.Error);
				// Rethrown with the message only, so OpenDocument and CreateNewDocument see a
				// plain Exception.
				throw new Exception(ex.Message);
			}
			Log.Instance.LogMsg(newHeader, Log.Level.Warning);
		}
		// CreateNewXML


		/// <summary>
		/// Return a string representation of the XML object.
		/// </summary>
		/// <returns>XML object as a single string.</returns>
		public override string ToString()
		{
			// Built only from element name strings and never from stored values. That is why every
			// "Reading" and "Writing" log line is free of license data.
			string print = "XMLAppConfig: ";
			print += "DealerLicenceNr " + m_licenseDealerLicenseNr;
			print += ", TrendingLicenceNr " + m_licenseStaticLicenseNr;
			print += ", TrendingMINENORLicenceNr " + m_licenseStaticMINENORLicenseNr;
			print += ", AnalysisLicenceNr " + m_licenseDynamicLicenseNr;
			print += ", AnalysisMINENORLicenceNr " + m_licenseDynamicMINENORLicenseNr;
			print += ", StaticNetworkLicenceNr " + m_licenseStaticNetworkLicenseNr;
			print += ", StaticNetworkMINENORLicenceNr " + m_licenseStaticNetworkMINENORLicenseNr;
			print += ", DynamicNetworkLicenceNr " + m_licenseDynamicNetworkLicenseNr;
			print += ", DynamicNetworkMINENORLicenceNr " + m_licenseDynamicNetworkMINENORLicenseNr;
			print += ", SerialNr " + m_licenseSerialNr;
			print += ", HardwareCode " + m_licenseHwCode;
			print += ", Username " + m_licenseUsername;
			print += ", Company " + m_licenseCompanyName;
			return print;
		}
		// ToString
	}
}
