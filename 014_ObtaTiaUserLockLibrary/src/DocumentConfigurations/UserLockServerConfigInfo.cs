/*
 * Tree-node info for a server or for one of its components, holding the server, its connection and
 * the component kind. GetDocumentConfiguration builds the matching configuration on demand and
 * passes it this info's tree node. The component constructor reuses an existing server, while the
 * name constructor creates a ServerConfig that makes its own UserLockServer.
 */
using System;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations;

public class UserLockServerConfigInfo : DocumentConfigInfo
    {
    protected UserLockServer _UserLockServer;
    /// <summary>
    /// Set only by the name constructor, so the Server case returns null for info built with the
    /// component constructor.
    /// </summary>
    private ServerConfig _ServerConfig;
    protected UlConnection _ServerConnection;
    protected ServerComponentConfigEnum _ServerComponent;

    public UserLockServerConfigInfo(UserLockServer userLockServer, ServerComponentConfigEnum serverComponent)
        {
        _UserLockServer = userLockServer;
        _ServerConnection = _UserLockServer.Connection;
        _ServerComponent = serverComponent;
        }

    public string ServerName
        {
        // Name read from the connection, cast to UserLockPipe.
        get { return ((UserLockPipe)_ServerConnection).ServerName; }
        }

    public UserLockServer UserLockServer
        {
        get { return _UserLockServer; }
        }

    public UserLockServerConfigInfo(string serverName)
        {
        _ServerComponent = ServerComponentConfigEnum.Server;
        _ServerConfig = new ServerConfig(serverName);
        _UserLockServer = _ServerConfig.UserLockServer;
        _ServerConnection = _ServerConfig.ServerConnection;
        }

    /// <summary>
    /// Each component case builds a new configuration on every call. The Server case returns the
    /// same ServerConfig instance each time, and any other value returns null.
    /// </summary>
    private DocumentConfiguration GetDocumentConfig()
        {
        switch (_ServerComponent)
            {
            case ServerComponentConfigEnum.Server:
                return _ServerConfig;
            case ServerComponentConfigEnum.ProtectedAccounts:
                return new ProtectedAccountsConfig(_UserLockServer);
            case ServerComponentConfigEnum.Messages:
                return new MessagesConfig(_UserLockServer);
            case ServerComponentConfigEnum.SessionsContainer:
                return new SessionsContainerConfig(_UserLockServer);
            case ServerComponentConfigEnum.UserSessions:
                return new UserSessionsConfig(_UserLockServer);
            case ServerComponentConfigEnum.RasSessions:
                return new RasSessionsConfig(_UserLockServer);
            case ServerComponentConfigEnum.AgentDistribution:
                return new AgentDistributionConfig(this._UserLockServer);
            default:
                return null;
            }
        }

    public override DocumentConfiguration GetDocumentConfiguration()
        {
        DocumentConfiguration config = GetDocumentConfig();
        // The configuration receives this info's tree node; a null result is returned unchanged.
        if (config != null)
            config.TreeViewNode = this.TreeViewNode;
        return config;
        }

    public override string ConfigTypeName
        {
        get { throw new Exception("The method or operation is not implemented."); }
        }

    public override string DisplayName
        {
        get
            {
            // Display name is taken from the server rather than from the component.
            return _UserLockServer.DisplayName;
            }
        }
    }
