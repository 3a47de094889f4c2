using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Security.Cryptography.X509Certificates;

namespace ServerInfo.LoggerEngine
{
    /// <summary>
    /// section data handling object
    /// </summary>
    public class sectionData
    {
        /// <summary>
        /// The lines list always starts empty and is never null. The length stays 0 until a
        /// generator sets it.
        /// </summary>
        public sectionData(String iName) { lines = new List<String>(); name = iName; }

        /// <summary>
        /// The lines of our section
        /// </summary>
        public List<String> lines { get; set; }
        /// <summary>
        /// the length of the line
        /// </summary>
        public int length { get; set; }
        /// <summary>
        /// The name of our section
        /// </summary>
        public String name { get; set; }
    }

}
