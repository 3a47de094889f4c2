using System;
using System.Collections.Generic;
using libServerInfo;

namespace ServerInfo.loadTabEngines
{
    /// <summary>
    /// Single shared holder for the components-by-server list. It is built lazily and safely across
    /// threads through the nested static class.
    /// </summary>
    public sealed class singletonInstalledComponentsByServer
    {
        // Singleton Setup (Essentially .NET Version of a GLOBAL Class)
        private singletonInstalledComponentsByServer() { }

        public static singletonInstalledComponentsByServer icValues
        {
            get
            {
                return Nested.myIcValues;
            }
        }

        private class Nested
        {
            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static Nested()
            {
            }

            internal static readonly singletonInstalledComponentsByServer myIcValues = new singletonInstalledComponentsByServer();
        }

        // Required variables for this singleton

        private List<libServerInfo.Collectors.LorlaDorSoftwareComponentsByServer> _lstComponents;

        /// <summary>
        /// The list starts as null until it is set. Readers must set it before use or check for
        /// null.
        /// </summary>
        public List<libServerInfo.Collectors.LorlaDorSoftwareComponentsByServer> lstComponents { get { return _lstComponents; } set { _lstComponents = value; } }
    }
}
