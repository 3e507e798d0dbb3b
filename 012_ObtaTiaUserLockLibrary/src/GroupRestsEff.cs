/*
 * Parses effective group restrictions into five dictionaries, held in the Wrk, Trm, Int, W_V and
 * Iis fields, each mapping an upper-cased group name to an integer id, and writes them back as
 * text. The input has exactly five newline-separated sections in that fixed order. Within a
 * section, commas separate entries and a semicolon separates the name from the id. SetSt reads one
 * section and StToString writes one; the constructor and ToString apply them to the dictionaries
 * in the same order, so positions must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
{
    public class GroupRestsEff
    {
        private const char SEP_GROUPRESTSEFF = '\n';
        private const char SEP_GROUPRESTSEFF_INSIDE = ',';
        private const char SEP_GROUPRESTSEFF_INSIDE_INSIDE = ';';
        [Category("Group restrictions")]
        public Dictionary<String, int> GroupRestEffectiveWrk
        {
            get { return _greWrk; }
            set { _greWrk = value; }
        }
        [Category("Group restrictions")]
        public Dictionary<String, int> GroupRestEffectiveTrm
        {
            get { return _greTrm; }
            set { _greTrm = value; }
        }
        [Category("Group restrictions")]
        public Dictionary<String, int> GroupRestEffectiveInt
        {
            get { return _greInt; }
            set { _greInt = value; }
        }
        [Category("Group restrictions")]
        public Dictionary<String, int> GroupRestEffectiveW_V
        {
            get { return _greW_V; }
            set { _greW_V = value; }
        }
        [Category("Group restrictions")]
        public Dictionary<String, int> GroupRestEffectiveIis
        {
            get { return _greIis; }
            set { _greIis = value; }
        }
        private Dictionary<String, int> _greWrk = new Dictionary<String, int>();
        private Dictionary<String, int> _greTrm = new Dictionary<String, int>();
        private Dictionary<String, int> _greInt = new Dictionary<String, int>();
        private Dictionary<String, int> _greW_V = new Dictionary<String, int>();
        private Dictionary<String, int> _greIis = new Dictionary<String, int>();
        public GroupRestsEff(String s)
        {
            if (String.IsNullOrEmpty(s)) return;
            var ss = s.Split(SEP_GROUPRESTSEFF);
            // Any count other than exactly five sections leaves all five dictionaries empty. This
            // includes a trailing newline, which adds a sixth empty piece.
            if (ss.Length != 5) return;
            SetSt(ref _greWrk, ss[0]);
            SetSt(ref _greTrm, ss[1]);
            SetSt(ref _greInt, ss[2]);
            SetSt(ref _greW_V, ss[3]);
            SetSt(ref _greIis, ss[4]);
        }
        /// <summary>
        /// Adds entries to refDic from one section such as "ADMINS;12,USERS;7". Pieces without
        /// exactly one semicolon, with an empty name, or with a non-integer id are skipped. A
        /// repeated name makes Dictionary.Add throw. The return value is always 0.
        /// </summary>
        public static int SetSt(ref Dictionary<String, int> refDic, String s)
        {
            if (String.IsNullOrEmpty(s)) return 0;
            var ss = s.Split(SEP_GROUPRESTSEFF_INSIDE);

            foreach (var item in ss)
            {
                var sst = item.Split(SEP_GROUPRESTSEFF_INSIDE_INSIDE);
                if (sst.Length == 2)
                {
                    var groupName = sst[0];
                    groupName = groupName.ToUpper();
                    if (!String.IsNullOrEmpty(groupName))
                    {
                        var groupId = -2;
                        try
                        {
                            // A parse failure falls into the catch and moves on to the next piece,
                            // so the -2 starting value is never stored.
                            groupId = int.Parse(sst[1]);
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        refDic.Add(groupName, groupId);
                    }
                }
                else continue;
            }
            return 0;
        }
        /// <summary>
        /// Inverse of SetSt: writes name;id pairs joined by commas and skips empty keys. An empty
        /// dictionary gives an empty string.
        /// </summary>
        public static String StToString(Dictionary<String, int> refDic)
        {
            var s = "";
            var bFirst = true;
            foreach (var item in refDic)
            {
                if (!String.IsNullOrEmpty(item.Key))
                {
                    if (bFirst) bFirst = false;
                    else
                        s += SEP_GROUPRESTSEFF_INSIDE;
                    s += item.Key;
                    s += SEP_GROUPRESTSEFF_INSIDE_INSIDE;
                    s += item.Value;
                }
            }
            return s;
        }
        // ;<;>;\n;<;>;\n;<;>;\n;<;>;\n;<;>;\n
        public
        override String ToString()
        {
            var s = "";
            // When all five dictionaries are empty the result is "" rather than four bare
            // newlines. Otherwise empty sections still contribute their separators, so the text
            // splits back into exactly five parts.
            if (_greWrk.Count == 0 && _greTrm.Count == 0 && _greInt.Count == 0 && _greW_V.Count == 0 && _greIis.Count == 0) return s; //opt
            s += StToString(_greWrk);
            s += SEP_GROUPRESTSEFF;
            s += StToString(_greTrm);
            s += SEP_GROUPRESTSEFF;
            s += StToString(_greInt);
            s += SEP_GROUPRESTSEFF;
            s += StToString(_greW_V);
            s += SEP_GROUPRESTSEFF;
            s += StToString(_greIis);
            return s;
        }
    }
}
