namespace CheckInstall.Base_Classes.License
{
    /// <summary>
    /// This class provides license information.
    /// </summary>
    class LicenseInfoRecheck
    {
        /// <summary>
        /// Licence number for dealer licence.
        /// </summary>
        private string m_DealerLicenseNr;

        /// <summary>
        /// Licence number for static program.
        /// </summary>
        private string m_StaticLicenseNr;

        /// <summary>
        /// MINENOR Licence number for static program.
        /// </summary>
        private string m_StaticMINENORLicenseNr;

        /// <summary>
        /// Licence number for dynamic program.
        /// </summary>
        private string m_DynamicLicenseNr;

        /// <summary>
        /// MINENOR Licence number for dynamic program.
        /// </summary>
        private string m_DynamicMINENORLicenseNr;

        /// <summary>
        /// Licence number for development program.
        /// </summary>
        private string m_DevelopmentLicenseNr;

        /// <summary>
        /// Licence number for static network program.
        /// </summary>
        private string m_StaticNetworkLicenseNr;

        /// <summary>
        /// MINENOR Licence number for static network program.
        /// </summary>
        private string m_StaticNetworkMINENORLicenseNr;

        /// <summary>
        /// Licence number for dynamic network program.
        /// </summary>
        private string m_DynamicNetworkLicenseNr;

        /// <summary>
        /// MINENOR Licence number for dynamic network program.
        /// </summary>
        private string m_DynamicNetworkMINENORLicenseNr;

        /// <summary>
        /// Serial Nr.
        /// </summary>
        private string m_SerialNr;

        /// <summary>
        /// hardware code.
        /// </summary>
        private string m_HardwareCode;

        /// <summary>
        /// username.
        /// </summary>
        private string m_Username;

        /// <summary>
        /// company.
        /// </summary>
        private string m_Company;

        /// <summary>
        /// get / set Licence number for dealer license
        /// </summary>
        public string p_DealerLicenseNr
        {
            // Plain pass-through with no validation or trimming. null and empty values are stored
            // as given, and the same holds for every property below.
            get { return m_DealerLicenseNr; }
            set { m_DealerLicenseNr = value; }
        }

        /// <summary>
        /// get / set Licence number for Static program license
        /// </summary>
        public string p_StaticLicenseNr
        {
            // Static here matches the Trending element names used in the XML file.
            get { return m_StaticLicenseNr; }
            set { m_StaticLicenseNr = value; }
        }

        /// <summary>
        /// get / set Licence number for StaticMINENOR program license
        /// </summary>
        public string p_StaticMINENORLicenseNr
        {
            get { return m_StaticMINENORLicenseNr; }
            set { m_StaticMINENORLicenseNr = value; }
        }

        /// <summary>
        /// get / set Licence number for Dynamic program license
        /// </summary>
        public string p_DynamicLicenseNr
        {
            // Dynamic here matches the Analysis element names used in the XML file.
            get { return m_DynamicLicenseNr; }
            set { m_DynamicLicenseNr = value; }
        }

        /// <summary>
        /// get / set Licence number for DynamicMINENOR program license
        /// </summary>
        public string p_DynamicMINENORLicenseNr
        {
            get { return m_DynamicMINENORLicenseNr; }
            set { m_DynamicMINENORLicenseNr = value; }
        }

        /// <summary>
        /// get / set Licence number for development license
        /// </summary>
        public string p_DevelopmentLicenseNr
        {
            get { return m_DevelopmentLicenseNr; }
            set { m_DevelopmentLicenseNr = value; }
        }

        /// <summary>
        /// get / set Licence number for StaticNetwork program license
        /// </summary>
        public string p_StaticNetworkLicenseNr
        {
            get { return m_StaticNetworkLicenseNr; }
            set { m_StaticNetworkLicenseNr = value; }
        }

        /// <summary>
        /// get / set Licence number for StaticNetworkMINENOR program license
        /// </summary>
        public string p_StaticNetworkMINENORLicenseNr
        {
            get { return m_StaticNetworkMINENORLicenseNr; }
            set { m_StaticNetworkMINENORLicenseNr = value; }
        }

        /// <summary>
        /// get / set Licence number for DynamicNetwork program license
        /// </summary>
        public string p_DynamicNetworkLicenseNr
        {
            get { return m_DynamicNetworkLicenseNr; }
            set { m_DynamicNetworkLicenseNr = value; }
        }

        /// <summary>
        /// get / set Licence number for DynamicNetworkMINENOR program license
        /// </summary>
        public string p_DynamicNetworkMINENORLicenseNr
        {
            get { return m_DynamicNetworkMINENORLicenseNr; }
            set { m_DynamicNetworkMINENORLicenseNr = value; }
        }

        /// <summary>
        /// get / set Serial Nr.
        /// </summary>
        public string p_SerialNr
        {
            // The serial number, hardware code, username and company are stored together under one
            // parent element in the license file.
            get { return m_SerialNr; }
            set { m_SerialNr = value; }
        }

        /// <summary>
        /// get / set hardware code.
        /// </summary>
        public string p_HardwareCode
        {
            get { return m_HardwareCode; }
            set { m_HardwareCode = value; }
        }

        /// <summary>
        /// get / set username.
        /// </summary>
        public string p_Username
        {
            get { return m_Username; }
            set { m_Username = value; }
        }

        /// <summary>
        /// get / set company.
        /// </summary>
        public string p_Company
        {
            get { return m_Company; }
            set { m_Company = value; }
        }

    }
}
