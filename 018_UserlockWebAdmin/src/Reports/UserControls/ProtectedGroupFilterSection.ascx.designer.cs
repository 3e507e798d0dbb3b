namespace UserlockWebAdmin.Reports.UserControls
{
    public partial class ProtectedGroupFilterSection
    {
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox GroupProtectedCheckBox;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox GroupProtectedComboBox;

        protected global::System.Web.UI.WebControls.Label LabelMaintenance;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox SeverNameTextBox;
    }
}
