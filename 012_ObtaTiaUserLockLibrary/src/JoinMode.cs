using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// What a terminal server session does with an existing session of the same user: bits 2 and 3
    /// of TSAGENTCFG (ServerProperties). The other names are the spellings the consoles use; [Flags]
    /// only makes ToString give the real name.
    /// </summary>
    [Flags]
    public enum JoinMode
    {
        None = 1,
        Never = 1,

        All = 2,
        Always = 2,

        Computers = 3,
        AskAtLogon = 3
    }
}
