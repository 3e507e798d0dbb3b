/*
 * Base class for RAS sessions. After the common Session fields are read, it takes a RAS session id
 * and a URL-decoded port name from fixed positions in the server's field array. It can also copy
 * its per-session data from another RasSession.
 */
using System;
using System.Runtime.CompilerServices;

namespace ObtaTia.UserLockLibrary
{
    public abstract class RasSession : Session
    {
        protected String _PortName = string.Empty;
        private int _RasSessionId;
        protected RasSession() : base() { }

        protected override void InitSession(UserLockServer userLockServer, String[] fields)
        {
            base.InitSession(userLockServer, fields);
            // Servers whose command set major version is above 8 send two extra fields before
            // these. The minimum field count therefore rises from 12 to 13 and the indexes shift
            // by 2, so the id is read from fields[12] instead of fields[10].
            var min = 12;
            var posFlagsSessionIds = 0;
            if (userLockServer.ServerCommandSetVersion.Major > 8)
            {
                min = 13;
                posFlagsSessionIds = 2;
            }
            if (fields.Length < min) throw new Exception("Missing fields in RAS session");
            // int.Parse throws on a non-numeric id, which aborts initialization of the session.
            _RasSessionId = int.Parse(fields[10 + posFlagsSessionIds]);
            _PortName = UserLockServer.UrlDecode(fields[11 + posFlagsSessionIds]);
        }

        /// <summary>
        /// Copies logon date, last activity, RAS id, port, client IP and initial access data from
        /// rasSession into this instance.
        /// </summary>
        internal void UpdateMissingFields(RasSession rasSession)
        {
            _LogonDate = rasSession.LogonDate;
            _LastActivity = rasSession.LastActivity; 
            _RasSessionId = rasSession.RasSessionId;
            _PortName = rasSession.PortName;
            _ClientIp = rasSession.ClientIp;
            _InitialAccessIp = rasSession.InitialAccessIp;
            _IsInitialAccessPoint = rasSession.IsInitialAccessPoint;
        }

        #region Artificial Properties

        public String PortName
        {
            get { return _PortName; }
        }

        public override SessionType SessionType
        {
            get { return SessionType.RAS; }
        }

        public int RasSessionId
        {
            get { return _RasSessionId; }
        }

        #endregion

    }
}
