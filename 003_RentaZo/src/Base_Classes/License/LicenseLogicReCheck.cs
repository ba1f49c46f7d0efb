/*
 * Rechecks the product licence on a background timer and exposes the results through static flags.
 * The constructor schedules a one-shot System.Threading.Timer. Each firing of CheckEvent calls
 * CheckForValidLicence, calls Application.Exit when no licence kind is valid, and schedules the
 * next one-shot check after a random delay. CheckForValidLicence reads the encrypted licence XML
 * and compares its hardware code with the one computed for this machine. If they match, it
 * verifies each licence kind and stores the result in static fields shared by every instance.
 * clsTime returns the time part of the current local date-time text.
 */
using System;
using System.ComponentModel;
using RentaZo.Base_Classes.XML;

using System.Windows.Forms;
using System.Threading;
using RentaZo.Base_Classes;


namespace RentaZo.Base_Classes.License
{
    class LicenseLogicReCheck
    {
        /// <summary>
        /// These static fields belong to the class, not to an instance. They hold the outcome of
        /// the most recent CheckForValidLicence call and stay false, or 0 for the serial, until
        /// that method runs.
        /// </summary>
        private static int m_serial;
        private static bool m_dealerLicence;
        private static bool m_analysisLicence;
        private static bool m_analysisKMUSLicence;
        private static bool m_trendingLicence;
        private static bool m_trendingKMUSLicence;

        private static bool m_developmentLicence;
        private static bool m_staticNetworkLicense;
        private static bool m_staticNetworkKMUSLicense;
        private static bool m_dynamicNetworkLicense;
        private static bool m_dynamicNetworkKMUSLicense;

        /// <summary>
        /// This single static reference is shared by all instances. Constructing another instance
        /// replaces it, so DisposeTimer reaches only the timer stored most recently.
        /// </summary>
        private static System.Threading.Timer timer;

        public LicenseLogicReCheck()
        {
            TimerCallback tcb = CheckEvent;
            // The first check fires after 600000 ms, which is ten minutes. A period of
            // Timeout.Infinite makes the timer fire only once, so CheckEvent must arm the next one
            // itself.
            timer = new System.Threading.Timer(tcb, null, 600000, Timeout.Infinite);
           
        }

        /// <summary>
        /// Timer callback; obj is not used. It validates the licence, logs and requests application
        /// exit when nothing is valid, then arms a fresh one-shot timer.
        /// </summary>
        public void CheckEvent(Object obj)
        {                    
            if (!CheckForValidLicence())
            {
                Log.Instance.LogMsg("!!! Invalid license !!!", Log.Level.Verbose);
                // There is no return after this call, so the rescheduling below still runs.
                Application.Exit();
            }

            Random rnd = new Random();
            // rnd.Next(10) yields 0 through 9, so the next delay is 60000 to 600000 ms. For
            // example, 3 gives 60000 + 3*60000 = 240000 ms, which is four minutes.
            int rnd_number = rnd.Next(10); 
            TimerCallback tcb = CheckEvent;
            // The timer that just fired is disposed before its replacement is stored in the shared
            // field.
            timer.Dispose();
            timer = new System.Threading.Timer(tcb, null, 60000+60000*rnd_number, Timeout.Infinite);
        }

        /// <summary>
        /// Disposes whichever timer the shared field holds, which stops further rechecks. The field
        /// keeps its reference afterwards.
        /// </summary>
        public void DisposeTimer()
        {
            if (timer!=null)
            {
                timer.Dispose();
            }
            
        }
       

        /// <summary>
        /// True if any of the ten flags is set. It reads the stored results of the last
        /// CheckForValidLicence and does not reread the licence file.
        /// </summary>
        public bool CheckActiveLicence()
        {
            if (m_dealerLicence ||
                m_trendingLicence ||
                m_trendingKMUSLicence ||
                m_analysisLicence ||
                m_analysisKMUSLicence ||
                m_staticNetworkLicense ||
                m_staticNetworkKMUSLicense ||
                m_dynamicNetworkLicense ||
                m_dynamicNetworkKMUSLicense ||
                m_developmentLicence)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Returns true when at least one licence kind verifies. Every flag is reset first, so a
        /// failed reread cannot leave a true value from an earlier run in place.
        /// </summary>
        public bool CheckForValidLicence()
        {
            m_dealerLicence = false;
            m_trendingLicence = false;
            m_trendingKMUSLicence = false;
            m_analysisLicence = false;
            m_analysisKMUSLicence = false;
            m_developmentLicence = false;
            m_staticNetworkLicense = false;
            m_staticNetworkKMUSLicense = false;
            m_dynamicNetworkLicense = false;
            m_dynamicNetworkKMUSLicense = false;

            try
            {   //initialization

                int serial;
                int hardwareCode;
                int licenseCode;
                int computerHardwareCode = 0;

                LicenseEncryptRecheck licenceEncrypt = new LicenseEncryptRecheck();
                LicenseInfoRecheck licenceInfo = new LicenseInfoRecheck();
                XMLLicenseInfoRecheck xmlLicenceInfo = new
            XMLLicenseInfoRecheck();

                //open encrypted licence xml file
                xmlLicenceInfo.OpenDocument();

                //load general info from xml
                xmlLicenceInfo.LoadLicenceParameters(ref licenceInfo);
                
                // Returns false when the stored hardware code has fewer than six characters. Codes
                // of six characters or more go on to be parsed.
                if (licenceInfo.p_HardwareCode.Length < 6 && licenceInfo.p_HardwareCode.Length <= 9)
                    return false;
                // The serial number gets the same length gate as the hardware code.
                if (licenceInfo.p_SerialNr.Length < 6 && licenceInfo.p_SerialNr.Length <= 9)
                    return false;

                // Convert.ToInt32 throws on non-numeric or out-of-range text. That exception
                // reaches the outer catch, so every flag stays false.
                serial = Convert.ToInt32(licenceInfo.p_SerialNr);
                // The serial becomes visible through p_Serial as soon as it parses, even if the
                // hardware comparison below then fails.
                m_serial = serial;
                hardwareCode = Convert.ToInt32(licenceInfo.p_HardwareCode);
                                
                //load hardware code
                LicenseEncryptRecheck licenseEncryptRecheck = new LicenseEncryptRecheck();
                licenseEncryptRecheck.GenerateHardwareCode(out computerHardwareCode);

                // When the codes differ, none of the per-licence blocks run and the method returns
                // false.
                if (computerHardwareCode == hardwareCode)
                {
                    //---check Demo licence---
                    try
                    {
                        // Each licence kind has its own try with an empty catch. A missing section
                        // or unparsable number leaves only that flag false, and the remaining
                        // kinds are still checked. Every kind is verified against the same serial
                        // and hardware code.
                        xmlLicenceInfo.LoadDealerLicenceParameters(ref licenceInfo);
                        licenseCode = Convert.ToInt32(licenceInfo.p_DealerLicenseNr);

                        // The dealer result is the value that p_DemoLicence reports.
                        m_dealerLicence = 
                            licenceEncrypt.VerifyDealerLicenceCode(serial, hardwareCode,licenseCode);
                        
                    }
                    catch
                    {
                    }
                    //---end check Demo licence---

                    //---check static licence---
                    try
                    {//check static
                        xmlLicenceInfo.LoadStaticLicenceParameters(ref licenceInfo);
                        licenseCode = Convert.ToInt32(licenceInfo.p_StaticLicenseNr);
                        // The Static section fills m_trendingLicence, which p_StaticLicence reads.
                        // The StaticMINENOR section fills m_trendingKMUSLicence in the same way.
                        m_trendingLicence = licenceEncrypt.VerifyStaticLicenceCode
                            (serial, hardwareCode, licenseCode);
                        
                    }
                    catch
                    {
                    }
                    //---end check static licence---

                    //---check static KMUS licence---
                    try
                    {//check static
                        xmlLicenceInfo.LoadStaticMINENORLicenceParameters(ref licenceInfo);
                        licenseCode = Convert.ToInt32(licenceInfo.p_StaticMINENORLicenseNr);
                        m_trendingKMUSLicence = licenceEncrypt.VerifyStaticMINENORLicenceCode
                            (serial, hardwareCode, licenseCode);
                        
                    }
                    catch
                    {
                    }
                    //---end check static KMUS licence---

                    //---check dynamic licence---
                    try
                    { //check dynamic
                        xmlLicenceInfo.LoadDynamicLicenceParameters(ref licenceInfo);
                        licenseCode = Convert.ToInt32(licenceInfo.p_DynamicLicenseNr);
                        // The Dynamic section fills m_analysisLicence, read by p_DynamicLicence.
                        // The DynamicMINENOR section below fills m_analysisKMUSLicence, read by
                        // p_DynamicKMUSLicence.
                        m_analysisLicence = licenceEncrypt.VerifyDynamicLicenceCode
                            (serial, hardwareCode, licenseCode);
                    }
                    catch
                    {
                    }
                    //---end check dynamic licence---
                    
                    //---check dynamic KMUS licence---
                    try
                    { //check dynamic
                        xmlLicenceInfo.LoadDynamicMINENORLicenceParameters(ref licenceInfo);
                        licenseCode = Convert.ToInt32(licenceInfo.p_DynamicMINENORLicenseNr);
                        m_analysisKMUSLicence = licenceEncrypt.VerifyDynamicMINENORLicenceCode
                            (serial, hardwareCode, licenseCode);
                    }
                    catch
                    {
                    }
                    //---end check dynamic KMUS licence---

                    //---check development licence---
                    try
                    {//check development mode
                        xmlLicenceInfo.LoadDevelopmentLicenceParameters(ref licenceInfo);
                        licenseCode = Convert.ToInt32(licenceInfo.p_DevelopmentLicenseNr);
                        m_developmentLicence = licenceEncrypt.VerifyDevelopmentLicenceCode
                            (serial, hardwareCode, licenseCode);
                    }
                    catch
                    {
                    }
                    //---end check development licence---
                    //---check static network licence---
                    try
                    {
                        // The network kinds follow the same pattern, with one flag and one p_
                        // property each.
                        xmlLicenceInfo.LoadStaticNetworkLicenceParameters(ref licenceInfo);
                        licenseCode = Convert.ToInt32(licenceInfo.p_StaticNetworkLicenseNr);
                        m_staticNetworkLicense = licenceEncrypt.VerifyStaticNetworkLicenceCode
                            (serial, hardwareCode, licenseCode);
                    }
                    catch
                    {
                    }
                    //---end check static network licence---

                    //---check static network KMUS licence---
                    try
                    {
                        xmlLicenceInfo.LoadStaticNetworkMINENORLicenceParameters(ref licenceInfo);
                        licenseCode = Convert.ToInt32(licenceInfo.p_StaticNetworkMINENORLicenseNr);
                        m_staticNetworkKMUSLicense = licenceEncrypt.VerifyStaticNetworkMINENORLicenceCode
                            (serial, hardwareCode, licenseCode);
                    }
                    catch
                    {
                    }
                    //---end check static network KMUS licence---

                    //---check dynamic network licence---
                    try
                    {
                        xmlLicenceInfo.LoadDynamicNetworkLicenceParameters(ref licenceInfo);
                        licenseCode = Convert.ToInt32(licenceInfo.p_DynamicNetworkLicenseNr);
                        m_dynamicNetworkLicense = licenceEncrypt.VerifyDynamicNetworkLicenceCode
                            (serial, hardwareCode, licenseCode);
                    }
                    catch
                    {
                    }
                    //---end check dynamic network licence---
                    //---check dynamic network KMUS licence---
                    try
                    {
                        xmlLicenceInfo.LoadDynamicNetworkMINENORLicenceParameters(ref licenceInfo);
                        licenseCode = Convert.ToInt32(licenceInfo.p_DynamicNetworkMINENORLicenseNr);
                        m_dynamicNetworkKMUSLicense = licenceEncrypt.VerifyDynamicNetworkMINENORLicenceCode
                            (serial, hardwareCode, licenseCode);
                    }
                    catch
                    {
                    }
                    //---end check dynamic network KMUS licence---
                }
            }
            catch (Exception ex)
            {
                // Every step after the hardware comparison sits in its own try, so an exception
                // reaching here happens before any flag is set. The method then returns false.
                Log.Instance.LogMsg("Error during licence check: " + ex.Message, Log.Level.Error);
            }

            // Same ten-flag test as CheckActiveLicence, applied to the values just computed.
            if (!m_dealerLicence &&
                !m_trendingLicence && 
                !m_trendingKMUSLicence && 
                !m_analysisLicence && 
                !m_analysisKMUSLicence && 
                !m_developmentLicence && 
                !m_staticNetworkLicense &&
                !m_staticNetworkKMUSLicense &&
                !m_dynamicNetworkLicense && 
                !m_dynamicNetworkKMUSLicense)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Fills username and company from the general section of the licence file. It has no try,
        /// so a failure to open or read the file propagates to the caller.
        /// </summary>
        public void LoadUserInfo(ref string username, ref string company)
        {
            XMLLicenseInfoRecheck xmlLicenceInfo =
            new XMLLicenseInfoRecheck();
            LicenseInfoRecheck licenceInfo = new
                LicenseInfoRecheck();

            //open encrypted licence xml file
            xmlLicenceInfo.OpenDocument();

            //load general info from xml
            xmlLicenceInfo.LoadLicenceParameters(ref licenceInfo);

            username = licenceInfo.p_Username;
            company = licenceInfo.p_Company;


        }

        /// <summary>
        /// Returns the company name if it is non-empty, otherwise the username, otherwise an empty
        /// string. Load failures are logged as warnings and also yield the empty string.
        /// </summary>
        public string LoadUserLicenceString()
        {
            string userLicense = string.Empty;
            try
            {
                XMLLicenseInfoRecheck xmlLicenceInfo =
                new XMLLicenseInfoRecheck();
                LicenseInfoRecheck licenceInfo = new
                    LicenseInfoRecheck();

                //open encrypted licence xml file
                xmlLicenceInfo.OpenDocument();

                //load general info from xml
                xmlLicenceInfo.LoadLicenceParameters(ref licenceInfo);
                if (licenceInfo.p_Company.Length > 0)
                {
                    return licenceInfo.p_Company;
                }
                if (licenceInfo.p_Username.Length > 0)
                {
                    return licenceInfo.p_Username;
                }
            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg("Could not load user licence information: " + exc.Message, Log.Level.Warning);          
            }
            return userLicense;
        }

        /// <summary>
        /// Exposes the dealer flag. It is the only flag with a setter, and an assigned value lasts
        /// until the next CheckForValidLicence resets it.
        /// </summary>
        public static bool p_DemoLicence
        {
            get
            {
                return m_dealerLicence;
            }
            set
            {
                m_dealerLicence = value;
            }
        }

        public static bool p_StaticLicence
        {
            get
            {
                return m_trendingLicence;
            }
        }

        public static bool p_StaticKMUSLicence
        {
            get
            {
                return m_trendingKMUSLicence;
            }
        }

        public static bool p_DynamicLicence
        {
            get
            {
                return m_analysisLicence;
            }
        }

        public static bool p_DynamicKMUSLicence
        {
            get
            {
                return m_analysisKMUSLicence;
            }
        }

        public static bool p_DevelopmentLicence
        {
            get
            {
                return m_developmentLicence;
            }
        }
        public static bool p_StaticNetworkLicence
        {
            get
            {
                return m_staticNetworkLicense;
            }
        }

        public static bool p_StaticNetworkKMUSLicence
        {
            get
            {
                return m_staticNetworkKMUSLicense;
            }
        }

        public static bool p_DynamicNetworkLicence
        {
            get
            {
                return m_dynamicNetworkLicense;
            }
        }

        public static bool p_DynamicNetworkKMUSLicence
        {
            get
            {
                return m_dynamicNetworkKMUSLicense;
            }
        }

        /// <summary>
        /// The last parsed serial, or 0 if none has parsed yet.
        /// </summary>
        public static int p_Serial
        {
            get
            {
                return m_serial;
            }
        }

    }

    /// <summary>
    /// Helper that returns the time portion of the current local date-time text.
    /// </summary>
    class clsTime
    {

        public clsTime()
        {
            //constructor
        }

        /// <summary>
        /// DateTime.Now.ToString() uses the current culture's format, and the method returns
        /// everything after the first space. With a twelve-hour pattern the AM/PM designator is
        /// kept. If the text has no space, IndexOf gives -1 and Substring(0) returns the whole
        /// string.
        /// </summary>
        public string GetTimeString()
        {
            string time;
            string dummy;

            dummy = System.DateTime.Now.ToString();
            int i = dummy.IndexOf(" ");

            time = dummy.Substring(i+1);
            return time;
        }

    }
}
