// Stands in for the enums of the Dart.PowerTCP.Ftp library that the program's update download code
// names (written from those callers).
namespace Dart.PowerTCP.Ftp
{
    /// <summary>
    /// How file data is sent; Binary sends the bytes unchanged.
    /// </summary>
    public enum FileType
    {
        Binary
    }

    /// <summary>
    /// FTP commands that Ftp.Invoke sends; both names are the change-directory command.
    /// </summary>
    public enum FtpCommand
    {
        CWD,
        ChangeWorkingDirectory = CWD
    }

    /// <summary>
    /// The kind of proxy the connection goes through. None: direct. Custom: the proxy set in
    /// Ftp.Proxy, reached as an HTTP proxy (CONNECT), like the program's web proxy settings.
    /// </summary>
    public enum FtpProxyType
    {
        None,
        Custom
    }
}
