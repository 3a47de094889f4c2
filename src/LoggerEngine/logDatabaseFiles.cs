using System;
using System.Linq;
using System.Windows;

namespace ServerInfo.LoggerEngine
{
    class logDatabaseFiles
    {
        /// <summary>
        /// Generate the Database section of for the log files
        /// </summary>
        /// <param name="mySD">sectionData object reff!</param>
        public void generateDFSection(ref sectionData mySD)
        {
            // Builds a framed table with columns Name, Size (MB) and File Location, one row per
            // database held in the databases singleton, in list order.
            LoggerEngine.formatControl myFC = new LoggerEngine.formatControl();

            int nameLength = 0;
            int duLength = 0;
            int fileLength = 0;

            String nameHeader = "Name";
            String duHeader = "Size (MB)";
            String fileHeader = "File Location";

            int cellCount = 3;

            int tempLen;
            int totalLength;
            // use a local singleton so we're just pulling from memory!
            loadTabEngines.singletonDatabases mySDB = loadTabEngines.singletonDatabases.dbValues;

            // developer notes: find our largest entries
            foreach (libServerInfo.Collectors.dbLocation thisDB in mySDB.lstDatabases)
            {
                tempLen = thisDB.Name.Length;
                if (tempLen > nameLength)
                {
                    nameLength = tempLen;
                }

                // Sizes are measured as they will be printed, with two decimals, so 1234.5 is
                // counted as "1234.50", which is seven characters.
                tempLen = thisDB.Size.ToString("0.00").Length;
                if (tempLen > duLength)
                {
                    duLength = tempLen;
                }

                tempLen = thisDB.File.Length;
                if (tempLen > fileLength)
                {
                    fileLength = tempLen;
                }
            }

            // adjust for length of the headers if needed
            if (nameHeader.Length >= nameLength) { nameLength = nameHeader.Length; }
            // The header length is the floor for each column, so with no databases the table still
            // has header width columns and only the heading and divider rows.
            if (duHeader.Length >= duLength) { duLength = duHeader.Length; }
            if (fileHeader.Length >= fileLength) { fileLength = fileHeader.Length; }

            String titleLine = nameHeader.PadRight(nameLength, ' ') + myFC.tableCellSpacer() + duHeader.PadRight(duLength, ' ') + myFC.tableCellSpacer() + fileHeader.PadRight(fileLength, ' ');

            // Each gap between cells is the three-character " | " spacer. For widths 10, 9 and 20
            // this gives 39 + 2 * 3 = 45.
            totalLength = (nameLength + duLength + fileLength) + ((cellCount - 1) * 3);

            // ensure that out squre is bigger than the rows
            if (titleLine.Length < totalLength)
            {
                mySD.length = totalLength;
            }
            else
            {
                // The frame width must never be less than the title line, or the side borders of
                // the rows would stop lining up.
                mySD.length = titleLine.Length;
            }

            // generate the section header
            myFC.openSection(ref mySD);

            // now we have the table headings proper
            mySD.lines.Add(myFC.sectionLineStart() + titleLine.PadRight(mySD.length, ' ') + myFC.sectionLineEnd());
            // The divider spans the full inner width, so it lines up with the padded title line
            // above it.
            mySD.lines.Add(myFC.sectionLineStart() + myFC.tableHeaderDivider(mySD.length) + myFC.sectionLineEnd());

            // generate out table
            foreach (libServerInfo.Collectors.dbLocation thisDB in mySDB.lstDatabases)
            {
                // write the rows
                mySD.lines.Add(myFC.sectionLineStart() + thisDB.Name.PadRight(nameLength, ' ') + myFC.tableCellSpacer() + thisDB.Size.ToString("0.00").PadRight(duLength, ' ') + myFC.tableCellSpacer() + thisDB.File.PadRight(fileLength, ' ') + myFC.sectionLineEnd());
            }

            // generate the section footer
            myFC.closeSection(ref mySD);
        }
    }
}
