// Stand-in for DevExpress.Web.ASPxHiddenField (not served here): the pages' code imports the namespace and
// uses no member of it, so the stand-in is the bare control.
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxHiddenField
{
    public class ASPxHiddenField : HiddenField
    {
    }
}
