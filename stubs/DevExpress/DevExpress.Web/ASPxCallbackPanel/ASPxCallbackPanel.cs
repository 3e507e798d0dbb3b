// Stand-in for DevExpress.Web.ASPxCallbackPanel (not served here): the pages' code imports the namespace and
// uses no member of it, so the stand-in is the bare panel.
namespace DevExpress.Web.ASPxCallbackPanel
{
    public class ASPxCallbackPanel : DevExpress.Web.ASPxPanel.ASPxPanel
    {
    }
}
