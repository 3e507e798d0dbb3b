/*
 * Sends a popup with a message and optional title to the sessions picked by the base class's
 * selection parameters. Only workstation and terminal sessions are kept, and the title and message
 * go to the server with the SendPopup operation.
 */
using ObtaTia.UserLockLibrary;
using System.Management.Automation;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    [Cmdlet(VerbsCommunications.Send, "UserLockPopup", SupportsShouldProcess = true, DefaultParameterSetName = "UserName")]
    public class SendUserLockPopupCommand : SessionSetUlCmdlet
    {
        [ValidateNotNullOrEmpty,
        Alias("msg"),
        Parameter(Mandatory = true,
            Position = 0)]
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        private string _message;

        /// <summary>
        /// Bound only by position or by name, never from the pipeline, so piped objects cannot
        /// supply a title.
        /// </summary>
        [Parameter(ValueFromPipeline = false, ValueFromPipelineByPropertyName = false, Position = 1)]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// Defaults to an empty string, so a call without -Title still sends a non-null title.
        /// </summary>
        private string _title = string.Empty;

        protected override SessionType _filterSessionTypes { get { return SessionType.Workstation | SessionType.Terminal; } }


        protected override bool ProcessActionSessions(string[] sessions)
        {
            // The parameter object carries the text; the other operations pass null in this place.
            var popupParams = new UserLockServer.SendPopupParams();
            popupParams.Title = _title;
            popupParams.Message = _message;
            return _uls.ExecuteOperation(UserLockServer.OperationType.SendPopup, sessions, popupParams, _operationNotify);
        }
    }
}
