// Stands in for FSM.DotNetSSH.SshTransferProtocolBase, the file-transfer base of the FSM.DotNetSSH
// library with its transfer-progress events (written from the program's callers).
namespace FSM.DotNetSSH
{
    /// <summary>
    /// A file transfer over SSH to host as user. Get copies a remote file here, Put a local file
    /// there; OnTransferStart, OnTransferProgress and OnTransferEnd report each file.
    /// </summary>
    public abstract class SshTransferProtocolBase
    {
        protected readonly string m_host;
        protected readonly string m_user;

        protected SshTransferProtocolBase(string host, string user)
        {
            m_host = host;
            m_user = user;
        }

        public string Password { get; set; }

        public event FileTransferEvent OnTransferStart;
        public event FileTransferEvent OnTransferProgress;
        public event FileTransferEvent OnTransferEnd;

        public abstract void Connect();

        public abstract void Close();

        /// <summary>
        /// Copies the remote file fromFilePath to the local file toFilePath.
        /// </summary>
        public abstract void Get(string fromFilePath, string toFilePath);

        /// <summary>
        /// Copies the local file fromFilePath to the remote file toFilePath.
        /// </summary>
        public abstract void Put(string fromFilePath, string toFilePath);

        protected void SendStartMessage(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            if (OnTransferStart != null)
                OnTransferStart(src, dst, transferredBytes, totalBytes, message);
        }

        protected void SendProgressMessage(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            if (OnTransferProgress != null)
                OnTransferProgress(src, dst, transferredBytes, totalBytes, message);
        }

        protected void SendEndMessage(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            if (OnTransferEnd != null)
                OnTransferEnd(src, dst, transferredBytes, totalBytes, message);
        }
    }
}
