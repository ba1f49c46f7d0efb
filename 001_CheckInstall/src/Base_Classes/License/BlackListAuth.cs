    /*
     * Holds a product code, a product version and a Hashtable black list as plain settable
     * properties, with no checks or logic of its own.
     */
    #region using directives


    #endregion

    namespace CheckInstall.Base_Classes.License
    {
	public class BlackListAuth
	{
		#region Properties

		private string m_productCode;
		public string p_productCode
                {
                    get { return m_productCode; }
                    set { m_productCode = value; }
                }

		private string m_productVersion;
		public string p_productVersion
                {
                    get { return m_productVersion; }
                    set { m_productVersion = value; }
                }

		/// <summary>
		/// Stays null until a caller assigns a table, because the empty constructor does not create
		/// one.
		/// </summary>
		private System.Collections.Hashtable m_blackList;
		public System.Collections.Hashtable p_blackList
                {
                    get { return m_blackList; }
                    set { m_blackList = value; }
                }

		#endregion

		public BlackListAuth()
		{

		}
	}
    }
