/*
 * Builds the main window of a server inventory tool and collects all of its data up front. The
 * constructor reads the command line, registers a resolver for assemblies embedded as resources
 * and runs an admin check. launchTasks then starts one Task per loadSingleton method; each fills
 * one or more static singleton objects from collector classes, and the method waits for every
 * task. Afterwards hideComponents collapses tabs and labels whose data came back empty. Each tab's
 * GotFocus handler passes the window to a loadTabEngines class that reads the same singletons, so
 * collection has to finish before any tab is filled. With the WriteLogsOnly argument the window
 * writes a log through MainLogger and closes; otherwise a progress window tracks startup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using ServerInfo.loadTabEngines;
using ServerInfo.LoggerEngine;
using libServerInfo.Collectors;
using System.Threading.Tasks;
using System.Reflection;
using System.IO;

namespace ServerInfo
{
public partial class ServerInfoMain : Window
	{
        /// <summary>
        /// Static, so other code can read it without a window reference. The constructor sets it to
        /// true when WriteLogsOnly appears after the program path, and nothing in this class sets
        /// it back to false.
        /// </summary>
        public static bool CommandLineOnly { get; internal set; }

        /// <summary>
        /// Created in both modes, but shown only in GUI mode. launchTasks advances it in both
        /// modes, so it is updated even while hidden.
        /// </summary>
        private ProgressBar myProgressBar = new ProgressBar();

        public ServerInfoMain()
		{
            /* Check if CommandLine Options "WriteLogsOnly" have been sent via command-line parameters */
            string[] args = Environment.GetCommandLineArgs();
            // Element 0 of GetCommandLineArgs is the executable path, and count skips it. For
            // "ServerInfo.exe WriteLogsOnly" only the second entry is tested and matches. The
            // comparison is exact and case sensitive, so "writelogsonly" leaves the GUI mode on.
            int count = 0;
            foreach (string arg in args)
            {
                if ((count > 0) && (arg == "WriteLogsOnly"))
                {
                    CommandLineOnly = true;
                }
                count++;
            }

            /* Run Console Only? */
            if (CommandLineOnly == true)
            {
                // InitializeComponent runs even without a GUI because launchTasks reads the menu
                // items' IsChecked values and hideComponents collapses named controls; both would
                // fail without the XAML elements.
                InitializeComponent();
                // The resolver is registered before the collector calls below, so that any
                // assembly they need from the executable's embedded resources can be found.
                findDllResource(); //List to libServerInfo Embedded Resource in Executible
                checkAdmin();
                // In log-only mode every collection error is swallowed, so the log below is still
                // written and the window still closes even if one or more loaders failed.
                try
                {
                    launchTasks();
                }
                catch
                {
                }

                // The log is built from whatever the singletons hold after collection, including
                // lists left unfilled by a failing task.
                MainLogger myLogger = new MainLogger();
                myLogger.generateLog();
                Close();
            }
            else /* Load GUI */
            {
                // Progress values are fixed steps added to progressBar1.Value and shown as a
                // percentage. Startup adds 1 + 5 + 5 = 11, and launchTasks then adds 5, then 5 per
                // task (70 for the 14 tasks), then 5 and 5, ending at 96.
                this.myProgressBar.Show();
                myProgressBar.progressBar1.Value += 1;
                myProgressBar.labelValue.Text = "Initializing Components";
                // Refresh is called after each update so the progress window can show the new text
                // before the next long step, which blocks the UI thread.
                myProgressBar.Refresh();

                InitializeComponent();

                myProgressBar.progressBar1.Value += 5;
                myProgressBar.labelValue.Text = "Finds embedded DLLs (including libServerInfo)";
                findDllResource(); //List to libServerInfo Embedded Resource in Executible

                myProgressBar.progressBar1.Value += 5;
                myProgressBar.labelValue.Text = "Check if logged in Windows account is sysadmin on SQL Server";
                // Only now is the percentage text written, so the first value it shows is 11%.
                myProgressBar.Progress.Text = myProgressBar.progressBar1.Value.ToString() + "%"; 
                myProgressBar.Refresh();
                checkAdmin();

                // In GUI mode a collection failure is reported and startup continues, so the
                // window opens with whatever data was gathered.
                try
                {
                    launchTasks();
                }
                catch(Exception ex)
                {
                    // When exactly one task fails, GetBaseException walks past the
                    // AggregateException from Task.WaitAll to that task's own exception; with
                    // several failures it stops at the aggregate, which lists them all.
                    MessageBox.Show("Crashed while fetching data with following exception\n(Please report to LorlaDor support):\r\n\r\n" + ex.GetBaseException().ToString());
                }

                // Fills the Basic Information tab directly from the now populated singleton,
                // without waiting for a focus event on that tab.
                tabBasicInfo_GotFocus(this, new RoutedEventArgs());

                // The progress window is closed only after the first tab is filled, so it covers
                // the whole of startup.
                myProgressBar.Close();
            }
		}

        /// <summary>
        /// Tasks are created cold with new Task, so none runs until Start. They are started in list
        /// order but run at the same time on the thread pool, so no loader may rely on another
        /// loader's results. The menu item checks below run on the calling thread between creating
        /// and starting the tasks.
        /// </summary>
        private void launchTasks()
        {
            List<Task> taskList = new List<Task>();

            /* Populate Tasks */
            taskList.Add(new Task(() => loadSingletonBasicInformation()));
            taskList.Add(new Task(() => loadSingletonDriveStats()));
            taskList.Add(new Task(() => loadSingletonDatabases()));
            taskList.Add(new Task(() => loadSingletonInstalledComponents()));
            taskList.Add(new Task(() => loadSingletonKeyActivations()));
            taskList.Add(new Task(() => loadSingletonPathLocators()));
            taskList.Add(new Task(() => loadSingletonXMPDB2Patches()));
            taskList.Add(new Task(() => loadSingletonuStoreBasic()));
            taskList.Add(new Task(() => loadSingletonRURLWizard()));
            taskList.Add(new Task(() => loadSingletonAdobe()));
            taskList.Add(new Task(() => loadSingletonHelicon()));
            taskList.Add(new Task(() => loadSingletonNetwork()));
            taskList.Add(new Task(() => loadSingletonDesktopTools()));
            taskList.Add(new Task(() => loadSingletonLorladorServices()));
            if (mItemInstalledRoles.IsChecked == true)
            {
                MessageBox.Show("Installed Roles");
            }


            if (mItemMissingMU.IsChecked == true)
            {
                MessageBox.Show("Missing Microsoft Updates");
            }

            if (mItemLorladorFolder.IsChecked == true)
            {
                MessageBox.Show("LorlaDor Folder Size");
            }

            myProgressBar.progressBar1.Value += 5;
            myProgressBar.Progress.Text = myProgressBar.progressBar1.Value.ToString() + "%";
            myProgressBar.labelValue.Text = "Run Through Tasks List";
            myProgressBar.Refresh();

            /* Convert List to Array */
            Task[] allTasks = taskList.ToArray();

            /* Run through all Tasks */
            foreach (Task myTask in allTasks)
            {
                // Each task start adds 5, so the 14 starts add 70 to the bar.
                myProgressBar.progressBar1.Value += 5;
                myProgressBar.Progress.Text = myProgressBar.progressBar1.Value.ToString() + "%";
                // Task.Id is assigned by the runtime on first access, so the label shows runtime
                // numbers, not positions in the list.
                myProgressBar.labelValue.Text = "Task ID: " + myTask.Id.ToString();
                myProgressBar.Refresh();
                myTask.Start();
            }

            /* Wait for all Tasks to complete */
            Task.WaitAll(allTasks);

            myProgressBar.progressBar1.Value += 5;
            myProgressBar.Progress.Text = myProgressBar.progressBar1.Value.ToString() + "%";
            myProgressBar.labelValue.Text = "hideComponents";
            // Must run after WaitAll, because it decides visibility from the list counts and
            // strings the loaders have just written.
            hideComponents();

            myProgressBar.progressBar1.Value += 5;
            myProgressBar.Progress.Text = myProgressBar.progressBar1.Value.ToString() + "%";
            myProgressBar.labelValue.Text = "Open ServerInfo Interface";
        }
        #region "finalComponents"
        /// <summary>
        /// The getInstance result is discarded, so the check has effect only through the SQL class
        /// itself. The constructor runs it before launchTasks.
        /// </summary>
        private void checkAdmin()
        {
            SQL myAdminCheck = new SQL("XMPDB2");
            myAdminCheck.getInstance(myAdminCheck.dbKey, true);
        }
        /// <summary>
        /// Collapses each tab or control whose singleton data is empty. Collapsed removes the
        /// element from layout entirely, and nothing in this class makes it visible again, so a
        /// later collection that does find data leaves it hidden.
        /// </summary>
        private void hideComponents()
        {
            singletonBasicInformation biValues = singletonBasicInformation.biValues;
            singletonDatabases dbValues = singletonDatabases.dbValues;
            singletonInstalledComponents icValues = singletonInstalledComponents.icValues;
            singletonKeyActivations kaValues = singletonKeyActivations.kaValues;
            singletonPathLocaters plValues = singletonPathLocaters.plValues;
            singletonXMPDB2Patches ptValues = singletonXMPDB2Patches.ptValues;
            singletonRURLWizard rwValues = singletonRURLWizard.rwValues;
            singletonuStoreBasic ubValues = singletonuStoreBasic.ubValues;
            singletonHelicon hValues = singletonHelicon.hValues;
            singletonAdobe aValues = singletonAdobe.aValues;
            singletonDesktopTools dtValues = singletonDesktopTools.dtValues;

            if (biValues.lstIisAdminSites.Count == 0)
            {
                collapseComponent(dGridIisFolder);
                collapseComponent(lbliisAdminSites);
            }
            // The Databases tab needs at least two entries. With exactly one,
            // checkIntegratedAuthentication also shows a warning; with zero, the tab is hidden
            // without a message.
            if (dbValues.lstDatabases.Count < 2)
            {
                collapseComponent(tabDatabases);
                checkIntegratedAuthentication();
            }
            if (icValues.lstComponents.Count == 0)
            {
                collapseComponent(tabInstalledComponents);
            }
            if (kaValues.lstKeyActivations.Count == 0)
            {
                collapseComponent(tabKeyActivations);
            }
            if (plValues.lstPathLocaters.Count == 0)
            {
                collapseComponent(tabPathLocater);
            }
            if (ptValues.lstXMPDB2Patches.Count == 0)
            {
                collapseComponent(tabXMPDB2Patches);
            }
            if (rwValues.lstRurlWizardItems.Count == 0)
            {
                collapseComponent(tabRurlWizard);
            }
            if (ubValues.lstuStoreItems.Count == 0)
            {
                collapseComponent(tabUstore);
            }
            // An empty or null instance name hides both SQL label pairs, the title and value for
            // the instance and for the version, together.
            if (string.IsNullOrEmpty(biValues.sqlInstance))
            {

                collapseComponent(lblSQL);
                collapseComponent(lblSQLTitle);
                collapseComponent(lblSQLVersion);
                collapseComponent(lblSQLVersionTitle);
            }
            if (string.IsNullOrEmpty(hValues.strConfFileLocation))
            {
                collapseComponent(tabHelicon);
            }
            // The tab stays visible if any one of the three version lists has an entry; it is
            // hidden only when all three are empty.
            if (aValues.lstAIS.Count == 0 && aValues.lstIllustrator.Count == 0 && aValues.lstPhotoshop.Count == 0)
            {
                collapseComponent(tabAdobe);
            }
            if (dtValues.lstDesktopTools.Count == 0)
            {
                collapseComponent(tabDesktop);
            }

            // Asks the tab control to redo its layout so the tab headers close up around the
            // collapsed items.
            tabFrame.InvalidateArrange();
        }

        /// <summary>
        /// Called only when hideComponents has already found fewer than two databases. It shows the
        /// warning only for a count of exactly one, and the message tells the user the tab will be
        /// hidden.
        /// </summary>
        private void checkIntegratedAuthentication()
        {
            singletonDatabases dbValues = singletonDatabases.dbValues;
            if (dbValues.lstDatabases.Count == 1)
            {
                MessageBox.Show("Integrated Security required to view database file information!\r\n\r\nPlease use a Windows User Account with sysadmin privileges to the database when running this utility to see this information.\r\n\r\nThe Database Files tab will be hidden.", "Warning...", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
            }
        }

        /// <summary>
        /// Three overloads exist because the calls pass TabItem, Label and DataGrid fields, and the
        /// overload is chosen by each field's declared type.
        /// </summary>
        private void collapseComponent(TabItem myTab)
        {
            myTab.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void collapseComponent(Label myLabel)
        {
            myLabel.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void collapseComponent(DataGrid myDatagrid)
        {
            myDatagrid.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// The default button is No. Any result other than Yes, including closing the box, closes
        /// the main window. It is shown from the Loaded handler, so in GUI mode it appears after
        /// data collection has finished.
        /// </summary>
        private void DisclaimerWindow()
        {
            string disclaimerText = "The utility is provided on an \"AS IS\" basis.\r\n\r\nLorlaDor disclaims any and all warranties relating to the utility, documentation and other files, express or implied, including but not limited to the implied warranties of non-infringement of third part rights, merchantability and fitness for a particular purpose.\r\n\r\nThe utility should not be used or distributed without a written consent from LorlaDor.\r\n\r\nClick Yes to accept these conditions.";
            string disclaimerTitle = "Disclaimer - ServerInfo";
            MessageBoxResult myResult = MessageBox.Show(disclaimerText, disclaimerTitle, MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.No);
            if (myResult != MessageBoxResult.Yes)
            {
                Close();
            }
        }
        #endregion
        #region "menuBar"
        /// <summary>
        /// Menu Fuction --> File --> Exit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mItemExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Menu Fuction --> Help --> About...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mItemAbout_Click(object sender, RoutedEventArgs e)
        {
            // Show opens the About window without blocking, so the main window stays usable while
            // it is open.
            winAboutServerInfo myWin = new winAboutServerInfo();
            myWin.Show();
        }

        private void mItemLink_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start with a web address opens it through the shell's default handler.
            System.Diagnostics.Process.Start("https://downloads.example/ServerInfo/");
        }
        #endregion
        #region "embeddedDll"
        /// <summary>
        /// Adds an AssemblyResolve handler that runs whenever the runtime cannot find an assembly
        /// by its usual probing. The handler searches this executable's manifest resources for a
        /// name ending in the requested simple name plus ".dll" and loads that resource from
        /// memory. The constructor calls this once, before any collector is used.
        /// </summary>
        private Assembly findDllResource()
        {
            Assembly myAssembly = null;

            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(
                (s, args) =>
                {
                    //Searches Embedded Resources, pulls in libServerInfo.dll
                    var myExecutingAssembly = Assembly.GetExecutingAssembly();

                    // Manifest resource names include the project's default namespace and folder
                    // path as a prefix, which is why the match below is by suffix rather than
                    // equality.
                    var ResourceNames = new List<string>(myExecutingAssembly.GetManifestResourceNames());

                    //Add/Retrieve Param Name
                    string assemblyName = new AssemblyName(args.Name).Name;

                    //Meaty DLL Name
                    string fileName = String.Format("{0}.dll", assemblyName);

                    // The first resource whose name ends with the file name wins. An empty result
                    // means the assembly is not embedded, and the load below is skipped.
                    var embeddedResource = ResourceNames.Where(ern => ern.EndsWith(fileName)).FirstOrDefault();
                    if (!string.IsNullOrWhiteSpace(embeddedResource))
                    {
                        using (Stream stream = myExecutingAssembly.GetManifestResourceStream(embeddedResource))
                        {
                            byte[] assemblyData = new byte[stream.Length];
                            stream.Read(assemblyData, 0, assemblyData.Length);

                            // Assembly.Load(byte[]) loads the image from memory, so the resulting
                            // assembly has no file location on disk.
                            myAssembly = Assembly.Load(assemblyData);
                        }
                    }
                    return myAssembly;
                });
            return myAssembly;
        }
        #endregion
        #region "tabBasicInformation"
        /// <summary>
        /// GotFocus is a bubbling routed event, so this runs whenever the tab or any element inside
        /// it takes focus. Each run builds a new engine that rewrites the labels, software list and
        /// folders from singletonBasicInformation. The window is passed by ref so the engine can
        /// reach its named controls.
        /// </summary>
        private void tabBasicInfo_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadBasicInformation myTabCont = new loadTabEngines.loadBasicInformation();
            myTabCont.setBasicInformationLabels(ref wndServerInfo);
            myTabCont.setBasicInformationSoftware(ref wndServerInfo);
            myTabCont.setBasicInformationFolders(ref wndServerInfo);

            tabBasicInfo.Refresh();
        }
        /// <summary>
        /// TabBasicInformation // Basic Server Information
        /// </summary>
        private void loadSingletonBasicInformation()
        {
            // Runs on a pool thread from launchTasks. It writes only to the singleton and to
            // Globales, not to UI elements.
            singletonBasicInformation myObjects = singletonBasicInformation.biValues;
            OS getOS = new OS();
            LorlaDor getLorladorSW = new LorlaDor();
            IIS getIIS = new IIS();
            SQL getSQLVersion = new SQL("XMPDB2");
            SQL getuStoreSQLVersion = new SQL("uStore");
            sqlVersion thisVer;
            // Prefers the XMPDB2 version and falls back to the uStore one only when the XMPDB2
            // version's ToString is empty. In the preferred case version() is called a second
            // time.
            if (String.IsNullOrEmpty(getSQLVersion.version().ToString()))
            {
                thisVer = getuStoreSQLVersion.version();
            }
            else
            {
                thisVer = getSQLVersion.version();
            }

            myObjects.serverName = getOS.serverName().Trim();
            myObjects.domainName = getOS.domainName().Trim();
            myObjects.osName = getOS.osName().Trim();
            myObjects.osVersion = getOS.osVersion().Trim();
            myObjects.osServicePack = getOS.osServicePack().Trim();
            myObjects.cpuCores = getOS.cpuCore().Trim();
            myObjects.totalRam = getOS.totalRam().Trim();

            myObjects.lstLorlaDorSoftwareList = getLorladorSW.installedLorlaDorSoftware("");
            myObjects.ExcludedLorlaDorSoftwareList = getLorladorSW.installedLorlaDorSoftware("excluded");
            myObjects.lstIisAppPools = getIIS.getAppPools();

            myObjects.lstIisAdminSites = getIIS.iisAdminSites(myObjects.lstIisAppPools);
            // The instance name follows the same preference, with the literal "No database" as the
            // value that triggers the fallback.
            if (getSQLVersion.instance.Trim() == "No database")
            {
                myObjects.sqlInstance = getuStoreSQLVersion.instance.Trim();
            }
            else
            {
                myObjects.sqlInstance = getSQLVersion.instance.Trim();
            }

            // An empty versionString result becomes a fixed "not installed" text. For example,
            // Edition "Standard Edition ", Version "11.0" and an empty Level give "Standard
            // Edition; " + "11.0; " + "", which is trimmed to "Standard Edition; 11.0;".
            myObjects.sqlVersion = (String.IsNullOrEmpty(versionString(thisVer)) ? "SQL Server not installed" : versionString(thisVer));

            /* libServerInfo Check if Director/Extention/uStore/Proxy/SQL */
            string myServerType = "";
            // myServerType holds one role name, while myServerTypeDetails starts with "[role]:tag"
            // and then collects a space-separated tag for each further service detected.
            string myServerTypeDetails = "";

            // Only the first matching branch runs, so order sets priority. For example, with the
            // queue manager present, INDD outranks XLIM, and email plus circle agent without
            // tracking gives "Director" with "[Director]:XM+CAgent".
            if (Globales.ExistsQueueMgrService != null)
            {
                if (Globales.ExistsXMPServiceINDD != null) { myServerType = "Solo"; myServerTypeDetails += "[Solo]:INDD"; }
                else if (Globales.ExistsXMPServiceXLIM != null) { myServerType = "Solo"; myServerTypeDetails += "[Solo]:XLIM"; }
                else if (Globales.ExistsEmail != null && Globales.ExistsLorlaDorCircleAgent != null && Globales.ExistsTracking != null) { myServerType = "Director"; myServerTypeDetails += "[Director]:XM+CAgent+Tracking"; }
                else if (Globales.ExistsEmail != null && Globales.ExistsLorlaDorCircleAgent != null) { myServerType = "Director"; myServerTypeDetails += "[Director]:XM+CAgent"; }
                else if (Globales.ExistsEmail != null) { myServerType = "Director"; myServerTypeDetails += "[Director]:XM"; }
                else { myServerType = "Director"; myServerTypeDetails += "[Director]"; }
            }
            else if(Globales.ExistsQueueMgrService == null)
            {
                // Without the queue manager, the checks run from INDD, XLIM and uStore down to the
                // SQL ones, and "Other" is used when none match. The proxy branches also require
                // that XLIM and the Photoshop service are absent.
                if (Globales.ExistsXMPServiceINDD != null) { myServerType = "Extention"; myServerTypeDetails += "[Extention]:INDD"; }
                else if (Globales.ExistsXMPServiceXLIM != null) { myServerType = "Extention"; myServerTypeDetails += "[Extention]:XLIM"; }
                else if (Globales.ExistsUStore != null && Globales.ExistsUStoreStaging != null) { myServerType = "uStoreStaging"; myServerTypeDetails += "[uStoreStaging]:uStore"; }
                else if (Globales.ExistsUStore != null) { myServerType = "Extention"; myServerTypeDetails += "[Extention]:uStore"; }
                else if (Globales.ExistsPhotoshop != null) { myServerType = "Extention"; myServerTypeDetails += "[Extention]:uImage "; }
                else if (Globales.ExistsEmail != null) { myServerType = "Extention"; myServerTypeDetails += "[Extention]:XM"; }
                else if (Globales.ExistsUStoreProxy != null && Globales.ExistsLorlaDorServiceMngSWF != null && Globales.ExistsXMPServiceXLIM == null && Globales.ExistsPhotoshop == null) { myServerType = "Proxy"; myServerTypeDetails += "[Proxy]:uStoreProxy+XMPL"; }
                else if (Globales.ExistsUStoreProxy == null && Globales.ExistsLorlaDorServiceMngSWF != null && Globales.ExistsXMPServiceXLIM == null && Globales.ExistsPhotoshop == null) { myServerType = "Proxy"; myServerTypeDetails += "[Proxy]:XMPL"; }
                else if (Globales.ExistsUStoreProxy != null && Globales.ExistsLorlaDorServiceMngSWF == null && Globales.ExistsXMPServiceXLIM == null && Globales.ExistsPhotoshop == null) { myServerType = "Proxy"; myServerTypeDetails += "[Proxy]:uStoreProxy"; }
                else if (Globales.ExistsFFC != null) { myServerType = "FFCServer"; myServerTypeDetails += "[FFCServer]"; }
                else if (Globales.ExistsSQL != null && Globales.ExistsMC != null) { myServerType = "SQLServer"; myServerTypeDetails += "[SQLServer]:MCService"; }
                else if (Globales.ExistsSQL != null) { myServerType = "SQLServer"; myServerTypeDetails += "[SQLServer]"; }
                else { myServerType = "Other"; myServerTypeDetails += "[Other]:N/A"; }
            }

            // Appends a tag for each detected service not already named. Contains is a substring
            // test, so a tag inside a longer one counts as present: "[Proxy]:uStoreProxy" already
            // contains "uStore", so " uStore" is not added. For example, queue manager, INDD and
            // email give "[Solo]:INDD XM".
            if (!myServerTypeDetails.Contains("INDD") && Globales.ExistsXMPServiceINDD != null) { myServerTypeDetails += " INDD"; }
            if (!myServerTypeDetails.Contains("XLIM") && Globales.ExistsXMPServiceXLIM != null) { myServerTypeDetails += " XLIM"; }
            if (!myServerTypeDetails.Contains("uStore") && Globales.ExistsUStore != null) { myServerTypeDetails += " uStore"; }
            if (!myServerTypeDetails.Contains("uImage") && Globales.ExistsPhotoshop != null) { myServerTypeDetails += " uImage"; }
            if (!myServerTypeDetails.Contains("XM") && Globales.ExistsEmail != null) { myServerTypeDetails += " XM"; }
            if (!myServerTypeDetails.Contains("XMPL") && Globales.ExistsLorlaDorServiceMngSWF != null) { myServerTypeDetails += " XMPL"; }
            if (!myServerTypeDetails.Contains("MC") && Globales.ExistsMC != null) { myServerTypeDetails += " MC"; }
            if (!myServerTypeDetails.Contains("CAgent") && Globales.ExistsLorlaDorCircleAgent != null) { myServerTypeDetails += " CAgent"; }
            if (!myServerTypeDetails.Contains("uStoreProxy") && Globales.ExistsUStoreProxy != null) { myServerTypeDetails += " uStoreProxy"; }
            if (!myServerTypeDetails.Contains("Tracking") && Globales.ExistsTracking != null) { myServerTypeDetails += " Tracking"; }
            if (!myServerTypeDetails.Contains("FFC") && Globales.ExistsFFC != null) { myServerTypeDetails += " FFC"; }
            if (!myServerTypeDetails.Contains("SQL") && Globales.ExistsSQL != null) { myServerTypeDetails += " SQL"; }

            // Both values are written to the shared Globales only after every tag has been
            // appended, so the stored detail string is always complete.
            Globales.ExistsServerType = myServerType;
            Globales.ExistsServerTypeDetails = myServerTypeDetails;

            myObjects.serverType = myServerType; 
        }
        #endregion
        #region "tabDiskInformation"
        /// <summary>
        /// Each focus event builds a new engine and refills the drive grid from
        /// singletonDriveStats.
        /// </summary>
        private void tabDiskInfo_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadDriveStats myTabCont = new loadTabEngines.loadDriveStats();
            myTabCont.setDriveInformationDataGrid(ref wndServerInfo);
        }

        private void loadSingletonDriveStats()
        {
            singletonDriveStats myObjects = singletonDriveStats.dsValues;
            OS getDrives = new OS();
            // The list is replaced as a whole rather than added to, so a second collection does
            // not duplicate entries.
            myObjects.lstDiskStats = getDrives.getDriveStats();
        }
        #endregion
        #region "tabDatabase"
        private void loadSingletonDatabases()
        {
            singletonDatabases myObjects = singletonDatabases.dbValues;
            SQL getDatabases = new SQL("");
            myObjects.lstDatabases = getDatabases.parseDBs();
        }
        private void tabDatabases_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadDatabases myTabCont = new loadTabEngines.loadDatabases();
            myTabCont.setDatabaseDataGrid(ref wndServerInfo);
        }
        #endregion
        #region "tabInstalledComponents"
        private void loadSingletonInstalledComponents()
        {
            singletonInstalledComponents myObjects = singletonInstalledComponents.icValues;
            // Both singletons are filled from the same SQL object: one with the component list,
            // the other with the list from parseComponentsByServer.
            singletonInstalledComponentsByServer myObjectsByServer = singletonInstalledComponentsByServer.icValues;
            SQL getComponents = new SQL("XMPDB2");
            myObjects.lstComponents = getComponents.parseComponents();
            myObjectsByServer.lstComponents = getComponents.parseComponentsByServer();
        }
        private void tabInstalledComponents_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadInstalledComponents myTabCont = new loadTabEngines.loadInstalledComponents();
            myTabCont.setInstalledComponentsDataGrid(ref wndServerInfo);
        }
        #endregion
        #region "tabKeyActivations"
        private void loadSingletonKeyActivations()
        {
            singletonKeyActivations myObjects = singletonKeyActivations.kaValues;
            SQL getKeyActivations = new SQL("XMPDB2");
            myObjects.lstKeyActivations = getKeyActivations.keyActivations();
        }
        private void tabKeyActivations_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadKeyActivations myTabCont = new loadTabEngines.loadKeyActivations();
            myTabCont.setKeyActivationsDataGrid(ref wndServerInfo);
        }
        #endregion
        #region "tabPathLocator"
        private void loadSingletonPathLocators()
        {
            singletonPathLocaters myObjects = singletonPathLocaters.plValues;
            SQL getPathLocators = new SQL("XMPDB2");
            myObjects.lstPathLocaters = getPathLocators.parsePathLocators();
        }

        private void tabPathLocator_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadPathLocators myTabCont = new loadTabEngines.loadPathLocators();
            myTabCont.setPathLocatorsDataGrid(ref wndServerInfo);
        }
        #endregion
        #region "tabXMPDB2Patches"
        private void loadSingletonXMPDB2Patches()
        {
            singletonXMPDB2Patches myObjects = singletonXMPDB2Patches.ptValues;
            SQL getXMPDB2Patches = new SQL("XMPDB2");
            myObjects.lstXMPDB2Patches = getXMPDB2Patches.parseXMPDB2Patches();
        }

        private void tabXMPDB2Patches_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadXMPDB2Patches myTabCont = new loadTabEngines.loadXMPDB2Patches();
            myTabCont.setXMPDB2PatchesDataGrid(ref wndServerInfo);
        }
        #endregion
        #region "tabUstore"
        /// <summary>
        /// Writes the excluded list into its own singleton. loadSingletonBasicInformation fills a
        /// property of the same name on singletonBasicInformation.
        /// </summary>
        private void loadSingletonExcludedSoftware()
        {
            LorlaDor getLorladorSW = new LorlaDor();
            singletonExcludedSoftware esValues = singletonExcludedSoftware.esValues;            
            esValues.ExcludedLorlaDorSoftwareList = getLorladorSW.installedLorlaDorSoftware("excluded");
        }
        private void loadSingletonuStoreBasic()
        {
            singletonuStoreBasic myObjects = singletonuStoreBasic.ubValues;
            SQL getuStoreItems = new SQL("uStore");
            myObjects.lstuStoreItems = getuStoreItems.parseuStore();
        }
        private void tabUstore_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loaduStoreBasic myTabCont = new loadTabEngines.loaduStoreBasic();
            myTabCont.setuStoreBasicDataGrid(ref wndServerInfo);
        }
        #endregion
        #region "tabRurlWizard"
        private void loadSingletonRURLWizard()
        {
            singletonRURLWizard myObjects = singletonRURLWizard.rwValues;
            IIS getIIswizItems = new IIS();
            myObjects.lstRurlWizardItems = getIIswizItems.rurlAdminSettings();
        }
        private void tabRurlWizard_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadRURLWizard myTabCont = new loadTabEngines.loadRURLWizard();
            myTabCont.setRurlWizardDataGrid(ref wndServerInfo);
        }
        #endregion
        #region "tabAdobe"
        private void loadSingletonAdobe()
        {
            singletonAdobe myObjects = singletonAdobe.aValues;
            Adobe getAdobeStuffs = new Adobe();
            // Three version histories are gathered, each from its own application identifier
            // string. The lists are then reduced with getAdobeVersion, so the ver fields follow
            // the lists loaded just above.
            myObjects.lstAIS = getAdobeStuffs.versionHistory("InDesignServer.Application");
            myObjects.lstPhotoshop = getAdobeStuffs.versionHistory("Photoshop.Application");
            myObjects.lstIllustrator = getAdobeStuffs.versionHistory("Illustrator.Application");
            myObjects.lorladorAIS = getAdobeStuffs.getCurrentAIS();
            myObjects.verAIS = myObjects.lstAIS.getAdobeVersion();
            myObjects.verIllustrator = myObjects.lstIllustrator.getAdobeVersion();
            myObjects.verPhotoshop = myObjects.lstPhotoshop.getAdobeVersion();
        }
        private void tabAdobe_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadAdobe myTabCont = new loadTabEngines.loadAdobe();
            myTabCont.setAdobeObjects(ref wndServerInfo);
        }
        #endregion
        #region "tabHelicon"
        private void loadSingletonHelicon()
        {
            singletonHelicon myObjects = singletonHelicon.hValues;
            Helicon getHeliconStuff = new Helicon();
            IIS getIisStuffs = new IIS();

            myObjects.strConfFile = getHeliconStuff.getConfFile();
            // strConfFileLocation is set only when the configuration text is not empty; otherwise
            // it is left as is. hideComponents collapses tabHelicon when that location is null or
            // empty.
            if (getHeliconStuff.getConfFile() != "")
            {
                myObjects.strConfFileLocation = getIisStuffs.getHeliconFolder();
            }
        }

        private void tabHelicon_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadHelicon myTabCont = new loadTabEngines.loadHelicon();
            myTabCont.setHeliconTextBlock(ref wndServerInfo);
        }

        #endregion
        #region "tabNetwork"
        private void loadSingletonNetwork()
        {
            singletonNetwork myObjects = singletonNetwork.nValues;
            OS getNetwork = new OS();
            myObjects.lstInterface = getNetwork.getNetworkConfig();
        }

        /// <summary>
        /// Compares every interface name with the selected item's text and fills the labels
        /// directly. The DNS, IP/subnet and gateway lists go through the engine instead. If two
        /// interfaces share a name, the last one in lstInterface wins.
        /// </summary>
        private void cmbInterface_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox thisBox = (ComboBox)sender;

            singletonNetwork myObjects = singletonNetwork.nValues;
            loadTabEngines.loadNetwork myTabCont = new loadTabEngines.loadNetwork();

            foreach (interfaceSettings myInterface in myObjects.lstInterface)
            {
                if (myInterface.name.Equals(thisBox.SelectedItem.ToString()))
                {
                    lblName.Content = myInterface.name;
                    lblDescription.Content = myInterface.description;
                    lblType.Content = myInterface.type;
                    lblStatus.Content = myInterface.status;
                    lblMac.Content = myInterface.mac;
                    lblSuffix.Content = myInterface.suffix;

                    myTabCont.setNetworkDNS(ref wndServerInfo, myInterface.dns);
                    myTabCont.setNetworkIPSubnet(ref wndServerInfo, myInterface.ipSubPair);
                    myTabCont.setNetworkGateway(ref wndServerInfo, myInterface.gateway);
                }
            }
        }
        #endregion
        #region "tabDesktop"
        private void loadSingletonDesktopTools()
        {
            singletonDesktopTools myObjects = singletonDesktopTools.dtValues;
            LorlaDor getDesktopTools = new LorlaDor();
            myObjects.lstDesktopTools = getDesktopTools.getDesktopTools();
        }
        /// <summary>
        /// Works the same way as the interface selector: the matching tool's name, path, key and
        /// product go into labels, and its version history goes to the engine. If two tools share a
        /// name, the last match wins.
        /// </summary>
        private void cmbDesktopTool_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox thisBox = (ComboBox)sender;

            singletonDesktopTools myObjects = singletonDesktopTools.dtValues;
            loadTabEngines.loadDesktopTools myTabCont = new loadTabEngines.loadDesktopTools();
            foreach (LorlaDorDesktopTool myTool in myObjects.lstDesktopTools)
            {
                if (myTool.Name.Equals(thisBox.SelectedItem.ToString()))
                {
                    lblNameValue.Content = myTool.Name;
                    lblPathValue.Content = myTool.Path;
                    lblKeyValue.Content = myTool.Key;
                    lblProductValue.Content = myTool.Product;
                    myTabCont.setVersionHistory(ref wndServerInfo, myTool.History);
                }
            }
        }
        #endregion
        #region "miscOther"
        private void btnCapture_Click(object sender, RoutedEventArgs e)
        {
            // Writes a log from the singletons as they stand, the same as the log-only startup
            // path does, without collecting again.
            MainLogger myLogger = new MainLogger();
            myLogger.generateLog();
        }

        private string versionString(sqlVersion thisVer)
        {
            // Each part that is present gets a "; " after it, and the final Trim removes only
            // surrounding spaces, so the last "; " becomes ";". If all three parts are empty, the
            // result is the empty string.
            return ((string.IsNullOrEmpty(thisVer.Edition) ? "" : thisVer.Edition.Trim() + "; ")
               + (string.IsNullOrEmpty(thisVer.Version) ? "" : thisVer.Version.Trim() + "; ")
               + (string.IsNullOrEmpty(thisVer.Level) ? "" : thisVer.Level.Trim())).Trim();
        }

        /// <summary>
        /// Runs after the constructor has finished collecting, so the combo boxes are filled from
        /// populated singletons. The disclaimer comes last, after the window's content is ready.
        /// </summary>
        private void wndServerInfo_Loaded(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadNetwork myNetwork = new loadTabEngines.loadNetwork();
            loadTabEngines.loadDesktopTools myDesktop = new loadTabEngines.loadDesktopTools();
            myNetwork.setNetworkComboBox(ref wndServerInfo);
            myDesktop.setDesktopToolComboBox(ref wndServerInfo);
            DisclaimerWindow();
        }
        #endregion
        #region "tabLorladorServices"
        private void loadSingletonLorladorServices()
        {
            singletonLorladorServices myObjects = singletonLorladorServices.xsValues;
            LorlaDor getLorladorServices = new LorlaDor();
            myObjects.lstLorladorServices = getLorladorServices.getLorladorServices();
        }

        private void tabLorladorServices_GotFocus(object sender, RoutedEventArgs e)
        {
            loadTabEngines.loadLorladorServices myTabCont = new loadTabEngines.loadLorladorServices();
            myTabCont.setLorladorServicesDataGrid(ref wndServerInfo);
        }
        #endregion
        #region "loadResults"
        /// <summary>
        /// Runs the whole collection again on the UI thread, replacing each singleton's lists.
        /// Focusing the selected tab then raises its GotFocus handler, so the visible tab reloads
        /// the new data.
        /// </summary>
        private void btnCollect_Click(object sender, RoutedEventArgs e)
        {
            launchTasks();
            ((TabItem)tabFrame.SelectedItem).Focus();
        }
        #endregion
        #region "serverInterface"
        /// <summary>
        /// Writes the embedded script to ServerStatus.ps1 in the current directory, replacing any
        /// existing file, then starts it in a PowerShell window. -NoExit keeps the window open
        /// after the script ends.
        /// </summary>
        private void btnServerStatus_Click(object sender, RoutedEventArgs e)
        {
            string filename = @"ServerStatus.ps1";

            try
            {
                byte[] contents = ServerInfo.Properties.Resources.ServerStatusPS;
                File.WriteAllBytes(filename, contents);
                File.GetAttributes(filename);

                // The file name is relative, so WriteAllBytes resolved it against the current
                // directory too, and this combined path names the same file.
                string path = Path.Combine(Directory.GetCurrentDirectory(), filename);

                System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                myProcess.StartInfo.UseShellExecute = true;
                myProcess.StartInfo.RedirectStandardOutput = false;

                myProcess.StartInfo.FileName = @"C:\windows\system32\windowspowershell\v1.0\powershell.exe";
                string config = " -NoExit -executionpolicy bypass ";

                // The & operator invokes the script at the quoted path. Single quotes in the path
                // are doubled, the way PowerShell escapes them inside a single-quoted string; for
                // example, C:\a'b becomes 'C:\a''b\ServerStatus.ps1'.
                myProcess.StartInfo.Arguments = config + "\"&'" + path.Replace("'", "''") + "' ' -Components wz " + " '\"";
                myProcess.Start();
            }
            catch (Exception ex)
            {
                // Any failure writing the file or starting the process is shown with its base
                // exception, and no script runs.
                MessageBox.Show("Could not run following file:" + filename + "\r\n\r\n" + ex.GetBaseException().ToString());
            }
        }
        #endregion
		}
}
