namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    public partial class GroupSection
    {
        protected global::System.Web.UI.WebControls.Label LabelNbConcurrentSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditGroupAllowedWorkstationSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditGroupAllowedWorkstationSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditGroupAllowedTerminalSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditGroupAllowedTerminalSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditGroupAllowedInteractiveSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditGroupAllowedInteractiveSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditGroupAllowedRASSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditGroupAllowedRASSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditGroupAllowedIisSessions;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditGroupAllowedIisSessions;
    }
}
