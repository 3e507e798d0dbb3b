using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Interface for administering tasks.
    /// </summary>
    public interface IScheduledTask
    {
        /// <summary>
        /// Gets the friendly name of the task. Use this name when calling a method 
        /// that takes a task name as a parameter.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets all the triggers associated with the task.
        /// </summary>
        List<Trigger> Triggers { get; }

        /// <summary>
        /// Gets or sets a task comment.
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Gets or sets the creator of the task.
        /// </summary>
        string Creator { get; set; }

        /// <summary>
        /// Gets the exit code that was returned when the task last ran.
        /// </summary>
        int ExitCode { get; }

        /// <summary>
        /// Gets any error that was returned when the task was last started.
        /// </summary>
        string StartError { get; }

        /// <summary>
        /// Gets or sets task behavior that is defined by the flag constants. 
        /// These flags are not mutually exclusive so they can be combined.
        /// </summary>
        TaskFlags Flags { get; set; }

        /// <summary>
        /// Gets or sets the amount of time that the Task Scheduler will wait for an idle condition to occur.
        /// </summary>
        short IdleWaitMinutes { get; set; }

        /// <summary>
        /// Gets or sets the amount of time that the Task Scheduler will wait for an idle condition to occur. 
        /// The task must specify the IdleWaitMinutes and RunOnlyIfIdle flags or this property is ignored.
        /// </summary>
        short IdleWaitDeadlineMinutes { get; set; }

        /// <summary>
        /// Gets or sets the amount of time that the task is allowed to run.
        /// </summary>
        TimeSpan MaxRunTime { get; set; }

        /// <summary>
        /// Gets or sets whether the time that a task is allowed to run is limited. 
        /// If true the task will be terminated after the MaxRunTime value has expired.
        /// </summary>
        bool MaxRunTimeLimited { get; set; }

        /// <summary>
        /// Gets the time the task last ran.
        /// </summary>
        DateTime MostRecentRunTime { get; }

        /// <summary>
        /// Gets the scheduled date and time of the next scheduled execution of the task.
        /// </summary>
        DateTime NextRunTime { get; }

        /// <summary>
        /// Gets the status of the task. The status defines whether the task is running or ready to run, 
        /// has completed running, or is not scheduled.
        /// </summary>
        TaskStatus Status { get; }

        /// <summary>
        /// Indicates whether the task should be hidden from a non-admin user.
        /// </summary>
        bool Hidden { get; set; }

        /// <summary>
        /// Gets or sets the custom user data in this task.
        /// </summary>
        string Tag { get; set; }
    }


    /// <summary>
    /// ISchedule connection for manipulating the task list
    /// </summary>
    [ServiceContract]
    public interface IScheduler
    {
        /// <summary>
        /// Loads the original content of the task and updates in-memory task information
        /// if the task content on the disk is modified.
        /// </summary>
        /// <param name="taskName">Name of the task to reload</param>
        [OperationContract]
        void ReloadScheduledTask(string taskName);

        /// <summary>
        /// Removes the ACTION item associated with this task, or the action, if given a task
        /// </summary>
        /// <param name="taskName">Name of the task to delete</param>
        /// <param name="actionName">Name of the action to delete</param>
        [OperationContract]
        void DeleteTaskAction(string taskName, string actionName);

        /// <summary>
        /// Sets the display name for a given task and action
        /// </summary>
        /// <param name="taskName">Name of the task in which to set the action name</param>
        /// <param name="actionName">Name of the action to find and set the display name in</param>
        /// <param name="displayName">Name to set the action to display</param>
        [OperationContract]
        void SetTaskActionDisplayName(string taskName, string actionName, string displayName);

        /// <summary>
        /// Lists all task names
        /// </summary>
        /// <returns>Previously stored names of the ScheduledTask (list of String)</returns>
        List<string> TaskNames { [OperationContract]get; }

        /// <summary>
        /// Gets a task, creating it if needed
        /// </summary>
        [OperationContract]
        ScheduledTask GetCreateTask(string taskName);

        /// <summary>
        /// Creates a manual task if it does not exist (for default tasks) 
        /// </summary>
        /// <param name="taskName">Name of the task</param>
        [OperationContract]
        void CreateTaskIfNeeded(string taskName);


        /// <summary>
        /// Requests a client system to display a specific task for editing.
        /// </summary>
        /// <param name="taskName">Name of the task to display.</param>
        [OperationContract]
        void DisplayTaskForEdit(string taskName);

        /// <summary>
        /// This will execute a specific task on a client.  This task can be used to force a task to run within the flow of the program
        /// instead of waiting for a trigger to signal that the task runs.
        /// </summary>
        /// <param name="taskName"></param>
        [OperationContract]
        void ExecuteTask(string taskName);

        /// <summary>
        /// A list of all tasks scheduled on the server
        /// </summary>
        List<ScheduledTask> ScheduledTasks { [OperationContract]get; }

        /// <summary>
        /// Sets a task.
        /// </summary>
        [OperationContract]
        void SetTask(ScheduledTask scheduledTask);

        /// <summary>
        /// Sets the task from XML configuration
        /// </summary>
        /// <param name="taskName">Name of the task</param>
        /// <param name="xmlConfig">XML configuration</param>
        [OperationContract]
        void SetTaskConfig(string taskName, string xmlConfig);


        /// <summary>
        /// Gets a specific task
        /// </summary>
        /// <param name="taskName">The task's name</param>
        /// <returns></returns>
        [OperationContract]
        ScheduledTask GetTask(string taskName);

        /// <summary>
        /// Gets a task's XML configuration
        /// </summary>
        /// <param name="taskName"></param>
        /// <returns></returns>
        [OperationContract]
        string GetTaskConfig(string taskName);

        /// <summary>
        /// Renames a task
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        [OperationContract]
        void RenameTask(string oldName, string newName);


        /// <summary>
        /// Deletes a task
        /// </summary>
        /// <param name="taskName">Name of the task to delete</param>
        [OperationContract]
        void DeleteTask(string taskName);

        /// <summary>
        /// Starts the task with the specified settings
        /// </summary>
        /// <param name="taskName">Name of the task to start</param>
        [OperationContract]
        void StartTask(string taskName);

        /// <summary>
        /// Terminates the task immediately
        /// </summary>
        /// <param name="taskName">Name of the task to terminate</param>
        [OperationContract]
        void TerminateTask(string taskName);

        /// <summary>
        /// Sets the account information that the task will use during its execution.
        /// </summary>
        /// <param name="taskName">Name of the task</param>
        /// <param name="accountName">User name. Specify an empty string (“”) for the local system account.</param>
        /// <param name="password">Password that is associated with the specified account name.</param>
        [OperationContract]
        void SetTaskAccountInformation(string taskName, string accountName, System.Security.SecureString password);

        /// <summary>
        /// Sets the account information that the task will use during its execution.  This method allows specification
        /// of the account information in plain text so use it carefully.
        /// </summary>
        /// <param name="taskName">Name of the task</param>
        /// <param name="accountName">User name. Specify an empty string (“”) for the local system account.</param>
        /// <param name="password">Password that is associated with the specified account name.</param>
        [OperationContract]
        void SetTaskAccountInformationUnsafe(string taskName, string accountName, string password);


        /// <summary>
        /// Sets the account to be used for the task when not given a password
        /// </summary>
        /// <param name="taskName">Name of the task</param>
        /// <param name="accountName">Account used for the task</param>
        /// <param name="domainName">Domain used for the task</param>
        [OperationContract]
        void SetTaskAccount(string taskName, string accountName, string domainName);

        /// <summary>
        /// Returns whether an action of the given type can be found in the scheduled tasks
        /// </summary>
        /// <param name="actionType">Type of the action to find</param>
        /// <param name="taskName">Name of the task that was found</param>
        /// <param name="actionName">Name of the action that was found</param>
        /// <returns></returns>
        [OperationContract]
        bool FindActionInTasks(string actionType, out string taskName, out string actionName);
    }

    /// <summary>
    /// A trigger than can be delayed to start at a later hour and minute in the day
    /// </summary>
    public interface IStartableTrigger
    {
        /// <summary>
        /// Gets or sets the hour of the day that the task will begin. The hour is based on the 24-hour clock (0-23).
        /// </summary>
        short StartHour { get; set; }

        /// <summary>
        /// Gets or sets the minute of the hour the task will begin.
        /// </summary>
        short StartMinute { get; set; }
    }

    /// <summary>
    /// Trigger for recurring task scheduler
    /// </summary>
    public interface ITrigger : IStartableTrigger, IBaseTrigger
    {
        /// <summary>
        /// Gets or sets the month or months of the year that the task will be run.
        /// </summary>
        MonthsOfTheYear Months { get; set; }

        /// <summary>
        /// Gets or sets which week a monthly task will run.
        /// </summary>
        short WhichWeeks { get; set; }


        /// <summary>
        /// Gets or sets the day or days of the week on which the task runs.
        /// </summary>
        DaysOfTheWeek WeekDays { get; set; }

        /// <summary>
        /// Gets or sets the interval between the days in the task schedule. 
        /// An interval of 1 produces a daily schedule. An interval of 2 runs the task every other day.
        /// </summary>
        short DaysInterval { get; set; }
    }

    /// <summary>
    /// Status of the task
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// The task is ready to run at its next scheduled time. 
        /// </summary>
        Ready = 0x00041300,

        /// <summary>
        /// The task is currently running. 
        /// </summary>
        Running = 0x00041301,

        /// <summary>
        /// The task is not scheduled. 
        /// </summary>
        NotScheduled = 0x00041305,

        /// <summary>
        /// The task has not yet run. 
        /// </summary>
        NeverRun = 0x00041303,

        /// <summary>
        /// The task will not run at the scheduled times because it is disabled. 
        /// </summary>
        Disabled = 0x00041302,

        /// <summary>
        /// The task has not run because no valid triggers exist. 
        /// </summary>
        NoMoreRuns = 0x00041304,

        /// <summary>
        /// The last run of the task was terminated by the user.
        /// </summary>
        Terminated = 0x00041306,

        /// <summary>
        /// The task has no triggers.
        /// </summary>
        NoTriggers = 0x00041307,

        /// <summary>
        /// Either the task has no triggers or the existing triggers are disabled or not set.
        /// </summary>
        NoTriggerTime = 0x00041308,
    }

    /// <summary>
    /// Indicates the week of the month.
    /// </summary>
    public enum WhichWeek : short
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// FirstWeek
        /// </summary>
        FirstWeek = 1,
        /// <summary>
        /// SecondWeek
        /// </summary>
        SecondWeek = 2,
        /// <summary>
        /// ThirdWeek
        /// </summary>
        ThirdWeek = 3,
        /// <summary>
        /// FourthWeek
        /// </summary>
        FourthWeek = 4,
        /// <summary>
        /// LastWeek
        /// </summary>
        LastWeek = 5,
    }
}
