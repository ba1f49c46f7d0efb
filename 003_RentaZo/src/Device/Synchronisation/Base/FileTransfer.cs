/*
 * Runs a queue of device actions against one IP address, using either a custom TCP message
 * protocol on a fixed port or SSH/SCP sessions. Callers queue entries with the Add methods, then
 * call Run, which executes them in order with up to three attempts each and checks the stop event
 * after each completed action. Progress and results go to the TransferForm through Invoke.
 * Socket-based actions share one Socket field and one 1024-byte receive buffer, and step through
 * request/ack exchanges built and parsed by the Messages object; Run opens a fresh connection
 * before each of them and closes it afterwards. SSH actions open their own sessions per call, and
 * SetTimeDate and UploadKey bypass the queue and manage their own connection.
 */
using System;
using System.Collections;
using System.Net;
using System.Linq;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using FSM.DotNetSSH;

namespace RentaZo.Device.Synchronisation.Base
{
  /// <summary>
  /// Status and progress reach the form through Control.Invoke, which runs the delegate on the UI
  /// thread and blocks the calling thread until it returns.
  /// </summary>
  class FileTransfer
  {
    /// <summary>
    /// Used only by OpenConnection; the SSH-based actions don't use this port.
    /// </summary>
    const int m_REMOTEPORT = 3491;    // this is server port !!!

    /// <summary>
    /// An event that's checked within the worker thread. When the
    /// parent form wants the thread to quit, it sets this event.
    /// </summary>
    private ManualResetEvent m_EventStop;

    /// <summary>
    /// An event that's set when the thread is done doing its work. 
    /// </summary>
    private ManualResetEvent m_EventStopped;

    /// <summary>
    /// Handlers attached to each Scp object's OnTransferStart, OnTransferProgress and OnTransferEnd
    /// events in UploadScpFile and DownloadScpFile; the socket transfers report progress through
    /// the form's delegates instead.
    /// </summary>
    private FileTransferEvent m_RemoteHostActionStart;
    private FileTransferEvent m_RemoteHostActionProgress;
    private FileTransferEvent m_RemoteHostActionEnd;
    /// <summary>
    /// The form's p_result is the shared success flag: Run sets it true at start, some actions and
    /// the cancel check overwrite it, and any failure sets it false.
    /// </summary>
    private TransferForm m_form;

    /// <summary>
    /// Replaced by each OpenConnection call and closed, but not cleared, by CloseConnection; the
    /// socket action methods expect it to be connected when they are called.
    /// </summary>
    private Socket client;
    /// <summary>
    /// Receive buffer for every handshake reply; each reply is parsed by m_tm before the next
    /// Receive overwrites it.
    /// </summary>
    private byte[] data = new byte[1024];

    /// <summary>
    /// Builds outgoing protocol messages into caller-supplied arrays and parses replies; as used
    /// here, each Handle method returns 0 for an accepted reply.
    /// </summary>
    private Messages m_tm;

    /// <summary>
    /// The IP address to transfer data to/from.
    /// </summary>
    private string m_ipAddress;

    // maintain results, one for each transfer
    private ArrayList m_filelist;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="eventStop"></param>
    /// <param name="eventStopped"></param>
    /// <param name="remoteHostActionStart"></param>
    /// <param name="remoteHostActionProgress"></param>
    /// <param name="remoteHostActionEnd"></param>
    /// <param name="form"></param>
    /// <param name="ipAddress"></param>
    public FileTransfer(
      ManualResetEvent eventStop,
      ManualResetEvent eventStopped,
      FileTransferEvent remoteHostActionStart,
      FileTransferEvent remoteHostActionProgress,
      FileTransferEvent remoteHostActionEnd,
      TransferForm form,
      string ipAddress
      )
    {
      // Only stores references and creates the message helper; no connection is made until an
      // action runs.
      m_EventStop = eventStop;
      m_EventStopped = eventStopped;
      m_RemoteHostActionStart = remoteHostActionStart;
      m_RemoteHostActionProgress = remoteHostActionProgress;
      m_RemoteHostActionEnd = remoteHostActionEnd;
      m_form = form;
      m_tm = new Messages();
      m_ipAddress = ipAddress;
      // Starts empty; entries accumulate across Add calls and remain after Run, so a second Run
      // repeats them unless ClearFiles is called.
      m_filelist = new ArrayList();
    }

    /// <summary>
    /// Add file accessor's, these will be run by Run().
    /// </summary>
    /// <param name="localFile"></param>
    /// <param name="remoteFile"></param>
    public void AddUploadFile(string localFile, string remoteFile)
    {
      TransferInfo fp = new TransferInfo(localFile, remoteFile, 0, TransferInfo.Direction.Upload, false); // default to upload as fatfs don't handle moves
      // Queued in call order; Run executes entries strictly in this order and stops at the first
      // one that fails.
      m_filelist.Add(fp);
    }

    /// <summary>
    /// Add file accessor's, these will be run by Run().
    /// </summary>
    /// <param name="localFile"></param>
    /// <param name="remoteFile"></param>
    public void AddUploadScpFile(string localFile, string remoteFile)
    {
      // The SCP variant copies through the SSH library instead of the socket protocol, so Run
      // opens no socket for it.
      TransferInfo fp = new TransferInfo(
        localFile,
        remoteFile,
        0,
        TransferInfo.Direction.UploadScp, false);
      m_filelist.Add(fp);
    }

    /// <summary>
    /// Add file accessor's, these will be run by Run().
    /// </summary>
    /// <param name="localFile"></param>
    /// <param name="remoteFile"></param>
    public void AddDownloadFile(string localFile, string remoteFile)
    {
      // Run passes p_localPath as the destination and p_remotePath as the source; DownloadFile
      // deletes any existing local file first.
      TransferInfo fp = new TransferInfo(localFile, remoteFile, 0, TransferInfo.Direction.Download, false);
      m_filelist.Add(fp);
    }

    /// <summary>
    /// Add file accessor's, these will be run by Run().
    /// </summary>
    /// <param name="localFile"></param>
    /// <param name="remoteFile"></param>
    public void AddDownloadScpFile(string localFile, string remoteFile)
    {
      // Handled by DownloadScpFile over SCP, with progress going to the constructor's transfer
      // handlers.
      TransferInfo fp = new TransferInfo(
        localFile,
        remoteFile,
        0,
        TransferInfo.Direction.DownloadScp, false);
      m_filelist.Add(fp);
    }

    /// <summary>
    /// Add file accessor's, these will be run by Run().
    /// </summary>
    /// <param name="procesName"></param>
    public void AddProcess(string procesName)
    {
      // The process name travels in the local-path slot with a null remote path; Run reads
      // p_localPath for Process entries and hands it to StopProcess.
      TransferInfo fp = new TransferInfo(procesName, null, 0, TransferInfo.Direction.Process, false);
      m_filelist.Add(fp);
    }

    /// <summary>
    /// Add file accessor's, these will be run by Run().
    /// </summary>
    /// <param name="procesName"></param>
    public void AddProcessScp(string procesName)
    {
      // Run calls KillProcess for this entry and stores its return value as the run's result, so a
      // process that outlives the wait ends the run.
      TransferInfo fp = new TransferInfo(
        procesName,
        null,
        0,
        TransferInfo.Direction.ProcessScp, false);
      m_filelist.Add(fp);
    }

    /// <summary>
    /// Add file accessor's, these will be run by Run().
    /// </summary>
    /// <param name="commandName"></param>
    public void AddCommand(string commandName)
    {
      // Sent as text to the device over the socket protocol by RunCommand.
      TransferInfo fp = new TransferInfo(commandName, null, 0, TransferInfo.Direction.Command, false);
      m_filelist.Add(fp);
    }

    /// <summary>
    /// Add file accessor's, these will be run by Run().
    /// </summary>
    /// <param name="commandName"></param>
    /// <param name="runInBackground"></param>
    public void AddCommandScp(string commandName, bool runInBackground)
    {
      // runInBackground makes StartProcess append a shell ampersand; the string is also checked
      // with pidof before and after starting.
      TransferInfo fp = new TransferInfo(
        commandName,
        null,
        0,
        TransferInfo.Direction.CommandScp, runInBackground);
      m_filelist.Add(fp);
    }

    /// <summary>
    /// Add file accessor's, these will be run by Run().
    /// </summary>
    /// <param name="commandName"></param>
    /// <param name="runInBackground"></param>
    public void AddSystemCommandScp(string commandName, bool runInBackground)
    {
      // Unlike CommandScp, the string is run through SshExec directly with no pidof check;
      // runInBackground appends an ampersand.
      TransferInfo fp = new TransferInfo(
        commandName,
        null,
        0,
        TransferInfo.Direction.SystemCommandScp, runInBackground);
      m_filelist.Add(fp);
    }

    /// <summary>
    /// Add file accessor's, these will be run by Run().
    /// </summary>
    /// <param name="localFile"></param>
    /// <param name="remoteFile"></param>
    public void AddCopyTask(string localFile, string remoteFile)
    {
      // Both paths name files on the device; CopyFile sends them as source and target and the
      // device performs the copy.
      TransferInfo fp = new TransferInfo(localFile, remoteFile, 0, TransferInfo.Direction.Copy, false);
      m_filelist.Add(fp);
    }

    /// <summary>
    /// Add file accessor's, these will be run by Run().
    /// </summary>
    /// <param name="localFile"></param>
    /// <param name="remoteFile"></param>
    public void AddCopyScpTask(string localFile, string remoteFile)
    {
      // Carried out by rm, cp and chmod commands over SSH in CopyScpFile.
      TransferInfo fp = new TransferInfo(
        localFile,
        remoteFile,
        0,
        TransferInfo.Direction.CopyScp, false);
      m_filelist.Add(fp);
    }

    /// <summary>
    /// Clear file and folder names
    /// </summary>
    public void ClearFiles()
    {
      // Clears queued entries only; it doesn't touch an open connection or the form's result flag.
      m_filelist.Clear();
    }

    /// <summary>
    /// Run the Transfer thread
    /// </summary>
    public void Run()
    {
      // Starts as success; from here only a failing action, a false return from an SSH check, or a
      // cancel turns it false.
      m_form.p_result = true;

      try
      {
        Log.Instance.LogMsg(string.Format("{0} actions in this Run() session.", m_filelist.Count), Log.Level.Verbose);
        // The list is enumerated directly, so it must not be changed by an Add or Clear call while
        // Run is iterating, or the enumerator throws.
        foreach (TransferInfo tInfo in m_filelist)
        {
          // With retryStart one less than numRetries the for loop runs exactly once: i starts at
          // 99999, 99999 < 100000 runs the body, then 100000 ends it, so testNumber is always 1
          // for each entry.
          int numRetries = 100000;
          int retryStart = numRetries - 1;
          int testNumber = 0;
          for (int i = retryStart; i < numRetries; i++)
          {
            testNumber++;
            // failed stays true until an action completes without an exception and without a false
            // result; trying caps the attempts at three.
            bool failed = true;
            int trying = 0;
            while (failed && trying < 3)
            {
              trying++;

              // Each pass through this try is one attempt; its finally closes the socket, so
              // socket-based cases reconnect through OpenConnection on the next attempt.
              try
              {
                Log.Instance.LogMsg(string.Format("Transfer test #{0} of file {1}.", testNumber, tInfo.p_remotePath), Log.Level.Verbose);
                Log.Instance.LogMsg(string.Format("Transfer attempt #{0} of file {1}.", trying, tInfo.p_remotePath), Log.Level.Verbose);

                switch (tInfo.p_direction)
                {

                  case TransferInfo.Direction.Download:
                    // Each socket-based case opens a fresh connection before acting; the SCP cases
                    // connect inside their own methods.
                    OpenConnection(m_ipAddress);
                    ReportProcessInfo(string.Format("downloading remote file {0} to locale file {1}", tInfo.p_remotePath, tInfo.p_localPath));
                    DownloadFile(tInfo.p_localPath, tInfo.p_remotePath);
                    break;
                  case TransferInfo.Direction.DownloadScp:
                    ReportProcessInfo(string.Format("downloading remote file {0} to locale file {1}", tInfo.p_remotePath, tInfo.p_localPath));
                    DownloadScpFile(tInfo.p_localPath, tInfo.p_remotePath);
                    break;
                  case TransferInfo.Direction.Upload:
                    OpenConnection(m_ipAddress);
                    ReportProcessInfo(string.Format("uploading local file {0} to remote file {1}", tInfo.p_localPath, tInfo.p_remotePath));
                    UploadFile(tInfo.p_localPath, tInfo.p_remotePath);
                    break;
                  case TransferInfo.Direction.UploadScp:
                    ReportProcessInfo(string.Format("uploading local file {0} to remote file {1}", tInfo.p_localPath, tInfo.p_remotePath));
                    UploadScpFile(tInfo.p_localPath, tInfo.p_remotePath);
                    break;
                  case TransferInfo.Direction.Process:
                    OpenConnection(m_ipAddress);
                    ReportProcessInfo(string.Format("stopping proces {0}", tInfo.p_localPath));
                    StopProcess(tInfo.p_localPath);
                    break;
                  case TransferInfo.Direction.ProcessScp:
                    ReportProcessInfo(string.Format("stopping proces {0}", tInfo.p_localPath));
                    // The bool is written straight into p_result, so a process still running after
                    // KillProcess's wait counts as failure without throwing.
                    m_form.p_result = KillProcess(tInfo.p_localPath);
                    break;
                  case TransferInfo.Direction.Copy:
                    OpenConnection(m_ipAddress);
                    ReportProcessInfo(string.Format("copy file {0} to {1}", tInfo.p_localPath, tInfo.p_remotePath));
                    CopyFile(tInfo.p_localPath, tInfo.p_remotePath);
                    break;
                  case TransferInfo.Direction.CopyScp:
                    ReportProcessInfo(string.Format("copy file {0} to {1}", tInfo.p_localPath, tInfo.p_remotePath));
                    CopyScpFile(tInfo.p_localPath, tInfo.p_remotePath);
                    break;
                  case TransferInfo.Direction.Command:
                    OpenConnection(m_ipAddress);
                    ReportProcessInfo(string.Format("running command {0}", tInfo.p_localPath));
                    RunCommand(tInfo.p_localPath);
                    break;
                  case TransferInfo.Direction.CommandScp:
                    ReportProcessInfo(string.Format("running command {0}", tInfo.p_localPath));
                    m_form.p_result = StartProcess(tInfo.p_localPath, tInfo.p_runInBackground);
                    break;
                  case TransferInfo.Direction.SystemCommandScp:
                    ReportProcessInfo(string.Format("running command {0}", tInfo.p_localPath));
                    m_form.p_result = ExecuteSystemCommand(tInfo.p_localPath, tInfo.p_runInBackground);
                    break;
                  default:
                    break;
                }

                // WaitOne with a zero timeout only polls the event, so a cancel is noticed between
                // actions, never while one is in progress; the event is not reset here.
                if (m_EventStop.WaitOne(0, true))       // test for abort event
                {
                  ReportProcessInfo("User request to cancel transfer.");
                  m_form.p_result = false;
                }

                // Only the ProcessScp, CommandScp and SystemCommandScp cases and a cancel write
                // p_result. False from them leaves this while with failed still true, and the check after the for
                // loop then ends the whole run without another attempt.
                if (!m_form.p_result)
                  break;

                // Reached only after a successful action, which ends the while without further
                // attempts.
                failed = false;
              }
              catch (Exception e)
              {
                // Any exception from an attempt lands here, whatever its type; on attempts one and
                // two it is logged and the loop tries again.
                ReportProcessInfo("Socket error");
                Log.Instance.LogMsg(string.Format("File Transfer attempt #{0} error: ", trying) + e.Message, Log.Level.Error);
                // Example: three failures in a row give trying values 1, 2 and 3, and the third
                // catch throws; the finally still closes the socket before the exception leaves
                // the while for the outer catch.
                if (trying == 3)
                  throw new Exception(e.Message);
              }
              finally
              {
                CloseConnection();
              }
            }
          }
          if (!m_form.p_result)
            break;
        }
      }
      catch (Exception e)
      {
        // Failure of any entry after its last attempt ends here: later entries are skipped and
        // p_result becomes false.
        ReportProcessInfo(e.Message);
        m_form.p_result = false;
        Log.Instance.LogMsg("File Transfer error: " + e.Message, Log.Level.Error);
      }
      finally
      {
        try
        {
          // A close failure is the one error that escapes Run: it is reported, marks the run
          // failed and is rethrown after the inner finally has signalled completion.
          CloseConnection();
        }
        catch (Exception e)
        {
          ReportProcessInfo(e.Message);
          m_EventStopped.Set();
          m_form.p_result = false;
          throw new Exception(e.Message);
        }
        finally
        {
          // ThreadFinished is invoked only when Run executes off the UI thread; called on the UI
          // thread, Run skips it.
          if (m_form.InvokeRequired)
          {
            m_form.Invoke(new DelegateThreadFinished(m_form.ThreadFinished), null);
          }

          // Set on every exit path so anything waiting on m_EventStopped is released; on a close
          // failure it is set in the catch and again here.
          m_EventStopped.Set();
        }
      }
    }

    /// <summary>
    /// Open a socket
    /// </summary>
    /// <param name="ipAddress"></param>
    private void OpenConnection(string ipAddress)
    {
      // Creates a new IPv4 TCP socket per call and replaces the one in client; Run's finally has
      // already closed the previous one.
      client = new Socket(
        AddressFamily.InterNetwork,
        SocketType.Stream,
        ProtocolType.Tcp);

      Log.Instance.LogMsg("Connecting..", Log.Level.Verbose);
      try
      {
        // IPAddress.Parse throws FormatException for a malformed address, which is not caught here
        // and reaches the caller unchanged.
        IPEndPoint remoteEP = new IPEndPoint(IPAddress.Parse(ipAddress), m_REMOTEPORT);
        client.Connect(remoteEP);
        Log.Instance.LogMsg("Connected to KMUS.", Log.Level.Verbose);
      }
      catch (SocketException e)
      {
        // Only SocketException is caught; the socket is closed and the cause rewrapped as a plain
        // Exception with the connection message.
        client.Close();
        throw new Exception("Could not connect to KMUS:\r\n" + e.Message);
      }
    }

    /// <summary>
    /// Close the socket, not neseccarily disconnect
    /// </summary>
    private void CloseConnection()
    {
      // With no socket created yet it returns quietly, which matters when an SCP action is the
      // first one Run executes.
      try
      {
        if (client != null)
        {
          // Disconnect is tried only on a socket that reports Connected; its failures are logged
          // and swallowed so the Close below still runs.
          if (client.Connected)
          {
            Log.Instance.LogMsg(string.Format("Client still connected, disconnecting."), Log.Level.Verbose);
            try
            {
              client.Disconnect(false);
            }
            catch (SocketException se)
            {
              Log.Instance.LogMsg(string.Format("Failed to Disconnect." + se.Message), Log.Level.Verbose);
              Log.Instance.LogMsg(string.Format("Failed to Disconnect. Error code = " + se.ErrorCode), Log.Level.Verbose);
              Log.Instance.LogMsg(string.Format("Failed to Disconnect. Native error code = " + se.NativeErrorCode), Log.Level.Verbose);
              Log.Instance.LogMsg(string.Format("Failed to Disconnect. Socket error code = " + se.SocketErrorCode), Log.Level.Verbose);
            }
            catch (Exception ex)
            {
              Log.Instance.LogMsg(string.Format("Failed to Disconnect." + ex.Message), Log.Level.Verbose);
              // For non-socket errors the socket is closed here and again below; closing an
              // already closed Socket does nothing.
              client.Close();
            }
          }

          Log.Instance.LogMsg(string.Format("Closing connection."), Log.Level.Verbose);
          client.Close();
        }
        else
        {
          return;
        }
      }
      catch (SocketException e)
      {
        // Only a SocketException escaping Close is rethrown; in Run's outer finally this turns
        // into a run failure.
        Log.Instance.LogMsg("Could not close connection:\r\n" + e.Message, Log.Level.Error);
        throw new Exception("Could not close connection:\r\n" + e.Message);
      }
    }

    /// <summary>
    /// Upload a file.
    /// </summary>
    /// <param name="localFile"></param>
    /// <param name="remoteFile"></param>
    private void UploadFile(string localFile, string remoteFile)
    {
      // Outgoing messages are built into this 100-byte array by m_tm and sent for
      // messageLenFileRequest bytes; replies go into the shared data buffer.
      byte[] fileRequestAckMessage = new byte[100];

      // ReceiveTimeout is in milliseconds; a reply that takes longer makes Receive throw
      // SocketException.
      client.ReceiveTimeout = 100;  // <=500 ok for FTP but too short for socket!!! 

      int messageLenFileRequest, rc;
      string msg;

      Stream fileStream;
      try
      {
        // Opening and closing the file only checks that it exists and can be opened before any
        // message is sent; exceptions other than the two caught here propagate unchanged.
        fileStream = File.Open(localFile, FileMode.Open);
      }
      catch (FileLoadException e)
      {
        throw new Exception("File load exception: " + e.Message);
      }
      catch (FileNotFoundException e)
      {
        throw new Exception("File not found error: " + e.Message);
      }
      fileStream.Close();
      try
      {
        ReportProcessInfo("Sending request to upload " + localFile);
        // Four-step exchange, each step waiting for its ack: upload request, remote file name,
        // file size, then the raw file bytes with no closing ack.
        m_tm.CreateFileUploadMessage(ref fileRequestAckMessage, out messageLenFileRequest);
        client.Send(fileRequestAckMessage, messageLenFileRequest, SocketFlags.None);
        try
        {
          // A timeout or socket failure on this first reply gets its own message; later Receives
          // in this method are unguarded and their SocketException goes to the outer catch.
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException e)
        {
          msg = "No file upload ack message received ";
          ReportProcessInfo(msg);
          throw new Exception(msg + e.Message);
        }

        if (m_tm.HandleFileUploadAckMessage(data, rc) != 0)
        {
          msg = "No file upload ack message ";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        m_tm.CreateFileNameAckMessage(remoteFile, ref fileRequestAckMessage, out messageLenFileRequest);
        client.Send(fileRequestAckMessage, messageLenFileRequest, SocketFlags.None);

        rc = client.Receive(data, SocketFlags.None);

        // Receive returns 0 when the peer has closed the connection, so anything below 1 is
        // treated as closed before the name ack is parsed.
        if (rc < 1)
        {
          msg = "socket error/closed when waiting for FileNameAckMessage ";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        if (m_tm.HandleFileNameAckMessage(data, rc) != 0)
        {
          msg = "No file name ack message ";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        long fileSize;
        // fileSize comes back from the message builder for localFile and bounds both the send loop
        // and the progress bar.
        m_tm.CreateFileSizeMessage(localFile, ref fileRequestAckMessage, out messageLenFileRequest, out fileSize);
        client.Send(fileRequestAckMessage, messageLenFileRequest, SocketFlags.None);

        rc = client.Receive(data, SocketFlags.None);

        if (m_tm.HandleFileSizeAckMessage(data, rc) != 0)
        {
          msg = "No file size ack message";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        msg = "sending file..";
        ReportProcessInfo(msg);

        int totalBytesSent = 0;
        int bytesSent;
        byte[] buffer = new byte[1024];
        string message, oldMessage = null;
        // Sets the progress range 0 to fileSize on the UI thread before any data is sent.
        m_form.Invoke(m_form.m_DelegateSetupProgressBar, new object[] { 0, (int)fileSize, 0 });
        try
        {
          fileStream = File.Open(localFile, FileMode.Open);
          {
            // Sends in chunks of up to 1024 bytes until fileSize bytes have gone out.
            while (totalBytesSent < fileSize)		// till all bytes are sent from file to net 
            {
              bytesSent = fileStream.Read(buffer, 0, buffer.Length);	// read the file content from file stream to byte buffer 
              client.Send(buffer, bytesSent, SocketFlags.None);	// send the content in buffer to socket 
              totalBytesSent += bytesSent;

              // Example: 512 of 2048 bytes gives 25, so "25% uploaded"; the form is updated only
              // when that text changes, at most 101 times per file.
              int perc = (int)(((double)totalBytesSent / (double)fileSize) * 100.0);
              message = perc.ToString() + "% uploaded";
              if (message != oldMessage)
              {
                m_form.Invoke(m_form.m_DelegateProcessInfo, new object[] { message });
                m_form.Invoke(m_form.m_DelegateUpdateProgressBar, new object[] { totalBytesSent });
              }
              oldMessage = message;
            }
          }
        }
        catch (Exception e)
        {
          {
            msg = "A Exception occured in transfer" + e.Message;
            ReportProcessInfo(msg);
            throw new Exception(msg);
          }
        }
        finally
        {
          // fileStream here is the reopened stream; the earlier probe stream was already closed.
          if (fileStream != null)
            fileStream.Close();
        }
        msg = "File synchronisation completed.";
        ReportProcessInfo(msg);
      }
      catch (SocketException e)
      {
        // Only socket errors raised outside the inner try are rewrapped here.
        throw new Exception(e.Message);
      }
    }

    /// <summary>
    /// Upload file by Scp
    /// </summary>
    /// <param name="localFile"></param>
    /// <param name="remoteFile"></param>
    private void UploadScpFile(string localFile, string remoteFile)
    {
      SshTransferProtocolBase scp = null;

      try
      {
        string IP = m_ipAddress;
        string usern = "root";
        string pass = "<password>";
        scp = new Scp(IP, usern);
        scp.Password = pass;
        // Progress for SCP uploads goes through the constructor's handlers, not the form's
        // progress delegates.
        scp.OnTransferStart += m_RemoteHostActionStart;
        scp.OnTransferProgress += m_RemoteHostActionProgress;
        scp.OnTransferEnd += m_RemoteHostActionEnd;
        scp.Connect();
        scp.Put(localFile, remoteFile);

        // make sure file is writeable
        string cmd = "chmod 0777 " + QuoteShellArgument(remoteFile);
        // A second SSH session runs chmod; a nonzero exit status fails the upload with the
        // command's stderr text even though the file was already sent.
        SshExec exec = new SshExec(IP, usern);
        exec.Password = pass;
        exec.Connect();
        string stdOutput = "";
        string stdErr = "";
        int res = exec.RunCommand(cmd, ref stdOutput, ref stdErr);
        exec.Close();
        if (res != 0)
          throw new Exception(stdErr);
      }
      catch (Exception e)
      {
        // Rewrapping keeps only the message, so Run's retry handling and logs see the SSH error
        // text.
        throw new Exception(e.Message);
      }
      finally
      {
        // The Scp object is closed on every exit path once it has been constructed, including
        // after a failed Connect.
        if (scp != null)
        {
          scp.Close();
          scp = null;
        }
      }
    }

    /// <summary>
    /// Download a file
    /// </summary>
    /// <param name="localFile"></param>
    /// <param name="remoteFile"></param>
    private void DownloadFile(string localFile, string remoteFile)
    {
      byte[] fileRequestAckMessage = new byte[100];

      // Longer than the 100 ms used by the other socket actions; the same timeout governs each
      // Receive of file data below.
      client.ReceiveTimeout = 500;

      int messageLenFileRequest, rc;
      string msg;

      Stream fileStream = null;
      try
      {
        // Any existing local file is deleted and a new empty one created before the device is
        // contacted.
        if (File.Exists(localFile))
          File.Delete(localFile);
        fileStream = File.Create(localFile);
      }
      catch (Exception e)
      {
        if (fileStream != null)
          fileStream.Close();
        msg = "A Exception occured trying to create file " + localFile + "\r\n" + e.Message;
        ReportProcessInfo(msg);
        throw new Exception(msg);
      }

      try
      {
        // Five-step exchange: download request, remote file name, size request, start message,
        // then raw bytes until the reported size is reached; each step but the last waits for its
        // reply in the shared data buffer.
        ReportProcessInfo("Sending request to download " + localFile);

        // Transfer request
        m_tm.CreateDownloadFileMessage(ref fileRequestAckMessage, out messageLenFileRequest);
        client.Send(fileRequestAckMessage, messageLenFileRequest, SocketFlags.None);
        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException e)
        {
          msg = "No file download ack message received. " + e.Message;
          ReportProcessInfo(localFile + msg);
          throw new Exception(localFile + msg);
        }
        if (m_tm.HandleDownloadFileAckMessage(data, rc) != 0)
        {
          msg = "No file download ack message";
          ReportProcessInfo(localFile + msg);
          throw new Exception(localFile + msg);
        }

        // Transfer file name
        m_tm.CreateDownloadFileNameMessage(remoteFile, ref fileRequestAckMessage, out messageLenFileRequest);
        client.Send(fileRequestAckMessage, messageLenFileRequest, SocketFlags.None);
        rc = client.Receive(data, SocketFlags.None);
        if (rc < 1)
        {
          msg = "socket error/closed\r\n";
          throw new Exception(localFile + msg);
        }
        if (m_tm.HandleDownloadFileNameReplyMessage(data, rc) != 0)
        {
          msg = "No file name ack message";
          ReportProcessInfo(localFile + msg);
          throw new Exception(localFile + msg);
        }

        // Transfer start request
        int fileSize = 0;  // will be overwritten...
        m_tm.CreateDownloadFileSizeRequestMessage(ref fileRequestAckMessage, out messageLenFileRequest);
        client.Send(fileRequestAckMessage, messageLenFileRequest, SocketFlags.None);
        rc = client.Receive(data, SocketFlags.None);  
        if (rc < 1)
        {
          msg = "socket error/closed\r\n";
          throw new Exception(localFile + msg);
        }

        // The device supplies fileSize in this reply; it bounds the receive loop and the progress
        // bar.
        if (m_tm.HandleDownloadFileSizeReplyMessage(data, rc, out fileSize) != 0)
        {
          msg = "No file size ack message";
          ReportProcessInfo(localFile + msg);
          throw new Exception(localFile + msg);
        }

        int totalBytesReceived = 0;
        byte[] buffer = new byte[1024];
        string message, oldMessage = null;
        m_form.Invoke(m_form.m_DelegateSetupProgressBar, new object[] { 0, fileSize, 0 });

        // Confirm ready to start transfer
        m_tm.CreateDownloadStartTransferMessage(ref fileRequestAckMessage, out messageLenFileRequest);
        // No reply is awaited after the start message; the next bytes received are file content.
        client.Send(fileRequestAckMessage, messageLenFileRequest, SocketFlags.None);

        try
        {
          // Each Receive returns whatever has arrived, up to 1024 bytes, and all of it is written;
          // a closed connection gives 0 and aborts.
          while (totalBytesReceived < fileSize)
          {
            rc = client.Receive(buffer, SocketFlags.None);  // update: timeout now for complete file
            if (rc < 1)
            {
              msg = "socket error/closed\r\n";
              throw new Exception(localFile + msg);
            }

            fileStream.Write(buffer, 0, rc);	// writing in to file from buffer 
            totalBytesReceived += rc;

            // Example: fileSize 4000 with 1000 bytes received gives 25, shown as "25% downloaded".
            int perc = (int)(((double)totalBytesReceived / (double)fileSize) * 100.0);
            message = perc.ToString() + "% downloaded";
            if (message != oldMessage)
            {
              m_form.Invoke(m_form.m_DelegateProcessInfo, new object[] { message });
              m_form.Invoke(m_form.m_DelegateUpdateProgressBar, new object[] { totalBytesReceived });
            }
            oldMessage = message;
          }
          // check for complete file
          if (totalBytesReceived != fileSize)
          {
            throw new Exception(string.Format("Did not receive correct number of bytes (received {0}, expected {1}", totalBytesReceived, fileSize));
          }
        }
        catch (Exception e)
        {
          // The rewrapped message uses e.ToString(), so the inner error's type and stack trace go
          // into the form's text and the new exception.
          msg = "A Exception occured in transfer" + e.ToString() + "\r\n";
          ReportProcessInfo(localFile + msg);
          throw new Exception(localFile + msg);
        }
        finally
        {
          // Closed here and again by the outer finally; closing a Stream twice is allowed.
          if (fileStream != null)
            fileStream.Close();
        }
        msg = "received file successfully.";
        ReportProcessInfo(msg);
      }
      catch (SocketException e)
      {
        Log.Instance.LogMsg("socket exception: " + e.Message, Log.Level.Error);
        throw new Exception("socket exception: " + e.Message);
      }
      finally
      {
        if (fileStream != null)
          fileStream.Close();
      }
    }

    /// <summary>
    /// Download file Scp
    /// </summary>
    /// <param name="localFile"></param>
    /// <param name="remoteFile"></param>
    private void DownloadScpFile(string localFile, string remoteFile)
    {
      SshTransferProtocolBase scp = null;
      try
      {
        string IP = m_ipAddress;
        string usern = "root";
        string pass = "<password>";
        scp = new Scp(IP, usern);
        scp.Password = pass;
        scp.OnTransferStart += m_RemoteHostActionStart;
        scp.OnTransferProgress += m_RemoteHostActionProgress;
        scp.OnTransferEnd += m_RemoteHostActionEnd;
        scp.Connect();
        // Get takes the remote path first, the reverse of this method's parameter order; progress
        // goes to the constructor's handlers.
        scp.Get(remoteFile, localFile);
      }
      catch (Exception e)
      {
        throw new Exception(e.Message);
      }
      finally
      {
        if (scp != null)
        {
          scp.Close();
          scp = null;
        }
      }
    }

    /// <summary>
    /// Stop a running process
    /// </summary>
    /// <param name="processname"></param>
    public void StopProcess(string processname)
    {
      byte[] fileRequestAckMessage = new byte[100];

      // Each of the two replies below must arrive within 100 ms.
      client.ReceiveTimeout = 100;

      try
      {
        // Two exchanges: a status request that must be acknowledged, then a stop request naming
        // the process; any non-zero handler result throws, which Run counts as a failed attempt
        // and retries up to three times.
        ReportProcessInfo("Sending request to process status.");

        int messageLen;
        // Transfer request
        m_tm.CreateProcessRequestMessage(ref fileRequestAckMessage, out messageLen);
        client.Send(fileRequestAckMessage, messageLen, SocketFlags.None);
        int rc;
        string msg;
        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException e)
        {
          msg = "No process status request ack message received. " + e.Message;
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        if (m_tm.HandleProcessRequestAckMessage(data, rc) != 0)
        {
          // A rejected status reply is treated as the process not running, which still fails this
          // action.
          msg = "No process status request ack message, process does not run.";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        ReportProcessInfo("Sending request to stop process.");
        m_tm.CreateProcessStopMessage(processname, ref fileRequestAckMessage, out messageLen);
        client.Send(fileRequestAckMessage, messageLen, SocketFlags.None);
        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException e)
        {
          msg = "No process request ack message received. " + e.Message;
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        if (m_tm.HandleProcessStopAckMessage(data, rc) != 0)
        {
          msg = "No process stop request ack message, process not stopped.";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }
      }

      catch (SocketException e)
      {
        Log.Instance.LogMsg("socket exception: " + e.Message, Log.Level.Error);
        throw new Exception("socket exception: " + e.Message);
      }
    }

    /// <summary>
    /// Kill a running process
    /// </summary>
    /// <param name="processName"></param>
    private bool KillProcess(string processName)
    {
      SshShell ssh = null;
      SshExec exec = null;
      bool success = false;
      string stdOutput = "";
      string stdErr = "";
      int res = 0;

      try
      {
        string cmd = "";
        string IP = m_ipAddress;
        // Two sessions: an interactive shell to send the kill signal and an exec channel for pidof
        // checks; the half-second pause follows the shell connect before the exec session opens.
        ssh = new SshShell(IP, "root");
        ssh.Password = "<password>";
        ssh.Connect();
        System.Threading.Thread.Sleep(500);

        exec = new SshExec(IP, "root");
        exec.Password = "<password>";
        exec.Connect();

        stdOutput = "";
        stdErr = "";
        cmd = "pidof " + QuoteShellArgument(processName); // returns exit code of 1 if not found
        res = exec.RunCommand(cmd, ref stdOutput, ref stdErr);
        // Newlines are stripped so the PID list splits on spaces alone.
        stdOutput = stdOutput.Replace("\n", "");
        if (res == 1)	// pidof returns 1 when no process has been found
        {
          success = true; // not found, so considered killed
          return success;
        }

        // Example: output "812 97" splits into two entries, sorts numerically to 97, 812, and PID
        // 97 is signalled; int.Parse throws on any non-numeric entry, which ends in the catch.
        string[] result = stdOutput.Split(' ');
        if (result.Length > 0)
        {
          var itemsSorted = from str in result orderby int.Parse(str) select str;

          string pid = itemsSorted.First();
          if (processName == "garralia270app")		// use kill signal SIGQUIT
            ssh.WriteLine("kill -3 " + pid);
          else             // use kill signal SIGINT
            ssh.WriteLine("kill -2 " + pid);
          // The extra line goes to the shell after the kill command; the shell's output is never
          // read.
          ssh.WriteLine("\n");
          // wait for shutdown to complete
          for (int i = 0; i < 10; i++)	// wait max 5 seconds for kill to be executed
          {
            // Polls every 500 ms for up to 10 rounds; success only when pidof exits with 1,
            // otherwise success stays false after about 5 seconds.
            System.Threading.Thread.Sleep(500);
            stdOutput = "";
            stdErr = "";
            res = exec.RunCommand(cmd, ref stdOutput, ref stdErr);
            stdOutput = stdOutput.Replace("\n", "");
            if (res == 1)	// pidof returns 1 when no process has been found
            {
              success = true; // not found, so considered killed
              return success;
            }
          }
        }
        // Reached with false when pidof still finds the process after the last poll.
        return success;
      }
      catch (Exception e)
      {
        throw new Exception(e.Message);
      }
      finally
      {
        // Logs the outcome on every exit path, including the early returns; then the exec session
        // is closed, followed by the shell.
        Log.Instance.LogMsg("Kill = " + success, Log.Level.Verbose);
        if (exec != null)
        {
          exec.Close();
          exec = null;
        }
        if (ssh != null)
        {
          ssh.Close();
          ssh = null;
        }
      }
    }

    /// <summary>
    /// Copy a file to remote target
    /// </summary>
    /// <param name="old_targetname"></param>
    /// <param name="new_targetname"></param>
    public void CopyFile(string old_targetname, string new_targetname)
    {
      // Four acknowledged steps: copy request, source name, target name, then the copy command,
      // each reply read into the shared buffer.
      byte[] Buf = new byte[100];
      client.ReceiveTimeout = 100;
      try
      {
        int messageLen;
        m_tm.CreateFileCopyMessage(ref Buf, out messageLen);
        client.Send(Buf, messageLen, SocketFlags.None);
        int rc;
        string msg;

        // wait for a response
        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException e)
        {
          msg = "No file copy ack message received: " + e.Message;
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        if (m_tm.HandleFileCopyAckMessage(data, rc) != 0)
        {
          msg = "No file copy ack message";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        m_tm.CreateSourceFileMessage(old_targetname, ref Buf, out messageLen);
        client.Send(Buf, messageLen, SocketFlags.None);
        // wait for a response
        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException e)
        {
          msg = "No file copy ack message received: " + e.Message;
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }
        if (m_tm.HandleSourceFileAckMessage(data, rc) != 0)
        {
          msg = "No file copy ack message ";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }
        m_tm.CreateTargetFileMessage(new_targetname, ref Buf, out messageLen);
        client.Send(Buf, messageLen, SocketFlags.None);
        // wait for a response
        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException e)
        {
          msg = "No file copy ack message received: " + e.Message;
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }
        if (m_tm.HandleTargetFileAckMessage(data, rc) != 0)
        {
          msg = "No file copy ack message";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }
        // run copy request
        msg = "Waiting for file copy acknowledgement";
        ReportProcessInfo(msg);

        // The copy command's reply gets up to 5000 ms instead of the 100 ms used for the earlier
        // steps.
        client.ReceiveTimeout = 5000;

        m_tm.CreateCopyCmdMessage(ref Buf, out messageLen);
        client.Send(Buf, messageLen, SocketFlags.None);
        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException e)
        {
          msg = "No file copy cmd ack message received: " + e.Message;
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        // if result of copy is not OK [0], display an error
        int test;
        // The handler's non-zero code is kept in test and shown in the message, for example "Copy
        // cmd ack message error 2".
        if ((test = m_tm.HandleCopyCmdAckMessage(data, rc)) != 0)
        {
          msg = "Copy cmd ack message error " + test;
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        ReportProcessInfo("File copied.");
        // Leaves the socket at 1000 ms; Run closes it after the action anyway.
        client.ReceiveTimeout = 1000;
      }
      catch (System.Net.Sockets.SocketException e)
      {
        ReportProcessInfo(e.Message);
        throw new Exception(e.Message);
      }
    }

    /// <summary>
    /// Copy file through Scp
    /// </summary>
    /// <param name="old_targetname"></param>
    /// <param name="new_targetname"></param>
    public void CopyScpFile(string old_targetname, string new_targetname)
    {
      SshExec exec = null;
      try
      {
        // remove old file
        string cmd = "rm " + QuoteShellArgument(new_targetname);
        string IP = m_ipAddress;
        string usern = "root";
        string pass = "<password>";
        exec = new SshExec(IP, usern);
        exec.Password = pass;
        exec.Connect();
        string stdOutput = "";
        string stdErr = "";
        // The rm exit status is not checked, so a missing target file doesn't stop the copy.
        int res = exec.RunCommand(cmd, ref stdOutput, ref stdErr);
        exec.Close();

        // Each command gets its own SshExec session, opened and closed around it.
        cmd = "cp " + QuoteShellArgument(old_targetname) + " " + QuoteShellArgument(new_targetname);
        exec = new SshExec(IP, usern);
        exec.Password = pass;
        exec.Connect();
        stdOutput = "";
        stdErr = "";
        res = exec.RunCommand(cmd, ref stdOutput, ref stdErr);
        exec.Close();
        // Only a failing cp or chmod throws, carrying its stderr text.
        if (res != 0)
          throw new Exception(stdErr);
        // make sure file is writeable
        cmd = "chmod 0777 " + QuoteShellArgument(new_targetname);
        exec = new SshExec(IP, usern);
        exec.Password = pass;
        exec.Connect();
        stdOutput = "";
        stdErr = "";
        res = exec.RunCommand(cmd, ref stdOutput, ref stdErr);
        exec.Close();
        if (res != 0)
          throw new Exception(stdErr);
      }
      catch (Exception e)
      {
        // Errors are shown on the form before being rewrapped for Run.
        ReportProcessInfo(e.Message);
        throw new Exception(e.Message);
      }
      finally
      {
        if (exec != null)
        {
          exec.Close();
          exec = null;
        }
      }
    }

    /// <summary>
    /// Run a command using the socket connection
    /// </summary>
    /// <param name="command"></param>
    public void RunCommand(string command)
    {
      byte[] requestToRunCommand = new byte[100];

      // Two exchanges: a run request and its ack, then the command text and its ack; each reply
      // must arrive within 100 ms.
      client.ReceiveTimeout = 100;

      try
      {
        int messageLen, rc;
        m_tm.CreateRunCmdRequestMessage(ref requestToRunCommand, out messageLen);
        client.Send(requestToRunCommand, messageLen, SocketFlags.None);
        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException)
        {
          string msg = "No run command request ack message received";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        if (m_tm.HandleRunCmdRequestAckMessage(data, rc) != 0)
        {
          string msg = "Bad run command request ack message";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        m_tm.CreateRunCmdMessage(command, ref requestToRunCommand, out messageLen);
        client.Send(requestToRunCommand, messageLen, SocketFlags.None);
        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException)
        {
          string msg = "No run command ack message received";
          // Only this failure also updates the status bar, through the form's delegate.
          m_form.Invoke(m_form.m_DelegateStatusBarText, new object[] { msg });
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }

        if (m_tm.HandleRunCmdAckMessage(data, rc) != 0)
        {
          string msg = "No run command stop ack message";
          ReportProcessInfo(msg);
          throw new Exception(msg);
        }
        Log.Instance.LogMsg(string.Format("Running command '{0}' on remote target.", command), Log.Level.Verbose);
      }
      catch (System.Net.Sockets.SocketException e)
      {
        ReportProcessInfo(e.Message);
        throw new Exception(e.Message);
      }
    }

    /// <summary>
    /// Start the named application on the device.
    /// </summary>
    /// <param name="processName"></param>
    /// <param name="runInBackground"></param>
    private bool StartProcess(string processName, bool runInBackground)
    {
      SshShell ssh = null;
      SshExec exec = null;
      bool success = false;
      string stdOutput = "";
      // Appended to the started command to discard its output; with runInBackground a command
      // "app" becomes "app > /dev/null 2>&1 &".
      string poll = " > /dev/null 2>&1";
      string runInBack = "";
      string stdErr = "";
      int res = 0;

      try
      {
        if (runInBackground)
          runInBack = " &";

        string cmd = "";
        string IP = m_ipAddress;
        ssh = new SshShell(IP, "root");
        ssh.Password = "<password>";
        ssh.Connect();
        // Same two-session setup as KillProcess: the shell starts the program and the exec channel
        // checks it with pidof.
        System.Threading.Thread.Sleep(500);

        exec = new SshExec(IP, "root");
        exec.Password = "<password>";
        exec.Connect();

        stdOutput = "";
        stdErr = "";
        cmd = "pidof " + QuoteShellArgument(processName); // returns exit code of 0 if found
        res = exec.RunCommand(cmd, ref stdOutput, ref stdErr);
        stdOutput = stdOutput.Replace("\n", "");
        if (res == 0)	// pidof exits with 0 when process is found
        {
          success = true; // found, so considered running
          return success;
        }

        // process is not running so start it
        ssh.WriteLine(processName + poll + runInBack);
        // Sends the extra line after the command, as KillProcess does.
        ssh.WriteLine("\n");

        stdOutput = "";
        stdErr = "";
        // The second pidof check runs straight after the shell line is sent, with no wait, so it
        // is true only if the process is already visible by then.
        res = exec.RunCommand(cmd, ref stdOutput, ref stdErr);
        stdOutput = stdOutput.Replace("\n", "");
        if (res == 0)	// pidof exits with 0 when process is found
        {
          success = true; // found, so considered running
          return success;
        }
        // False here is written to p_result by Run and ends the run.
        return success;
      }
      catch (Exception e)
      {
        throw new Exception(e.Message);
      }
      finally
      {
        if (exec != null)
        {
          exec.Close();
          exec = null;
        }
        if (ssh != null)
        {
          ssh.Close();
          ssh = null;
        }
      }
    }

    /// <summary>
    /// General Scp system command execution
    /// </summary>
    /// <param name="systemCommand"></param>
    /// <param name="runInBackground"></param>
    private bool ExecuteSystemCommand(string systemCommand, bool runInBackground)
    {
      SshExec exec = null;
      string runInBack = "";
      bool success = false;

      try
      {
        if (runInBackground)
          runInBack = " &";

        string IP = m_ipAddress;
        exec = new SshExec(IP, "root");
        exec.Password = "<password>";
        exec.Connect();
        System.Threading.Thread.Sleep(500);

        // This overload captures neither output nor exit status; success means only that the
        // command was sent without an exception.
        exec.RunCommand(systemCommand + runInBack);

        success = true;
        return success;
      }
      catch (Exception e)
      {
        success = false;
        throw new Exception(e.Message);
      }
      finally
      {
        if (exec != null)
        {
          exec.Close();
          exec = null;
        }
      }
    }

    /// <summary>
    /// Set the time on the device.
    /// </summary>
    /// <param name="time"></param>
    public void SetTimeDate(DateTime time)
    {
      byte[] setTimeMessage = new byte[100];
      try
      {
        Log.Instance.LogMsg("SetTimeDate: opening connection to " + this.m_ipAddress, Log.Level.Verbose);
        // Opens and closes its own connection, independent of Run's queue; the finally closes it
        // on every exit, including the early return.
        OpenConnection(this.m_ipAddress);
        client.ReceiveTimeout = 100;

        Log.Instance.LogMsg("Sending request to update time.", Log.Level.Verbose);

        int messageLen;
        m_tm.CreateSetTimeDateMessage(DateTime.Now, ref setTimeMessage, out messageLen);
        client.Send(setTimeMessage, messageLen, SocketFlags.None);
        int rc;
        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException e)
        {
          // A missing reply is logged as a warning and the method returns without error, whereas a
          // reply that fails the ack check throws.
          Log.Instance.LogMsg("Allowed exception if device doesn't support this command yet: No time message reply received" + e.Message, Log.Level.Warning);
          return;
        }

        if (m_tm.HandleTimeAckMessage(data, rc) != 0)
        {
          string msg = "No acknowledge from time set message, clock not set";
          Log.Instance.LogMsg(msg, Log.Level.Error);
          throw new Exception(msg);
        }
        Log.Instance.LogMsg("Got time set ack message.", Log.Level.Verbose);
      }
      catch (System.Net.Sockets.SocketException e)
      {
        Log.Instance.LogMsg("Socket exception: " + e.Message, Log.Level.Error);
        // Socket errors after connecting are replaced by a fixed message; a connect failure from
        // OpenConnection arrives as a plain Exception and passes through unchanged.
        throw new Exception("Could not connect to device.");
      }
      finally
      {
        Log.Instance.LogMsg("SetTimeDate: closing connection.", Log.Level.Verbose);
        CloseConnection();
      }
    }

    /// <summary>
    /// Upload the remote access key.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="replyMsg"></param>
    /// <param name="replyCode"></param>
    public void UploadKey(byte[] key, ref string replyMsg, ref int replyCode)
    {
      byte[] keyUploadMessage = new byte[100];

      // Connects before the try, so a failed connect throws without reaching the finally's
      // CloseConnection.
      OpenConnection(m_ipAddress);
      client.ReceiveTimeout = 100;

      try
      {
        Log.Instance.LogMsg("Sending key to device", Log.Level.Verbose);
        int messageLen;
        // Two exchanges: the key length, then the key bytes, each acknowledged within 100 ms.
        m_tm.CreateKeySizeUploadMessage(key.Length, ref keyUploadMessage, out messageLen);
        client.Send(keyUploadMessage, messageLen, SocketFlags.None);
        int rc;
        string msg;

        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException e)
        {
          msg = "No key size reply message received ";
          Log.Instance.LogMsg(msg, Log.Level.Error);
          throw new Exception(msg + e.Message);
        }
        if (m_tm.HandleKeySizeUploadReply(data, rc) != 0)
        {
          msg = "No correct key size reply message ";
          Log.Instance.LogMsg(msg, Log.Level.Error);
          throw new Exception(msg);
        }
        msg = "Key reply size message successful.";
        Log.Instance.LogMsg(msg, Log.Level.Verbose);

        Log.Instance.LogMsg("Sending key to device", Log.Level.Verbose);
        m_tm.CreateKeyUploadMessage(key, ref keyUploadMessage, out messageLen);
        client.Send(keyUploadMessage, messageLen, SocketFlags.None);
        try
        {
          rc = client.Receive(data, SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException e)
        {
          msg = "No key reply message received ";
          Log.Instance.LogMsg(msg, Log.Level.Error);
          throw new Exception(msg + e.Message);
        }

        // The final reply fills replyMsg and replyCode for the caller; a non-zero return from the
        // handler throws instead.
        if (m_tm.HandleKeyReplyMessage(ref replyMsg, ref replyCode, data, rc) != 0)
        {
          msg = "No correct key reply message ";
          Log.Instance.LogMsg(msg, Log.Level.Error);
          throw new Exception(msg);
        }
        msg = "Key reply message successful.";
        Log.Instance.LogMsg(msg, Log.Level.Verbose);

      }
      catch (System.Net.Sockets.SocketException e)
      {
        throw new Exception(e.Message);
      }
      finally
      {
        CloseConnection();
      }
    }

    /// <summary>
    /// Report to the transfer form what is going on
    /// </summary>
    /// <param name="s"></param>
    private void ReportProcessInfo(string s)
    {
      // Order matters. Replacing "garralia270" first turns it into "KMUS", while the other order would
      // give "KMUS270". Text reaches the form only when this is called off the UI thread.
      s = s.Replace("garralia270", "KMUS");
      s = s.Replace("garralia", "KMUS");
      if (m_form.InvokeRequired)
      {
        // Invoke blocks this thread until the form's ProcessInfo has run on the UI thread.
        m_form.Invoke(new DelegateProcessInfo(m_form.ProcessInfo), new object[] { s });
      }
    }

    /// <summary>
    /// Quote a single argument for the remote shell.
    /// </summary>
    /// <param name="argument"></param>
    private static string QuoteShellArgument(string argument)
    {
      // Null becomes an empty quoted word.
      if (argument == null)
        return "''";
      // Wraps the argument in single quotes and replaces each embedded quote with '\'' so the
      // shell sees one literal word; for example, it's becomes 'it'\''s'.
      return "'" + argument.Replace("'", "'\\''") + "'";
    }
  }
}
