/*
 * Writes the excluded-software list from the basic-information instance as a Name/Version table in
 * mySD. One pass measures the widest name and version text, and a second pass over the same list
 * writes the header, a divider and the rows.
 */
using System;
using System.Collections.Generic;
using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    class logInstalledExcludedSoftware
    {
        public void generateESSection(ref sectionData mySD)
        {
            formatControl _fC = new formatControl();

            // Local variable, used to make the code easier to read.
            int _iNameLength = 0;
            int _iVersionLength = 0;

            // Set the headers to use
            String _strName = "Name";
            String _strVersion = "Version";

            int _iNumOfCols = 2;

            int _iRowWidth;
            int _iSectionWidth;

            singletonBasicInformation bi = singletonBasicInformation.biValues;
            foreach (libServerInfo.Collectors.LorlaDorSoftwareList _xs in bi.ExcludedLorlaDorSoftwareList)
            {
                _iRowWidth = _xs.Name.Length;
                if (_iRowWidth > _iNameLength)
                {
                    _iNameLength = _iRowWidth;
                }

                // Widths are measured on the ToString() text, the same text printed later, so
                // Version must be non-null.
                _iRowWidth = _xs.Version.ToString().Length;
                if (_iRowWidth > _iVersionLength)
                {
                    _iVersionLength = _iRowWidth;
                }
            }
            // Header text sets the minimum column width: names up to 4 long still get a width of
            // 4, and versions up to 7 long get 7.
            if (_strName.Length >= _iNameLength)
            {
                _iNameLength = _strName.Length;
            }
            if (_strVersion.Length >= _iVersionLength)
            {
                _iVersionLength = _strVersion.Length;
            }

            string _strHeader = _strName.PadRight(_iNameLength, ' ') + _fC.tableCellSpacer() +
                                _strVersion.PadRight(_iVersionLength, ' ');


            // Three characters are counted per column gap. With an empty list this gives 4 + 7 + 3
            // = 14, and the longer of that and the header's length becomes mySD.length.
            _iSectionWidth = (_iNameLength + _iVersionLength) + ((_iNumOfCols - 1) * 3);

            if (_strHeader.Length < _iSectionWidth)
            {
                mySD.length = _iSectionWidth;
            }
            else
            {
                mySD.length = _strHeader.Length;
            }

            _fC.openSection(ref mySD);
            mySD.lines.Add(_fC.sectionLineStart() + _strHeader.PadRight(mySD.length, ' ') + _fC.sectionLineEnd());
            mySD.lines.Add(_fC.sectionLineStart() + _fC.tableHeaderDivider(mySD.length) + _fC.sectionLineEnd());
            // Add excluded software
            foreach (libServerInfo.Collectors.LorlaDorSoftwareList _xs in bi.ExcludedLorlaDorSoftwareList)
            {
                // Rows are padded to the column widths but, unlike the header, not to mySD.length.
                mySD.lines.Add(_fC.sectionLineStart() + _xs.Name.PadRight(_iNameLength, ' ') + _fC.tableCellSpacer() + _xs.Version.ToString().PadRight(_iVersionLength, ' ') + _fC.sectionLineEnd());
            }
            _fC.closeSection(ref mySD);
        }
    }
}
