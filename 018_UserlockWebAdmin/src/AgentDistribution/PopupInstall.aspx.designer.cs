namespace UserlockWebAdmin.AgentDistribution
{
    public partial class PopupInstall
    {
        protected global::UserlockWebAdmin.AgentDistribution.UserControls.PopupInstall PopupInstall1;
    }
}
