namespace UserlockWebAdmin.AgentDistribution.UserControls
{
	public partial class AgentConfigurationSection
	{
		protected global::System.Web.UI.WebControls.Label LabelStandard;

		protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditNotDisplayErrors;

		protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditDisableRefusedConnections;

		protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditScreenSaverAsLock;

		protected global::System.Web.UI.WebControls.Label LabelTerminalServers;

		protected global::DevExpress.Web.ASPxEditors.ASPxLabel labelControlJoinMode;

		protected global::DevExpress.Web.ASPxEditors.ASPxComboBox comboBoxEditJoinMode;

		protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditCheckNotProtectConsole;
	}
}
