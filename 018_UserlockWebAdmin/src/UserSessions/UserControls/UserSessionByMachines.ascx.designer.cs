namespace UserlockWebAdmin.UserSessions.UserControls
{
  public partial class UserSessionsByMachines
  {
    public global::System.Web.UI.HtmlControls.HtmlTableCell orgaUnitMargin;
    protected global::System.Web.UI.WebControls.Literal OUTitle;
    protected global::DevExpress.Web.ASPxTreeList.ASPxTreeList UnitTreeList;
    public global::System.Web.UI.HtmlControls.HtmlTableCell orgaUnitMarginBis;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    public global::DevExpress.Web.ASPxGridView.ASPxGridView UserSessionGridView;
    protected global::DevExpress.Web.ASPxEditors.ASPxButton ASPxButtonDisplayHistory;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox CheckIfSelectAllDone;
  }
}
