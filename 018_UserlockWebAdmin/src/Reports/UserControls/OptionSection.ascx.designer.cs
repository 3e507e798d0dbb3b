namespace UserlockWebAdmin.Reports.UserControls
{
    public partial class OptionSection
    {
        protected System.Web.UI.HtmlControls.HtmlTableCell FirstColumn;
        protected System.Web.UI.HtmlControls.HtmlTableRow ViewTypeRow;
        protected System.Web.UI.WebControls.Label OrderLabel;
        protected DevExpress.Web.ASPxEditors.ASPxComboBox ViewTypeComboBox;
        protected System.Web.UI.HtmlControls.HtmlTableRow DisplayBy;
        protected System.Web.UI.WebControls.Label DisplayByLabel;
        protected DevExpress.Web.ASPxEditors.ASPxComboBox DisplayByComboBox;
        protected System.Web.UI.HtmlControls.HtmlTableRow UserNameRow;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox UserNameCheckBox;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox UserNameTextBox;
        protected System.Web.UI.HtmlControls.HtmlTableRow DomainNameRow;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox DomainNameCheckBox;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DomainNameTextBox;
        protected System.Web.UI.HtmlControls.HtmlTableRow UserAccountRow;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox UserAccountCheckBox;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox UserAccountTextBox;
        protected System.Web.UI.HtmlControls.HtmlTableRow UserFullNameRow;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox UserFullNameCheckBox;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox UserFullNameTextBox;
        protected System.Web.UI.HtmlControls.HtmlTableRow ComputerNameRow;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox ComputerNameCheckBox;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ComputerNameTextBox;
        protected System.Web.UI.HtmlControls.HtmlTableRow ClientAdressRow;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox ClientAdressCheckBox;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ClientAdressTextBox;
        protected System.Web.UI.HtmlControls.HtmlTableRow ClientNameRow;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox ClientNameCheckBox;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ClientNameTextBox;
        protected System.Web.UI.HtmlControls.HtmlTableCell SecondColumn;
        protected System.Web.UI.HtmlControls.HtmlTableRow GraphType;
        protected System.Web.UI.WebControls.Label GraphTypeLabel;
        protected DevExpress.Web.ASPxEditors.ASPxComboBox GraphTypeComboBox;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox ServerNameCheckBox;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ServerNameTextBox;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox ClientExternalIPCheckBox;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ClientExternalIPTextBox;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox ClientInternalIPCheckBox;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ClientInternalIPTextBox;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox PortNameCheckBox;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox PortNameTextBox;
    }
}
