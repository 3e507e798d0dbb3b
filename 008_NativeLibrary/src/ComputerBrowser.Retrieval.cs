using System;
using System.Collections.Generic;

namespace NativeLibrary
{
    public partial class ComputerBrowser
    {
        /// <summary>
        /// Adds the computer names of a domain to computerList. A domain that cannot be reached
        /// raises DomainException step 0 (no domain controller found).
        /// </summary>
        public static void RetrieveComputerFromDomain(string domainName, List<string> computerList)
        {
            if (!Module1.NetServerEnum(domainName, computerList))
            {
                // ERROR_NO_SUCH_DOMAIN
                throw new DomainException(0, domainName, 1355);
            }
        }

        /// <summary>
        /// Computers browsed from the given source, keyed by "domain path/NetBIOS name"; each
        /// item's DomainName is its slash-separated domain path.
        /// </summary>
        public static SortedList<String, NetComputerItem> GetComputerTree(int source)
        {
            var computers = new SortedList<String, NetComputerItem>();
            foreach (string[] entry in Module1.GetComputerTree(source))
            {
                var item = new NetComputerItem(entry[2], entry[1]);
                item.DomainName = entry[0];
                computers[entry[0] + "/" + entry[1]] = item;
            }
            return computers;
        }

        /// <summary>
        /// Organizational units: slash-separated canonical path to distinguished name.
        /// </summary>
        public static SortedList<String, String> GetOrganizationalUnits()
        {
            return Module1.GetOrganizationalUnits();
        }
    }
}
