using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace libServerInfo.Collectors
{
    /// <summary>
    /// Facts about the operating system: names, version and sizes from WMI, drives from
    /// DriveInfo and adapters from System.Net.NetworkInformation. No method throws; a source that
    /// cannot answer gives "" or an empty list.
    /// </summary>
    public class OS
    {
        private const double dblBytesPerGB = 1024.0 * 1024.0 * 1024.0;

        public string serverName()
        {
            return firstValue("Win32_OperatingSystem", "CSName");
        }

        public string domainName()
        {
            return firstValue("Win32_ComputerSystem", "Domain");
        }

        public string osName()
        {
            return firstValue("Win32_OperatingSystem", "Caption");
        }

        /// <summary>
        /// The version as Version.Parse reads it (minTests parses it); "0.0" when WMI cannot answer.
        /// </summary>
        public string osVersion()
        {
            string myVersion = firstValue("Win32_OperatingSystem", "Version");
            return myVersion == "" ? "0.0" : myVersion;
        }

        public string osServicePack()
        {
            return firstValue("Win32_OperatingSystem", "CSDVersion");
        }

        /// <summary>
        /// The physical cores of all processors as a whole number; "0" when WMI cannot answer.
        /// </summary>
        public string cpuCore()
        {
            return Wmi.rows("Win32_Processor", "NumberOfCores").Sum(myRow => Int32.Parse(myRow[0])).ToString();
        }

        /// <summary>
        /// The physical memory in whole GB; "0" when WMI cannot answer.
        /// </summary>
        public string totalRam()
        {
            return Wmi.rows("Win32_ComputerSystem", "TotalPhysicalMemory").Sum(myRow => Math.Round(UInt64.Parse(myRow[0]) / dblBytesPerGB)).ToString("0");
        }

        /// <summary>
        /// The local drives that are ready, not network shares.
        /// </summary>
        public List<driveStats> getDriveStats()
        {
            List<driveStats> myDrives = new List<driveStats>();
            try
            {
                foreach (DriveInfo myDrive in DriveInfo.GetDrives())
                {
                    // A drive that cannot be read is left out, not the whole list.
                    try
                    {
                        if (myDrive.DriveType == DriveType.Network || !myDrive.IsReady || myDrive.TotalSize == 0)
                        {
                            continue;
                        }
                        double myTotal = myDrive.TotalSize / dblBytesPerGB;
                        double myFree = myDrive.TotalFreeSpace / dblBytesPerGB;
                        myDrives.Add(new driveStats
                        {
                            drive = myDrive.Name,
                            volume = myDrive.VolumeLabel ?? "",
                            format = myDrive.DriveFormat ?? "",
                            deviceType = myDrive.DriveType,
                            totalSize = myTotal,
                            freeSpace = myFree,
                            freePercent = myFree / myTotal * 100
                        });
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            return myDrives;
        }

        /// <summary>
        /// Every network adapter with its DNS servers, IPv4 address and mask pairs and gateways.
        /// </summary>
        public List<interfaceSettings> getNetworkConfig()
        {
            List<interfaceSettings> myAdapters = new List<interfaceSettings>();
            try
            {
                foreach (NetworkInterface myAdapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    try
                    {
                        IPInterfaceProperties myProperties = myAdapter.GetIPProperties();
                        myAdapters.Add(new interfaceSettings
                        {
                            name = myAdapter.Name,
                            description = myAdapter.Description ?? "",
                            type = myAdapter.NetworkInterfaceType.ToString(),
                            status = myAdapter.OperationalStatus.ToString(),
                            mac = myAdapter.GetPhysicalAddress().ToString(),
                            suffix = myProperties.DnsSuffix ?? "",
                            dns = myProperties.DnsAddresses.Select(myAddress => myAddress.ToString()).ToList(),
                            ipSubPair = myProperties.UnicastAddresses
                                .Where(myAddress => myAddress.Address.AddressFamily == AddressFamily.InterNetwork)
                                .Select(myAddress => new ipSubnetPair { ip = myAddress.Address.ToString(), subnet = myAddress.IPv4Mask.ToString() })
                                .ToList(),
                            gateway = myProperties.GatewayAddresses.Select(myGateway => myGateway.Address.ToString()).ToList()
                        });
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            return myAdapters;
        }

        private string firstValue(string wmiClass, string property)
        {
            return Wmi.rows(wmiClass, property).Select(myRow => myRow[0]).FirstOrDefault() ?? "";
        }
    }
}
