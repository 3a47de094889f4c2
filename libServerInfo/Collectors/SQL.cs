using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.Win32;

namespace libServerInfo.Collectors
{
    /// <summary>
    /// A database on one of this machine's SQL Server instances, read with the current Windows
    /// login (integrated security). No method throws; with no instance holding the database, or
    /// none that answers, the lists are empty and the version is empty.
    /// </summary>
    public class SQL
    {
        private const string strNoDatabase = "No database";

        /// <summary>
        /// Creates the helper for a database, "XMPDB2" or "uStore", or "" for the server itself,
        /// and finds the instance that holds it.
        /// </summary>
        public SQL(string database)
        {
            dbKey = database;
            instance = getInstance(dbKey, false);
        }

        /// <summary>
        /// The database this helper was made for.
        /// </summary>
        public string dbKey { get; set; }

        /// <summary>
        /// The instance holding dbKey, "No database" when none does.
        /// </summary>
        public string instance { get; set; }

        /// <summary>
        /// The first local instance that holds the database named key ("" takes the first that
        /// answers). With checkAdmin only an instance where the current Windows login is sysadmin
        /// counts, so the answer also tells whether it is. "No database" when none qualifies.
        /// </summary>
        public string getInstance(string key, bool checkAdmin)
        {
            foreach (string myInstance in localInstances())
            {
                List<int> myFound = query(myInstance, "master",
                    "SELECT CASE WHEN (@db = '' OR DB_ID(@db) IS NOT NULL) AND (@admin = 0 OR IS_SRVROLEMEMBER('sysadmin') = 1) THEN 1 ELSE 0 END",
                    myRecord => myRecord.GetInt32(0),
                    new SqlParameter("@db", key), new SqlParameter("@admin", checkAdmin));
                if (myFound.Contains(1))
                {
                    return myInstance;
                }
            }
            return strNoDatabase;
        }

        /// <summary>
        /// The instance's edition, product version and level.
        /// </summary>
        public sqlVersion version()
        {
            return query(instance, "master", "SELECT SERVERPROPERTY('Edition'), SERVERPROPERTY('ProductVersion'), SERVERPROPERTY('ProductLevel')",
                myRecord => new sqlVersion { Edition = text(myRecord, 0), Version = text(myRecord, 1), Level = text(myRecord, 2) }).FirstOrDefault() ?? new sqlVersion();
        }

        /// <summary>
        /// Every database file of the instance with its size in MB. When the instance answers but
        /// shows this login no files, one entry says so.
        /// </summary>
        public List<dbLocation> parseDBs()
        {
            List<dbLocation> myFiles = query(instance, "master", "SELECT DB_NAME(database_id), size * 8 / 1024.0, physical_name FROM sys.master_files ORDER BY 1, 3",
                myRecord => new dbLocation { Name = text(myRecord, 0), Size = Convert.ToDouble(myRecord.GetValue(1)), File = text(myRecord, 2) });
            if (myFiles.Count == 0 && instance != strNoDatabase)
            {
                myFiles.Add(new dbLocation { Name = "No database files readable with this login" });
            }
            return myFiles;
        }

        public List<LorlaDorSoftwareComponent> parseComponents()
        {
            return query(instance, dbKey, "SELECT ComponentName, ServerName, Build, InstallDate FROM dbo.Components ORDER BY ComponentName",
                myRecord => new LorlaDorSoftwareComponent { Name = text(myRecord, 0), Server = text(myRecord, 1), Build = text(myRecord, 2), Date = text(myRecord, 3) });
        }

        public List<LorlaDorSoftwareComponentsByServer> parseComponentsByServer()
        {
            return query(instance, dbKey, "SELECT ServerName, ComponentName FROM dbo.Components ORDER BY ServerName, ComponentName",
                myRecord => new LorlaDorSoftwareComponentsByServer { ServerName = text(myRecord, 0), ComponentName = text(myRecord, 1) });
        }

        public List<activeKey> keyActivations()
        {
            return query(instance, dbKey, "SELECT LicenseKey, OwnershipDate, OwnerName, Component, Value, UsedValue, Active, InstallDate, ExpirationDate FROM dbo.KeyActivations",
                myRecord => new activeKey
                {
                    key = text(myRecord, 0), oDate = text(myRecord, 1), oName = text(myRecord, 2), component = text(myRecord, 3), value = text(myRecord, 4),
                    used = text(myRecord, 5), active = text(myRecord, 6), iDate = text(myRecord, 7), expiration = text(myRecord, 8)
                });
        }

        public List<pathLocation> parsePathLocators()
        {
            return query(instance, dbKey, "SELECT Name, Value FROM dbo.PathLocator ORDER BY Name",
                myRecord => new pathLocation { Name = text(myRecord, 0), Value = text(myRecord, 1) });
        }

        public List<XMPDB2Patches> parseXMPDB2Patches()
        {
            return query(instance, dbKey, "SELECT PatchID, Description, CreatedForVersion, DateModified FROM dbo.Patches ORDER BY DateModified",
                myRecord => new XMPDB2Patches { PatchId = text(myRecord, 0), Description = text(myRecord, 1), CreatedForVersion = text(myRecord, 2), DateModified = text(myRecord, 3) });
        }

        public List<uStoreItem> parseuStore()
        {
            return query(instance, dbKey, "SELECT Name, Value FROM dbo.Config ORDER BY Name",
                myRecord => new uStoreItem { Name = text(myRecord, 0), Value = text(myRecord, 1) });
        }

        /// <summary>
        /// This machine's SQL Server instances as connection names, from the registry's
        /// Instance Names\SQL key (MSSQLSERVER is the default instance).
        /// </summary>
        internal static List<string> localInstances()
        {
            List<string> myInstances = new List<string>();
            try
            {
                using (RegistryKey myKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL"))
                {
                    foreach (string myName in myKey == null ? new string[0] : myKey.GetValueNames())
                    {
                        myInstances.Add(myName == "MSSQLSERVER" ? Environment.MachineName : Environment.MachineName + @"\" + myName);
                    }
                }
            }
            catch (Exception)
            {
            }
            return myInstances;
        }

        /// <summary>
        /// Runs one query on a database of an instance and reads each row; an instance or query
        /// that fails gives the rows read so far.
        /// </summary>
        private static List<T> query<T>(string server, string database, string sql, Func<IDataRecord, T> read, params SqlParameter[] parameters)
        {
            List<T> myRows = new List<T>();
            if (server == strNoDatabase)
            {
                return myRows;
            }
            try
            {
                SqlConnectionStringBuilder myBuilder = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = database, IntegratedSecurity = true, ConnectTimeout = 5 };
                using (SqlConnection myConnection = new SqlConnection(myBuilder.ConnectionString))
                using (SqlCommand myCommand = new SqlCommand(sql, myConnection))
                {
                    myCommand.Parameters.AddRange(parameters);
                    myConnection.Open();
                    using (SqlDataReader myReader = myCommand.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            myRows.Add(read(myReader));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return myRows;
        }

        private static string text(IDataRecord record, int index)
        {
            return record.IsDBNull(index) ? "" : Convert.ToString(record.GetValue(index)).Trim();
        }
    }
}
