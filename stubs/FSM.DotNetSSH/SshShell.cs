// Stands in for FSM.DotNetSSH.SshShell (an interactive remote shell that lines are typed into); the
// work is handed on to SSH.NET's SshClient and ShellStream.
using Renci.SshNet;

namespace FSM.DotNetSSH
{
    /// <summary>
    /// Password login to host as user, with one interactive shell opened by Connect.
    /// </summary>
    public class SshShell
    {
        private readonly string m_host;
        private readonly string m_user;
        private SshClient m_client;
        private ShellStream m_shell;

        public SshShell(string host, string user)
        {
            m_host = host;
            m_user = user;
        }

        public string Password { get; set; }

        /// <summary>
        /// Opens the SSH connection on port 22 and starts a shell on it.
        /// </summary>
        public void Connect()
        {
            Close();
            m_client = new SshClient(m_host, m_user, Password);
            m_client.Connect();
            m_shell = m_client.CreateShellStream("dumb", 80, 24, 800, 600, 1024);
        }

        /// <summary>
        /// Types the text into the shell followed by a line end.
        /// </summary>
        public void WriteLine(string data)
        {
            m_shell.WriteLine(data);
            m_shell.Flush();
        }

        /// <summary>
        /// Ends the shell and the connection; may be called more than once, and before Connect.
        /// </summary>
        public void Close()
        {
            if (m_shell != null)
            {
                m_shell.Dispose();
                m_shell = null;
            }
            if (m_client != null)
            {
                m_client.Dispose();
                m_client = null;
            }
        }
    }
}
