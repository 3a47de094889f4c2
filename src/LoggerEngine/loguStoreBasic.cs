/*
 * Builds a two-column name and value table from singletonuStoreBasic.lstuStoreItems. A first pass
 * sizes each column to its longest entry, and the header text can widen either column. The section
 * width, set before openSection, is the larger of the header line and the computed table width.
 */
using System;
using ServerInfo.loadTabEngines;
using libServerInfo.Collectors;

namespace ServerInfo.LoggerEngine
{
    class loguStoreBasic
    {
        public void generateUBSection(ref sectionData mySD)
        {
            formatControl myF = new formatControl();
            int offsetKey = 0;
            int offsetValue = 0;
            String header_AppName = "Component Name";
            String header_AppValue = "Value";
            int cols = 2;
            int totalTableLines;
            singletonuStoreBasic uValues = singletonuStoreBasic.ubValues;

            // Get Max Lengths
            foreach (uStoreItem tmpItem in uValues.lstuStoreItems)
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
            // With two columns there is one gap, so three characters are added to the two widths.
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

            mySD.lines.Add(myF.sectionLineStart() + line.PadRight(mySD.length, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + myF.tableHeaderDivider(mySD.length) + myF.sectionLineEnd());

            // Each item becomes one row, name then value, padded to the same widths as the header
            // cells above.
            foreach (uStoreItem tmpItem in uValues.lstuStoreItems)
            {
                mySD.lines.Add(myF.sectionLineStart() + tmpItem.Name.PadRight(offsetKey, ' ') + myF.tableCellSpacer() + tmpItem.Value.PadRight(offsetValue, ' ') + myF.sectionLineEnd());
            }

            myF.closeSection(ref mySD);
        }

    }
}
