using System;
using System.IO;
using System.Xml;

using RentaZo.Base_Classes.License;
using RentaZo.Base_Classes;

namespace RentaZo.Base_Classes.XML
{
    /// <summary>
    /// Opens and manipulated XML file that holds license information
    /// </summary>
    internal class XMLLicenseInfoRecheck : XML
    {
        // license node
        private const string m_licenseElement = "LicenseParameters";
        /// <summary>
        /// Each license kind has its own parent element, so reading or writing one kind leaves the
        /// others in the file untouched. These element and child names are the on-disk format.
        /// Renaming one makes existing license files read as missing for that kind.
        /// </summary>
        private const string m_licenseDealerElement = "DealerLicenseParameters";
        private const string m_licenseStaticElement = "TrendingLicenseParameters";
        private const string m_licenseStaticMINENORElement = "TrendingMINENORLicenseParameters";
        private const string m_licenseDynamicElement = "AnalysisLicenseParameters";
        private const string m_licenseDynamicMINENORElement = "AnalysisMINENORLicenseParameters";
        private const string m_licenseDevelopmentElement = "DevelopmentLicenseParameters";
        private const string m_licenseStaticNetworkElement = "StaticNetworkLicenseParameters";
        private const string m_licenseStaticNetworkMINENORElement = "StaticNetworkMINENORLicenseParameters";
        private const string m_licenseDynamicNetworkElement = "DynamicNetworkLicenseParameters";
        private const string m_licenseDynamicNetworkMINENORElement = "DynamicNetworkMINENORLicenseParameters";
        /// <summary>
        /// Serial, hardware code, username and company are children of the shared LicenseParameters
        /// element, not of a per-edition element.
        /// </summary>
        private const string m_licenseSerialNr = "Serial";
        private const string m_licenseHwCode = "HardwareCode";
        private const string m_licenseDealerLicenseNr = "DealerLicense";
        private const string m_licenseStaticLicenseNr = "TrendingLicense";
        private const string m_licenseStaticMINENORLicenseNr = "TrendingMINENORLicense";
        private const string m_licenseDynamicLicenseNr = "AnalysisLicense";
        private const string m_licenseDynamicMINENORLicenseNr = "AnalysisMINENORLicense";
        private const string m_licenseDevelopmentLicenseNr = "DevelopmentLicense";
        private const string m_licenseStaticNetworkLicenseNr = "StaticNetworkLicense";
        private const string m_licenseStaticNetworkMINENORLicenseNr = "StaticNetworkMINENORLicense";
        private const string m_licenseDynamicNetworkLicenseNr = "DynamicNetworkLicense";
        private const string m_licenseDynamicNetworkMINENORLicenseNr = "DynamicNetworkMINENORLicense";

        private const string m_licenseUsername = "Username";
        private const string m_licenseCompanyName = "Company";
        
        /// <summary>
        /// Resolved once, when the class is first used. The default path does not follow later
        /// changes to the public folder during the run.
        /// </summary>
        private static string m_AllUsersPublicFolder = BLShared.GetAllUsersPublicFolder();

        /// <summary>
        /// Part of the default path. Changing it moves where the default constructor looks for
        /// license.xml.
        /// </summary>
        private static string _CompanyLabel = "MINENOR";

        /// <summary>
        /// Constructor that opens the license XML file in the shared documents folder
        /// </summary>
        public XMLLicenseInfoRecheck()
            : base(m_AllUsersPublicFolder + "\\Documents\\" + _CompanyLabel + "\\UAS\\license.xml")
        {
            // Written into the Note element if the file has to be created.
            m_additionalNote = "Licence information";
        }

        /// <summary>
        /// Constructor that opens given XML file
        /// </summary>
        /// <param name="fullFileName"></param>
        public XMLLicenseInfoRecheck(string fullFileName)
            : base(fullFileName)
        {
            // Same note as the default constructor, so a created file looks the same whichever
            // path was given.
            m_additionalNote = "Licence information";
        }

        /// <summary>
        /// Open configuration XML file
        /// </summary>
        public override void OpenDocument()
        {
            try
            {
                // Only a missing directory or a missing file leads to a new document. Any other
                // load failure, such as malformed XML or denied access, reaches the caller
                // unchanged.
                m_xmlDoc.Load(p_FileName);
                Log.Instance.LogMsg("Opening XML file " + p_FileName, Log.Level.Verbose);
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                //if not existing exception, create a new file
                Log.Instance.LogMsg("XML file " + p_FileName + "not found", Log.Level.Warning);
                try
                {
                    // The new document is saved at once, so the next load finds a file.
                    CreateNewDocument();
                }
                catch
                {
                    // If creating also fails, the caller gets a plain Exception with the original
                    // not-found message. The creation error itself is only logged inside
                    // CreateNewXML.
                    throw new Exception(e.Message);
                }
            }
            catch (System.IO.FileNotFoundException e)
            {
                //if not existing exception, create a new file
                Log.Instance.LogMsg("XML file " + p_FileName + "not found", Log.Level.Warning);
                try
                {
                    CreateNewDocument();
                }
                catch
                {
                    // Same handling as for a missing directory.
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Creates new file if it does not exist
        /// </summary>
        public void CreateNewDocument()
        {
            Log.Instance.LogMsg("Creating new XML file " + p_FileName, Log.Level.Warning);
            // A fresh XmlDocument is needed because CreateNewXML appends a declaration and a root
            // element, and an XmlDocument accepts only one of each.
            m_xmlDoc = new XmlDocument();
            CreateNewXML();
        }

        /// <summary>
        /// Load dealer license info structure from current XML
        /// </summary>
        public void LoadDealerLicenceParameters(ref LicenseInfoRecheck li)
        {
            //load all licence params
            try
            {
                // li is passed by ref, so the assignment reaches the caller's variable even if
                // LicenseInfoRecheck is a value type. Read errors are logged and swallowed, and
                // the field keeps whatever it held before the call.
                li.p_DealerLicenseNr = ReadSubElement(m_licenseDealerElement, m_licenseDealerLicenseNr);

            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading dealer license parameters: " + e.Message, Log.Level.Error);
            }

            //success
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }
        
        /// <summary>
        /// Load static license info structure from current XML
        /// </summary>
        public void LoadStaticLicenceParameters(ref LicenseInfoRecheck li)
        {
            //load all licence params
            try
            {
                // Same pattern as the dealer read: on error the field keeps its previous value and
                // the caller is not told.
                li.p_StaticLicenseNr = ReadSubElement(m_licenseStaticElement, m_licenseStaticLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading static license parameters: " + e.Message, Log.Level.Error);
            }

            //success
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
            
        }
        
        /// <summary>
        /// Load MINENOR static license info structure from current XML
        /// </summary>
        public void LoadStaticMINENORLicenceParameters(ref LicenseInfoRecheck li)
        {
            //load all licence params
            try
            {
                // MINENOR editions are kept under their own elements, separate from the plain
                // trending, analysis and network licenses.
                li.p_StaticMINENORLicenseNr = ReadSubElement(m_licenseStaticMINENORElement, m_licenseStaticMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading static MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            //success
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Load dynamic license info structure from current XML
        /// </summary>
        public void LoadDynamicLicenceParameters(ref LicenseInfoRecheck li)
        {
            //load all licence params
            try
            {
                li.p_DynamicLicenseNr = ReadSubElement(m_licenseDynamicElement, m_licenseDynamicLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading dynamic license parameters: " + e.Message, Log.Level.Error);
            }

            //success
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }   

        /// <summary>
        /// Load MINENOR dynamic license info structure from current XML
        /// </summary>
        public void LoadDynamicMINENORLicenceParameters(ref LicenseInfoRecheck li)
        {
            //load all licence params
            try
            {
                li.p_DynamicMINENORLicenseNr = ReadSubElement(m_licenseDynamicMINENORElement, m_licenseDynamicMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading dynamic MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            //success
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Load development license info structure from current XML
        /// </summary>
        public void LoadDevelopmentLicenceParameters(ref LicenseInfoRecheck li)
        {
            //load all licence params
            try
            {
                li.p_DevelopmentLicenseNr = ReadSubElement(m_licenseDevelopmentElement, m_licenseDevelopmentLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading development license parameters: " + e.Message, Log.Level.Error);
            }

            //success
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }  
        
        /// <summary>
        /// Load static network license info structure from current XML
        /// </summary>
        public void LoadStaticNetworkLicenceParameters(ref LicenseInfoRecheck li)
        {
            //load all licence params
            try
            {
                li.p_StaticNetworkLicenseNr = ReadSubElement(m_licenseStaticNetworkElement, m_licenseStaticNetworkLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading static network license parameters: " + e.Message, Log.Level.Error);
            }

            //success
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Load MINENOR static network license info structure from current XML
        /// </summary>
        public void LoadStaticNetworkMINENORLicenceParameters(ref LicenseInfoRecheck li)
        {
            //load all licence params
            try
            {
                li.p_StaticNetworkMINENORLicenseNr = ReadSubElement(m_licenseStaticNetworkMINENORElement, m_licenseStaticNetworkMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading static network MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            //success
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }
        
        /// <summary>
        /// Load dynamic network license info structure from current XML
        /// </summary>
        public void LoadDynamicNetworkLicenceParameters(ref LicenseInfoRecheck li)
        {
            //load all licence params
            try
            {
                li.p_DynamicNetworkLicenseNr = ReadSubElement(m_licenseDynamicNetworkElement, m_licenseDynamicNetworkLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading dynamic network license parameters: " + e.Message, Log.Level.Error);
            }

            //success
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }   

        /// <summary>
        /// Load MINENOR dynamic network license info structure from current XML
        /// </summary>
        public void LoadDynamicNetworkMINENORLicenceParameters(ref LicenseInfoRecheck li)
        {
            //load all licence params
            try
            {
                li.p_DynamicNetworkMINENORLicenseNr = ReadSubElement(m_licenseDynamicNetworkMINENORElement, m_licenseDynamicNetworkMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading dynamic network MINENOR license parameters: " + e.Message, Log.Level.Error);
            }

            //success
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }   
        
        /// <summary>
        /// Load license info structure from current XML
        /// </summary>
        public void LoadLicenceParameters(ref LicenseInfoRecheck li)
        {
            //load all licence params
            try
            {
                // The four reads share one try. A failure stops the remaining reads: earlier
                // fields are already updated, while the failing one and those after it keep their
                // old values.
                li.p_Company = ReadSubElement(m_licenseElement, m_licenseCompanyName);
                li.p_Username = ReadSubElement(m_licenseElement, m_licenseUsername);
                li.p_HardwareCode = ReadSubElement(m_licenseElement, m_licenseHwCode);
                li.p_SerialNr = ReadSubElement(m_licenseElement, m_licenseSerialNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading license parameters: " + e.Message, Log.Level.Error);
            }

            //success
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);

        }

        /// <summary>
        /// Save the dealer license data structure into currently opened XML file
        /// </summary>
        public void StoreDealerLicenceParameters(LicenseInfoRecheck li)
        {
           //save all licence params
            try
            {
                // Write errors are only logged. The caller cannot tell whether the value reached
                // the document.
                WriteSubElement(m_licenseDealerElement, m_licenseDealerLicenseNr, li.p_DealerLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing dealer license parameters: " + e.Message, Log.Level.Error);
            }
            // Logged whether or not the write succeeded. ToString lists the element names, not the
            // stored numbers, so no license value goes into this log.
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Save the static license data structure into currently opened XML file
        /// </summary>
        public void StoreStaticLicenceParameters(LicenseInfoRecheck li)
        {
           //save all licence params
            try
            {
                WriteSubElement(m_licenseStaticElement, m_licenseStaticLicenseNr, li.p_StaticLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing static license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }  
        
        /// <summary>
        /// Save the static MINENOR license data structure into currently opened XML file
        /// </summary>
        public void StoreStaticMINENORLicenceParameters(LicenseInfoRecheck li)
        {
           //save all licence params
            try
            {
                WriteSubElement(m_licenseStaticMINENORElement, m_licenseStaticMINENORLicenseNr, li.p_StaticMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing static MINENOR license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Save the dynamic license data structure into currently opened XML file
        /// </summary>
        public void StoreDynamicLicenceParameters(LicenseInfoRecheck li)
        {
           //save all licence params
            try
            {
                WriteSubElement(m_licenseDynamicElement, m_licenseDynamicLicenseNr, li.p_DynamicLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing dynamic license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Save the dynamic MINENOR license data structure into currently opened XML file
        /// </summary>
        public void StoreDynamicMINENORLicenceParameters(LicenseInfoRecheck li)
        {
           //save all licence params
            try
            {
                WriteSubElement(m_licenseDynamicMINENORElement, m_licenseDynamicMINENORLicenseNr, li.p_DynamicMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing dynamic MINENOR license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Save the development license data structure into currently opened XML file
        /// </summary>
        public void StoreDevelopmentLicenceParameters(LicenseInfoRecheck li)
        {
           //save all licence params
            try
            {
                WriteSubElement(m_licenseDevelopmentElement, m_licenseDevelopmentLicenseNr, li.p_DevelopmentLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing development license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }
        
        /// <summary>
        /// Save the static network license data structure into currently opened XML file
        /// </summary>
        public void StoreStaticNetworkLicenceParameters(LicenseInfoRecheck li)
        {
           //save all licence params
            try
            {
                WriteSubElement(m_licenseStaticNetworkElement, m_licenseStaticNetworkLicenseNr, li.p_StaticNetworkLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing static network license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Save the static MINENOR network license data structure into currently opened XML file
        /// </summary>
        public void StoreStaticNetworkMINENORLicenceParameters(LicenseInfoRecheck li)
        {
           //save all licence params
            try
            {
                WriteSubElement(m_licenseStaticNetworkMINENORElement, m_licenseStaticNetworkMINENORLicenseNr, li.p_StaticNetworkMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing static network MINENOR license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }
        
        /// <summary>
        /// Save the dynamic network license data structure into currently opened XML file
        /// </summary>
        public void StoreDynamicNetworkLicenceParameters(LicenseInfoRecheck li)
        {
           //save all licence params
            try
            {
                WriteSubElement(m_licenseDynamicNetworkElement, m_licenseDynamicNetworkLicenseNr, li.p_DynamicNetworkLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing dynamic network license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Save the dynamic network MINENOR license data structure into currently opened XML file
        /// </summary>
        public void StoreDynamicNetworkMINENORLicenceParameters(LicenseInfoRecheck li)
        {
           //save all licence params
            try
            {
                WriteSubElement(m_licenseDynamicNetworkMINENORElement, m_licenseDynamicNetworkMINENORLicenseNr, li.p_DynamicNetworkMINENORLicenseNr);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing dynamic network MINENOR license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }
        
        /// <summary>
        /// save the license param structure into currently opened XML file
        /// </summary>
        public void StoreLicenceParameters(LicenseInfoRecheck li)
        {
           //save all licence params
            try
            {
                // The four writes share one try. A failure stops the rest, and the fields written
                // before it stay in the document.
                WriteSubElement(m_licenseElement, m_licenseSerialNr,li.p_SerialNr);
                WriteSubElement(m_licenseElement, m_licenseHwCode,li.p_HardwareCode);
                WriteSubElement(m_licenseElement, m_licenseUsername,li.p_Username);
                WriteSubElement(m_licenseElement, m_licenseCompanyName,li.p_Company);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error writing license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);

        }
        

        /// <summary>
        /// Create new XML document within this class
        /// </summary>
        protected override void CreateNewXML()
        {
            //create <RootLicenseDocument> element
            XmlElement rootElement;

            string tempStr = "new XML header: ";
            try
            {
                // The declaration must come before the root element, so it is appended first.
                XmlDeclaration declarationNode = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(declarationNode);

                // <RootLicenseDocument>
                rootElement = m_xmlDoc.CreateElement(m_rootElement);
                // DateTime.Now.ToString() uses the current culture, so the stored time text
                // depends on the machine's regional settings.
                XmlElement xmlTime = m_xmlDoc.CreateElement("Time");
                xmlTime.InnerText = DateTime.Now.ToString();
                // On the still-empty root, LastChild is null, and InsertAfter with a null
                // reference inserts at the start. Each later insert goes after the last child,
                // which keeps Time before Note.
                rootElement.InsertAfter(xmlTime, rootElement.LastChild);
                tempStr += "Time "+xmlTime.InnerText;

                // <Note>License parameters</Note>
                xmlTime = m_xmlDoc.CreateElement("Note");
                xmlTime.InnerText = m_additionalNote;
                rootElement.InsertAfter(xmlTime, rootElement.LastChild);
                tempStr += "Note "+xmlTime.InnerText;

                // </RootLicenseDocument>
                m_xmlDoc.AppendChild(rootElement);
                rootElement = m_xmlDoc.DocumentElement;

                if (!Directory.Exists( p_FileName ))
                {
                    // CreateDirectory creates every missing level of the path and does nothing if
                    // it already exists, so the first save on a new machine can succeed.
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName( p_FileName ));
                }
                m_xmlDoc.Save(p_FileName);
                
            }
            catch (Exception e)
            {
                // The header text built so far shows which step was reached. Only the message is
                // carried on to the caller, not the original exception type.
                Log.Instance.LogMsg("Error in CreateNewXML (" + tempStr + "): " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
            Log.Instance.LogMsg(tempStr, Log.Level.Warning);
        }


        /// <summary>
        /// Returns description string which containes the settings
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Lists the XML element names used for each value, not the values read from the file.
            string s;
            s = "XMLAppConfig: ";
            s = s + "DealerLicenceNr " + m_licenseDealerLicenseNr;
            s = s + ", TrendingLicenceNr " + m_licenseStaticLicenseNr;
            s = s + ", TrendingMINENORLicenceNr " + m_licenseStaticMINENORLicenseNr;
            s = s + ", AnalysisLicenceNr " + m_licenseDynamicLicenseNr;
            s = s + ", AnalysisMINENORLicenceNr " + m_licenseDynamicMINENORLicenseNr;
            s = s + ", StaticNetworkLicenceNr " + m_licenseStaticNetworkLicenseNr;
            s = s + ", StaticNetworkMINENORLicenceNr " + m_licenseStaticNetworkMINENORLicenseNr;
            s = s + ", DynamicNetworkLicenceNr " + m_licenseDynamicNetworkLicenseNr;
            s = s + ", DynamicNetworkMINENORLicenceNr " + m_licenseDynamicNetworkMINENORLicenseNr;
            s = s + ", SerialNr " + m_licenseSerialNr;
            s = s + ", HardwareCode " + m_licenseHwCode;
            s = s + ", Username " + m_licenseUsername;
            s = s + ", Company " + m_licenseCompanyName;
            return s;
        }
    }
}
