namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    public partial class WorkstationsSection
    {
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel labelControlAllowAccount;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox comboBoxEditLoggedOn;

        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;

        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;

        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceOuRestrictions;

        protected global::DevExpress.Web.ASPxGridView.ASPxGridView GridWorkstation;

        protected global::DevExpress.Web.ASPxGridView.ASPxGridView GridIpRange;

        protected global::DevExpress.Web.ASPxGridView.ASPxGridView GridViewOuRestrictions;
    }
}
