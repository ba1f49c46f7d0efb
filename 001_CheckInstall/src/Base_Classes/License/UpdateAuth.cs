using System;

namespace CheckInstall.Base_Classes.License
{
    public class UpdateAuth
    {
        private String m_serialNr;
        private String m_productCode;
        private String m_LicenseNr1;
        private String m_LicenseNr2;
        private String m_LicenseNr3;
        private String m_LicenseNr4;
        private String m_LicenseNr5;
    
        public String p_serialNr
        {
          get { return m_serialNr; }
          set { m_serialNr = value; }
        }
        public String p_productCode
        {
          get { return m_productCode; }
          set { m_productCode = value; }
        }
        public String p_LicenseNr1
        {
          get { return m_LicenseNr1; }
          set { m_LicenseNr1 = value; }
        }
        public String p_LicenseNr2
        {
          get { return m_LicenseNr2; }
          set { m_LicenseNr2 = value; }
        }
        public String p_LicenseNr3
        {
          get { return m_LicenseNr3; }
          set { m_LicenseNr3 = value; }
        }
        public String p_LicenseNr4
        {
          get { return m_LicenseNr4; }
          set { m_LicenseNr4 = value; }
        }
        public String p_LicenseNr5
        {
          get { return m_LicenseNr5; }
          set { m_LicenseNr5 = value; }
        }
    } // UpdateAuth
}
