using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Task object containing Properties and triggers. It can create Executable tasks or COMHandler tasks.  
    /// To set triggers, see the <see cref="Trigger"/> objects available.
    /// </summary>
    [DataContractAttribute]
    public class ScheduledTask : IScheduledTask
    {
        /// <summary>
        /// Created on first read of Triggers; the property has no setter, so callers add and remove
        /// triggers on the returned list.
        /// </summary>
        private List<Trigger> _Triggers;

        /// <summary>
        /// Create a ScheduledTask with a name
        /// </summary>
        /// <param name="name">Name of scheduled task</param>
        public ScheduledTask(string name)
        {
            // Text fields start as empty strings so callers can use them without null checks. Tag,
            // XmlConfig and AccountName are not set and stay null.
            Name = name;
            Comment = string.Empty;
            Creator = string.Empty;
            StartError = string.Empty;
            Status = TaskStatus.NotScheduled;

        }

        /// <summary>
        /// Create a ScheduledTask
        /// </summary>
        public ScheduledTask()
        {
            // Same defaults as the named constructor, with an empty name.
            Name = string.Empty;
            Comment = string.Empty;
            Creator = string.Empty;
            StartError = string.Empty;
            Status = TaskStatus.NotScheduled;
        }

        /// <summary>
        /// Gets the friendly name of the task. Use this name when calling a method 
        /// that takes a task name as a parameter.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets all the triggers associated with the task.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public List<Trigger> Triggers
        {
            get
            {
                // A data contract deserializer does not run constructors, so the lazy creation
                // also covers tasks that arrive over the service with no triggers.
                if (_Triggers == null)
                    _Triggers = new List<Trigger>();
                return _Triggers;
            }
        }

        /// <summary>
        /// Gets or sets a task comment.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the creator of the task.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public string Creator { get; set; }

        /// <summary>
        /// Gets the exit code that was returned when the task last ran.
        /// </summary> 
        [SerializeProperty]
        [DataMember]
        public int ExitCode { get; set; }

        /// <summary>
        /// Gets any error that was returned when the task was last started.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public string StartError { get; set; }

        /// <summary>
        /// Gets or sets task behavior that is defined by the flag constants. These flags are not mutually exclusive so they can be combined.
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public TaskFlags Flags { get; set; }

        /// <summary>
        /// Gets or sets the amount of time that the Task Scheduler will wait for an idle condition to occur.
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public short IdleWaitMinutes { get; set; }

        /// <summary>
        /// Gets or sets the amount of time that the Task Scheduler will wait for an idle 
        /// condition to occur. The task must specify the IdleWaitMinutes and RunOnlyIfIdle 
        /// flags or this property is ignored.
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public short IdleWaitDeadlineMinutes { get; set; }

        /// <summary>
        /// Gets or sets the amount of time that the task is allowed to run.
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public TimeSpan MaxRunTime { get; set; }

        /// <summary>
        /// Gets or sets whether the time that a task is allowed to run is limited. 
        /// If true the task will be terminated after the MaxRunTime value has expired.
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public bool MaxRunTimeLimited { get; set; }

        /// <summary>
        /// Gets the time the task last ran.
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public DateTime MostRecentRunTime { get; set; }

        /// <summary>
        /// Gets or sets the scheduled date and time of the next scheduled execution of the task.
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public DateTime NextRunTime { get; set; }

        /// <summary>
        /// Gets the status of the task. The status defines whether the task is running or ready to run, 
        /// has completed running, or is not scheduled.
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public TaskStatus Status { get; set; }

        /// <summary>
        /// Indicates whether the task should be hidden from a non-admin user.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public bool Hidden { get; set; }

        /// <summary>
        /// Gets or sets the custom user data in this task.
        /// </summary>
        [DataMember]
        [SerializeProperty]
        public string Tag { get; set; }


        /// <summary>
        /// Gets or sets an xml configuration
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public string XmlConfig { get; set; }

        /// <summary>
        /// Gets the user name of the account used to run the task.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public string AccountName { get; set; }

        /// <summary>
        /// Gets or sets an action sequence
        /// </summary>
        public IActionSequence Sequence { get; set; }
    }
}
