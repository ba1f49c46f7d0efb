/*
 * Holds one extranet account: its id, group, user name, password string and a debug permission
 * flag, each as a field-backed property with no validation.
 */
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    public class ExtranetUser
    {
        private int m_Id;

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        private ExtranetUserGroup m_UserGroup;

        public ExtranetUserGroup UserGroup
        {
            get { return m_UserGroup; }
            set { m_UserGroup = value; }
        }
        private string m_Username;

        public string Username
        {
            get { return m_Username; }
            set { m_Username = value; }
        }
        private string m_Password;

        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }
        /// <summary>
        /// Defaults to false for a new instance; this class only stores the flag and does not act
        /// on it.
        /// </summary>
        private bool m_CanDebug;

        public bool CanDebug
        {
            get { return m_CanDebug; }
            set { m_CanDebug = value; }
        }
    }
}
