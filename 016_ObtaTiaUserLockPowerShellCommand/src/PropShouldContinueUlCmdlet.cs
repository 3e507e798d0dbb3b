using ObtaTia.UserLockLibrary;
using System.Management.Automation;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Base class for Cmdlets which handle properties of one or more UserLock objects.
    /// </summary>
    public abstract class PropShouldContinueUlCmdlet : PropUlCmdlet
    {
        #region Parameters

        /// <summary>
        /// Backing field for Force. A plain switch, set only when -Force is given.
        /// </summary>
        private bool force;

        #region [Parameter()]

        /// <summary>
        /// <para type="description">Specifies that the cmdlet is run without prompting for confirmation.</para>
        /// </summary>
        [Parameter()]
        public SwitchParameter Force
        {
            get
            {
                return force;
            }
            set
            {
                force = value;
            }
        }

        #endregion [Parameter()]

        #endregion Parameters

        /// <summary>
        /// These are kept across records so that answering "Yes to All" or "No to All" applies to
        /// every later ShouldContinue prompt.
        /// </summary>
        protected bool yesToAll = false;
        protected bool noToAll = false;
    }
}
