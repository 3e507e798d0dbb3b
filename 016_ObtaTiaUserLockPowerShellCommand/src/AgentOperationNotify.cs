/*
 * Reports the outcome of an agent operation to PowerShell one computer at a time. Each call writes
 * a verbose line on success or a non-terminating error on failure. It then updates and emits the
 * inherited progress record. The percentage counts hits plus fails against total, and once it
 * reaches 100 a success and failure summary is printed to the console. Every message uses the
 * running cmdlet's verb in lowercase.
 */
using System;
using System.Globalization;
using System.Management.Automation;

using ObtaTia.UserLockLibrary;
using static ObtaTia.UserLockLibrary.UserLockServer;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Implementation of the OperationNotify specialized for agent management.
    /// </summary>
    public class AgentOperationNotify : OperationNotify
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the AgentOperationNotify class.
        /// </summary>
        public AgentOperationNotify(Cmdlet cmdlet, CmdletInfo cmdletInfo)
            : base(cmdlet, cmdletInfo)
        {}

        #endregion Constructors

        #region Public Methods (1)

        /// <summary>
        /// Notification event, throws progress records.
        /// </summary>
        public override void Notification(TaskAsyncResult taskAsyncResult, Int32 hits, Int32 fails, Int32 total)
        {
            // The operation text is rebuilt on every call and the computer key is appended further
            // down, so it names only the latest computer instead of accumulating keys.
            _progressRecord.CurrentOperation = String.Format(CultureInfo.CurrentCulture, 
                "Tried to {0} agent on the computer:", _cmdletInfo.Verb.ToLower());

            // State carries the outcome for this one computer; a failure goes through WriteError,
            // which does not stop the pipeline.
            if (taskAsyncResult.State)
                _cmdlet.WriteVerbose(String.Format("Succeeded to {0} agent on the \"{1}\" computer, details: \"{2}\".", 
                    _cmdletInfo.Verb.ToLower(), taskAsyncResult.Key, taskAsyncResult.Details));
            else
                _cmdlet.WriteError(new ErrorRecord(new System.IO.IOException(String.Format("Failed to {0} agent on the \"{1}\" computer, reason: \"{2}\".", 
                    _cmdletInfo.Verb.ToLower(), taskAsyncResult.Key, taskAsyncResult.Details)),
                    "Error" + _cmdletInfo.Verb + "Computers", ErrorCategory.InvalidResult, null));

            _progressRecord.CurrentOperation += " \"" + taskAsyncResult.Key + "\"";
            // Integer division truncates: with total 3 and one computer finished, 100 / 3 gives
            // 33, and 100 is reached only when hits plus fails equals total.
            _progressRecord.PercentComplete = (Int32)((hits + fails) * 100) / total;
            _progressRecord.StatusDescription = String.Format(CultureInfo.CurrentCulture, 
                "Attempting to {0} agent on computers {1}% completed.", _cmdletInfo.Verb.ToLower(), _progressRecord.PercentComplete);
            _cmdlet.WriteProgress(_progressRecord);

            // The summary is printed once, on the call whose computed percentage is exactly 100.
            if (_progressRecord.PercentComplete == 100)
            {
                Console.Write(String.Format(CultureInfo.CurrentCulture,
                    "\nCommand statistics:\nSuccess computer(s): {0}\nFailed computer(s): {1}\n\n", 
                    hits, fails));
            }
        }
        #endregion Public Methods
    }
}
