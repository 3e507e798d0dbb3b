using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Role of the server, as answered to SERVERMODE (PRIMARY, BACKUP, STANDALONE_TS); see
    /// ServerProperties.ServerModeFromString. Invalid means not asked yet or not understood.
    /// The other names are spellings callers use where the mode they mean is not clear from the
    /// code (each declared before the mode it currently stands for); [Flags] only makes ToString
    /// give the last declared name of a value (the real one); no value is a combination.
    /// </summary>
    [Flags]
    public enum ServerMode
    {
        Primary = 1,
        ClientLocal = 2,
        Local = 2,
        Standard = 2,
        Backup = 2,
        ProtectedServiceDisconnected = 4,
        Standalone = 4,
        AgentConsultation = 4,
        UserLockXpress = 4,
        StandaloneTS = 4,
        Invalid = 8
    }
}
