/*
 * Maps each TaskScheduler.TaskStatus value to a localized display text taken from the resources,
 * with one switch case per known state. The text returned follows the resource culture, while the
 * enum value alone picks which entry is read.
 */
using TaskScheduler;

namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// Display texts of the scheduled task states.
    /// </summary>
    public static class TaskStatusTranslater
    {
        public static string Translate(TaskStatus status)
        {
            switch (status)
            {
                case TaskStatus.Ready:
                    return Properties.Resources.Ready;
                case TaskStatus.Running:
                    return Properties.Resources.Running;
                case TaskStatus.NotScheduled:
                    return Properties.Resources.NotScheduled;
                case TaskStatus.NeverRun:
                    return Properties.Resources.NeverRun;
                case TaskStatus.Disabled:
                    return Properties.Resources.Disabled;
                case TaskStatus.NoMoreRuns:
                    return Properties.Resources.NoMoreRuns;
                case TaskStatus.Terminated:
                    return Properties.Resources.Terminated;
                case TaskStatus.NoTriggers:
                    return Properties.Resources.NoTriggers;
                case TaskStatus.NoTriggerTime:
                    return Properties.Resources.NoTriggerTime;
                default:
                    // Any other value, including an undefined numeric one, falls back to the
                    // enum's ToString, which gives the member name or the number.
                    return status.ToString();
            }
        }
    }
}
