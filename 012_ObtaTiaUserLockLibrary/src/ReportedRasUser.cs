/*
 * Parses one line of the RASREPORT result into a reported user. The fields read are the user name,
 * the RAS sessions built from the second field, the last logon and logoff workstations and dates,
 * the display name and, when present, the status and status triggers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace ObtaTia.UserLockLibrary
{
    public class ReportedRasUser : ReportedUserBase
    {
        // RAS sessions related to a given user, structured as:
        //  <userName> : <rasSessions> : <lastLoggedOnWorkstation> : <lastLogonDate> : <lastLoggedOffWorkstation> : <lastLogoffDate> : <displayName> [ : <status> : <statusTriggers> ]
        // where lastLogon/Logoff dates are expressed in hexadecimal CTime UNIX format.

        protected String _LastLoggedOnPort = "";

        private List<RasSession> _RasSessions;
        public ReportedRasUser(String line)
        {
            var vs = line.Split(':');
            // With fewer than seven colon-separated fields, every field keeps its default value
            // and no session list is created.
            if (vs.Length >= 7)
            {
                _UserName = vs[0];
                _RasSessions = new RasSessions(vs[1], this);
                _LastLoggedOnWorkstation = vs[2];
                UserLockServer.UrlDecode(ref _LastLoggedOnWorkstation);

                long lTimeAsLong = 0;
                // Dates arrive as hexadecimal numbers. Zero or negative values leave the date
                // unset, and Int64.Parse throws on text that is not hexadecimal.
                lTimeAsLong = Int64.Parse(vs[3], NumberStyles.HexNumber);
                if (lTimeAsLong != 0 && lTimeAsLong > 0)
                    _LastLogonDate = CTimeToDateTime(lTimeAsLong);

                _LastLoggedOffWorkstation = vs[4];
                UserLockServer.UrlDecode(ref _LastLoggedOffWorkstation);
                lTimeAsLong = 0;
                lTimeAsLong = Int64.Parse(vs[5], NumberStyles.HexNumber);
                if (lTimeAsLong != 0 && lTimeAsLong > 0)
                    _LastLogoffDate = CTimeToDateTime(lTimeAsLong);

                _DisplayName = vs[6];
                UserLockServer.UrlDecode(ref _DisplayName);

                // Status and status triggers are optional trailing fields. They are read as
                // decimal numbers only when at least nine fields exist.
                if (vs.Length >= 9)
                {
                    _Status = (UserStatus)UInt32.Parse(vs[7]);
                    _StatusTriggers = UInt32.Parse(vs[8]);
                }
            }
        }

        [DisplayName("RAS Sessions")]
        public List<RasSession> RasSessions
        {
            get { return _RasSessions; }
        }
        [DisplayName("Session count")]
        public override int SessionCount
        {
            // The count is the number of parsed sessions; ReportedRasSession copies it when each
            // row is built.
            get { return _RasSessions.Count; }
        }
        [DisplayName("Last logged on port")]
        public String LastLoggedOnPort
        {
            get { return _LastLoggedOnPort; }
        }
    }
}
