using System;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.UserLockLibrary.Controls
{
    /// <summary>
    /// Panel of the "Servers" node: lists the servers added to the console. The action panel
    /// holds the node's own actions (add a server) and, for one selected server, that server's
    /// actions (properties, remove...).
    /// </summary>
    internal class ServersControl : NodeContainerControl
    {
        private NavBarGroup _NavBarGroupSelected;

        public ServersControl()
        {
            Load += ServersControl_Load;
        }

        private void ServersControl_Load(object sender, EventArgs e)
        {
            PrepareActionItems();
        }

        /// <summary>
        /// Rebuilds the whole action panel: the node's group first, then the selection's.
        /// </summary>
        public override void PrepareActionItems()
        {
            ActionPanelHelper.Clear();
            NavBarGroup group = ActionPanelHelper.AddActionGroup(labelControlName.Text);
            PrepareConfigActions(group);
            _NavBarGroupSelected = null;
            AddActionsForSelectedServer();
        }

        /// <summary>
        /// Replaces the selection group with the actions of the selected server; several or no
        /// selected servers give no group.
        /// </summary>
        public void AddActionsForSelectedServer()
        {
            if (_NavBarGroupSelected != null)
                ActionPanelHelper.NavBarControl.Groups.Remove(_NavBarGroupSelected);
            _NavBarGroupSelected = null;

            if (treeListNodes.Selection.Count != 1)
                return;

            DocumentConfiguration selectedConfig = GetSelectedDocumentConfig();
            if (selectedConfig == null)
                return;

            _NavBarGroupSelected = AddNavBarGroupSelected();
            ActionPanelHelper.PrepareConfigActions(_NavBarGroupSelected, selectedConfig.GetActionMenuItems());
        }

        public override void RefreshView()
        {
            RefreshList();
            AddActionsForSelectedServer();
        }

        public override bool SupportRefresh
        {
            get { return true; }
        }

        protected override void treeListNodes_SelectionChanged(object sender, EventArgs e)
        {
            AddActionsForSelectedServer();
        }

        protected override void treeListNodes_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            AddActionsForSelectedServer();
        }
    }
}
