namespace UserlockWebAdmin.Controls
{
    public partial class ExportList
    {
        protected global::DevExpress.Web.ASPxMenu.ASPxMenu ASPxMenuExport;

        protected global::DevExpress.Web.ASPxGridView.Export.ASPxGridViewExporter GridViewExporter;
    }
}
