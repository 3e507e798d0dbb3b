/*
 * Shared flow for cmdlets that act on agents. ProcessRecord resolves the target computers through
 * the base class and keeps those whose agent type is in the requested set. After asking for
 * confirmation per computer, it hands their key names to the subclass's ProcessActionAgents.
 * Progress goes through an AgentOperationNotify kept in the inherited _operationNotify, which the
 * library operation receives and StopProcessing uses to cancel the running task. With PassThru,
 * every resolved computer is written afterwards, whether or not it was acted on.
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
    /// An abstract cmdlet dealing with agents on computers.
    /// </summary>
    public abstract class AgentSetUlCmdlet : ComputerSetUlCmdlet
    {
        /// <summary>
        /// Null until bound; ProcessRecord replaces a null or empty value with the default types,
        /// and that assignment stays in the field for later records.
        /// </summary>
        private AgentType[] _agentType;

        #region Public Methods (1)

        /// <summary>
        /// A set of wanted agent types wanted to do an action upon.
        /// <seealso cref="ObtaTia.UserLockLibrary.AgentType">AgentType</seealso>.
        /// 
        /// Not valid for Desktop agent.
        /// </summary>
        [Parameter, Alias("Type")]
        public AgentType[] AgentType 
        { 
            get { return _agentType; } 
            set { _agentType = value; } 
        }
        #endregion Public Methods
        #region Protected Methods (5)

        /// <summary>
        /// Process action to work with the agent on the computers.
        /// </summary>
        /// <param name="computers">Computers.</param>
        protected abstract Boolean ProcessActionAgents(string[] computers);

        /// <summary>
        /// The cmdlet info must be read first, because every message and error id below is built
        /// from its verb.
        /// </summary>
        protected override void ProcessRecord()
        {
            _cmdletInfo = (CmdletInfo)this.MyInvocation.MyCommand;

            WriteDebug(String.Format(CultureInfo.CurrentCulture, "\"{0}\" cmdlet.", _cmdletInfo.Name));

            // Default for wanted agent types.
            if (_agentType == null || _agentType.Length == 0)
                _agentType = new AgentType[] { default(AgentType), UserLockLibrary.AgentType.IIS, UserLockLibrary.AgentType.IAS, UserLockLibrary.AgentType.RRAS };
            // Except the Desktop agent, automaticaly installed with IIS.
            else if (_agentType.Length == 1 && _agentType[0] == UserLockLibrary.AgentType.Desktop)
            {
                // Desktop on its own is refused as a terminating error, while Desktop combined
                // with other types passes this check.
                this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Parameter AgentType must be Desktop, RRAS, IAS, IIS or a combination of them."),
                    "InvalidAgentType", ErrorCategory.InvalidArgument, null));
                return;
            }

            // Fills the inherited _computers collection, which both the filter loop and the
            // PassThru output read.
            GetComputersProcessRecord();

            if (_computers.Count == 0)
            {
                // An empty result is terminating, so the whole pipeline stops, not only this
                // record.
                this.ThrowTerminatingError(new ErrorRecord(new IOException("No computers to " + _cmdletInfo.Verb.ToLower() + " agent on."),
                    "NoComputersTo" + _cmdletInfo.Verb, ErrorCategory.ObjectNotFound, null));
                return;
            }

            List<String> computers = new List<String>();

            // This 'for' is to avoid interpretation of same computer name in string or IP address formats as two computers.
            foreach (MachineState machineState in _computers)
            {
                // A computer is kept only when its agent type appears in the array; with the
                // defaults, only default(AgentType), IIS, IAS and RRAS match.
                if (Array.IndexOf(_agentType, machineState.AgentType) != -1)
                {
                    String machineName = machineState.MachineName;

                    // ShouldProcess honours -WhatIf and -Confirm; a false answer silently leaves
                    // the computer out.
                    if (ShouldProcess(String.Format(CultureInfo.CurrentCulture, "\"{0}\" computer", machineName)))
                    {
                        if (!(Boolean)Force)
                        {
                            // yesToAll and noToAll are passed by reference, so a single "Yes to
                            // All" or "No to All" answer applies to the rest of the loop.
                            if (!ShouldContinue(String.Format(CultureInfo.CurrentCulture,
                                "{0} agent {1} on the \"{2}\" computer.", _cmdletInfo.Verb, machineState.AgentType, machineName), null, ref yesToAll, ref noToAll))
                                continue;
                        }

                        // The library operation receives the key name, not the display name used
                        // in the prompts.
                        computers.Add(machineState.KeyName);
                    }
                }
            }

            // Creating the progress.
            try
            {
                WriteDebug(String.Format(CultureInfo.CurrentCulture, "Attempting to {0} agent on the computers.", _cmdletInfo.Verb.ToLower()));

                // The notifier must exist before the subclass runs, because it is handed to the
                // operation and later read by StopProcessing.
                _operationNotify = new AgentOperationNotify(this, _cmdletInfo);

                // The activity id is the cmdlet info's hash code, so the starting and completed
                // records written here belong to the same activity.
                _operationNotify.ProgressRecord = new ProgressRecord(_cmdletInfo.GetHashCode(), 
                    String.Format(CultureInfo.CurrentCulture, "Activity: {0} agent on computers.", _cmdletInfo.Verb.ToLower()),
                    String.Format(CultureInfo.CurrentCulture, "Attempting to {0} agent on computers.", _cmdletInfo.Verb.ToLower()));

                _operationNotify.ProgressRecord.RecordType = ProgressRecordType.Processing;
                _operationNotify.ProgressRecord.PercentComplete = 0;

                WriteProgress(_operationNotify.ProgressRecord);

                // On a false result, the connection's last message is reported, and the progress
                // is still closed as completed afterwards.
                if (ProcessActionAgents(computers.ToArray()))
                    WriteDebug(String.Format(CultureInfo.CurrentCulture, "Process action {0} agent on computers done.", _cmdletInfo.Verb.ToLower()));
                else
                    WriteError(new ErrorRecord(new IOException(String.Format("Failed to complete {0} agent on computers, last answer: {1}",
                        _cmdletInfo.Verb.ToLower(), _uls.Connection.LastMessage)),
                        "Error" + _cmdletInfo.Verb + "Computers", ErrorCategory.CloseError, null));

                _operationNotify.ProgressRecord.StatusDescription = String.Format(CultureInfo.CurrentCulture, 
                    "Activity: {0} agent on computers done.", _cmdletInfo.Verb.ToLower());
                // A Completed record ends the progress display for this activity.
                _operationNotify.ProgressRecord.RecordType = ProgressRecordType.Completed;
                WriteProgress(_operationNotify.ProgressRecord);
            }
            catch (Exception e)
            {
                // Any exception from the operation or the progress writes becomes a
                // non-terminating error, so the PassThru output below still runs.
                WriteError(new ErrorRecord(new IOException(String.Format("Exception caught. {0}", e)),
                    "Error" + _cmdletInfo.Verb + "Computers", ErrorCategory.InvalidResult, null));
            }

            if ((Boolean)PassThru)
            {
                WriteDebug(String.Format(CultureInfo.CurrentCulture, "Writing computers to pipeline."));

                // Enumerates the collection, writing each MachineState separately, including
                // computers filtered out or declined above.
                WriteObject(_computers, true);
            }
        }

        protected override void StopProcessing()
        {
            // Cancellation happens only when a notifier exists and holds a task; otherwise
            // stopping does nothing here.
            if (_operationNotify != null && _operationNotify.TaskAsync != null)
                _uls.CancelAsyncTask(_operationNotify.TaskAsync);
        }
        #endregion Protected Methods
    }
}
