/*
 * Network item for an inclusive IPv4 range kept as two dotted strings. The Ipv4From and Ipv4To
 * properties convert the strings to packed integers on each read.
 */
using System;

namespace NativeLibrary
{
    public partial class NetIpRangeItem : NetworkItem
    {
        public string IpFrom;
        public string IpTo;

        public override string ToString()
        {
            return IpFrom + "-" + IpTo;
        }

        public override string TextInfo
        {
            get { return String.Format("IPRANGE:{0}:{1}", IpFrom, IpTo); }
        }

        public override int ItemType
        {
            get { return 3; }
        }

        public int Ipv4From
        {
            get { return StringIpToInt(IpFrom); }
        }

        public int Ipv4To
        {
            get { return StringIpToInt(IpTo); }
        }

        public static int StringIpToInt(string stringIp)
        {
            int result = 0;
            string[] octets = stringIp.Split(new char[] { '.' });
            if (octets.Length == 4)
            {
                int shift = 0;
                for (int index = 3; index > -1; index--)
                {
                    result = result | (Convert.ToInt32(octets[index]) << shift);
                    shift = shift + 8;
                }
            }
            return result;
        }
    }
}
