/*
 * Hidden field whose client id and posted name both equal its plain ID, with no naming-container
 * prefix, so scripts and form posts can find it under that fixed name.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxHiddenField;

namespace UserlockWebAdmin
{
    internal class LanrodexHiddenField : System.Web.UI.WebControls.HiddenField
    {
        public override string ClientID
        {
            get
            {
                return (this.ID);
            }
        }

        public override string UniqueID
        {
            get
            {
                return (this.ID);
            }
        }
    }
}
