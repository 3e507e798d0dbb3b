namespace UserlockWebAdmin.AgentDistribution.UserControls
{
    public partial class Default
    {
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected System.Web.UI.WebControls.Label LabelAgentDistribution;
        protected DevExpress.Web.ASPxEditors.ASPxLabel AutomaticModeLabel;
        protected UserlockWebAdmin.Controls.GridviewOptions GridviewOptions1;
        protected DevExpress.Web.ASPxEditors.ASPxButton InstallAgentButton;
        protected DevExpress.Web.ASPxEditors.ASPxButton PropertiesButton;
        protected DevExpress.Web.ASPxEditors.ASPxButton UninstallAgentButton;
        protected DevExpress.Web.ASPxEditors.ASPxButton AutomaticModeButton;
        protected DevExpress.Web.ASPxEditors.ASPxButton RestartButton;
        protected DevExpress.Web.ASPxEditors.ASPxButton ShutdownButton;
        protected UserlockWebAdmin.Controls.ExportList ExportList1;
        protected DevExpress.Web.ASPxEditors.ASPxComboBox FilterComboBox;
        protected DevExpress.Web.ASPxEditors.ASPxButton TreeButton;
        protected System.Web.UI.HtmlControls.HtmlTableCell orgaUnitMargin;
        protected System.Web.UI.WebControls.Literal OUTitle;
        protected DevExpress.Web.ASPxTreeList.ASPxTreeList UnitTreeList;
        protected System.Web.UI.HtmlControls.HtmlTableCell orgaUnitMarginBis;
        public DevExpress.Web.ASPxGridView.ASPxGridView AgentDistributionGrid;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox CheckIfSelectAllDone;
    }
}
