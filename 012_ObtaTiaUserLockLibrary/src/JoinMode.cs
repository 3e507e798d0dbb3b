using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// What a terminal server session does with an existing session of the same user: bits 2 and 3
    /// of TSAGENTCFG (ServerProperties).
    /// </summary>
    public enum JoinMode
    {
        Never = 1,
        Always = 2,
        AskAtLogon = 3
    }
}
