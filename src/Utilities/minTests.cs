using System;
using ServerInfo.loadTabEngines;
using libServerInfo.Collectors;



namespace ServerInfo.Utilities
{
    class minTests
    {
        // Set default minimum Operating System
        private static Version _verMinVersion = Version.Parse("6.2.9200");
        /// <value>
        /// Returns the set minimum OS version as a version value.
        /// </value>
        public static Version verMinVersion { get { return _verMinVersion; } }

        // Set default minimum SQL Server version
        private static Version _verMinSQL = Version.Parse("11.0.5058");
        /// <value>
        /// Returns the set minimum SQL Server version as a version value.
        /// </value>
        public static Version verMinSQL { get { return _verMinSQL; } }

        // Set default minimum physical CPU count
        private static string _strMinCPU = "4";
        /// <value>
        /// Returns the set minimum number of physical CPU's as a string.
        /// </value>
        public static string strMinCPU { get { return _strMinCPU; } }

        // Set default minimum RAM
        private static string _strMinRAM = "4";
        /// <value>
        /// Returns the set minimum amount of ram as a string, in GB.
        /// </value>
        public static string strMinRAM { get { return _strMinRAM; } }

        /// <summary>
        /// Returns true when the OS is below the minimum, so true means the check failed; the
        /// minimum itself passes, as with the CPU, RAM and SQL checks.
        /// </summary>
        public static Boolean osVersion()
        {
            // Create a new empty bool value
            Boolean bResult = false;

            // Get basic information singleton to get OS version.
            singletonBasicInformation _SBasic = singletonBasicInformation.biValues;
            Version _verOSVer;

            // Get the OS version as a version value
            _verOSVer = Version.Parse(_SBasic.osVersion);

            // Compare it with the minimum OS version.
            if (_verOSVer.CompareTo(verMinVersion) < 0)
            {
                bResult = true;
            }

            // Return the result
            return bResult;
        }

        /// <summary>
        /// True means fewer cores than required; both values are parsed from strings and a
        /// non-numeric value throws.
        /// </summary>
        public static Boolean minCPU()
        {
            Boolean bResult = false;
            singletonBasicInformation _SBasic = singletonBasicInformation.biValues;

            if (Int32.Parse(_SBasic.cpuCores) < Int32.Parse(strMinCPU))
            {
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// True means less RAM than required, compared in whole units; a value with decimals fails
        /// Int32.Parse.
        /// </summary>
        public static Boolean minRAM()
        {
            Boolean bResult = false;
            singletonBasicInformation _SBasic = singletonBasicInformation.biValues;

            if (Int32.Parse(_SBasic.totalRam) < Int32.Parse(strMinRAM))
            {
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// True means the database reports a version below the minimum; an empty version string
        /// leaves the result false, so an unreachable database passes.
        /// </summary>
        public static Boolean sqlVersion()
        {
            Boolean bResult = false;

            // Get the current SQL Version
            SQL _XMPDB = new SQL("XMPDB2");
            sqlVersion _XMPDBVer = _XMPDB.version();

            // Check that something was returned.
            if (!String.IsNullOrEmpty(_XMPDBVer.Version))
            {
                // Compare versions.
                if (Version.Parse(_XMPDBVer.Version) < verMinSQL)
                {
                    bResult = true;
                }
            }
            return bResult;
        }
    }
}
