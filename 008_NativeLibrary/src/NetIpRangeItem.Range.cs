using System;

namespace NativeLibrary
{
    public partial class NetIpRangeItem
    {
        public NetIpRangeItem(string ipFrom, string ipTo)
        {
            IpFrom = ipFrom;
            IpTo = ipTo;
        }

        /// <summary>
        /// Reverse of StringIpToInt: the highest byte is the first octet, e.g. 0x0A000001 gives "10.0.0.1".
        /// </summary>
        public static string Ipv4ToString(int ip)
        {
            return String.Format("{0}.{1}.{2}.{3}", (ip >> 24) & 0xFF, (ip >> 16) & 0xFF, (ip >> 8) & 0xFF, ip & 0xFF);
        }
    }
}
