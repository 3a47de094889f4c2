using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace libServerInfo.Collectors
{
    /// <summary>
    /// The design applications registered as COM servers (InDesign Server, Photoshop,
    /// Illustrator). No method throws; a source that cannot answer gives "" or an empty list.
    /// </summary>
    public class Adobe
    {
        /// <summary>
        /// Every version registered under the ProgID, e.g. "InDesignServer.Application": the
        /// versioned ProgIDs "InDesignServer.Application.*" in HKEY_CLASSES_ROOT, the one the
        /// ProgID's CurVer names flagged CurrentVersion, with the version and dates of the
        /// executable that each one's CLSID registers.
        /// </summary>
        public List<adobeAppDetails> versionHistory(string progId)
        {
            List<adobeAppDetails> myHistory = new List<adobeAppDetails>();
            try
            {
                string myCurrent;
                using (RegistryKey myCurVer = Registry.ClassesRoot.OpenSubKey(progId + @"\CurVer"))
                {
                    myCurrent = LocalRegistry.text(myCurVer, "");
                }

                foreach (string myName in Registry.ClassesRoot.GetSubKeyNames())
                {
                    if (!myName.StartsWith(progId + ".", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    adobeAppDetails myApp = new adobeAppDetails { Name = myName, CurrentVersion = string.Equals(myName, myCurrent, StringComparison.OrdinalIgnoreCase) };
                    string myExecutable = executable(myName);
                    if (File.Exists(myExecutable))
                    {
                        FileVersionInfo myInfo = FileVersionInfo.GetVersionInfo(myExecutable);
                        myApp.FileVer = new Version(myInfo.FileMajorPart, myInfo.FileMinorPart, myInfo.FileBuildPart, myInfo.FilePrivatePart);
                        myApp.swVersion = myApp.FileVer.ToString(2);
                        myApp.swPatch = myInfo.FileBuildPart + "." + myInfo.FilePrivatePart;
                        myApp.swBuildDate = File.GetCreationTime(myExecutable).ToString("yyyy-MM-dd");
                        myApp.swLastModifyDate = File.GetLastWriteTime(myExecutable).ToString("yyyy-MM-dd");
                    }
                    myHistory.Add(myApp);
                }
            }
            catch (Exception)
            {
            }
            return myHistory;
        }

        /// <summary>
        /// The InDesign Server version LorlaDor is registered to use: the AISVersion value under
        /// HKLM\SOFTWARE\LorlaDor, "" when it is not set.
        /// </summary>
        public string getCurrentAIS()
        {
            return LorlaDor.setting("AISVersion");
        }

        /// <summary>
        /// The executable a ProgID's CLSID registers as its LocalServer32, without quotes or
        /// arguments; "" when there is none.
        /// </summary>
        private string executable(string progId)
        {
            string myCommand;
            using (RegistryKey myClsid = Registry.ClassesRoot.OpenSubKey(progId + @"\CLSID"))
            using (RegistryKey myServer = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + LocalRegistry.text(myClsid, "") + @"\LocalServer32"))
            {
                myCommand = LocalRegistry.text(myServer, "").Trim('"');
            }
            int myEnd = myCommand.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            return myEnd < 0 ? myCommand : myCommand.Substring(0, myEnd + 4);
        }
    }
}
