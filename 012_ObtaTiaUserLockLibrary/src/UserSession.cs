using System;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Interactive session of a reported user (REPORT). Its session field adds to the common ones
    /// (see Session.InitReportedSession) field 6: 1 when the computer answers, 0 when it is
    /// unavailable (an orphaned session).
    /// </summary>
    public class UserSession : InteractiveSession
    {
        private bool _ComputerAvailable = true;

        public UserSession(String serialized)
        {
            String[] fields = InitReportedSession(serialized);
            _IsTerminal = Convert.ToInt32(fields[1]) == (int)SessionType.Terminal;
            if (fields.Length > 6)
                _ComputerAvailable = fields[6] != "0";
        }

        [DisplayName("Computer available")]
        public bool ComputerAvailable
        {
            get { return _ComputerAvailable; }
        }
    }
}
