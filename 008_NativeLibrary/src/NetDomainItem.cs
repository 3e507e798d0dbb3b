/*
 * Network item for a domain. ToString prefers the NetBIOS name and falls back to the FQDN.
 * TextInfo writes the DOMAIN-tagged form that Build parses.
 */
using System;

namespace NativeLibrary
{
    public partial class NetDomainItem : NetworkItem
    {
        public string NetBIOSName;
        public string FQDN;

        public override string ToString()
        {
            string name;

            if (String.IsNullOrEmpty(NetBIOSName))
            {
                name = FQDN;
            }
            else
            {
                name = NetBIOSName;
            }
            return name;
        }

        public override string TextInfo
        {
            // The NetBIOS name comes first and the FQDN second; a null part formats as empty text.
            get { return String.Format("DOMAIN:{0}:{1}", NetBIOSName, FQDN); }
        }

        public override int ItemType
        {
            get { return 1; }
        }
    }
}
