/*
 * Writes the installed-components list as a two-column text table into mySD. One pass measures the
 * widest server and component names, and a second writes the header, a divider and one row per
 * entry. Both passes read the same list, so it must not change between them or a longer value
 * would push its row past the section width.
 */
using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    class logInstalledComponentsByServer
    {
        public void generateICSection(ref sectionData mySD)
        {
            formatControl _fC = new formatControl();

            // Local variable, used to make the code easier to read.
            int _iServerNameLength = 0;
            int _iComponentNameLength = 0;

            // Set the headers to use
            string _strServerName = "ServerName";
            string _strComponentName = "ComponentName";

            int _iNumOfCols = 2;

            int _iRowWidth;
            int _iSectionWidth;

            singletonInstalledComponentsByServer ic = singletonInstalledComponentsByServer.icValues;
            foreach (libServerInfo.Collectors.LorlaDorSoftwareComponentsByServer _xsc in ic.lstComponents)
            {
                // ServerName and ComponentName must be non-null, because their Length is read here
                // and PadRight is called on them later.
                _iRowWidth = _xsc.ServerName.Length;
                if (_iRowWidth > _iServerNameLength)
                {
                    _iServerNameLength = _iRowWidth;
                }

                _iRowWidth = _xsc.ComponentName.Length;
                if (_iRowWidth > _iComponentNameLength)
                {
                    _iComponentNameLength = _iRowWidth;
                }
            }
            // A column is never narrower than its header. With "ServerName" (10) and names at most
            // 8 long, the width is 10; a 14-character name keeps 14. An empty list leaves just the
            // header widths.
            if (_strServerName.Length >= _iServerNameLength)
            {
                _iServerNameLength = _strServerName.Length;
            }
            if (_strComponentName.Length >= _iComponentNameLength)
            {
                _iComponentNameLength = _strComponentName.Length;
            }

            string _strHeader = _strServerName.PadRight(_iServerNameLength, ' ') + _fC.tableCellSpacer() +
                                _strComponentName.PadRight(_iComponentNameLength, ' ');


            // Section width is both columns plus three characters per gap between columns. With
            // header widths only, that is 10 + 13 + 3 = 26. The header's own length is used
            // instead when it is at least that.
            _iSectionWidth = (_iServerNameLength + _iComponentNameLength) + ((_iNumOfCols - 1) * 3);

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
            // Add servers and components
            foreach (libServerInfo.Collectors.LorlaDorSoftwareComponentsByServer _xsc in ic.lstComponents)
            {
                mySD.lines.Add(_fC.sectionLineStart() + _xsc.ServerName.PadRight(_iServerNameLength, ' ') + _fC.tableCellSpacer() + _xsc.ComponentName.PadRight(_iComponentNameLength, ' ') + _fC.sectionLineEnd());
            }
            _fC.closeSection(ref mySD);
        }
    }
}
