/*
 * Holds four database connection settings: host, user name, password and database name. Each
 * starts as an empty string and is exposed through plain get/set properties.
 */
namespace RentaZo.Persistency.DAL
{
    public class DatabaseParameters
    {
        private string m_host = string.Empty;
        private string m_userName = string.Empty;
        private string m_password = string.Empty;
        private string m_database = string.Empty;

        public string p_host {
            get { return m_host; }
            set { m_host = value; }
        }

        public string p_userName {
            get { return m_userName; }
            set { m_userName = value; }
        }

        public string p_password {
            get { return m_password; }
            set { m_password = value; }
        }

        public string p_database {
            get { return m_database; }
            set { m_database = value; }
        }

        /// <summary>
        /// Builds a one-line description that shows every value except the password, which is
        /// always written as asterisks whatever it holds.
        /// </summary>
        public override string ToString()
        {
            string s = "DatabaseParameters:";
            s += " host: " + this.p_host;
            s += " username: " + this.p_userName;
            s += " password: ********";
            s += " db: " + this.p_database;
            return s;
        }
    }
}
