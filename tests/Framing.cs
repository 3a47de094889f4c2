using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ServerInfo.LoggerEngine;
using Xunit;

// The tests share the singletons and Mono's registry, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServerInfo.Tests
{
    /// <summary>
    /// Checks on a report section: a frame whose lines all have the closing line's width, and
    /// the rows expected inside it.
    /// </summary>
    internal static class Framing
    {
        internal static List<string> assertFramed(sectionData section)
        {
            List<string> myLines = section.lines;
            int myWidth = myLines[myLines.Count - 1].Length;
            // A title longer than the frame is not cut (see formatControl.sectionTitleLine).
            Assert.StartsWith("* " + section.name + " ", myLines[0]);
            Assert.Equal(new string('*', myWidth), myLines[myLines.Count - 1]);
            Assert.All(myLines.Skip(1), myLine => Assert.Matches(@"^\*.*\*$", myLine));
            Assert.All(myLines.Skip(1), myLine => Assert.Equal(myWidth, myLine.Length));
            return myLines;
        }

        /// <summary>
        /// A table row holding the cells in order, each padded to its column.
        /// </summary>
        internal static void assertRow(List<string> lines, params string[] cells)
        {
            string myPattern = @"^\* " + string.Join(@" *\| ", cells.Select(Regex.Escape)) + @" * \*$";
            Assert.Contains(lines, myLine => Regex.IsMatch(myLine, myPattern));
        }

        internal static void assertText(List<string> lines, string text)
        {
            Assert.Contains(lines, myLine => myLine.Contains(text));
        }
    }
}
