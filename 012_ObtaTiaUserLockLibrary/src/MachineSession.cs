using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Interactive session of a reported computer (REPORTMACHINES); same session field as
    /// UserSession without the availability, which belongs to the computer.
    /// </summary>
    public class MachineSession : InteractiveSession
    {
        public MachineSession(String serialized)
        {
            String[] fields = InitReportedSession(serialized);
            _IsTerminal = Convert.ToInt32(fields[1]) == (int)SessionType.Terminal;
        }

        internal void SetUserName(String userName) { _TextSid = userName; }
    }
}
