/*
 * Checks which file version getAdobeVersion picks from a list of application entries, depending on
 * their current flags and on missing file versions.
 */
using System;
using System.Collections.Generic;
using libServerInfo.Collectors;
using Xunit;

namespace ServerInfo.Tests
{
    public class ExtensionMethodsTests
    {
        [Fact]
        public void getAdobeVersion_LastCurrentEntryWins()
        {
            adobeAppDetails myOld = new adobeAppDetails { CurrentVersion = true, FileVer = new Version(14, 0) };
            adobeAppDetails myNew = new adobeAppDetails { CurrentVersion = true, FileVer = new Version(15, 1) };
            adobeAppDetails myNotCurrent = new adobeAppDetails { FileVer = new Version(16, 0) };
            adobeAppDetails myNoFile = new adobeAppDetails { CurrentVersion = true };

            // Of two entries flagged as current, the later one's 15.1 is returned. The non-current
            // 16.0 is ignored even though it is higher.
            Assert.Equal(new Version(15, 1), new List<adobeAppDetails> { myOld, myNew, myNotCurrent }.getAdobeVersion());
            // A later current entry with no FileVer makes the result null.
            Assert.Null(new List<adobeAppDetails> { myOld, myNoFile }.getAdobeVersion());
            // With no current entry, the result is 0.0 rather than null.
            Assert.Equal(new Version(0, 0), new List<adobeAppDetails> { myNotCurrent }.getAdobeVersion());
        }
    }
}
