using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;


namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// An ASP.NET 2.0 Data Source control that represents UserLock data.
    /// </summary>
    public class UserlockDataSource : DataSourceControl
    {
        /// <summary>
        /// The connection to the UserLock server.
        /// </summary>
        protected UserLockServer _UserLockServer;
        /// <summary>
        /// Gets or sets the UserLockServer.
        /// </summary>
        /// <value>The UserLockServer.</value>
        public UserLockServer UserLockServerComponent
        {
            get { return _UserLockServer; }
            set { _UserLockServer = value; }
        }

        /// <summary>
        /// Gets the server connection.
        /// </summary>
        /// <value>The server connection.</value>
        public UlConnection ServerConnection
        {
            // Null while no server name is set.
            get
            {
                if (_UserLockServer == null)
                    return null;
                return _UserLockServer.Connection;
            }
        }
        /// <summary>
        /// Gets or sets the UserLock server name.
        /// </summary>
        /// <value>The name of the server.</value>
        public string UserLockServer
        {
            // Gives an empty string, not null, while no server is set.
            get
            {
                if (_UserLockServer == null)
                    return String.Empty;
                return _UserLockServer.ServerName;
            }
            set
            {
                // Setting the same name again keeps the open server object, so repeated
                // assignments during page lifecycle do not reconnect.
                if (_UserLockServer != null && _UserLockServer.ServerName == value)
                    return;
                if (_UserLockServer != null)
                {
                    // The old server is disposed before any new one is made, so a name change
                    // never leaves two connections open.
                    _UserLockServer.Dispose();
                    _UserLockServer = null;
                }
                // A null or empty name leaves the control with no server, and every view then
                // returns an empty list.
                if (String.IsNullOrEmpty(value))
                    return;
                _UserLockServer = new UserLockServer(value);
            }
        }
        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <param name="viewName">Name of the view.</param>
        protected override DataSourceView GetView(string viewName)
        {
            // Without a server, each view gets an empty list of its own item type, so bound
            // controls can still read the columns they expect.
            if (_UserLockServer == null)
            {
                switch (viewName)
                {
                    case "UserSessions":
                        return new UserLockDataSourceView(this, viewName, new List<ReportedUserSession>());
                    case "ReportedUsers":
                        return new UserLockDataSourceView(this, viewName,  new List<ReportedUser>());
                    case "MachineSessions":
                        return new UserLockDataSourceView(this, viewName, new List<ReportedMachineSession>());
                    case "ReportedMachines":
                        return new UserLockDataSourceView(this, viewName, new List<ReportedMachine>());
                    case "ProtectedAccounts":
                        return new UserLockDataSourceView(this, viewName, new List<ProtectedAccount>());
                    case "Messages":
                        return new UserLockDataSourceView(this, viewName, new List<Message>());
                    case "AgentDistribution":
                        return new UserLockDataSourceView(this, viewName, new List<MachineState>());
                }
            }
            else
            {
                switch (viewName)
                {
                    case "UserSessions":
                        return new UserLockDataSourceView(this, viewName, _UserLockServer.UserSessions);
                    case "ReportedUsers":
                        // Reported users come from the user-session collection, so this view
                        // follows the same server data as "UserSessions".
                        return new UserLockDataSourceView(this, viewName, _UserLockServer.UserSessions.ReportedUsers);
                    case "MachineSessions":
                        return new UserLockDataSourceView(this, viewName, _UserLockServer.MachineSessions);
                    case "ReportedMachines":
                        // Reported machines come from the machine-session collection in the same
                        // way.
                        return new UserLockDataSourceView(this, viewName, _UserLockServer.MachineSessions.ReportedMachines);
                    case "ProtectedAccounts":
                        return new UserLockDataSourceView(this, viewName, _UserLockServer.ProtectedAccounts);
                    case "Messages":
                        return new UserLockDataSourceView(this, viewName, _UserLockServer.Messages);
                    case "AgentDistribution":
                        return new UserLockDataSourceView(this, viewName, _UserLockServer.AgentDistribution);
                }
            }
            // An unknown view name gives null, both with and without a server.
            return null;
        }

        /// <summary>
        /// Gets the view names.
        /// </summary>
        protected override ICollection GetViewNames()
        {
            // These names must match the case labels in GetView; a name added here but not there
            // yields a null view.
            return new String[] { "UserSessions", "ReportedUsers", "MachineSessions", "ReportedMachines", "ProtectedAccounts", "Messages", "AgentDistribution" };
        }
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // The server is disposed and cleared after the base control is disposed, so a second
            // Dispose call finds nothing left to release.
            base.Dispose();
            if (_UserLockServer != null)
                _UserLockServer.Dispose();
            _UserLockServer = null;
        }
    }
    /// <summary>
    /// A data source view.
    /// </summary>
    public class UserLockDataSourceView : DataSourceView
    {
        /// <summary>
        /// The view keeps the collection it was given and hands it out unchanged on each select.
        /// </summary>
        private IEnumerable _Enumerable;
        /// <summary>
        /// Initializes a new instance of the <see cref="UserLockDataSourceView"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="viewname">The viewname.</param>
        /// <param name="enumerable">The enumerable.</param>
        public UserLockDataSourceView(IDataSource owner, string viewname, IEnumerable enumerable) : base(owner, viewname)
        {
            _Enumerable = enumerable;
        }
        /// <summary>
        /// Executes the select.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
        {
            // Select arguments are ignored, so the view does no paging or sorting here.
            return _Enumerable;
        }
    }
    public class UserLockDataSourceHelper
    {
    }
}
