// Stand-in for DevExpress.Web.ASPxCallbackPanel (not served here): a panel whose client object's
// PerformCallback(parameter) raises Callback on the server and replaces the panel's HTML with its new render.
using System;
using System.IO;
using System.Web.UI;
using DevExpress.Web.ASPxCallback;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxCallbackPanel
{
    public class ASPxCallbackPanel : DevExpress.Web.ASPxPanel.ASPxPanel, ICallbackEventHandler
    {
        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
        }

        string ICallbackEventHandler.GetCallbackResult()
        {
            using (StringWriter text = new StringWriter())
            {
                using (HtmlTextWriter writer = new HtmlTextWriter(text))
                {
                    RenderChildren(writer);
                }
                return text.ToString();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (Page == null)
            {
                return;
            }
            string name = ClientScripts.InstanceName(ClientInstanceName, this);
            string send = "function(p, done, failed) { "
                + Page.ClientScript.GetCallbackEventReference(this, "p", "function(r) { done(r); }", "null", "function(m) { failed(m); }", true)
                + "; }";
            ClientScripts.Register(this, writer,
                "(function() { var o = window[" + ClientScripts.Quote(name) + "]; var id = " + ClientScripts.Quote(ClientID) + ";"
                + " var c = dxw.callback(id, null, " + send + ", { CallbackComplete: function(s, e) { var el = dxw.el(id); if (el) el.innerHTML = e.result; } });"
                + " o.PerformCallback = c.PerformCallback; })();");
        }
    }
}
