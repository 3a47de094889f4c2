using System;
using System.Collections.Generic;
using libServerInfo;

namespace ServerInfo.loadTabEngines
{
    /// <summary>
    /// Shared holder for the patch list. It is created on first access through the nested class.
    /// </summary>
    public sealed class singletonXMPDB2Patches
    {
        // Singleton Setup (Essentially .NET Version of a GLOBAL Class)
        private singletonXMPDB2Patches() 
        {
            // When we REFERENCE the class for the FIRST time this will get fired
            // use this to pop-load any objects so we can make a single referance true source
        }

        public static singletonXMPDB2Patches ptValues
        {
            get
            {
                return Nested.myPtValues;
            }
        }

        private class Nested
        {
            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static Nested()
            {
            }

            internal static readonly singletonXMPDB2Patches myPtValues = new singletonXMPDB2Patches();
        }

        // Required variables for this singleton

        private List<libServerInfo.Collectors.XMPDB2Patches> _lstXMPDB2Patches;

        /// <summary>
        /// Starts as null. The data grid binding and the patch log section both read this list.
        /// </summary>
        public List<libServerInfo.Collectors.XMPDB2Patches> lstXMPDB2Patches { get { return _lstXMPDB2Patches; } set { _lstXMPDB2Patches = value; } }
    }
}
