using System;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Task behavior flags, numbered as the Task Scheduler task flags; they can be combined.
    /// </summary>
    [Flags]
    public enum TaskFlags
    {
        /// <summary>
        /// The task runs on the interactive desktop
        /// </summary>
        Interactive = 0x1,
        /// <summary>
        /// The task is deleted when it has no more scheduled run times
        /// </summary>
        DeleteWhenDone = 0x2,
        /// <summary>
        /// The task is disabled
        /// </summary>
        Disabled = 0x4,
        /// <summary>
        /// The task starts only if the computer is idle
        /// </summary>
        StartOnlyIfIdle = 0x10,
        /// <summary>
        /// The task is stopped when the computer is no longer idle
        /// </summary>
        KillOnIdleEnd = 0x20,
        /// <summary>
        /// The task does not start on batteries
        /// </summary>
        DontStartIfOnBatteries = 0x40,
        /// <summary>
        /// The task is stopped when the computer goes on batteries
        /// </summary>
        KillIfGoingOnBatteries = 0x80,
        /// <summary>
        /// The task runs only if the computer is docked
        /// </summary>
        RunOnlyIfDocked = 0x100,
        /// <summary>
        /// The task is hidden
        /// </summary>
        Hidden = 0x200,
        /// <summary>
        /// The task runs only if the computer is connected to the internet
        /// </summary>
        RunIfConnectedToInternet = 0x400,
        /// <summary>
        /// The task restarts when the computer is idle again
        /// </summary>
        RestartOnIdleResume = 0x800,
        /// <summary>
        /// The computer is woken to run the task
        /// </summary>
        SystemRequired = 0x1000,
        /// <summary>
        /// The task runs only if its user is logged on
        /// </summary>
        RunOnlyIfLoggedOn = 0x2000,
    }
}
