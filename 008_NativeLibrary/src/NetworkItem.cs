/*
 * Base for the four network item kinds. Each kind gives its own text form and type code. Build
 * parses a text form back into the matching subclass. It returns null for unknown tags and for
 * text with no colon.
 */
using System;

namespace NativeLibrary
{
    public abstract class NetworkItem
    {
        public abstract string TextInfo { get; }
        public abstract int ItemType { get; }

        public static NetworkItem Build(string textItem)
        {
            // Splits on every colon, and parts after the third are ignored. Example: "DOMAIN:CORP"
            // gives parts[1] "CORP" and a null second value.
            string[] parts = textItem.Split(new char[] { ':' });
            if (parts.Length < 2)
            {
                return null;
            }

            string secondValue = parts.Length > 2 ? parts[2] : null;
            string kind = parts[0];

            if (kind == "DOMAIN")
            {
                return new NetDomainItem(parts[1], secondValue);
            }
            if (kind == "OU")
            {
                // For OU the arguments are reversed compared with the other kinds: the second
                // value goes first and parts[1] second.
                return new NetOuItem(secondValue, parts[1]);
            }
            if (kind == "IPRANGE")
            {
                return new NetIpRangeItem(parts[1], secondValue);
            }
            if (kind == "COMPUTER")
            {
                return new NetComputerItem(parts[1], secondValue);
            }
            return null;
        }
    }
}
