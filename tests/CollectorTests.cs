/*
 * Runs each collector either against the machine the tests run on or against registry keys and
 * files it writes first. It stores the result in the singleton the matching report section reads,
 * then has that section's logger render it and checks the framed lines through Framing. Collectors
 * that need WMI, IIS or a SQL instance are checked only for the empty answers they give when none
 * is present. Tests that write to HKLM, HKCR or the temp folder remove what they wrote in a
 * finally block, so a failed assertion leaves nothing behind for the next run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using libServerInfo.Collectors;
using Microsoft.Win32;
using ServerInfo.LoggerEngine;
using ServerInfo.loadTabEngines;
using Xunit;

namespace ServerInfo.Tests
{
    /// <summary>
    /// The collectors whose source runs here (drives, adapters, Mono's registry), each followed
    /// into the report section it fills, and the failure paths of those whose source does not.
    /// </summary>
    public class CollectorTests
    {
        /// <summary>
        /// Root of the uninstall entries. The trailing backslash lets test key names be appended
        /// directly, and writeKey sends it to HKLM because it starts with SOFTWARE\.
        /// </summary>
        private const string strUninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        [Fact]
        public void DiskSection_ListsTheLocalDrives()
        {
            // The disk section reads lstDiskStats from the singleton, so the collected drives must
            // be stored there before the section is generated.
            singletonDriveStats.dsValues.lstDiskStats = new OS().getDriveStats();
            // Single throws unless exactly one drive is mounted at "/", so the test expects a
            // Unix-style root.
            driveStats myRoot = singletonDriveStats.dsValues.lstDiskStats.Single(myDrive => myDrive.drive == "/");
            // Free space may equal the total size but must not exceed it.
            Assert.True(myRoot.totalSize > 0 && myRoot.freeSpace <= myRoot.totalSize);
            // getDriveStats is expected to leave network drives out.
            Assert.DoesNotContain(singletonDriveStats.dsValues.lstDiskStats, myDrive => myDrive.deviceType == DriveType.Network);

            sectionData mySection = new sectionData("Disk Information");
            new logDiskInformation().generateDISection(ref mySection);
            // The root drive's row must show every field, with both sizes and the free percentage
            // formatted to two decimals, e.g. 12.5 as "12.50".
            Framing.assertRow(Framing.assertFramed(mySection), "/", myRoot.volume, myRoot.format, myRoot.deviceType.ToString(),
                myRoot.totalSize.ToString("0.00"), myRoot.freeSpace.ToString("0.00"), myRoot.freePercent.ToString("0.00"));
        }

        [Fact]
        public void NetworkSection_ShowsTheAdaptersThatAreUp()
        {
            List<interfaceSettings> myAdapters = new OS().getNetworkConfig();
            interfaceSettings myLoopback = myAdapters.Single(myAdapter => myAdapter.ipSubPair.Any(myPair => myPair.ip == "127.0.0.1"));
            Assert.Equal("255.0.0.0", myLoopback.ipSubPair.Single(myPair => myPair.ip == "127.0.0.1").subnet);

            singletonNetwork.nValues.lstInterface = myAdapters;
            sectionData mySection = new sectionData("Network Interfaces");
            new logNetwork().generateNSection(ref mySection);
            List<string> myLines = Framing.assertFramed(mySection);
            foreach (interfaceSettings myAdapter in myAdapters)
            {
                // A "Name:" line appears exactly when the adapter's status is "Up". The trailing
                // space in the match keeps a name such as eth0 from matching eth01.
                Assert.Equal(myAdapter.status == "Up", myLines.Any(myLine => myLine.Contains("Name:  " + myAdapter.name + " ")));
            }
            // Every address of every adapter that is up must be listed as a bullet; addresses of
            // adapters that are down are not checked.
            foreach (ipSubnetPair myPair in myAdapters.Where(myAdapter => myAdapter.status == "Up").SelectMany(myAdapter => myAdapter.ipSubPair))
            {
                Framing.assertText(myLines, "* " + myPair.ip);
            }
        }

        [Fact]
        public void InstalledSoftware_SplitsLorlaDorProgramsFromTheOthers()
        {
            try
            {
                // Four entries: one with the vendor as publisher; one whose display name holds the
                // vendor name but has no publisher and a non-numeric version; one from another
                // publisher; and one with no DisplayName.
                writeKey(strUninstall + "SITestOwn", "DisplayName", "Campaign Server", "Publisher", "LorlaDor Ltd.", "DisplayVersion", "9.1.2");
                writeKey(strUninstall + "SITestBeta", "DisplayName", "LorlaDor Preview", "DisplayVersion", "beta");
                writeKey(strUninstall + "SITestOther", "DisplayName", "Other Editor", "Publisher", "Someone", "DisplayVersion", "3.0");
                writeKey(strUninstall + "SITestNoName", "Publisher", "LorlaDor Ltd.");

                singletonBasicInformation myInfo = singletonBasicInformation.biValues;
                // An empty filter returns the vendor's programs and "excluded" returns the rest.
                // Going by the asserts below, the entry without a DisplayName ends up in neither
                // list.
                myInfo.lstLorlaDorSoftwareList = new LorlaDor().installedLorlaDorSoftware("");
                myInfo.ExcludedLorlaDorSoftwareList = new LorlaDor().installedLorlaDorSoftware("excluded");
                // The order is compared as well, so the collector must return the two programs in
                // this order.
                Assert.Equal(new[] { "Campaign Server", "LorlaDor Preview" }, myInfo.lstLorlaDorSoftwareList.Select(myProgram => myProgram.Name));
                Assert.Equal(new[] { "Other Editor" }, myInfo.ExcludedLorlaDorSoftwareList.Select(myProgram => myProgram.Name));

                sectionData myOwn = new sectionData("LorlaDor Installed Software");
                new logInstalledSoftware().generateISSection(ref myOwn);
                List<string> myLines = Framing.assertFramed(myOwn);
                Framing.assertRow(myLines, "Campaign Server", "9.1.2");
                // The non-numeric version "beta" is printed as "0.0".
                Framing.assertRow(myLines, "LorlaDor Preview", "0.0");

                sectionData myOthers = new sectionData("Installed Other Software");
                new logInstalledExcludedSoftware().generateESSection(ref myOthers);
                Framing.assertRow(Framing.assertFramed(myOthers), "Other Editor", "3.0");
            }
            finally
            {
                // Each key is deleted with throwOnMissingSubKey set to false, so cleanup still
                // works when the test stopped before writing all of them.
                foreach (string myName in new[] { "SITestOwn", "SITestBeta", "SITestOther", "SITestNoName" })
                {
                    Registry.LocalMachine.DeleteSubKeyTree(strUninstall + myName, false);
                }
            }
        }

        [Fact]
        public void DesktopTools_ReadFromTheRegistryIntoTheirSection()
        {
            try
            {
                // The designer key gets all four values, with History as a MultiString. The
                // uploader key gets only a Path, to show that missing values give an empty
                // history.
                using (RegistryKey myTool = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\LorlaDor\DesktopTools\Designer"))
                {
                    myTool.SetValue("Path", @"C:\Tools\Designer");
                    myTool.SetValue("Key", "DSG-1");
                    myTool.SetValue("Product", "P-100");
                    myTool.SetValue("History", new[] { "8.0.1", "9.2" }, RegistryValueKind.MultiString);
                }
                writeKey(@"SOFTWARE\LorlaDor\DesktopTools\Uploader", "Path", @"C:\Tools\Uploader");

                // Sorting by name puts the designer tool at index 0 whatever order the registry
                // enumerates the subkeys in.
                List<LorlaDorDesktopTool> myTools = new LorlaDor().getDesktopTools().OrderBy(myTool => myTool.Name).ToList();
                Assert.Equal(2, myTools.Count);
                // The comparison ignores case, so the name may keep the key's "Designer" casing or
                // be lowered.
                Assert.Equal("designer", myTools[0].Name, StringComparer.OrdinalIgnoreCase);
                Assert.Equal(new[] { @"C:\Tools\Designer", "DSG-1", "P-100" }, new[] { myTools[0].Path, myTools[0].Key, myTools[0].Product });
                // History strings are parsed into Version objects: "8.0.1" becomes 8.0.1 and "9.2"
                // becomes 9.2.
                Assert.Equal(new[] { new Version(8, 0, 1), new Version(9, 2) }, myTools[0].History);
                Assert.Empty(myTools[1].History);

                singletonDesktopTools.dtValues.lstDesktopTools = myTools;
                sectionData mySection = new sectionData("Desktop Tools");
                new logDesktopTools().generateDTSection(ref mySection);
                List<string> myLines = Framing.assertFramed(mySection);
                Framing.assertText(myLines, @"Path:  C:\Tools\Designer");
                Framing.assertText(myLines, @"Path:  C:\Tools\Uploader");
                // Each history entry is printed as a bullet followed by a trailing space.
                Framing.assertText(myLines, "* 9.2 ");
            }
            finally
            {
                // Deleting the whole vendor tree removes both tool keys at once.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\LorlaDor", false);
            }
        }

        [Fact]
        public void AdobeHistory_FlagsCurVerAndReadsTheRegisteredExecutable()
        {
            // A file that exists on disk, for the second server entry to point at; the test
            // expects its file version to be 6.45.0.0.
            string myExe = typeof(sectionData).Assembly.Location;
            try
            {
                // CurVer names version .2 as current. Versions .1 and .2 each map through CLSID to
                // a LocalServer32 path: the first points to a missing file, the second is quoted
                // and followed by an argument, which the collector has to strip before reading the
                // file.
                writeKey(@"SITest.Application\CurVer", "", "SITest.Application.2");
                writeKey(@"SITest.Application.1\CLSID", "", "{11111111-0000-0000-0000-000000000001}");
                writeKey(@"SITest.Application.2\CLSID", "", "{11111111-0000-0000-0000-000000000002}");
                writeKey(@"CLSID\{11111111-0000-0000-0000-000000000001}\LocalServer32", "", @"C:\Missing\Server.exe");
                writeKey(@"CLSID\{11111111-0000-0000-0000-000000000002}\LocalServer32", "", "\"" + myExe + "\" /automation");

                singletonAdobe myAdobe = singletonAdobe.aValues;
                // Sorting by name puts .1 before .2.
                myAdobe.lstAIS = new Adobe().versionHistory("SITest.Application").OrderBy(myApp => myApp.Name).ToList();
                myAdobe.lstPhotoshop = new Adobe().versionHistory("Photoshop.Application");
                // The other lists are set alongside this one so that every list the section reads
                // holds a value from this test.
                myAdobe.lstIllustrator = new List<adobeAppDetails>();
                Assert.Equal(new[] { false, true }, myAdobe.lstAIS.Select(myApp => myApp.CurrentVersion));
                // The missing executable gives a null FileVer instead of an exception.
                Assert.Null(myAdobe.lstAIS[0].FileVer);
                Assert.Equal(new Version(6, 45, 0, 0), myAdobe.lstAIS[1].FileVer);
                Assert.Equal("6.45", myAdobe.lstAIS[1].swVersion);
                // getAdobeVersion returns the file version of the entry flagged as current.
                Assert.Equal(new Version(6, 45, 0, 0), myAdobe.lstAIS.getAdobeVersion());

                sectionData mySection = new sectionData("Adobe Version History");
                new logAdobe().generateAdobeSection(ref mySection);
                List<string> myLines = Framing.assertFramed(mySection);
                Framing.assertText(myLines, "InDesign Current Version:  " + myAdobe.lstAIS[1].Name);
                Framing.assertText(myLines, "(6.45.0.0)");
                // The entry whose executable is missing prints its name followed by two empty
                // columns.
                Framing.assertRow(myLines, myAdobe.lstAIS[0].Name, "", "");
            }
            finally
            {
                // writeKey put these keys under HKCR because none of them starts with SOFTWARE\,
                // so they are removed from there.
                foreach (string myKey in new[] { "SITest.Application", "SITest.Application.1", "SITest.Application.2", @"CLSID\{11111111-0000-0000-0000-000000000001}", @"CLSID\{11111111-0000-0000-0000-000000000002}" })
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(myKey, false);
                }
            }
        }

        [Fact]
        public void HeliconConf_FoundThroughItsInstallFolder()
        {
            string myFolder = Path.Combine(Path.GetTempPath(), "SITestHelicon");
            try
            {
                // InstallDir points at a folder that does not exist yet, so the first getConfFile
                // call must return an empty string.
                writeKey(@"SOFTWARE\Helicon\ISAPI_Rewrite3", "InstallDir", myFolder);
                Assert.Equal("", new Helicon().getConfFile());

                Directory.CreateDirectory(myFolder);
                // The rule line is indented in the file, but the section prints it trimmed after
                // the bullet.
                File.WriteAllText(Path.Combine(myFolder, "httpd.conf"), "RewriteEngine on\r\n   RewriteRule ^old$ /new [R]\r\n");
                singletonHelicon.hValues.strConfFile = new Helicon().getConfFile();
                // The test sets the location itself; getConfFile does not supply it.
                singletonHelicon.hValues.strConfFileLocation = myFolder;

                sectionData mySection = new sectionData("Helicon");
                new logHelicon().generateHSection(ref mySection);
                List<string> myLines = Framing.assertFramed(mySection);
                Framing.assertText(myLines, "* Helicon Folder Location:  " + myFolder + " ");
                Framing.assertText(myLines, "* RewriteRule ^old$ /new [R] ");
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Helicon", false);
                if (Directory.Exists(myFolder))
                {
                    Directory.Delete(myFolder, true);
                }
            }
        }

        [Fact]
        public void SqlWithoutAnInstance_AnswersNoDatabaseAndEmptyLists()
        {
            // With no SQL instance on this machine, every query member returns an empty result
            // instead of throwing.
            SQL myXMPDB2 = new SQL("XMPDB2");
            Assert.Equal("No database", myXMPDB2.instance);
            Assert.Equal("No database", myXMPDB2.getInstance("XMPDB2", true));
            // version() returns an object whose text and Edition are both empty.
            Assert.Equal("", myXMPDB2.version().ToString());
            Assert.Equal("", myXMPDB2.version().Edition);
            Assert.Empty(myXMPDB2.parseComponents());
            Assert.Empty(myXMPDB2.parseComponentsByServer());
            Assert.Empty(myXMPDB2.keyActivations());
            Assert.Empty(myXMPDB2.parsePathLocators());
            Assert.Empty(myXMPDB2.parseXMPDB2Patches());
            Assert.Empty(new SQL("uStore").parseuStore());
            Assert.Empty(new SQL("").parseDBs());
            // ExistsSQL is expected to stay null after all of these calls.
            Assert.Null(Globales.ExistsSQL);
        }

        [Fact]
        public void WmiAndIisMembers_AnswerEmptyWithoutThrowing()
        {
            OS myOS = new OS();
            // Without WMI, each string member returns an empty string. osVersion still parses as a
            // Version, and cpuCore and totalRam parse as numbers that sum to zero.
            Assert.Equal(new[] { "", "", "", "" }, new[] { myOS.serverName(), myOS.domainName(), myOS.osName(), myOS.osServicePack() });
            Version.Parse(myOS.osVersion());
            Assert.Equal(0, Int32.Parse(myOS.cpuCore()) + Int32.Parse(myOS.totalRam()));
            Assert.Empty(new LorlaDor().getLorladorServices());
            Assert.Null(Globales.ExistsQueueMgrService);

            IIS myIIS = new IIS();
            Assert.Empty(myIIS.getAppPools());
            // iisAdminSites is given the empty pool list and returns an empty result as well.
            Assert.Empty(myIIS.iisAdminSites(myIIS.getAppPools()));
            Assert.Empty(myIIS.rurlAdminSettings());
            Assert.Equal("", myIIS.getHeliconFolder());
        }

        /// <summary>
        /// Writes name and value pairs into a key of HKLM, or of HKCR for a key that is not under
        /// SOFTWARE.
        /// </summary>
        private static void writeKey(string path, params string[] namesAndValues)
        {
            // Paths starting with SOFTWARE\ go to HKLM; all others, such as the CLSID and ProgID
            // keys, go to HKCR.
            RegistryKey myHive = path.StartsWith(@"SOFTWARE\") ? Registry.LocalMachine : Registry.ClassesRoot;
            using (RegistryKey myKey = myHive.CreateSubKey(path))
            {
                // Arguments alternate name and value. An empty name such as "" sets the key's
                // default value.
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    myKey.SetValue(namesAndValues[i], namesAndValues[i + 1]);
                }
            }
        }
    }
}
