using System;
using System.Linq;
using System.Windows;

namespace ServerInfo.LoggerEngine
{
    class logIisAdminSites
    {
        /// <summary>
        /// Generate the IIS Admin Sites section of for the log files
        /// </summary>
        /// <param name="mySD">sectionData object reff!</param>
        public void generateIISSection(ref sectionData mySD)
        {
            // Builds the IIS Admin Sites table from the site list held in the basic information
            // singleton, with four columns.
            LoggerEngine.formatControl myFC = new LoggerEngine.formatControl();

            int nameLength = 0;
            int appLength = 0;
            int idLength = 0;
            int pathLength = 0;

            String nameHeader = "Name";
            String appHeader = "Application Pool";
            String idHeader = "Identity";
            String pathHeader = "path";

            int cellCount = 4;

            int tempLen;
            int totalLength;
            // use a local singleton so we're just pulling from memory!
            loadTabEngines.singletonBasicInformation mySBI = loadTabEngines.singletonBasicInformation.biValues;

            // developer notes: find our largest entries
            foreach (libServerInfo.Collectors.iisLocalSites siteChk in mySBI.lstIisAdminSites)
            {
                // Name, appPool, Identity and Path are read without a null check, so a site with
                // any of these null would throw here.
                tempLen = siteChk.Name.Length;
                if (tempLen > nameLength)
                {
                    nameLength = tempLen;
                }

                tempLen = siteChk.appPool.Length;
                if (tempLen > appLength)
                {
                    appLength = tempLen;
                }

                tempLen = siteChk.Identity.Length;
                if (tempLen > idLength)
                {
                    idLength = tempLen;
                }

                tempLen = siteChk.Path.Length;
                if (tempLen > pathLength)
                {
                    pathLength = tempLen;
                }
            }

            // adjust for length of the headers if needed
            if (nameHeader.Length >= nameLength) { nameLength = nameHeader.Length; }
            if (appHeader.Length >= appLength) { appLength = appHeader.Length; }
            if (idHeader.Length >= idLength) { idLength = idHeader.Length; }
            // The "path" header is only four characters, so it sets the minimum for that column
            // when every path is shorter.
            if (pathHeader.Length >= pathLength) { pathLength = pathHeader.Length; }

            String titleLine = nameHeader.PadRight(nameLength, ' ') + myFC.tableCellSpacer() + appHeader.PadRight(appLength, ' ') + myFC.tableCellSpacer() + idHeader.PadRight(idLength, ' ') + myFC.tableCellSpacer() + pathHeader.PadRight(pathLength, ' ');

            // Four cells have three gaps of three characters each. For widths 10, 16, 8 and 30
            // this gives 64 + 9 = 73.
            totalLength = (nameLength + appLength + idLength + pathLength) + ((cellCount - 1) * 3);

            // ensure that out squre is bigger than the rows
            if (titleLine.Length < totalLength)
            {
                mySD.length = totalLength;
            }
            else
            {
                // The frame is sized to the wider of the title line and the computed total.
                mySD.length = titleLine.Length;
            }

            // generate the section header
            myFC.openSection(ref mySD);

            // now we have the table headings proper
            mySD.lines.Add(myFC.sectionLineStart() + titleLine.PadRight(mySD.length, ' ') + myFC.sectionLineEnd());
            // The divider is exactly mySD.length dashes, which matches the padded heading row.
            mySD.lines.Add(myFC.sectionLineStart() + myFC.tableHeaderDivider(mySD.length) + myFC.sectionLineEnd());

            // generate out table
            foreach (libServerInfo.Collectors.iisLocalSites siteChk in mySBI.lstIisAdminSites)
            {
                // write the rows
                mySD.lines.Add(myFC.sectionLineStart() + siteChk.Name.PadRight(nameLength, ' ') + myFC.tableCellSpacer() + siteChk.appPool.PadRight(appLength, ' ') + myFC.tableCellSpacer() + siteChk.Identity.PadRight(idLength, ' ') + myFC.tableCellSpacer() + siteChk.Path.PadRight(pathLength, ' ') + myFC.sectionLineEnd());
            }

            // generate the section footer
            myFC.closeSection(ref mySD);
        }
    }
}
