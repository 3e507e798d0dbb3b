// Stand-in for DevExpress.Web.ASPxCallback (not served here): a control with no HTML of its own whose client
// object's SendCallback(parameter) runs an ASP.NET client callback; on the server the Callback event gets the
// parameter (and the form's current values) and sets the Result that the client's CallbackComplete handler receives.
using System;
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxCallback
{
    public class CallbackClientSideEvents : ClientSideEvents
    {
        public string CallbackComplete
        {
            get { return GetEventHandler("CallbackComplete"); }
            set { SetEventHandler("CallbackComplete", value); }
        }

        public string CallbackError
        {
            get { return GetEventHandler("CallbackError"); }
            set { SetEventHandler("CallbackError", value); }
        }
    }

    public class CallbackEventArgsBase : EventArgs
    {
        public CallbackEventArgsBase(string parameter)
        {
            Parameter = parameter;
        }

        public string Parameter { get; private set; }
    }

    public class CallbackEventArgs : CallbackEventArgsBase
    {
        public CallbackEventArgs(string parameter)
            : base(parameter)
        {
            Result = string.Empty;
        }

        public string Result { get; set; }
    }

    public delegate void CallbackEventHandler(object source, CallbackEventArgs e);

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxCallback : Control, ICallbackEventHandler
    {
        CallbackClientSideEvents clientSideEvents;
        string result = string.Empty;
        string error;

        public string ClientInstanceName { get; set; } = string.Empty;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CallbackClientSideEvents ClientSideEvents
        {
            get { return clientSideEvents ?? (clientSideEvents = new CallbackClientSideEvents()); }
        }

        public event CallbackEventHandler Callback;

        protected virtual void OnCallback(CallbackEventArgs e)
        {
            if (Callback != null)
            {
                Callback(this, e);
            }
        }

        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            CallbackEventArgs e = new CallbackEventArgs(eventArgument);
            // The control answers a failed handler with its message as a callback error of its own
            // (Mono's page would add its answer's prefix to the message).
            try
            {
                OnCallback(e);
            }
            catch (Exception x)
            {
                error = x.Message;
            }
            result = e.Result ?? string.Empty;
        }

        /// <summary>"r" and the result, or "e" and the handler's error message.</summary>
        string ICallbackEventHandler.GetCallbackResult()
        {
            return error == null ? "r" + result : "e" + error;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // The callback script is asked for before the page writes its form.
            if (Page != null)
            {
                Page.ClientScript.GetCallbackEventReference(this, "p", "function(r) { }", "null", true);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (Page == null)
            {
                return;
            }
            EnsureID();
            // Each callback posts the form as it is now: the callback script collected it once at page load.
            string send = "function(p, done, failed) { window.__theFormPostData = ''; window.__theFormPostCollection = []; window.WebForm_InitCallback(); "
                + Page.ClientScript.GetCallbackEventReference(this, "p", "function(r) { if (r.charAt(0) == 'e') failed(r.substring(1)); else done(r.substring(1)); }", "null", "function(m) { failed(m); }", true)
                + "; }";
            ClientScripts.Register(this, writer,
                "dxw.callback(" + ClientScripts.Quote(ClientID) + ", " + ClientScripts.Quote(ClientScripts.InstanceName(ClientInstanceName, this))
                + ", " + send + ", " + ClientSideEvents.ToScript() + ");");
        }
    }
}
