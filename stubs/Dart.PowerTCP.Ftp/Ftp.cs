// Stands in for Dart.PowerTCP.Ftp.Ftp, the FTP client of the Dart.PowerTCP.Ftp library, with the
// members the program's update download code calls; the work is handed on to FluentFTP's FtpClient.
// The connection is opened by the first command that needs it.
using System;
using System.Net;
using FluentFTP;
using FluentFTP.Proxy.SyncProxy;

namespace Dart.PowerTCP.Ftp
{
    public class Ftp
    {
        private FtpClient m_client;
        private SegmentedStream m_stream;

        public Ftp()
        {
            ServerPort = 21;
            Timeout = 30000;
            Passive = true;
            Proxy = new FtpProxy();
        }

        public string Server { get; set; }
        public int ServerPort { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool Passive { get; set; }

        /// <summary>
        /// Milliseconds to wait for a connection or a reply.
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// Kept as given: the calls here block their thread until done.
        /// </summary>
        public bool DoEvents { get; set; }

        /// <summary>
        /// Kept as given: Get resumes at the offset it is handed.
        /// </summary>
        public bool Restart { get; set; }

        public FileType FileType { get; set; }
        public FtpProxy Proxy { get; private set; }

        public bool Connected
        {
            get { return m_client != null && m_client.IsConnected; }
        }

        /// <summary>
        /// Sends the command with its argument; a refused command throws.
        /// </summary>
        public void Invoke(FtpCommand command, string argument)
        {
            EnsureConnected();
            switch (command)
            {
                case FtpCommand.CWD:
                    m_client.SetWorkingDirectory(argument);
                    break;
            }
        }

        /// <summary>
        /// The size in bytes of the remote file, asked with the SIZE command in binary type; throws
        /// when the server gives none.
        /// </summary>
        public long GetSize(string remoteFile)
        {
            EnsureConnected();
            m_client.Execute("TYPE I");
            FtpReply reply = m_client.Execute("SIZE " + remoteFile);
            long size;
            if (!reply.Success || !long.TryParse(reply.Message.Trim(), out size))
                throw new Exception("Could not get the size of " + remoteFile + ": " + reply.Code + " " + reply.Message);
            return size;
        }

        /// <summary>
        /// Opens the remote file for reading from byte offset on.
        /// </summary>
        public SegmentedStream Get(string remoteFile, long offset)
        {
            EnsureConnected();
            m_stream = new SegmentedStream(m_client.OpenRead(remoteFile, FtpDataType.Binary, offset, false));
            return m_stream;
        }

        /// <summary>
        /// Stops a running transfer by dropping the connection.
        /// </summary>
        public void Abort()
        {
            if (m_stream != null)
                m_stream.m_aborted = true;
            if (m_client != null)
            {
                m_client.Dispose();
                m_client = null;
            }
        }

        public void Close()
        {
            m_stream = null;
            if (m_client != null)
            {
                m_client.Dispose();
                m_client = null;
            }
        }

        private void EnsureConnected()
        {
            if (Connected)
                return;
            if (m_client != null)
                m_client.Dispose();

            FtpConfig config = new FtpConfig();
            config.ConnectTimeout = Timeout;
            config.ReadTimeout = Timeout;
            config.DataConnectionConnectTimeout = Timeout;
            config.DataConnectionReadTimeout = Timeout;
            config.DataConnectionType = Passive ? FtpDataConnectionType.AutoPassive : FtpDataConnectionType.AutoActive;
            config.DownloadDataType = FtpDataType.Binary;

            NetworkCredential credentials = new NetworkCredential(Username, Password);
            if (Proxy.Type == FtpProxyType.Custom)
            {
                FtpProxyProfile profile = new FtpProxyProfile();
                profile.ProxyHost = Proxy.Server;
                profile.ProxyPort = Proxy.ServerPort;
                if (Proxy.Username != null)
                    profile.ProxyCredentials = new NetworkCredential(Proxy.Username, Proxy.Password);
                profile.FtpHost = Server;
                profile.FtpPort = ServerPort;
                profile.FtpCredentials = credentials;
                m_client = new FtpClientHttp11Proxy(profile);
                m_client.Config = config;
            }
            else
            {
                m_client = new FtpClient(Server, credentials, ServerPort, config);
            }
            m_client.Connect();
        }
    }
}
