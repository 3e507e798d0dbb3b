namespace NativeLibrary
{
    public partial class NetComputerItem
    {
        /// <summary>
        /// A computer known by its address only (typed name or IP address); it has no NetBIOS name.
        /// </summary>
        public NetComputerItem(string netAddress)
        {
            _netAddress = netAddress;
        }

        /// <summary>
        /// Arguments in the order of TextInfo: address first, then NetBIOS name.
        /// </summary>
        public NetComputerItem(string netAddress, string netBIOSName)
        {
            _netAddress = netAddress;
            _netBiosName = netBIOSName;
        }
    }
}
