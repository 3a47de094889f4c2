using System;
using System.Collections.Generic;
using libServerInfo;

namespace ServerInfo.loadTabEngines
{
    /// <summary>
    /// Shared holder for the excluded software list, created once on first access.
    /// </summary>
    public sealed class singletonExcludedSoftware
    {
        // Singleton Setup (Essentially .NET Version of a GLOBAL Class)
        private singletonExcludedSoftware()
        {
            // When we REFERENCE the class for the FIRST time this will get fired
            // use this to pop-load any objects so we can make a single referance true source
        }

        public static singletonExcludedSoftware esValues
        {
            get
            {
                return Nested.myESValues;
            }
        }

        private class Nested
        {
            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static Nested()
            {
            }

            internal static readonly singletonExcludedSoftware myESValues = new singletonExcludedSoftware();
        }

        // Required variables for this singleton

        private List<libServerInfo.Collectors.LorlaDorSoftwareList> _ExcludedLorlaDorSoftwareList = new List<libServerInfo.Collectors.LorlaDorSoftwareList>();

        public List<libServerInfo.Collectors.LorlaDorSoftwareList> ExcludedLorlaDorSoftwareList { get { return _ExcludedLorlaDorSoftwareList; } set { _ExcludedLorlaDorSoftwareList = value; } }
        
    }
}
