// Stands in for FSM.DotNetSSH.FileTransferEvent, the transfer-progress delegate of the FSM.DotNetSSH
// library (written from the program's handlers sshCp_OnTransferStart/Progress/End).
namespace FSM.DotNetSSH
{
    /// <summary>
    /// Reports a file transfer: source and destination path, bytes moved so far, total bytes of the
    /// file, and a short message.
    /// </summary>
    public delegate void FileTransferEvent(string src, string dst, int transferredBytes, int totalBytes, string message);
}
