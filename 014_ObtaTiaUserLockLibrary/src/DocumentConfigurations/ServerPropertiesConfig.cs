/*
 * Builds the property sheet for one server. It registers ten pages, then removes pages according
 * to the server type and the connection's rights, and collapses pages according to the expand
 * mode. A ServerProperties object loaded for the server is the object the pages edit, and
 * SaveProperties writes it back with SetInfo.
 */
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.ConfigurationSections.Server;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations;

internal class ServerPropertiesConfig : ServerItemConfigBase
    {
    private ServerProperties _ServerProperties;

    public ServerPropertiesConfig(UserLockServer userLockServer)
        : base(userLockServer)
        {
        // Sheet title is the "properties for" resource text followed by the server's display name.
        _DisplayName = string.Format("{0} {1}", Properties.Resources.PropertiesFor, _UserLockServer.DisplayName);
        _ServerProperties = new ServerProperties(_UserLockServer);
        }

    protected override void AddPages()
        {
        AddPage("Information", "", typeof(InformationSection));
        AddPage("ServerGeneral", Properties.Resources.General, typeof(ServerPropertiesGeneralSection));
        AddPage("UserStatus", Properties.Resources.UserStatus, typeof(UserStatusSection));
        AddPage("ServerEmail", Properties.Resources.EmailSettingsEventNotifications, typeof(EmailSettingGeneralSection));
        AddPage("ServerLicense", Properties.Resources.LicenceInformation, typeof(LicenceGeneralSection));
        AddPage("ServerTerminalServer", Properties.Resources.TerminalServer, typeof(ServerPropertiesTerminalServerSection));
        AddPage("ServerLogs", Properties.Resources.Logs, typeof(ServerPropertiesLogsSection));
        AddPage("Synchronisation", Properties.Resources.Synchronisation, typeof(ServerPropertiesSynchronisationSection));
        AddPage("AdminAccount", Properties.Resources.ServiceImpersonation, typeof(AdminAccountSection));
        AddPage("ServerSecurity", Properties.Resources.Security, typeof(ServerPropertiesSecuritySection));
        }

    /// <summary>
    /// The terminal server page stays only for StandaloneTS, which in turn loses the admin account
    /// page. The synchronisation page stays only for Backup, and the security page needs
    /// Permissions or PermissionsRO.
    /// </summary>
    public override void HideSections()
        {
        if (_UserLockServer.ServerType == ServerMode.StandaloneTS)
            RemovePage("AdminAccount");
        if (_UserLockServer.ServerType != ServerMode.StandaloneTS)
            RemovePage("ServerTerminalServer");
        if (_UserLockServer.ServerType != ServerMode.Backup)
            RemovePage("Synchronisation");

        if (!_UserLockServer.Connection.IsAllowed(UserLockRights.Permissions) &&
            !_UserLockServer.Connection.IsAllowed(UserLockRights.PermissionsRO))
            RemovePage("ServerSecurity");

        // Without ServerProperties or ServerPropertiesRO, every page except ServerSecurity is
        // removed, including some the checks above may already have removed.
        if (!_UserLockServer.Connection.IsAllowed(UserLockRights.ServerProperties) &&
            !_UserLockServer.Connection.IsAllowed(UserLockRights.ServerPropertiesRO))
            {
            RemovePage("Information");
            RemovePage("ServerGeneral");
            RemovePage("UserStatus");
            RemovePage("ServerEmail");
            RemovePage("ServerLicense");
            RemovePage("ServerTerminalServer");
            RemovePage("ServerLogs");
            RemovePage("Synchronisation");
            RemovePage("AdminAccount");
            }
        }

    public override void CollapseSections()
        {
        // Default mode also collapses the email page, and Minimal also collapses the general page.
        // The pages listed below are collapsed in every mode, while Information is never collapsed
        // here.
        if (ExpandedMode == ConfigurationPageDefinition.ExpandMode.Default)
            CollapsePage("ServerEmail");
        if (ExpandedMode == ConfigurationPageDefinition.ExpandMode.Minimal)
            CollapsePage("ServerGeneral");

        CollapsePage("UserStatus");
        CollapsePage("ServerLicense");
        CollapsePage("ServerTerminalServer");
        CollapsePage("ServerLogs");
        CollapsePage("Synchronisation");
        CollapsePage("AdminAccount");
        CollapsePage("ServerSecurity");
        }

    public override object PropertyObject
        {
        get { return _ServerProperties; }
        }

    public override void SaveProperties()
        {
        // Writes the edited ServerProperties back to the server.
        _ServerProperties.SetInfo();
        }

    public override string InternalName
        {
        // For example, server "SRV1" gives "UserLockServer/SRV1".
        get { return "UserLockServer/" + _UserLockServer.ServerName; }
        }
    }
