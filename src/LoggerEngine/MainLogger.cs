/*
 * Builds the plain-text server report. One generator object per topic is started on its own task,
 * each filling a separate sectionData with framed lines, and Task.WaitAll holds control until
 * every section is done. The sections are then joined in a fixed order behind a program title,
 * with basic information and prerequisite issues forming a left column set beside installed
 * software. Most sections are kept only when their line count is above the frame size, and a few
 * are kept on singleton data instead. The finished text is written twice, to the working directory
 * and to C:\XMPLogs\, and a message box lists both paths unless the run is command-line only.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.IO;
using System.Threading.Tasks;

using ServerInfo.loadTabEngines;

namespace ServerInfo.LoggerEngine
{
    class MainLogger
    {
        /// <summary>
        /// Generate the info that will be used to output the pages
        /// </summary>
        public void generateLog()
        {
            // used for the data being output:
            singletonBasicInformation biValues = singletonBasicInformation.biValues;
            // These three singletons are not handed to any generator; they are read later only to
            // decide whether the Adobe, Helicon and Desktop Tools sections are output.
            singletonAdobe adobe = singletonAdobe.aValues;
            singletonHelicon helicon = singletonHelicon.hValues;
            singletonDesktopTools myDesktopTools = singletonDesktopTools.dtValues;
            // vars used for the layout and box titles etc.
            LoggerEngine.formatControl myFC = new LoggerEngine.formatControl();

            // used to connect our two column format.
            List<LoggerEngine.formatControl.aList> allLists = new List<LoggerEngine.formatControl.aList>();
            // Left column of the side-by-side block: the basic information rows, then the
            // prerequisite rows when that section has content beyond its frame.
            List<String> currentList = new List<string>();

            // vars used for the save file name & location.
            string fileHeader;
            DateTime saveTime = DateTime.Now;
            // The time uses dots rather than colons because a colon is not allowed in a Windows
            // file name. The name has the shape ServerInfo_<server> [yyyy-MM-dd HH.mm].txt, so two
            // runs in the same minute produce the same name and the second replaces the first
            // (FileMode.Create).
            string logTime = saveTime.ToString("yyyy-MM-dd HH.mm");
            string fileName = "ServerInfo_" + biValues.serverName + " [" + logTime + "].txt";
            // Ends in a backslash because it is joined to fileName by plain concatenation.
            string fileLocation = @"C:\XMPLogs\";

            // used for generating the data
            // Section headers are used inside the log generation blobs!
            LoggerEngine.sectionData sctBasicInformation = new sectionData("Basic Information");
            // Filled by its own task with the minimum checks that fail.
            LoggerEngine.sectionData sctPrerequisiteIssues = new sectionData("Prerequisite Issues");
            // Each name becomes its box title: sectionTitleLine writes "* name " and pads it with
            // '*' to the section width plus 4.
            LoggerEngine.sectionData sctInstalledSoftware = new sectionData("LorlaDor Installed Software");
            LoggerEngine.sectionData sctIisAdminSites = new sectionData("IIS Admin Sites");
            LoggerEngine.sectionData sctDiskInformation = new sectionData("Disk Information");
            LoggerEngine.sectionData sctAdobeHistory = new sectionData("Adobe Version History");
            LoggerEngine.sectionData sctDatabaseFiles = new sectionData("Database Files");
            LoggerEngine.sectionData sctInstalledComponents = new sectionData("uProduce Installed Components");
            LoggerEngine.sectionData sctInstalledComponentsByServer = new sectionData("uProduce Components Server(s)");
            LoggerEngine.sectionData sctKeyActivations = new sectionData("uProduce Key Activations");
            LoggerEngine.sectionData sctPathLocater = new sectionData("uProduce Path Locater");
            LoggerEngine.sectionData sctXMPDB2Patches = new sectionData("uProduce Patches");
            LoggerEngine.sectionData sctInstalledExcludedSoftware = new sectionData("Installed Other Software");
            LoggerEngine.sectionData sctuStoreBasic = new sectionData("uStore Basic");
            LoggerEngine.sectionData sctRurlWizard = new sectionData("RURL Wizard");
            LoggerEngine.sectionData sctHelicon = new sectionData("Helicon");
            LoggerEngine.sectionData sctNetworkInterface = new sectionData("Network Interfaces");
            LoggerEngine.sectionData sctDesktopTools = new sectionData("Desktop Tools");
            LoggerEngine.sectionData sctLorladorServices = new sectionData("LorlaDor Services");

            // setup all the logger objects
            logBasicInformation myLogBI = new LoggerEngine.logBasicInformation();
            logPrerequisiteIssues myLogPI = new LoggerEngine.logPrerequisiteIssues();
            logInstalledSoftware myLogIS = new LoggerEngine.logInstalledSoftware();
            logXMPDB2Patches myLogPT = new LoggerEngine.logXMPDB2Patches();
            logInstalledComponentsByServer myLogCS = new LoggerEngine.logInstalledComponentsByServer();
            logIisAdminSites myLogIAS = new LoggerEngine.logIisAdminSites();
            logDiskInformation myLogDI = new LoggerEngine.logDiskInformation();
            logAdobe myLogAH = new LoggerEngine.logAdobe();
            logDatabaseFiles myLogDF = new LoggerEngine.logDatabaseFiles();
            LoggerEngine.logInstalledComponents myLogIC = new LoggerEngine.logInstalledComponents();
            LoggerEngine.logKeyActivations myLogKA = new LoggerEngine.logKeyActivations();
            LoggerEngine.logPathLocater myLogPL = new LoggerEngine.logPathLocater();

            LoggerEngine.loguStoreBasic myLogUB = new LoggerEngine.loguStoreBasic();
            LoggerEngine.logRurlWizard myLogRW = new LoggerEngine.logRurlWizard();
            LoggerEngine.logHelicon myLogH = new LoggerEngine.logHelicon();
            LoggerEngine.logNetwork myLogN = new LoggerEngine.logNetwork();
            LoggerEngine.logDesktopTools myLogDT = new LoggerEngine.logDesktopTools();
            LoggerEngine.logLorladorServices myLogXS = new LoggerEngine.logLorladorServices();

            // The tasks below run concurrently, and each gets a different sectionData, so no two
            // tasks append to the same list. If any generator throws, Task.WaitAll raises an
            // AggregateException and no file is written.
            LoggerEngine.logInstalledExcludedSoftware myLogES = new LoggerEngine.logInstalledExcludedSoftware();

            // we setup a tasks - this is all used to allow the logger to run and complete multiple log parts at the same time:
            Task[] taskArray = new Task[] {
                Task.Factory.StartNew(() => myLogBI.generateBISection(ref sctBasicInformation)),
                Task.Factory.StartNew(() => myLogPI.generatePISection(ref sctPrerequisiteIssues)),
                Task.Factory.StartNew(() => myLogIS.generateISSection(ref sctInstalledSoftware)),
                Task.Factory.StartNew(() => myLogPT.generatePTSection(ref sctXMPDB2Patches)),
                Task.Factory.StartNew(() => myLogES.generateESSection(ref sctInstalledExcludedSoftware)),
                Task.Factory.StartNew(() => myLogIAS.generateIISSection(ref sctIisAdminSites)),
                Task.Factory.StartNew(() => myLogDI.generateDISection(ref sctDiskInformation)),
                Task.Factory.StartNew(() => myLogAH.generateAdobeSection(ref sctAdobeHistory)),
                Task.Factory.StartNew(() => myLogDF.generateDFSection(ref sctDatabaseFiles)),
                Task.Factory.StartNew(() => myLogIC.generateICSection(ref sctInstalledComponents)),
                Task.Factory.StartNew(() => myLogCS.generateICSection(ref sctInstalledComponentsByServer)),
                Task.Factory.StartNew(() => myLogKA.generateKASection(ref sctKeyActivations)),
                Task.Factory.StartNew(() => myLogPL.generatePLSection(ref sctPathLocater)),
                Task.Factory.StartNew(() => myLogUB.generateUBSection(ref sctuStoreBasic)),
                Task.Factory.StartNew(() => myLogRW.generateRWSection(ref sctRurlWizard)),
                Task.Factory.StartNew(() => myLogH.generateHSection(ref sctHelicon)),
                Task.Factory.StartNew(() => myLogN.generateNSection(ref sctNetworkInterface)),
                Task.Factory.StartNew(() => myLogDT.generateDTSection(ref sctDesktopTools)),
                Task.Factory.StartNew(() => myLogXS.generateXSSection(ref sctLorladorServices))
            };

            // once all the parts have generated, we can continue
            Task.WaitAll(taskArray);

            // now we can start outputting into our fill log blob:
            fileHeader = myFC.programTitle() + myFC.sectionSpacerLinked();

            // output our two side by side columns
            currentList.AddRange(sctBasicInformation.lines);
            // Four lines is the size of an empty frame (openSection and closeSection add two
            // each). The two "||" rows keep the vertical connector, the same one
            // sectionSpacerLinked draws, running between the basic information box and the issues
            // box.
            if (sctPrerequisiteIssues.lines.Count > 4)
            {
                currentList.Add("||");
                currentList.Add("||");
                currentList.AddRange(sctPrerequisiteIssues.lines);
            }
            //Add these two together, so we can connect them:
            myFC.addSxSSection(ref allLists, currentList);

            // add our sql / iis second column - if needed
            if (sctInstalledSoftware.lines.Count > 6)
            {
                // For the table generators in this document, an empty table is six lines: two from
                // openSection, the title row, the divider and two from closeSection. More than six
                // therefore means at least one data row, and the same threshold is used below.
                // generateSxSSection pads each cell to its column's widest row plus 2 spaces.
                // Where the left column runs out first, it writes "||" so the connector continues
                // down.
                myFC.addSxSSection(ref allLists, sctInstalledSoftware.lines);
            }
            // join the two columns:
            fileHeader += myFC.generateSxSSection(ref allLists, 2, true);

            // clear our lists ready to generate the rest of the logs
            currentList.Clear();
            // addSection copied the rows into its own list, and the side-by-side text is already
            // in fileHeader, so clearing both lists here loses nothing.
            allLists.Clear();

            // installed components by server:
            if (sctInstalledComponentsByServer.lines.Count > 6)
            {
                // sectionOutput puts a two-line gap before the section and ends every line with
                // \r\n.
                fileHeader += myFC.sectionOutput(ref sctInstalledComponentsByServer);
            }

            // generate the remaining columns

            // lorlador patches / iis admin sites
            if (sctXMPDB2Patches.lines.Count > 6)
            {
                fileHeader += myFC.sectionOutput(ref sctXMPDB2Patches);
            }

            if (sctIisAdminSites.lines.Count > 6)
            {
                // Passing true swaps the blank gap for two "||" rows, drawing the connector above
                // the IIS and disk sections.
                fileHeader += myFC.sectionOutput(ref sctIisAdminSites, true);
            }

            if (sctDiskInformation.lines.Count > 6)
            {
                fileHeader += myFC.sectionOutput(ref sctDiskInformation, true);
            }

            // Network uses a lower threshold of more than two lines.
            if (sctNetworkInterface.lines.Count > 2)
            {
                fileHeader += myFC.sectionOutput(ref sctNetworkInterface);
            }

            // Desktop tools, Adobe and Helicon are chosen on their singleton data rather than on
            // the section's line count.
            if (myDesktopTools.lstDesktopTools.Count > 0)
            {
                fileHeader += myFC.sectionOutput(ref sctDesktopTools);
            }

            // Output the other columns
            if ((adobe.lstAIS.Count > 0) || (adobe.lstPhotoshop.Count > 0) || (adobe.lstIllustrator.Count > 0))
            {
                // Adobe history is output when any of the three version lists has an entry.
                fileHeader += myFC.sectionOutput(ref sctAdobeHistory);
            }
            // Services are output with no check on their content.
            fileHeader += myFC.sectionOutput(ref sctLorladorServices);
            if (sctDatabaseFiles.lines.Count > 6)
            {
                fileHeader += myFC.sectionOutput(ref sctDatabaseFiles);
            }
            if (sctInstalledComponents.lines.Count > 6)
            {
                fileHeader += myFC.sectionOutput(ref sctInstalledComponents);
            }
            if (sctKeyActivations.lines.Count > 6)
            {
                fileHeader += myFC.sectionOutput(ref sctKeyActivations);
            }
            if (sctPathLocater.lines.Count > 6)
            {
                fileHeader += myFC.sectionOutput(ref sctPathLocater);
            }

            if (sctuStoreBasic.lines.Count > 6)
            {
                fileHeader += myFC.sectionOutput(ref sctuStoreBasic);
            }
            if (sctRurlWizard.lines.Count > 6)
            {
                fileHeader += myFC.sectionOutput(ref sctRurlWizard);
            }
            // Helicon is output only when a config file location is set; both null and empty skip
            // it.
            if (helicon.strConfFileLocation != "" && helicon.strConfFileLocation != null)
            {
                fileHeader += myFC.sectionOutput(ref sctHelicon);
            }

            //excluded software:
            if (sctInstalledExcludedSoftware.lines.Count > 6)
            {
                fileHeader += myFC.sectionOutput(ref sctInstalledExcludedSoftware);
            }

            // output our file directly where the exe is
            using (StreamWriter writetext = new StreamWriter(new FileStream(fileName, FileMode.Create), Encoding.UTF8))
            {
                // The relative file name resolves against the current working directory, the same
                // directory the message box later reports. FileMode.Create overwrites any existing
                // file of that name.
                writetext.Write(fileHeader);
            }

            // make our dirs so we can save our file
            try
            {
                // CreateDirectory succeeds when the folder already exists. Any exception is
                // swallowed, so a failure here surfaces instead as an exception from the
                // FileStream below.
                Directory.CreateDirectory(fileLocation);
            }
            catch { }

            // save our file to the server
            using (StreamWriter writetext = new StreamWriter(new FileStream(fileLocation + fileName, FileMode.Create), Encoding.UTF8))
            {
                writetext.Write(fileHeader);
            }

            // Skipped in command-line mode so the run is not held waiting on a dialog.
            if (!ServerInfoMain.CommandLineOnly)
            {
                MessageBox.Show("Log Files generated!\r\n\r\nSaved to locations:\r\n--" + fileLocation + fileName + "\r\n--" + Directory.GetCurrentDirectory() + @"\" + fileName);
            }
        }
    }
}
