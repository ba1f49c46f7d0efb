/*
 * Reports this device's identity and software versions to an update service and reads back where
 * its update images are stored. A constructor collects the license number, serial number, hardware
 * code, PCB data and component versions, either from arguments or from an XMLDeviceInfo and the
 * license file. GetXMLFile sends these as a form POST, using the proxy from the system
 * configuration if one is set, and keeps the raw reply. ParseXMLParameters must run after that, or
 * after p_XMLResponse is set. It turns the reply into server and login fields, per-component path
 * and file names, and three FTPFile lists, which callers read through the properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Xml;
using System.Reflection;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.XML;
using RentaZo.Base_Classes.License;
using RentaZo.SystemConfig;

namespace RentaZo.Device.Update
{
    /// <summary>
    /// The fields from m_licenseNr through m_ubootVersion, plus m_updaterVersion, are what
    /// GetXMLFile sends; m_xml holds the raw reply; the rest, including m_customerMsg, are filled
    /// from that reply by ParseXMLParameters.
    /// </summary>
    class WebConnection
    {
        /// <summary>
        /// License number sent to the service; the XMLDeviceInfo constructor picks it from the
        /// license file, falling back to a fixed value.
        /// </summary>
        private string m_licenseNr;
        private string m_serialNr;
        private string m_hardwareNr;
        private string m_pcbNr;
        private string m_pcbId;
        private string m_eqNr;
        private string m_pcbIssue;
        private string m_kernelVersion;
        private string m_fpgaVersion;
        private string m_ubootVersion;
        private string m_firmwareVersion;
        /// <summary>
        /// Raw reply body from GetXMLFile; it is the only input ParseXMLParameters reads.
        /// </summary>
        private string m_xml;
        /// <summary>
        /// Set from the reply's "message" element; ClearParameters does not reset it, so a reply
        /// without that element keeps the earlier message.
        /// </summary>
        private string m_customerMsg;

        /// <summary>
        /// License number as echoed in the reply ("licence_nr"); used only in ToString and never
        /// sent back, unlike m_licenseNr.
        /// </summary>
        private string m_license;
        private string m_server;
        private string m_username;
        private string m_passwd;
        private string m_firmwarePath;
        private string m_firmwareFilename;
        private string m_kernelPath;
        private string m_kernelFilename;
        private string m_fpgaPath;
        private string m_fpgaFilename;
        private string m_ubootPath;
        private string m_ubootFilename;

        /// <summary>
        /// All three lists stay null until ParseXMLParameters has loaded a reply; each later parse
        /// replaces them with new lists.
        /// </summary>
        List<FTPFile> m_libImagesList;
        List<FTPFile> m_programImagesList;
        List<FTPFile> m_tarImagesList;

        //temp variable
        private string m_updaterVersion;

        /// <summary>
        /// Every GetXMLFile call POSTs to this address.
        /// </summary>
        private string m_url = "http://updates.example/license/Service/DeviceUpdateRequest.php";

        /// <summary>
        /// Builds the request data from plain arguments with fixed license, serial and hardware
        /// values. m_ubootVersion is never set here, so the ubootVersion field goes out empty, and
        /// the updater version sent is "3".
        /// </summary>
        public WebConnection(string pcbId, string pcbNr, string eqNr, string pcbIssue, string firmwareVersion, string fpgaVersion, string kernelVersion)
        {
            string log = "";
            log = "WebConnection:";
            log += " pcbNr " + pcbNr;
            log += " pcbId " + pcbId;
            log += " eqNr " + eqNr;
            log += " pcbIssue " + pcbIssue;
            log += " firmwareVersion " + firmwareVersion;
            log += " fpgaVersion " + fpgaVersion;
            log += " kernelVersion " + kernelVersion;
            Log.Instance.LogMsg(log, Log.Level.Verbose);

            // The same three fixed values are the fallback in the other constructor when the
            // license file cannot be read.
            m_licenseNr = "1234";
            m_serialNr = "4567";
            m_hardwareNr = "98765";

            m_pcbNr = pcbNr;
            m_pcbId = pcbId;
            m_eqNr = eqNr;
            m_pcbIssue = pcbIssue;

            m_kernelVersion = kernelVersion;
            m_firmwareVersion = firmwareVersion;
            m_fpgaVersion = fpgaVersion;

            m_updaterVersion = "3";
        }

        /// <summary>
        /// Builds the request data from the license file and the device info. Serial number and
        /// hardware code come from the license file, not from di; board and version fields come
        /// from di; the updater version sent is "4".
        /// </summary>
        public WebConnection(XMLDeviceInfo di)
        {
            //Ask the license stuff
            XMLLicenseInfo parser;
            LicenseInfo license;

            // Any exception in this block, including one after serial and hardware were already
            // read, resets all three license values to the fixed fallbacks.
            try
            {
                parser = new XMLLicenseInfo();
                license = new LicenseInfo();

                // OpenDocument must run before the Load calls, which read from the opened document
                // into the same LicenseInfo object.
                parser.OpenDocument();
                // Parameters serial number and hardware code
                // may be different from the ones persisted in device info file 
                // in case of exchanging electronics.
                parser.LoadLicenceParameters(ref license);
                m_serialNr = license.p_SerialNr;
                m_hardwareNr = license.p_HardwareCode;

                // Check the license description
                m_licenseNr = "1234";
                parser.LoadDealerLicenceParameters(ref license);
                parser.LoadStaticLicenceParameters(ref license);
                parser.LoadStaticMINENORLicenceParameters(ref license);
                parser.LoadDynamicLicenceParameters(ref license);
                parser.LoadDynamicMINENORLicenceParameters(ref license);
                parser.LoadStaticNetworkLicenceParameters(ref license);
                parser.LoadDynamicNetworkLicenceParameters(ref license);
                // The checks run in a fixed order and each later non-null license number
                // overwrites the earlier one, so the last kind present wins. Example: with both a
                // dealer and a static license number present, the static one is sent; with none
                // present, "1234" stays.
                if (license.p_DealerLicenseNr != null)
                {
                    m_licenseNr = license.p_DealerLicenseNr;
                }
                if (license.p_StaticLicenseNr != null)
                {
                    parser.LoadStaticLicenceParameters(ref license);
                    m_licenseNr = license.p_StaticLicenseNr;
                }
                if (license.p_StaticMINENORLicenseNr != null)
                {
                    parser.LoadStaticMINENORLicenceParameters(ref license);
                    m_licenseNr = license.p_StaticMINENORLicenseNr;
                }
                if (license.p_DynamicLicenseNr != null)
                {
                    parser.LoadDynamicLicenceParameters(ref license);
                    m_licenseNr = license.p_DynamicLicenseNr;
                }
                if (license.p_DynamicMINENORLicenseNr != null)
                {
                    parser.LoadDynamicMINENORLicenceParameters(ref license);
                    m_licenseNr = license.p_DynamicMINENORLicenseNr;
                }
                if (license.p_StaticNetworkLicenseNr != null)
                {
                    parser.LoadStaticNetworkLicenceParameters(ref license);
                    m_licenseNr = license.p_StaticNetworkLicenseNr;
                }
                if (license.p_StaticNetworkMINENORLicenseNr != null)
                {
                    parser.LoadStaticNetworkMINENORLicenceParameters(ref license);
                    m_licenseNr = license.p_StaticNetworkMINENORLicenseNr;
                }
                if (license.p_DynamicNetworkLicenseNr != null)
                {
                    parser.LoadDynamicNetworkLicenceParameters(ref license);
                    m_licenseNr = license.p_DynamicNetworkLicenseNr;
                }
                if (license.p_DynamicNetworkMINENORLicenseNr != null)
                {
                    parser.LoadDynamicNetworkMINENORLicenceParameters(ref license);
                    m_licenseNr = license.p_DynamicNetworkMINENORLicenseNr;
                }
            }
            catch (Exception LicEx)
            {
                // The error is logged but not rethrown, so construction continues and the request
                // is still sent with the fallback values.
                Log.Instance.LogMsg("Could not load correct license parameters: " + LicEx.Message, Log.Level.Error);
                m_licenseNr = "1234";
                m_serialNr = "4567";
                m_hardwareNr = "98765";
            }

            // These copies sit outside the try, so a null di throws here even if the license part
            // succeeded.
            m_pcbNr = di.p_PCBNr;
            m_pcbId = di.p_PCBId;
            m_pcbIssue = di.p_PCBIssue;
            m_eqNr = di.p_eqNr;
            m_kernelVersion = di.p_kernelVersion;
            m_firmwareVersion = di.p_firmwareVersion;
            m_fpgaVersion = di.p_fpgaVersion;
            m_ubootVersion = di.p_ubootVersion;

            m_updaterVersion = "4";
            
            string log = "";
            log = "WebConnection:";
            log += " pcbNr " + m_pcbNr;
            log += " pcbId " + m_pcbId;
            log += " eqNr " + m_eqNr;
            log += " pcbIssue " + m_pcbIssue;
            log += " firmwareVersion " + m_firmwareVersion;
            log += " fpgaVersion " + m_fpgaVersion;
            log += " kernelVersion " + m_kernelVersion;
            log += " ubootVersion " + m_ubootVersion;
            Log.Instance.LogMsg(log, Log.Level.Verbose);
        }

        /// <summary>
        /// Builds a form-encoded body from the request fields, POSTs it, and stores the whole reply
        /// text in m_xml. A WebException is rethrown as a plain Exception whose message adds a hint
        /// about connection or proxy settings. Any other exception is logged and rethrown with only
        /// its message, so the original exception type is not kept.
        /// </summary>
        public void GetXMLFile()
        {
            try
            {
                ASCIIEncoding encoding = new ASCIIEncoding();
                // Values are inserted without URL escaping, so the form parses as intended only
                // while no value contains '&' or '='; a null field becomes an empty value such as
                // "pcbId=".
                string postData = string.Format("licenseNr={0}", m_licenseNr);
                postData += string.Format("&updaterVersion={0}", m_updaterVersion);
                postData += string.Format("&softwareVersion={0}", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                postData += string.Format("&serialNr={0}", m_serialNr);
                postData += string.Format("&hardwareNr={0}", m_hardwareNr);
                postData += string.Format("&pcbId={0}", m_pcbId);
                postData += string.Format("&pcbNr={0}", m_pcbNr);
                postData += string.Format("&eqNr={0}", m_eqNr);
                postData += string.Format("&pcbIssue={0}", m_pcbIssue);
                postData += string.Format("&kernelVersion={0}", m_kernelVersion);
                postData += string.Format("&firmwareVersion={0}", m_firmwareVersion);
                postData += string.Format("&fpgaVersion={0}", m_fpgaVersion);
                postData += string.Format("&ubootVersion={0}", m_ubootVersion);

                // ASCII gives one byte per character, so the byte count equals the string length;
                // any non-ASCII character is sent as '?'.
                byte[] data = encoding.GetBytes(postData);

                Log.Instance.LogMsg("Trying to connect to " + m_url, Log.Level.Verbose);
                HttpWebRequest WebRequest = (HttpWebRequest)System.Net.WebRequest.Create(m_url);

                //get proxy setup
                SysConfigBusinessLogic sysConfigUAS = new SysConfigBusinessLogic();

                //For connection through proxy
                if( sysConfigUAS.ProxySetting != null && sysConfigUAS.ProxySetting.ProxySettingsEnabled == true )
                {
                    // A port value that cannot be converted to an integer falls back to 8080.
                    int port;
                    try
                    {
                        port = Convert.ToInt32(sysConfigUAS.ProxySetting.Port);
                    }
                    catch
                    {
                        port = 8080;       //Default port number
                    }

                    System.Net.WebProxy myProxy = new System.Net.WebProxy(sysConfigUAS.ProxySetting.Address, port);
                    WebRequest.Proxy = myProxy;
                    if( sysConfigUAS.ProxySetting.AuthenticationEnabled )
                    {
                        // Credentials are attached only when proxy authentication is enabled;
                        // otherwise the proxy is used without login.
                        WebRequest.Proxy.Credentials = new System.Net.NetworkCredential(sysConfigUAS.ProxySetting.UserName, sysConfigUAS.ProxySetting.Password, sysConfigUAS.ProxySetting.Domain);
                    }
                }

                WebRequest.Method = "POST";
                WebRequest.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must be set before GetRequestStream and must match the bytes
                // written, or the request fails.
                WebRequest.ContentLength = data.Length;
                Stream newStream = WebRequest.GetRequestStream();
                newStream.Write(data, 0, data.Length);
                newStream.Close();

                // HttpWebRequest throws a WebException for error status codes, so those end in the
                // connection-problem branch below.
                HttpWebResponse myWebResponse = (HttpWebResponse)WebRequest.GetResponse();
                Stream myStream = myWebResponse.GetResponseStream();

                //Read the content
                StreamReader readimageStream = new StreamReader(myStream);
                // The reply is read in chunks of up to 256 characters until Read returns 0.
                // Example: a 600-character reply arrives as 256 + 256 + 88 characters.
                char[] read = new char[256];

                // Read 256 chars from respond stream
                int count = readimageStream.Read(read, 0, 256);
                string imageString = "";
                Log.Instance.LogMsg("WebConnection gathering data", Log.Level.Verbose);
                while (count > 0)
                {
                    imageString += new String(read,0,count);
                    count = readimageStream.Read(read, 0, 256);
                }

                readimageStream.Close();
                myStream.Close();
                myWebResponse.Close();

                // m_xml changes only when the whole transfer succeeds; on any failure it keeps its
                // earlier value.
                m_xml = imageString;
                Log.Instance.LogMsg("WebConnection response received: " + m_xml.Length + " chars", Log.Level.Verbose);
            }
            catch (WebException we)
            {
                throw new Exception(we.Message + "\n\n\nIt seems you have a connection problem,\nor maybe should define Proxy parameters under UAS options.");
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("WebConnection transfer error: " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Needs m_xml to hold XML; LoadXml throws on null or malformed text, and that is logged
        /// and rethrown. Because loading comes before ClearParameters, a bad reply leaves all
        /// earlier parsed values and lists unchanged. XmlResolver is null so no external DTD or
        /// entity is fetched while loading.
        /// </summary>
        public void ParseXMLParameters()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(m_xml);

                // Clear the parameters
                ClearParameters();

                // Create images list
                m_libImagesList = new List<FTPFile>();
                // Fresh lists mean image entries never pile up across repeated parses.
                m_programImagesList = new List<FTPFile>();
                m_tarImagesList = new List<FTPFile>();
   
                // Matches only a root element named FTPInfo, so the loop runs once or not at all;
                // with another root, every field stays null and all three lists stay empty.
                foreach (XmlNode node in doc.SelectNodes("/FTPInfo"))
                {
                    // The indexer returns the first child element with that exact, case-sensitive
                    // name; a missing element leaves the field null after ClearParameters.
                    if (node["licence_nr"] != null)
                    {
                        m_license = node["licence_nr"].InnerText;
                    }
                    if (node["server"] != null)
                    {
                        m_server = node["server"].InnerText;
                    }
                    if (node["username"] != null)
                    {
                        m_username = node["username"].InnerText;
                    }
                    if (node["passwd"] != null)
                    {
                        m_passwd = node["passwd"].InnerText;
                    }
                    if (node["fpgaPath"] != null)
                    {
                        m_fpgaPath = node["fpgaPath"].InnerText;
                    }
                    if (node["fpgaFileName"] != null)
                    {
                        m_fpgaFilename = node["fpgaFileName"].InnerText;
                    }
                    if (node["kernelPath"] != null)
                    {
                        m_kernelPath = node["kernelPath"].InnerText;
                    }
                    if (node["kernelFileName"] != null)
                    {
                        m_kernelFilename = node["kernelFileName"].InnerText;
                    }
                    if (node["firmwarePath"] != null)
                    {
                        m_firmwarePath = node["firmwarePath"].InnerText;
                    }
                    if (node["firmwareFileName"] != null)
                    {
                        m_firmwareFilename = node["firmwareFileName"].InnerText;
                    }
                    if (node["ubootPath"] != null)
                    {
                        m_ubootPath = node["ubootPath"].InnerText;
                    }
                    if (node["ubootFileName"] != null)
                    {
                        m_ubootFilename = node["ubootFileName"].InnerText;
                    }
                    if (node["message"] != null)
                    {
                        m_customerMsg = node["message"].InnerText;
                    }
                    // "*" from the document selects its root element, which here is the same
                    // FTPInfo node, so the scan below walks FTPInfo's direct children.
                    XmlNodeList xmlnode = doc.SelectNodes("*");

                    foreach (XmlNode xn in xmlnode)
                    {
                        for (int j = 0; j < xn.ChildNodes.Count; j++)
                        {
                            // Each libImage under libImages becomes one FTPFile, in document
                            // order. Example:
                            // <libImage><libPath>/lib</libPath><libFileName>a.so</libFileName></libImage>
                            // gives file path "/lib" and name "a.so". An entry lacking either
                            // child keeps null for that property, and a repeated child overwrites
                            // the earlier one.
                            if (xn.ChildNodes[j].Name == "libImages")
                            {
                                for (int k = 0; k < xn.ChildNodes[j].ChildNodes.Count; k++)
                                {
                                    if (xn.ChildNodes[j].ChildNodes[k].Name == "libImage")
                                    {
                                        FTPFile f = new FTPFile();
                                        for (int l = 0; l < xn.ChildNodes[j].ChildNodes[k].ChildNodes.Count; l++)
                                        {
                                            if (xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].Name == "libPath")
                                                f.p_filePath = xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].InnerText;
                                            else if (xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].Name == "libFileName")
                                                f.p_fileName = xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].InnerText;
                                        }
                                        m_libImagesList.Add(f);
                                    }
                                }
                            }

                            // Same scheme as libImages, with programImage, programPath and
                            // programFileName.
                            if (xn.ChildNodes[j].Name == "programImages")
                            {
                                for (int k = 0; k < xn.ChildNodes[j].ChildNodes.Count; k++)
                                {
                                    if (xn.ChildNodes[j].ChildNodes[k].Name == "programImage")
                                    {
                                        FTPFile f = new FTPFile();
                                        for (int l = 0; l < xn.ChildNodes[j].ChildNodes[k].ChildNodes.Count; l++)
                                        {
                                            if (xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].Name == "programPath")
                                                f.p_filePath = xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].InnerText;
                                            else if (xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].Name == "programFileName")
                                                f.p_fileName = xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].InnerText;
                                        }
                                        m_programImagesList.Add(f);
                                    }
                                }
                            }

                            // Same scheme again, with tarImage, tarPath and tarFileName.
                            if (xn.ChildNodes[j].Name == "tarImages")
                            {
                                for (int k = 0; k < xn.ChildNodes[j].ChildNodes.Count; k++)
                                {
                                    if (xn.ChildNodes[j].ChildNodes[k].Name == "tarImage")
                                    {
                                        FTPFile f = new FTPFile();
                                        for (int l = 0; l < xn.ChildNodes[j].ChildNodes[k].ChildNodes.Count; l++)
                                        {
                                            if (xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].Name == "tarPath")
                                                f.p_filePath = xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].InnerText;
                                            else if (xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].Name == "tarFileName")
                                                f.p_fileName = xn.ChildNodes[j].ChildNodes[k].ChildNodes[l].InnerText;
                                        }
                                        m_tarImagesList.Add(f);
                                    }
                                }
                            }
                        }
                   }
                }
                // ToString masks the login fields, so the logged reply values show no credentials.
                Log.Instance.LogMsg("WebConnection xml parameters: " + ToString(), Log.Level.Verbose);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("WebConnection XML parse error: " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Lists the parsed reply values with username and password replaced by asterisks; the
        /// customer message and the image lists are not included.
        /// </summary>
        public override string ToString()
        {
            string output = "m_license = " + m_license;
            output += " m_server = " + m_server;
            output += " m_username = ******";
            output += " m_passwd = *******";
            output += " m_fpgaPath = " + m_fpgaPath;
            output += " m_fpgaFilename = " + m_fpgaFilename;
            output += " m_kernelPath = " + m_kernelPath;
            output += " m_kernelFilename = " + m_kernelFilename;
            output += " m_firmwarePath = " + m_firmwarePath;
            output += " m_firmwareFilename = " + m_firmwareFilename;
            output += " m_ubootPath = " + m_ubootPath;
            output += " m_ubootFilename = " + m_ubootFilename;
            
            return output;
        }
        //Clear all parameters
        void ClearParameters()
        {
            // Goes through the properties, which set the backing fields directly; m_license,
            // m_customerMsg and m_xml are left as they are.
            p_FirmwareFilename = null;
            p_FirmwarePath = null;
            p_KernelFilename = null;
            p_KernelPath = null;
            p_FpgaFilename = null;
            p_FpgaPath = null;
            p_UbootFilename = null;
            p_UbootPath = null;
            p_Server = null;
            p_Username = null;
            p_Password = null;
        }


        //Get/set functions
        public string p_Server
        {
            get { return m_server; }
            set { m_server = value;}
        }

        public string p_Password
        {
            // Holds the password exactly as received in the reply; only ToString hides it.
            get { return m_passwd; }
            set { m_passwd = value; }
        }
        public string p_Username
        {
            get { return m_username; }
            set { m_username = value; }
        }
        public string p_FirmwarePath
        {
            get { return m_firmwarePath; }
            set { m_firmwarePath = value; }
        }
        public string p_FirmwareFilename
        {
            get { return m_firmwareFilename; }
            set { m_firmwareFilename = value; }
        }
        public string p_KernelPath
        {
            get { return m_kernelPath; }
            set { m_kernelPath = value; }
        }
        public string p_KernelFilename
        {
            get { return m_kernelFilename; }
            set { m_kernelFilename = value; }
        }
        public string p_FpgaPath
        {
            get { return m_fpgaPath; }
            set { m_fpgaPath = value; }
        }
        public string p_FpgaFilename
        {
            get { return m_fpgaFilename; }
            set { m_fpgaFilename = value; }
        }
        public string p_UbootPath
        {
            get { return m_ubootPath; }
            set { m_ubootPath = value; }
        }
        public string p_UbootFilename
        {
            get { return m_ubootFilename; }
            set { m_ubootFilename = value; }
        }
        public string p_XMLResponse
        {
            // Setting this lets a caller supply a reply and run ParseXMLParameters without calling
            // GetXMLFile.
            get { return m_xml; }
            set { m_xml = value; }
        }
        public string p_customerMsg
        {
            get { return m_customerMsg; }
            set { m_customerMsg = value; }
        }
        public List<FTPFile> p_libImageList
        {
            get
            {
                // Null until the first successful parse; a list set through the setter is
                // discarded by the next parse.
                return m_libImagesList;
            }
            set
            {
                m_libImagesList = value;
            }
        }
        public List<FTPFile> p_programImageList
        {
            get
            {
                return m_programImagesList;
            }
            set
            {
                m_programImagesList = value;
            }
        }
        public List<FTPFile> p_tarImageList
        {
            get
            {
                return m_tarImagesList;
            }
            set
            {
                m_tarImagesList = value;
            }
        }
    }
}
