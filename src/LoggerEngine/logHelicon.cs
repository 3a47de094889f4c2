/*
 * Builds a section that shows a configuration folder location and the full configuration text held
 * in singletonHelicon. The text is read twice: once to find the widest trimmed line, and again to
 * write each trimmed line, padded to that width, under the location line and a heading.
 */
using System;
using System.IO;
using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    class logHelicon
    {
        public void generateHSection(ref sectionData mySD)
        {
            formatControl myF = new formatControl();
            int offset = 0;
            int lineCount;
            String strLocation;
            singletonHelicon hValues = singletonHelicon.hValues;

            // Get Max Lengths
            strLocation = "Helicon Folder Location:  " + hValues.strConfFileLocation;

            // The section is at least as wide as the location line, even when every text line is
            // shorter.
            offset = strLocation.Length;

            StringReader hTmpSR = new StringReader(hValues.strConfFile);

            try
            {
                // Read the httpd.conf - Lines may be badly formatted
                String htmpLine;
                while ((htmpLine = hTmpSR.ReadLine()) != null)
                {
                    // Width is measured after Trim, matching the trimmed lines written in the
                    // second pass, so the padding lines up.
                    lineCount = htmpLine.Trim().Length;
                    if (lineCount > offset)
                    {
                        offset = lineCount;
                    }
                }
            }
            finally
            {
                if (hTmpSR != null)
                {
                    hTmpSR.Dispose();
                }
            }

            mySD.length = offset;

            // Start building the strings
            myF.openSection(ref mySD);
            
            mySD.lines.Add(myF.sectionLineStart() + strLocation.PadRight(mySD.length, ' ') + myF.sectionLineEnd());

            mySD.lines.Add(myF.sectionLineStart() + myF.sectionBlankLine(mySD.length) + myF.sectionLineEnd());
            
            mySD.lines.Add(myF.sectionLineStart() + "httpd.conf contents:".PadRight(mySD.length) + myF.sectionLineEnd());

            // A fresh reader is needed because the first one was read to its end and disposed.
            using (StringReader sR = new StringReader(hValues.strConfFile))
            {
                String htmpLine;
                while ((htmpLine = sR.ReadLine()) != null)
                {
                    mySD.lines.Add(myF.sectionLineStart() + htmpLine.Trim().PadRight(mySD.length, ' ') + myF.sectionLineEnd());
                }
            }

            myF.closeSection(ref mySD);
        }
    }
}
