using System;
using System.Globalization;

namespace CheckInstall.Base_Classes
{
    public static class BLShared
    {
        public static String GetAllUsersPublicFolder()
        {
            if ((Environment.OSVersion.Version.Major > 5))
                return Environment.ExpandEnvironmentVariables("%PUBLIC%");
            else
                return Environment.ExpandEnvironmentVariables("%ALLUSERSPROFILE%");
        }

        #region CULTURES

        private static CultureInfo _DefaultCulture = new CultureInfo("en-US");
        private static CultureInfo _CurrentCulture = null;
        private static CultureInfo _CurrentUICulture = null;
        private static CultureInfo _PCCulture = null;

        private static String _ShortTimePattern = String.Empty;

        public static CultureInfo DefaultCulture
        {
            get
            {
                return _DefaultCulture;
            }
        }
        public static CultureInfo CurrentCulture
        {
            get
            {
                if (_CurrentCulture.DateTimeFormat.ShortTimePattern != _ShortTimePattern)
                {
                    _ShortTimePattern = _CurrentCulture.DateTimeFormat.LongTimePattern.Replace(":ss", "");
                    _CurrentCulture.DateTimeFormat.ShortTimePattern = _ShortTimePattern;
                }
                return _CurrentCulture;
            }
            set
            {
                _CurrentCulture = value;
            }
        }
        public static CultureInfo PCCulture
        {
            get
            {
                return _PCCulture;
            }
            set
            {
                _PCCulture = value;
                _PCCulture.DateTimeFormat.ShortTimePattern = _PCCulture.DateTimeFormat.LongTimePattern.Replace(":ss", "");
            }
        }

        public static CultureInfo CurrentUICulture
        {
            get
            {
                return _CurrentUICulture;
            }
            set
            {
                _CurrentUICulture = value;
            }
        }
        #endregion CULTURES

        public static bool IsBlackListed(string serialNumber, string XML_Content_Encrypted)
        {
            return false;

        }

    } // BLShared
}
