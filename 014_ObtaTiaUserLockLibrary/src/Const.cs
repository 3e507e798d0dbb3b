namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Codes shared with the server: the result of the last agent check of a computer (a Win32
    /// error code: 0 success, 5 access denied, 53 network path not found...), and the
    /// EventType column of the UserLogonEvents table. Event codes are grouped by channel:
    /// interactive 0-14, IIS 100-114, RAS 200-214, remote desktop 410-414; within a channel 0 is a
    /// logoff, 1 a logon, 4 a logon denied by UserLock and 10-14 a logon denied by Windows.
    /// </summary>
    public static class Const
    {
        public static class CheckStatus
        {
            public const int CONST_CHECK_STATUS_SUCCESS = 0;
            public const int CONST_CHECK_STATUS_FAILED_ACCESS_DENIED = 5;
            public const int CONST_CHECK_STATUS_FAILED_INVALID_ADDRESS = 1214;
            public const int CONST_CHECK_STATUS_FAILED_UNREACHABLE = 53;
            public const int CONST_CHECK_STATUS_FAILED_RPC_CANNOT_BE_AUTHENTICATED = 1825;
        }

        public static class EventType
        {
            public const int CONST_EVENT_TYPE_SESSION_WTS_LOGOFF = 0;
            public const int CONST_EVENT_TYPE_SESSION_WTS_LOGON_SUCCESS = 1;
            public const int CONST_EVENT_TYPE_SESSION_USERLOCK_LOCK = 2;
            public const int CONST_EVENT_TYPE_SESSION_USERLOCK_UNLOCK = 3;
            public const int CONST_EVENT_TYPE_SESSION_WTS_LOGON_USERLOCK_DENIED = 4;
            public const int CONST_EVENT_TYPE_SESSION_WTS_CONNECT = 5;
            public const int CONST_EVENT_TYPE_SESSION_WTS_DISCONNECT = 6;
            public const int CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_PASSWORD = 10;
            public const int CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION = 11;
            public const int CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT = 12;
            public const int CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_TIME_RESTRICTION = 13;
            public const int CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_USER_UNKNOWN = 14;

            public const int CONST_EVENT_TYPE_SESSION_IIS_LOGOFF = 100;
            public const int CONST_EVENT_TYPE_SESSION_IIS_LOGON_SUCCESS = 101;
            public const int CONST_EVENT_TYPE_SESSION_IIS_LOGON_USERLOCK_DENIED = 104;
            public const int CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_PASSWORD = 110;
            public const int CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION = 111;
            public const int CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT = 112;
            public const int CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_TIME_RESTRICTION = 113;
            public const int CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_USER_UNKNOWN = 114;

            public const int CONST_EVENT_TYPE_SESSION_RAS_LOGOFF = 200;
            public const int CONST_EVENT_TYPE_SESSION_RAS_LOGON_SUCCESS = 201;
            public const int CONST_EVENT_TYPE_SESSION_RAS_LOGON_USERLOCK_DENIED = 204;
            public const int CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_PASSWORD = 210;
            public const int CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION = 211;
            public const int CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT = 212;
            public const int CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_TIME_RESTRICTION = 213;
            public const int CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_USER_UNKNOWN = 214;

            public const int CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_PASSWORD = 410;
            public const int CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION = 411;
            public const int CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT = 412;
            public const int CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_TIME_RESTRICTION = 413;
            public const int CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_USER_UNKNOWN = 414;
        }
    }

    /// <summary>
    /// RAS events of the UserLogonEvents table that the RAS reports single out.
    /// </summary>
    public enum EventType
    {
        /// <summary>RAS logon refused by Windows because of the account's logon hours.</summary>
        LogonDeniedIncorrectLogonHours = Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_TIME_RESTRICTION
    }
}
