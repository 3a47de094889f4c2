using System;
using System.Collections.Generic;
using libServerInfo;

namespace ServerInfo.loadTabEngines
{
    /// <summary>
    /// Shared holder for the services list. It is created once, lazily, on first access.
    /// </summary>
    public sealed class singletonLorladorServices
    {
        // Singleton Setup (Essentially .NET Version of a GLOBAL Class)
        private singletonLorladorServices()
        {
            // When we REFERENCE the class for the FIRST time this will get fired
            // use this to pop-load any objects so we can make a single referance true source
        }

        public static singletonLorladorServices xsValues
        {
            get
            {
                return Nested.myXsValues;
            }
        }

        private class Nested
        {
            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static Nested()
            {
            }

            internal static readonly singletonLorladorServices myXsValues = new singletonLorladorServices();
        }

        // Required variables for this singleton

        private List<libServerInfo.Collectors.LorlaDorService> _lstLorladorServices;

        /// <summary>
        /// Starts as null until it is set. The services section is always written, so it depends on
        /// this list being filled.
        /// </summary>
        public List<libServerInfo.Collectors.LorlaDorService> lstLorladorServices { get { return _lstLorladorServices; } set { _lstLorladorServices = value; } }
    }
}
