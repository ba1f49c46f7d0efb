using System;

namespace CheckInstall.Base_Classes.License
{
    /// <summary>
    ///  Time check for object classes
    /// </summary>
    class clsTime
    {


        public string GetTimeString()
        {
            string d = System.DateTime.Now.ToString();
            // Drops everything up to the first space. With no space, the whole string is returned.
            int i = d.IndexOf(" ");
            return d.Substring(i + 1);
        }
    }
}
