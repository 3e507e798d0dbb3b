using System;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Base trigger for all task scheduler triggers
    /// </summary>
    public interface IBaseTrigger
    {
        /// <summary>
        /// Identifies the type of the trigger.
        /// </summary>
        TriggerType TaskTriggerType { get; set; }

        /// <summary>
        /// Gets or sets the begin date of the task. This set the first date on which task activity could occur.
        /// </summary>
        DateTime BeginDate { get; set; }

        /// <summary>
        /// Determines wether a task has end date
        /// </summary>
        bool HasEndDate { get; set; }

        /// <summary>
        /// Gets or sets the end date that specifies when task activity stops.
        /// </summary>
        DateTime EndDate { get; set; }

        /// <summary>
        /// Gets or sets the minutes that a task will be active, if the <see cref="IntervalMinutes"/> is set to 0, this setting is ignored.
        /// </summary>
        int DurationMinutes { get; set; }

        /// <summary>
        /// Gets or sets the interval that a task will run during <see cref="DurationMinutes"/>. 
        /// If this is set to 0, the task will only run once at the first BeginDate.
        /// </summary>
        int IntervalMinutes { get; set; }

        /// <summary>
        /// Gets or sets whether the triggered task should be stopped at the end of the duration.
        /// </summary>
        bool KillAtDurationEnd { get; set; }

        /// <summary>
        /// Gets or sets whether the trigger is disabled or not.  If not disabled, the trigger will fire at the time 
        /// specified.  If the trigger is disabled, the task will not execute.
        /// </summary>
        bool Disabled { get; set; }
    }
}
