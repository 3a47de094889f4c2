/*
 * Builds a two-column key and value table from singletonRURLWizard.lstRurlWizardItems, headed
 * "Component Name" and "Value". The widths are the longest key and the longest value, each raised
 * to its header length when shorter. The section width is the larger of the header line and those
 * widths plus a three-character gap.
 */
using System;
using ServerInfo.loadTabEngines;
using libServerInfo.Collectors;

namespace ServerInfo.LoggerEngine
{
    class logRurlWizard
    {
        public void generateRWSection(ref sectionData mySD)
        {
            formatControl myF = new formatControl();
            int offsetKey = 0;
            int offsetValue = 0;
            String header_AppName = "Component Name";
            String header_AppValue = "Value";
            int cols = 2;
            int totalTableLines;
            singletonRURLWizard rValues = singletonRURLWizard.rwValues;

            // Get Max Lengths
            foreach (rurlWizardSetting tmpItem in rValues.lstRurlWizardItems)
            {
                if (tmpItem.Key.Length > offsetKey)
                {
                    offsetKey = tmpItem.Key.Length;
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

            // Only the header line is padded to the full section width; each data row is padded
            // only to the column widths.
            mySD.lines.Add(myF.sectionLineStart() + line.PadRight(mySD.length, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + myF.tableHeaderDivider(mySD.length) + myF.sectionLineEnd());

            // One row per setting, in list order; keys and values line up under the header because
            // they use the same widths and spacer.
            foreach (rurlWizardSetting tmpItem in rValues.lstRurlWizardItems)
            {
                mySD.lines.Add(myF.sectionLineStart() + tmpItem.Key.PadRight(offsetKey, ' ') + myF.tableCellSpacer() + tmpItem.Value.PadRight(offsetValue, ' ') + myF.sectionLineEnd());
            }

            myF.closeSection(ref mySD);
        }
    }
}
