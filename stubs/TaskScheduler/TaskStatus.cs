// Stand-in for the TaskStatus enumeration of the Task Scheduler wrapper library (the values are
// the Task Scheduler status codes).
namespace TaskScheduler
{
    public enum TaskStatus
    {
        Ready = 0x00041300,
        Running = 0x00041301,
        Disabled = 0x00041302,
        NeverRun = 0x00041303,
        NoMoreRuns = 0x00041304,
        NotScheduled = 0x00041305,
        Terminated = 0x00041306,
        NoTriggers = 0x00041307,
        NoTriggerTime = 0x00041308
    }
}
