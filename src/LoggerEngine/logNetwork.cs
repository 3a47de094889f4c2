/*
 * Builds a network section with one block for each interface in singletonNetwork.lstInterface
 * whose status is exactly "Up". For each such interface, buildSubSectionComponents makes five
 * formatControl.aList blocks: two three-line identity blocks, then small tables for DNS servers,
 * IP/subnet pairs and gateways. getUpperSubSectionWidths and calculateSectionWidth derive a common
 * width from all blocks. generateFullSection then lays out each interface as a side-by-side upper
 * row, two blank lines and a side-by-side lower row, with a divider between interfaces. Every
 * method that reads the blocks relies on their index positions 0 to 4.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using libServerInfo.Collectors;
using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    class logNetwork
    {
        public void generateNSection(ref sectionData mySD)
        {
            int[] upperColWidths = new int[2];
            singletonNetwork sValues = singletonNetwork.nValues;
            List<subSection> nSection = new List<subSection>();

            foreach (interfaceSettings tmpItem in sValues.lstInterface)
            {
                // This is an exact string comparison: any other status text, including different
                // letter case, leaves the interface out of the section.
                if (tmpItem.status == "Up")
                {
                    nSection.Add(new subSection { sctDetails = buildSubSectionComponents(tmpItem) });
                }
            }

            // The upper widths must be found first, because calculateSectionWidth adds them into
            // the section width.
            upperColWidths = getUpperSubSectionWidths(nSection);
            mySD.length = calculateSectionWidth(ref nSection, ref upperColWidths);

            generateFullSection(mySD, ref nSection, upperColWidths);
        }

        /// <summary>
        /// Returns the widest block 0 and the widest block 1 across all interfaces, so every
        /// interface's upper row is sized from the same two widths; an empty list gives {0, 0}.
        /// </summary>
        private int[] getUpperSubSectionWidths(List<subSection> nSection)
        {
            int[] upperCols = new int[2];

            nSection.ForEach(subSct =>
            {
                if (upperCols[0] < subSct.sctDetails[0].width)
                {
                    upperCols[0] = subSct.sctDetails[0].width;
                }

                if (upperCols[1] < subSct.sctDetails[1].width)
                {
                    upperCols[1] = subSct.sctDetails[1].width;
                }
            });

            return upperCols;
        }

        private void generateFullSection(sectionData mySD,
                                         ref List<subSection> nSection,
                                         int[] upperColWidths)
        {
            formatControl fC = new formatControl();
            List<formatControl.aList> tmpAList = new List<formatControl.aList>();
            List<String> thisSub = new List<String>();
            String output = "";
            int totalCount = nSection.Count;
            int sIndex = 0;

            fC.openSection(ref mySD);

            // Interfaces are written in list order; tmpAList and thisSub are shared across
            // iterations and between the upper and lower rows, so they are cleared after each use
            // or earlier lines would be written again.
            nSection.ForEach(subSct =>
            {
                // Section width minus the widest block 1 and this interface's own block 0 width,
                // passed as the third argument to generateSxSSection. Example: width 65, widest
                // block 1 of 28 and block 0 of 30 give 7.
                int nSecLen = mySD.length - upperColWidths[1] - subSct.sctDetails[0].width;

                fC.addSxSSection(ref tmpAList, subSct.sctDetails[0].subList);
                fC.addSxSSection(ref tmpAList, subSct.sctDetails[1].subList);

                output = fC.generateSxSSection(ref tmpAList, nSecLen, false);
                // The side-by-side text is split on CRLF with empty entries removed, so blank
                // lines in it are dropped and each remaining line becomes one section line.
                thisSub.AddRange(output.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList());

                foreach (String subLine in thisSub)
                {
                    // sectionLineStart is prepended before padding, so its characters count toward
                    // the mySD.length + 2 target.
                    mySD.lines.Add((fC.sectionLineStart() + subLine).PadRight(mySD.length + 2) + fC.sectionLineEnd());
                }

                tmpAList.Clear();
                thisSub.Clear();

                // Put in the blank lines
                mySD.lines.Add(fC.sectionLineStart() + fC.sectionBlankLine(mySD.length) + fC.sectionLineEnd());
                mySD.lines.Add(fC.sectionLineStart() + fC.sectionBlankLine(mySD.length) + fC.sectionLineEnd());
                     
                fC.addSxSSection(ref tmpAList, subSct.sctDetails[2].subList);
                fC.addSxSSection(ref tmpAList, subSct.sctDetails[3].subList);
                fC.addSxSSection(ref tmpAList, subSct.sctDetails[4].subList);

                // The lower row joins the three tables with a fixed 2 as the third argument, not a
                // value derived from the section width.
                output = fC.generateSxSSection(ref tmpAList, 2, false); 
                tmpAList.Clear();

                thisSub.AddRange(output.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList());

                foreach (String subLine in thisSub)
                {
                    mySD.lines.Add((fC.sectionLineStart() + subLine).PadRight(mySD.length + 2) + fC.sectionLineEnd());
                }

                thisSub.Clear();

                // The blank lines and divider go only between interfaces, not after the last one;
                // sIndex advances only inside this branch, which every interface except the last
                // reaches.
                if (sIndex < totalCount - 1)
                {
                    // Put in the blank line
                    mySD.lines.Add(fC.sectionLineStart() + fC.sectionBlankLine(mySD.length) + fC.sectionLineEnd());
                    mySD.lines.Add(fC.sectionLineStart() + fC.tableHeaderDivider(mySD.length) + fC.sectionLineEnd());

                    // Put in the blank line
                    mySD.lines.Add(fC.sectionLineStart() + fC.sectionBlankLine(mySD.length) + fC.sectionLineEnd());

                    sIndex++;
                }
            });

            fC.closeSection(ref mySD);
        }

        /// <summary>
        /// Returns the largest value, over all interfaces, of the upper width (widest block 0 plus
        /// widest block 1 plus 7) and that interface's lower width (blocks 2, 3 and 4 plus 4).
        /// Example: upper widths 30 and 28 give 65, while DNS 15, IP 30 and gateway 15 give 64, so
        /// the width is 65. With no interfaces it returns 0.
        /// </summary>
        private int calculateSectionWidth(ref List<subSection> nSection,
                                           ref int[] upperColWidths)
        {
            int length = 0;
            int upperLeng = upperColWidths[0] + upperColWidths[1] + 7;

            foreach (subSection tmpSub in nSection)
            {
                int lowerLeng = tmpSub.sctDetails[2].width +
                                tmpSub.sctDetails[3].width +
                                tmpSub.sctDetails[4].width + 4;
                int testLen = upperLeng > lowerLeng ? upperLeng : lowerLeng;

                // testLen already holds the larger of the two values, and the inner branch picks
                // that same value.
                if (length < testLen)
                {
                    if (upperLeng > lowerLeng)
                    {
                        length = upperLeng;
                    }
                    else
                    {
                        length = lowerLeng;
                    }
                }
            }

            return length;
        }

        /// <summary>
        /// Builds the five blocks in a fixed order: 0 is name, description and type; 1 is status,
        /// MAC address and DNS suffix; 2 is the DNS table; 3 is the IP table; 4 is the gateway
        /// table. Each block is passed to addSection along with getLongRow of its lines.
        /// </summary>
        private List<formatControl.aList> buildSubSectionComponents(interfaceSettings iS)
        {
            formatControl myF = new formatControl();
            List<String> column = new List<string>();
            List<formatControl.aList> nSection = new List<formatControl.aList>();

            // This puts the Name, Description and Type together (three lines)
            column.Add("       Name:  " + iS.name);
            column.Add("Description:  " + iS.description);
            column.Add("       Type:  " + iS.type);
            nSection.Add(myF.addSection(column, myF.getLongRow(column)));
            // column is reused for every block, so it is cleared after each addSection.
            column.Clear();

            // This puts the Status, MAC Address and DNS Suffix together (three lines)
            column.Add("     Status:  " + iS.status);
            column.Add("MAC Address:  " + iS.mac);
            column.Add(" DNS Suffix:  " + iS.suffix);
            nSection.Add(myF.addSection(column, myF.getLongRow(column)));
            column.Clear();

            // Add in the DNS Servers
            column.AddRange(generateDnsTable(ref iS));
            nSection.Add(myF.addSection(column, myF.getLongRow(column)));
            column.Clear();

            // Add in the IP and subnets
            column.AddRange(generateIPTable(ref iS));
            nSection.Add(myF.addSection(column, myF.getLongRow(column)));
            column.Clear();

            // Add in the gateways
            column.AddRange(generateGatewayTable(ref iS));
            nSection.Add(myF.addSection(column, myF.getLongRow(column)));
            column.Clear();

            return nSection;
        }

        #region Table Generators

        /// <summary>
        /// Builds a one-column gateway table: a header, a divider, then one row per gateway. Each
        /// line is wrapped in sectionLineStart and sectionLineEnd and padded to the column width.
        /// An empty gateway list gives just the header and divider.
        /// </summary>
        private List<String> generateGatewayTable(ref interfaceSettings settings)
        {
            formatControl myF = new formatControl();
            List<String> retVal = new List<string>();
            
            // Get the max lengths
            int totalLine = myF.getLongRow(settings.gateway);
            
            // Make sure it's wide enough for the header
            String colHeader = "Gateway Address";
            totalLine = myF.testHeaderLength(colHeader.Length, totalLine);
            
            // Pad the header to the lengths
            String headerName = colHeader.PadRight(totalLine, ' ');
            
            // Build the table
            retVal.Add(myF.sectionLineStart() + headerName + myF.sectionLineEnd());
            retVal.Add(myF.sectionLineStart() + myF.tableHeaderDivider(totalLine) + myF.sectionLineEnd());
            foreach (String line in settings.gateway)
            {
                retVal.Add(myF.sectionLineStart() + line.PadRight(totalLine, ' ') + myF.sectionLineEnd());
            }

            return retVal;
        }

        /// <summary>
        /// Builds a two-column IP table from ipSubPair, with each column's width taken from its
        /// longest entry and checked against its header. Header and rows are joined with
        /// tableCellSpacer, and the divider spans the full header line, spacer included.
        /// </summary>
        private List<String> generateIPTable(ref interfaceSettings settings)
        {
            formatControl myF = new formatControl();
            List<String> retVal = new List<string>();

            // Generate the header
            String colHeader1 = "IP Address";
            String colHeader2 = "Subnet";
            String headerName;

            // Get the max lengths
            List<int> colWidth = new List<int>();
            List<string> column = new List<string>();
            // The ip values are gathered into column first; column is then cleared and refilled
            // with the subnets, because getLongRow measures a list of strings.
            settings.ipSubPair.ForEach(pair => { column.Add(pair.ip); });
            int tmpMax = myF.getLongRow(column);
            colWidth.Add(tmpMax);

            // Make sure it's wide enough for the header
            colWidth[0] = myF.testHeaderLength(colHeader1.Length, tmpMax);

            // Get the max lengths
            column.Clear();
            settings.ipSubPair.ForEach(pair => { column.Add(pair.subnet); });
            tmpMax = myF.getLongRow(column);
            colWidth.Add(tmpMax);

            // Make sure it's wide enough for the header
            colWidth[1] = myF.testHeaderLength(colHeader2.Length, tmpMax);

            column.Clear();

            // Get the width of the table
            tmpMax = 0;
            colWidth.ForEach(value => { tmpMax += value; });

            headerName = colHeader1.PadRight(colWidth[0], ' ') + myF.tableCellSpacer() + colHeader2.PadRight(colWidth[1], ' ');

            // Build the table
            retVal.Add(myF.sectionLineStart() + headerName + myF.sectionLineEnd());
            retVal.Add(myF.sectionLineStart() + myF.tableHeaderDivider(headerName.Length) + myF.sectionLineEnd());
            foreach (ipSubnetPair pair in settings.ipSubPair)
            {
                retVal.Add(myF.sectionLineStart() +
                           pair.ip.PadRight(colWidth[0], ' ') +
                           myF.tableCellSpacer() +
                           pair.subnet.PadRight(colWidth[1], ' ') +
                           myF.sectionLineEnd());
            }

            return retVal;
        }

        /// <summary>
        /// Same layout as generateGatewayTable, for the dns list, with "DNS Server" as the header.
        /// </summary>
        private List<String> generateDnsTable(ref interfaceSettings settings)
        {
            formatControl myF = new formatControl();
            List<String> retVal = new List<string>();

            // Get the max lengths
            int totalLine = myF.getLongRow(settings.dns);

            // Make sure it's wide enough for the header
            String colHeader = "DNS Server";
            totalLine = myF.testHeaderLength(colHeader.Length, totalLine);

            // Pad the header to the lengths
            String headerName = colHeader.PadRight(totalLine, ' ');

            // Build the table
            retVal.Add(myF.sectionLineStart() + headerName + myF.sectionLineEnd());
            retVal.Add(myF.sectionLineStart() + myF.tableHeaderDivider(totalLine) + myF.sectionLineEnd());
            foreach (String line in settings.dns)
            {
                retVal.Add(myF.sectionLineStart() + line.PadRight(totalLine, ' ') + myF.sectionLineEnd());
            }

            return retVal;
        }
        #endregion
        #region Network Sub Classes
        /// <summary>
        /// Holds one interface's five aList blocks; the index order set by
        /// buildSubSectionComponents is what the width and layout methods read.
        /// </summary>
        private class subSection
        {
            private List<formatControl.aList> _sctDetails;
            public List<formatControl.aList> sctDetails
            {
                get
                {
                    return _sctDetails;
                }
                set
                {
                    _sctDetails = value;
                }
            }
        }
        #endregion
    }
}
