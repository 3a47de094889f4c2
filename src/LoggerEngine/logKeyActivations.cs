/*
 * Builds a nine-column table of license key activations from
 * singletonKeyActivations.lstKeyActivations. The columns are key, ownership date, owner name,
 * component, value, used value, active flag, installed date and expiration. A first pass finds the
 * longest text in each field, and each width is raised to its header length where the header is
 * longer. The resulting widths pad the header line and every data row. The section width is set
 * before openSection, and the header and divider are written before the rows.
 */
using System;
using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    class logKeyActivations
    {
        public void generateKASection(ref sectionData mySD)
        {
            formatControl myF = new formatControl();
            // Nine running maxima, one per column, all starting at 0, so an empty list leaves the
            // header lengths as the widths.
            int offsetKey = 0;
            int offsetDate = 0;
            int offsetName = 0;
            int offsetComp = 0;
            int offsetValue = 0;
            int offsetUsed = 0;
            int offsetActive = 0;
            int offsetIDate = 0;
            int offsetEDate = 0;
            String header_AppKey = "License Key";
            String header_AppDate = "Ownership Date";
            String header_AppoName = "Owner Name";
            String header_AppComp = "Component";
            String header_AppValue = "Value";
            String header_AppUsed = "Used Value";
            String header_AppActive = "Active";
            String header_AppIDate = "Installed Date";
            String header_AppEDate = "Expiration Date";
            int cols = 9;
            int totalTableLines;
            singletonKeyActivations kValues = singletonKeyActivations.kaValues;

            // Get Max Lengths
            foreach (libServerInfo.Collectors.activeKey tmpItem in kValues.lstKeyActivations)
            {
                if (tmpItem.key.Length > offsetKey)
                {
                    offsetKey = tmpItem.key.Length;
                }

                if (tmpItem.oDate.Length > offsetDate)
                {
                    offsetDate = tmpItem.oDate.Length;
                }

                if (tmpItem.oName.Length > offsetName)
                {
                    offsetName = tmpItem.oName.Length;
                }

                if (tmpItem.component.Length > offsetComp)
                {
                    offsetComp = tmpItem.component.Length;
                }

                if (tmpItem.value.Length > offsetValue)
                {
                    offsetValue = tmpItem.value.Length;
                }

                if (tmpItem.used.Length > offsetUsed)
                {
                    offsetUsed = tmpItem.used.Length;
                }

                if (tmpItem.active.Length > offsetActive)
                {
                    offsetActive = tmpItem.active.Length;
                }

                if (tmpItem.iDate.Length > offsetIDate)
                {
                    offsetIDate = tmpItem.iDate.Length;
                }

                if (tmpItem.expiration.Length > offsetEDate)
                {
                    offsetEDate = tmpItem.expiration.Length;
                }
            }

            // Now itrate through the headers to see if they are longer than the items
            if (header_AppKey.Length >= offsetKey)
            {
                offsetKey = header_AppKey.Length;
            }
            if (header_AppDate.Length >= offsetDate)
            {
                offsetDate = header_AppDate.Length;
            }
            if (header_AppoName.Length >= offsetName)
            {
                offsetName = header_AppoName.Length;
            }
            if (header_AppComp.Length >= offsetComp)
            {
                offsetComp = header_AppComp.Length;
            }
            if (header_AppValue.Length >= offsetValue)
            {
                offsetValue = header_AppValue.Length;
            }
            if (header_AppUsed.Length >= offsetUsed)
            {
                offsetUsed = header_AppUsed.Length;
            }
            if (header_AppActive.Length >= offsetActive)
            {
                offsetActive = header_AppActive.Length;
            }
            if (header_AppIDate.Length >= offsetIDate)
            {
                offsetIDate = header_AppIDate.Length;
            }
            if (header_AppEDate.Length >= offsetEDate)
            {
                offsetEDate = header_AppEDate.Length;
            }

            // Header cells are joined in the same column order as the data rows below and the
            // width sum; changing the order here needs the same change in both places.
            String headerLine = header_AppKey.PadRight(offsetKey, ' ') +
                                myF.tableCellSpacer() +
                                header_AppDate.PadRight(offsetDate, ' ') +
                                myF.tableCellSpacer() +
                                header_AppoName.PadRight(offsetName, ' ') +
                                myF.tableCellSpacer() +
                                header_AppComp.PadRight(offsetComp, ' ') +
                                myF.tableCellSpacer() +
                                header_AppValue.PadRight(offsetValue, ' ') +
                                myF.tableCellSpacer() +
                                header_AppUsed.PadRight(offsetUsed, ' ') +
                                myF.tableCellSpacer() +
                                header_AppActive.PadRight(offsetActive, ' ') +
                                myF.tableCellSpacer() +
                                header_AppIDate.PadRight(offsetIDate, ' ') +
                                myF.tableCellSpacer() +
                                header_AppEDate.PadRight(offsetEDate, ' ');
                          
            // Nine widths plus eight gaps of three characters, (9 - 1) * 3 = 24. Example: widths
            // 11, 14, 10, 9, 5, 10, 6, 14 and 15 sum to 94, so totalTableLines is 118.
            totalTableLines = offsetKey + offsetDate + offsetName + offsetComp +
                              offsetValue + offsetUsed + offsetActive + offsetIDate +
                              offsetEDate + ((cols - 1) * 3);

            // Takes the larger of the computed sum and the actual header line, so the section is
            // never narrower than the header, whatever width tableCellSpacer has.
            if (headerLine.Length < totalTableLines)
            {
                mySD.length = totalTableLines;
            }
            else
            {
                mySD.length = headerLine.Length;
            }

            // Start building the strings
            myF.openSection(ref mySD);

            // Only the header line is padded to the full section width; the data rows end after
            // the last column's padding.
            mySD.lines.Add(myF.sectionLineStart() + headerLine.PadRight(mySD.length, ' ') + myF.sectionLineEnd());
            mySD.lines.Add(myF.sectionLineStart() + myF.tableHeaderDivider(mySD.length) + myF.sectionLineEnd());

            // One row per activation, each cell padded to its column width so it sits under its
            // header.
            foreach (libServerInfo.Collectors.activeKey tmpItem in kValues.lstKeyActivations)
            {
                mySD.lines.Add(myF.sectionLineStart() +
                               tmpItem.key.PadRight(offsetKey, ' ') +
                               myF.tableCellSpacer() +
                               tmpItem.oDate.PadRight(offsetDate, ' ') +
                               myF.tableCellSpacer() +
                               tmpItem.oName.PadRight(offsetName, ' ') +
                               myF.tableCellSpacer() +
                               tmpItem.component.PadRight(offsetComp, ' ') +
                               myF.tableCellSpacer() +
                               tmpItem.value.PadRight(offsetValue, ' ') +
                               myF.tableCellSpacer() +
                               tmpItem.used.PadRight(offsetUsed, ' ') +
                               myF.tableCellSpacer() +
                               tmpItem.active.PadRight(offsetActive, ' ') +
                               myF.tableCellSpacer() +
                               tmpItem.iDate.PadRight(offsetIDate, ' ') +
                               myF.tableCellSpacer() +
                               tmpItem.expiration.PadRight(offsetEDate, ' ') +
                               myF.sectionLineEnd());
            }

            myF.closeSection(ref mySD);
        }
    }
}
