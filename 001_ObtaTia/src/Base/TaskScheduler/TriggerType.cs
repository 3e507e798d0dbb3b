namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Type of a trigger, numbered as the Task Scheduler trigger types.
    /// </summary>
    public enum TriggerType
    {
        /// <summary>
        /// Runs once at the begin date and start time
        /// </summary>
        RunOnce = 0,
        /// <summary>
        /// Runs every DaysInterval days
        /// </summary>
        RunDaily = 1,
        /// <summary>
        /// Runs on the WeekDays
        /// </summary>
        RunWeekly = 2,
        /// <summary>
        /// Runs on the Days of the Months
        /// </summary>
        RunMonthly = 3,
        /// <summary>
        /// Runs on the WeekDays of the WhichWeeks of the Months
        /// </summary>
        RunMonthlyDOW = 4,
        /// <summary>
        /// Runs when the system becomes idle
        /// </summary>
        OnIdle = 5,
        /// <summary>
        /// Runs when the system starts
        /// </summary>
        OnSystemStart = 6,
        /// <summary>
        /// Runs when a user logs on
        /// </summary>
        OnLogon = 7,
    }
}
