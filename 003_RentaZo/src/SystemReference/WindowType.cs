namespace RentaZo.SystemReference
{
    using System;

    /// <summary>
    /// Windows Type reference table
    /// </summary>
    public class WindowType
    {
        /// <summary>
        /// Null until assigned, so an unsaved record is not mistaken for one with id 0.
        /// </summary>
        private int? _WindowTypeID = null;
        /// <summary>
        /// database generated id for this record
        /// </summary>
        public int? WindowTypeID
        {
            get { return _WindowTypeID; }
            set { _WindowTypeID = value; }
        }

        /// <summary>
        /// Code and name start empty rather than null.
        /// </summary>
        private string _WindowTypeCode = string.Empty;
        /// <summary>
        /// short code for this window type
        /// </summary>
        public string WindowTypeCode
        {
            get { return _WindowTypeCode; }
            set { _WindowTypeCode = value; }
        }

        private string _WindowTypeName = string.Empty;
        /// <summary>
        /// name of the window type
        /// </summary>
        public string WindowTypeName
        {
            get { return _WindowTypeName; }
            set { _WindowTypeName = value; }
        }
    }
}
