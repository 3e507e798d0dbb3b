using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Kind of agent on a computer: the DEPLOYER GET STATUS list it came from, and the int sent in
    /// machine keys "name,type" (DEPLOYASYNC, UNDEPLOYASYNC). DC counts domain controllers in the
    /// machine statistics. The other names are the spellings the consoles use; [Flags] only makes
    /// ToString give the real name.
    /// </summary>
    [Flags]
    public enum AgentType
    {
        None = 0,

        AGENTTYPE_DESKTOP = 1,
        Client = 1,
        Desktop = 1,

        RemoteAccess = 2,
        RRAS = 2,

        Radius = 3,
        IAS = 3,

        Radius2008 = 4,
        IIS = 4,

        AutoDetect = 5,
        Terminal = 5,
        DC = 5
    }
}
