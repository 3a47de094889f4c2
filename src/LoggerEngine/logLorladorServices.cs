/*
 * Writes the service list held by singletonLorladorServices.xsValues as a six-column table into
 * mySD: long name, short name, start mode, state, account and executable path. A first pass finds
 * each column's widest value, and header text then sets a floor on each width. A second pass over
 * the same list writes the header, a divider and one row per service. The list must not change
 * between passes, and all six fields must be non-null since their Length is read.
 */
using libServerInfo.Collectors;
using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    class logLorladorServices
    {
        public void generateXSSection(ref sectionData mySD)
        {
            formatControl _fC = new formatControl();

            // Local variable, used to make the code easier to read.
            int _iDisplayNameLength = 0;
            int _iServiceNameLength = 0;
            int _iStartModeLength = 0;
            int _iStateLength = 0;
            int _iStartNameLength = 0;
            int _iPathNameLength = 0;

            // Set the headers to use
            string _strDisplayName = "Service Long Name";
            string _strServiceName = "Service Short Name";
            string _strStartMode = "Startup Mode";
            string _strState = "Current State";
            string _strStartName = "Service Account";
            string _strPathName = "Executable Path";


            int _iNumOfCols = 6;

            int _iRowWidth;
            int _iSectionWidth;

            singletonLorladorServices _sX = singletonLorladorServices.xsValues;
            foreach (LorlaDorService _xs in _sX.lstLorladorServices)
            {
                // Each of the six fields is tracked on its own, so one long executable path widens
                // only that column.
                _iRowWidth = _xs.displayName.Length;
                if (_iRowWidth > _iDisplayNameLength)
                {
                    _iDisplayNameLength = _iRowWidth;
                }

                _iRowWidth = _xs.serviceName.Length;
                if (_iRowWidth > _iServiceNameLength)
                {
                    _iServiceNameLength = _iRowWidth;
                }

                _iRowWidth = _xs.startMode.Length;
                if (_iRowWidth > _iStartModeLength)
                {
                    _iStartModeLength = _iRowWidth;
                }

                _iRowWidth = _xs.state.Length;
                if (_iRowWidth > _iStateLength)
                {
                    _iStateLength = _iRowWidth;
                }

                _iRowWidth = _xs.startName.Length;
                if (_iRowWidth > _iStartNameLength)
                {
                    _iStartNameLength = _iRowWidth;
                }

                _iRowWidth = _xs.pathName.Length;
                if (_iRowWidth > _iPathNameLength)
                {
                    _iPathNameLength = _iRowWidth;
                }
            }
            // Because of >=, a column whose widest value equals its header takes the header width.
            // For example, "Service Short Name" is 18 characters, so short names of up to 18 leave
            // that column at 18.
            if (_strDisplayName.Length >= _iDisplayNameLength)
            {
                _iDisplayNameLength = _strDisplayName.Length;
            }
            if (_strServiceName.Length >= _iServiceNameLength)
            {
                _iServiceNameLength = _strServiceName.Length;
            }
            if (_strStartMode.Length >= _iStartModeLength)
            {
                _iStartModeLength = _strStartMode.Length;
            }
            if (_strState.Length >= _iStateLength)
            {
                _iStateLength = _strState.Length;
            }
            if (_strStartName.Length >= _iStartNameLength)
            {
                _iStartNameLength = _strStartName.Length;
            }
            if (_strPathName.Length >= _iPathNameLength)
            {
                _iPathNameLength = _strPathName.Length;
            }

            // Header cells are padded to the final column widths with the same spacer as the rows,
            // so the header and the data line up column by column.
            string _strHeader = _strDisplayName.PadRight(_iDisplayNameLength, ' ') + _fC.tableCellSpacer() +
                                _strServiceName.PadRight(_iServiceNameLength, ' ') + _fC.tableCellSpacer() +
                                _strStartMode.PadRight(_iStartModeLength, ' ') + _fC.tableCellSpacer() +
                                _strState.PadRight(_iStateLength, ' ') + _fC.tableCellSpacer() +
                                _strStartName.PadRight(_iStartNameLength, ' ') + _fC.tableCellSpacer() +
                                _strPathName.PadRight(_iPathNameLength, ' ');


            // Five gaps of three characters are added. With no services the columns take their
            // header lengths 17, 18, 12, 13, 15 and 15, giving 90 + 15 = 105.
            _iSectionWidth = (_iDisplayNameLength + _iServiceNameLength + _iStartModeLength + _iStateLength + _iStartNameLength + _iPathNameLength) + ((_iNumOfCols - 1) * 3);

            // The larger of the computed width and the actual header length becomes mySD.length,
            // which the header padding and the divider then use.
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
            // Add services
            foreach (LorlaDorService _xs in _sX.lstLorladorServices)
            {
                // Each row is built the same way as the header, from the same widths and spacer,
                // so it has the header's length and is not padded again to mySD.length.
                mySD.lines.Add(_fC.sectionLineStart() + _xs.displayName.PadRight(_iDisplayNameLength, ' ') + _fC.tableCellSpacer() +
                                                       _xs.serviceName.PadRight(_iServiceNameLength, ' ') + _fC.tableCellSpacer() +
                                                       _xs.startMode.PadRight(_iStartModeLength, ' ') + _fC.tableCellSpacer() +
                                                       _xs.state.PadRight(_iStateLength, ' ') + _fC.tableCellSpacer() +
                                                       _xs.startName.PadRight(_iStartNameLength, ' ') + _fC.tableCellSpacer() +
                                                       _xs.pathName.PadRight(_iPathNameLength, ' ') + _fC.sectionLineEnd());
            }
            _fC.closeSection(ref mySD);
        }
    }
}
