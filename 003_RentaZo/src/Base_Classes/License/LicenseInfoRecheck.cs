/*
 * Holds dealer, static, dynamic, development and network licence numbers, plus serial number,
 * hardware code, user name and company, as plain strings. Each value is exposed through a get/set
 * property that stores and returns it unchanged, with no validation or parsing. Every field starts
 * null until a caller assigns it, so readers must expect null for any value that was never
 * supplied.
 */
using System.Windows.Forms;
using RentaZo.Base_Forms;
using RentaZo.Base_Classes.License;
using RentaZo.Base_Classes;

namespace RentaZo.Base_Classes.License
{
    class LicenseInfoRecheck
    {
       /// <summary>
       /// Each licence number is kept as text exactly as given. The static, dynamic and network
       /// kinds each have a separate MINENOR variant.
       /// </summary>
       string m_DealerLicenseNr;
       string m_StaticLicenseNr;
       string m_StaticKMUSLicenseNr;
       string m_DynamicLicenseNr;
       string m_DynamicKMUSLicenseNr;
       string m_DevelopmentLicenseNr;
       string m_StaticNetworkLicenseNr;
       string m_StaticNetworkKMUSLicenseNr;
       string m_DynamicNetworkLicenseNr;
       string m_DynamicNetworkKMUSLicenseNr;
       /// <summary>
       /// The serial number, hardware code, user name and company sit next to the licence numbers
       /// and have no link to them inside this class.
       /// </summary>
       string m_SerialNr;
       string m_HardwareCode;
       string m_Username;
       string m_Company;

       /// <summary>
       /// No setter here checks its input, so null, empty or duplicate values are kept exactly as
       /// passed.
       /// </summary>
       public string p_DealerLicenseNr
        {
            get { return m_DealerLicenseNr; }
            set { m_DealerLicenseNr = value; }
        }

       public string p_StaticLicenseNr
        {
            get { return m_StaticLicenseNr; }
            set { m_StaticLicenseNr = value; }
        }

        /// <summary>
        /// The MINENOR property reads and writes the field named KMUS. Both names refer to the same
        /// stored value.
        /// </summary>
        public string p_StaticMINENORLicenseNr
        {
            get { return m_StaticKMUSLicenseNr; }
            set { m_StaticKMUSLicenseNr = value; }
        }

       public string p_DynamicLicenseNr
        {
            get { return m_DynamicLicenseNr; }
            set { m_DynamicLicenseNr = value; }
        }

        /// <summary>
        /// This is the dynamic MINENOR property, and it is backed by m_DynamicKMUSLicenseNr.
        /// </summary>
        public string p_DynamicMINENORLicenseNr
        {
            get { return m_DynamicKMUSLicenseNr; }
            set { m_DynamicKMUSLicenseNr = value; }
        }

        public string p_DevelopmentLicenseNr
        {
            get { return m_DevelopmentLicenseNr; }
            set { m_DevelopmentLicenseNr = value; }
        }

       public string p_StaticNetworkLicenseNr
        {
            get { return m_StaticNetworkLicenseNr; }
            set { m_StaticNetworkLicenseNr = value; }
        }

        /// <summary>
        /// This is the static network MINENOR property, and it is backed by
        /// m_StaticNetworkKMUSLicenseNr.
        /// </summary>
        public string p_StaticNetworkMINENORLicenseNr
        {
            get { return m_StaticNetworkKMUSLicenseNr; }
            set { m_StaticNetworkKMUSLicenseNr = value; }
        }

       public string p_DynamicNetworkLicenseNr
        {
            get { return m_DynamicNetworkLicenseNr; }
            set { m_DynamicNetworkLicenseNr = value; }
        }

       /// <summary>
       /// This is the dynamic network MINENOR property, and it is backed by
       /// m_DynamicNetworkKMUSLicenseNr.
       /// </summary>
       public string p_DynamicNetworkMINENORLicenseNr
        {
            get { return m_DynamicNetworkKMUSLicenseNr; }
            set { m_DynamicNetworkKMUSLicenseNr = value; }
        }

       public string p_SerialNr
        {
            get { return m_SerialNr; }
            set { m_SerialNr = value; }
        }

       public string p_HardwareCode
        {
            get { return m_HardwareCode; }
            set { m_HardwareCode = value; }
        }

       public string p_Username
        {
            get { return m_Username; }
            set { m_Username = value; }
        }

       public string p_Company
        {
            get { return m_Company; }
            set { m_Company = value; }
        }


    }
}
