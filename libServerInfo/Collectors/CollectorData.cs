using System;
using System.Collections.Generic;
using System.IO;

namespace libServerInfo.Collectors
{
    // The data the collectors hand to the window and the report. Every text member starts as "",
    // since the report pads each one, and the grids make their columns from these properties.

    /// <summary>
    /// One registered version of a design application: its versioned COM ProgID, whether it is
    /// the one CurVer names, and the version and dates of its executable.
    /// </summary>
    public class adobeAppDetails
    {
        public string Name { get; set; } = "";
        /// <summary>
        /// The executable's file version; null when the executable was not found.
        /// </summary>
        public Version FileVer { get; set; }
        public bool CurrentVersion { get; set; }
        public string swVersion { get; set; } = "";
        public string swPatch { get; set; } = "";
        public string swBuildDate { get; set; } = "";
        public string swLastModifyDate { get; set; } = "";
    }

    /// <summary>
    /// SQL Server's edition, product version and product level; all "" when no server answered.
    /// </summary>
    public class sqlVersion
    {
        public string Edition { get; set; } = "";
        public string Version { get; set; } = "";
        public string Level { get; set; } = "";

        /// <summary>
        /// The product version text, "" when no server answered.
        /// </summary>
        public override string ToString()
        {
            return Version;
        }
    }

    /// <summary>
    /// One network adapter with its addresses.
    /// </summary>
    public class interfaceSettings
    {
        public string name { get; set; } = "";
        public string description { get; set; } = "";
        public string type { get; set; } = "";
        /// <summary>
        /// The operational status, "Up" when the adapter is up.
        /// </summary>
        public string status { get; set; } = "";
        public string mac { get; set; } = "";
        public string suffix { get; set; } = "";
        public List<string> dns { get; set; } = new List<string>();
        public List<ipSubnetPair> ipSubPair { get; set; } = new List<ipSubnetPair>();
        public List<string> gateway { get; set; } = new List<string>();
    }

    /// <summary>
    /// An IPv4 address and its subnet mask.
    /// </summary>
    public class ipSubnetPair
    {
        public string ip { get; set; } = "";
        public string subnet { get; set; } = "";
    }

    /// <summary>
    /// A LorlaDor desktop tool as registered on this machine, with the versions it has had.
    /// </summary>
    public class LorlaDorDesktopTool
    {
        public string Name { get; set; } = "";
        public string Path { get; set; } = "";
        public string Key { get; set; } = "";
        public string Product { get; set; } = "";
        public List<Version> History { get; set; } = new List<Version>();
    }

    /// <summary>
    /// An installed program and its version (0.0 when it gives none that reads as a version).
    /// </summary>
    public class LorlaDorSoftwareList
    {
        public string Name { get; set; } = "";
        public Version Version { get; set; } = new Version();
    }

    /// <summary>
    /// An IIS web application: its pool, the account the pool runs as, and its folder.
    /// </summary>
    public class iisLocalSites
    {
        public string Name { get; set; } = "";
        public string appPool { get; set; } = "";
        public string Identity { get; set; } = "";
        public string Path { get; set; } = "";
    }

    /// <summary>
    /// A database file, its size in MB and where it lies.
    /// </summary>
    public class dbLocation
    {
        public string Name { get; set; } = "";
        public double Size { get; set; }
        public string File { get; set; } = "";
    }

    /// <summary>
    /// A local drive: sizes in GB, free space also as a percentage.
    /// </summary>
    public class driveStats
    {
        public string drive { get; set; } = "";
        public string volume { get; set; } = "";
        public string format { get; set; } = "";
        public DriveType deviceType { get; set; }
        public double totalSize { get; set; }
        public double freeSpace { get; set; }
        public double freePercent { get; set; }
    }

    /// <summary>
    /// A component installed in the XMPDB2 farm.
    /// </summary>
    public class LorlaDorSoftwareComponent
    {
        public string Name { get; set; } = "";
        public string Server { get; set; } = "";
        public string Build { get; set; } = "";
        public string Date { get; set; } = "";
    }

    /// <summary>
    /// A server of the XMPDB2 farm and a component on it.
    /// </summary>
    public class LorlaDorSoftwareComponentsByServer
    {
        public string ServerName { get; set; } = "";
        public string ComponentName { get; set; } = "";
    }

    /// <summary>
    /// A product key activation recorded in XMPDB2.
    /// </summary>
    public class activeKey
    {
        public string key { get; set; } = "";
        public string oDate { get; set; } = "";
        public string oName { get; set; } = "";
        public string component { get; set; } = "";
        public string value { get; set; } = "";
        public string used { get; set; } = "";
        public string active { get; set; } = "";
        public string iDate { get; set; } = "";
        public string expiration { get; set; } = "";
    }

    /// <summary>
    /// A path locator recorded in XMPDB2.
    /// </summary>
    public class pathLocation
    {
        public string Name { get; set; } = "";
        public string Value { get; set; } = "";
    }

    /// <summary>
    /// A setting of the RURL Wizard web application.
    /// </summary>
    public class rurlWizardSetting
    {
        public string Key { get; set; } = "";
        public string Value { get; set; } = "";
    }

    /// <summary>
    /// A setting recorded in the uStore database.
    /// </summary>
    public class uStoreItem
    {
        public string Name { get; set; } = "";
        public string Value { get; set; } = "";
    }

    /// <summary>
    /// A patch applied to XMPDB2.
    /// </summary>
    public class XMPDB2Patches
    {
        public string PatchId { get; set; } = "";
        public string Description { get; set; } = "";
        public string CreatedForVersion { get; set; } = "";
        public string DateModified { get; set; } = "";
    }

    /// <summary>
    /// A LorlaDor Windows service.
    /// </summary>
    public class LorlaDorService
    {
        public string displayName { get; set; } = "";
        public string serviceName { get; set; } = "";
        public string startMode { get; set; } = "";
        public string state { get; set; } = "";
        public string startName { get; set; } = "";
        public string pathName { get; set; } = "";
    }
}
