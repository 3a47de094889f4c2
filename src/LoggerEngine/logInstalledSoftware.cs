using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    /// <summary>
    /// Builds a two-column Name and Version table from the software list held in the basic
    /// information singleton.
    /// </summary>
    class logInstalledSoftware
    {

        /// <summary>
        /// Generate the Installed Software section
        /// </summary>
        /// <param name="mySD">sectionData object reff!</param>
        public void generateISSection(ref sectionData mySD)
        {
            LoggerEngine.formatControl myFC = new LoggerEngine.formatControl();

            int nameLength = 0;
            int verLength = 0;

            String nameHeader = "Name";
            String verHeader = "Version";
            
            int cellCount = 2;

            int tempLen;
            int totalLength;
            // use a local singleton so we're just pulling from memory!
            loadTabEngines.singletonBasicInformation mySBI = loadTabEngines.singletonBasicInformation.biValues;

            // developer notes: find our largest entries
            foreach (libServerInfo.Collectors.LorlaDorSoftwareList mySL in mySBI.lstLorlaDorSoftwareList)
            {
                tempLen = mySL.Name.Length;
                if (tempLen > nameLength)
                {
                    nameLength = tempLen;
                }

                // Version is measured through ToString, the same text the row prints.
                tempLen = mySL.Version.ToString().Length;
                if (tempLen > verLength)
                {
                    verLength = tempLen;
                }
            }

            // adjust for length of the headers if needed
            if (nameHeader.Length >= nameLength) { nameLength = nameHeader.Length; }
            if (verHeader.Length >= verLength) { verLength = verHeader.Length; }

            String titleLine = nameHeader.PadRight(nameLength, ' ') + myFC.tableCellSpacer() + verHeader.PadRight(verLength, ' ');

            // Two cells have one gap, so the total is the name width plus the version width plus
            // 3.
            totalLength = (nameLength + verLength) + ((cellCount - 1) * 3);

            // ensure that out squre is bigger than the rows
            if (titleLine.Length < totalLength)
            {
                mySD.length = totalLength;
            }
            else
            {
                mySD.length = titleLine.Length;
            }

            // generate the section header
            myFC.openSection(ref mySD);

            // now we have the table headings proper
            mySD.lines.Add(myFC.sectionLineStart() + titleLine.PadRight(mySD.length, ' ') + myFC.sectionLineEnd());
            mySD.lines.Add(myFC.sectionLineStart() + myFC.tableHeaderDivider(mySD.length) + myFC.sectionLineEnd());

            // generate out table
            foreach (libServerInfo.Collectors.LorlaDorSoftwareList mySL in mySBI.lstLorlaDorSoftwareList)
            {
                    // write the rows
                    mySD.lines.Add(myFC.sectionLineStart() + mySL.Name.PadRight(nameLength, ' ') + myFC.tableCellSpacer() + mySL.Version.ToString().PadRight(verLength, ' ') + myFC.sectionLineEnd());
            }

            // generate the section footer
            myFC.closeSection(ref mySD);
        }
    }
}
