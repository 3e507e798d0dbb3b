/*
 * Parses a newline-separated list of per-client restriction entries into a dictionary keyed by
 * upper-cased client name, and writes that dictionary back out as text. Each entry maps to a pair:
 * a RestrictionMode taken from a True/False flag, and a ClientRests built from the remaining
 * fields. Malformed lines are skipped without any error.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    public class ClientRestsEff
    {
        /// <summary>
        /// The newline separator goes between entries in ToString; the two inner separators are
        /// handed to ClientRests.ToString to lay out each entry's fields.
        /// </summary>
        private const char SEP_CLIENTRESTSEFF = '\n';
        public const char SEP_CLIENTRESTSEFF_INSIDE = ',';
        public const char SEP_CLIENTRESTSEFF_INSIDE_INSIDE = ';';
        // clientName, isEnabled, denyMessage
        [Category]
        public Dictionary<String, Tuple<RestrictionMode, ClientRests>> ClientRestsEffective
        {
            get { return _cre; }
            set { _cre = value; }
        }
        private Dictionary<String, Tuple<RestrictionMode, ClientRests>> _cre = new Dictionary<String, Tuple<RestrictionMode, ClientRests>>();

        public ClientRestsEff(String s)
        {
            // A null or empty input leaves the dictionary empty, which is how the owning account
            // object builds its initial empty value.
            if (String.IsNullOrEmpty(s)) return;
            var ts = new List<String>();
            var bret = TimeFramesEff.ConvertStringToStringList(s, ref ts);
            if (!bret) return;
            foreach (var item in ts)
            {
                if (String.IsNullOrEmpty(item)) break;
                var vs = item.Split(SEP_CLIENTRESTSEFF_INSIDE);
                // Only lines with exactly five comma-separated fields are kept: name, enabled
                // flag, two fields handed unchanged to ClientRests, and a URL-encoded message. For
                // example, "PC1,True,x,y,Hi" becomes key "PC1" with demand_enforce.
                if (vs.Length == 5)
                {
                    var nam = vs[0];
                    var cname = UserLockServer.UrlDecode(nam).ToUpper();
                    if (!String.IsNullOrEmpty(cname))
                    {
                        var sbool = vs[1];
                        // The flag must equal "True" or "False" exactly; any other text drops the
                        // whole line.
                        if (sbool.CompareTo(Boolean.TrueString) == 0 || sbool.CompareTo(Boolean.FalseString) == 0)
                        {
                            var b = Convert.ToBoolean(sbool);
                            var tq = new ClientRests(vs[2], vs[3], UserLockServer.UrlDecode(vs[4]));
                            var t = new Tuple<RestrictionMode, ClientRests>(b ? RestrictionMode.demand_enforce : RestrictionMode.disabled, tq);
                            // Dictionary.Add throws on a key already present, so two lines whose
                            // names decode and upper-case to the same value end parsing with an
                            // exception.
                            _cre.Add(cname, t);
                        }
                    }
                }
            }
        }

        public
        override String ToString()
        {
            var s = "";
            if (_cre.Count == 0) return s;
            var bFirst = true;
            foreach (var item in _cre)
            {
                if (!String.IsNullOrEmpty(item.Key))
                {
                    // The newline goes only between entries, so the result has no trailing
                    // newline. Entries with an empty key are skipped entirely.
                    if (bFirst) bFirst = false;
                    else
                        s += SEP_CLIENTRESTSEFF;
                    s += item.Key;
                    s += SEP_CLIENTRESTSEFF_INSIDE;
                    s += item.Value.Item1;
                    s += SEP_CLIENTRESTSEFF_INSIDE;
                    // The mode is written as the enum member name, followed by ClientRests' own
                    // text for the remaining fields.
                    s += item.Value.Item2.ToString(SEP_CLIENTRESTSEFF_INSIDE, SEP_CLIENTRESTSEFF_INSIDE_INSIDE, false); //not serializing
                }
            }
            return s;
        }
    }
}
