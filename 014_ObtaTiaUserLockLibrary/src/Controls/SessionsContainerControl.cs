using System;
using DevExpress.XtraNavBar;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.Controls;

namespace ObtaTia.UserLockLibrary.Controls
{
    /// <summary>
    /// Panel of a server's "Sessions" node: lists its children (interactive and RAS sessions);
    /// double-click or Enter opens one of them.
    /// </summary>
    internal class SessionsContainerControl : NodeContainerControl
    {
        public SessionsContainerControl()
        {
            Load += SessionsContainerControl_Load;
        }

        private void SessionsContainerControl_Load(object sender, EventArgs e)
        {
            PrepareActionItems();
        }

        public override void PrepareActionItems()
        {
            ActionPanelHelper.Clear();
            NavBarGroup group = ActionPanelHelper.AddActionGroup(labelControlName.Text);
            PrepareConfigActions(group);
        }

        public override void RefreshView()
        {
            RefreshList();
        }

        public override bool SupportRefresh
        {
            get { return true; }
        }
    }
}
