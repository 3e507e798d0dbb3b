/*
 * Network item for one computer, identified by an address and a NetBIOS name, both marked for
 * serialization. ToString shows the NetBIOS name when there is one and otherwise the address.
 * TextInfo writes the COMPUTER-tagged text that NetworkItem.Build dispatches on.
 */
using System;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace NativeLibrary
{
    public partial class NetComputerItem : NetworkItem
    {
        private string _netAddress;
        private string _netBiosName;

        public string DomainName;
        public bool FromIpRange;

        [SerializeProperty]
        public virtual string NetAddress
        {
            get { return _netAddress; }
            set { _netAddress = value; }
        }

        [SerializeProperty]
        public virtual string NetBIOSName
        {
            get { return _netBiosName; }
            set { _netBiosName = value; }
        }

        public override string ToString()
        {
            string name;
            if (String.IsNullOrEmpty(NetBIOSName))
            {
                name = NetAddress;
            }
            else
            {
                name = NetBIOSName;
            }
            return name;
        }

        public override string TextInfo
        {
            get
            {
                return String.Format("COMPUTER:{0}:{1}", NetAddress, NetBIOSName);
            }
        }

        public override int ItemType
        {
            // Constant type code, distinct from the codes of the other three item classes.
            get { return 0; }
        }
    }
}
