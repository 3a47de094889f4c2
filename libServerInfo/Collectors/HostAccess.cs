using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Microsoft.Win32;

namespace libServerInfo.Collectors
{
    /// <summary>
    /// Reads the local machine's registry. Programs register under HKLM\SOFTWARE, and 32-bit
    /// programs under its WOW6432Node copy, so both are read.
    /// </summary>
    internal static class LocalRegistry
    {
        /// <summary>
        /// Opens HKLM\SOFTWARE\{path} and HKLM\SOFTWARE\WOW6432Node\{path}, the ones that exist, in
        /// that order. The caller disposes them.
        /// </summary>
        internal static List<RegistryKey> openSoftware(string path)
        {
            List<RegistryKey> myKeys = new List<RegistryKey>();
            foreach (string myRoot in new string[] { @"SOFTWARE\", @"SOFTWARE\WOW6432Node\" })
            {
                RegistryKey myKey = Registry.LocalMachine.OpenSubKey(myRoot + path);
                if (myKey != null)
                {
                    myKeys.Add(myKey);
                }
            }
            return myKeys;
        }

        /// <summary>
        /// A value as trimmed text; a missing key or value gives "".
        /// </summary>
        internal static string text(RegistryKey key, string name)
        {
            return key == null ? "" : Convert.ToString(key.GetValue(name)).Trim();
        }
    }

    /// <summary>
    /// Reads Windows Management Instrumentation classes of the local machine.
    /// </summary>
    internal static class Wmi
    {
        /// <summary>
        /// One row per object of the class, holding the named properties as text in the order
        /// asked. When WMI cannot answer, the list is empty.
        /// </summary>
        internal static List<string[]> rows(string wmiClass, params string[] properties)
        {
            List<string[]> myRows = new List<string[]>();
            try
            {
                using (ManagementObjectSearcher mySearcher = new ManagementObjectSearcher("SELECT " + string.Join(", ", properties) + " FROM " + wmiClass))
                using (ManagementObjectCollection myObjects = mySearcher.Get())
                {
                    foreach (ManagementBaseObject myObject in myObjects)
                    {
                        myRows.Add(properties.Select(myProperty => Convert.ToString(myObject[myProperty]).Trim()).ToArray());
                    }
                }
            }
            catch (Exception)
            {
            }
            return myRows;
        }
    }
}
