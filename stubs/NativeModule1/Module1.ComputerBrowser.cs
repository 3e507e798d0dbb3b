// Stands in for the Windows native module (Module1 of the C++/CLI NativeLibrary): its computer
// browser, which walked the domains, organizational units and computers of the Windows network.
// This stand-in knows the one computer it runs on: its name, its DNS domain (or WORKGROUP when it
// has none) and its host name. Its directory is the data file of the server stand-in
// (stubs/UserLockServer/UserLockServer.xml), whose users, computers and accounts name their OUs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Xml;

namespace NativeLibrary
{
    public static unsafe partial class Module1
    {
        /// <summary>Window of the browse form, given by ComputerBrowser.BrowserWindow.</summary>
        public static void* hBrowserWindow;

        /// <summary>
        /// Browsing here is done at once when asked, so no browse is ever left running: 1 from the start.
        /// </summary>
        public static int bIsBrowsingFinished = 1;

        /// <summary>Depth of the directory search; held for the callers, there is no directory here.</summary>
        public static uint AdSearchLevel;

        /// <summary>Entries {domain path, NetBIOS name, network address}; null until browsed.</summary>
        static List<string[]> _BrowsedComputers;

        public static void InitComputerBrowser()
        {
            var computers = new List<string[]>();
            computers.Add(new string[] { LocalDomainName, Environment.MachineName, LocalHostName });
            _BrowsedComputers = computers;
            bIsBrowsingFinished = 1;
        }

        public static void UninitComputerBrowser()
        {
            _BrowsedComputers = null;
        }

        /// <summary>
        /// The computers found, each {domain path, NetBIOS name, network address}. Every source
        /// (directory, network neighbourhood) leads to the same single computer here.
        /// </summary>
        public static List<string[]> GetComputerTree(int source)
        {
            if (_BrowsedComputers == null)
                InitComputerBrowser();
            return new List<string[]>(_BrowsedComputers);
        }

        /// <summary>
        /// Canonical path to distinguished name of each organizational unit of the directory, its
        /// parent units included: "example.local/Sales/East" to "OU=East,OU=Sales,DC=example,DC=local".
        /// </summary>
        public static SortedList<string, string> GetOrganizationalUnits()
        {
            var units = new SortedList<string, string>();
            string file = DirectoryFile;
            if (file == null)
                return units;
            var document = new XmlDocument();
            document.Load(file);
            foreach (XmlNode name in document.SelectNodes("//@ou | //Account[@type='OU']/@name"))
            {
                string[] parts = name.Value.Split(',').Select(p => p.Trim()).ToArray();
                string domain = string.Join(".", parts.Where(p => p.StartsWith("DC=", StringComparison.OrdinalIgnoreCase)).Select(p => p.Substring(3)));
                for (int i = 0; i < parts.Length && parts[i].StartsWith("OU=", StringComparison.OrdinalIgnoreCase); i++)
                {
                    string path = domain + "/" + string.Join("/", parts.Skip(i).TakeWhile(p => p.StartsWith("OU=", StringComparison.OrdinalIgnoreCase)).Reverse().Select(p => p.Substring(3)));
                    units[path] = string.Join(",", parts.Skip(i));
                }
            }
            return units;
        }

        /// <summary>The server stand-in's data file, looked for above the program's folder; null when none.</summary>
        static string DirectoryFile
        {
            get
            {
                for (var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); folder != null; folder = folder.Parent)
                {
                    string file = Path.Combine(folder.FullName, "stubs", "UserLockServer", "UserLockServer.xml");
                    if (File.Exists(file))
                        return file;
                }
                return null;
            }
        }

        /// <summary>
        /// Adds the computers of a domain (as NetServerEnum did); false when the domain is not
        /// the one of this computer.
        /// </summary>
        public static bool NetServerEnum(string domainName, List<string> computers)
        {
            if (!string.Equals(domainName, LocalDomainName, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(domainName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return false;
            computers.Add(Environment.MachineName);
            return true;
        }

        /// <summary>DNS domain of this computer in capitals, or WORKGROUP when it has none.</summary>
        public static string LocalDomainName
        {
            get
            {
                string domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                return string.IsNullOrEmpty(domain) || domain == "(none)" ? "WORKGROUP" : domain.ToUpperInvariant();
            }
        }

        /// <summary>Full host name of this computer, its name when the resolver does not know it.</summary>
        public static string LocalHostName
        {
            get
            {
                try
                {
                    return Dns.GetHostEntry(Environment.MachineName).HostName;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    return Environment.MachineName;
                }
            }
        }
    }
}
