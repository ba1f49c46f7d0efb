/*
 * Holds a product code, a product version and a Hashtable blacklist as plain get/set properties,
 * with no checks or logic of its own.
 */
using System.Collections;

namespace RentaZo.Base_Classes.License
{
	public class BlackListAuth
	{
		private string m_productCode;
		private string m_productVersion;
		private Hashtable m_blackList;

		public string p_productCode
		{
			get{ return m_productCode; }
			set{ m_productCode = value; }
		}

		public string p_productVersion
		{
			get{ return m_productVersion; }
			set{ m_productVersion = value; }
		}

		public Hashtable p_blackList
		{
			get{ return m_blackList; }
			set{ m_blackList = value; }
		}
	}
}
