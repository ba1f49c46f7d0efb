/*
 * Holds one device record: an ID, major and minor version numbers, an SQLite version, a spare
 * value and a serial number as nullable integers, plus an upload timestamp, all through plain
 * get/set properties with no checks.
 */
using System;
using System.Windows.Forms;
using RentaZo.Base_Classes;

namespace RentaZo.Device
{
    public class PcInformation
    {
        /// <summary>
        /// Each int? field starts as null, which marks a value that has not been set; nothing in
        /// this class fills them in.
        /// </summary>
        private int? _PcInfoID = null;
        private int? _MajorVersion = null;
        private int? _MinorVersion = null;
		private int? _SQLiteVersion = null;
        private int? _Spare = null;
        private int? _SerialNumber = null;
        /// <summary>
        /// UploadDate is a non-nullable DateTime, so DateTime.MinValue stands in as its unset value
        /// instead of null.
        /// </summary>
        private DateTime _UploadDate = DateTime.MinValue;

        public int? PcInfoID
        {
            get { return _PcInfoID; }
	        set { _PcInfoID = value; }
        }

        public int? MajorVersion
        {
            get { return _MajorVersion; }
	        set { _MajorVersion = value; }
        }

        public int? MinorVersion
        {
            get { return _MinorVersion; }
	        set { _MinorVersion = value; }
        }

	    public int? SQLiteVersion
        {
            get { return _SQLiteVersion; }
	        set { _SQLiteVersion = value; }
        }

        public int? Spare
        {
            get { return _Spare; }
            set { _Spare = value; }
        }

        public int? SerialNumber
        {
            get { return _SerialNumber; }
	        set { _SerialNumber = value; }
        }

        public DateTime UploadDate
        {
            get { return _UploadDate; }
            set { _UploadDate = value; }
        }
    }
}
