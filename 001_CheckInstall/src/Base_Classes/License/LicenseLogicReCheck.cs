/*
 * Keeps the licence state in static flags that every instance shares, and refreshes it on a timer.
 * CheckForValidLicence reads the serial and hardware code from the licence XML and compares the
 * stored hardware code with one generated for this machine. Only when they match does it verify
 * each licence type's number, setting one flag per type. The constructor starts a timer whose
 * callback re-runs that check and then replaces the timer with one on a random interval. The p_
 * properties and CheckActiveLicence only read the flags, so they reflect the last completed check.
 */
using System;
using System.Threading;
using CheckInstall.Base_Classes.XML;

namespace CheckInstall.Base_Classes.License
{
    /// <summary>
    /// Periodic re-check of the licence state
    /// </summary>
    class LicenseLogicReCheck
    {
        /// <summary>
        /// Serial from the last check. It is set before the hardware comparison, so it updates even
        /// when the hardware code does not match.
        /// </summary>
        private static Int32 m_serial;
        private static bool m_dealerLicence;
        private static bool m_analysisLicence;
        private static bool m_analysisMINENORLicence;
        private static bool m_trendingLicence;
        private static bool m_trendingMINENORLicence;
        private static bool m_developmentLicence;
        private static bool m_staticNetworkLicense;
        private static bool m_staticNetworkMINENORLicense;
        private static bool m_dynamicNetworkLicense;
        private static bool m_dynamicNetworkMINENORLicense;

        /// <summary>
        /// This is the only property with a setter, so a caller can force the dealer flag until the
        /// next check clears it. Several properties read fields with other names: Static reads the
        /// trending flag and Dynamic reads the analysis flag.
        /// </summary>
        public static bool p_DemoLicence { get { return m_dealerLicence; } set { m_dealerLicence = value; } }
        public static bool p_StaticLicence { get { return m_trendingLicence; } }
        public static bool p_StaticMINENORLicence { get { return m_trendingMINENORLicence; } }
        public static bool p_DynamicLicence { get { return m_analysisLicence; } }
        public static bool p_DynamicMINENORLicence { get { return m_analysisMINENORLicence; } }
        public static bool p_DevelopmentLicence { get { return m_developmentLicence; } }
        public static bool p_StaticNetworkLicence { get { return m_staticNetworkLicense; } }
        public static bool p_StaticNetworkMINENORLicence { get { return m_staticNetworkMINENORLicense; } }
        public static bool p_DynamicNetworkLicence {get{return m_dynamicNetworkLicense;}}
        public static bool p_DynamicNetworkMINENORLicence {get{return m_dynamicNetworkMINENORLicense;}}
        public static Int32 p_Serial { get { return m_serial;} }

        /// <summary>
        /// Static, so each new instance or callback overwrites the single reference held here.
        /// </summary>
        private static System.Threading.Timer timer;

        public LicenseLogicReCheck()
        {
            // Ten minutes each: the first check runs 600000 ms after construction, then every
            // 600000 ms until CheckEvent replaces the timer.
            var dueTimeMins = new TimeSpan(0, 10, 0);
            var intervalTimeMins = new TimeSpan(0, 10, 0);
            TimerCallback timerDelegate =
                    new TimerCallback(CheckEvent);
            timer = new System.Threading.Timer(timerDelegate,
                                     null,
                                     (Int32)dueTimeMins.TotalMilliseconds,
                                     (Int32)intervalTimeMins.TotalMilliseconds);
        }

        /// <summary>
        /// This is the method to run when the timer is raised.
        /// </summary>
        /// <param name="obj"></param>
        public void CheckEvent(Object obj)
        {
            // Timer callbacks run on a thread-pool thread, so the flags change while other code
            // may be reading them.
            CheckForValidLicence();
            //Re-check after a random number of minutes
            Random random = new Random();
            // Next(10) yields 0 to 9. For example, 3 gives a due time and period of 180000 ms.
            var intervalTimeMins = random.Next(10);
            TimerCallback timerDelegate =
                    new TimerCallback(CheckEvent);
            // The new timer takes the static field's place and calls this method again, so every
            // pass picks a fresh random interval.
            timer = new System.Threading.Timer(timerDelegate,
                                     null,
                                     (Int32)(60000 * intervalTimeMins),
                                     (Int32)(60000 * intervalTimeMins));
        }

        /// <summary>
        /// Check for active licence
        /// </summary>
        /// <returns></returns>
        public bool CheckActiveLicence()
        {
            // Reads the cached flags only, with no file access or hardware check, so the answer is
            // as of the last CheckForValidLicence.
            return m_dealerLicence || m_trendingLicence || m_trendingMINENORLicence || m_analysisLicence || m_analysisMINENORLicence || m_staticNetworkLicense || m_staticNetworkMINENORLicense || m_dynamicNetworkLicense || m_dynamicNetworkMINENORLicense || m_developmentLicence;
        }

        /// <summary>
        /// Check for valid licence
        /// </summary>
        public bool CheckForValidLicence()
        {
            // Every flag is cleared first, so an early return, an exception or a hardware mismatch
            // leaves all licences off rather than keeping the previous check's values.
            m_dealerLicence = false;
            m_trendingLicence = false;
            m_trendingMINENORLicence = false;
            m_analysisLicence = false;
            m_analysisMINENORLicence = false;
            m_developmentLicence = false;
            m_staticNetworkLicense = false;
            m_staticNetworkMINENORLicense = false;
            m_dynamicNetworkLicense = false;
            m_dynamicNetworkMINENORLicense = false;
            try
            {
                Int32 n1Serial = 0;
                Int32 n1Hw = 0;
                Int32 n1License;
                Int32 m_hwcNew = 0;
                LicenseEncryptRecheck encr = new LicenseEncryptRecheck();
                LicenseInfoRecheck licInfo = new LicenseInfoRecheck();
                CheckInstall.Base_Classes.XML.XMLLicenseInfoRecheck licInfoReader = new CheckInstall.Base_Classes.XML.XMLLicenseInfoRecheck();
                licInfoReader.OpenDocument();
                licInfoReader.LoadLicenceParameters(ref licInfo);
                // Returns false when the stored hardware code is shorter than 6 characters, for
                // example "12345". Longer strings go on to parsing.
                if (licInfo.p_HardwareCode.Length < 6 && licInfo.p_HardwareCode.Length <= 9)
                    return false;
                if (licInfo.p_SerialNr.Length < 6 && licInfo.p_SerialNr.Length <= 9)
                    return false;
                // Convert.ToInt32 throws on non-digits or on values above Int32.MaxValue. The
                // outer catch logs that, and the method returns false because the flags were
                // already cleared.
                n1Serial = Convert.ToInt32(licInfo.p_SerialNr);
                m_serial = n1Serial;
                n1Hw = Convert.ToInt32(licInfo.p_HardwareCode);

                // *** CHECK HARDWARECODE ****
                LicenseEncryptRecheck encrHw = new LicenseEncryptRecheck();
                // Generates this machine's code and continues only on exact equality with the
                // stored one. A mismatch skips every licence check and leaves all flags false.
                encrHw.GenerateHardwareCode(out m_hwcNew);
                if (m_hwcNew == n1Hw)
                {
                    try
                    {
                        // Each licence type sits in its own try with an empty catch. A missing
                        // entry or unparsable number leaves just that flag false, and the
                        // remaining types are still checked.
                        licInfoReader.LoadDealerLicenceParameters(ref licInfo);
                        // n1License is reused for each type; a failed parse leaves the flag for
                        // that type untouched, not the previous type's number.
                        n1License = Convert.ToInt32(licInfo.p_DealerLicenseNr);
                        m_dealerLicence = encr.VerifyDealerLicenceCode(n1Serial, n1Hw, n1License);
                    }
                    catch
                    {
                    }

                    // *** CHECK STATIC LICENCE ***
                    try
                    {
                        licInfoReader.LoadStaticLicenceParameters(ref licInfo);
                        n1License = Convert.ToInt32(licInfo.p_StaticLicenseNr);
                        m_trendingLicence = encr.VerifyStaticLicenceCode(n1Serial, n1Hw, n1License);
                    }
                    catch
                    {
                    }

                    // *** CHECK StaticLicenceMINENOR ***
                    try
                    {
                        licInfoReader.LoadStaticMINENORLicenceParameters(ref licInfo);
                        n1License = Convert.ToInt32(licInfo.p_StaticMINENORLicenseNr);
                        m_trendingMINENORLicence = encr.VerifyStaticMINENORLicenceCode(n1Serial, n1Hw, n1License);
                    }
                    catch
                    {
                    }

                    // *** CHECK DYNAMIC LICENCE ***
                    try
                    {
                        licInfoReader.LoadDynamicLicenceParameters(ref licInfo);
                        n1License = Convert.ToInt32(licInfo.p_DynamicLicenseNr);
                        m_analysisLicence = encr.VerifyDynamicLicenceCode(n1Serial, n1Hw, n1License);
                    }
                    catch
                    {
                    }

                    // *** CHECK DynamicLicenceMINENOR ***
                    try
                    {
                        licInfoReader.LoadDynamicMINENORLicenceParameters(ref licInfo);
                        n1License = Convert.ToInt32(licInfo.p_DynamicMINENORLicenseNr);
                        m_analysisMINENORLicence = encr.VerifyDynamicMINENORLicenceCode(n1Serial, n1Hw, n1License);
                    }
                    catch
                    {
                    }

                    //*** CHECK DEVELOPMENT LICENCE ***
                    try
                    {
                        licInfoReader.LoadDevelopmentLicenceParameters(ref licInfo);
                        n1License = Convert.ToInt32(licInfo.p_DevelopmentLicenseNr);
                        m_developmentLicence = encr.VerifyDevelopmentLicenceCode(n1Serial, n1Hw, n1License);
                    }
                    catch
                    {
                    }

                    // *** CHECK STATIC NETWORK LICENCE ***
                    try
                    {
                        licInfoReader.LoadStaticNetworkLicenceParameters(ref licInfo);
                        n1License = Convert.ToInt32(licInfo.p_StaticNetworkLicenseNr);

                        m_staticNetworkLicense = encr.VerifyStaticNetworkLicenceCode(n1Serial, n1Hw, n1License);
                    }
                    catch { }

                    // *** CHECK STATIC NETWORK MINENOR LICENCE ***
                    try
                    {
                        licInfoReader.LoadStaticNetworkMINENORLicenceParameters(ref licInfo);
                        n1License = Convert.ToInt32(licInfo.p_StaticNetworkMINENORLicenseNr);

                        m_staticNetworkMINENORLicense = encr.VerifyStaticNetworkMINENORLicenceCode(n1Serial, n1Hw, n1License);
                    }
                    catch { }

                    // *** CHECK DYNAMIC NETWORK LICENCE ***
                    try
                    {
                        licInfoReader.LoadDynamicNetworkLicenceParameters(ref licInfo);
                        n1License = Convert.ToInt32(licInfo.p_DynamicNetworkLicenseNr);
                        m_dynamicNetworkLicense = encr.VerifyDynamicNetworkLicenceCode(n1Serial, n1Hw, n1License);
                    }
                    catch { }

                    // *** CHECK DYNAMIC NETWORK MINENOR LICENCE ***
                    try
                    {
                        licInfoReader.LoadDynamicNetworkMINENORLicenceParameters(ref licInfo);
                        n1License = Convert.ToInt32(licInfo.p_DynamicNetworkMINENORLicenseNr);
                        m_dynamicNetworkMINENORLicense = encr.VerifyDynamicNetworkMINENORLicenceCode(n1Serial, n1Hw, n1License);
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                // Logged at Error level. Flags set before the exception keep their values and
                // still count toward the result below.
                Log.Instance.LogMsg("Error during licence check: " + ex.Message, Log.Level.Error);
            }
            // True when at least one flag is set, the same test CheckActiveLicence makes over the
            // cached values.
            if (!m_dealerLicence && !m_trendingLicence && !m_trendingMINENORLicence && !m_analysisLicence && !m_analysisMINENORLicence && !m_developmentLicence && !m_staticNetworkLicense && !m_staticNetworkMINENORLicense && !m_dynamicNetworkLicense  && !m_dynamicNetworkMINENORLicense)
            {
                return false;
            }
            return true;
        }
       
        /// <summary>
        /// Loads company and name details 
        /// </summary>
        /// <param name="username"></param>
        /// <param name="company"></param>
        public void LoadUserInfo(ref String username, ref String company)
        {
            // There is no try here, so a missing or unreadable licence file reaches the caller as
            // an exception.
            CheckInstall.Base_Classes.XML.XMLLicenseInfoRecheck licInfoReader = new CheckInstall.Base_Classes.XML.XMLLicenseInfoRecheck();
            LicenseInfoRecheck licInfo = new LicenseInfoRecheck();
            licInfoReader.OpenDocument();
            licInfoReader.LoadLicenceParameters(ref licInfo);

            username = licInfo.p_Username;
            company = licInfo.p_Company;
        }

        /// <summary>
        /// Returns the company or if not present the user name
        /// </summary>
        public string LoadUserLicenceString()
        {
            string ss = String.Empty;
            try
            {
                CheckInstall.Base_Classes.XML.XMLLicenseInfoRecheck licInfoReader = new CheckInstall.Base_Classes.XML.XMLLicenseInfoRecheck();
                LicenseInfoRecheck licInfo = new LicenseInfoRecheck();
                licInfoReader.OpenDocument();
                licInfoReader.LoadLicenceParameters(ref licInfo);

                // The company takes precedence over the user name. An empty string is returned
                // when both are empty or when reading fails.
                if (licInfo.p_Company.Length > 0)
                {
                    return licInfo.p_Company;
                }
                if (licInfo.p_Username.Length > 0)
                {
                    return licInfo.p_Username;
                }
            }
            catch (Exception ex)
            {
                // Logged as a Warning, after which the method falls through and returns the empty
                // string.
                Log.Instance.LogMsg("Could not load user licence information: " + ex.Message, Log.Level.Warning);
            }
            return ss;
        }
    }
}
