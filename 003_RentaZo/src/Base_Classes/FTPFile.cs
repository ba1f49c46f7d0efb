namespace RentaZo.Base_Classes
{
	/// <summary>
	/// One image file of a device update: the folder it is in (ending with a separator, so that
	/// p_filePath + p_fileName is the whole path) and its name. The web reply fills both for the
	/// files it offers; a forced update names the shipped files with the two-argument constructor.
	/// </summary>
	public class FTPFile
	{
		private string m_filePath;
		private string m_fileName;

		public FTPFile()
		{
		}

		public FTPFile(string filePath, string fileName)
		{
			m_filePath = filePath;
			m_fileName = fileName;
		}

		public string p_filePath
		{
			get { return m_filePath; }
			set { m_filePath = value; }
		}

		public string p_fileName
		{
			get { return m_fileName; }
			set { m_fileName = value; }
		}
	}
}
