using System;
using System.Windows.Forms;
using System.Resources;

// One source for both parts: 003 compiles it as RentaZo.Base_Classes.License.LicenseLogic, 001
// (which defines CHECKINSTALL, for Installer1) as CheckInstall.Base_Classes.License.LicenseLogic.
#if CHECKINSTALL
namespace CheckInstall.Base_Classes
#else
namespace RentaZo.Base_Classes
#endif
{
    #region License

    namespace License
    {
        /// <summary>
        /// Class for license evaluation.
        /// </summary>
        public class LicenseLogic
        {
            private static int m_serial;
            private static string m_serialNumber;

            private static string m_staticNetworkLicenceNumber;
            private static string m_staticNetworkKMUSLicenceNumber;

            private static string m_dynamicNetworkLicenceNumber;
            private static string m_dynamicNetworkKMUSLicenceNumber;

            private static string m_dealerLicenceNumber;
            private static string m_dynamicLicenceNumber;
            private static string m_dynamicKMUSLicenceNumber;
            private static string m_staticLicenceNumber;
            private static string m_staticKMUSLicenceNumber;
            private static string m_developmentLicenceNumber;

            private string m_fullFileName = string.Empty;

            private static bool m_staticNetworkLicence = false;
            private static bool m_staticNetworkKMUSLicence = false;

            private static bool m_dynamicNetworkLicence = false;
            private static bool m_dynamicNetworkKMUSLicence = false;

            private static bool m_dealerLicence = false;
            private static bool m_dynamicLicence = false;
            private static bool m_dynamicKMUSLicence = false;
            private static bool m_staticLicence = false;
            private static bool m_staticKMUSLicence = false;
            private static bool m_developmentLicence = false;

            /// <summary>
            /// Constructor.
            /// </summary>
            public LicenseLogic()
            {
                //Determine the installed license type.
                CheckForValidLicence();
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="checkLicence">Will determine if licence must be check</param>
            public LicenseLogic(bool checkLicence)
            {
                if (checkLicence)
                    //Determine the installed license type.
                    CheckForValidLicence();
            }

            /// <summary>
            /// Constructor. 
            /// </summary>
            /// <param name="fullFileName">Full path of the licence file</param>
            public LicenseLogic(string fullFileName)
            {
                m_fullFileName = fullFileName;

                //Determine the installed license type.
                CheckForValidLicence();

                return;
            }

            public bool CheckActiveLicence()
            {
                //Determine if active licence (valid codes found)
                return ((m_dealerLicence) || (m_staticLicence) || (m_staticKMUSLicence) || (m_dynamicLicence) || (m_dynamicKMUSLicence) || (m_staticNetworkLicence) || (m_staticNetworkKMUSLicence) || (m_dynamicNetworkLicence) || (m_dynamicNetworkKMUSLicence) || (m_developmentLicence));
            }

            public bool CheckForValidLicence()
            {
                m_dealerLicence = false;
                m_staticLicence = false;
                m_staticKMUSLicence = false;
                m_dynamicLicence = false;
                m_dynamicKMUSLicence = false;
                m_developmentLicence = false;
                m_staticNetworkLicence = false;
                m_staticNetworkKMUSLicence = false;
                m_dynamicNetworkLicence = false;
                m_dynamicNetworkKMUSLicence = false;

                try
                {
                    int serialNr = 0;
                    int hardwareCode = 0;
                    int activationCode;

                    LicenseEncrypt objLicenseEncrypt = new LicenseEncrypt();
                    LicenseInfo licenceInformation = new LicenseInfo();

                    //Use the full file name when given, else the default licence file
                    XML.XMLLicenseInfo xmlLicenceInfo;
                    if(m_fullFileName != string.Empty)
                        xmlLicenceInfo = new XML.XMLLicenseInfo(m_fullFileName);
                    else
                        xmlLicenceInfo = new XML.XMLLicenseInfo();

                    xmlLicenceInfo.OpenDocument();
                    xmlLicenceInfo.LoadLicenceParameters(ref licenceInformation);

                    if ((licenceInformation.p_HardwareCode.Length < 6) && (licenceInformation.p_HardwareCode.Length <= 9))
                        return false;

                    if ((licenceInformation.p_SerialNr.Length < 6) && (licenceInformation.p_SerialNr.Length <= 9))
                        return false;

                    serialNr = Convert.ToInt32(licenceInformation.p_SerialNr);
                    m_serial = serialNr;
                    m_serialNumber = serialNr.ToString();
                    hardwareCode = Convert.ToInt32(licenceInformation.p_HardwareCode);

                    LicenseEncrypt l = new LicenseEncrypt();
                    l.GenerateHardwareCode(out activationCode);

                    if(activationCode == hardwareCode) //Authorisation Success
                    {
                        try
                        {   // Dealer
                            xmlLicenceInfo.LoadDealerLicenceParameters(ref licenceInformation);
                            activationCode = Convert.ToInt32(licenceInformation.p_DealerLicenseNr);
                            m_dealerLicence = objLicenseEncrypt.VerifyDealerLicenceCode(serialNr, hardwareCode, activationCode);
                            if (m_dealerLicence)
                                m_dealerLicenceNumber = activationCode.ToString();
                        }
                        catch
                        {
                            //doing nothing when tag not found.
                        }

                        try
                        {   // Static
                            xmlLicenceInfo.LoadStaticLicenceParameters(ref licenceInformation);
                            activationCode = Convert.ToInt32(licenceInformation.p_StaticLicenseNr);
                            m_staticLicence = objLicenseEncrypt.VerifyStaticLicenceCode(serialNr, hardwareCode, activationCode);
                            if (m_staticLicence)
                                m_staticLicenceNumber = activationCode.ToString();
                        }
                        catch
                        {
                            //doing nothing when tag not found.
                        }

                        try
                        {   // StaticKMUS
                            xmlLicenceInfo.LoadStaticMINENORLicenceParameters(ref licenceInformation);
                            activationCode = Convert.ToInt32(licenceInformation.p_StaticMINENORLicenseNr);
                            m_staticKMUSLicence = objLicenseEncrypt.VerifyStaticMINENORLicenceCode(serialNr, hardwareCode, activationCode);
                            if (m_staticKMUSLicence)
                                m_staticKMUSLicenceNumber = activationCode.ToString();
                        }
                        catch
                        {
                            //doing nothing when tag not found.
                        }

                        try
                        {   // Dynamic
                            xmlLicenceInfo.LoadDynamicLicenceParameters(ref licenceInformation);
                            activationCode = Convert.ToInt32(licenceInformation.p_DynamicLicenseNr);
                            m_dynamicLicence = objLicenseEncrypt.VerifyDynamicLicenceCode(serialNr, hardwareCode, activationCode);
                            if (m_dynamicLicence)
                                m_dynamicLicenceNumber = activationCode.ToString();
                        }
                        catch
                        {
                            //doing nothing when tag not found.
                        }

                        try
                        {   // Dynamic KMUS
                            xmlLicenceInfo.LoadDynamicMINENORLicenceParameters(ref licenceInformation);
                            activationCode = Convert.ToInt32(licenceInformation.p_DynamicMINENORLicenseNr);
                            m_dynamicKMUSLicence = objLicenseEncrypt.VerifyDynamicMINENORLicenceCode(serialNr, hardwareCode, activationCode);
                            if (m_dynamicKMUSLicence)
                                m_dynamicKMUSLicenceNumber = activationCode.ToString();
                        }
                        catch
                        {
                            //doing nothing when tag not found.
                        }

                        try
                        {   // Development
                            xmlLicenceInfo.LoadDevelopmentLicenceParameters(ref licenceInformation);
                            activationCode = Convert.ToInt32(licenceInformation.p_DevelopmentLicenseNr);
                            m_developmentLicence = objLicenseEncrypt.VerifyDevelopmentLicenceCode(serialNr, hardwareCode, activationCode);
                            if (m_developmentLicence)
                                m_developmentLicenceNumber = activationCode.ToString();
                        }
                        catch
                        {
                            //doing nothing when tag not found.
                        }

                        try
                        {   //Static Network
                            xmlLicenceInfo.LoadStaticNetworkLicenceParameters(ref licenceInformation);
                            activationCode = Convert.ToInt32(licenceInformation.p_StaticNetworkLicenseNr);
                            m_staticNetworkLicence = objLicenseEncrypt.VerifyStaticNetworkLicenceCode(serialNr, hardwareCode, activationCode);
                            if (m_staticNetworkLicence)
                                m_staticNetworkLicenceNumber = activationCode.ToString();
                        }
                        catch
                        {
                            //doing nothing when tag not found.
                        }

                        try
                        {   //Static Network KMUS
                            xmlLicenceInfo.LoadStaticNetworkMINENORLicenceParameters(ref licenceInformation);
                            activationCode = Convert.ToInt32(licenceInformation.p_StaticNetworkMINENORLicenseNr);
                            m_staticNetworkKMUSLicence = objLicenseEncrypt.VerifyStaticNetworkMINENORLicenceCode(serialNr, hardwareCode, activationCode);
                            if (m_staticNetworkKMUSLicence)
                                m_staticNetworkKMUSLicenceNumber = activationCode.ToString();
                        }
                        catch
                        {
                            //doing nothing when tag not found.
                        }

                        try
                        {   //Dynamic Network
                            xmlLicenceInfo.LoadDynamicNetworkLicenceParameters(ref licenceInformation);
                            activationCode = Convert.ToInt32(licenceInformation.p_DynamicNetworkLicenseNr);
                            m_dynamicNetworkLicence = objLicenseEncrypt.VerifyDynamicNetworkLicenceCode(serialNr, hardwareCode, activationCode);
                            if (m_dynamicNetworkLicence)
                                m_dynamicNetworkLicenceNumber = activationCode.ToString();
                        }
                        catch
                        {
                            //doing nothing when tag not found.
                        }

                        try
                        {   //Dynamic Network KMUS
                            xmlLicenceInfo.LoadDynamicNetworkMINENORLicenceParameters(ref licenceInformation);
                            activationCode = Convert.ToInt32(licenceInformation.p_DynamicNetworkMINENORLicenseNr);
                            m_dynamicNetworkKMUSLicence = objLicenseEncrypt.VerifyDynamicNetworkMINENORLicenceCode(serialNr, hardwareCode, activationCode);
                            if (m_dynamicNetworkKMUSLicence)
                                m_dynamicNetworkKMUSLicenceNumber = activationCode.ToString();
                        }
                        catch
                        {
                            //doing nothing when tag not found.
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Instance.LogMsg("Error during license check: " + ex.Message, Log.Level.Error);
                    Log.Instance.LogMsg("Unknown license", Log.Level.SplashLicence);
                }

                if (m_dealerLicence)
                    Log.Instance.LogMsg("Dealer license", Log.Level.SplashLicence);
                else if (m_staticLicence)
                    Log.Instance.LogMsg("Static license", Log.Level.SplashLicence);
                else if (m_staticKMUSLicence)
                    Log.Instance.LogMsg("Static license", Log.Level.SplashLicence);
                else if (m_dynamicLicence)
                    Log.Instance.LogMsg("Dynamic license", Log.Level.SplashLicence);
                else if (m_dynamicKMUSLicence)
                    Log.Instance.LogMsg("Dynamic license", Log.Level.SplashLicence);
                else if (m_developmentLicence)
                    Log.Instance.LogMsg("Development license", Log.Level.SplashLicence);
                else if (m_staticNetworkLicence)
                    Log.Instance.LogMsg("Static Network license", Log.Level.SplashLicence);
                else if (m_staticNetworkKMUSLicence)
                    Log.Instance.LogMsg("Static Network license", Log.Level.SplashLicence);
                else if (m_dynamicNetworkLicence)
                    Log.Instance.LogMsg("Dynamic Network license", Log.Level.SplashLicence);
                else if (m_dynamicNetworkKMUSLicence)
                    Log.Instance.LogMsg("Dynamic Network license", Log.Level.SplashLicence);

                if( (m_dealerLicence) ||
                    (m_staticLicence) ||
                    (m_staticKMUSLicence) ||
                    (m_dynamicLicence) ||
                    (m_dynamicKMUSLicence) ||
                    (m_developmentLicence) ||
                    (m_staticNetworkLicence) ||
                    (m_staticNetworkKMUSLicence) ||
                    (m_dynamicNetworkLicence) ||
                    (m_dynamicNetworkKMUSLicence) )
                    return true;

                return false;
            }

            #region Static Properties


            public static bool p_DealerLicence
            {
                get { return m_dealerLicence; }
                set { m_dealerLicence = value; }
            }

            public static bool p_StaticLicence
            {
                get { return m_staticLicence; }
            }

            public static bool p_StaticKMUSLicence
            {
                get { return m_staticKMUSLicence; }
            }

            public static bool p_DynamicLicence
            {
                get { return m_dynamicLicence; }
            }

            public static bool p_DynamicKMUSLicence
            {
                get { return m_dynamicKMUSLicence; }
            }

            public static bool p_DevelopmentLicence
            {
                get { return m_developmentLicence; }
            }

            public static bool p_StaticNetworkLicence
            {
                get { return m_staticNetworkLicence; }
            }

            public static bool p_StaticNetworkKMUSLicence
            {
                get { return m_staticNetworkKMUSLicence; }
            }

            public static bool p_DynamicNetworkLicence
            {
                get { return m_dynamicNetworkLicence; }
            }

            public static bool p_DynamicNetworkKMUSLicence
            {
                get { return m_dynamicNetworkKMUSLicence; }
            }

            public static int p_Serial
            {
                get { return m_serial; }
            }
            
            public static string p_SerialNumber
            {
                get { return m_serialNumber; }
            }
                        
            public static string p_DealerLicenceNumber
            {
                get { return m_dealerLicenceNumber; }
            }

            public static string p_DynamicLicenceNumber
            {
                get { return m_dynamicLicenceNumber; }
            }

            public static string p_DynamicKMUSLicenceNumber
            {
                get { return m_dynamicKMUSLicenceNumber; }
            }
                        
            public static string p_StaticLicenceNumber
            {
                get { return m_staticLicenceNumber; }
            }

            public static string p_StaticKMUSLicenceNumber
            {
                get { return m_staticKMUSLicenceNumber; }
            }
                                    
            public static string p_DevelopmentLicenceNumber
            {
                get { return m_developmentLicenceNumber; }
            }

            public static string p_DynamicNetworkLicenceNumber
            {
                get { return m_dynamicNetworkLicenceNumber; }
            }

            public static string p_DynamicNetworkKMUSLicenceNumber
            {
                get { return m_dynamicNetworkKMUSLicenceNumber; }
            }
            
            public static string p_StaticNetworkLicenceNumber
            {
                get { return m_staticNetworkLicenceNumber; }
            }

            public static string p_StaticNetworkKMUSLicenceNumber
            {
                get { return m_staticNetworkKMUSLicenceNumber; }
            }
            #endregion

            public void LoadUserInfo(ref string username, ref string company)
            {
                XML.XMLLicenseInfo xmlLicenceInfo = new XML.XMLLicenseInfo();
                LicenseInfo licenceInformation = new LicenseInfo();
                xmlLicenceInfo.OpenDocument();

                xmlLicenceInfo.LoadLicenceParameters(ref licenceInformation);
                username = licenceInformation.p_Username;
                company = licenceInformation.p_Company;

                return;
            }


            public string LoadUserLicenceString()
            {
                string retStr = string.Empty;

                try
                {
                    XML.XMLLicenseInfo xmlLicenceInfo = new XML.XMLLicenseInfo();
                    LicenseInfo licenceInformation = new LicenseInfo();
                    xmlLicenceInfo.OpenDocument();
                    xmlLicenceInfo.LoadLicenceParameters(ref licenceInformation);

                    if (licenceInformation.p_Company.Length > 0)
                        return licenceInformation.p_Company;
                    else if (licenceInformation.p_Username.Length > 0)
                        return licenceInformation.p_Username;
                }
                catch (Exception ex)
                {
                    Log.Instance.LogMsg("Could not load user licence information: " + ex.Message, Log.Level.Warning);
                }
                
                return retStr;
            }

            /// <summary>
            /// Decrypt a string from the database as legacy
            /// </summary>
            /// <param name="txt_Encrypted"></param>
            /// <returns></returns>
            public string Decrypt(string txt_Encrypted)
            {
                string txt_Decrypted = null;
                try
                {
                    // Create the Crypt component object, unlock it, and set
                    // properties to indicate we're using AES in CBC mode.
                    Chilkat.Crypt2 crypt = new Chilkat.Crypt2();
                    bool success = crypt.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
                    if (success != true)
                    {
                        Log.Instance.LogMsg("Crypt component unlock failed", Log.Level.Error);
                        return null;
                    }

                    crypt.CryptAlgorithm = "aes";
                    crypt.CipherMode = "cbc";
                    crypt.KeyLength = 256;
                    crypt.PaddingScheme = 3;

                    // Hex is the default EncodingMode anyway...
                    crypt.EncodingMode = "hex";

                    string ivHex = "1234567890123456";
                    crypt.SetEncodedIV(ivHex, "ascii");

                    string keyHex = "YOUR_ENCRYPTION_KEY";
                    crypt.SetEncodedKey(keyHex, "ascii");

                    // Decrypt and return the plain text.
                    txt_Decrypted = crypt.DecryptStringENC(txt_Encrypted);
                    
                }

                catch (Exception ex)
                {
                    Log.Instance.LogMsg("Error decrypting Auth XML file: " + ex.Message, Log.Level.Error);
                }

                return txt_Decrypted;
            }

        }
        #endregion 
    }

}
