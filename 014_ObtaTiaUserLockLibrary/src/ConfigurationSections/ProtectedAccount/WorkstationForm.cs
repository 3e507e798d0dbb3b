/*
 * A NameForm dialog whose caption is the localized Workstation resource string; each constructor
 * passes its argument to the matching NameForm constructor and then calls InitTitle.
 */
namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    public class WorkstationForm : ObtaTia.UserLockLibrary.Forms.NameForm
    {
        public WorkstationForm()
        {
            InitTitle();
        }

        public WorkstationForm(Workstation workstation)
            :base(workstation)
        {
            InitTitle();
        }

        public WorkstationForm(System.Collections.Generic.List<string> computerList)
            : base(computerList)
        {
            InitTitle();
        }

        public WorkstationForm(System.Collections.Generic.List<ProtectedItem> protectedItemList)
            :base(protectedItemList)
        {
            InitTitle();
        }

        /// <summary>
        /// This runs after the base constructor has finished, so the caption set here replaces any
        /// caption set while the base form was initialized.
        /// </summary>
        private void InitTitle()
        {
            this.Text = Properties.Resources.Workstation;
        }
    }
}
