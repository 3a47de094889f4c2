/*
 * Renders the drive statistics cached in the drive-stats singleton as a fixed-width table inside a
 * section box. A first pass over the drives finds each column's widest value, and each width is
 * raised to its header length when the header is at least as long. The header row, a dash divider
 * and one row per drive are then appended between openSection and closeSection. The output column
 * order (volume, label, type, device type, sizes, percent) differs from the measuring order, but
 * each cell pads to its own column width.
 */
using System;
using System.Linq;
using System.Windows;

namespace ServerInfo.LoggerEngine
{
    class logDiskInformation
    {
        /// <summary>
        /// Generate the Disk Information section of for the log files
        /// </summary>
        /// <param name="mySD">sectionData object reff!</param>
        public void generateDISection(ref sectionData mySD)
        {
            // Created per call, so parallel section tasks share no formatter instance.
            LoggerEngine.formatControl myFC = new LoggerEngine.formatControl();

            int driveLength = 0;
            int deviceTypeLength = 0;
            int volumeLength = 0;
            int formatLength = 0;
            int totalSizeLength = 0;
            int freeSpaceLength = 0;
            int freePercentLength = 0;

            String driveHeader = "Volume";
            String deviceTypeHeader = "Device Type";
            String volumeHeader = "Volume Label";
            String formatHeader = "Volume Type";
            String totalSizeHeader = "Total Size (GB)";
            String freeSpaceHeader = "Free Space (GB)";
            String freePercentHeader = "Percentage Free (%)";

            // Seven columns means six " | " separators of three characters each.
            int cellCount = 7;

            int tempLen;
            int totalLength;
            // use a local singleton so we're just pulling from memory!
            loadTabEngines.singletonDriveStats mySDS = loadTabEngines.singletonDriveStats.dsValues;

            // developer notes: find our largest entries
            foreach (libServerInfo.Collectors.driveStats diskChk in mySDS.lstDiskStats)
            {

                tempLen = diskChk.drive.Length;
                if (tempLen > driveLength)
                {
                    driveLength = tempLen;
                }

                // deviceType is measured through ToString, matching how it is written in each row.
                tempLen = diskChk.deviceType.ToString().Length;
                if (tempLen > deviceTypeLength)
                {
                    deviceTypeLength = tempLen;
                }

                tempLen = diskChk.volume.Length;
                if (tempLen > volumeLength)
                {
                    volumeLength = tempLen;
                }

                tempLen = diskChk.format.Length;
                if (tempLen > formatLength)
                {
                    formatLength = tempLen;
                }

                // Sizes are measured on the same "0.00" string that is later written, so widths
                // match the rows. For example, 1234.5 becomes "1234.50", 7 characters, which the
                // 15-character header outweighs.
                tempLen = diskChk.totalSize.ToString("0.00").Length;
                if (tempLen > totalSizeLength)
                {
                    totalSizeLength = tempLen;
                }

                tempLen = diskChk.freeSpace.ToString("0.00").Length;
                if (tempLen > freeSpaceLength)
                {
                    freeSpaceLength = tempLen;
                }

                tempLen = diskChk.freePercent.ToString("0.00").Length;
                if (tempLen > freePercentLength)
                {
                    freePercentLength = tempLen;
                }
            }

            // adjust for length of the headers if needed
            if (driveHeader.Length >= driveLength) { driveLength = driveHeader.Length; }
            // After these checks every width is at least its header's length, so header cells and
            // data cells pad to the same width.
            if (deviceTypeHeader.Length >= deviceTypeLength) { deviceTypeLength = deviceTypeHeader.Length; }
            if (volumeHeader.Length >= volumeLength) { volumeLength = volumeHeader.Length; }
            if (formatHeader.Length >= formatLength) { formatLength = formatHeader.Length; }
            if (totalSizeHeader.Length >= totalSizeLength) { totalSizeLength = totalSizeHeader.Length; }
            if (freeSpaceHeader.Length >= freeSpaceLength) { freeSpaceLength = freeSpaceHeader.Length; }
            if (freePercentHeader.Length >= freePercentLength) { freePercentLength = freePercentHeader.Length; }

            String titleLine = driveHeader.PadRight(driveLength, ' ') + myFC.tableCellSpacer() + volumeHeader.PadRight(volumeLength, ' ') + myFC.tableCellSpacer() + 
                formatHeader.PadRight(formatLength, ' ') + myFC.tableCellSpacer() + 
                deviceTypeHeader.PadRight(deviceTypeLength, ' ') + myFC.tableCellSpacer() + 
                totalSizeHeader.PadRight(totalSizeLength, ' ') + myFC.tableCellSpacer() + 
                freeSpaceHeader.PadRight(freeSpaceLength, ' ') + myFC.tableCellSpacer() + 
                freePercentHeader.PadRight(freePercentLength, ' ');

            // The sum of the widths plus 6 × 3 separator characters equals titleLine.Length once
            // every width covers its header. With no drives the widths are 6+11+12+11+15+15+19 =
            // 89, giving 107, so the box lines are 111 characters.
            totalLength = (driveLength + deviceTypeLength + volumeLength + formatLength + totalSizeLength + freeSpaceLength + freePercentLength) + ((cellCount - 1) * 3);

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
            // The divider is mySD.length dashes, spanning every column between the frame
            // characters.
            mySD.lines.Add(myFC.sectionLineStart() + myFC.tableHeaderDivider(mySD.length) + myFC.sectionLineEnd());

            // generate out table
            foreach (libServerInfo.Collectors.driveStats diskChk in mySDS.lstDiskStats)
            {
                // write the rows
                mySD.lines.Add(myFC.sectionLineStart() + diskChk.drive.PadRight(driveLength, ' ') + myFC.tableCellSpacer() + diskChk.volume.PadRight(volumeLength, ' ') + myFC.tableCellSpacer() + diskChk.format.PadRight(formatLength, ' ') + myFC.tableCellSpacer() + diskChk.deviceType.ToString().PadRight(deviceTypeLength, ' ') + myFC.tableCellSpacer() + diskChk.totalSize.ToString("0.00").PadRight(totalSizeLength, ' ') + myFC.tableCellSpacer() +  diskChk.freeSpace.ToString("0.00").PadRight(freeSpaceLength, ' ') + myFC.tableCellSpacer() +  diskChk.freePercent.ToString("0.00").PadRight(freePercentLength, ' ') + myFC.sectionLineEnd());
            }

            // generate the section footer
            myFC.closeSection(ref mySD);
        }
    }
}
