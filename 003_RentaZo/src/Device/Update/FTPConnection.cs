/*
 * Downloads one file from an FTP server through a Dart PowerTCP Ftp object and reports percentage
 * progress through two delegates supplied by the caller. SetupFTPParameters must run first,
 * because it copies the server, the credentials and fixed transfer settings onto the Ftp object
 * that DownloadFile then uses. DownloadFile logs errors from the transfer instead of throwing
 * them, so callers read p_Success afterwards. Abort, called while a download runs, sets a flag
 * that the read loop checks and also stops the transfer inside the library.
 */
using System;
using System.IO;
using Dart.PowerTCP.Ftp;


namespace RentaZo.Device.Update
{
    class FtpConnection
    {
        /// <summary>
        /// Created once in the constructor and used again by every setup, download and abort on
        /// this instance.
        /// </summary>
        private Ftp ftp; 
        private bool chkRestart;
        private bool m_Aborted;
        private bool m_Success;

        private const int BUFFERSIZE = 32768;

        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        public DelegateSetupProgressBar m_DelegateSetupProgressBar;

        private string m_server;
        private string m_username;
        private string m_passwd;
        private string m_remoteFile;
        private string m_localFile;

        /// <summary>
        /// Constructor
        /// Creates the FTP object and keeps the progress bar delegates
        /// </summary>
        public FtpConnection(DelegateUpdateProgressBar upb, DelegateSetupProgressBar spb)
        {
            ftp = new Ftp();
            m_DelegateUpdateProgressBar = upb;
            m_DelegateSetupProgressBar = spb;
        }

        /// <summary>
        /// Sets up the FTP connection - username, password, servername 
        /// </summary>        
        public void SetupFTPParameters(string server, string username, string password)
        {
            m_server = server;
            m_username = username;
            m_passwd = password;

            setProperties();
        }



        /// <summary>
        /// Downloads the remote file to the specified localion
        /// </summary>
        public void DownloadFile(string path, string localfile, string remotefile)
        {
            long fileSize = 0;
            int progress = 0;
            FileStream localFile = null;
            Dart.PowerTCP.Ftp.SegmentedStream stream = null;
            m_Success = false;
            m_remoteFile = remotefile;
            m_localFile = localfile;
            // The bar is reset to a 0 to 100 range at position 0 before any step that can fail, so
            // a failed download still leaves a reset bar.
            m_DelegateSetupProgressBar(0, 100, 0);

            Log.Instance.LogMsg("Connecting to " + ftp.Server, Log.Level.Verbose);
            // This replaces any timeout set through p_Timeout before the call with 10000.
            ftp.Timeout = 10000;

            try
            {
                try
                {
                    // The directory is wrapped in slashes, so path "fw" becomes "/fw/". Any
                    // failure is rethrown with a prefix and ends up in the outer catch.
                    ftp.Invoke(Dart.PowerTCP.Ftp.FtpCommand.CWD, '/' + path + '/');
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Changing Directory Transfer: An error has occured: " + ex.Message);
                }
                Log.Instance.LogMsg("Changed directory.", Log.Level.Verbose);

                try
                {
                    fileSize = ftp.GetSize(m_remoteFile);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Initializing Transfer: An error has occured: " + ex.Message);
                }
                Log.Instance.LogMsg("Got remote filesize.", Log.Level.Verbose);

                // With restart on, the local file is opened for append and the transfer resumes at
                // its current length. Otherwise the file is created or truncated, so the length
                // passed to Get is 0 and the whole file is fetched.
                if (chkRestart)
                {
                    localFile = new FileStream(m_localFile, FileMode.Append, FileAccess.Write);
                    Log.Instance.LogMsg("restart, opened local filestream.", Log.Level.Verbose);

                    // A local file that is already as long as the remote one leaves nothing to
                    // resume, so the download ends here as an error and p_Success stays false.
                    if (localFile.Length >= fileSize)
                    {
                        Log.Instance.LogMsg(m_localFile + " is larger than the file on the server. No data was transferred...", Log.Level.Error);
                        throw new Exception("Locale file is larger than the file on the server. No data was transferred.");

                    }

                    Log.Instance.LogMsg("Restarting at " + localFile.Length + "...", Log.Level.Warning);
                }
                else
                {
                    localFile = new FileStream(m_localFile, FileMode.Create, FileAccess.Write);
                    Log.Instance.LogMsg("Opened local filestream.", Log.Level.Verbose);
                }

                Log.Instance.LogMsg("Sending GET command.", Log.Level.Verbose);
                stream = ftp.Get(m_remoteFile, localFile.Length);

                Byte[] buffer = new Byte[BUFFERSIZE];

                Log.Instance.LogMsg("Start reading in file.", Log.Level.Verbose);
                int bytesRead = stream.Read(buffer, 0, buffer.Length);

                Log.Instance.LogMsg("Downloading file " + m_remoteFile + "...", Log.Level.Verbose);
                // A flag set by Abort ends the loop at its next check. The partial file stays on
                // disk, and unless it is already complete its length differs from fileSize, so the
                // download is not marked successful.
                while (bytesRead > 0 && !m_Aborted)
                {
                    localFile.Write(buffer, 0, bytesRead);
                    bytesRead = stream.Read(buffer, 0, buffer.Length);

                    // Progress is the local position divided by the remote size, truncated to a
                    // whole percent: 16384 of 65536 bytes gives 25.
                    progress = (int)(((double)localFile.Position / (double)fileSize) * 100);
                    Log.Instance.LogMsg(progress.ToString() + "% of " + m_remoteFile + " downloaded.", Log.Level.Verbose);
                    m_DelegateUpdateProgressBar(progress);
                }
                m_Aborted = false;

                // Success requires the local length to equal the remote size exactly; a shorter
                // file ends without an error but with p_Success false.
                if (localFile.Length == fileSize)
                {
                    Log.Instance.LogMsg(m_remoteFile + " downloaded successfully.", Log.Level.Verbose);
                    m_Success = true;
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("ERROR:" + ex.Message, Log.Level.Error);
            }
            finally
            {
                // Clearing the flag here means a later download is not stopped at once by an
                // earlier Abort.
                m_Aborted = false;
                if (localFile != null)
                {
                    localFile.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }

                try
                {
                    // Errors while closing are only logged, so they never replace the result of
                    // the transfer.
                    if (ftp != null && ftp.Connected)
                    {
                        ftp.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log.Instance.LogMsg("Could not succesfully close the FTP connection: " + ex.Message, Log.Level.Error);
                }
            }
        }

        private void setProperties()
        {
            ftp.Username = m_username;
            ftp.Password = m_passwd;
            // Port 21 is the standard FTP control port. Passive mode has the client open the data
            // connection, and binary type moves the bytes unchanged.
            ftp.ServerPort = Convert.ToInt32("21");
            ftp.Server = m_server;
            ftp.FileType = Dart.PowerTCP.Ftp.FileType.Binary;
            ftp.DoEvents = true;
            ftp.Passive = true;
            ftp.Restart = false;
        }

        /// <summary>
        /// Aborts the transfer
        /// </summary>
        public void Abort()
        {
            // Sets the flag that the download loop checks and also aborts the transfer inside the
            // library.
            m_Aborted = true;
            ftp.Abort();
        }

        /// <summary>
        /// Gets FTP connection
        /// </summary>
        public bool p_Connected
        {
            get
            {
                return ftp.Connected;
            }
        }

        /// <summary>
        /// Gets FTP success
        /// </summary>
        public bool p_Success
        {
            get
            {
                return m_Success;
            }
        }

        /// <summary>
        /// Gets/Sets FTP timeout
        /// </summary>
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

        /// <summary>
        /// Describes the connection by its server
        /// </summary>
        public override string ToString()
        {

            // Each assignment replaces the previous string, so the returned text is "Server "
            // followed by the server name only.
            string results = "Username " + ftp.Username;
            results = "Password " + ftp.Password;
            results = "Server " + ftp.Server;

            return results;
        }
    }
}
