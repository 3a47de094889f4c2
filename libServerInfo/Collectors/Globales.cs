using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace libServerInfo.Collectors
{
    /// <summary>
    /// Which LorlaDor components are on this machine, and the server type the window works out
    /// from them. Each Exists member is the name of the service (or instance, or ProgID) that
    /// shows the component, null when it is absent. The services are read once, on first use;
    /// the runtime runs the type initializer once even when two tasks ask at the same time.
    /// </summary>
    public static class Globales
    {
        private static readonly List<LorlaDorService> lstServices = new LorlaDor().getLorladorServices();
        private static readonly string strSqlInstance = SQL.localInstances().FirstOrDefault();
        private static readonly string strPhotoshop = registeredProgId("Photoshop.Application");

        public static string ExistsQueueMgrService { get { return findService("QueueMgr"); } }
        public static string ExistsXMPServiceINDD { get { return findService("INDD"); } }
        public static string ExistsXMPServiceXLIM { get { return findService("XLIM"); } }
        public static string ExistsEmail { get { return findService("Email"); } }
        public static string ExistsLorlaDorCircleAgent { get { return findService("CircleAgent"); } }
        public static string ExistsTracking { get { return findService("Tracking"); } }
        public static string ExistsUStore { get { return findService("uStore", "Proxy"); } }
        public static string ExistsUStoreStaging { get { return findService("uStoreStaging"); } }
        public static string ExistsUStoreProxy { get { return findService("uStoreProxy"); } }
        public static string ExistsLorlaDorServiceMngSWF { get { return findService("SWF"); } }
        public static string ExistsFFC { get { return findService("FFC"); } }
        public static string ExistsMC { get { return findService("MCService"); } }
        /// <summary>
        /// The first local SQL Server instance.
        /// </summary>
        public static string ExistsSQL { get { return strSqlInstance; } }
        /// <summary>
        /// Photoshop's COM ProgID, which uImage drives, when it is registered.
        /// </summary>
        public static string ExistsPhotoshop { get { return strPhotoshop; } }

        public static string ExistsServerType { get; set; }
        public static string ExistsServerTypeDetails { get; set; }

        /// <summary>
        /// The first LorlaDor service whose name or display name, spaces left out, holds keyword
        /// and not except.
        /// </summary>
        private static string findService(string keyword, string except = null)
        {
            foreach (LorlaDorService myService in lstServices)
            {
                string myNames = (myService.serviceName + " " + myService.displayName).Replace(" ", "");
                if (myNames.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0
                    && (except == null || myNames.IndexOf(except, StringComparison.OrdinalIgnoreCase) < 0))
                {
                    return myService.serviceName;
                }
            }
            return null;
        }

        private static string registeredProgId(string progId)
        {
            try
            {
                using (RegistryKey myKey = Registry.ClassesRoot.OpenSubKey(progId))
                {
                    return myKey == null ? null : progId;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
