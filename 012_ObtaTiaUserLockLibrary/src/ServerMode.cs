using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Role of the server, as answered to SERVERMODE (PRIMARY, BACKUP, STANDALONE_TS); see
    /// ServerProperties.ServerModeFromString. Invalid means not asked yet or not understood.
    /// The other names are the spellings the consoles use for the same modes. [Flags] only makes
    /// ToString give the last declared name of a value (the real one); no value is a combination.
    /// </summary>
    [Flags]
    public enum ServerMode
    {
        SERVERMODE_PRIMARY = 1,
        Primary = 1,

        BackUp = 2,
        SERVERMODE_BACKUP = 2,
        UserLockMaster = 2,
        Replica = 2,
        Slave = 2,
        OnLine = 2,
        LANRODEX = 2,
        Client = 2,
        ClientLocal = 2,
        Local = 2,
        ReadOnly = 2,
        Application = 2,
        Offline = 2,
        StandAlone = 2,
        Demo = 2,
        ul2Service = 2,
        Employee = 2,
        Agent = 2,
        RemoteAdministration = 2,
        WPH = 2,
        AgentActiveDirectory = 2,
        DC = 2,
        Intranet = 2,
        Standard = 2,
        /// <summary>
        /// A backup server follows the primary and does not check the computers itself.
        /// </summary>
        BackupInactive = 2,
        Backup = 2,

        UserLockConsole = 4,
        UserlockStandAlone = 4,
        StandaloneProxy = 4,
        TerminalServer = 4,
        ProtectedServiceDisconnected = 4,
        Standalone = 4,
        Public = 4,
        AgentConsultation = 4,
        Remote = 4,
        ActiveDirectory = 4,
        NET = 4,
        UserLockXpress = 4,
        StandaloneTS = 4,

        None = 8,
        Invalid = 8
    }
}
