using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace RentaZo.IXVILIO
{
	/// <summary>
	/// The serial (RS485) line to the IXVILIO, on System.IO.Ports.SerialPort. A command is one
	/// packet out and one reply in; a file moves as plain bytes on a worker thread, which reports
	/// through the progress delegates and, at the end, asks GARRALIA170Communication for a Return
	/// command, raises m_DelegateTransferCompleted and only then sets p_TransferState to Completed,
	/// so a form waiting on the state still pumps the callbacks of its progress dialog.
	/// Upload: after the UPLOAD reply the file is written, and the IXVILIO answers ACK (0x06) when
	/// the length and CRC of the command match what it received. Download: after the DOWNLOAD reply
	/// an ACK asks the IXVILIO to send the file, of the length the reply gave.
	/// </summary>
	public class RS485
	{
		private const byte ACK = 0x06;
		/// <summary> Bytes written or read between two progress updates. </summary>
		private const int BLOCK = 128;
		/// <summary> How long a reply may take to begin, in ms. </summary>
		private const int REPLY_TIMEOUT = 2000;
		/// <summary> Silence that ends a reply, in ms. </summary>
		private const int REPLY_GAP = 50;
		/// <summary> Silence that ends a file transfer as failed, in ms. </summary>
		private const int TRANSFER_TIMEOUT = 10000;

		private const int IN_PROGRESS = (int)GARRALIA170Communication.TransferState.InProgress;
		private const int COMPLETED = (int)GARRALIA170Communication.TransferState.Completed;

		private SerialPort m_port;
		/// <summary> Set instead of m_port for a pseudo-terminal under Mono, see MonoPseudoTerminal. </summary>
		private MonoPseudoTerminal m_pty;
		private bool m_keepLog;
		private StringBuilder m_log = new StringBuilder();
		private volatile bool m_cancel;
		// Completed until a transfer starts, so nobody waits on a transfer never begun.
		private volatile int m_TransferState = COMPLETED;
		private string m_TransferMsg;

		public event DelegateNeedReturnCommand m_DelegateNeedReturnCommand;
		public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
		public DelegateSetupProgressBarSync170 m_DelegateSetupProgressBar;
		public DelegateTransferCompleted m_DelegateTransferCompleted;

		/// <summary>
		/// keepLog keeps a copy of every packet sent and received for ShowLog.
		/// </summary>
		public RS485(bool keepLog)
		{
			m_keepLog = keepLog;
		}

		#region Port Control
		/// <summary>
		/// The ports the system lists, and the IXVILIO port kept in the device connection settings
		/// (XMLDeviceConnection, GARRALIA170ComPort) when the system does not list it.
		/// </summary>
		public StringCollection AvailableSystemPorts
		{
			get
			{
				StringCollection ports = new StringCollection();
				ports.AddRange(SerialPort.GetPortNames());

				string comPort = null;
				if (new Base_Classes.XML.XMLDeviceConnection().LoadGARRALIA170ComPort(ref comPort)
					&& !string.IsNullOrEmpty(comPort) && !ports.Contains(comPort))
				{
					ports.Add(comPort);
				}
				return ports;
			}
		}

		/// <summary>
		/// 8 data bits, no parity, one stop bit. Returns 0 when the port is open, -1 otherwise.
		/// </summary>
		public int OpenPort(string port, int baudRate)
		{
			try
			{
				ClosePort();
				m_port = new SerialPort(port, baudRate, Parity.None, 8, StopBits.One);
				try
				{
					m_port.Open();
				}
				catch (IOException) when (Type.GetType("Mono.Runtime") != null)
				{
					m_port = null;
					m_pty = new MonoPseudoTerminal(port, baudRate);
				}
				return 0;
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg(String.Format("Port {0} could not be opened: {1}", port, ex.Message), Log.Level.Error);
				m_port = null;
				return -1;
			}
		}

		/// <summary>
		/// Returns 0 when the port is closed, -1 otherwise.
		/// </summary>
		public int ClosePort()
		{
			try
			{
				if (m_port != null && m_port.IsOpen)
				{
					m_port.Close();
				}
				if (m_pty != null)
				{
					m_pty.Close();
					m_pty = null;
				}
				return 0;
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Port could not be closed: " + ex.Message, Log.Level.Error);
				return -1;
			}
		}
		#endregion

		#region Packets
		/// <summary>
		/// Drops what is left of earlier replies, then writes the packet. Returns 0 when written,
		/// 1 when no port is open, 2 when writing failed.
		/// </summary>
		public int TransmitPacket(byte[] packet)
		{
			if ((m_port == null || !m_port.IsOpen) && m_pty == null)
			{
				return 1;
			}
			try
			{
				DiscardInBuffer();
				Write(packet, 0, packet.Length);
				KeepLog("TX", packet);
				return 0;
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Packet could not be sent: " + ex.Message, Log.Level.Error);
				return 2;
			}
		}

		/// <summary>
		/// Replaces data with the reply: the bytes that arrive until the line is silent for
		/// REPLY_GAP ms. No reply within REPLY_TIMEOUT ms gives an empty array.
		/// </summary>
		public void ReceiveUnsizedPacket(ref byte[] data)
		{
			MemoryStream reply = new MemoryStream();
			int waited = 0;
			while (BytesToRead() == 0 && waited < REPLY_TIMEOUT)
			{
				Thread.Sleep(10);
				waited += 10;
			}

			int silent = 0;
			while (silent < REPLY_GAP)
			{
				int n = BytesToRead();
				if (n > 0)
				{
					byte[] part = new byte[n];
					n = Read(part, 0, n);
					reply.Write(part, 0, n);
					silent = 0;
				}
				else
				{
					Thread.Sleep(10);
					silent += 10;
				}
			}
			data = reply.ToArray();
			KeepLog("RX", data);
		}

		public int GetQueuedBytesCount()
		{
			return BytesToRead();
		}
		#endregion

		#region File transfer
		/// <summary>
		/// Sends the first length bytes of the file; null names the IXVILIO file of
		/// GARRALIA170Sync.
		/// </summary>
		public void SendFile(string fileName, int length)
		{
			byte[] buffer = File.ReadAllBytes(FilePath(fileName));
			StartTransfer(delegate { return Send(buffer, length); });
		}

		/// <summary>
		/// Receives length bytes into the file; null names the IXVILIO file that
		/// GARRALIA170Sync.ScanFile reads.
		/// </summary>
		public void ReceiveFile(string fileName, int length)
		{
			string path = FilePath(fileName);
			StartTransfer(delegate { return Receive(path, length); });
		}

		/// <summary>
		/// The running transfer stops at its next block and reports itself cancelled.
		/// </summary>
		public void CancelTransfer()
		{
			m_cancel = true;
		}

		private static string FilePath(string fileName)
		{
			return fileName ?? Base_Classes.BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UAS\\~IXVILIO.bin";
		}

		/// <summary>
		/// transfer returns null when it succeeded, otherwise the reason it failed.
		/// </summary>
		private void StartTransfer(Func<string> transfer)
		{
			m_cancel = false;
			m_TransferMsg = null;
			m_TransferState = IN_PROGRESS;

			Thread worker = new Thread(delegate()
			{
				string msg;
				try
				{
					msg = transfer();
				}
				catch (Exception ex)
				{
					msg = ex.Message;
				}

				// Brings the IXVILIO back to its command prompt.
				try
				{
					if (m_DelegateNeedReturnCommand != null)
						m_DelegateNeedReturnCommand();
				}
				catch (Exception ex)
				{
					Log.Instance.LogMsg("Return command failed: " + ex.Message, Log.Level.Error);
				}

				if (msg != null)
					Log.Instance.LogMsg("File transfer failed: " + msg, Log.Level.Error);
				m_TransferMsg = msg;
				if (m_DelegateTransferCompleted != null)
					m_DelegateTransferCompleted(msg);
				m_TransferState = COMPLETED;
			});
			worker.IsBackground = true;
			worker.Name = "IXVILIO file transfer";
			worker.Start();
		}

		private string Send(byte[] buffer, int length)
		{
			SetupProgress(length, "Sending the survey to the device...");
			for (int sent = 0; sent < length; )
			{
				if (m_cancel)
					return "The transfer was cancelled.";
				int n = Math.Min(BLOCK, length - sent);
				Write(buffer, sent, n);
				sent += n;
				UpdateProgress(sent);
			}

			byte[] verdict = new byte[0];
			for (int waited = 0; verdict.Length == 0 && waited < TRANSFER_TIMEOUT; waited += REPLY_TIMEOUT)
			{
				ReceiveUnsizedPacket(ref verdict);
			}
			if (Array.IndexOf(verdict, ACK) < 0)
				return "The device did not confirm the file.";
			return null;
		}

		private string Receive(string path, int length)
		{
			SetupProgress(length, "Receiving the data from the device...");
			Write(new byte[] { ACK }, 0, 1);

			using (FileStream file = File.Create(path))
			{
				byte[] block = new byte[BLOCK];
				int silent = 0;
				for (int received = 0; received < length; )
				{
					if (m_cancel)
						return "The transfer was cancelled.";
					int n = Math.Min(BytesToRead(), Math.Min(BLOCK, length - received));
					if (n == 0)
					{
						if (silent >= TRANSFER_TIMEOUT)
							return string.Format("The device stopped sending after {0} of {1} bytes.", received, length);
						Thread.Sleep(10);
						silent += 10;
						continue;
					}
					n = Read(block, 0, n);
					file.Write(block, 0, n);
					received += n;
					silent = 0;
					UpdateProgress(received);
				}
			}
			return null;
		}

		private void SetupProgress(int length, string textMsg)
		{
			if (m_DelegateSetupProgressBar != null)
				m_DelegateSetupProgressBar(0, length, 0, textMsg);
		}

		private void UpdateProgress(int bytes)
		{
			if (m_DelegateUpdateProgressBar != null)
				m_DelegateUpdateProgressBar(bytes);
		}

		public int p_TransferState
		{
			get { return m_TransferState; }
		}

		/// <summary>
		/// Null after a transfer that succeeded, otherwise why it failed.
		/// </summary>
		public string p_TransferMsg
		{
			get { return m_TransferMsg; }
		}
		#endregion

		#region Line
		private int BytesToRead()
		{
			return m_pty != null ? m_pty.BytesToRead() : m_port.BytesToRead;
		}

		private int Read(byte[] buffer, int offset, int count)
		{
			return m_pty != null ? m_pty.Read(buffer, offset, count) : m_port.Read(buffer, offset, count);
		}

		private void Write(byte[] buffer, int offset, int count)
		{
			if (m_pty != null)
				m_pty.Write(buffer, offset, count);
			else
				m_port.Write(buffer, offset, count);
		}

		private void DiscardInBuffer()
		{
			if (m_pty != null)
				m_pty.DiscardInBuffer();
			else
				m_port.DiscardInBuffer();
		}
		#endregion

		#region Log
		private void KeepLog(string direction, byte[] data)
		{
			if (m_keepLog)
			{
				lock (m_log)
				{
					m_log.AppendLine(direction + " " + new ASCIIEncoding().GetString(data).Replace("\r", "\\r"));
				}
			}
		}

		/// <summary>
		/// Writes the kept packets to the program log.
		/// </summary>
		public void ShowLog()
		{
			lock (m_log)
			{
				Log.Instance.LogMsg("IXVILIO traffic:" + Environment.NewLine + m_log.ToString(), Log.Level.Verbose);
			}
		}
		#endregion
	}

	/// <summary>
	/// A pseudo-terminal (the line a serial stand-in such as a socat pty pair offers) opened through
	/// MonoPosixHelper, the library SerialPort itself runs on under Mono. Mono's SerialPort cannot
	/// open one on Linux 5.13 and later: it also sets the DTR and RTS lines, and a pseudo-terminal
	/// has none (mono/mono issue 21203). This opens and sets the line as SerialPort does, without
	/// the modem lines.
	/// </summary>
	internal class MonoPseudoTerminal
	{
		[DllImport("MonoPosixHelper", SetLastError = true)]
		private static extern int open_serial(string portName);
		[DllImport("MonoPosixHelper", SetLastError = true)]
		private static extern bool set_attributes(int fd, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake);
		[DllImport("MonoPosixHelper", SetLastError = true)]
		private static extern int get_bytes_in_buffer(int fd, bool input);
		[DllImport("MonoPosixHelper", SetLastError = true)]
		private static extern int read_serial(int fd, byte[] buffer, int offset, int count);
		[DllImport("MonoPosixHelper", SetLastError = true)]
		private static extern int write_serial(int fd, byte[] buffer, int offset, int count, int timeout);
		[DllImport("MonoPosixHelper", SetLastError = true)]
		private static extern int discard_buffer(int fd, bool input);
		[DllImport("MonoPosixHelper", SetLastError = true)]
		private static extern int close_serial(int fd);

		private int m_fd;

		public MonoPseudoTerminal(string portName, int baudRate)
		{
			m_fd = open_serial(portName);
			if (m_fd == -1)
				throw new IOException(String.Format("{0} could not be opened (error {1}).", portName, Marshal.GetLastWin32Error()));
			if (!set_attributes(m_fd, baudRate, Parity.None, 8, StopBits.One, Handshake.None))
			{
				close_serial(m_fd);
				throw new IOException(String.Format("{0} could not be set to {1} baud (error {2}).", portName, baudRate, Marshal.GetLastWin32Error()));
			}
		}

		public int BytesToRead()
		{
			return get_bytes_in_buffer(m_fd, true);
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			return read_serial(m_fd, buffer, offset, count);
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			if (write_serial(m_fd, buffer, offset, count, SerialPort.InfiniteTimeout) < 0)
				throw new IOException(String.Format("Writing failed (error {0}).", Marshal.GetLastWin32Error()));
		}

		public void DiscardInBuffer()
		{
			discard_buffer(m_fd, true);
		}

		public void Close()
		{
			close_serial(m_fd);
		}
	}
}
