using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.Generic;



namespace ServerInfo.loadTabEngines
{
  #region "Desktop Tools"

  /// <summary>
  /// Holds the desktop tool list shared by every caller. The list starts null and stays null until
  /// a collector assigns it.
  /// </summary>
  public sealed class singletonDesktopTools
  {
    #region "Class constructor"

    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonDesktopTools() {}

            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonDesktopTools dtValues
    {
      get
      {
        return Nested.myDTValues;
      }
    }

    /// <summary>
    /// The instance sits in a nested class so that it is built the first time dtValues is read, not
    /// when the outer type is touched. The runtime runs type initialisation once, so two threads
    /// reading dtValues at the same moment still get the same object.
    /// </summary>
    class Nested
    {
      /// <summary>
      /// This static constructor is empty on purpose. Having one stops the type from being marked
      /// beforefieldinit, so the field below is set up only on first access. Removing it lets the
      /// runtime create the instance earlier.
      /// </summary>
      static Nested()
      {
      }
      internal static readonly singletonDesktopTools myDTValues = new singletonDesktopTools();
    }

    #endregion

    #region "class variables"
    // **** START Class VARIABLE Definition ********** //

    private List<libServerInfo.Collectors.LorlaDorDesktopTool> _lstDesktopTools;


    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //

    public List<libServerInfo.Collectors.LorlaDorDesktopTool> lstDesktopTools
    {
      // No copy is made. Callers get the live list, and a later change to it shows in any view
      // already bound to it.
      get { return _lstDesktopTools; }
      set { _lstDesktopTools = value; }
    }

    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion
  }

  class loadDesktopTools
  {
    /// <summary>
    /// Fills the combo box with one entry per desktop tool name. lstDesktopTools must have been
    /// assigned first, because Count on a null list throws. Items.Add appends, so running this
    /// twice lists every name twice.
    /// </summary>
    public void setDesktopToolComboBox(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonDesktopTools localSDT = singletonDesktopTools.dtValues;

      //check to see if we have records
      if (localSDT.lstDesktopTools.Count > 0)
      {
        //there are records
        foreach (libServerInfo.Collectors.LorlaDorDesktopTool myXDT in localSDT.lstDesktopTools)
        {
          // Duplicate names are added as they are. The combo box does not filter them.
          mySIM.cmbDesktopTool.Items.Add(myXDT.Name);
        }
      }
      else
      {
        //no records
        mySIM.cmbDesktopTool.Items.Add("No Desktop Tools");
      }

      //set the combo box's index to 0
      mySIM.cmbDesktopTool.SelectedIndex = 0;

      //redraw the data grid
      mySIM.dGridDesktop.Refresh();
    }

    /// <summary>
    /// Binds the passed version list, not anything held in the singleton, to the
    /// "DesktopViewSource" resource. FindResource throws if that key is missing from the window's
    /// resources.
    /// </summary>
    public void setVersionHistory(ref ServerInfoMain mySIM, List<Version> lstVersion)
    {
      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("DesktopViewSource");

      //set the source to the passed version list
      mySource.Source = lstVersion;

      //redraw the data grid
      mySIM.dGridDesktop.Refresh();
    }
  }

  #endregion

  #region "Adobe tools"

  /// <summary>
  /// Holds three lists of application details and a version for each of them. All of these start
  /// null until a collector sets them.
  /// </summary>
  public sealed class singletonAdobe
  {
    #region "Class constructor"

    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonAdobe() { }

            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonAdobe aValues
    {
      get
      {
        return Nested.myAValues;
      }
    }

    /// <summary>
    /// Same lazy, once-only setup as the other singletons. The empty static constructor is what
    /// delays creation until aValues is first read.
    /// </summary>
    class Nested
    {
      static Nested()
      {
      }
      internal static readonly singletonAdobe myAValues = new singletonAdobe();
    }

    #endregion

    #region "class variables"
    // **** START Class VARIABLE Definition ********** //

    private List<libServerInfo.Collectors.adobeAppDetails> _lstAIS;
    private List<libServerInfo.Collectors.adobeAppDetails> _lstPhotoshop;
    private List<libServerInfo.Collectors.adobeAppDetails> _lstIllustrator;

    /// <summary>
    /// A plain string shown as is on lblLorladorAisVersion. Null leaves the label with no content.
    /// </summary>
    private string _lorladorAIS;

    /// <summary>
    /// Each version is compared against "0.0" in setAdobeObjects. A collector that stores exactly
    /// that value marks the application as not found.
    /// </summary>
    private Version _verAIS;
    private Version _verPhotoshop;
    private Version _verIllustrator;

    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //

    public List<libServerInfo.Collectors.adobeAppDetails> lstAIS
    {
      get { return _lstAIS; }
      set { _lstAIS = value; }
    }

    public List<libServerInfo.Collectors.adobeAppDetails> lstPhotoshop
    {
      get { return _lstPhotoshop; }
      set { _lstPhotoshop = value; }
    }

    public List<libServerInfo.Collectors.adobeAppDetails> lstIllustrator
    {
      get { return _lstIllustrator; }
      set { _lstIllustrator = value; }
    }

    public string lorladorAIS
    {
      get { return _lorladorAIS; }
      set { _lorladorAIS = value; }
    }

    public Version verAIS
    {
      get { return _verAIS; }
      set { _verAIS = value; }
    }

    public Version verPhotoshop
    {
      get { return _verPhotoshop; }
      set { _verPhotoshop = value; }
    }

    public Version verIllustrator
    {
      get { return _verIllustrator; }
      set { _verIllustrator = value; }
    }

    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion
  }

  /// <summary>
  /// Pushes the shared values into the grids and labels. All three lists must be set before
  /// setAdobeObjects runs, because getCurrentVersion walks each one with foreach.
  /// </summary>
  class loadAdobe
  {
    /// <summary>
    /// Main Method
    /// </summary>
    /// <param name="mySIM"></param>
    public void setAdobeObjects(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonAdobe localSA = singletonAdobe.aValues;

      //set List to DataGrid AIS
      setViewSource("AISViewSource", mySIM, localSA.lstAIS);
      // Each grid is refreshed right after its source is replaced, so it does not show rows from
      // an earlier source.
      mySIM.dGridAIS.Refresh();

      //set List to DataGrid Photoshop
      setViewSource("PhotoshopViewSource", mySIM, localSA.lstPhotoshop);
      mySIM.dGridPhotoshop.Refresh();

      //set List to DataGrid Illustrator
      setViewSource("IllustratorViewSource", mySIM, localSA.lstIllustrator);
      mySIM.dGridIllustrator.Refresh();

      //AISfile
      mySIM.lblLorladorAisVersion.Content = localSA.lorladorAIS;

      //CurrentVersion
      mySIM.lblAisCurrent.Content = getCurrentVersion(localSA.lstAIS);
      // Each label gets the name of the first entry flagged CurrentVersion, or an empty string if
      // none is flagged.
      mySIM.lblPhotoshopCurrent.Content = getCurrentVersion(localSA.lstPhotoshop);
      mySIM.lblIllustratorCurrent.Content = getCurrentVersion(localSA.lstIllustrator);

      //Latest Installed Version
      if (localSA.verAIS != new Version("0.0"))
      {
        //record found, therefore let's print to the screen
        mySIM.lblAisVersion.Content = Utilities.Conversions.version2string(localSA.verAIS, 4); 
      }

      // Same not-found rule as above, applied to the second application.
      if (localSA.verPhotoshop != new Version("0.0"))
      {
        //record found, therefore let's print to the screen
        mySIM.lblPhotoshopVersion.Content = Utilities.Conversions.version2string(localSA.verPhotoshop, 4); 
      }

      // Same not-found rule, applied to the third application.
      if (localSA.verIllustrator != new Version("0.0"))
      {
        //record found, therefore let's print to the screen
        mySIM.lblIllustratorVersion.Content = Utilities.Conversions.version2string(localSA.verIllustrator, 4);
      }     
    }

    /// <summary>
    /// Swapping Source on a CollectionViewSource rebinds every grid that uses that resource. The
    /// cast throws if the key names a resource of another type.
    /// </summary>
    private void setViewSource(string strViewSource, ServerInfoMain mySIM, List<libServerInfo.Collectors.adobeAppDetails> myList)
    {
      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource(strViewSource);

      //set the source to the passed list
      mySource.Source = myList;
    }

    /// <summary>
    /// Returns the Name of the first item whose CurrentVersion is true. Later matches are ignored.
    /// An empty list, or one with no flagged item, gives "".
    /// </summary>
    private string getCurrentVersion(List<libServerInfo.Collectors.adobeAppDetails> myList)
    {
      string strReturn = "";

      // A null list throws here, so callers must assign the list first.
      foreach (libServerInfo.Collectors.adobeAppDetails item in myList)
      {
        if (item.CurrentVersion == true)
        {
          strReturn = item.Name;
          // Stopping at the first match means list order decides the result when more than one
          // item is flagged.
          break;
        }
      }

      return strReturn;
    }
  }

  #endregion

  #region "Basic Information tab"

  /// <summary>
  /// Writes the basic system facts to the labels and colours any that fall below the minimums.
  /// </summary>
  public class loadBasicInformation
  {
    /// <summary>
    /// This is a support function used to test if a record is emtpy or not
    /// If emtpy we set the returned value to ""
    /// If not emtpy we use the same value
    /// In this way we can pass records and not trigger nulls to the class which is binding
    /// the values to pass to the end application.  With this you don't have to continuously 
    /// test for nulls/emtpy rows
    /// </summary>
    /// <param name="toTest"></param>
    /// <returns></returns>
    private string testString(string toTest)
    {
      // Null and "" both come back as "". For example, a null osName shows as an empty label and
      // not as null content.
      if (!String.IsNullOrEmpty(toTest))
      {
        return toTest;
      }
      else
      {
        return "";
      }
    }

    /// <summary>
    /// Labels are filled first, then recoloured. Each check sets black as well as red, so running
    /// this again after the values change clears any old red marks.
    /// </summary>
    public void setBasicInformationLabels(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonBasicInformation localSBI = singletonBasicInformation.biValues;

      //Set variables for color determinisation
      System.Windows.Media.Color colorBlack = System.Windows.Media.Colors.Black;
      System.Windows.Media.Color colorRed = System.Windows.Media.Colors.Red;

      #region "Base Labels"
      //Form Labels for system
      mySIM.lblServer.Content = testString(localSBI.serverName);
      mySIM.lblServerType.Content = testString(localSBI.serverType);
      mySIM.lblDomain.Content = testString(localSBI.domainName);
      mySIM.lblOSName.Content = testString(localSBI.osName);
      mySIM.lblOSVersion.Content = testString(localSBI.osVersion);
      mySIM.lblOSServicePack.Content = testString(localSBI.osServicePack);
      // The suffix is always added. cpuCores "8" shows "8 Cores", and a null value shows " Cores".
      mySIM.lblCPU.Content = testString(localSBI.cpuCores) + " Cores";
      // totalRam "16" shows "16 GB". The value is shown as given, with no unit change.
      mySIM.lblRAM.Content = testString(localSBI.totalRam) + " GB";
      mySIM.lblSQL.Content = testString(localSBI.sqlInstance);
      mySIM.lblSQLVersion.Content = testString(localSBI.sqlVersion);
      #endregion

      #region "Verify Minimum Information for OS, processors, RAM and MSSQL Versions"
      //OS Version
      if (Utilities.minTests.osVersion() == true)
      {
        // A true result from the check is treated as a failure, so the value labels and their
        // titles turn red together.
        mySIM.lblOSName.fontColor(colorRed);
        mySIM.lblOSVersion.fontColor(colorRed);
        mySIM.lblOSServicePack.fontColor(colorRed);
        mySIM.lblOSTitle.fontColor(colorRed);
        mySIM.lblOSTitleName.fontColor(colorRed);
        mySIM.lblOSTitleServicePack.fontColor(colorRed); 
        mySIM.lblOSTitleVersion.fontColor(colorRed); 
      }
      else
      {
        mySIM.lblOSName.fontColor(colorBlack);
        mySIM.lblOSVersion.fontColor(colorBlack);
        mySIM.lblOSServicePack.fontColor(colorBlack);
        mySIM.lblOSTitle.fontColor(colorBlack);
        mySIM.lblOSTitleName.fontColor(colorBlack);
        mySIM.lblOSTitleServicePack.fontColor(colorBlack);
        mySIM.lblOSTitleVersion.fontColor(colorBlack);
      }

      //Minimum CPU Cores
      if (Utilities.minTests.minCPU() == true)
      {
        // Red when minCPU() returns true. Both the value and its title are coloured so they stay
        // in step.
        mySIM.lblCPU.fontColor(colorRed);
        mySIM.lblCPUTitle.fontColor(colorRed);
      }
      else
      {
        mySIM.lblCPU.fontColor(colorBlack);
        mySIM.lblCPUTitle.fontColor(colorBlack);
      }

      //Minimum RAM values
      if (Utilities.minTests.minRAM() == true)
      {
        // Same pattern for RAM: true means it fails the minimum.
        mySIM.lblRAM.fontColor(colorRed);
        mySIM.lblRAMTitle.fontColor(colorRed);
      }
      else
      {
        mySIM.lblRAM.fontColor(colorBlack);
        mySIM.lblRAMTitle.fontColor(colorBlack);
      }

      //Minimum SQL Versions
      if (Utilities.minTests.sqlVersion() == true)
      {
        // Same pattern for the SQL version label and its title.
        mySIM.lblSQLVersion.fontColor(colorRed);
        mySIM.lblSQLVersionTitle.fontColor(colorRed);
      }
      else
      {
        mySIM.lblSQLVersion.fontColor(colorBlack);
        mySIM.lblSQLVersionTitle.fontColor(colorBlack);
      }
      #endregion
    }

    /// <summary>
    /// Binds the installed software list to "installedSoftwareBIViewSource". That list starts as an
    /// empty list, so an empty grid is shown and nothing throws if no collector ran.
    /// </summary>
    public void setBasicInformationSoftware(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonBasicInformation localSBI = singletonBasicInformation.biValues;

      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("installedSoftwareBIViewSource");

      //set the source to the installed software list
      mySource.Source = localSBI.lstLorlaDorSoftwareList;

      //redraw the data grid
      mySIM.dGridVersion.Refresh();
    }


    /// <summary>
    /// Binds the IIS site list, which also starts as an empty list, to "iisFoldersBIViewSource".
    /// </summary>
    public void setBasicInformationFolders(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonBasicInformation localSBI = singletonBasicInformation.biValues;

      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("iisFoldersBIViewSource");

      //set the source to the IIS site list
      mySource.Source = localSBI.lstIisAdminSites;

      //redraw the data grid
      mySIM.dGridIisFolder.Refresh();
    }
  }

  /// <summary>
  /// This is the singleton class 
  /// 
  /// </summary>
  public sealed class singletonBasicInformation
  {
    #region "Class constructor"

    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonBasicInformation() {}

            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonBasicInformation biValues
    {
      get
      {
        return Nested.myBiValues;
      }
    }

    /// <summary>
    /// Lazy, once-only setup as in the other singletons, through the empty static constructor.
    /// </summary>
    class Nested
    {
      static Nested()
      {
      }
      internal static readonly singletonBasicInformation myBiValues = new singletonBasicInformation();
    }

    #endregion

    #region "class variables"
    // **** START Class VARIABLE Definition ********** //
    private string _serverName;
    /// <summary>
    /// The text fields start null. testString turns null into "" when they are shown.
    /// </summary>
    private string _serverType;
    private string _domainName;
    private string _osName;
    private string _osVersion;
    private string _osServicePack;
    private string _cpuCores;
    private string _totalRam;
    private string _sqlInstance;
    private string _sqlVersion;

    /// <summary>
    /// This list and the ones below start as empty lists, unlike the lists in the other singletons.
    /// Code reading them before any collector runs sees zero items and does not hit null. A setter
    /// can still put null back.
    /// </summary>
    private List<libServerInfo.Collectors.LorlaDorSoftwareList> _lstLorlaDorSoftwareList = new List<libServerInfo.Collectors.LorlaDorSoftwareList>();
    private List<libServerInfo.Collectors.LorlaDorSoftwareList> _ExcludedLorlaDorSoftwareList = new List<libServerInfo.Collectors.LorlaDorSoftwareList>();

    private List<libServerInfo.Collectors.iisLocalSites> _lstIisAdminSites = new List<libServerInfo.Collectors.iisLocalSites>();

    /// <summary>
    /// The entries here are DirectoryEntry objects, which are disposable. This class holds them but
    /// never disposes them.
    /// </summary>
    private List<System.DirectoryServices.DirectoryEntry> _lstIisAppPools = new List<System.DirectoryServices.DirectoryEntry>();

    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //

    public string serverName
    {
      get { return _serverName; }
      set { _serverName = value; }
    }

    public string serverType
    {
      get { return _serverType; }
      set { _serverType = value; }
    }

    public string domainName
    {
      get { return _domainName; }
      set { _domainName = value; }
    }

    public string osName
    {
      get { return _osName; }
      set { _osName = value; }
    }

    public string osVersion
    {
      get { return _osVersion; }
      set { _osVersion = value; }
    }

    public string osServicePack
    {
      get { return _osServicePack; }
      set { _osServicePack = value; }
    }

    public string cpuCores
    {
      get { return _cpuCores; }
      set { _cpuCores = value; }
    }

    public string totalRam
    {
      get { return _totalRam; }
      set { _totalRam = value; }
    }

    public List<libServerInfo.Collectors.LorlaDorSoftwareList> lstLorlaDorSoftwareList
    {
      get { return _lstLorlaDorSoftwareList; }
      set { _lstLorlaDorSoftwareList = value; }
    }

    public List<libServerInfo.Collectors.LorlaDorSoftwareList> ExcludedLorlaDorSoftwareList
    {
      get { return _ExcludedLorlaDorSoftwareList; }
      set { _ExcludedLorlaDorSoftwareList = value; }
    }

    public List<libServerInfo.Collectors.iisLocalSites> lstIisAdminSites
    {
      get { return _lstIisAdminSites; }
      set { _lstIisAdminSites = value; }
    }

    public List<System.DirectoryServices.DirectoryEntry> lstIisAppPools
    {
      get { return _lstIisAppPools; }
      set { _lstIisAppPools = value; }
    }

    public string sqlInstance
    {
      get { return _sqlInstance; }
      set { _sqlInstance = value; }
    }

    public string sqlVersion
    {
      get { return _sqlVersion; }
      set { _sqlVersion = value; }
    }
    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion
  }



  #endregion

  #region "Database Locations tab"

  /// <summary>
  /// Binds the database location list to the "DatabasesViewSource" grid.
  /// </summary>
  public class loadDatabases
  {
    public void setDatabaseDataGrid(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonDatabases localDB = singletonDatabases.dbValues;

      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("DatabasesViewSource");

      //set the source to the main lstDB... of course after is was populated
      mySource.Source = localDB.lstDatabases;

      //reset the data grid
      mySIM.dGridDatabases.Refresh();
    }
  }

  /// <summary>
  /// Holds the database location list, which is null until a collector sets it.
  /// </summary>
  public sealed class singletonDatabases
  {
    #region "Class constructor"

    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonDatabases() { }

            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonDatabases dbValues
    {
      get
      {
        return Nested.myDbValues;
      }
    }

    class Nested
    {
      static Nested()
      {
      }
      internal static readonly singletonDatabases myDbValues = new singletonDatabases();
    }

    #endregion

    #region "class variables"

    // **** START Class VARIABLE Definition ********** //
    private List<libServerInfo.Collectors.dbLocation> _lstDatabases;

    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //

    public List<libServerInfo.Collectors.dbLocation> lstDatabases
    {
      get { return _lstDatabases; }
      set { _lstDatabases = value; }
    }

    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion
  }

  #endregion

  #region "Drive Locations tab"

  public class loadDriveStats
  {
    /// <summary>
    /// Binds the drive statistics list to the "DiskStatsViewSource" grid.
    /// </summary>
    public void setDriveInformationDataGrid(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonDriveStats localDS = singletonDriveStats.dsValues;

      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("DiskStatsViewSource");

      //set the source to the main DiskStats which will be populated with drive stats from all
      //drives (only processes locally attached; not network shares)
      mySource.Source = localDS.lstDiskStats;

      //refresh the data grid
      mySIM.dGridDiskStats.Refresh();
    }
  }

  /// <summary>
  /// Holds the drive statistics list, which is null until set.
  /// </summary>
  public sealed class singletonDriveStats
  {
    #region "Class constructor"
    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonDriveStats() { }
            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonDriveStats dsValues
    {
      get
      {
        return Nested.myDsValues;
      }
    }

    class Nested
    {
      static Nested()
      {
      }
      internal static readonly singletonDriveStats myDsValues = new singletonDriveStats();
    }

    #endregion

    #region "class variables"

    // **** START Class VARIABLE Definition ********** //
    private List<libServerInfo.Collectors.driveStats> _lstDiskStats;

    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //

    public List<libServerInfo.Collectors.driveStats> lstDiskStats
    {
      get { return _lstDiskStats; }
      set { _lstDiskStats = value; }
    }

    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion
  }

  #endregion

  #region "Components tab"

  public class loadHelicon
  {
    /// <summary>
    /// Copies the stored configuration text and its path into the text block and the label. Null
    /// values leave them blank.
    /// </summary>
    public void setHeliconTextBlock(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonHelicon localH = singletonHelicon.hValues;

      // The whole file content is put into one text block as is.
      mySIM.txtBlkHelicon.Text = localH.strConfFile;

      //file location
      mySIM.lblHelicon.Content = localH.strConfFileLocation;

      //redraw the data grid
      mySIM.dGridComponents.Refresh();
    }
  }

  /// <summary>
  /// Holds the configuration file text and its location as two separate strings. Both are null
  /// until set.
  /// </summary>
  public sealed class singletonHelicon
  {
    #region "Class constructor"

    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonHelicon() { }

            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonHelicon hValues
    {
      get
      {
        return Nested.myHValues;
      }
    }

    class Nested
    {
      static Nested()
      {
      }
      internal static readonly singletonHelicon myHValues = new singletonHelicon();
    }

    #endregion

    #region "class variables"

    // **** START Class VARIABLE Definition ********** //
    //Helicon conf file variables
    private string _strConfFile;
    private string _strConfFileLocation;

    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //

    public string strConfFile
    {
      get { return _strConfFile; }
      set { _strConfFile = value; }
    }

    public string strConfFileLocation
    {
      get { return _strConfFileLocation; }
      set { _strConfFileLocation = value; }
    }

    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion
  }

  /// <summary>
  /// Binds the installed component list to the "ComponentsViewSource" grid.
  /// </summary>
  public class loadInstalledComponents
  {
    /// <summary>
    /// This function is used to set the DataGrid's source to the results
    /// from the function for iterating the registry keys to determine
    /// which LorlaDor products are installed and their respective versions
    /// </summary>
    /// <param name="mySIM"></param>
    public void setInstalledComponentsDataGrid(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonInstalledComponents localIC = singletonInstalledComponents.icValues;

      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("ComponentsViewSource");

      //set the source to the main ig... which will be populated with components found
      mySource.Source = localIC.lstComponents;

      //refresh the data grid
      mySIM.dGridComponents.Refresh();
    }
  }

  /// <summary>
  /// Holds the component list, which is null until a collector sets it.
  /// </summary>
  public sealed class singletonInstalledComponents
  {
    #region "Class constructor"

    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonInstalledComponents() { }

            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonInstalledComponents icValues
    {
      get
      {
        return Nested.myIcValues;
      }
    }

    class Nested
    {
      static Nested()
      {
      }
      internal static readonly singletonInstalledComponents myIcValues = new singletonInstalledComponents();
    }

    #endregion

    #region "class variables"

    // **** START Class VARIABLE Definition ********** //
    private List<libServerInfo.Collectors.LorlaDorSoftwareComponent> _lstComponents;


    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //

    public List<libServerInfo.Collectors.LorlaDorSoftwareComponent> lstComponents
    {
      get { return _lstComponents; }
      set { _lstComponents = value; }
    }


    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion

  }

  #endregion

  #region "Key Activations tab"

  /// <summary>
  /// Binds the key activation list to the "KeyActivationsViewSource" grid.
  /// </summary>
  public class loadKeyActivations
  {
    public void setKeyActivationsDataGrid(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonKeyActivations localKA = singletonKeyActivations.kaValues;

      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("KeyActivationsViewSource");

      //set the source to the key activation list
      mySource.Source = localKA.lstKeyActivations;

      //reset the data grid
      mySIM.dGridKeyActivations.Refresh();
    }
  }

  /// <summary>
  /// Holds the activation list, which is null until set.
  /// </summary>
  public sealed class singletonKeyActivations
  {
    #region "Class constructor"

    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonKeyActivations() { }

            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonKeyActivations kaValues
    {
      get
      {
        return Nested.myKaValues;
      }
    }

    class Nested
    {
      static Nested()
      {
      }
      internal static readonly singletonKeyActivations myKaValues = new singletonKeyActivations();
    }

    #endregion

    #region "class variables"

    // **** START Class VARIABLE Definition ********** //
    private List<libServerInfo.Collectors.activeKey> _lstKeyActivations;


    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //

    public List<libServerInfo.Collectors.activeKey> lstKeyActivations
    {
      get { return _lstKeyActivations; }
      set { _lstKeyActivations = value; }
    }

    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion

  }

  #endregion

  #region "Network tab"

  /// <summary>
  /// Fills the network widgets. The DNS, IP and gateway methods take their lists as arguments and
  /// do not read them from the singleton.
  /// </summary>
  public class loadNetwork
  {
    /// <summary>
    /// lstInterface must be set before this runs, because foreach over null throws. Names are
    /// appended, so running it twice repeats them.
    /// </summary>
    public void setNetworkComboBox(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonNetwork localNWK = singletonNetwork.nValues;

      // Interfaces that are not up are skipped, so the combo box may hold fewer names than the
      // list, or none at all.
      foreach (libServerInfo.Collectors.interfaceSettings item in localNWK.lstInterface)
      {
        //only add to drop down if the interface is confirmed 'up'
        if (item.status == "Up")
        {
          // Only the name is stored. Other code must look up the settings by this name again.
          mySIM.cmbInterface.Items.Add(item.name);
        }
      }

      //set the combo box's index to 0
      mySIM.cmbInterface.SelectedIndex = 0; 
      
      //redraw the data grid
      mySIM.dGridComponents.Refresh();
    }

    /// <summary>
    /// this function is used to set the DataGrid's source to the results
    /// from the function for iterating the registry keys to determine
    /// which DNS servers are setup 
    /// </summary>
    /// <param name="mySIM"></param>
    public void setNetworkDNS(ref ServerInfoMain mySIM, List<string> lstDNS)
    {
      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("NetworkDNSViewSource");

      //set the source to the DNS server list
      mySource.Source = lstDNS;
     
      //redraw the data grid
      mySIM.dGridDNS.Refresh();
    }

    /// <summary>
    /// this function is used to set the DataGrid's source to the results
    /// from the function for iterating the registry keys to determine
    /// what IP and Subnet Masks are setup 
    /// </summary>
    /// <param name="mySIM"></param>
    public void setNetworkIPSubnet(ref ServerInfoMain mySIM, List<libServerInfo.Collectors.ipSubnetPair> lstIPSubnet)
    {
      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("NetworkIPSubnetViewSource");

      //set the source to the main ig... which will be populated with subnet pairs found
      mySource.Source = lstIPSubnet;

      //redraw the data grid
      mySIM.dGridIPSubnet.Refresh();
    }

    /// <summary>
    /// this function is used to set the DataGrid's source to the results
    /// from the function for iterating the registry keys to determine
    /// what Gateway Addresses are setup 
    /// </summary>
    /// <param name="mySIM"></param>
    public void setNetworkGateway(ref ServerInfoMain mySIM, List<string> lstGateway)
    {
      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("NetworkGatewayViewSource");

      //set the source to the gateway list
      mySource.Source = lstGateway;

      //redraw the data grid
      mySIM.dGridGateway.Refresh();
    }
  }

  /// <summary>
  /// Holds the interface list, which is null until set.
  /// </summary>
  public sealed class singletonNetwork
  {
    #region "Class constructor"

    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonNetwork() { }

            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonNetwork nValues
    {
      get
      {
        return Nested.myNValues;
      }
    }

    class Nested
    {
      static Nested()
      {
      }
      internal static readonly singletonNetwork myNValues = new singletonNetwork();
    }

    #endregion

    #region "class variables"
    // **** START Class VARIABLE Definition ********** //
        
    //interface details
    private List<libServerInfo.Collectors.interfaceSettings> _lstInterface;


    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //


    public List<libServerInfo.Collectors.interfaceSettings> lstInterface
    {
      get { return _lstInterface; }
      set { _lstInterface = value; }
    }

    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion
  }

  #endregion

    #region "Path Locators tab"

  /// <summary>
  /// Binds the path location list to the "PathLocatorsViewSource" grid.
  /// </summary>
  public class loadPathLocators
  {
    public void setPathLocatorsDataGrid(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonPathLocaters localPL = singletonPathLocaters.plValues;

      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("PathLocatorsViewSource");

      //set the source to the main lstPL... of course after is was populated
      mySource.Source = localPL.lstPathLocaters;

      //reset the data grid
      mySIM.dGridPathLocators.Refresh();
    }
  }

  /// <summary>
  /// Holds the path location list, which is null until set.
  /// </summary>
  public sealed class singletonPathLocaters
  {
    #region "Class constructor"

    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonPathLocaters() { }

            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonPathLocaters plValues
    {
      get
      {
        return Nested.myPlValues;
      }
    }

    class Nested
    {
      static Nested()
      {
      }
      internal static readonly singletonPathLocaters myPlValues = new singletonPathLocaters();
    }

    #endregion

    #region "class variables"

    // **** START Class VARIABLE Definition ********** //
    private List<libServerInfo.Collectors.pathLocation> _lstPathLocaters;


    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //

    public List<libServerInfo.Collectors.pathLocation> lstPathLocaters
    {
      get { return _lstPathLocaters; }
      set { _lstPathLocaters = value; }
    }

    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion

  }

  #endregion

  #region "RURL Wizard tab"

  /// <summary>
  /// Binds the wizard settings to the "rurlWizardViewSource" grid.
  /// </summary>
  public class loadRURLWizard
  {
    public void setRurlWizardDataGrid(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonRURLWizard localRW = singletonRURLWizard.rwValues;

      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("rurlWizardViewSource");

      //set the source to the wizard settings list
      mySource.Source = localRW.lstRurlWizardItems;

      //reset the data grid
      mySIM.dGridRurlWizard.Refresh();
    }
  }

  /// <summary>
  /// Holds the wizard settings list, which is null until set.
  /// </summary>
  public sealed class singletonRURLWizard
  {
    #region "Class constructor"

    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonRURLWizard() { }

            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonRURLWizard rwValues
    {
      get
      {
        return Nested.myRwValues;
      }
    }

    class Nested
    {
      static Nested()
      {
      }
      internal static readonly singletonRURLWizard myRwValues = new singletonRURLWizard();
    }

    #endregion

    #region "class variables"
    // **** START Class VARIABLE Definition ********** //
    private List<libServerInfo.Collectors.rurlWizardSetting> _lstRurlWizardItems;


    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //


    public List<libServerInfo.Collectors.rurlWizardSetting> lstRurlWizardItems
    {
      get { return _lstRurlWizardItems; }
      set { _lstRurlWizardItems = value; }
    }

    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion
  }

  #endregion

  #region "uStore Basic tab"

  /// <summary>
  /// Binds the store item list to the "uStoreBasicViewSource" grid.
  /// </summary>
  public class loaduStoreBasic
  {
    public void setuStoreBasicDataGrid(ref ServerInfoMain mySIM)
    {
      //singleton class
      singletonuStoreBasic localUB = singletonuStoreBasic.ubValues;

      //binding resource to pull from datagrid table definition
      CollectionViewSource mySource = (CollectionViewSource)mySIM.FindResource("uStoreBasicViewSource");

      //set the source to the store item list
      mySource.Source = localUB.lstuStoreItems;

      //reset the data grid
      mySIM.dGriduStoreBasic.Refresh();
    }
  }

  /// <summary>
  /// Holds the store item list, which is null until set. It uses the same lazy, once-only nested
  /// setup as the rest.
  /// </summary>
  public sealed class singletonuStoreBasic
  {
    #region "Class constructor"

    /// <summary>
    /// Private class constructor
    /// </summary>
    private singletonuStoreBasic() { }

            #endregion

    #region "Singleton class implementation"

    // singleton class implementation

    public static singletonuStoreBasic ubValues
    {
      get
      {
        return Nested.myUbValues;
      }
    }

    class Nested
    {
      static Nested()
      {
      }
      internal static readonly singletonuStoreBasic myUbValues = new singletonuStoreBasic();
    }

    #endregion

    #region "class variables"
    // **** START Class VARIABLE Definition ********** //

    private List<libServerInfo.Collectors.uStoreItem> _lstuStoreItems;


    // **** END Class VARIABLE Definition ********** //

    #endregion

    #region "class getters/setters"
    // **** START Getter/Setter bindings for Class variables definitions ********** //

    public List<libServerInfo.Collectors.uStoreItem> lstuStoreItems
    {
      get { return _lstuStoreItems; }
      set { _lstuStoreItems = value; }
    }

    // **** END Getter/Setter bindings for Class variables definitions ********** //

    #endregion
  }

  #endregion

}
