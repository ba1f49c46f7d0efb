/*
 * Downloads one file from an FTP server into a local file and reports progress through two
 * caller-supplied delegates. A caller builds an FtpConnection with those delegates, calls the
 * public SetupFTPParameters to apply server, login and proxy settings, and then calls
 * DownloadFile. DownloadFile changes directory, reads the remote size, copies the file in chunks
 * and then closes everything. Abort can be called from a UI event while the copy loop is running,
 * because the loop pumps the message queue. After the call returns, p_Success and p_Abort report
 * the outcome.
 */
namespace RentaZo.UASUpdate
{
	using System;
	using System.Resources;
	using System.Threading;
	using System.Windows.Forms;

	using Dart.PowerTCP.Ftp;

	using RentaZo.Base_Classes;
	using RentaZo.SystemConfig;

	internal class FtpConnection
	{
		#region Properties
		private Dart.PowerTCP.Ftp.Ftp	ftp;
		private bool chkRestart;
		private bool	m_Aborted;
		private bool m_Success;
		/// <summary>
		/// Looks up localized prefixes for error messages, using BLShared.CurrentUICulture as the
		/// culture.
		/// </summary>
		private ResourceManager _ResManager = new ResourceManager("RentaZo.UASUpdate.UpdateStrings", System.Reflection.Assembly.GetExecutingAssembly());
		
		private string m_server, m_username, m_passwd, m_remoteFile, m_localFile;
		
		
		
		/// <summary>
		/// Each read asks for at most 32768 bytes.
		/// </summary>
		private const int BUFFERSIZE = 32 * 1024;
		
		/// <summary>
		/// Called with one DownloadProgressChangedArgs after every chunk read inside the copy loop.
		/// </summary>
		public DelegateUpdateProgressBar    m_DelegateUpdateProgressBar;
		/// <summary>
		/// Called once, with the remote file size as its second argument, before any data is read.
		/// </summary>
		public DelegateSetupProgressBar     m_DelegateSetupProgressBar;
		#endregion

		public FtpConnection(DelegateUpdateProgressBar upb, DelegateSetupProgressBar spb)
		{
			ftp = new Dart.PowerTCP.Ftp.Ftp();

			m_DelegateUpdateProgressBar   = upb;
			m_DelegateSetupProgressBar    = spb;
		}

		private void SetupFTPParameters()
		{
			m_username = "YOUR_FTP_USERNAME";
			m_passwd = "YOUR_FTP_PASSWORD";
			m_server = "ftp.updates.example";			
			setProperties();
		}

		/// <summary>
		/// The ftp object only gets these values when setProperties runs, so call this before
		/// DownloadFile.
		/// </summary>
		public void SetupFTPParameters(string server, string username, string password)
		{
			m_server = server;
			m_username = username;
			m_passwd = password;			
			setProperties();
		}
        
		
		/// <summary>
		/// Any failure is logged and rethrown as a new exception whose message starts with a
		/// localized prefix. A run that stops early without an exception leaves p_Success false.
		/// </summary>
		public void DownloadFile(string path, string localfile,string remotefile)
		{
			//declare variables
			long lFileSize = 0;
			System.IO.FileStream writeStream = null;
			Dart.PowerTCP.Ftp.SegmentedStream SegStream = null;

			m_Success = false;
			m_remoteFile = remotefile;
			m_localFile = localfile;

			Log.Instance.LogMsg("Connecting to " + ftp.Server, Log.Level.Verbose);

			// This runs on every call, so a value set earlier through p_Timeout is replaced here.
			ftp.Timeout = 10000;

			try
			{
				//go to correct directory
				try
				{
					ftp.Invoke(FtpCommand.ChangeWorkingDirectory, '/' + path + '/');
				}
				catch(Exception e)
				{
					// The outer catch wraps this exception again, so the caller's message carries
					// two localized prefixes.
					throw new Exception(_ResManager.GetString("String1", BLShared.CurrentUICulture) + e.Message);
				}
				Log.Instance.LogMsg("Changed directory.", Log.Level.Verbose);

				//request filesize
				try
				{
					lFileSize = ftp.GetSize(m_remoteFile);
					// Convert.ToInt32 throws for sizes above int.MaxValue, and that error is
					// reported under the String2 prefix.
					m_DelegateSetupProgressBar(0, Convert.ToInt32(lFileSize), 0);
				}
				catch(Exception e)
				{
					throw new Exception(_ResManager.GetString("String2", BLShared.CurrentUICulture) + e.Message);
				}
				Log.Instance.LogMsg("Got remote filesize.", Log.Level.Verbose);

                
				if(chkRestart)
				{
					// Append mode keeps existing bytes, so writeStream.Length gives the resume
					// point. For example, with 4000 bytes on disk and a 10000-byte remote file,
					// the transfer resumes at offset 4000.
					writeStream = new System.IO.FileStream(m_localFile, System.IO.FileMode.Append, System.IO.FileAccess.Write);
					Log.Instance.LogMsg("restart, opened local filestream.", Log.Level.Verbose);
					//stop if the localfilestream has already been downloaded...:
					if(writeStream.Length >= lFileSize)
					{
						Log.Instance.LogMsg(m_localFile + " is larger than the file on the server. No data was transferred...", Log.Level.Error);
						throw new Exception(_ResManager.GetString("String3", BLShared.CurrentUICulture));
					}
					Log.Instance.LogMsg("Restarting at " + writeStream.Length + "...", Log.Level.Warning);
				}
				else
				{
					writeStream = new System.IO.FileStream(m_localFile, System.IO.FileMode.Create,	System.IO.FileAccess.Write);
					Log.Instance.LogMsg("Opened local filestream.", Log.Level.Verbose);
				}

				Log.Instance.LogMsg("Sending GET command.", Log.Level.Verbose);	
				// The offset is 0 for a new local file and the current length when appending.
				SegStream = ftp.Get(m_remoteFile, writeStream.Length);
		
				byte[] oBytes = new byte[BUFFERSIZE];
				DownloadProgressChangedArgs oChangedArgs;
				
				Log.Instance.LogMsg("Start reading in file.", Log.Level.Verbose);

                
				long BytesDownloaded = 0;

				int nBytesRead = SegStream.Read(oBytes, 0, oBytes.Length);
				// BytesDownloaded counts only bytes read during this call, not bytes already on
				// disk.
				BytesDownloaded += nBytesRead;

				Log.Instance.LogMsg("Downloading file " + m_remoteFile + "...", Log.Level.Verbose);	

				// Resetting the flag here clears any Abort that arrived before this point.
				m_Aborted = false;
				// A zero-byte read marks the end of the data. Abort also ends the loop, through
				// m_Aborted.
				while(nBytesRead > 0 && m_Aborted == false)
				{
					writeStream.Write(oBytes, 0, nBytesRead);
					nBytesRead = SegStream.Read(oBytes, 0, oBytes.Length);
					BytesDownloaded += nBytesRead;

					oChangedArgs = new DownloadProgressChangedArgs(BytesDownloaded, lFileSize);
					m_DelegateUpdateProgressBar(oChangedArgs);
					// DoEvents lets UI handlers, such as one that calls Abort, run between chunks.
					System.Windows.Forms.Application.DoEvents();
				}
                
				// Success needs the local length to equal the remote size exactly, so an aborted
				// or short copy leaves m_Success false.
				if(writeStream.Length == lFileSize)
				{
					Log.Instance.LogMsg(m_remoteFile + " downloaded successfully.", Log.Level.Verbose);
					m_Success = true;
				}
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("ERROR:" + e.Message, Log.Level.Error);
				throw new Exception(_ResManager.GetString("String4", BLShared.CurrentUICulture) + e.Message);
			}

			finally
			{
				if (writeStream != null)
					writeStream.Close();
			
				if (SegStream != null)
					SegStream.Close();	

				//finally try to close the connection...
				try
				{
					// An error while closing the connection is only logged, so it cannot replace
					// an exception already on its way out.
					if(ftp.Connected)
						ftp.Close();
				}
				catch(Exception e)
				{
                    Log.Instance.LogMsg("Could not succesfully close the FTP connection: "+e.Message, Log.Level.Error);
				}
			}
		}


		private void setProperties()
		{
			ftp.Username = m_username;
			ftp.Password = m_passwd;
			
			// Port 21, binary mode and passive transfers are applied on every call.
			ftp.ServerPort = Convert.ToInt32("21");
			ftp.Server = m_server;
				
			ftp.FileType = FileType.Binary;
			ftp.DoEvents = true;
			ftp.Passive = true;

			ftp.Restart = false;

			//get proxy settings
			SysConfigBusinessLogic sysCfgBL = new SysConfigBusinessLogic();
			if ( sysCfgBL.ProxySetting != null && sysCfgBL.ProxySetting.ProxySettingsEnabled == true )
			{
				// get port
				int port;
				try
				{
					port = Convert.ToInt32(sysCfgBL.ProxySetting.Port);
				}
				catch
				{
					// Any failure to convert the configured proxy port falls back to 8080.
					port = 8080;
				}

				ftp.Proxy.Server = sysCfgBL.ProxySetting.Address;
				ftp.Proxy.ServerPort = port;
				ftp.Proxy.Type = FtpProxyType.Custom;

				// handle authentication
				if (sysCfgBL.ProxySetting.AuthenticationEnabled == true) 
				{
					// Proxy credentials are set only when proxy authentication is enabled in the
					// system configuration.
					ftp.Proxy.Username = sysCfgBL.ProxySetting.UserName;
					ftp.Proxy.Password = sysCfgBL.ProxySetting.Password;
				}
			}
		}

		// ABORT CURRENT DOWNLOAD
		public void Abort()
		{
			m_Aborted = true;
			// Setting the flag first lets the copy loop stop at its next check, while ftp.Abort
			// acts on the library side.
			ftp.Abort();
		}

		// P_ABORT PROPERTY
		public bool p_Abort
		{
			get 
			{
				return m_Aborted;
			}
		}

		// P_CONNECTED PROPERTY
		public bool p_Connected
		{
			get 
			{
				return ftp.Connected;
			}
		}

		// P_SUCCESS PROPERTY
		public bool p_Success
		{
			get 
			{
				return m_Success;
			}
		}

		// P_TIMEOUT PROPERTY
		public int p_Timeout
		{
			get 
			{
				return ftp.Timeout;
			}
			set 
			{
				ftp.Timeout = value;
			}
		}

		// ToString Override
		public override string ToString()
		{
			string stringVar = "Username " + ftp.Username;
			stringVar = "Password " + ftp.Password;
			stringVar = "Server " + ftp.Server;
			return stringVar;
		}
	}

	/// <summary>
	/// Carries the running byte count and the total remote size to the progress delegate.
	/// </summary>
	public class DownloadProgressChangedArgs : EventArgs
	{
        private long _BytesDownload;
        private long _TotalBytes;
        public DownloadProgressChangedArgs(long BytesDownload,long TotleBytes)
        {
            _BytesDownload = BytesDownload;
            _TotalBytes = TotleBytes;
        }
        public long BytesDownloaded
        {
            get { return _BytesDownload; }
        }

        public long TotleBytes
        {
            get { return _TotalBytes; }
        }
    }
}
