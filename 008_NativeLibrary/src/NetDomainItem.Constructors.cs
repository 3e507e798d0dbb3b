namespace NativeLibrary
{
    public partial class NetDomainItem
    {
        /// <summary>
        /// A domain known by its NetBIOS name only.
        /// </summary>
        public NetDomainItem(string netBIOSName) : this(netBIOSName, null)
        {
        }

        /// <summary>
        /// Arguments in the order of TextInfo: NetBIOS name, then FQDN.
        /// </summary>
        public NetDomainItem(string netBIOSName, string fqdn)
        {
            NetBIOSName = netBIOSName;
            FQDN = fqdn;
        }
    }
}
