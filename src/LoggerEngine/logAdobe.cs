/*
 * Builds a report section of application versions from three lists on singletonAdobe.aValues:
 * lstAIS, lstPhotoshop and lstIllustrator. A first pass over all three lists finds the longest
 * name and the longest FileVer text. Those two widths size both the current-version summary rows
 * and the three-column name table below them. getCurVer picks each list's current entry and lays
 * it out with the name at the left and the bracketed version at the right of a fixed width. All
 * output lines are appended to mySD.lines between openSection and closeSection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using libServerInfo.Collectors;
using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    class logAdobe
    {
        public void generateAdobeSection(ref sectionData mySD)
        {
            formatControl myF = new formatControl();
            // offset and version hold the running maximum name length and FileVer text length
            // across all three lists; both start at 0, so empty lists leave them 0.
            int offset = 0;
            int version = 0;
            int totalLine = 0;
            int cols = 3;
            int totalTableLines = 0;
            int totalRows = 0;
            int tmpLeng;
            String tmpString;
            singletonAdobe sValues = singletonAdobe.aValues;

            // Get Max Lengths
            foreach (adobeAppDetails AIS in sValues.lstAIS)
            {
                tmpLeng = AIS.Name.Length;
                if (tmpLeng > offset)
                {
                    offset = tmpLeng;
                }

                // An entry without a FileVer still counts toward the name width but adds nothing
                // to the version width.
                if (AIS.FileVer != null) // If not null, otherwise crash
                {
                    tmpLeng = AIS.FileVer.ToString().Length;
                    if (tmpLeng > version)
                    {
                        version = tmpLeng;
                    }
                }
            }

            foreach (adobeAppDetails photoshop in sValues.lstPhotoshop)
            {
                tmpLeng = photoshop.Name.Length;
                if (tmpLeng > offset)
                {
                    offset = tmpLeng;
                }

                if (photoshop.FileVer != null)
                {
                    tmpLeng = photoshop.FileVer.ToString().Length;
                    if (tmpLeng > version)
                    {
                        version = tmpLeng;
                    }
                }
            }

            foreach (adobeAppDetails illus in sValues.lstIllustrator)
            {
                tmpLeng = illus.Name.Length;
                if (tmpLeng > offset)
                {
                    offset = tmpLeng;
                }

                if (illus.FileVer != null)
                {
                    tmpLeng = illus.FileVer.ToString().Length;
                    if (tmpLeng > version)
                    {
                        version = tmpLeng;
                    }
                }
            }

            // totalLine is the width of one getCurVer result: longest name, longest version and
            // four more characters for the two brackets plus at least two spaces. Example: longest
            // name 20 and longest version 9 give totalLine 33, and the table width is three name
            // columns with a three-character gap between each pair, 3 * 20 + 2 * 3 = 66.
            totalLine = offset + version + 4;
            totalTableLines = (cols * offset) + ((cols - 1) * 3);
            mySD.length = totalTableLines;

            // totalRows becomes the length of the longest of the three lists, so the name table
            // has one row for each index of that list.
            if (totalRows < sValues.lstAIS.Count)
            {
                totalRows = sValues.lstAIS.Count;
            }
            if (totalRows < sValues.lstIllustrator.Count)
            {
                totalRows = sValues.lstIllustrator.Count;
            }
            if (totalRows < sValues.lstPhotoshop.Count)
            {
                totalRows = sValues.lstPhotoshop.Count;
            }

            // Start building the strings
            myF.openSection(ref mySD);

            // The two heading lines are padded to mySD.length, which was just set to the table
            // width.
            mySD.lines.Add(myF.sectionLineStart() + "Current Versions:".PadRight(mySD.length) + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + "=================".PadRight(mySD.length) + myF.sectionLineEnd());

            // The dash rule is 31 characters for the right-aligned labels on the rows below plus
            // totalLine for the getCurVer text, then padded with spaces to the table width.
            // Example: totalLine 33 gives 64 dashes, then two spaces to reach 66.
            mySD.lines.Add(myF.sectionLineStart() + "-".PadRight(31 + totalLine, '-').PadRight(totalTableLines, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + ("LorlaDor Registered AIS Version:  " + sValues.lorladorAIS).PadRight(totalTableLines, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + "-".PadRight(31 + totalLine, '-').PadRight(totalTableLines, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + ("    InDesign Current Version:  " + getCurVer(sValues.lstAIS, totalLine)).PadRight(totalTableLines, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + "-".PadRight(31 + totalLine, '-').PadRight(totalTableLines, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + ("   Photoshop Current Version:  " + getCurVer(sValues.lstPhotoshop, totalLine)).PadRight(totalTableLines, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + "-".PadRight(31 + totalLine, '-').PadRight(totalTableLines, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + (" Illustrator Current Version:  " + getCurVer(sValues.lstIllustrator, totalLine)).PadRight(totalTableLines, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + "-".PadRight(31 + totalLine, '-').PadRight(totalTableLines, ' ') + myF.sectionLineEnd());

            // Two blank lines separate the summary rows from the name table.
            mySD.lines.Add(myF.sectionLineStart() + myF.sectionBlankLine(totalTableLines) + myF.sectionLineEnd());

            mySD.lines.Add(myF.sectionLineStart() + myF.sectionBlankLine(totalTableLines) + myF.sectionLineEnd());

            mySD.lines.Add(myF.sectionLineStart() + myF.tableHeaderDivider(totalTableLines) + myF.sectionLineEnd());
            // Column headers are padded to offset, the same width as the names below them, and
            // joined by tableCellSpacer.
            mySD.lines.Add(myF.sectionLineStart() + "InDesign Server".PadRight(offset, ' ') + myF.tableCellSpacer() + "Photoshop".PadRight(offset, ' ') + myF.tableCellSpacer() + "Illustrator".PadRight(offset, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + myF.tableHeaderDivider(totalTableLines) + myF.sectionLineEnd());

            // Each row takes the index-th name from each list in turn; a list with fewer entries
            // gives a blank cell of width offset, so the later columns stay aligned.
            for (int index = 0; index < totalRows; index++)
            {
                if (index < sValues.lstAIS.Count)
                {
                    tmpString = sValues.lstAIS[index].Name.PadRight(offset, ' ');
                }
                else
                {
                    tmpString = " ".PadRight(offset, ' ');
                }

                tmpString = tmpString + myF.tableCellSpacer();

                if (index < sValues.lstPhotoshop.Count)
                {
                    tmpString = tmpString + sValues.lstPhotoshop[index].Name.PadRight(offset, ' ');
                }
                else
                {
                    tmpString = tmpString + " ".PadRight(offset, ' ');
                }

                tmpString = tmpString + myF.tableCellSpacer();

                if (index < sValues.lstIllustrator.Count)
                {
                    tmpString = tmpString + sValues.lstIllustrator[index].Name.PadRight(offset, ' ');
                }
                else
                {
                    tmpString = tmpString + " ".PadRight(offset, ' ');
                }

                mySD.lines.Add(myF.sectionLineStart() + tmpString + myF.sectionLineEnd());
            }

            myF.closeSection(ref mySD);
        }

        /// <summary>
        /// Returns the first entry in history that is marked CurrentVersion and has a FileVer, as
        /// name, spaces and "(version)" laid out to totalLine characters; returns an empty string
        /// when history is empty or nothing qualifies. Example: totalLine 33, an 8-character name
        /// and "(1.2.3)" of 7 give ix = 33 - 8 - 7 = 18 spaces, so the result is 33 long. For the
        /// longest name with the longest version the gap is 2.
        /// </summary>
        private String getCurVer(List<adobeAppDetails> history, int totalLine)
        {
            String retVal = "";
            String curVer = "";
            int ix = 0;

            foreach (adobeAppDetails detail in history)
            {
                if (detail.CurrentVersion && detail.FileVer != null)
                {
                    curVer = "(" + detail.FileVer.ToString() + ")";
                    ix = totalLine - detail.Name.Length - curVer.Length;
                    retVal = detail.Name +
                            "".PadRight(ix, ' ') +
                            curVer;
                    // Only the first match is used; later entries also marked current are ignored.
                    break;
                }
            }

            return retVal;
        }
    }
}
