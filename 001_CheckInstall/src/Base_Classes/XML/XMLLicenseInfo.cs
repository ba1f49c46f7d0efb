using System;
// One source for both parts: 001 (which defines CHECKINSTALL) compiles it as
// CheckInstall.Base_Classes.XML.XMLLicenseInfo, 003 as RentaZo.Base_Classes.XML.XMLLicenseInfo.
#if CHECKINSTALL
using CheckInstall.Base_Classes.License;
using CheckInstall.Logger;

namespace CheckInstall.Base_Classes.XML
#else
using RentaZo.Base_Classes.License;

namespace RentaZo.Base_Classes.XML
#endif
{
    /// <summary>
    /// Derives from XML, which supplies m_xmlDoc, p_FileName, m_rootElement, m_additionalNote and
    /// the ReadSubElement and WriteSubElement helpers. Each license edition lives in its own parent
    /// element, so any one edition can be read or written without touching the others.
    /// </summary>
    internal class XMLLicenseInfo : XML
    {
        /// <summary>
        /// Static and evaluated once per process, when the type is initialised, so every
        /// default-constructed instance points at the same folder.
        /// </summary>
        private static String m_AllUsersPublicFolder = BLShared.GetAllUsersPublicFolder();
		
		// Adjust this string for your company name for deployment
		private static String _CompanyLabel = "MINENOR";
		
        /// <summary>
        /// The element names below are the on-disk format. Renaming any of them makes files written
        /// earlier unreadable through this class, because lookups are by exact name.
        /// </summary>
        private String m_licenseElement = "LicenseParameters";
        private String m_licenseDealerElement = "DealerLicenseParameters";
        private String m_licenseStaticElement = "TrendingLicenseParameters";
        private String m_licenseStaticMINENORElement = "TrendingMINENORLicenseParameters";
        private String m_licenseDynamicElement = "AnalysisLicenseParameters";
        private String m_licenseDynamicMINENORElement = "AnalysisMINENORLicenseParameters";
        private String m_licenseDevelopmentElement = "DevelopmentLicenseParameters";
        private String m_licenseStaticNetworkElement = "StaticNetworkLicenseParameters";
        private String m_licenseStaticNetworkMINENORElement = "StaticNetworkMINENORLicenseParameters";
        private String m_licenseDynamicNetworkElement = "DynamicNetworkLicenseParameters";
        private String m_licenseDynamicNetworkMINENORElement = "DynamicNetworkMINENORLicenseParameters";

        /// <summary>
        /// Child element names inside the parent elements above. The serial, hardware code,
        /// username and company all sit under LicenseParameters, while each edition has its own
        /// single child.
        /// </summary>
        private String m_licenseSerialNr = "Serial";
        private String m_licenseHwCode = "HardwareCode";
        private String m_licenseDealerLicenseNr = "DealerLicense";
        private String m_licenseStaticLicenseNr = "TrendingLicense";
        private String m_licenseStaticMINENORLicenseNr = "TrendingMINENORLicense";
        private String m_licenseDynamicLicenseNr = "AnalysisLicense";
        private String m_licenseDynamicMINENORLicenseNr = "AnalysisMINENORLicense";
        private String m_licenseDevelopmentLicenseNr = "DevelopmentLicense";
        private String m_licenseStaticNetworkLicenseNr = "StaticNetworkLicense";
        private String m_licenseStaticNetworkMINENORLicenseNr = "StaticNetworkMINENORLicense";
        private String m_licenseDynamicNetworkLicenseNr = "DynamicNetworkLicense";
        private String m_licenseDynamicNetworkMINENORLicenseNr = "DynamicNetworkMINENORLicense";
        private String m_licenseUsername = "Username";
        private String m_licenseCompanyName = "Company";



        /// <summary>
        /// Constructor of the class, which takes the default file name and calls the base class constructor.
        /// </summary>
        public XMLLicenseInfo()
            : base(m_AllUsersPublicFolder + @"\Documents\" + _CompanyLabel + @"\UAS\license.xml")
        {
            // fill additional information for document creation
            m_additionalNote = "Licence information";
        }

        /// <summary>
        /// Constructor of the class, which takes the file name with full path and calls the base class constructor.
        /// </summary>
        /// <param name="fullFileName">File name with full path</param>
        public XMLLicenseInfo(String fullFileName)
            : base(fullFileName)
        {
            // fill additional information for document creation
            m_additionalNote = "Licence information";
        }


        /// <summary>
        /// Public method, that opens a XML file. This method overrides the base class method.
        /// </summary>
        public override void OpenDocument()
        {
            // Only a missing directory or a missing file leads to creating a new document. Any
            // other load failure, such as malformed XML or denied access, passes to the caller
            // unchanged.
            try
            {
                // The log line follows the load so that it is written only when the load succeeds.
                m_xmlDoc.Load(p_FileName);
                Log.Instance.LogMsg("Opening XML file " + p_FileName, Log.Level.Verbose);
            }
            catch (System.IO.DirectoryNotFoundException dnfe)
            {
                // The message is built without a space before "not found", so it reads as the path
                // run straight into the words.
                Log.Instance.LogMsg("XML file " + p_FileName + "not found", Log.Level.Warning);
                // create a new XML file
                try
                {
                    // If creation also fails, the creation error is dropped and the original load
                    // message is rethrown as a plain Exception, losing the specific exception
                    // type.
                    CreateNewDocument();
                }
                catch
                {
                    // A new Exception carries only the message, not the inner exception or the
                    // original stack trace.
                    throw new Exception(dnfe.Message);
                }
            }
            catch (System.IO.FileNotFoundException fnfe)
            {
                // Same recovery as the directory case: a fresh file holding only the header is
                // created in place of the missing one.
                Log.Instance.LogMsg("XML file " + p_FileName + "not found", Log.Level.Warning);
                // create a new XML file
                try
                {
                    CreateNewDocument();
                }
                catch
                {
                    // The original message is rethrown as a plain Exception, as in the directory
                    // branch.
                    throw new Exception(fnfe.Message);
                }
            }
        }

        /// <summary>
        /// Public method, that creates a new XML file.
        /// </summary>
        public void CreateNewDocument()
        {
            // Logged as a warning because the file is rebuilt with no license data, so every later
            // read returns whatever ReadSubElement yields for an absent element.
            Log.Instance.LogMsg("Creating new XML file " + p_FileName, Log.Level.Warning);
            // A fresh document is needed because the failed Load may have left m_xmlDoc partly
            // filled, and CreateNewXML appends a declaration and root that must be the first
            // nodes.
            m_xmlDoc = new System.Xml.XmlDocument();
            CreateNewXML();
        }

        /// <summary>
        /// Public method, that reads dealer license information from xml file and writes it to class LicenseInfo object.
        /// </summary>
        public void LoadDealerLicenceParameters(ref LicenseInfo li)
        {
            // read license number
            try
            {
                // A read failure is logged and swallowed, so li keeps its previous value for this
                // field and the caller gets no error. The same applies to every Load and Store
                // method below.
                li.p_DealerLicenseNr = ReadSubElement(m_licenseDealerElement, m_licenseDealerLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading dealer license parameters: " + e.Message, Log.Level.Error);
            }

            // ToString lists the element names, not the values read, so this line shows nothing
            // about li.
            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that reads static license information from xml file and writes it to class LicenseInfo object.
        /// </summary>
        public void LoadStaticLicenceParameters(ref LicenseInfo li)
        {
            // read license number
            try
            {
                // Static maps to the Trending element names.
                li.p_StaticLicenseNr = ReadSubElement(m_licenseStaticElement, m_licenseStaticLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading static license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that reads static MINENOR license information from xml file and writes it to class LicenseInfo object.
        /// </summary>
        public void LoadStaticMINENORLicenceParameters(ref LicenseInfo li)
        {
            // read license number
            try
            {
                li.p_StaticMINENORLicenseNr = ReadSubElement(m_licenseStaticMINENORElement, m_licenseStaticMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading static MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that reads dynamic license information from xml file and writes it to class LicenseInfo object.
        /// </summary>
        public void LoadDynamicLicenceParameters(ref LicenseInfo li)
        {
            // read license number
            try
            {
                // Dynamic maps to the Analysis element names.
                li.p_DynamicLicenseNr = ReadSubElement(m_licenseDynamicElement, m_licenseDynamicLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading dynamic license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that reads dynamic MINENOR license information from xml file and writes it to class LicenseInfo object.
        /// </summary>
        public void LoadDynamicMINENORLicenceParameters(ref LicenseInfo li)
        {
            // read license number
            try
            {
                li.p_DynamicMINENORLicenseNr = ReadSubElement(m_licenseDynamicMINENORElement, m_licenseDynamicMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading dynamic MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that reads static network license information from xml file and writes it to class LicenseInfo object.
        /// </summary>
        public void LoadStaticNetworkLicenceParameters(ref LicenseInfo li)
        {
            // read license number
            try
            {
                li.p_StaticNetworkLicenseNr = ReadSubElement(m_licenseStaticNetworkElement, m_licenseStaticNetworkLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading static network license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that reads static network MINENOR license information from xml file and writes it to class LicenseInfo object.
        /// </summary>
        public void LoadStaticNetworkMINENORLicenceParameters(ref LicenseInfo li)
        {
            // read license number
            try
            {
                li.p_StaticNetworkMINENORLicenseNr = ReadSubElement(m_licenseStaticNetworkMINENORElement, m_licenseStaticNetworkMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading static network MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that reads dynamic network license information from xml file and writes it to class LicenseInfo object.
        /// </summary>
        public void LoadDynamicNetworkLicenceParameters(ref LicenseInfo li)
        {
            // read license number
            try
            {
                li.p_DynamicNetworkLicenseNr = ReadSubElement(m_licenseDynamicNetworkElement, m_licenseDynamicNetworkLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading dynamic network license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that reads dynamic network MINENOR license information from xml file and writes it to class LicenseInfo object.
        /// </summary>
        public void LoadDynamicNetworkMINENORLicenceParameters(ref LicenseInfo li)
        {
            // read license number
            try
            {
                li.p_DynamicNetworkMINENORLicenseNr = ReadSubElement(m_licenseDynamicNetworkMINENORElement, m_licenseDynamicNetworkMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading dynamic network MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that reads development license information from xml file and writes it to class LicenseInfo object.
        /// </summary>
        public void LoadDevelopmentLicenceParameters(ref LicenseInfo li)
        {
            // read license number
            try
            {
                li.p_DevelopmentLicenseNr = ReadSubElement(m_licenseDevelopmentElement, m_licenseDevelopmentLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading development license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that reads basic license information from xml file and writes it to class LicenseInfo object.
        /// </summary>
        public void LoadLicenceParameters(ref LicenseInfo li)
        {
            // read license number
            try
            {
                // All four reads share one try block, so one failure skips the fields after it.
                // The earlier fields stay set and the later ones keep their old values.
                li.p_Company = ReadSubElement(m_licenseElement, m_licenseCompanyName);
                li.p_Username = ReadSubElement(m_licenseElement, m_licenseUsername);
                li.p_HardwareCode = ReadSubElement(m_licenseElement, m_licenseHwCode);
                li.p_SerialNr = ReadSubElement(m_licenseElement, m_licenseSerialNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }


        /// <summary>
        /// Public method, that writes dealer license information to xml file.
        /// </summary>
        public void StoreDealerLicenceParameters(LicenseInfo li)
        {
            // write license number
            try
            {
                // Whether this also saves the file to disk depends on WriteSubElement in the base
                // class, which is not part of this file.
                WriteSubElement(m_licenseDealerElement, m_licenseDealerLicenseNr, li.p_DealerLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing dealer license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that writes static license information to xml file.
        /// </summary>
        public void StoreStaticLicenceParameters(LicenseInfo li)
        {
            // write license number
            try
            {
                WriteSubElement(m_licenseStaticElement, m_licenseStaticLicenseNr, li.p_StaticLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing static license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that writes static MINENOR license information to xml file.
        /// </summary>
        public void StoreStaticMINENORLicenceParameters(LicenseInfo li)
        {
            // write license number
            try
            {
                WriteSubElement(m_licenseStaticMINENORElement, m_licenseStaticMINENORLicenseNr, li.p_StaticMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing static MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that writes dynamic license information to xml file.
        /// </summary>
        public void StoreDynamicLicenceParameters(LicenseInfo li)
        {
            // write license number
            try
            {
                WriteSubElement(m_licenseDynamicElement, m_licenseDynamicLicenseNr, li.p_DynamicLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing dynamic license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that writes dynamic MINENOR license information to xml file.
        /// </summary>
        public void StoreDynamicMINENORLicenceParameters(LicenseInfo li)
        {
            // write license number
            try
            {
                WriteSubElement(m_licenseDynamicMINENORElement, m_licenseDynamicMINENORLicenseNr, li.p_DynamicMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing dynamic MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that writes development license information to xml file.
        /// </summary>
        public void StoreDevelopmentLicenceParameters(LicenseInfo li)
        {
            // write license number
            try
            {
                WriteSubElement(m_licenseDevelopmentElement, m_licenseDevelopmentLicenseNr, li.p_DevelopmentLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing development license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }


        /// <summary>
        /// Public method, that writes static network license information to xml file.
        /// </summary>
        public void StoreStaticNetworkLicenceParameters(LicenseInfo li)
        {
            // write license number
            try
            {
                WriteSubElement(m_licenseStaticNetworkElement, m_licenseStaticNetworkLicenseNr, li.p_StaticNetworkLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing static network license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that writes static network MINENOR license information to xml file.
        /// </summary>
        public void StoreStaticNetworkMINENORLicenceParameters(LicenseInfo li)
        {
            // write license number
            try
            {
                WriteSubElement(m_licenseStaticNetworkMINENORElement, m_licenseStaticNetworkMINENORLicenseNr, li.p_StaticNetworkMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing static network MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that writes dynamic network license information to xml file.
        /// </summary>
        public void StoreDynamicNetworkLicenceParameters(LicenseInfo li)
        {
            // write license number
            try
            {
                WriteSubElement(m_licenseDynamicNetworkElement, m_licenseDynamicNetworkLicenseNr, li.p_DynamicNetworkLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing dynamic network license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Public method, that writes dynamic network MINENOR license information to xml file.
        /// </summary>
        public void StoreDynamicNetworkMINENORLicenceParameters(LicenseInfo li)
        {
            // write license number
            try
            {
                WriteSubElement(m_licenseDynamicNetworkMINENORElement, m_licenseDynamicNetworkMINENORLicenseNr, li.p_DynamicNetworkMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing dynamic network MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }
        /// <summary>
        /// Public method, that writes basic license information to xml file.
        /// </summary>
        public void StoreLicenceParameters(LicenseInfo li)
        {
            // writes license parameters
            try
            {
                // The write order here is the reverse of the read order in LoadLicenceParameters.
                // A failure still stops the remaining writes, leaving the file only partly
                // updated.
                WriteSubElement(m_licenseElement, m_licenseSerialNr, li.p_SerialNr);
                WriteSubElement(m_licenseElement, m_licenseHwCode, li.p_HardwareCode);
                WriteSubElement(m_licenseElement, m_licenseUsername, li.p_Username);
                WriteSubElement(m_licenseElement, m_licenseCompanyName, li.p_Company);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing license parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }


        /// <summary>
        /// This method creates a new XML file and overrides the base class method.
        /// </summary>
        protected override void CreateNewXML()
        {
            // Builds declaration, then root with Time and Note, then saves. The declaration must
            // be appended before the root, because XmlDocument allows it only as the first node.
            System.Xml.XmlElement xmlroot;
            // Collects what was written so that both the error and the success log show the header
            // content.
            String logString = "new XML header: ";

            try
            {
                // <?xml version="1.0" encoding="UTF-8" />
                System.Xml.XmlDeclaration xmldecl;
                // Passing null for standalone leaves that attribute out of the declaration.
                xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(xmldecl);

                // root element
                xmlroot = m_xmlDoc.CreateElement(m_rootElement);

                //    <Time>
                System.Xml.XmlElement xmlelem = m_xmlDoc.CreateElement("Time");
                // Uses the current culture's date format, so the Time text varies with the machine
                // locale and is not meant to be parsed back.
                xmlelem.InnerText = System.DateTime.Now.ToString();
                // InsertAfter with a null reference node, as on the empty root, puts the node at
                // the start, so the first child is still added correctly.
                xmlroot.InsertAfter(xmlelem, xmlroot.LastChild);
                logString += "Time " + xmlelem.InnerText;

                //    <Note>
                xmlelem = m_xmlDoc.CreateElement("Note");
                xmlelem.InnerText = m_additionalNote;
                xmlroot.InsertAfter(xmlelem, xmlroot.LastChild);
                logString += "Note " + xmlelem.InnerText;

                // close root element
                m_xmlDoc.AppendChild(xmlroot);

                // set root element
                xmlroot = m_xmlDoc.DocumentElement;

                // create target directory if not existent
                if (!System.IO.Directory.Exists(p_FileName))
                {
                    // The check looks at the file path, not its directory, so it is normally true.
                    // CreateDirectory does nothing when the directory already exists, so the call
                    // is harmless either way.
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(p_FileName));
                }

                // Save overwrites any existing file at p_FileName.
                m_xmlDoc.Save(p_FileName);
            }
            catch (Exception e)
            {
                // The partly built logString shows how far creation got before the failure.
                Log.Instance.LogMsg("Error in CreateNewXML (" + logString + "): " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
            // Runs only after a successful save, because the catch block always rethrows.
            Log.Instance.LogMsg(logString, Log.Level.Warning);
        }


        /// <summary>
        /// The method overrides the ToString method of the base class.
        /// </summary>
        /// <returns>String with configuration information</returns>
        public override string ToString()
        {
            // The prefix says XMLAppConfig even though this class handles the license file.
            String log = "XMLAppConfig: ";

            // Each entry prints the element name held in the field, not a license value, so this
            // output never exposes license numbers.
            log += "DealerLicenceNr " + m_licenseDealerLicenseNr;
            log += ", TrendingLicenceNr " + m_licenseStaticLicenseNr;
            log += ", TrendingMINENORLicenceNr " + m_licenseStaticMINENORLicenseNr;
            log += ", AnalysisLicenceNr " + m_licenseDynamicLicenseNr;
            log += ", AnalysisMINENORLicenceNr " + m_licenseDynamicMINENORLicenseNr;
            log += ", StaticNetworkLicenceNr " + m_licenseStaticNetworkLicenseNr;
            log += ", StaticNetworkMINENORLicenceNr " + m_licenseStaticNetworkMINENORLicenseNr;
            log += ", DynamicNetworkLicenceNr " + m_licenseDynamicNetworkLicenseNr;
            log += ", DynamicNetworkMINENORLicenceNr " + m_licenseDynamicNetworkMINENORLicenseNr;
            log += ", SerialNr " + m_licenseSerialNr;
            log += ", HardwareCode " + m_licenseHwCode;
            log += ", Username " + m_licenseUsername;
            log += ", Company " + m_licenseCompanyName;

            return log;
        }
    }
}
