using  System; //DateTime...
using  System.Windows.Forms;
using  System.IO;
using  RentaZo.Base_Classes;

namespace RentaZo.IXVILIO.DLFrames
{
	/// <summary>
	/// This is one 12-byte logger record: FirstByte plus 11 bytes in Rest. The memory number spans
	/// FirstByte bits 0-4 and Rest[0] bits 3-7. Rest[1] holds the route, Rest[2] the sensor type,
	/// Rest[3..6] the measure, and Rest[7..10] the big-endian seconds since 1970.
	/// </summary>
	internal class MeasureFrame
	{

		protected byte FirstByte;
		private bool dirtyFlag;
		private ushort memoryNumber;
		private byte routeNumber;
		private byte sensorType;
		private byte contactType;
		private ulong rawMeasure;
		private byte rawMeasureInfo;
		private sbyte MFLType;
		private float measure;
		private DateTime dateMeas;

		protected byte [] Rest = new byte[11];
        
		
		//
		//Constructeur utilisé pour la Lecture des datafiles
		//
		public MeasureFrame (byte afirstByte, FileStream aFile)
		{
			FirstByte = afirstByte;
			// The caller has already read the first byte; this reads the other 11. All fields are
			// decoded once here, so later property changes do not touch Rest and are not written
			// by Write.
			aFile.Read (Rest,0,Rest.Length);

			dirtyFlag = DirtyFlag();
			memoryNumber = MemoryNumber();
			routeNumber = RouteNumber();
			sensorType = SensorType();
			rawMeasure = RawMeasure();
			rawMeasureInfo = RawMeasureInfo();
			contactType = ContactType();
			MFLType = GetMFLType();
			measure = Measure();
			dateMeas = Date();
		} // MeasureFrame(..)

		//
		//Constructeur utilisé pour l'Ecriture des datafiles
		//
		public MeasureFrame (byte RouteN, ushort MemoryNumber, byte aMeasNumber,
			ulong RawMeasure, byte RawMeasureInfo, DateTime DateMeas, 
			byte SensorType, byte ContactType, Int64 Address)
		{
			UInt32 tmpTime;
			TimeSpan deltaTime;

			LH4 l4;

			routeNumber = RouteN;
			memoryNumber = MemoryNumber;
			rawMeasure = RawMeasure;
			rawMeasureInfo = RawMeasureInfo;
			dateMeas = DateMeas;
			sensorType = SensorType;
			contactType = ContactType;

			l4.HW.H = (byte)(RawMeasure >> 24);
			l4.HW.L = (byte)(RawMeasure >> 16);
			l4.LW.H = (byte)(RawMeasure >> 8);
			l4.LW.L = (byte)(RawMeasure);


			for (int i=0; i< Rest.Length;i++)
				Rest[i]=0;

			// The value 0xa0 sets bit 5, the dirty flag, so every frame built by this constructor
			// reads back as dirty.
			FirstByte = 0xa0;
			FirstByte = (byte)(FirstByte | (MemoryNumber >> 5)& 0x1f);  //Count on bit 0 -> 4

			// Example: memory number 100 splits into high 5 bits = 3 and low 5 bits = 4, giving
			// FirstByte 0xa3 and Rest[0] 0x20. MemoryNumber() then reads (0xa320 >> 3) & 0x3ff =
			// 100. The range is 0-1023.
			Rest[0]=(byte)((MemoryNumber & 0x1f)<<3);      //count on bit 3 -> 7

			Rest[1] = (byte) (RouteN & 0x7f);              //on bit 0 -> 6

			Rest[2] = SensorType;
			// Other sensor types keep only the low 16 bits of the raw measure, in Rest[5..6], with
			// the contact type shifted into bits 3-7 of Rest[5].
			if (SensorType != 21)
			{
				Rest[3]=0; Rest[4]=0;
				Rest[5] = (byte) (ContactType <<3);
				Rest[5] =  (byte)(Rest[5] | l4.LW.H); //La MSL
				Rest[6] = l4.LW.L;
			}
			else
			{ 
				// Type 21 stores the info code in the high nibble of Rest[3] and 28 bits of raw
				// measure below it.
				Rest[3] = (byte) (RawMeasureInfo <<4);
				Rest[3] = (byte)(Rest[3] | l4.HW.H & 0x0f);
				Rest[4] = l4.HW.L;
				Rest[5] = l4.LW.H;
				Rest[6] = l4.LW.L;
			}
			//
			//Ecriture de la date en sec; 
			//
			DateTime Date1970 = new DateTime(1970,1,1);
			deltaTime = DateMeas - Date1970;
			try
			{
				// This is whole seconds since 1970 with no time-zone conversion. NbSecs and Date
				// read it back.
				tmpTime = (UInt32)Math.Round(deltaTime.TotalDays*24.0*3600.0);
			}
			catch
			{
				tmpTime = 0;
			}
			Rest[7] = (byte) (tmpTime >> 24);
			Rest[8] = (byte) (tmpTime >> 16);
			Rest[9] = (byte) (tmpTime >> 8);
			Rest[10] = (byte) (tmpTime);
		}// MeasureFrame(..)
		//
		// Proprietes
		#region <Proprietes/>
		public byte p_firstByte
		{
			get {return FirstByte;}
			set {FirstByte=value;}
		}
	
		public bool p_dirtyFlag
		{
			get {return dirtyFlag;}
			set {dirtyFlag=value;}

		}

		public ushort p_memoryNumber
		{
			get {return memoryNumber;}
			set {memoryNumber=value;}

		}

		public byte p_routeNumber
		{
			get {return routeNumber;}
			set {routeNumber=value;}

		}

		public byte p_sensorType
		{
			get {return sensorType;}
			set {sensorType=value;}

		}

		public byte p_contactType
		{
			get {return contactType;}
			set {contactType=value;}

		}

		public ulong p_rawMeasure
		{
			get {return rawMeasure;}
			set {rawMeasure=value;}

		}
		
		public byte p_rawMeasureInfo
		{
			get {return rawMeasureInfo;}
			set {rawMeasureInfo=value;}

		}

		public sbyte p_MFLType
		{
			get {return MFLType;}
			set {MFLType=value;}

		}
		public float p_measure
		{
			get {return measure;}
			set {measure=value;}

		}

		public DateTime p_dateMeas
		{
			get {return dateMeas;}
			set {dateMeas=value;}

		}

		#endregion

		public void Write(FileStream aFile)
		{
			aFile.WriteByte (FirstByte);
			aFile.Write(Rest,0, Rest.Length);

		} 
		//
		//Retourne le Dirty Flag de la trame
		//
		public bool DirtyFlag ()
		{
			return (FirstByte & 0x20) == 0x20;
		}
		//
		//Retourne le numero de memoire de la trame
		//
		public ushort MemoryNumber()
		{
			LH2 l2;

			l2.H = FirstByte;
			l2.L = Rest[0];
			ushort m1 = (ushort)((l2.H << 8) | l2.L);
			return (ushort)(( m1 >> 3)& 0x3ff);

		}
		//
		//Retourne le numero de route de la trame
		//
		public byte RouteNumber()
		{
			return (byte) (Rest[1] & 0x7f);
		}
		//
		//Retourne le type de capteur
		//
		public byte SensorType()
		{
			return Rest[2];
		}
		//
		//Retourne le type du palpeur
		//
		public byte ContactType()
		{
			return (byte)((Rest[5] & 0xf8)>>3);
		}
		//
		//Retourne le RawMeasure de la trame
		//
		public ulong RawMeasure()
		{
			if (Rest[2] ==21) //Cas de la DM avec acquisition de distance
				
				return (ulong) ((Rest[3] & 0x0f)<<24 | Rest[4] <<16 | Rest[5] << 8 | Rest[6]);

			else
				
				return (ulong) (Rest[5] << 8 | Rest[6]);

		}//GetRawMeasure()

		//	
		//Retourne la valeur du RawMeasureInfo de la trame
		//
		public byte RawMeasureInfo()
		{

			return (byte)((Rest[3] & 0xf0)>>4);
		}// RawMeasureInfo()

		//
		//Retourne la valeur du MFLType de la trame
		//
		public sbyte GetMFLType()
		{
            // The value -128 marks types 21, 19 and 23, whose Rest[5] top bits hold other data.
            // For all other types the result is 0-7.
            const sbyte junk = -128;
			if (( SensorType() != 21) && 
				( SensorType() != 19) &&
				( SensorType() != 23))
                return (sbyte)((Rest[5] & 0xE0) >> 5);
            return junk;

        }// GetMFLType()

        //
		// Retourne la valeur de la mesure de la trame 
		//
		public float Measure()
		{
			LH2 l2;
			LH4 l4;
			l2.H=0; l2.L = 0;
			l4.HW.H=0; l4.HW.L =0; l4.LW.H = 0; l4.LW.L =0;
			float value;
			
			byte sensortype = SensorType();
			switch (sensortype)
			{
				case 21:// Cas distance
					l4.HW.H = (byte) (Rest[3] & 0x0f);
					l4.HW.L  = Rest[4];
					l4.LW.H = Rest[5];
					l4.LW.L = Rest[6];
					l2.H = l4.LW.H;
					l2.L = l4.LW.L;
					break;
				case 19: //Cas LiftOff
				case 23: //Cas enhanced liftoff LE
					l2.H = (byte) (Rest[5] & 0x1f);
					l2.L = Rest[6];
					break;
				default:
					// If the top three bits of Rest[5] are clear, the magnitude has 13 bits.
					// Otherwise only 3 bits of Rest[5] are kept, 11 bits in all.
					if ((Rest[5] &0xE0) == 0)
					{//Cas <=16mm
						l2.H = (byte) (Rest[5] & 0x1f);
						l2.L = Rest[6];
					}
					else //cas >16mm
					{
						l2.H = (byte) (Rest[5] & 0x07);
						l2.L = Rest[6];
					}
					break;
			}//switch SensorType
			value = (float)(l2.H<<8 | l2.L);
			switch (sensortype)
			{
				case 17: //Cas pwe
					if((Rest[5] &0xE0) == 0)
					{//Cas <=16mm
						if ((Rest[5] &0x10) == 0x10) //Cas particulier
							value /=10; //Seulement pour le pwe
						if ((Rest[5] &0x08) == 0x08) //Signe du pwe
							value = (float)(value * -1);
					}
					break;
				case 20: //Cas Lift Off(new)
					value/=10.0f;
					break;
				// Type 21 scales by the info code: 8 keeps the raw integer, 9-11 divide by 10, and
				// anything else divides by 1000. For example, raw 12345 with code 0 gives 12.345.
				case 21:
                    switch (RawMeasureInfo())
                    {
                        case 8:
                            value = (float)((l4.HW.H << 24) | (l4.HW.L << 16) | (l4.LW.H << 8) | (l4.LW.L));
                            break;
                        case 9:
                        case 10:
                        case 11:
                            value = (float)((l4.HW.H << 24) | (l4.HW.L << 16) | (l4.LW.H << 8) | (l4.LW.L)) / 10.0f;
                            break;
                        default:
                            value = (float)((l4.HW.H << 24) | (l4.HW.L << 16) | (l4.LW.H << 8) | (l4.LW.L)) / 1000.0f;
                            break;
                    }
                    break;

				case 19: //Cas LiftOff
				case 23: //Cas LiftOff LE
					value = ((l2.H<<8 )| (l2.L)) / 10.0f;
					// Bit 6 gives the sign. It lies outside the 0x1f mask, so it never affects the
					// magnitude.
					if ((Rest[5]& 0x40) == 0x40)
						value  = -value;		
					break;
				case 24: //Distance extended by 2
					value = ((l2.H<<8 )| (l2.L)) / 100.0f;
					if ((Rest [5]& 0x08) == 0x08) //Signe du pwe
						value = (float)( - value);
					break;

				default:
					//Il y a un offset de 50deg
					//
					value = (((l2.H<<8 )| (l2.L)) / 10.0f) - 50;
					break;
			}
			
			return value;

		}//Measure()

		public uint NbSecs()
		{
			LH4 t4;

			t4.HW.H = Rest[7];
			t4.HW.L = Rest[8];
			t4.LW.H = Rest[9];
			t4.LW.L = Rest[10];
			return (uint)(t4.HW.H << 24) | (uint)(t4.HW.L << 16) | (uint)(t4.LW.H << 8) | t4.LW.L;

		}

		public uint NbDays()
		{
			return NbSecs() / (3600*24);

		}

		public DateTime Date()
		{


			uint NbSeconds = NbSecs();
			uint NbDay = NbDays();
			int NbHour, NbMin, NbSec;

			// Splitting into days, hours, minutes and seconds gives the same result as adding
			// NbSecs seconds. For example, 90061 s is 1 day, 1 h, 1 min and 1 s after the base.
			int hms = (int) (NbSeconds % (3600*24));
			NbHour = hms / 3600;
			hms %= 3600;
			NbMin = hms / 60;
			NbSec = hms % 60;
			DateTime d1 = new DateTime(1970,1,1);
			d1 = d1.AddDays(NbDay);
			d1 = d1.AddHours(NbHour);
			d1 = d1.AddMinutes(NbMin);
			d1 = d1.AddSeconds(NbSec);
			return d1;
		}

		//
		//Affiche les infos dans un "String"
		//
		public override string ToString()
		{
			// The output is tab-separated, in this fixed column order.
			return String.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}",
				routeNumber, memoryNumber, measure, dateMeas, rawMeasure, rawMeasureInfo,
				sensorType, contactType, MFLType);
		}//ToString()

	} //class MeasureFrame
	 
} //namespace RentaZo.IXVILIO.DLFrames
