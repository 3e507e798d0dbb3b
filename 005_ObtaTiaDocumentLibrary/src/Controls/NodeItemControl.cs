using System.ComponentModel;
using DevExpress.XtraNavBar;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.DocumentLibrary.Controls
{
    /// <summary>
    /// Panel of a plain document node: the node header alone, above the configuration pages, and
    /// the document's actions in the action panel.
    /// </summary>
    [ToolboxItem(false)]
    public class NodeItemControl : NodeControlBase
    {
        public override void PrepareActionItems()
        {
            if (ActionPanelHelper.NavBarControl == null)
                return;

            DocumentConfiguration documentConfig = GetMainNodeConfig();
            if (documentConfig == null)
                return;

            NavBarGroup navBarGroup = ActionPanelHelper.GetAddActionGroup(documentConfig.Title);
            PrepareConfigActions(navBarGroup);
        }
    }
}
