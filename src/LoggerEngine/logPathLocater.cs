/*
 * Builds a two-column name and value table from singletonPathLocaters.lstPathLocaters. Each column
 * is as wide as its longest entry or its header, whichever is longer. The section width is the
 * larger of the header line and the two widths plus a three-character gap.
 */
using System;
using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    class logPathLocater
    {
        public void generatePLSection(ref sectionData mySD)
        {
            formatControl myF = new formatControl();
            int offsetKey = 0;
            int offsetValue = 0;
            String header_AppName = "Component Name";
            String header_AppValue = "Value";
            int cols = 2;
            int totalTableLines;
            singletonPathLocaters pValues = singletonPathLocaters.plValues;

            // Get Max Lengths
            foreach (libServerInfo.Collectors.pathLocation tmpItem in pValues.lstPathLocaters)
            {
                if (tmpItem.Name.Length > offsetKey)
                {
                    offsetKey = tmpItem.Name.Length;
                }

                if (tmpItem.Value.Length > offsetValue)
                {
                    offsetValue = tmpItem.Value.Length;
                }
            }

            // Now itrate through the headers to see if they are longer than the items
            if (header_AppName.Length >= offsetKey)
            {
                offsetKey = header_AppName.Length;
            }
            if (header_AppValue.Length >= offsetValue)
            {
                offsetValue = header_AppValue.Length;
            }

            String line = header_AppName.PadRight(offsetKey, ' ') +
                          myF.tableCellSpacer() +
                          header_AppValue.PadRight(offsetValue, ' ');
            totalTableLines = offsetKey + offsetValue + ((cols - 1) * 3);
            
            if (line.Length < totalTableLines)
            {
                mySD.length = totalTableLines;
            }
            else
            {
                mySD.length = line.Length;
            }

            // Start building the strings
            myF.openSection(ref mySD);

            // The header is padded to the section width; the data rows are padded only to the two
            // column widths.
            mySD.lines.Add(myF.sectionLineStart() + line.PadRight(mySD.length, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + myF.tableHeaderDivider(mySD.length) + myF.sectionLineEnd());

            // Rows come out in list order, using the same spacer as the header so values line up
            // under "Value".
            foreach (libServerInfo.Collectors.pathLocation tmpItem in pValues.lstPathLocaters)
            {
                mySD.lines.Add(myF.sectionLineStart() + tmpItem.Name.PadRight(offsetKey, ' ') + myF.tableCellSpacer() + tmpItem.Value.PadRight(offsetValue, ' ') + myF.sectionLineEnd());
            }

            myF.closeSection(ref mySD);
        }
    }
}
