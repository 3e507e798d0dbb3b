/*
 * Parses effective time frames into a dictionary keyed by upper-cased, URL-decoded name. Each
 * value pairs a RestrictionMode from a True/False flag with a TimeFrames built from the remaining
 * comma fields, and the dictionary can be written back as text. The static
 * ConvertStringToStringList, which splits on newlines and drops empty pieces, is also used by
 * ClientRestsEff.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
{
    public class TimeFramesEff
    {
        private const char SEP_TIMEFRAMESEFF = '\n';
        private const char SEP_TIMEFRAMESEFF_INSIDE = ',';
        [Category("Time restrictions")]
        public Dictionary<String, Tuple<RestrictionMode, TimeFrames>> TimeFramesEffective
        {
            get { return _tfe; }
            set { _tfe = value; }
        }
        /// <summary>
        /// Clears list first, so any earlier content is lost. It always returns true, so the
        /// callers' checks of the result never stop parsing.
        /// </summary>
        public static bool ConvertStringToStringList(String s, ref List<String> list)
        {
            list.Clear();
            var arrString = s.Split(new char[] { SEP_TIMEFRAMESEFF });
            for (int i = 0; i < arrString.Length; i++)
            {
                if (!String.IsNullOrEmpty(arrString[i])) //there may be an empty string because there is an \n at the end (typical)
                {
                    list.Add(arrString[i]);
                }
            }
            return true;
        }

        private Dictionary<String, Tuple<RestrictionMode, TimeFrames>> _tfe = new Dictionary<String, Tuple<RestrictionMode, TimeFrames>>();
        public TimeFramesEff(String s)
        {
            if (String.IsNullOrEmpty(s)) return;
            var list = new List<String>();
            var bret = ConvertStringToStringList(s, ref list);
            if (!bret) return;
            foreach (var line in list)
            {
                if (String.IsNullOrEmpty(line)) break;
                var vs = line.Split(new char[] { SEP_TIMEFRAMESEFF_INSIDE });
                // A line needs a name, a flag and at least one more field. For example,
                // "SHIFT,False,a,b" gives key "SHIFT", mode disabled, and a TimeFrames built from
                // ["a","b"].
                if (vs.Length >= 3)
                {
                    var nam = vs[0];
                    var _name = UserLockServer.UrlDecode(nam).ToUpper();
                    if (!String.IsNullOrEmpty(_name))
                    {
                        var sbool = vs[1];
                        // The flag must be exactly "True" or "False"; any other text drops the
                        // line.
                        if (sbool.CompareTo(Boolean.TrueString) == 0 || sbool.CompareTo(Boolean.FalseString) == 0)
                        {
                            var b = Convert.ToBoolean(sbool);
                            var arrsVal = new List<String>(vs);
                            if (arrsVal.Count >= 3)
                            {
                                // Removing index 0 twice drops the name and then the flag, leaving
                                // only the time frame fields.
                                arrsVal.RemoveAt(0);
                                arrsVal.RemoveAt(0);
                                var tq = new TimeFrames(arrsVal);
                                var t = new Tuple<RestrictionMode, TimeFrames>(b ? RestrictionMode.demand_enforce : RestrictionMode.disabled, tq);
                                // A name that repeats after upper-casing makes Dictionary.Add
                                // throw.
                                _tfe.Add(_name, t);
                            }
                        }
                    }
                }
            }
        }

        public
        override String ToString()
        {
            var s = "";
            if (_tfe.Count == 0) return s;
            var bFirst = true;
            foreach (var item in _tfe)
            {
                if (!String.IsNullOrEmpty(item.Key))
                {
                    // Entries are joined by newlines with no trailing newline. The mode is written
                    // as the enum member name, followed by the TimeFrames text.
                    if (bFirst) bFirst = false;
                    else
                        s += SEP_TIMEFRAMESEFF;

                    s += item.Key;
                    s += SEP_TIMEFRAMESEFF_INSIDE;
                    s += item.Value.Item1;
                    s += SEP_TIMEFRAMESEFF_INSIDE;
                    s += item.Value.Item2.ToString(SEP_TIMEFRAMESEFF_INSIDE, false); //not serializing
                }
            }
            return s;
        }
    }
}
