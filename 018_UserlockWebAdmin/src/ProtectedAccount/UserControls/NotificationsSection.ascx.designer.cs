namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    public partial class NotificationsSection
    {
        protected global::System.Web.UI.WebControls.Label LabelPopup;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel labelControlRecipientPopup;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditRecipientPopup;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditPopupLogon;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditPopupLogoff;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditPopupRefusedLogon;

        protected global::System.Web.UI.WebControls.Label LabelEmail;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel labelControlRecipientEmail;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox textEditRecipientEmail;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditEmailLogon;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditEmailLogoff;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditEmailRefusedLogon;
    }
}
