using System;
using System.IO;
using Microsoft.Win32;

namespace libServerInfo.Collectors
{
    /// <summary>
    /// Helicon ISAPI_Rewrite, the URL rewriting filter in IIS.
    /// </summary>
    public class Helicon
    {
        /// <summary>
        /// The text of httpd.conf in the folder that HKLM\SOFTWARE\Helicon\ISAPI_Rewrite3
        /// InstallDir names; "" when ISAPI_Rewrite is not installed or the file cannot be read.
        /// </summary>
        public string getConfFile()
        {
            string myText = "";
            try
            {
                foreach (RegistryKey myKey in LocalRegistry.openSoftware(@"Helicon\ISAPI_Rewrite3"))
                {
                    using (myKey)
                    {
                        string myFolder = LocalRegistry.text(myKey, "InstallDir");
                        string myFile = Path.Combine(myFolder, "httpd.conf");
                        if (myText == "" && myFolder != "" && File.Exists(myFile))
                        {
                            myText = File.ReadAllText(myFile);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return myText;
        }
    }
}
