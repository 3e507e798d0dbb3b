namespace UserlockWebAdmin.AgentDistribution.UserControls
{
    public partial class PopupInstall
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;

        protected global::DevExpress.Web.ASPxCallback.ASPxCallback ASPxCallback1;
    }
}
