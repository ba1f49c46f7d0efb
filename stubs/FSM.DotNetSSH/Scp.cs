// Stands in for FSM.DotNetSSH.Scp (SCP file copy to and from a host); the work is handed on to
// SSH.NET's ScpClient, whose Uploading/Downloading events feed the transfer-progress events.
using System.IO;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace FSM.DotNetSSH
{
    public class Scp : SshTransferProtocolBase
    {
        private ScpClient m_client;

        public Scp(string host, string user)
            : base(host, user)
        {
        }

        /// <summary>
        /// Opens the SSH connection on port 22.
        /// </summary>
        public override void Connect()
        {
            Close();
            m_client = new ScpClient(m_host, m_user, Password);
            m_client.Connect();
        }

        /// <summary>
        /// Ends the connection; may be called more than once, and before Connect.
        /// </summary>
        public override void Close()
        {
            if (m_client != null)
            {
                m_client.Dispose();
                m_client = null;
            }
        }

        public override void Get(string fromFilePath, string toFilePath)
        {
            // The size is known only once the server starts sending, so the start is reported with
            // the first progress step.
            bool started = false;
            int total = 0;
            int done = 0;
            System.EventHandler<ScpDownloadEventArgs> progress = (sender, e) =>
            {
                total = (int)e.Size;
                done = (int)e.Downloaded;
                if (!started)
                {
                    started = true;
                    SendStartMessage(fromFilePath, toFilePath, 0, total, "Transfer started.");
                }
                SendProgressMessage(fromFilePath, toFilePath, done, total, "In progress.");
            };
            m_client.Downloading += progress;
            try
            {
                m_client.Download(fromFilePath, new FileInfo(toFilePath));
            }
            finally
            {
                m_client.Downloading -= progress;
            }
            if (!started)
                SendStartMessage(fromFilePath, toFilePath, 0, total, "Transfer started.");
            SendEndMessage(fromFilePath, toFilePath, done, total, "Transfer completed.");
        }

        public override void Put(string fromFilePath, string toFilePath)
        {
            FileInfo local = new FileInfo(fromFilePath);
            int total = (int)local.Length;
            SendStartMessage(fromFilePath, toFilePath, 0, total, "Transfer started.");
            System.EventHandler<ScpUploadEventArgs> progress = (sender, e) =>
                SendProgressMessage(fromFilePath, toFilePath, (int)e.Uploaded, total, "In progress.");
            m_client.Uploading += progress;
            try
            {
                m_client.Upload(local, toFilePath);
            }
            finally
            {
                m_client.Uploading -= progress;
            }
            SendEndMessage(fromFilePath, toFilePath, total, total, "Transfer completed.");
        }
    }
}
