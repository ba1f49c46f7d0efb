/*
 * Asks a remote license service for update details and turns its XML reply into server, credential
 * and file values. The constructor reads the serial, hardware and license numbers from the local
 * license XML. GetXMLFile posts them, with OS and .NET details, over HTTP and stores the raw reply
 * in m_xml. ParseXMLParameters must run after that to fill the fields that the p_ properties
 * expose. Both public steps log failures and rethrow them as a plain Exception that carries the
 * message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using GARRALIA.SharedClasses;
using System.Xml;

namespace RentaZo.UASUpdate
{
    /// <summary>
    /// One instance holds both the request inputs and the parsed reply, so the same object is used
    /// for the post and then the parse.
    /// </summary>
    class UASWebConnection
    {
        /// <summary>
        /// Sent as licenseNr1 to licenseNr10 in this order: static, dynamic, development, dealer,
        /// static network, dynamic network, then the four MINENOR variants.
        /// </summary>
        private string m_licenseNr1;
        private string m_licenseNr2;
        private string m_licenseNr3;
        private string m_licenseNr4;
        private string m_licenseNr5;
        private string m_licenseNr6;
        private string m_licenseNr7;
        private string m_licenseNr8;
        private string m_licenseNr9;
        private string m_licenseNr10;
        private string m_serialNr;
        private string m_hardwareNr;
        /// <summary>
        /// Raw reply text, set by GetXMLFile only after the whole body has been read, or set
        /// directly through p_XMLResponse.
        /// </summary>
        private string m_xml;
        /// <summary>
        /// Filled from the message element; ClearParameters does not reset it, so a reply without
        /// that element keeps the earlier message.
        /// </summary>
        private string m_customerMsg;

        /// <summary>
        /// Parsed from the reply. m_license has no property here and appears only in ToString.
        /// </summary>
        private string m_license;
        private string m_server;
        private string m_username;
        private string m_passwd;
        private string m_uasPath;
        private string m_uasFileName;

        /// <summary>
        /// REST based webservice url
        /// </summary>
        private string m_url = "https://www.vendor.example/license/Service/UASUpdateRequest.php";

        /// <summary>
        /// Constructor
        /// </summary>
        public UASWebConnection()
        {
            try
            {
                RentaZo.Base_Classes.XML.XMLLicenseInfo licenseXml = new RentaZo.Base_Classes.XML.XMLLicenseInfo();
                RentaZo.Base_Classes.License.LicenseInfo licenseInfo = new RentaZo.Base_Classes.License.LicenseInfo();
                // The document must be opened before any Load call reads from it.
                licenseXml.OpenDocument();
                licenseXml.LoadLicenceParameters(ref licenseInfo);
                m_serialNr = licenseInfo.p_SerialNr;
                m_hardwareNr = licenseInfo.p_HardwareCode;
                // Each Load call fills more fields of the same licenseInfo through ref; the ten
                // license numbers are copied only after all six calls have run.
                licenseXml.LoadDealerLicenceParameters(ref licenseInfo);
                licenseXml.LoadStaticLicenceParameters(ref licenseInfo);
                licenseXml.LoadDynamicLicenceParameters(ref licenseInfo);
                licenseXml.LoadDevelopmentLicenceParameters(ref licenseInfo);
                licenseXml.LoadStaticNetworkLicenceParameters(ref licenseInfo);
                licenseXml.LoadDynamicNetworkLicenceParameters(ref licenseInfo);
                m_licenseNr1 = licenseInfo.p_StaticLicenseNr;
                m_licenseNr2 = licenseInfo.p_DynamicLicenseNr;
                m_licenseNr3 = licenseInfo.p_DevelopmentLicenseNr;
                m_licenseNr4 = licenseInfo.p_DealerLicenseNr;
                m_licenseNr5 = licenseInfo.p_StaticNetworkLicenseNr;
                m_licenseNr6 = licenseInfo.p_DynamicNetworkLicenseNr;
                m_licenseNr7 = licenseInfo.p_StaticMINENORLicenseNr;
                m_licenseNr8 = licenseInfo.p_StaticNetworkMINENORLicenseNr;
                m_licenseNr9 = licenseInfo.p_DynamicMINENORLicenseNr;
                m_licenseNr10 = licenseInfo.p_DynamicNetworkMINENORLicenseNr;
                // Leaves the path, file name, server, user name and password null on a fresh
                // instance.
                ClearParameters();
            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg("Could not load correct license parameters: " + exc.Message, Log.Level.Error);
                // Fixed literal values are assigned to the first license number, the serial and
                // the hardware code so the post can still be built; licenseNr2 to licenseNr10 stay
                // null and are formatted as empty text.
                m_licenseNr1 = "1234";
                m_serialNr = "4567";
                m_hardwareNr = "98765";
            }
        }

        /// <summary>
        /// Gets the XML file.
        /// </summary>
        public void GetXMLFile()
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream sr = null;
            StreamReader rd = null;
            Stream myWriter = null;

            try
            {
                // Create a public encoding
                ASCIIEncoding encoding = new ASCIIEncoding();

                // Create a string that can be used to pass parameters.
                string postData = string.Format("softwareVersion={0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Replace(".", ""));
                postData += string.Format("&serialNr={0}", m_serialNr);
                postData += string.Format("&hardwareCode={0}", m_hardwareNr);
                postData += string.Format("&licenseNr1={0}", m_licenseNr1);
                postData += string.Format("&licenseNr2={0}", m_licenseNr2);
                postData += string.Format("&licenseNr3={0}", m_licenseNr3);
                postData += string.Format("&licenseNr4={0}", m_licenseNr4);
                postData += string.Format("&licenseNr5={0}", m_licenseNr5);
                postData += string.Format("&licenseNr6={0}", m_licenseNr6);
                postData += string.Format("&licenseNr7={0}", m_licenseNr7);
                postData += string.Format("&licenseNr8={0}", m_licenseNr8);
                postData += string.Format("&licenseNr9={0}", m_licenseNr9);
                postData += string.Format("&licenseNr10={0}", m_licenseNr10);
                postData += string.Format("&softwareCode=UASKMUS");
                // Check OS parameters
                postData += string.Format("&osName={0}", OSVersionInfo.Name);
                postData += string.Format("&osEdition={0}", OSVersionInfo.Edition);
                postData += string.Format("&osSp={0}", OSVersionInfo.ServicePack);
                postData += string.Format("&osVersion={0}", OSVersionInfo.VersionString);
                postData += string.Format("&osBits={0}", OSVersionInfo.OSBitNum);

                // Get dotnet framworks
                List<String> dotnetVersions = DotNetVersionInfo.GetInstalledDotNetFrameworks();
                // Each installed framework adds its own dotnetVersions[] pair, so the key repeats;
                // an empty list adds none.
                foreach (string version in dotnetVersions)
                {
                     postData += string.Format("&dotnetVersions[]={0}", version);
                }

                
                // ContentLength below is taken from this byte array, not from the string length.
                byte[] data = encoding.GetBytes(postData);

                Log.Instance.LogMsg("Trying to connect to " + m_url, Log.Level.Verbose);
                request = (HttpWebRequest)WebRequest.Create(m_url);
                request.Accept = "*/*";

                // With no proxy setting, or with it disabled, the request keeps whatever proxy
                // WebRequest.Create gave it.
                RentaZo.SystemConfig.SysConfigBusinessLogic scbl = new RentaZo.SystemConfig.SysConfigBusinessLogic();
                if (scbl.ProxySetting != null)
                {
                    if (scbl.ProxySetting.ProxySettingsEnabled)
                    {
                        int port;
                        try
                        {
                            // If the stored port cannot be converted to an int, the catch uses
                            // port 8080 instead.
                            port = Convert.ToInt32(scbl.ProxySetting.Port);
                        }
                        catch
                        {
                            port = 8080;
                        }

                        WebProxy myProxy = new WebProxy(scbl.ProxySetting.Address, port);

                        request.Proxy = myProxy;

                        // Credentials are attached only when authentication is enabled, using the
                        // user name, password and domain from the same setting.
                        if (scbl.ProxySetting.AuthenticationEnabled)
                        {
                            request.Proxy.Credentials =
                                new NetworkCredential(
                                    scbl.ProxySetting.UserName,
                                    scbl.ProxySetting.Password,
                                    scbl.ProxySetting.Domain);
                        }
                    }
                }

                //timout, im milliseconds
                request.Timeout = (2000);
                // Timeout above bounds GetRequestStream and GetResponse, and ReadWriteTimeout
                // bounds each stream write and read; both are 2 seconds.
                request.ReadWriteTimeout = (2000);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // Must equal the number of bytes written to the request stream next.
                request.ContentLength = data.Length;
                myWriter = request.GetRequestStream();

                // Write the commands to the current stream.
                myWriter.Write(data, 0, data.Length);


                // Get response
                response = (HttpWebResponse)request.GetResponse();

                // get a stream of  the response
                sr = response.GetResponseStream();

                // Pipe the stream to a higher level stream reader with the required encoding format. 
                rd = new StreamReader(sr);
                
                // load the characters in a char array
                char[] readBuff = new char[256];
                
                // read the number of available characters
                int count = rd.Read(readBuff, 0, 256);
                
                // save info in data string
                string totalData = "";

                // Log transmission
                Log.Instance.LogMsg("WebConnection gathering data", Log.Level.Verbose);

                // Read returns 0 only at the end of the stream, so a 600-character reply is read
                // as 256, 256 and then 88 characters before the loop stops.
                while (count > 0)
                {

                    // append the num. of read characters
                    totalData += new String(readBuff, 0, count);

                    // and read further
                    count = rd.Read(readBuff, 0, 256);
                }
                // m_xml changes only after a complete read; if any exception occurs, the earlier
                // value stays.
                m_xml = totalData;
                Log.Instance.LogMsg("WebConnection response received, length: " + m_xml.Length, Log.Level.Verbose);
            }
            catch (WebException exc)
            {
                // Connection and HTTP errors are not logged here; they are rethrown with a hint
                // about proxy settings added to the message.
                throw new Exception(exc.Message + "\n\n\nIt seems you have a connection problem,\nor maybe should define Proxy parameters under UAS options.");
            }
            catch (Exception exc)
            {
                // Any other error is logged, then rethrown as a new Exception that carries only
                // the message text.
                Log.Instance.LogMsg("WebConnection transfer error: " + exc.Message, Log.Level.Error);
                throw new Exception(exc.Message);
            }
            finally
            {
                // Runs whether or not the transfer succeeded; each object is closed only if it was
                // created before the point of failure.
                if (response != null)
                    response.Close();

                if (request != null)
                    request.Abort();

                if (myWriter != null)
                    myWriter.Close();

                if (rd != null)
                    rd.Close();

                if (sr != null)
                    sr.Close();
            }
        }
        /// <summary>
        /// Parses the XML parameters.
        /// </summary>
        public void ParseXMLParameters()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities that the reply refers to are not
                // fetched.
                doc.XmlResolver = null;
                // If m_xml is not well-formed XML, LoadXml throws before ClearParameters runs, so
                // the values from an earlier parse survive.
                doc.LoadXml(m_xml);
                // After this, an element missing from the reply leaves its field null; m_license
                // and m_customerMsg are not cleared.
                ClearParameters();

                // Matches only a document element named UASUpdateInfo, so the loop runs at most
                // once; any other root leaves the cleared fields null.
                foreach (XmlNode UASUpdateNode in doc.SelectNodes("/UASUpdateInfo"))
                {
                    // The indexer returns the first child element with that name, or null, so each
                    // missing tag is skipped.
                    if (UASUpdateNode["licence_nr"] != null)
                    {
                        m_license = UASUpdateNode["licence_nr"].InnerText;
                    }

                    if (UASUpdateNode["server"] != null)
                    {
                        m_server = UASUpdateNode["server"].InnerText;
                    }

                    if (UASUpdateNode["username"] != null)
                    {
                        m_username = UASUpdateNode["username"].InnerText;
                    }

                    if (UASUpdateNode["passwd"] != null)
                    {
                        m_passwd = UASUpdateNode["passwd"].InnerText;
                    }

                    if (UASUpdateNode["uasPath"] != null)
                    {
                        m_uasPath = UASUpdateNode["uasPath"].InnerText;
                    }

                    if (UASUpdateNode["uasFileName"] != null)
                    {
                        m_uasFileName = UASUpdateNode["uasFileName"].InnerText;
                    }

                    if (UASUpdateNode["message"] != null)
                    {
                        m_customerMsg = UASUpdateNode["message"].InnerText;
                    }
                }
                Log.Instance.LogMsg("UASWebConnection xml parameters: " + this.ToString(), Log.Level.Verbose);
            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg("UASWebConnection XML parse error: " + exc.Message, Log.Level.Error);
                throw new Exception(exc.Message);
            }
        }
        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The password prints as *** when it has a value and as-is when null or empty; the
            // customer message is left out.
            string retStr = "m_license = " + m_license;
            retStr += " m_server = " + m_server;
            retStr += " m_username = " + m_username;
            retStr += " m_passwd = " + (string.IsNullOrEmpty(m_passwd) ? m_passwd : "***");
            retStr += " m_uasPath = " + m_uasPath;
            retStr += " m_uasFileName = " + m_uasFileName;
            return retStr;
        }

        /// <summary>
        /// The last three go through the p_ setters, which write the same fields as the first two
        /// lines.
        /// </summary>
        private void ClearParameters()
        {
            m_uasPath = null;
            m_uasFileName = null;
            p_Server = null;
            p_Username = null;
            p_Password = null;
        }
        #region Properties

        /// <summary>
        /// These setters write the same fields that ParseXMLParameters fills, so a later parse
        /// overwrites values set here.
        /// </summary>
        public string p_Server
        {
            get { return m_server; }
            set { m_server = value; }
        }

        public string p_Password
        {
            get { return m_passwd; }
            set { m_passwd = value; }
        }

        public string p_Username
        {
            get { return m_username; }
            set { m_username = value; }
        }

        public string p_UASFileName
        {
            get { return m_uasFileName; }
            set { m_uasFileName = value; }
        }

        public string p_UASPath
        {
            get { return m_uasPath; }
            set { m_uasPath = value; }
        }

        /// <summary>
        /// Setting this lets ParseXMLParameters run on supplied text without calling GetXMLFile
        /// first.
        /// </summary>
        public string p_XMLResponse
        {
            get { return m_xml; }
            set { m_xml = value; }
        }

        public string p_customerMsg
        {
            get { return m_customerMsg; }
            set { m_customerMsg = value; }
        }
        #endregion
    }
}
