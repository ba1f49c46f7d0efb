using System.IO;
using System.Text;

namespace RentaZo.IXVILIO.DLFrames
{
	/// <summary>
	/// One route (survey list) in the IXVILIO file, 15 bytes: FirstByte plus 14 bytes in Rest. The
	/// top two bits of FirstByte are 00 (a route frame, see GARRALIA170Sync.ScanFile). The number
	/// of points spans FirstByte bits 0-4 and Rest[0] bits 3-7, like the memory number of a
	/// PointFrame. Rest[1] holds the route number, Rest[2..13] the route name in ASCII, padded with
	/// spaces to 12 characters.
	/// </summary>
	internal class RouteFrame
	{
		private const int NAME_LENGTH = 12;

		protected byte FirstByte;
		protected byte [] Rest = new byte[2 + NAME_LENGTH];

		private byte fRouteN;
		private string fName;

		//
		// Used to read the frames of a downloaded file; the caller has already read the first byte.
		//
		public RouteFrame (byte afirstByte, FileStream aFile)
		{
			FirstByte = afirstByte;
			aFile.Read (Rest, 0, Rest.Length);

			fRouteN = (byte)(Rest[1] & 0x7f);
			fName = Encoding.ASCII.GetString(Rest, 2, NAME_LENGTH).TrimEnd(' ');
		}

		//
		// Used to write the upload file. Names longer than 12 characters are cut.
		//
		public RouteFrame (ushort PointCount, byte RouteN, string Name)
		{
			fRouteN = RouteN;
			fName = Name.Length > NAME_LENGTH ? Name.Substring(0, NAME_LENGTH) : Name;

			// GARRALIA170Sync cuts the count to a byte, so FirstByte stays at most 7 and is never 26,
			// the end-of-file mark.
			FirstByte = (byte)((PointCount >> 5) & 0x1f);
			Rest[0] = (byte)((PointCount & 0x1f) << 3);
			Rest[1] = (byte)(RouteN & 0x7f);
			Encoding.ASCII.GetBytes(fName.PadRight(NAME_LENGTH), 0, NAME_LENGTH, Rest, 2);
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
