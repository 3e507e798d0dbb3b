/*
 * Shared flow for cmdlets that change the state of whole computers. ProcessRecord resolves the
 * computers, drops repeated machine names and confirms each remaining one. It passes the names to
 * the subclass's ProcessActionComputers along with a ComputerOperationNotify kept in
 * _operationNotify. Progress starts at zero and is closed as completed once the action returns.
 * StopProcessing cancels the task held by that notifier, and PassThru writes every resolved
 * computer, processed or not.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using System.Management.Automation;
using ObtaTia.UserLockLibrary;
using static ObtaTia.UserLockLibrary.UserLockServer;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// An abstract cmdlet dealing with computers.
    /// </summary>
    public abstract class ComputerStateSetUlCmdlet : ComputerSetUlCmdlet
    {
        #region Protected Methods (3)

        /// <summary>
        /// Process action to work with the computers.
        /// </summary>
        /// <param name="computers">Computers.</param>
        protected abstract Boolean ProcessActionComputers(string[] computers);

        protected override void ProcessRecord()
        {
            // Read first, since all messages and error ids below use the verb.
            _cmdletInfo = (CmdletInfo)this.MyInvocation.MyCommand;

            WriteDebug(String.Format(CultureInfo.CurrentCulture, "\"{0}\" cmdlet.", _cmdletInfo.Name));

            GetComputersProcessRecord();

            if (_computers.Count == 0)
            {
                // An empty computer list is terminating, so nothing further runs for this or later
                // records.
                this.ThrowTerminatingError(new ErrorRecord(new IOException("No computers to " + _cmdletInfo.Verb.ToLower() + "."),
                        "NoComputersTo" + _cmdletInfo.Verb, ErrorCategory.ObjectNotFound, null));
                return;
            }

            List<String> computers = new List<String>();

            // This 'for' is to avoid interpretation of same computer name in string or IP address formats as two computers.
            foreach (MachineState machineState in _computers)
            {
                String machineName = machineState.MachineName;

                // Contains compares exact, case-sensitive strings, so "PC1" and "pc1" both stay. A
                // declined name is never added, so a repeat of it is asked about again.
                if (!computers.Contains(machineName))
                {
                    if (ShouldProcess(String.Format(CultureInfo.CurrentCulture, "\"{0}\" computer", machineName)))
                    {
                        if (!(Boolean)Force)
                        {
                            // yesToAll and noToAll are shared by reference, so a single "to All"
                            // answer covers the remaining computers.
                            if (!ShouldContinue(String.Format(CultureInfo.CurrentCulture, "{0} the \"{1}\" computer.", _cmdletInfo.Verb, machineName),
                                    null, ref yesToAll, ref noToAll))
                                continue;
                        }

                        // The machine name itself is what the operation receives.
                        computers.Add(machineName);
                    }
                }
            }

            // Creating the progress.
            try
            {
                WriteDebug(String.Format(CultureInfo.CurrentCulture, "Attempting to {0} the computers.", _cmdletInfo.Verb.ToLower()));

                _operationNotify = new ComputerOperationNotify(this, _cmdletInfo);

                // The activity id is the cmdlet info's hash code, tying the starting and completed
                // records to one activity.
                _operationNotify.ProgressRecord = new ProgressRecord(_cmdletInfo.GetHashCode(), 
                    String.Format(CultureInfo.CurrentCulture, "Activity: {0} computers.", _cmdletInfo.Verb.ToLower()),
                    String.Format(CultureInfo.CurrentCulture, "Attempting to {0} computers.", _cmdletInfo.Verb.ToLower()));

                _operationNotify.ProgressRecord.RecordType = ProgressRecordType.Processing;
                _operationNotify.ProgressRecord.PercentComplete = 0;

                WriteProgress(_operationNotify.ProgressRecord);

                // On a false result, the connection's last message is reported, and the progress
                // is still marked completed afterwards.
                if (ProcessActionComputers(computers.ToArray()))
                    WriteDebug(String.Format(CultureInfo.CurrentCulture, "Process action {0} computers done.", _cmdletInfo.Verb.ToLower()));
                else
                    WriteError(new ErrorRecord(new IOException(String.Format("Failed to complete {0} computers, last answer: {1}", 
                        _cmdletInfo.Verb.ToLower(), _uls.Connection.LastMessage)),
                        "Error" + _cmdletInfo.Verb + "Computers", ErrorCategory.CloseError, null));

                _operationNotify.ProgressRecord.StatusDescription = String.Format(CultureInfo.CurrentCulture, "Activity: {0} computers done.", _cmdletInfo.Verb.ToLower());
                _operationNotify.ProgressRecord.RecordType = ProgressRecordType.Completed;
                WriteProgress(_operationNotify.ProgressRecord);
            }
            catch (Exception e)
            {
                // Exceptions become non-terminating errors, so the PassThru output below still
                // runs.
                WriteError(new ErrorRecord(new IOException(String.Format("Exception caught. {0}", e)),
                    "Error" + _cmdletInfo.Verb + "Computers", ErrorCategory.InvalidResult, null));
            }

            if ((Boolean)PassThru)
            {
                WriteDebug(String.Format(CultureInfo.CurrentCulture, "Writing computers to pipeline."));

                // Writes each resolved MachineState separately, including duplicates and declined
                // computers.
                WriteObject(_computers, true);
            }
        }

        protected override void StopProcessing()
        {
            // Cancels only when a notifier exists and holds a task.
            if (_operationNotify != null && _operationNotify.TaskAsync != null)
                _uls.CancelAsyncTask(_operationNotify.TaskAsync);
        }
        #endregion Protected Methods
    }
}
