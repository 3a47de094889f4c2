/*
 * Fills the report singletons directly with fixed values and checks the framed lines each section
 * logger writes from them. It also checks the minimum-requirement tests in minTests and the
 * padding of side-by-side columns. fillBasicInformation sets the server name and the values
 * minTests reads, so each test calls it before generating a section or running a check.
 */
using System.Collections.Generic;
using libServerInfo.Collectors;
using ServerInfo.LoggerEngine;
using ServerInfo.loadTabEngines;
using ServerInfo.Utilities;
using Xunit;

namespace ServerInfo.Tests
{
    /// <summary>
    /// The report sections MainLogger joins, from singletons filled as the window's loaders fill
    /// them, with the values a Windows server would give where the source does not run here.
    /// </summary>
    public class ReportTests
    {
        [Fact]
        public void BasicInformationSection_ListsTheServerFacts()
        {
            SQL mySQL = new SQL("XMPDB2");
            // Version 10.0.17763, 8 cores and 16 GB, all above the minimums the prerequisite
            // checks use.
            fillBasicInformation("10.0.17763", "8", "16");
            // The instance comes from a real SQL object, which answers "No database" on this
            // machine.
            singletonBasicInformation.biValues.sqlInstance = mySQL.instance;
            Globales.ExistsServerType = "Other";

            sectionData mySection = new sectionData("Basic Information");
            new logBasicInformation().generateBISection(ref mySection);
            List<string> myLines = Framing.assertFramed(mySection);
            // Labels are right-aligned with leading spaces, so the exact padding is part of the
            // match.
            Framing.assertText(myLines, "*  Server:  SRV01 ");
            Framing.assertText(myLines, "*    Type:  Other ");
            Framing.assertText(myLines, "*      Version:  10.0.17763 ");
            Framing.assertText(myLines, "*    CPU:  8 Cores ");
            Framing.assertText(myLines, "* SQL Instance:  No database ");
        }

        [Fact]
        public void PrerequisiteSection_ListsExactlyTheFailingChecks()
        {
            // The OS version is below 6.2.9200 and the RAM below 4, while 8 cores passes.
            fillBasicInformation("6.1.7601", "8", "2");

            sectionData mySection = new sectionData("Prerequisite Issues");
            new logPrerequisiteIssues().generatePISection(ref mySection);
            List<string> myLines = Framing.assertFramed(mySection);
            // The exact count rules out any extra issue line, such as one for the 8 cores that
            // pass.
            Assert.Equal(6, myLines.Count);
            Framing.assertText(myLines, "* O/S Version is unsupported!!!       (Minimum:  v6.2.9200)");
            Framing.assertText(myLines, "* RAM lower than O/S requirements!!!  (Minimum:  4 GB)");
        }

        [Fact]
        public void MinimumChecks_PassAtTheMinimumAndFailBelowIt()
        {
            // Each check returns true for a failure, so values exactly at the minimum (6.2.9200, 4
            // cores and 4 GB) all give false.
            fillBasicInformation("6.2.9200", "4", "4");
            Assert.Equal(new[] { false, false, false, false }, new[] { minTests.osVersion(), minTests.minCPU(), minTests.minRAM(), minTests.sqlVersion() });

            // One step below each minimum gives true, including 6.1 with the same build number.
            fillBasicInformation("6.1.9200", "3", "3");
            Assert.Equal(new[] { true, true, true }, new[] { minTests.osVersion(), minTests.minCPU(), minTests.minRAM() });
        }

        [Fact]
        public void DatabaseSections_PrintEachRowInItsColumns()
        {
            // Each singleton gets a single row, so each section's output can be matched column by
            // column.
            singletonDatabases.dbValues.lstDatabases = new List<dbLocation> { new dbLocation { Name = "XMPDB2", Size = 1234.5, File = @"D:\Data\XMPDB2.mdf" } };
            singletonInstalledComponents.icValues.lstComponents = new List<LorlaDorSoftwareComponent> { new LorlaDorSoftwareComponent { Name = "Director", Server = "SRV01", Build = "9.1.2", Date = "2026-01-05" } };
            singletonInstalledComponentsByServer.icValues.lstComponents = new List<LorlaDorSoftwareComponentsByServer> { new LorlaDorSoftwareComponentsByServer { ServerName = "SRV02", ComponentName = "Extension" } };
            singletonKeyActivations.kaValues.lstKeyActivations = new List<activeKey> { new activeKey { key = "K-1", oDate = "2025", oName = "Acme", component = "Director", value = "10", used = "3", active = "1", iDate = "2026", expiration = "2027" } };
            singletonPathLocaters.plValues.lstPathLocaters = new List<pathLocation> { new pathLocation { Name = "Assets", Value = @"\\SRV01\Assets" } };
            singletonXMPDB2Patches.ptValues.lstXMPDB2Patches = new List<XMPDB2Patches> { new XMPDB2Patches { PatchId = "P-7", Description = "Index fix", CreatedForVersion = "9.1", DateModified = "2026-02-01" } };
            singletonuStoreBasic.ubValues.lstuStoreItems = new List<uStoreItem> { new uStoreItem { Name = "StoreUrl", Value = "https://store.example" } };

            sectionData myFiles = new sectionData("Database Files");
            new logDatabaseFiles().generateDFSection(ref myFiles);
            // The size is printed with two decimals, so 1234.5 becomes "1234.50".
            Framing.assertRow(Framing.assertFramed(myFiles), "XMPDB2", "1234.50", @"D:\Data\XMPDB2.mdf");
            sectionData myComponents = new sectionData("uProduce Installed Components");
            new logInstalledComponents().generateICSection(ref myComponents);
            Framing.assertRow(Framing.assertFramed(myComponents), "Director", "SRV01", "9.1.2", "2026-01-05");
            sectionData myByServer = new sectionData("uProduce Components Server(s)");
            // This logger's method has the same name as the one for installed components, but it
            // reads the by-server singleton.
            new logInstalledComponentsByServer().generateICSection(ref myByServer);
            Framing.assertRow(Framing.assertFramed(myByServer), "SRV02", "Extension");
            sectionData myKeys = new sectionData("uProduce Key Activations");
            new logKeyActivations().generateKASection(ref myKeys);
            Framing.assertRow(Framing.assertFramed(myKeys), "K-1", "2025", "Acme", "Director", "10", "3", "1", "2026", "2027");
            sectionData myPaths = new sectionData("uProduce Path Locater");
            new logPathLocater().generatePLSection(ref myPaths);
            Framing.assertRow(Framing.assertFramed(myPaths), "Assets", @"\\SRV01\Assets");
            sectionData myPatches = new sectionData("uProduce Patches");
            new logXMPDB2Patches().generatePTSection(ref myPatches);
            Framing.assertRow(Framing.assertFramed(myPatches), "P-7", "Index fix", "9.1", "2026-02-01");
            sectionData myStore = new sectionData("uStore Basic");
            new loguStoreBasic().generateUBSection(ref myStore);
            Framing.assertRow(Framing.assertFramed(myStore), "StoreUrl", "https://store.example");
        }

        [Fact]
        public void IisAndServiceSections_PrintEachRowInItsColumns()
        {
            singletonBasicInformation.biValues.lstIisAdminSites = new List<iisLocalSites> { new iisLocalSites { Name = "Default Web Site/RURLWizard", appPool = "RurlPool", Identity = "NetworkService", Path = @"C:\inetpub\rurl" } };
            singletonRURLWizard.rwValues.lstRurlWizardItems = new List<rurlWizardSetting> { new rurlWizardSetting { Key = "Domain", Value = "example.com" } };
            singletonLorladorServices.xsValues.lstLorladorServices = new List<LorlaDorService> { new LorlaDorService { displayName = "LorlaDor Queue", serviceName = "LDQueueMgr", startMode = "Auto", state = "Running", startName = "LocalSystem", pathName = @"C:\LorlaDor\queue.exe" } };

            sectionData mySites = new sectionData("IIS Admin Sites");
            new logIisAdminSites().generateIISSection(ref mySites);
            // Each value must land in its own column, in the order the properties are set here.
            Framing.assertRow(Framing.assertFramed(mySites), "Default Web Site/RURLWizard", "RurlPool", "NetworkService", @"C:\inetpub\rurl");
            sectionData myWizard = new sectionData("RURL Wizard");
            new logRurlWizard().generateRWSection(ref myWizard);
            Framing.assertRow(Framing.assertFramed(myWizard), "Domain", "example.com");
            sectionData myServices = new sectionData("LorlaDor Services");
            new logLorladorServices().generateXSSection(ref myServices);
            Framing.assertRow(Framing.assertFramed(myServices), "LorlaDor Queue", "LDQueueMgr", "Auto", "Running", "LocalSystem", @"C:\LorlaDor\queue.exe");
        }

        [Fact]
        public void SideBySideColumns_PadEachColumnAndKeepTheLinkedConnector()
        {
            formatControl myFC = new formatControl();
            List<formatControl.aList> myColumns = new List<formatControl.aList>();
            // Each call adds one column: the first has entries of width 2 and 4, and the second
            // has three rows.
            myFC.addSxSSection(ref myColumns, new List<string> { "ab", "abcd" });
            myFC.addSxSSection(ref myColumns, new List<string> { "x", "y", "z" });
            // Columns are padded to their widest entry plus the gap of 2, so "ab" gets four spaces
            // and "abcd" two. With the flag set to true, the missing third row of the shorter
            // first column shows as "||".
            Assert.Equal("ab    x\r\nabcd  y\r\n||    z\r\n", myFC.generateSxSSection(ref myColumns, 2, true));

            myColumns.Clear();
            myFC.addSxSSection(ref myColumns, new List<string> { "a", "b" });
            myFC.addSxSSection(ref myColumns, new List<string> { "x" });
            // Without the flag, a shorter second column leaves nothing after the padding, giving
            // "b  ".
            Assert.Equal("a  x\r\nb  \r\n", myFC.generateSxSSection(ref myColumns, 2));
        }

        /// <summary>
        /// Writes to the shared singleton, so these values persist into later tests that do not
        /// overwrite them.
        /// </summary>
        private static void fillBasicInformation(string osVersion, string cpuCores, string totalRam)
        {
            singletonBasicInformation myInfo = singletonBasicInformation.biValues;
            myInfo.serverName = "SRV01";
            myInfo.osVersion = osVersion;
            myInfo.cpuCores = cpuCores;
            myInfo.totalRam = totalRam;
        }
    }
}
