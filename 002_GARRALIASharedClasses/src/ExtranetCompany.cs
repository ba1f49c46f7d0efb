/*
 * Holds a company's extranet record (id, role, name, postal address, phone and two emails) as
 * plain get/set properties with no validation. ExtranetContact fills one from the company or
 * assigned_company node of an extranet response, taking country and region from the contact's own
 * nodes. Two read-only properties join fields for display.
 */
using System;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    public class ExtranetCompany
    {
        private int m_Id;
        private ExtranetCompanyRole m_CompanyRole;
        private string m_Name;
        private string m_Country;
        private string m_Region;
        private string m_Zip;
        private string m_City;
        private string m_AddressLine1;
        private string m_AddressLine2;
        private string m_Phone;
        private string m_AdminEmail;
        private string m_SupportEmail;

        private ExtranetCompany m_Company;

        public ExtranetCompany()
        {
        }

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public ExtranetCompanyRole CompanyRole
        {
            get { return m_CompanyRole; }
            set { m_CompanyRole = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Country
        {
            get { return m_Country; }
            set { m_Country = value; }
        }

        public string Region
        {
            get { return m_Region; }
            set { m_Region = value; }
        }

        public string Zip
        {
            get { return m_Zip; }
            set { m_Zip = value; }
        }

        public string City
        {
            get { return m_City; }
            set { m_City = value; }
        }

        public string AddressLine1
        {
            get { return m_AddressLine1; }
            set { m_AddressLine1 = value; }
        }

        public string AddressLine2
        {
            get { return m_AddressLine2; }
            set { m_AddressLine2 = value; }
        }

        public string Phone
        {
            get { return m_Phone; }
            set { m_Phone = value; }
        }

        public string AdminEmail
        {
            get { return m_AdminEmail; }
            set { m_AdminEmail = value; }
        }

        public string SupportEmail
        {
            get { return m_SupportEmail; }
            set { m_SupportEmail = value; }
        }

        /// <summary>
        /// Joins region and country with a comma and no space, e.g. Region "R1" and Country "C1"
        /// give "R1,C1"; an empty region yields the country alone.
        /// </summary>
        public string RegionAndCountry
        {
            get
            {
                // Only an empty string counts as no region; a null region fails this test and
                // concatenation treats null as empty, giving ",C1".
                if (m_Region == string.Empty)
                    return m_Country;
                else
                    return m_Region + "," + m_Country;
            }
        }

        public string AddressLine1And2
        {
            get
            {
                if (m_AddressLine2 == string.Empty)
                    return m_AddressLine1;
                else
                    return m_AddressLine1 + System.Environment.NewLine + m_AddressLine2;
            }
        }
    }
}
