/*
 * Holds the client-side filtering data as three lists: workstation names, IP ranges and OUs. The
 * constructor takes each list as a ';'-separated string, splits it with GetStringList and wraps
 * the non-empty entries in the matching list type. ToString writes the three back out in a fixed
 * order. A null or empty input leaves that list as its empty default.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Security;
using System.Xml.Serialization;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    ///  <para>Informations sur le filtrages réalisé par le client</para>
    /// </summary>
    [Serializable()]
    public class ClientRests
    {
        /// <summary>
        /// <para>les postes du client</para>
        /// </summary>
        private Workstations _cpuNames = new Workstations(new List<string>());
        public Workstations CpuNames
        {
            get { return _cpuNames; }
            set { _cpuNames = value; }
        }

        /// <summary>
        /// <para>les IPs du client</para>
        /// </summary>
        private IpRanges _ipRanges = new IpRanges(new List<string>());
        public IpRanges IpRanges
        {
            get { return _ipRanges; }
            set { _ipRanges = value; }
        }

        /// <summary>
        /// <para>les oU du client</para>
        /// </summary>
        private OuRestrictions _ous = new OuRestrictions(new List<string>());
        public OuRestrictions Ous
        {
            get { return _ous; }
            set { _ous = value; }
        }

        /// <summary>
        /// Example: sCpuNames "PC1;;PC2;" splits into PC1, an empty piece, PC2 and another empty
        /// piece. The empty pieces are dropped, so the workstation list gets two entries.
        /// </summary>
        public ClientRests(string sCpuNames, string sIpRanges, string sOus)
        {
            if (!string.IsNullOrEmpty(sCpuNames))
            {
                List<string> list = new List<string>();
                GetStringList(sCpuNames, ref list, ';');
                _cpuNames = new Workstations(list);
            }
            if (!string.IsNullOrEmpty(sIpRanges))
            {
                List<string> list = new List<string>();
                GetStringList(sIpRanges, ref list, ';');
                _ipRanges = new IpRanges(list);
            }
            if (!string.IsNullOrEmpty(sOus))
            {
                List<string> list = new List<string>();
                GetStringList(sOus, ref list, ';');
                _ous = new OuRestrictions(list);
            }
        }

        /// <summary>
        /// Output is workstations, IPs, then OUs, with SEP between them, and each part is rendered
        /// by its own ToString with SEP_INSIDE. bAddFinalSep adds one trailing SEP after the OU
        /// part.
        /// </summary>
        public string ToString(char SEP, char SEP_INSIDE, bool bAddFinalSep)
        {
            string res = "";
            res += _cpuNames.ToString(SEP_INSIDE, false); res += SEP;
            res += _ipRanges.ToString(SEP_INSIDE, false); res += SEP;
            res += _ous.ToString(SEP_INSIDE, false);
            if (bAddFinalSep) res += SEP;
            return res;
        }

        public override string ToString()
        {
            return ToString(',', ';', false);
        }

        /// <summary>
        /// On null or empty input this returns 1 and leaves list untouched. Otherwise it clears
        /// list, keeps only the non-empty pieces and returns 0. The constructor ignores the return
        /// value and calls it only with non-empty text.
        /// </summary>
        private static int GetStringList(string s, ref List<string> list, char SEP)
        {
            if (string.IsNullOrEmpty(s))
                return 1;

            list.Clear();
            string[] rows = s.Split(new char[] { SEP });
            for (int i = 0; i < rows.Length; i++)
            {
                if (!string.IsNullOrEmpty(rows[i]))
                    list.Add(rows[i]);
            }
            return 0;
        }

    }//ClientRests


}
