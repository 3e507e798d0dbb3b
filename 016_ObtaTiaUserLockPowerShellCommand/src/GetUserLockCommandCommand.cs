using System.Collections.ObjectModel;
using System.Management.Automation;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Lists this module's commands by delegating to Get-Command, with names defaulting to "*".
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Nouns.UserLockCommand)]
    public class GetUserLockCommandCommand : PSCmdlet
    {
        private string[] _names;

        [Parameter(Position = 0, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string[] Name
        {
            get { return _names; }
            set { _names = value; }
        }

        protected override void ProcessRecord()
        {
            if ((_names == null) || (_names.Length == 0))
            {
                // The names are passed as a script argument rather than spliced into the script
                // text, so wildcards still apply and no quoting is needed.
                _names = new string[] { "*" };   // no parameter, so wildcard.
            }

            // Build the PowerShell script invoking Get-Command on the UserLockPowerShell module, names passed as an argument.
            ScriptBlock getCommandScript = ScriptBlock.Create("param($names) Get-Command -Module UserLockPowerShell -Name $names");

            // Invoke the script on the current PowerShell engine.
            Collection<PSObject> results = base.InvokeCommand.InvokeScript(false, getCommandScript, null, new object[] { _names });

            // Results are written one by one, so each command object enters the pipeline
            // separately.
            foreach (PSObject psObj in results)
            {
                WriteObject(psObj);
            }
        }
    }
}
