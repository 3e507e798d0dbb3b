namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    public partial class ProtectedAccountGeneralSection
    {
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel labelControlAccountName;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditAccountName;

        protected global::System.Web.UI.WebControls.Label LabelNbSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditAllowedWorkstationSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditAllowedWorkstationSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditAllowedTerminalSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditAllowedTerminalSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditAllowedInteractiveSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditAllowedInteractiveSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditAllowedRASSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditAllowedRASSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditAllowedIisSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditAllowedIisSessions;

        protected global::System.Web.UI.WebControls.Label LabelCustomSessionsLimit;

        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;

        protected global::DevExpress.Web.ASPxGridView.ASPxGridView SessionLimitsGrid;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditAllowLogoffPrevious;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditWelcomeMessage;
    }
}
