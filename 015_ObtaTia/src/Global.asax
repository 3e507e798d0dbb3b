<%@ Application Inherits="UserLockMvcAdmin.MvcApplication" Language="C#" %>
<script runat="server">
    // Mono's session module asks only whether the handler requires the session and ignores the behaviour
    // MVC sets from a controller's [SessionState]: a controller that disables the session is served by a
    // handler that does not require it.
    protected void Application_PostMapRequestHandler(object sender, EventArgs e)
    {
        var mvc = Context.Handler as System.Web.Mvc.MvcHandler;
        if (mvc != null && System.Web.Mvc.ControllerBuilder.Current.GetControllerFactory().GetControllerSessionBehavior(mvc.RequestContext,
            mvc.RequestContext.RouteData.GetRequiredString("controller")) == System.Web.SessionState.SessionStateBehavior.Disabled)
            Context.Handler = new SessionlessHandler(mvc);
    }

    class SessionlessHandler : IHttpHandler
    {
        readonly IHttpHandler _Handler;

        public SessionlessHandler(IHttpHandler handler)
        {
            _Handler = handler;
        }

        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            _Handler.ProcessRequest(context);
        }
    }
</script>
