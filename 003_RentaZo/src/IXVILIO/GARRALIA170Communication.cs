/*
 * Drives a serial device over an RS485 link at 9600 baud, wrapping each device command in one
 * synchronous request/reply exchange. Every command method builds a request packet, transmits it,
 * sleeps so the device has time to answer, reads the reply into a fixed buffer and parses it with
 * the matching reply class, throwing when transmission fails or the reply carries no
 * acknowledgement. After an acknowledged reply, some methods record the value they set (lock,
 * source, amplification, bus, mixer) in fields of this class. File download and upload start with
 * the same exchange and then hand the bulk transfer to the RS485 object, whose progress and
 * completion callbacks are exposed through pass-through properties. The port must be opened with
 * OpenPort before any command.
 */
using System;
using System.Collections.Specialized;

namespace RentaZo.IXVILIO
{
	public class GARRALIA170Communication
	{
		/// <summary>
		/// Closed is 0, so a new instance reports Closed until OpenPort succeeds, because
		/// m_PortState is never set in the constructor.
		/// </summary>
		public enum PortState {Closed = 0, Opened}
		public enum LockState {Locked = 0, Unlocked, Unknown}
		/// <summary>
		/// p_TransferState casts an integer from the RS485 object to this enum, so the numbers it
		/// reports must line up with InProgress = 0 and Completed = 1.
		/// </summary>
		public enum TransferState {InProgress = 0, Completed}

		/// <summary>
		/// Supplies the localized exception messages, looked up by key in the current UI culture;
		/// several keys take the transmit status code or the command arguments as format
		/// parameters.
		/// </summary>
		private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.IXVILIO.GARRALIA170Strings", System.Reflection.Assembly.GetExecutingAssembly());

		private RS485					m_rs485;
		private	PortState				m_PortState;
		private	LockState				m_LockState;
		/// <summary>
		/// These fields hold the last value the device acknowledged; a failed command leaves the
		/// previous value in place.
		/// </summary>
		private	RentaZo.IXVILIO.Packet.SourceType			m_SensorState;
		private	int						m_AmpState;
		private	int						m_BusState;
		private	int						m_MixerState;
		
		/// <summary>
		/// Lock and sensor states start as Unknown and amplification as -1, because nothing has
		/// been confirmed by the device yet; bus and mixer start at 0.
		/// </summary>
		public GARRALIA170Communication()
		{
			m_rs485 = new RS485(true);
			// Lets the RS485 object trigger a Return command exchange by raising this delegate, so
			// ReturnCommand may run on whatever path the RS485 object raises it from, not only
			// when a caller invokes it.
			m_rs485.m_DelegateNeedReturnCommand += new DelegateNeedReturnCommand(ReturnCommand);
			m_LockState = LockState.Unknown;
			m_SensorState = RentaZo.IXVILIO.Packet.SourceType.Unknown;
			m_AmpState = -1;
		}
		
		#region	Port Control
		/// <summary>
		/// Returns the RS485 status code unchanged and never throws here; only a result of 0 marks
		/// the port Opened, and any other code leaves the state as it was.
		/// </summary>
		public int OpenPort(string port)
		{
			Log.Instance.LogMsg(String.Format("Opening port {0}.", port), Log.Level.Verbose);
			int	val = m_rs485.OpenPort(port, 9600);
			if (val == 0)
			{
				m_PortState = PortState.Opened;
			}
			return val;
		}

		/// <summary>
		/// A nonzero close result is ignored, so the state stays Opened and the caller gets no
		/// signal of the failure.
		/// </summary>
		public void ClosePort() 
		{
			Log.Instance.LogMsg(String.Format("Closing port.", new Object[] {}), Log.Level.Verbose);
			if (m_rs485.ClosePort() == 0)
			{
				m_PortState = PortState.Closed;
			}
		}
		#endregion

		#region	Basic communication commands
		/// <summary>
		/// Sets the pattern that every command below follows: a nonzero transmit status becomes an
		/// exception carrying that code, the pause gives the device time to answer, and the 15-byte
		/// buffer is filled by ReceiveUnsizedPacket before the reply class reads its ack flag.
		/// </summary>
		public void Unlock()
		{
			Log.Instance.LogMsg(String.Format("Unlocking.", new Object[] {}), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170UnlockPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170UnlockPacket();

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String35", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(100);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170UnlockReply r = new RentaZo.IXVILIO.Packet.GARRALIA170UnlockReply(ba);
			
			// A refused unlock throws before m_LockState is touched, so the state keeps its
			// earlier value, for example Unknown on a fresh instance.
			if(r.p_ack == false)
			{
				Log.Instance.LogMsg(String.Format("Error: could not unlock device."),Log.Level.Error);
				throw new Exception("Could not unlock device.");
			} 
			else
			{
				m_LockState = LockState.Unlocked;
			}

		}

		public void Lock()
		{
			Log.Instance.LogMsg(String.Format("Locking.", new Object[] {}), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170LockPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170LockPacket();

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String36", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			// Lock waits 1000 ms instead of the 100 ms used by most commands before reading the
			// reply.
			System.Threading.Thread.Sleep(1000);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170LockReply r = new RentaZo.IXVILIO.Packet.GARRALIA170LockReply(ba);
			
			// Only an acknowledged reply sets Locked; a refusal throws and the state keeps its
			// previous value.
			if(r.p_ack == true)
			{
				m_LockState = LockState.Locked;
			} 
			else
			{
				throw new Exception(String.Format(_ResManager.GetString("String37", Base_Classes.BLShared.CurrentUICulture)));
			}

		}

		public void SetSensorSource(RentaZo.IXVILIO.Packet.SourceType source)
		{
			Log.Instance.LogMsg(String.Format("SetSensorSource source {0}", source.ToString()), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170SourcePacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170SourcePacket(source);

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String38", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(100);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170SourceReply r = new RentaZo.IXVILIO.Packet.GARRALIA170SourceReply(ba);
			
			if(r.p_ack == false)
			{
				throw new Exception(String.Format(_ResManager.GetString("String39", Base_Classes.BLShared.CurrentUICulture)));
			}

			// Stored only after the ack check, so the field never holds a source the device
			// refused.
			m_SensorState = source;
		}

		public void SetAmplification(int amp)
		{
			Log.Instance.LogMsg(String.Format("SetAmplification amp {0}", amp), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170AmplificationPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170AmplificationPacket(amp);

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String40", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(100);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170AmplificationReply r = new RentaZo.IXVILIO.Packet.GARRALIA170AmplificationReply(ba);
			
			if(r.p_ack == false)
			{
				throw new Exception(String.Format(_ResManager.GetString("String41", Base_Classes.BLShared.CurrentUICulture)));
			}

			// Same rule: a refused amplification leaves the previous value, or -1 if none was ever
			// acknowledged.
			m_AmpState = amp;
		}

		/// <summary>
		/// Keeps no state for the potentiometer; on refusal the exception message is formatted with
		/// both pot and value so the failing pair can be identified.
		/// </summary>
		public void SetPotentiometer(int pot, int value)
		{
			Log.Instance.LogMsg(String.Format("SetPotentiometer pot {0} value {1}", pot, value), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170PotPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170PotPacket(pot, value);

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String42", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(100);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170PotReply r = new RentaZo.IXVILIO.Packet.GARRALIA170PotReply(ba);
			
			if(r.p_ack == false)
			{
				throw new Exception(String.Format(_ResManager.GetString("String43", Base_Classes.BLShared.CurrentUICulture), pot, value));
			}
		}

		/// <summary>
		/// Reads one byte from the device's EEPROM at the given page and address and returns it as
		/// the reply carries it; a refused read is logged and then thrown with page and address in
		/// the message.
		/// </summary>
		public Byte ReadEeprom(int page, int address)
		{
			Log.Instance.LogMsg(String.Format("ReadEeprom page {0} address {1}", page, address), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170I2CRead	p = new RentaZo.IXVILIO.Packet.GARRALIA170I2CRead(page, address);

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String42", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(100);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170I2CReply r = new RentaZo.IXVILIO.Packet.GARRALIA170I2CReply(ba);
			
			if(r.p_ack == false)
			{
				Log.Instance.LogMsg(String.Format("Error: could not read data from device page {0} address {1}.", page, address),Log.Level.Error);
				throw new Exception(String.Format(_ResManager.GetString("String44", Base_Classes.BLShared.CurrentUICulture), page, address));
			}

			Log.Instance.LogMsg(String.Format("ReadEeprom read value {0}", r.p_value), Log.Level.Verbose);
			return	r.p_value;
		}


		public void SetI2CBus(int bus)
		{
			Log.Instance.LogMsg(String.Format("SetI2CBus bus {0}", bus), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170I2CBus	p = new RentaZo.IXVILIO.Packet.GARRALIA170I2CBus(bus);

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String40", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(100);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170I2CBusReply r = new RentaZo.IXVILIO.Packet.GARRALIA170I2CBusReply(ba);
			
			if(r.p_ack == false)
			{
				Log.Instance.LogMsg(String.Format("Error: could not change amplification from device."),Log.Level.Error);
				throw new Exception(String.Format(_ResManager.GetString("String41", Base_Classes.BLShared.CurrentUICulture)));
			}

			// Recorded only after the device acknowledges the bus change.
			m_BusState = bus;
		}

		public void SetMixer(int value) 
		{
			Log.Instance.LogMsg(String.Format("SetMixer value {0}", value), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170MixerPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170MixerPacket(value);

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String45", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(100);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170MixerReply r = new RentaZo.IXVILIO.Packet.GARRALIA170MixerReply(ba);
			
			if(r.p_ack == false)
			{
				throw new Exception(String.Format(_ResManager.GetString("String46", Base_Classes.BLShared.CurrentUICulture)));
			}

			// value is already an int, so the conversion yields the same number.
			m_MixerState = Convert.ToInt32(value);
		}

		/// <summary>
		/// Returns the channel reading from the reply; a refused read throws with the channel
		/// number in the message.
		/// </summary>
		public int ReadADC(int channel)
		{
			Log.Instance.LogMsg(String.Format("ReadADC channel {0}", channel), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170ADCReadPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170ADCReadPacket(channel);

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String47", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(100);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170ADCReadReply r = new RentaZo.IXVILIO.Packet.GARRALIA170ADCReadReply(ba);
			
			if(r.p_ack == false)
			{
				throw new Exception(String.Format(_ResManager.GetString("String48", Base_Classes.BLShared.CurrentUICulture), channel));
			}

			// The same argument is printed twice, in decimal and in hex, so a reading of 255 logs
			// as "255 0xFF".
			Log.Instance.LogMsg(String.Format("ReadADC read value {0} 0x{0:X}", r.p_value), Log.Level.Verbose);
			return	r.p_value;
		}

		/// <summary>
		/// Passes a null file name to the RS485 receive step; what that step does with null depends
		/// on RS485.
		/// </summary>
		public void Download()
		{
			Download(null);
		}

		/// <summary>
		/// Asks the device to start sending its data, waits 1000 ms, and expects an acknowledged
		/// reply that also announces the transfer length.
		/// </summary>
		public void Download(string fileName)
		{
			Log.Instance.LogMsg(String.Format("Download", new Object[] {}), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170DownloadPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170DownloadPacket();

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String49", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(1000);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170DownloadReply r = new RentaZo.IXVILIO.Packet.GARRALIA170DownloadReply(ba);
			
			if(r.p_ack == false)
			{
				throw new Exception(String.Format(_ResManager.GetString("String50", Base_Classes.BLShared.CurrentUICulture)));
			}


			// A zero length means there is nothing to receive, so the method throws rather than
			// start an empty file transfer.
			if (r.p_length == 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String51", Base_Classes.BLShared.CurrentUICulture)));
			}

			// Now begin receiving the file replies
			m_rs485.ReceiveFile(fileName, r.p_length);
		}

		/// <summary>
		/// The request packet is built from buffer, and the same packet's p_length, not a value
		/// from the reply, tells SendFile how much to send after the device acknowledges.
		/// </summary>
		public void Upload(byte[] buffer, string fileName)
		{
			Log.Instance.LogMsg(String.Format("Upload", new Object[] {}), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170UploadPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170UploadPacket(buffer);

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String52", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(1000);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170UploadReply r = new RentaZo.IXVILIO.Packet.GARRALIA170UploadReply(ba);
			
			if(r.p_ack == false)
			{
				throw new Exception(String.Format(_ResManager.GetString("String53", Base_Classes.BLShared.CurrentUICulture)));
			}

			// Now begin sending the file packets
			m_rs485.SendFile(fileName, p.p_length);
		}

		/// <summary>
		/// Sends a Return command and logs the device's answer; unlike the other commands a refusal
		/// is only logged, so it throws only when transmission itself fails.
		/// </summary>
		public void ReturnCommand()
		{
			Log.Instance.LogMsg(String.Format("Return.", new Object[] {}), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170ReturnPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170ReturnPacket();

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String54", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			// Waits 1000 ms before reading the reply.
			System.Threading.Thread.Sleep(1000);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170ReturnReply r = new RentaZo.IXVILIO.Packet.GARRALIA170ReturnReply(ba);
			
			if(r.p_ack == false)
			{
				Log.Instance.LogMsg(String.Format("IXVILIO replied BAD."), Log.Level.Verbose);
			}
			else
			{
				Log.Instance.LogMsg(String.Format("IXVILIO replied OK."),Log.Level.Verbose);
			}
		}

		/// <summary>
		/// Asks the device to end a file transfer, waiting 200 ms for its reply; as with
		/// ReturnCommand, a refusal is logged without throwing.
		/// </summary>
		public void ForceEndTransfer()
		{
			Log.Instance.LogMsg(String.Format("End transfer forced."), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170EndOfTransferPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170EndOfTransferPacket();

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				// Reuses the same message key as ReturnCommand for a transmit failure.
				throw new Exception(String.Format(_ResManager.GetString("String54", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(200);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170EndOfTransferReply r = new RentaZo.IXVILIO.Packet.GARRALIA170EndOfTransferReply(ba);
			
			if(r.p_ack == false)
			{
				Log.Instance.LogMsg(String.Format("IXVILIO did not ended file transfer."), Log.Level.Verbose);
			}
			else
			{
				Log.Instance.LogMsg(String.Format("IXVILIO has now ended file transfer."),Log.Level.Verbose);
			}
		}

		/// <summary>
		/// Returns the serial number from an acknowledged reply and throws on refusal.
		/// </summary>
		public int ReadSernum()
		{
			Log.Instance.LogMsg(String.Format("Read serial number."), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170SernumPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170SernumPacket();

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String55", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(100);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170SernumReply r = new RentaZo.IXVILIO.Packet.GARRALIA170SernumReply(ba);
			
			if(r.p_ack == false)
			{
				throw new Exception(String.Format(_ResManager.GetString("String56", Base_Classes.BLShared.CurrentUICulture)));
			}
			Log.Instance.LogMsg(String.Format("Serial number: {0}", r.p_serialNumber),Log.Level.Verbose);
			return r.p_serialNumber;
		}

		/// <summary>
		/// Erasing can take much longer than other commands, so after the usual 1000 ms pause the
		/// method polls for the reply instead of reading at once.
		/// </summary>
		public void Erase()
		{
			Log.Instance.LogMsg(String.Format("Erase."), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170ErasePacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170ErasePacket();

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String57", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(1000);

			int		t = 0;
			// Polls every 500 ms until at least 3 bytes are queued or t reaches 262000; in the
			// worst case that is 524 polls, about 262 s, on top of the initial second. When the
			// limit is hit the reply is read anyway, and the ack check decides whether to throw.
			while((m_rs485.GetQueuedBytesCount() < 3) && (t < 262000))
			{
				System.Threading.Thread.Sleep(500);
				t += 500;
			}

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170EraseReply r = new RentaZo.IXVILIO.Packet.GARRALIA170EraseReply(ba);
			
			if(r.p_ack == false)
			{
				throw new Exception(String.Format(_ResManager.GetString("String58", Base_Classes.BLShared.CurrentUICulture)));
			}

			Log.Instance.LogMsg(String.Format("Data successfuly erased."),Log.Level.Verbose);
		}

		/// <summary>
		/// Returns the parsed system reply itself so callers can read its serial numbers, versions,
		/// device type, build and compilation fields.
		/// </summary>
		public RentaZo.IXVILIO.Packet.GARRALIA170SystemReply ReadSystemInfo()
		{
			Log.Instance.LogMsg(String.Format("Read system info."), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170SystemPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170SystemPacket();

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String59", Base_Classes.BLShared.CurrentUICulture), i));
			}

			// The system reply is far longer than other replies, so the buffer is 340 bytes
			// instead of 15.
			byte[]	ba = new byte[340];

			System.Threading.Thread.Sleep(1000);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			// Parsing sits inside the try so that a malformed reply, a parse exception and a
			// refusal all surface as the same localized exception, after the original message is
			// logged.
			try
			{
				RentaZo.IXVILIO.Packet.GARRALIA170SystemReply r = new RentaZo.IXVILIO.Packet.GARRALIA170SystemReply(ba);
						
				if(r.p_ack == false)
				{
					throw new Exception(String.Format(_ResManager.GetString("String60", Base_Classes.BLShared.CurrentUICulture)));
				}
				Log.Instance.LogMsg(String.Format("IXVILIO Serial number: {0}\t PCB Serial number: {1} - ISSUE: {2}\t Boot Version: {3}\t Update version: {4}\t Main version: {5}\t Device type: {6}\t Build: {7}\t Compilation date/time: {8}",
					r.p_GARRALIA170SerialNumber,
					r.p_PCBSerialNumber,
					r.p_Issue,
					r.p_BootVersion,
					r.p_UpdateVersion,
					r.p_MainVersion,
					r.p_DeviceType,
					r.p_Build,
					r.p_CompilationTS), Log.Level.Verbose);
				return r;
			}
			catch(Exception ex)
			{
				Log.Instance.LogMsg("Exception during system reply: "+ex.Message,Log.Level.Error);
				throw new Exception(String.Format(_ResManager.GetString("String60", Base_Classes.BLShared.CurrentUICulture)));
			}
		}

		/// <summary>
		/// Writes one value to a clock register at the given address; the overload below calls this
		/// once for each time field.
		/// </summary>
		public void SetClockReg(int clockRegAddr, int value)
		{
			Log.Instance.LogMsg(String.Format("Set clock registry."), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170SetClockRegPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170SetClockRegPacket(clockRegAddr, value);

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String61", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(100);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170SetClockRegReply r = new RentaZo.IXVILIO.Packet.GARRALIA170SetClockRegReply(ba);
			
			if(r.p_ack == false)
			{
				throw new Exception(String.Format(_ResManager.GetString("String62", Base_Classes.BLShared.CurrentUICulture)));
			}
			Log.Instance.LogMsg(String.Format("Clock registry address: {0} has been set to {1}.", clockRegAddr, value),Log.Level.Verbose);

		}

		/// <summary>
		/// Sets the device clock (DS1339) to time, register by register: seconds, minutes, hours,
		/// date, month and the year's last two digits. Register 3, the day of the week, is not
		/// written.
		/// </summary>
		public void SetClockReg(DateTime time)
		{
			// Each register is a separate exchange, so if one call throws, the registers before it
			// are already written and those after it are not. Year % 100 keeps the last two
			// digits, so a year of 1999 writes 99.
			SetClockReg(0, time.Second);
			SetClockReg(1, time.Minute);
			SetClockReg(2, time.Hour);
			SetClockReg(4, time.Day);
			SetClockReg(5, time.Month);
			SetClockReg(6, time.Year % 100);
		}

		/// <summary>
		/// Returns one clock register's value from an acknowledged reply; transmit failures use the
		/// same message key as SetClockReg, and a refusal has its own key.
		/// </summary>
		public int	GetClockReg(int clockRegAddr)
		{
			Log.Instance.LogMsg(String.Format("Get clock registry."), Log.Level.Verbose);
			RentaZo.IXVILIO.Packet.GARRALIA170GetClockRegPacket	p = new RentaZo.IXVILIO.Packet.GARRALIA170GetClockRegPacket(clockRegAddr);

			int i = m_rs485.TransmitPacket(p.ToByte());
			if (i != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String61", Base_Classes.BLShared.CurrentUICulture), i));
			}

			byte[]	ba = new byte[15];

			System.Threading.Thread.Sleep(100);

			m_rs485.ReceiveUnsizedPacket(ref ba);
			RentaZo.IXVILIO.Packet.GARRALIA170GetClockRegReply r = new RentaZo.IXVILIO.Packet.GARRALIA170GetClockRegReply(ba);
			
			if(r.p_ack == false)
			{
				throw new Exception(String.Format(_ResManager.GetString("String63", Base_Classes.BLShared.CurrentUICulture)));
			}
			Log.Instance.LogMsg(String.Format("Clock registry address: {0} has value: {1}.", clockRegAddr, r.p_value),Log.Level.Verbose);

			return r.p_value;
		}


		/// <summary>
		/// Delegates straight to the RS485 object and does no request/reply exchange of its own.
		/// </summary>
		public void CancelTransfer()
		{
			m_rs485.CancelTransfer();
		}
		#endregion

		/// <summary>
		/// Delegates straight to the RS485 object.
		/// </summary>
		public void ShowLog() 
		{
			m_rs485.ShowLog();
		}

		#region General properties
		// Delegates
		public DelegateUpdateProgressBar m_DelegateUpdateProgressBar
		{
			// These delegate properties read and write the RS485 object's own fields, so a handler
			// assigned here is the one the RS485 object calls during file transfers.
			get	
			{
				return m_rs485.m_DelegateUpdateProgressBar;
			}
			set
			{
				m_rs485.m_DelegateUpdateProgressBar = value;
			}
		}
		public DelegateSetupProgressBarSync170 m_DelegateSetupProgressBar
		{
			get	
			{
				return m_rs485.m_DelegateSetupProgressBar;
			}
			set
			{
				m_rs485.m_DelegateSetupProgressBar = value;
			}
		}
		public DelegateTransferCompleted m_DelegateTransferCompleted
		{
			get	
			{
				return m_rs485.m_DelegateTransferCompleted;
			}
			set
			{
				m_rs485.m_DelegateTransferCompleted = value;
			}
		}

		// System COM ports
		public StringCollection AvailableSystemPorts
		{
			get
			{
				// Returned straight from the RS485 object; this class adds no filtering.
				return m_rs485.AvailableSystemPorts;
			}
		}
		#endregion

		#region Internal properties

		/// <summary>
		/// The internal setters let other code in the assembly change the recorded port and lock
		/// states without any exchange with the device.
		/// </summary>
		internal PortState p_PortState
		{
			get { return m_PortState; }
			set { m_PortState = value; }
		}
		
		internal LockState p_LockState
		{
			get { return m_LockState; }
			set { m_LockState = value; }
		}
	
		internal TransferState p_TransferState
		{
			// Read live from the RS485 object on each access rather than cached in this class.
			get { return (TransferState)m_rs485.p_TransferState; }
		}

		internal string	p_TransferMsg
		{
			get { return m_rs485.p_TransferMsg; }
		}
		#endregion
	}
}
