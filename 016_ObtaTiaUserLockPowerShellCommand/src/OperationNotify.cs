/*
 * Common base for progress callbacks passed to the server library's asynchronous operations. It
 * keeps the cmdlet to write through, the cmdlet's metadata, a progress record and the running
 * task, and leaves per-result handling to Notification in subclasses.
 */
using System.Management.Automation;
using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    public abstract class OperationNotify : UserLockServer.IOperationNotify
    {
        /// <summary>
        /// Not set by the constructor; it must be assigned through ProgressRecord before
        /// notifications arrive, because subclasses write into it.
        /// </summary>
        protected ProgressRecord _progressRecord;
        protected Cmdlet _cmdlet;
        protected CmdletInfo _cmdletInfo;
        protected UserLockServer.TaskAsync _taskAsync;

        public abstract void Notification(UserLockServer.TaskAsyncResult taskAsyncResult, int hits, int fails, int total);

        public ProgressRecord ProgressRecord
        {
            get { return _progressRecord; }
            set { _progressRecord = value; }
        }

        public UserLockServer.TaskAsync TaskAsync
        {
            get { return _taskAsync; }
            set { _taskAsync = value; }
        }

        public OperationNotify(Cmdlet cmdlet, CmdletInfo cmdletInfo)
        {
            _cmdlet = cmdlet;
            _cmdletInfo = cmdletInfo;
        }

        public void OperationStarted(UserLockServer.TaskAsync taskAsync)
        {
            _taskAsync = taskAsync;
        }

    }
}
