using System.IO;
using System.Text;

namespace RentaZo.IXVILIO.DLFrames
{
	/// <summary>
	/// One point of a route in the IXVILIO file, 15 bytes: FirstByte plus 14 bytes in Rest. The
	/// top two bits of FirstByte are 01 (0x40, a point frame, see GARRALIA170Sync.ScanFile). The
	/// memory number spans FirstByte bits 0-4 and Rest[0] bits 3-7, as in MeasureFrame. Rest[1]
	/// holds the route, Rest[2..13] the point name in ASCII, padded with spaces to 12 characters.
	/// </summary>
	internal class PointFrame
	{
		private const int NAME_LENGTH = 12;

		protected byte FirstByte;
		protected byte [] Rest = new byte[2 + NAME_LENGTH];

		private ushort fMemN;
		private byte fRouteN;
		private string fName;

		//
		// Used to read the frames of a downloaded file; the caller has already read the first byte.
		//
		public PointFrame (byte afirstByte, FileStream aFile)
		{
			FirstByte = afirstByte;
			aFile.Read (Rest, 0, Rest.Length);

			fMemN = (ushort)((((FirstByte << 8) | Rest[0]) >> 3) & 0x3ff);
			fRouteN = (byte)(Rest[1] & 0x7f);
			fName = Encoding.ASCII.GetString(Rest, 2, NAME_LENGTH).TrimEnd(' ');
		}

		//
		// Used to write the upload file. Names longer than 12 characters are cut.
		//
		public PointFrame (ushort MemoryNumber, byte RouteN, string Name)
		{
			fMemN = MemoryNumber;
			fRouteN = RouteN;
			fName = Name.Length > NAME_LENGTH ? Name.Substring(0, NAME_LENGTH) : Name;

			FirstByte = (byte)(0x40 | ((MemoryNumber >> 5) & 0x1f));
			Rest[0] = (byte)((MemoryNumber & 0x1f) << 3);
			Rest[1] = (byte)(RouteN & 0x7f);
			Encoding.ASCII.GetBytes(fName.PadRight(NAME_LENGTH), 0, NAME_LENGTH, Rest, 2);
		}

		public ushort p_fMemN
		{
			get {return fMemN;}
		}

		public byte p_fRouteN
		{
			get {return fRouteN;}
		}

		public string p_fName
		{
			get {return fName;}
		}

		public void Write(FileStream aFile)
		{
			aFile.WriteByte (FirstByte);
			aFile.Write(Rest, 0, Rest.Length);
		}
	}
}
