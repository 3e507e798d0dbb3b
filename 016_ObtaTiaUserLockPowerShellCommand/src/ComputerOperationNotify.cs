/*
 * Reports each per-computer result of an asynchronous server operation to the hosting cmdlet. A
 * success becomes a verbose message and a failure becomes a non-terminating error. The progress
 * bar is then advanced from the running counts, and once it reaches 100 percent a success/failure
 * summary is printed to the console.
 */
using System;
using System.Globalization;
using System.Management.Automation;
using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    public class ComputerOperationNotify : OperationNotify
    {
        public ComputerOperationNotify(Cmdlet cmdlet, CmdletInfo cmdletInfo) : base (cmdlet, cmdletInfo) {}

        public override void Notification(UserLockServer.TaskAsyncResult taskAsyncResult, int hits, int fails, int total)
        {
            // Reset on every call so that the key appended below replaces the previous computer's
            // text instead of accumulating onto it.
            _progressRecord.CurrentOperation = String.Format(CultureInfo.CurrentCulture, "Tried to {0} the computer:", _cmdletInfo.Verb.ToLower());

            if (taskAsyncResult.State)
            {

                _cmdlet.WriteVerbose(String.Format("Succeeded to {0} the \"{1}\" computer.", _cmdletInfo.Verb.ToLower(), taskAsyncResult.Key));
            
            }
            else
            {
                _cmdlet.WriteError(new ErrorRecord(new System.IO.IOException(String.Format("Failed to {0} the \"{1}\" computer, reason: \"{2}\".", _cmdletInfo.Verb.ToLower(), taskAsyncResult.Key, taskAsyncResult.Details)), "Error" + _cmdletInfo.Verb + "Computers", ErrorCategory.InvalidResult, null));            
            }

            _progressRecord.CurrentOperation += " \"" + taskAsyncResult.Key + "\"";
            // Integer percentage of results received so far; e.g. hits 2, fails 1, total 4 gives
            // 300 / 4 = 75.
            _progressRecord.PercentComplete = ((hits + fails) * 100 / total);
            _progressRecord.StatusDescription = String.Format(CultureInfo.CurrentCulture, "Attempting to {0} computers {1}% completed.", _cmdletInfo.Verb.ToLower(), _progressRecord.PercentComplete);
            _cmdlet.WriteProgress(_progressRecord);

            if (_progressRecord.PercentComplete == 100)
            {   
                System.Console.Write(String.Format(CultureInfo.CurrentCulture, "\nCommand statistics:\nSuccess computer(s): {0}\nFailed computer(s): {1}\n\n", hits, fails));
            } 
        }
    }
}
