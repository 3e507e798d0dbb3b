using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Kind of agent on a computer: the DEPLOYER GET STATUS list it came from (the plain list gives
    /// Desktop, the default value), and the int sent in machine keys "name,type" (DEPLOYASYNC,
    /// UNDEPLOYASYNC). DC counts domain controllers in the machine statistics; no list gives it, and
    /// the consoles treat it like the desktop agent.
    /// </summary>
    public enum AgentType
    {
        Desktop = 0,
        RRAS = 1,
        IAS = 2,
        IIS = 3,
        DC = 4
    }
}
