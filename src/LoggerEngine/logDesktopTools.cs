/*
 * Renders the desktop-tool list into a boxed text section. For each tool it builds three text
 * blocks: name and product, path and key, and version history. It then takes the widest first and
 * second blocks across all tools, derives the section width from those and the history tables, and
 * writes every tool's lines into mySD between openSection and closeSection. Block order 0, 1, 2 is
 * shared by every method here, so changing it means changing every index read.
 */
using System;
using System.Collections.Generic;
using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    class logDesktopTools
    {
        public void generateDTSection(ref sectionData mySD)
        {
            formatControl _fC = new formatControl();
            int[] _cols = new int[2];

            // Reads the tool list from the shared instance on dtValues. With no tools the section
            // width comes out as 0 and nothing is written between openSection and closeSection.
            singletonDesktopTools _sXP = singletonDesktopTools.dtValues;
            List<subSection> _thisSection = new List<subSection>();
            foreach (libServerInfo.Collectors.LorlaDorDesktopTool _xp in _sXP.lstDesktopTools)
            {
                _thisSection.Add(new subSection() { sctDetails = buildSubSectionComponents(_xp) });
            }
            // Widths must be known before rendering, because each tool's side-by-side spacing and
            // the padding of every line depend on widths taken across all tools.
            _cols = getUpperSubSectionWidths(_thisSection);
            mySD.length = calculateSectionWidth(ref _thisSection, ref _cols);
            generateFullSection(mySD, ref _thisSection, _cols);
        }

        // This method looks for the widest name/product and path/key blocks.
        private int[] getUpperSubSectionWidths(List<subSection> nSection)
        {
            // Starts at zero, so an empty list yields {0, 0}. Reading sctDetails[0] and [1]
            // requires every subsection to hold at least two blocks.
            int[] upperCols = new int[2];

            nSection.ForEach(delegate(subSection subSct)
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

        private void generateFullSection(sectionData mySD, ref List<subSection> nSection, int[] upperColWidths)
        {
            formatControl fC = new formatControl();
            List<formatControl.aList> tmpAList = new List<formatControl.aList>();
            List<string> thisSub = new List<string>();
            string output = "";
            fC.openSection(ref mySD);
            int i = 0;
            int count = nSection.Count;

            nSection.ForEach(delegate(subSection subSct)
            {
                // Width argument for the side-by-side pair. For example, length 60, widest
                // path/key block 30 and this name block 20 give 10, so a narrower name block gets
                // a larger value.
                int tmpWidth = mySD.length - upperColWidths[1] - subSct.sctDetails[0].width;
                fC.addSxSSection(ref tmpAList, subSct.sctDetails[0].subList);
                fC.addSxSSection(ref tmpAList, subSct.sctDetails[1].subList);
                output = fC.generateSxSSection(ref tmpAList, tmpWidth, false);
                // Output is split on CRLF with empty entries dropped, so blank lines inside the
                // generated text are lost. Each remaining line is framed and padded to length + 2
                // so the line end falls in one column.
                thisSub.AddRange(output.Split(new string[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries));
                foreach (string _tmpString in thisSub)
                {
                    mySD.lines.Add((fC.sectionLineStart() + _tmpString).PadRight(mySD.length + 2) + fC.sectionLineEnd());
                }
                // Both lists are cleared here so the history block, and later the next tool, start
                // from empty lists rather than repeating lines already written.
                tmpAList.Clear();
                thisSub.Clear();
                mySD.lines.Add(fC.sectionLineStart() + fC.sectionBlankLine(mySD.length) + fC.sectionLineEnd());
                mySD.lines.Add(fC.sectionLineStart() + fC.sectionBlankLine(mySD.length) + fC.sectionLineEnd());
                fC.addSxSSection(ref tmpAList, subSct.sctDetails[2].subList);
                output = fC.generateSxSSection(ref tmpAList, 2, false);
                tmpAList.Clear();
                thisSub.AddRange(output.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
                foreach (string _tmpString in thisSub)
                {
                    mySD.lines.Add((fC.sectionLineStart() + _tmpString).PadRight(mySD.length + 2) + fC.sectionLineEnd());
                }
                thisSub.Clear();
                // i counts the tools already followed by a divider. With three tools, a
                // blank-divider-blank group follows the first and second tools but not the last.
                if (i < count-1)
                {
                    i++;
                    mySD.lines.Add(fC.sectionLineStart() + fC.sectionBlankLine(mySD.length) + fC.sectionLineEnd());
                    mySD.lines.Add(fC.sectionLineStart() + fC.tableHeaderDivider(mySD.length) + fC.sectionLineEnd());
                    mySD.lines.Add(fC.sectionLineStart() + fC.sectionBlankLine(mySD.length) + fC.sectionLineEnd());
                }
            });

            fC.closeSection(ref mySD);
        }

        private int calculateSectionWidth(ref List<subSection> nSection, ref int[] upperColWidths)
        {
            int _sWidth = 0;
            // Example: a widest name block of 20 and a widest path block of 30 give 57. A history
            // table 19 wide gives 23, so the section is 57 wide.
            int pWidth = upperColWidths[0] + upperColWidths[1] + 7;

            foreach (subSection subSct in nSection)
            {
                int subWidth = subSct.sctDetails[2].width + 4;
                int tmpWidth = pWidth > subWidth ? pWidth : subWidth;
                // The nested branch just sets _sWidth to tmpWidth, so the result is the largest
                // max(pWidth, subWidth) over all tools, or 0 for an empty list.
                if (_sWidth < tmpWidth)
                {
                    if (pWidth > subWidth)
                    {
                        _sWidth = pWidth;
                    }
                    else
                    {
                        _sWidth = subWidth;
                    };
                }
            }
            return _sWidth;
        }

        private List<formatControl.aList> buildSubSectionComponents(libServerInfo.Collectors.LorlaDorDesktopTool xmpDT)
        {
            formatControl fC = new formatControl();
            List<string> tmpSubList = new List<string>();
            List<formatControl.aList> nSubList = new List<formatControl.aList>();

            // Labels are padded so the colons line up: "   Name:" and "Product:" are both eight
            // characters, and "Path:" and " Key:" are both five.
            tmpSubList.Add("   Name:  " + xmpDT.Name);
            tmpSubList.Add("Product:  " + xmpDT.Product);
            nSubList.Add(fC.addSection(tmpSubList, fC.getLongRow(tmpSubList)));
            tmpSubList.Clear();

            tmpSubList.Add("Path:  " + xmpDT.Path);
            tmpSubList.Add(" Key:  " + xmpDT.Key);
            nSubList.Add(fC.addSection(tmpSubList, fC.getLongRow(tmpSubList)));
            tmpSubList.Clear();
            tmpSubList.AddRange(generateHistoryTable(ref xmpDT));
            nSubList.Add(fC.addSection(tmpSubList, fC.getLongRow(tmpSubList)));
            tmpSubList.Clear();
            return nSubList;
        }

        // This function builds a version history table of the software, at least
        // as wide as its header.
        private List<string> generateHistoryTable(ref libServerInfo.Collectors.LorlaDorDesktopTool xmpDT)
        {
            formatControl fC = new formatControl();
            List<string> tmpVersions = new List<string>();
            List<string> outTable = new List<string>();
            // Versions keep the order of History. An empty History yields only the header and
            // divider rows, with the width left to testHeaderLength.
            foreach (Version _tmpVer in xmpDT.History)
            {
                tmpVersions.Add(_tmpVer.ToString());
            }
            int tmpWidth = fC.getLongRow(tmpVersions);
            String colHeader = "Version History";
            tmpWidth = fC.testHeaderLength(colHeader.Length, tmpWidth);
            String headerName = colHeader.PadRight(tmpWidth, ' ');
            
            outTable.Add(fC.sectionLineStart() + headerName + fC.sectionLineEnd());
            outTable.Add(fC.sectionLineStart() + fC.tableHeaderDivider(tmpWidth) + fC.sectionLineEnd());
            foreach (String _tmpString in tmpVersions)
            {
                outTable.Add(fC.sectionLineStart() + _tmpString.PadRight(tmpWidth, ' ') + fC.sectionLineEnd());
            }
            return outTable;
        }

        /// <summary>
        /// Holds one tool's three blocks: index 0 is name/product, 1 is path/key and 2 is the
        /// version history.
        /// </summary>
        private class subSection
        {
            private List<formatControl.aList> _sctDetails;
            public List<formatControl.aList> sctDetails { get { return _sctDetails; } set { _sctDetails = value; } }
        }
    }
}
