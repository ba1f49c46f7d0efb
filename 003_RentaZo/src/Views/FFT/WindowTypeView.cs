using System;

namespace RentaZo.Views.FFT
{
    /// <summary>
    /// contains the window type view
    /// </summary>
        public class WindowTypeView
        {
            /// <summary>
            /// Plain view data. The ID starts null and the code and name start as empty strings, so
            /// readers see empty rather than null until set, though the setters accept null.
            /// </summary>
            private int? _WindowTypeID = null;
            private String _WindowTypeCode = String.Empty;
            private String _WindowTypeName = String.Empty;

            /// <summary>
            /// window type id
            /// </summary>
            public int? WindowTypeID
            {
                get { return _WindowTypeID; }
                set { _WindowTypeID = value; }
            }

            /// <summary>
            /// window type code
            /// </summary>
            public String WindowTypeCode
            {
                get { return _WindowTypeCode; }
                set { _WindowTypeCode = value; }
            }

            /// <summary>
            /// window type name
            /// </summary>
            public String WindowTypeName
            {
                get { return _WindowTypeName; }
                set { _WindowTypeName = value; }
            }
        }

    
}
