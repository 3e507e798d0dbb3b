namespace UserlockWebAdmin.Reports.UserControls
{
    public partial class GroupSection
    {
        protected global::System.Web.UI.WebControls.Label GroupByLabel;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox GroupByComboBox;
        protected global::System.Web.UI.WebControls.Label OrderLabel;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox OrderComboBox;
        protected global::System.Web.UI.WebControls.Label SortLabel;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox SortComboBox;
    }
}
