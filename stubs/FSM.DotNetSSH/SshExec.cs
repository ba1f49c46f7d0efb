// Stands in for FSM.DotNetSSH.SshExec (runs one remote command per call over SSH); the work is
// handed on to SSH.NET's SshClient.
using Renci.SshNet;

namespace FSM.DotNetSSH
{
    /// <summary>
    /// Password login to host as user; each RunCommand runs one command on the open connection.
    /// </summary>
    public class SshExec
    {
        private readonly string m_host;
        private readonly string m_user;
        private SshClient m_client;

        public SshExec(string host, string user)
        {
            m_host = host;
            m_user = user;
        }

        public string Password { get; set; }

        /// <summary>
        /// Opens the SSH connection on port 22.
        /// </summary>
        public void Connect()
        {
            Close();
            m_client = new SshClient(m_host, m_user, Password);
            m_client.Connect();
        }

        /// <summary>
        /// Runs the command and returns what it wrote to standard output.
        /// </summary>
        public string RunCommand(string command)
        {
            using (SshCommand cmd = m_client.RunCommand(command))
            {
                return cmd.Result;
            }
        }

        /// <summary>
        /// Runs the command, hands back its standard output and standard error, and returns its exit
        /// status (-1 when the server sent none).
        /// </summary>
        public int RunCommand(string command, ref string stdOut, ref string stdErr)
        {
            using (SshCommand cmd = m_client.RunCommand(command))
            {
                stdOut = cmd.Result;
                stdErr = cmd.Error;
                return cmd.ExitStatus ?? -1;
            }
        }

        /// <summary>
        /// Ends the connection; may be called more than once, and before Connect.
        /// </summary>
        public void Close()
        {
            if (m_client != null)
            {
                m_client.Dispose();
                m_client = null;
            }
        }
    }
}
