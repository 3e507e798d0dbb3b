namespace UserlockWebAdmin.Reports.UserControls
{
    public partial class EvolutionSection
    {
        protected global::System.Web.UI.WebControls.Label labelGroupMode;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox comboBoxGroupMode;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox checkBoxDisplayDetails;
    }
}
