using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace libServerInfo.Collectors
{
    /// <summary>
    /// LorlaDor's own software on this machine: installed programs, desktop tools and services.
    /// No method throws; a source that cannot answer gives an empty list.
    /// </summary>
    public class LorlaDor
    {
        private const string strVendor = "LorlaDor";

        /// <summary>
        /// The installed programs listed in the registry's Uninstall keys, by name. The filter ""
        /// gives LorlaDor's own programs (LorlaDor in the name or publisher), "excluded" every
        /// other program.
        /// </summary>
        public List<LorlaDorSoftwareList> installedLorlaDorSoftware(string filter)
        {
            bool wantOthers = filter == "excluded";
            List<LorlaDorSoftwareList> mySoftware = new List<LorlaDorSoftwareList>();
            try
            {
                foreach (RegistryKey myUninstall in LocalRegistry.openSoftware(@"Microsoft\Windows\CurrentVersion\Uninstall"))
                {
                    using (myUninstall)
                    {
                        foreach (string myName in myUninstall.GetSubKeyNames())
                        {
                            using (RegistryKey myProgram = myUninstall.OpenSubKey(myName))
                            {
                                string myDisplayName = LocalRegistry.text(myProgram, "DisplayName");
                                bool isLorlaDor = isVendor(myDisplayName) || isVendor(LocalRegistry.text(myProgram, "Publisher"));
                                if (myDisplayName != "" && isLorlaDor != wantOthers)
                                {
                                    mySoftware.Add(new LorlaDorSoftwareList { Name = myDisplayName, Version = toVersion(LocalRegistry.text(myProgram, "DisplayVersion")) });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return mySoftware.OrderBy(myProgram => myProgram.Name).ToList();
        }

        /// <summary>
        /// The desktop tools registered under HKLM\SOFTWARE\LorlaDor\DesktopTools, one key per
        /// tool named after it, with the values Path, Key, Product and History (a multi-string of
        /// the versions the tool has had).
        /// </summary>
        public List<LorlaDorDesktopTool> getDesktopTools()
        {
            List<LorlaDorDesktopTool> myTools = new List<LorlaDorDesktopTool>();
            try
            {
                foreach (RegistryKey myToolsKey in LocalRegistry.openSoftware(strVendor + @"\DesktopTools"))
                {
                    using (myToolsKey)
                    {
                        foreach (string myName in myToolsKey.GetSubKeyNames())
                        {
                            using (RegistryKey myTool = myToolsKey.OpenSubKey(myName))
                            {
                                myTools.Add(new LorlaDorDesktopTool
                                {
                                    Name = myName,
                                    Path = LocalRegistry.text(myTool, "Path"),
                                    Key = LocalRegistry.text(myTool, "Key"),
                                    Product = LocalRegistry.text(myTool, "Product"),
                                    History = ((myTool.GetValue("History") as string[]) ?? new string[0]).Select(toVersion).ToList()
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return myTools;
        }

        /// <summary>
        /// The Windows services whose name, display name or executable path names LorlaDor, from
        /// WMI's Win32_Service.
        /// </summary>
        public List<LorlaDorService> getLorladorServices()
        {
            return Wmi.rows("Win32_Service", "DisplayName", "Name", "StartMode", "State", "StartName", "PathName")
                .Where(myRow => isVendor(myRow[0]) || isVendor(myRow[1]) || isVendor(myRow[5]))
                .Select(myRow => new LorlaDorService { displayName = myRow[0], serviceName = myRow[1], startMode = myRow[2], state = myRow[3], startName = myRow[4], pathName = myRow[5] })
                .OrderBy(myService => myService.displayName)
                .ToList();
        }

        /// <summary>
        /// The value of a LorlaDor setting under HKLM\SOFTWARE\LorlaDor, "" when it is not set.
        /// </summary>
        internal static string setting(string name)
        {
            string myValue = "";
            try
            {
                foreach (RegistryKey myKey in LocalRegistry.openSoftware(strVendor))
                {
                    using (myKey)
                    {
                        myValue = myValue != "" ? myValue : LocalRegistry.text(myKey, name);
                    }
                }
            }
            catch (Exception)
            {
            }
            return myValue;
        }

        private static bool isVendor(string text)
        {
            return text.IndexOf(strVendor, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// A version text as a Version; 0.0 when it does not read as one.
        /// </summary>
        private static Version toVersion(string text)
        {
            Version myVersion;
            return Version.TryParse(text, out myVersion) ? myVersion : new Version();
        }
    }
}
