/*
 * Lists the .NET Framework versions recorded under the NDP registry key of the local machine as
 * strings. Each subkey named "v" plus a digit is handled: v4.0 is skipped, v4 gives one entry per
 * profile subkey, v1.1.4322 is added by its key name, and any other key is read from its Version
 * value. Errors do not escape; they are added to the list as text entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace GARRALIA.SharedClasses
{
    public class DotNetVersionInfo
    {
        public static List<string> GetInstalledDotNetFrameworks()
        {
            List<string> versionInfo = new List<string>();
            try
            {
                string fullKeyName = string.Empty;
                string version = string.Empty;
                // If the NDP key is absent, OpenSubKey returns null and GetSubKeyNames throws, so
                // control goes straight to the outer catch.
                var subKeyNames = from keyname in
                                      Registry.LocalMachine.OpenSubKey(
                                      @"SOFTWARE\Microsoft\NET Framework Setup\NDP")
                                      .GetSubKeyNames()
                                  where Regex.IsMatch(keyname, @"^v\d")
                                  select keyname;
                foreach (string subKey in subKeyNames)
                {
                    switch (subKey)
                    {
                        case "v4.0":
                            continue;
                        case "v4":
                            fullKeyName = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\" + subKey;
                            string[] installedProfiles = Registry.LocalMachine.OpenSubKey(fullKeyName).GetSubKeyNames();
                            foreach (string profile in installedProfiles)
                            {
                                // Any profile without a Version value throws here, outside the
                                // inner try, and ends the whole scan in the outer catch.
                                fullKeyName = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\" + subKey + @"\" + profile;
                                version = Registry.LocalMachine.OpenSubKey(fullKeyName).GetValue("Version").ToString();
                                // A Version of 4.0.30319 under profile Client becomes "4.0.30319
                                // (Client)".
                                version = string.Format("{0} ({1})", version, profile);
                                versionInfo.Add(version);
                            }
                            continue;
                        case "v1.1.4322":
                            versionInfo.Add(subKey);
                            continue;
                        default:
                            break;
                    }

                    // if .NET 1.0 - 3.5
                    try
                    {
                        fullKeyName = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\" + subKey;
                        version = Registry.LocalMachine.OpenSubKey(fullKeyName).GetValue("Version").ToString();
                        versionInfo.Add(version);
                    }
                    catch (Exception)
                    {
                        // A key without a Version value still gets an entry that names the key.
                        versionInfo.Add("unknown version (" + subKey + ")");
                    }
                }
                // Only reached when no exception hits the outer catch; otherwise the list keeps
                // registry order with the error entry added last.
                versionInfo.Sort();

            }
            catch (Exception e)
            {
                // Keeps at most 30 characters of the message: a 50-character message keeps its
                // first 30, followed by "..)".
                versionInfo.Add("exception during check (" + e.Message.Substring(0, Math.Min(30, e.Message.Length)) + "..)");
            }
            return versionInfo;
        }
    }
}
