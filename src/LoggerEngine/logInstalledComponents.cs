/*
 * Builds a four-column table of installed components (name, server, build and date) from
 * singletonInstalledComponents.lstComponents. Each column width is the longest value in that
 * field, raised to the header text length when the header is longer. The header line, a divider
 * and one row per component are then written using those widths.
 */
using System;
using ServerInfo.loadTabEngines;
using libServerInfo.Collectors;

namespace ServerInfo.LoggerEngine
{
    class logInstalledComponents
    {
        public void generateICSection(ref sectionData mySD)
        {
            formatControl myF = new formatControl();
            // Each offset is the running maximum text length for one column; with an empty list
            // they stay 0 and the header lengths decide the widths.
            int offsetName = 0;
            int offsetServer = 0;
            int offsetBuild = 0;
            int offsetDate = 0;
            String header_AppName = "Component Name";
            String header_AppServer = "Server";
            String header_AppBuild = "Build";
            String header_AppDate = "Installed Date";
            int cols = 4;
            int totalTableLines;
            singletonInstalledComponents iValues = singletonInstalledComponents.icValues;

            // Get Max Lengths
            foreach (LorlaDorSoftwareComponent tmpItem in iValues.lstComponents)
            {
                if (tmpItem.Name.Length > offsetName)
                {
                    offsetName = tmpItem.Name.Length;
                }

                if (tmpItem.Server.Length > offsetServer)
                {
                    offsetServer = tmpItem.Server.Length;
                }

                if (tmpItem.Build.Length > offsetBuild)
                {
                    offsetBuild = tmpItem.Build.Length;
                }

                if (tmpItem.Date.Length > offsetDate)
                {
                    offsetDate = tmpItem.Date.Length;
                }
            }

            // Now itrate through the headers to see if they are longer than the items
            if (header_AppName.Length >= offsetName)
            {
                offsetName = header_AppName.Length;
            }
            if (header_AppServer.Length >= offsetServer)
            {
                offsetServer = header_AppServer.Length;
            }
            if (header_AppBuild.Length >= offsetBuild)
            {
                offsetBuild = header_AppBuild.Length;
            }
            if (header_AppDate.Length >= offsetDate)
            {
                offsetDate = header_AppDate.Length;
            }

            String line = header_AppName.PadRight(offsetName, ' ') +
                          myF.tableCellSpacer() +
                          header_AppServer.PadRight(offsetServer, ' ') +
                          myF.tableCellSpacer() +
                          header_AppBuild.PadRight(offsetBuild, ' ') +
                          myF.tableCellSpacer() +
                          header_AppDate.PadRight(offsetDate, ' ');
            // Sums the four column widths and three gaps of three characters each. Example: widths
            // 14, 6, 5 and 14 give 39 + 9 = 48.
            totalTableLines = offsetName + offsetServer + offsetBuild + offsetDate + ((cols - 1) * 3);

            // The section width is the larger of this sum and the real header line, so the header
            // line never exceeds it, whatever width tableCellSpacer returns.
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

            // Rows use the same widths and spacer as the header, so cells line up under their
            // headings; rows are not padded to mySD.length.
            foreach (LorlaDorSoftwareComponent tmpItem in iValues.lstComponents)
            {
                mySD.lines.Add(myF.sectionLineStart() +
                               tmpItem.Name.PadRight(offsetName, ' ') +
                               myF.tableCellSpacer() +
                               tmpItem.Server.PadRight(offsetServer, ' ') +
                               myF.tableCellSpacer() +
                               tmpItem.Build.PadRight(offsetBuild, ' ') +
                               myF.tableCellSpacer() +
                               tmpItem.Date.PadRight(offsetDate, ' ') +
                               myF.sectionLineEnd());
            }

            myF.closeSection(ref mySD);
        }
    }
}
