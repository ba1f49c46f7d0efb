using System;

using Microsoft.Win32;

namespace RentaZo.UASUpdate
{
    /// <summary>
    /// The operating system details that UASWebConnection sends with an update request. The product
    /// name and edition come from the Windows registry; where that key is missing (not Windows),
    /// the name is the platform and the edition is empty.
    /// </summary>
    public static class OSVersionInfo
    {
        private const string _CurrentVersionKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        public static string Name
        {
            get
            {
                string productName = ReadCurrentVersionValue("ProductName");
                return productName != string.Empty ? productName : Environment.OSVersion.Platform.ToString();
            }
        }

        public static string Edition
        {
            get { return ReadCurrentVersionValue("EditionID"); }
        }

        public static string ServicePack
        {
            get { return Environment.OSVersion.ServicePack; }
        }

        public static string VersionString
        {
            get { return Environment.OSVersion.Version.ToString(); }
        }

        public static int OSBitNum
        {
            get { return Environment.Is64BitOperatingSystem ? 64 : 32; }
        }

        private static string ReadCurrentVersionValue(string valueName)
        {
            try
            {
                object value = Registry.GetValue(_CurrentVersionKey, valueName, null);
                return value == null ? string.Empty : value.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
