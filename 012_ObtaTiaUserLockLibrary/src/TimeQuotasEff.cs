/*
 * Parses effective time quotas into a dictionary keyed by upper-cased, URL-decoded name. Each
 * value holds a TimeQuotas built from the comma fields after the name, and the dictionary can be
 * written back as text. Unlike the other effective parsers, entries carry no enable flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
{
    public class TimeQuotasEff
    {
        private const char SEP_TIMEQUOTASEFF = '\n';
        private const char SEP_TIMEQUOTASEFF_ID_CTQS = ',';
        [Category("Time restrictions")]
        public Dictionary<String, TimeQuotas> TimeQuotasEffective
        {
            get { return _tqe; }
            set { _tqe = value; }
        }
        /// <summary>
        /// Instance copy of the newline splitter. It drops empty pieces such as the one after a
        /// trailing newline and always returns true.
        /// </summary>
        public bool ConvertStringToStringList(String s, ref List<String> list)
        {
            list.Clear();
            var arrString = s.Split(new char[] { SEP_TIMEQUOTASEFF });
            for (int i = 0; i < arrString.Length; i++)
            {
                if (!String.IsNullOrEmpty(arrString[i])) //there may be an empty string because there is an \n at the end (typical)
                {
                    list.Add(arrString[i]);
                }
            }
            return true;
        }

        private Dictionary<String, TimeQuotas> _tqe = new Dictionary<String, TimeQuotas>();
        public TimeQuotasEff(String s)
        {
            if (String.IsNullOrEmpty(s)) return;
            var list = new List<String>();
            var bret = ConvertStringToStringList(s, ref list);
            if (!bret) return;
            foreach (var line in list)
            {
                if (String.IsNullOrEmpty(line)) break;
                var arrString = line.Split(SEP_TIMEQUOTASEFF_ID_CTQS);
                // A line needs a name and at least one quota field. For example, "HOME,a,b" gives
                // key "HOME" with a TimeQuotas built from ["a","b"].
                if (arrString.Length >= 2)
                {
                    var scname = arrString[0];
                    var cname = UserLockServer.UrlDecode(scname).ToUpper();
                    if (!String.IsNullOrEmpty(cname))
                    {
                        var tq_vs = new List<String>(arrString);
                        if (tq_vs.Count >= 2)
                        {
                            tq_vs.RemoveAt(0);
                            var tq = new TimeQuotas(tq_vs);
                            // A name that appears twice after upper-casing makes Dictionary.Add
                            // throw.
                            _tqe.Add(cname, tq);
                        }
                    }
                }
            }
        }

        public
        override String ToString()
        {
            var s = "";
            if (_tqe.Count == 0) return s;
            var bFirst = true;
            foreach (var item in _tqe)
            {
                if (!String.IsNullOrEmpty(item.Key))
                {
                    // Separators go between entries only. Each entry is the key, a comma, then the
                    // TimeQuotas text laid out with the same comma separator.
                    if (bFirst) bFirst = false;
                    else
                        s += SEP_TIMEQUOTASEFF;
                    s += item.Key;
                    s += SEP_TIMEQUOTASEFF_ID_CTQS;
                    s += item.Value.ToString(SEP_TIMEQUOTASEFF_ID_CTQS, false); //not serializing
                }
            }
            return s;
        }
    }
}
