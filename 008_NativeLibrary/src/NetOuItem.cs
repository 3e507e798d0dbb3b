/*
 * Network item for an organizational unit. ToString prefers the canonical name and falls back to
 * the distinguished name. TextInfo writes the OU-tagged form that Build parses.
 */
using System;

namespace NativeLibrary
{
    public partial class NetOuItem : NetworkItem
    {
        public string CanonicalName;
        public string DistinguishName;

        public override string ToString()
        {
            string name;
            if (String.IsNullOrEmpty(CanonicalName))
            {
                name = DistinguishName;
            }
            else
            {
                name = CanonicalName;
            }
            return name;
        }

        public override string TextInfo
        {
            // Unlike ToString's preference, the distinguished name is written first and the
            // canonical name second.
            get { return String.Format("OU:{0}:{1}", DistinguishName, CanonicalName); }
        }

        public override int ItemType
        {
            get { return 2; }
        }
    }
}
