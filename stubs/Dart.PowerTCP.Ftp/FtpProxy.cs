// Stands in for the proxy settings object of the Dart.PowerTCP.Ftp library (Ftp.Proxy), written
// from the program's update download code.
namespace Dart.PowerTCP.Ftp
{
    public class FtpProxy
    {
        public FtpProxyType Type { get; set; }
        public string Server { get; set; }
        public int ServerPort { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
