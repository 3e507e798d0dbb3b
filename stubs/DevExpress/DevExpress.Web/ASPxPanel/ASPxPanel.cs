// Stand-in for DevExpress.Web.ASPxPanel (not served here): a WebForms Panel (a div around its child
// controls) with the client object and client visibility of the ASPx controls.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxPanel
{
    public class ASPxPanel : Panel
    {
        public string ClientInstanceName { get; set; } = string.Empty;

        public bool ClientVisible
        {
            get { return (bool)(ViewState["ClientVisible"] ?? true); }
            set { ViewState["ClientVisible"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (!ClientVisible)
            {
                Style["display"] = "none";
            }
            base.AddAttributesToRender(writer);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureID();
            base.Render(writer);
            ClientScripts.Register(this, writer,
                "dxw.reg(" + ClientScripts.Quote(ClientScripts.InstanceName(ClientInstanceName, this)) + ", dxw.base(" + ClientScripts.Quote(ClientID) + "));");
        }
    }
}
