/*
 * Builds a section listing unmet prerequisites from the minTests checks. All four messages are
 * built first, and the section width is the longest of them, so the width stays the same whichever
 * messages are shown. Each message is then added only when its minTests check returns true, in the
 * fixed order O/S, CPU, RAM, SQL.
 */
using System;
using System.Collections.Generic;
using ServerInfo.Utilities;

namespace ServerInfo.LoggerEngine
{
    class logPrerequisiteIssues
    {
        public void generatePISection(ref sectionData mySD)
        {
            formatControl myF = new formatControl();

            // With ?., a null minimum version yields null, which string concatenation treats as
            // empty, leaving "v)" at the end of the message.
            String msg_UnsupportedOS = "O/S Version is unsupported!!!       (Minimum:  v" + minTests.verMinVersion?.ToString() + ")";
            String msg_LowestCPU = "CPU lower than O/S requirements!!!  (Minimum:  " + minTests.strMinCPU + " cores)";
            String msg_LowestRAM = "RAM lower than O/S requirements!!!  (Minimum:  " + minTests.strMinRAM + " GB)";
            String msg_UnsupportedSQL = "SQL Version is not supported!!!     (Minimum:  v" + minTests.verMinSQL?.ToString() + ")";

            List<String> lines = new List<String>(new String[] { msg_UnsupportedOS, msg_LowestCPU, msg_LowestRAM, msg_UnsupportedSQL });

            // Reset to 0 so that only these four messages decide the width, not any earlier value
            // held in mySD.
            mySD.length = 0;
            foreach (String line in lines)
            {
                if (line.Length > mySD.length)
                {
                    mySD.length = line.Length;
                }
            }

            // Start building the strings
            myF.openSection(ref mySD);
             
             if (minTests.osVersion())
            {
                mySD.lines.Add(myF.sectionLineStart() + msg_UnsupportedOS.PadRight(mySD.length, ' ') + myF.sectionLineEnd());
             }

             if (minTests.minCPU())
             {
                 mySD.lines.Add(myF.sectionLineStart() + msg_LowestCPU.PadRight(mySD.length, ' ') + myF.sectionLineEnd());
             }

             if (minTests.minRAM())
             {
                 mySD.lines.Add(myF.sectionLineStart() + msg_LowestRAM.PadRight(mySD.length, ' ') + myF.sectionLineEnd());
             }

            if (minTests.sqlVersion())
            {
                mySD.lines.Add(myF.sectionLineStart() + msg_UnsupportedSQL.PadRight(mySD.length, ' ') + myF.sectionLineEnd());
            }

            myF.closeSection(ref mySD);
        }
    }
}
