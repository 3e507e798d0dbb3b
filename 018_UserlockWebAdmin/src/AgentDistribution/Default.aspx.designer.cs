namespace UserlockWebAdmin.AgentDistribution
{
    public partial class Default
    {
        protected global::UserlockWebAdmin.AgentDistribution.UserControls.Default Default1;
    }
}
