/*
 * Gives every session event one numeric code and, for each code, several member names, so code
 * written against any of the spellings reaches the same value. Codes are grouped by hundreds per
 * kind of session: interactive below 100, IIS from 100, RAS from 200, remote desktop from 400 and
 * remote desktop web access from 500. Within each group the last two digits follow one pattern: 0
 * is a logoff, 1 an accepted logon, 4 is Logon_Denied_By_UserLock and 10 to 13 are the four
 * Windows denials. So IIS_Logon_Accepted is 1 + 100 = 101, and RAS_Logon_Denied_By_Windows_11 is
 * 13 + 200 = 213.
 */
namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// A session event a protected account can be notified of (popup, e-mail and same-credential
    /// notification lists). The value is the event's code in the UserLogonEvents table
    /// (Const.EventType); the consoles spell the same event several ways: the notification control
    /// (Logon_Accepted, RAS_..., Logon_Denied_By_Windows_08..11), the translations (Logon_RAS,
    /// Logon_Denied_Windows_Password...) and the check boxes of the custom events form
    /// (OnInteractiveLogon, OnRasLogonDeniedWindowsPassword...). The four Windows denials are, in
    /// order, a wrong password, an account restriction, a locked-out account and a time
    /// restriction.
    /// </summary>
    public enum EventSessionChange
    {
        /// <summary>
        /// Lies outside every group, so it never equals a stored code; it is the only negative
        /// member.
        /// </summary>
        Unknown = -1,

        // Interactive sessions
        Logoff = 0,
        /// <summary>
        /// An alias shares the value of the member it names, so Enum.Parse of either spelling gives
        /// 0. But ToString on a value that has several names may return any one of them, so code
        /// that stores or compares names rather than numbers must not rely on which spelling comes
        /// back.
        /// </summary>
        OnInteractiveLogoff = Logoff,
        Logon_Accepted = 1,
        Logon = Logon_Accepted,
        OnInteractiveLogon = Logon_Accepted,
        Lock = 2,
        InteractiveLock = Lock,
        OnInteractiveLock = Lock,
        Unlock = 3,
        InteractiveUnlock = Unlock,
        OnInteractiveUnlock = Unlock,
        Logon_Denied_By_UserLock = 4,
        Logon_Denied_UserLock = Logon_Denied_By_UserLock,
        OnInteractiveLogonDeniedUserLock = Logon_Denied_By_UserLock,
        Reconnection = 5,
        InteractiveReconnection = Reconnection,
        OnInteractiveReconnection = Reconnection,
        Disconnection = 6,
        InteractiveDisconnection = Disconnection,
        OnInteractiveDisconnection = Disconnection,
        /// <summary>
        /// Has no alias in any of the console spellings; its RAS counterpart is RAS_Unlock_Failed
        /// at 207.
        /// </summary>
        Unlock_Failed = 7,
        /// <summary>
        /// Codes 8 and 9 have no member: a stored 8 cast to this type is still a valid value, but
        /// it prints as the number and matches no named case.
        /// </summary>
        Logon_Denied_By_Windows_08 = 10,
        Logon_Denied_Windows_Password = Logon_Denied_By_Windows_08,
        OnInteractiveLogonDeniedWindowsPassword = Logon_Denied_By_Windows_08,
        Logon_Denied_By_Windows_09 = 11,
        Logon_Denied_Windows_Account_Restriction = Logon_Denied_By_Windows_09,
        OnInteractiveLogonDeniedWindowsRestriction = Logon_Denied_By_Windows_09,
        Logon_Denied_By_Windows_10 = 12,
        Logon_Denied_Windows_Account_LockedOut = Logon_Denied_By_Windows_10,
        OnInteractiveLogonDeniedWindowsLockedOut = Logon_Denied_By_Windows_10,
        Logon_Denied_By_Windows_11 = 13,
        Logon_Denied_Windows_Time_Restriction = Logon_Denied_By_Windows_11,
        OnInteractiveLogonDeniedWindowsTimeRestriction = Logon_Denied_By_Windows_11,
        // The same denials when unlocking a workstation
        Logon_Denied_By_Windows_08_UnlockWorkstation = 20,
        Logon_Denied_By_Windows_09_UnlockWorkstation = 21,
        Logon_Denied_By_Windows_10_UnlockWorkstation = 22,
        Logon_Denied_By_Windows_11_UnlockWorkstation = 23,

        // IIS sessions
        IIS_Logoff = 100,
        Logoff_IIS = IIS_Logoff,
        OnIisLogoff = IIS_Logoff,
        IIS_Logon_Accepted = 101,
        Logon_IIS = IIS_Logon_Accepted,
        OnIisLogon = IIS_Logon_Accepted,
        IIS_Logon_Denied_By_UserLock = 104,
        Logon_Denied_UserLock_IIS = IIS_Logon_Denied_By_UserLock,
        OnIisLogonDeniedUserLock = IIS_Logon_Denied_By_UserLock,
        IIS_Logon_Denied_By_Windows_08 = 110,
        Logon_Denied_Windows_Password_IIS = IIS_Logon_Denied_By_Windows_08,
        OnIisLogonDeniedWindowsPassword = IIS_Logon_Denied_By_Windows_08,
        IIS_Logon_Denied_By_Windows_09 = 111,
        Logon_Denied_Windows_Account_Restriction_IIS = IIS_Logon_Denied_By_Windows_09,
        OnIisLogonDeniedWindowsRestriction = IIS_Logon_Denied_By_Windows_09,
        IIS_Logon_Denied_By_Windows_10 = 112,
        Logon_Denied_Windows_Account_LockedOut_IIS = IIS_Logon_Denied_By_Windows_10,
        OnIisLogonDeniedWindowsLockedOut = IIS_Logon_Denied_By_Windows_10,
        IIS_Logon_Denied_By_Windows_11 = 113,
        Logon_Denied_Windows_Time_Restriction_IIS = IIS_Logon_Denied_By_Windows_11,
        OnIisLogonDeniedWindowsTimeRestriction = IIS_Logon_Denied_By_Windows_11,

        // RAS (VPN, Wi-Fi) sessions
        RAS_Logoff = 200,
        Logoff_RAS = RAS_Logoff,
        OnRasLogoff = RAS_Logoff,
        RAS_Logon_Accepted = 201,
        Logon_RAS = RAS_Logon_Accepted,
        OnRasLogon = RAS_Logon_Accepted,
        RAS_Unlock_Accepted = 203,
        RAS_Logon_Denied_By_UserLock = 204,
        Logon_Denied_UserLock_RAS = RAS_Logon_Denied_By_UserLock,
        OnRasLogonDeniedUserLock = RAS_Logon_Denied_By_UserLock,
        RAS_Unlock_Failed = 207,
        RAS_Logon_Denied_By_Windows_08 = 210,
        Logon_Denied_Windows_Password_RAS = RAS_Logon_Denied_By_Windows_08,
        OnRasLogonDeniedWindowsPassword = RAS_Logon_Denied_By_Windows_08,
        RAS_Logon_Denied_By_Windows_09 = 211,
        Logon_Denied_Windows_Account_Restriction_RAS = RAS_Logon_Denied_By_Windows_09,
        OnRasLogonDeniedWindowsRestriction = RAS_Logon_Denied_By_Windows_09,
        RAS_Logon_Denied_By_Windows_10 = 212,
        Logon_Denied_Windows_Account_LockedOut_RAS = RAS_Logon_Denied_By_Windows_10,
        OnRasLogonDeniedWindowsLockedOut = RAS_Logon_Denied_By_Windows_10,
        RAS_Logon_Denied_By_Windows_11 = 213,
        Logon_Denied_Windows_Time_Restriction_RAS = RAS_Logon_Denied_By_Windows_11,
        OnRasLogonDeniedWindowsTimeRestriction = RAS_Logon_Denied_By_Windows_11,

        // Remote desktop (terminal) sessions
        Logon_Denied_Windows_Password_RDP = 410,
        OnTerminalLogonDeniedWindowsPassword = Logon_Denied_Windows_Password_RDP,
        Logon_Denied_Windows_Account_Restriction_RDP = 411,
        OnTerminalLogonDeniedWindowsRestriction = Logon_Denied_Windows_Account_Restriction_RDP,
        Logon_Denied_Windows_Account_LockedOut_RDP = 412,
        OnTerminalLogonDeniedWindowsLockedOut = Logon_Denied_Windows_Account_LockedOut_RDP,
        Logon_Denied_Windows_Time_Restriction_RDP = 413,
        OnTerminalLogonDeniedWindowsTimeRestriction = Logon_Denied_Windows_Time_Restriction_RDP,

        // Remote desktop web access sessions
        Logon_Denied_Windows_Password_RD_Web = 510,
        Logon_Denied_Windows_Account_Restriction_RD_Web = 511,
        Logon_Denied_Windows_Account_LockedOut_RD_Web = 512,
        Logon_Denied_Windows_Time_Restriction_RD_Web = 513
    }
}
