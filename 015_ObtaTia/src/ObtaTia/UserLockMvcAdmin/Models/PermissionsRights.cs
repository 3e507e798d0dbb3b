using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLockMvcAdmin.Models
{
    /// <summary>
    /// Turns each pane's write and read-only rights into None, Read or Write. The rights are
    /// evaluated once in the constructor, so later changes on the connection are not reflected.
    /// </summary>
    public class PermissionsRights
    {
        public enum PermissionType
        {
            /// <summary>
            /// None is the default enum value, so a property never assigned means no access.
            /// </summary>
            None,
            Read,
            Write
        }

        private UserLockServer _UserLockServer;
        /// <summary>
        /// Gets or sets the permission on the pane protected account.
        /// </summary>
        public PermissionType ProtectedAccount { get; set; }
        /// <summary>
        /// Gets or sets the permission on the pane message.
        /// </summary>
        public PermissionType Messages { get; set; }
        /// <summary>
        /// Gets or sets the permission on the pane session.
        /// </summary>
        public PermissionType Sessions { get; set; }
        /// <summary>
        /// Gets or sets the permission on the pane agent distribution.
        /// </summary>
        public PermissionType AgentDistribution { get; set; }
        /// <summary>
        /// Gets or sets the permission on the pane properties.
        /// </summary>
        public PermissionType ServerProperties { get; set; }
        /// <summary>
        /// Gets or sets the permission on the pane property.
        /// </summary>
        public PermissionType Security { get; set; }

        /// <summary>
        /// Initializes a new instance of the PermisionsRights class given an userLockServer.
        /// </summary>
        /// <param name="userLockServer">A UserLockServer instance.</param>
        public PermissionsRights(UserLockServer userLockServer)
        {
            this._UserLockServer = userLockServer;
            this.ProtectedAccount = GetPermission(UserLockRights.ProtectedAccounts, UserLockRights.ProtectedAccountsRO);
            this.Messages = GetPermission(UserLockRights.Messages, UserLockRights.MessagesRO);
            this.Sessions = GetPermission(UserLockRights.UserSessions, UserLockRights.UserSessionsRO);
            this.AgentDistribution = GetPermission(UserLockRights.AgentDistribution, UserLockRights.AgentDistributionRO);
            this.ServerProperties = GetPermission(UserLockRights.ServerProperties, UserLockRights.ServerPropertiesRO);
            this.Security = GetPermission(UserLockRights.Permissions, UserLockRights.PermissionsRO);
        }
        /// <summary>
        /// Returns a value indicating if an authorization identifies with the specified right.
        /// </summary>
        /// <param name="right">Authorization connection.</param>
        /// <returns>bool</returns>
        private bool IsAllowed(UserLockRights right)
        {
            // Without a server every right is denied, so every pane resolves to None. A server
            // whose Connection is null would throw here.
            if (this._UserLockServer == null)
                return false;
            return this._UserLockServer.Connection.IsAllowed(right);
        }
        /// <summary>
        /// Returns the permission given a specific session.
        /// </summary>
        /// <param name="rightsW">Authorization write connection.</param>
        /// <param name="rightsRO">Authorization read only connection.</param>
        /// <returns>A PermissionType.</returns>
        private PermissionType GetPermission(UserLockRights rightsW, UserLockRights rightsRO)
        {
            // Write wins whenever the write right is held, regardless of the read-only right. Read
            // requires the read-only right without the write right. IsAllowed may be queried up to
            // four times per pane.
            if (!IsAllowed(rightsW) && !IsAllowed(rightsRO))
                return PermissionType.None;
            else if (!IsAllowed(rightsW) && IsAllowed(rightsRO))
                return PermissionType.Read;
            else if (IsAllowed(rightsW))
                return PermissionType.Write;
            else
                return PermissionType.None;
        }
    }
}
