using System;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Workstation or terminal session. The report classes (UserSession, MachineSession) read it
    /// from a report line and take the details of the REPORTSESSIONS line (InteractiveSessionImpl)
    /// through the Set methods.
    /// </summary>
    public abstract class InteractiveSession : Session
    {
        protected bool _IsTerminal;
        protected int _SubSessionId;

        protected InteractiveSession() : base() { }

        [DisplayName("Terminal session")]
        public bool IsTerminal
        {
            get { return _IsTerminal; }
        }

        public int SubSessionId
        {
            get { return _SubSessionId; }
        }

        public override SessionType SessionType
        {
            get { return _IsTerminal ? SessionType.Terminal : SessionType.Workstation; }
        }

        internal void SetClientIp(String clientIp) { _ClientIp = clientIp; }
        internal void SetLastActivity(DateTime lastActivity) { _LastActivity = lastActivity; }
        internal void SetLogonDate(DateTime logonDate) { _LogonDate = logonDate; }
        internal void SetInitialAccessIp(String initialAccessIp) { _InitialAccessIp = initialAccessIp; }
        internal void SetIsInitialAccessPoint(bool isInitialAccessPoint) { _IsInitialAccessPoint = isInitialAccessPoint; }
        internal void SetIsTerminal(bool isTerminal) { _IsTerminal = isTerminal; }
    }
}
