/*
 * Holds a subnet address and mask as plain strings. They come either as separate values or from
 * one "ip/mask" string. SubNetKey and ToString produce that same "ip/mask" text, so a key passed
 * back to the string constructor gives the same pair.
 */
using System;

namespace NativeLibrary
{
    public class SubNet
    {
        public string _SubnetIp;
        public string _SubnetMask;

        public SubNet(string subnetIp, string subnetMask)
        {
            _SubnetIp = subnetIp;
            _SubnetMask = subnetMask;
        }

        public SubNet(string subNet)
        {
            string[] parts;
            char[] separators = new char[1];
            separators[0] = '/';
            parts = subNet.Split(separators);
            if (parts.Length == 2)
            {
                _SubnetMask = parts[1];
                _SubnetIp = parts[0];
            }
        }

        public string SubnetIp
        {
            get { return _SubnetIp; }
            set { _SubnetIp = value; }
        }

        public string SubnetMask
        {
            get { return _SubnetMask; }
            set { _SubnetMask = value; }
        }

        /// <summary>
        /// Null parts format as empty text, so an unparsed subnet yields "/".
        /// </summary>
        public string SubNetKey
        {
            get { return String.Format("{0}/{1}", _SubnetIp, _SubnetMask); }
        }

        public override string ToString()
        {
            return String.Format("{0}/{1}", _SubnetIp, _SubnetMask);
        }
    }
}
