namespace UserlockWebAdmin.Server.UserControls
{
    public partial class EmailSettingGeneralSection
    {
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelSMTPServer;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox textEditSMTPServer;
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelPort;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox textEditPort;
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelFrom;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox textEditFrom;
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelEmailTest;
        protected DevExpress.Web.ASPxEditors.ASPxButtonEdit buttonEditTest;
        protected DevExpress.Web.ASPxEditors.ASPxLabel labelControlResult;
    }
}
