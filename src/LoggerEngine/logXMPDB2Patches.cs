/*
 * Writes the database patch list into mySD as a four-column table of patch ID, description, target
 * version and modified date. Widths come from a measuring pass over the list and are raised where
 * a header is longer. The same list is then walked again to write the header, the divider and the
 * rows. All four fields are read as strings and must be non-null.
 */
using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    class logXMPDB2Patches
    {
        public void generatePTSection(ref sectionData mySD)
        {
            formatControl _fC = new formatControl();

            // Local variable, used to make the code easier to read.
            int _iPatchIDLength = 0;
            int _iDescriptionLength = 0;
            int _iCreatedForVersionLength = 0;
            int _iDateModifiedLength = 0;
            // Set the headers to use
            string _strPatchID = "PatchID";
            string _strDescription = "Description";
            string _strCreatedForVersion = "CreatedForVersion";
            string _strDateModified = "DateModified";

            int _iNumOfCols = 4;

            int _iRowWidth;
            int _iSectionWidth;

            // The list comes from the shared instance on singletonXMPDB2Patches.ptValues. An empty
            // list still produces a header and a divider.
            singletonXMPDB2Patches _sX = singletonXMPDB2Patches.ptValues;
            foreach (libServerInfo.Collectors.XMPDB2Patches _xP in _sX.lstXMPDB2Patches)
            {
                _iRowWidth = _xP.PatchId.Length;
                if (_iRowWidth > _iPatchIDLength)
                {
                    _iPatchIDLength = _iRowWidth;
                }

                _iRowWidth = _xP.Description.Length;
                if (_iRowWidth > _iDescriptionLength)
                {
                    _iDescriptionLength = _iRowWidth;
                }

                _iRowWidth = _xP.CreatedForVersion.Length;
                if (_iRowWidth > _iCreatedForVersionLength)
                {
                    _iCreatedForVersionLength = _iRowWidth;
                }

                _iRowWidth = _xP.DateModified.Length;
                if (_iRowWidth > _iDateModifiedLength)
                {
                    _iDateModifiedLength = _iRowWidth;
                }
            }
            // Headers set a floor. "CreatedForVersion" is 17 wide, so a version column whose
            // values are at most 17 characters is 17 wide. A 20-character description exceeds
            // "Description" (11) and stays 20.
            if (_strPatchID.Length >= _iPatchIDLength)
            {
                _iPatchIDLength = _strPatchID.Length;
            }
            if (_strDescription.Length >= _iDescriptionLength)
            {
                _iDescriptionLength = _strDescription.Length;
            }
            if (_strCreatedForVersion.Length >= _iCreatedForVersionLength)
            {
                _iCreatedForVersionLength = _strCreatedForVersion.Length;
            }
            if (_strDateModified.Length >= _iDateModifiedLength)
            {
                _iDateModifiedLength = _strDateModified.Length;
            }

            string _strHeader = _strPatchID.PadRight(_iPatchIDLength, ' ') + _fC.tableCellSpacer() +
                                _strDescription.PadRight(_iDescriptionLength, ' ') + _fC.tableCellSpacer() +
                                _strCreatedForVersion.PadRight(_iCreatedForVersionLength, ' ') + _fC.tableCellSpacer() +
                                _strDateModified.PadRight(_iDateModifiedLength, ' ');


            // There are three gaps of three characters each. With header widths only, this gives 7
            // + 11 + 17 + 12 + 9 = 56.
            _iSectionWidth = (_iPatchIDLength + _iDescriptionLength + _iCreatedForVersionLength + _iDateModifiedLength) + ((_iNumOfCols - 1) * 3);

            // If the assembled header is at least the computed width, its length is used instead,
            // so mySD.length is never shorter than the header.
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
            // Add patches
            foreach (libServerInfo.Collectors.XMPDB2Patches _xP in _sX.lstXMPDB2Patches)
            {
                // Rows use the same column widths and spacer as the header, so each row is as long
                // as the header and the columns stack.
                mySD.lines.Add(_fC.sectionLineStart() + _xP.PatchId.PadRight(_iPatchIDLength, ' ') + _fC.tableCellSpacer() +
                                                       _xP.Description.PadRight(_iDescriptionLength, ' ') + _fC.tableCellSpacer() +
                                                       _xP.CreatedForVersion.PadRight(_iCreatedForVersionLength, ' ') + _fC.tableCellSpacer() +
                                                       _xP.DateModified.PadRight(_iDateModifiedLength, ' ') + _fC.sectionLineEnd());
            }
            _fC.closeSection(ref mySD);
        }
    }
}
