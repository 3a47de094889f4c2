using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace libServerInfo.Collectors
{
    /// <summary>
    /// The local IIS, read through its ADSI provider at IIS://localhost/W3SVC. No method throws; an
    /// IIS that cannot answer gives "" or an empty list.
    /// </summary>
    public class IIS
    {
        private const string strW3SVC = "IIS://localhost/W3SVC";

        /// <summary>
        /// The application pools. The entries are handed on undisposed.
        /// </summary>
        public List<DirectoryEntry> getAppPools()
        {
            List<DirectoryEntry> myPools = new List<DirectoryEntry>();
            try
            {
                using (DirectoryEntry myRoot = new DirectoryEntry(strW3SVC + "/AppPools"))
                {
                    myPools.AddRange(myRoot.Children.Cast<DirectoryEntry>());
                }
            }
            catch (Exception)
            {
            }
            return myPools;
        }

        /// <summary>
        /// Every web application of every site ("Site" for the root, "Site/App" below it), with
        /// its pool, the account that pool runs as (found among pools) and its physical path.
        /// </summary>
        public List<iisLocalSites> iisAdminSites(List<DirectoryEntry> pools)
        {
            List<iisLocalSites> mySites = new List<iisLocalSites>();
            try
            {
                using (DirectoryEntry myRoot = new DirectoryEntry(strW3SVC))
                {
                    foreach (DirectoryEntry mySite in myRoot.Children)
                    {
                        if (mySite.SchemaClassName == "IIsWebServer")
                        {
                            addApplications(mySite, property(mySite, "ServerComment"), pools, mySites);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return mySites;
        }

        /// <summary>
        /// The appSettings of the RURL Wizard web application's web.config as key and value pairs.
        /// </summary>
        public List<rurlWizardSetting> rurlAdminSettings()
        {
            List<rurlWizardSetting> mySettings = new List<rurlWizardSetting>();
            try
            {
                iisLocalSites myWizard = iisAdminSites(getAppPools()).FirstOrDefault(mySite => mySite.Name.IndexOf("RURL", StringComparison.OrdinalIgnoreCase) >= 0);
                if (myWizard != null)
                {
                    XDocument myConfig = XDocument.Load(Path.Combine(Environment.ExpandEnvironmentVariables(myWizard.Path), "web.config"));
                    foreach (XElement mySetting in myConfig.Descendants("appSettings").Elements("add"))
                    {
                        mySettings.Add(new rurlWizardSetting { Key = (string)mySetting.Attribute("key") ?? "", Value = (string)mySetting.Attribute("value") ?? "" });
                    }
                }
            }
            catch (Exception)
            {
            }
            return mySettings;
        }

        /// <summary>
        /// The folder of the Helicon ISAPI filter registered in IIS, "" when none is.
        /// </summary>
        public string getHeliconFolder()
        {
            try
            {
                using (DirectoryEntry myFilters = new DirectoryEntry(strW3SVC + "/Filters"))
                {
                    foreach (DirectoryEntry myFilter in myFilters.Children)
                    {
                        string myPath = property(myFilter, "FilterPath");
                        if (myPath.IndexOf("Helicon", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            return Path.GetDirectoryName(Environment.ExpandEnvironmentVariables(myPath));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Adds each virtual directory below parent, then the ones below it.
        /// </summary>
        private void addApplications(DirectoryEntry parent, string parentName, List<DirectoryEntry> pools, List<iisLocalSites> sites)
        {
            foreach (DirectoryEntry myDir in parent.Children)
            {
                if (myDir.SchemaClassName != "IIsWebVirtualDir")
                {
                    continue;
                }
                string myName = myDir.Name == "ROOT" ? parentName : parentName + "/" + myDir.Name;
                string myPool = property(myDir, "AppPoolId");
                sites.Add(new iisLocalSites { Name = myName, appPool = myPool, Identity = identity(pools, myPool), Path = property(myDir, "Path") });
                addApplications(myDir, myName, pools, sites);
            }
        }

        /// <summary>
        /// The account a pool runs as, from its AppPoolIdentityType.
        /// </summary>
        private string identity(List<DirectoryEntry> pools, string poolName)
        {
            DirectoryEntry myPool = pools.FirstOrDefault(myEntry => string.Equals(myEntry.Name, poolName, StringComparison.OrdinalIgnoreCase));
            if (myPool == null)
            {
                return "";
            }
            switch (property(myPool, "AppPoolIdentityType"))
            {
                case "0": return "LocalSystem";
                case "1": return "LocalService";
                case "2": return "NetworkService";
                case "3": return property(myPool, "WAMUserName");
                default: return @"IIS AppPool\" + poolName;
            }
        }

        /// <summary>
        /// A metabase property as text, "" when it is not set.
        /// </summary>
        private string property(DirectoryEntry entry, string name)
        {
            try
            {
                return Convert.ToString(entry.Properties[name].Value);
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
