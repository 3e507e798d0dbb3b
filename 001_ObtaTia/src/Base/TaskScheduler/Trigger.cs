using System;
using System.Runtime.Serialization;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Base trigger class
    /// </summary>
    [DataContractAttribute]
    public class Trigger : ITrigger
    {
        /// <summary>
        /// Create a very base Trigger
        /// </summary>
        public Trigger()
        {
            // Default begin is the moment of construction in local time, with every month allowed.
            // Day, week and interval fields stay 0 until set.
            BeginDate = DateTime.Now;
            // With All as the default, a trigger with no month selected is never the starting
            // state.
            Months = MonthsOfTheYear.All;
        }

        /// <summary>
        /// Gets or sets the month or months of the year that the task will be run.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public MonthsOfTheYear Months { get; set; }

        /// <summary>
        ///   Gets or sets which week a monthly task will run.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public short WhichWeeks { get; set; }

        /// <summary>
        /// Gets or sets an array of days the task is scheduled to run.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public int[] Days { get; set; }

        /// <summary>
        /// Gets or sets the day or days of the week on which the task runs.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public DaysOfTheWeek WeekDays { get; set; }

        /// <summary>
        /// Gets or sets the interval between the days in the task schedule. An interval of 1 produces a daily schedule. 
        /// An interval of 2 runs the task every other day.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public short DaysInterval { get; set; }

        /// <summary>
        /// Gets or sets the hour of the day that the task will begin. The hour is based on the 24-hour clock (0-23).
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public short StartHour { get; set; }

        /// <summary>
        /// Gets or sets the minute of the hour the task will begin.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public short StartMinute { get; set; }

        /// <summary>
        /// Gets or sets the trigger's type.
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public TriggerType TaskTriggerType { get; set; }

        /// <summary>
        /// Gets or sets the begin date of the task. This set the first date on which task activity could occur.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public DateTime BeginDate { get; set; }


        /// <summary>
        /// Determines wether a task has end date
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public bool HasEndDate { get; set; }



        /// <summary>
        /// Gets or sets the end date that specifies when task activity stops.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Gets or sets the minutes that a task will be active, if the <see cref="IntervalMinutes"/> is set to 0, this setting is ignored.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public int DurationMinutes { get; set; }

        /// <summary>
        /// Gets or sets the interval that a task will run during <see cref="DurationMinutes"/>. 
        /// If this is set to 0, the task will only run once at the first <see cref="BeginDate"/>.
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public int IntervalMinutes { get; set; }

        /// <summary>
        /// Gets or sets whether the triggered task should be stopped at the end of the duration.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public bool KillAtDurationEnd { get; set; }

        /// <summary>
        /// Gets or sets whether the trigger is disabled or not.  If not disabled, the trigger will fire at the time 
        /// specified.  If the trigger is disabled, the task will not execute.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public bool Disabled { get; set; }
    }
}
