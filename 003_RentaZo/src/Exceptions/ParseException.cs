using System;

namespace RentaZo.Exceptions
{
	/// <summary>
	/// A device address typed by the user that is not four dot-separated numbers below 255; the
	/// message tells which part is wrong.
	/// </summary>
	public class ParseException : Exception
	{
		public ParseException(string message)
			: base(message)
		{
		}
	}
}
