using System.Diagnostics;
using System.Security;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Allows to set additional information to the scheduled process
    /// </summary>
    public interface IScheduledProcess
    {
        /// <summary>
        /// Gets or sets for which application to run the task
        /// </summary>
        string ApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the parameters passed to the application
        /// </summary>
        string Parameters { get; set; }

        /// <summary>
        /// Gets or sets the working directory of the application
        /// </summary>
        string WorkingDirectory { get; set; }

        /// <summary>
        /// Gets or sets the priority of the process scheduled
        /// </summary>
        ProcessPriorityClass Priority { get; set; }

        /// <summary>
        /// Gets the name of the account on which the scheduled process will run
        /// </summary>
        string AccountName { get; }

        /// <summary>
        /// Assignes specified user password pair to the task
        /// </summary>
        /// <param name="accountName">User name</param>
        /// <param name="password">Pasword</param>
        void SetAccountInformation(string accountName, string password);

        /// <summary>
        /// Assignes specified user password pair to the task
        /// </summary>
        /// <param name="accountName">User name</param>
        /// <param name="password">Pasword</param>
        void SetAccountInformation(string accountName, SecureString password);
    }
}
