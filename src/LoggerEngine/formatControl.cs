using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ServerInfo.LoggerEngine
{
    /// <summary>
    /// Text layout helpers shared by every section. A framed row is "* " plus content plus " *", so
    /// the outer width is always the inner length plus 4.
    /// </summary>
    class formatControl
    {
        /// <summary>
        /// Set up the section
        /// </summary>
        /// <param name="mySD">sectionData object reff!</param>
        public void openSection(ref sectionData mySD)
        {
            // The title and close lines are padded to length + 4 so their star runs match the "* "
            // and " *" borders of the content rows.
            mySD.lines.Add(sectionTitleLine(mySD.name, mySD.length + 4));
            // One star plus length + 1 spaces plus " *" gives length + 4 characters, the same
            // width as a content row.
            mySD.lines.Add("*" + sectionBlankLine(mySD.length + 1) + sectionLineEnd());
        }

        /// <summary>
        /// Close the section
        /// </summary>
        /// <param name="mySD">sectionData object reff!</param>
        public void closeSection(ref sectionData mySD)
        {
            mySD.lines.Add("*" + sectionBlankLine(mySD.length + 1) + sectionLineEnd());
            mySD.lines.Add(sectionCloseLine(mySD.length + 4));
        }

        /// <summary>
        /// Section line start
        /// </summary>
        /// <returns>* </returns>
        public string sectionLineStart()
        {
            return "* ";
        }
        /// <summary>
        /// Section line end
        /// </summary>
        /// <returns> *</returns>
        public string sectionLineEnd()
        {
            return " *";
        }
        /// <summary>
        /// Section Title Line
        /// </summary>
        /// <returns> *</returns>
        public string sectionTitleLine(string section, int max)
        {
            // When the section name plus four characters is longer than max, PadRight does not
            // truncate, so the title line comes out wider than the frame.
            return ("* " + section + " ").PadRight(max, '*');
        }

        /// <summary>
        /// Section Close Line
        /// </summary>
        /// <returns> *</returns>
        public string sectionCloseLine(int max)
        {
            return "*".PadRight(max, '*');
        }

        /// <summary>
        /// Program title block
        /// </summary>
        /// <returns>Program Title String</returns>
        public string programTitle()
        {
            int max = 0;

            String blockEnds;

            String programVar = "   <>   ";

            // Here max is still 0, so PadRight leaves the version text unchanged.
            String middleLine = "ServerInfo " + version().PadRight(max, ' ') + programVar + "Date:  " + DateTime.Now.ToString("yyyy-MM-dd") + programVar + "Time:  " + DateTime.Now.ToShortTimeString();

            max = middleLine.Length;

            // The star bars are the middle line length plus four, which matches the "* " and " *"
            // borders.
            blockEnds = "*".PadRight(max + 4, '*') + "\r\n";

            return blockEnds + sectionLineStart() + middleLine.PadRight(max, ' ') + sectionLineEnd() + "\r\n" + blockEnds;

        }
        /// <summary>
        /// Output the string for a section.
        /// </summary>
        /// <returns>String</returns>
        public string sectionOutput(ref sectionData mySD, bool linked = false)
        {
            // Starts with a blank-line spacer, or a "||" spacer when linked is set, so that
            // consecutive sections can look joined.
            string sectionData = "";

            if (linked)
            {
                sectionData += sectionSpacerLinked();
            }
            else
            {
                sectionData += sectionSpacer();
            }

            foreach (string action in mySD.lines)
            {
                sectionData += action + "\r\n";
            }

            return sectionData;
        }

        /// <summary>
        /// Blank Section Line
        /// </summary>
        /// <returns>string</returns>
        public string sectionBlankLine(int max)
        {
            // Produces exactly max spaces. A single space padded to max, for max of at least 1.
            return " ".PadRight(max, ' ');
        }

        /// <summary>
        /// List Spacer
        /// </summary>
        /// <returns>3 Line Spacer</returns>
        public string sectionSpacer()
        {
                return "\r\n\r\n";
        }

        /// <summary>
        /// Linked List Spacer
        /// </summary>
        /// <returns>3 Line linked Spacer</returns>
        public string sectionSpacerLinked()
        {
            return "||\r\n||\r\n";
        }

        /// <summary>
        /// Table Cell row spacer
        /// </summary>
        /// <returns>string</returns>
        public string tableCellSpacer()
        {
            return " | ";
        }

        /// <summary>
        /// Used to generate the divider row
        /// </summary>
        /// <returns>string</returns>
        public string tableHeaderDivider(int max)
        {
            return "-".PadRight(max, '-');
        }
        /// <summary>
        /// One column of a side-by-side block: its rows plus the width each row is padded to.
        /// </summary>
        public class aList
        {
            private List<string> _subList;
            /// <summary>
            /// the list of strings that should be output under this heading
            /// </summary>
            public List<string> subList
            {
                get { return _subList; }
                set { _subList = value; }
            }

            private int _width;
            /// <summary>
            /// The width of the largest entry to beused by the padder
            /// </summary>
            public int width
            {
                get { return _width; }
                set { _width = value; }
            }
        }

        public void addSxSSection(ref List<aList> allLists, List<string> thisList)
        {
            // The column width is the longest row, so every row in this column pads to the same
            // width.
            allLists.Add(addSection(thisList, getLongRow(thisList)));
        }

        private string version()
        {
            System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();

            System.Version version = thisAssembly.GetName().Version;

            return version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString();
        }

        /// <summary>
        /// Grab the length of the largest string in this sublist
        /// </summary>
        /// <param name="sectionList">string list</param>
        /// <returns>int max</returns>
        public int getLongRow(List<string> sectionList)
        {
            int longRow = 0;

            // The lambda updates the captured longRow. An empty list returns 0.
            sectionList.ForEach((string row) => {
                int currentLength = row.Length;
                if (currentLength > longRow)
                {
                    longRow = currentLength;
                }
            });

            return longRow;
        }
        /// <summary>
        /// Generate the relevent array sizes and figures for later columns
        /// </summary>
        /// <param name="sectionList">string Array Data</param>
        /// <param name="sectionWidth">should be trimed at for length padding later</param>
        /// <returns>aList</returns>
        public aList addSection(List<string> sectionList, int sectionWidth)
        {

            // Copies the rows into a new list so that later changes to the caller's list, such as
            // Clear, do not change the stored column.
            List<string> sList = new List<string>();
            sectionList.ForEach((string s) =>
            {
                sList.Add(s);
            });

            return new aList()
            {
                subList = sList,
                width = sectionWidth
            };
            
        }

        private int getRowCount(List<aList> allSections)
        {
            int rows = 0;
            allSections.ForEach((aList al) =>
            {
                // The longest column decides how many output rows are produced.
                int rowCount = al.subList.Count;
                if (rowCount > rows)
                {
                    rows = rowCount;
                }
            });

            return rows;
        }

        /// <summary>
        /// Joins the columns row by row, putting pad spaces between them. Columns that have run out
        /// of rows are filled with blanks so the later columns stay aligned.
        /// </summary>
        public string generateSxSSection(ref List<aList> allSections, int pad, bool linked = false)
        {
            string sb = "";

            int rows = getRowCount(allSections);
            int cols = allSections.Count; //not the best variable name

            for (int x = 0; x < rows; x++)
            {
                for (int y = 0; y < cols; y++)
                {
                    if (x < allSections[y].subList.Count)
                    {
                        sb += allSections[y].subList[x].PadRight(allSections[y].width);
                        if (y != (cols - 1))
                        {
                            // No gap is added after the last column, so rows have no trailing pad.
                            sb += "".PadRight(pad);
                        }
                    }
                    else
                    {
                        if (y == 0)
                        {
                            if (linked)
                            {
                                // An empty first column is filled with width + 2 characters. When
                                // linked, this starts with "||" so the connector line keeps going
                                // down the page.
                                sb += "||".PadRight((allSections[y].width + 2), ' ');
                            }
                            else
                            {
                                sb += "".PadRight((allSections[y].width + 2), ' ');
                            }
                        }
                        else if (y != (cols - 1))
                        {
                            // The fill of width + 2 assumes pad is 2. An empty last column adds
                            // nothing.
                            sb += "".PadRight((allSections[y].width + 2), ' ');
                        }
                    }
                }
                sb += "\r\n";
            }

            return sb;
        }

        /// <summary>
        /// Returns the larger of the two values. When they are equal, the header value is returned.
        /// </summary>
        public int testHeaderLength(int header, int longRow)
        {
            int val;

            if (longRow > header)
            {
                val = longRow;
            }
            else
            {
                val = header;
            }

            return val;
        }
    }
}
