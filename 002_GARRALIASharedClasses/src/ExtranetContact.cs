/*
 * Represents an extranet contact together with its company and login user, built from an extranet
 * XML response. The constructor creates empty company and user objects so LoadFromExtranetXml can
 * fill them in place and FullNameWithCompany has a company to read unless Company is later set to
 * null. LoadFromExtranetXml reads everything beneath /response/output/data/contact: the contact's
 * own attributes, the user child, either assigned_company or company, and country and region nodes
 * that feed the company's address. It returns false without changing anything only when the
 * contact node or its id attribute is absent; any other missing node or attribute throws partway,
 * leaving earlier fields already set.
 */
using System;
using GARRALIA.SharedClasses.Enums;
using System.Xml;

namespace GARRALIA.SharedClasses
{
    public class ExtranetContact
    {
        private int m_Id;
        private int m_CompanyId;
        private string m_FirstName;
        private string m_LastName;
        private string m_Email;

        private ExtranetCompany m_Company;
        private ExtranetUser m_User;

        public ExtranetContact()
        {
            m_Company = new ExtranetCompany();
            m_User = new ExtranetUser();
        }

        public bool LoadFromExtranetXml(XmlDocument _xml)
        {
            XmlNode tmpContactNode = _xml.SelectSingleNode("/response/output/data/contact");

            // Return empty object on erroneous input
            if (tmpContactNode == null || tmpContactNode.Attributes.GetNamedItem("id") == null)
            {
                return false;
            }

            // The user node is fetched here but only dereferenced at the end, so a missing user
            // throws after contact and company fields are already written.
            XmlNode tmpUserNode = _xml.SelectSingleNode("/response/output/data/contact/user");
            // assigned_company wins whenever present, even if company also exists; the chosen node
            // supplies every company field except country and region.
            XmlNode tmpCompanyNode;

            // Decide upon which company accociated with the contact to load (company or assigned_company node)
            if (_xml.SelectSingleNode("/response/output/data/contact/assigned_company") != null)
                tmpCompanyNode = _xml.SelectSingleNode("/response/output/data/contact/assigned_company");
            else
                tmpCompanyNode = _xml.SelectSingleNode("/response/output/data/contact/company");

            // Country and region come from nodes directly under contact, not from the company
            // node, yet they are stored on the company.
            XmlNode tmpCountryNode = _xml.SelectSingleNode("/response/output/data/contact/country");
            XmlNode tmpRegionNode = _xml.SelectSingleNode("/response/output/data/contact/region");

            // Convert.ToInt32 on a string throws FormatException for non-numeric text and
            // OverflowException beyond the Int32 range; "42" becomes 42.
            m_Id = Convert.ToInt32(tmpContactNode.Attributes.GetNamedItem("id").Value);
            m_LastName = tmpContactNode.Attributes.GetNamedItem("last_name").Value;
            m_FirstName = tmpContactNode.Attributes.GetNamedItem("first_name").Value;
            m_CompanyId = Convert.ToInt32(tmpContactNode.Attributes.GetNamedItem("company_id").Value);
            m_Email = tmpContactNode.Attributes.GetNamedItem("email").Value;

            m_Company.Id = Convert.ToInt32(tmpCompanyNode.Attributes.GetNamedItem("id").Value);
            m_Company.Name = tmpCompanyNode.Attributes.GetNamedItem("name").Value;
            // The role id is cast, not checked: 2 becomes Dealer, while 7 becomes an unnamed
            // ExtranetCompanyRole value without error.
            m_Company.CompanyRole = (ExtranetCompanyRole)(Convert.ToInt32(tmpCompanyNode.Attributes.GetNamedItem("company_role_id").Value));
            m_Company.AddressLine1 = tmpCompanyNode.Attributes.GetNamedItem("address_line1").Value;
            m_Company.AddressLine2 = tmpCompanyNode.Attributes.GetNamedItem("address_line2").Value;
            m_Company.City = tmpCompanyNode.Attributes.GetNamedItem("city").Value;
            m_Company.Zip = tmpCompanyNode.Attributes.GetNamedItem("zipcode").Value;
            m_Company.Phone = tmpCompanyNode.Attributes.GetNamedItem("phone").Value;
            m_Company.AdminEmail = tmpCompanyNode.Attributes.GetNamedItem("admin_email").Value;
            m_Company.SupportEmail = tmpCompanyNode.Attributes.GetNamedItem("support_email").Value;
            m_Company.Country = tmpCountryNode.Attributes.GetNamedItem("name").Value;
            m_Company.Region = tmpRegionNode.Attributes.GetNamedItem("name").Value;

            m_User.Id = Convert.ToInt32(tmpUserNode.Attributes.GetNamedItem("id").Value);
            m_User.Username = tmpUserNode.Attributes.GetNamedItem("username").Value;
            // Same unchecked cast: group_id 99 maps to customer, 8 to an unnamed value.
            m_User.UserGroup = (ExtranetUserGroup)Convert.ToInt32(tmpUserNode.Attributes.GetNamedItem("group_id").Value);

            return true;
        }

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public int CompanyId
        {
            get { return m_CompanyId; }
            set { m_CompanyId = value; }
        }

        public string FirstName
        {
            get { return m_FirstName; }
            set { m_FirstName = value; }
        }

        public string LastName
        {
            get { return m_LastName; }
            set { m_LastName = value; }
        }

        public string Email
        {
            get { return m_Email; }
            set { m_Email = value; }
        }

        public ExtranetCompany Company
        {
            get { return m_Company; }
            set { m_Company = value; }
        }

        public ExtranetUser User
        {
            get { return m_User; }
            set { m_User = value; }
        }

        /// <summary>
        /// Joins with one space even when a part is null or empty, so a missing last name leaves a
        /// trailing space.
        /// </summary>
        public string FullName
        {
            get
            {
                return m_FirstName + " " + m_LastName;
            }
        }

        /// <summary>
        /// Appends ", " and the company name, e.g. "A B, C"; throws NullReferenceException if
        /// Company has been set to null.
        /// </summary>
        public string FullNameWithCompany
        {
            get
            {
                return this.FullName + ", " + m_Company.Name;
            }
        }
    }
}
