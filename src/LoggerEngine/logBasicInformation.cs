/*
 * Builds the boxed Basic Information block from the cached basic-information singleton plus the
 * server type and details held in Globales. The label/value rows are listed first and the widest
 * row sets mySD.length. Then openSection, the padded rows and closeSection append the framed text
 * to mySD.lines.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace ServerInfo.LoggerEngine
{
    class logBasicInformation
    {
        /// <summary>
        /// Generate the Basic Info section
        /// </summary>
        /// <param name="mySD">sectionData object reff!</param>
        public void generateBISection(ref sectionData mySD)
        {
            // Using a nice shiney singleton for all this info - saves re-querying everything!
            loadTabEngines.singletonBasicInformation mySBI = loadTabEngines.singletonBasicInformation.biValues;

            LoggerEngine.formatControl myFC = new LoggerEngine.formatControl();

            // Leading spaces right-align the labels so the colons line up within each group; for
            // example " Server:", "   Type:" and "Details:" are all eight characters.
            string servername = " Server:  " + mySBI.serverName;
            string stype =      "   Type:  " + libServerInfo.Collectors.Globales.ExistsServerType; 
            string stypede =    "Details:  " + libServerInfo.Collectors.Globales.ExistsServerTypeDetails;
            string domain =     " Domain:  " + mySBI.domainName;
            string win_prod =   "        Name:  " + mySBI.osName;
            string win_ver =    "     Version:  " + mySBI.osVersion;
            string win_sp =     "Service Pack:  " + mySBI.osServicePack;
            string cpu =        "   CPU:  " + mySBI.cpuCores + " Cores";
            string ram =        "Memory:  " + mySBI.totalRam + " GB";
            string mssql =      "SQL Instance:  " + mySBI.sqlInstance;
            string sqlversion = " SQL Version:  " + mySBI.sqlVersion;

            List<string> sectionList = new List<string>();

            sectionList.Add(servername);
            sectionList.Add(stype);
            sectionList.Add(stypede);
            sectionList.Add(domain);
            sectionList.Add( "    O/S:");
            sectionList.Add(win_prod);
            sectionList.Add(win_ver);
            sectionList.Add(win_sp);
            // Empty strings give blank rows between the OS, hardware and SQL groups.
            sectionList.Add("");
            sectionList.Add(cpu);
            sectionList.Add(ram);
            sectionList.Add("");
            sectionList.Add(mssql);
            sectionList.Add(sqlversion);

            // this is for generating the input

            mySD.length = 0;

            // The width is the longest row. If the SQL version text is 20 characters and that row
            // is the longest, " SQL Version:  " (15) makes it 35. Every row then pads to 35, and
            // each framed line is 39 characters, matching the title and close lines at length + 4.
            foreach (string sectionLine in sectionList)
            {
                if (sectionLine.Length > mySD.length)
                {
                    mySD.length = sectionLine.Length;
                }
            }

            // This must follow the width loop, since openSection sizes the title and blank lines
            // from mySD.length.
            myFC.openSection(ref mySD);

            foreach (string sectionLine in sectionList)
            {
                mySD.lines.Add(myFC.sectionLineStart() + sectionLine.PadRight(mySD.length, ' ') + myFC.sectionLineEnd());
            }

            myFC.closeSection(ref mySD);
        }
    }
}
