/*
 * Turns enum values, status codes, bit masks and time values into display text, mostly localized
 * strings from Resources. Single values go through a switch and fall back to the value's own
 * ToString text when no case matches. Bit masks are walked over their enum's members, adding one
 * label per set flag to a merger or list, in ascending member value. Two nested formatters plug
 * the SessionType and UserStatus translators into string.Format, and the two TimeFormated
 * overloads convert between a TimeSpan and hours:minutes text. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary
{
    public class EnumTranlater
    {
        /// <summary>
        /// Passed as the IFormatProvider to string.Format so that a SessionType argument is printed
        /// through Translate(SessionType). For example, string.Format(new SessionTypeFormatter(),
        /// "{0}", SessionType.RAS) gives the RAS label. Other arguments print as their ToString
        /// text, and the format part of the placeholder plays no role.
        /// </summary>
        public class SessionTypeFormatter : IFormatProvider, ICustomFormatter
        {

            #region IFormatProvider Members
            public object GetFormat(Type formatType)
            {
                // string.Format asks for ICustomFormatter, and returning this makes it call Format
                // below. Null for any other type lets the standard formatting apply.
                if (formatType == typeof(ICustomFormatter))
                {
                    return this;
                }

                return null;
            }
            #endregion


            #region ICustomFormatter Members
            public string Format(string format, object arg, IFormatProvider formatProvider)
            {
                // A null argument reaches arg.ToString() in the fallback and throws
                // NullReferenceException, so callers must not pass null here.
                if (arg is SessionType)
                {
                    SessionType sessionType = (SessionType)arg;
                    return Translate(sessionType);
                }

                return arg.ToString();
            }
            #endregion
        }

        /// <summary>
        /// Same pattern as SessionTypeFormatter, applied to UserStatus values through
        /// Translate(UserStatus).
        /// </summary>
        public class UserStatusFormatter : IFormatProvider, ICustomFormatter
        {

            #region IFormatProvider Members
            public object GetFormat(Type formatType)
            {
                if (formatType == typeof(ICustomFormatter))
                {
                    return this;
                }

                return null;
            }
            #endregion


            #region ICustomFormatter Members
            public string Format(string format, object arg, IFormatProvider formatProvider)
            {
                if (arg is UserStatus)
                {
                    UserStatus userStatus = (UserStatus)arg;
                    return Translate(userStatus);
                }

                return arg.ToString();
            }
            #endregion
        }






        #region Array Translate

        /// <summary>
        /// Enum.GetValues returns the members sorted by the unsigned magnitude of their values, so
        /// loops over it visit members from lowest to highest value.
        /// </summary>
        private static Array GetValues(Type enumerationType)
        {
            return Enum.GetValues(enumerationType);
        }


        /// <summary>
        /// Reason bits for a logon refused by UserLock rules. Each nonzero member is its own power
        /// of two, so one uint can carry several reasons, and 0 means none.
        /// </summary>
        private enum LogonDeniedUserlockReason : uint
        {
            Authorized = 0x0,
            GroupRestriction = 0x1,
            ClientRestriction = 0x2,
            TimeRestriction = 0x4,
            QuotaRestriction = 0x8,
            SessionRestriction = 0x10
        }

        /// <summary>
        /// Reason bits for a logon refused by Windows, read the same way: one power-of-two bit per
        /// reason and 0 for none.
        /// </summary>
        private enum LogonDeniedWindowsReason : uint
        {
            Unknown = 0x0,
            InvalidUser = 0x1,
            InvalidPassword = 0x2,
            AccountLockedOut = 0x4,
            ClocksNotSynced = 0x8,
            PasswordChangeRequested = 0x10,
            AdRestriction = 0x20,
            AccountRestriction = 0x40,
            AdLogonHoursRestriction = 0x80,
            AdAccountDisabled = 0x100,
            AdWorkstationRestriction = 0x200,
            AcccountExpired = 0x400,
            AdExpiredPassword = 0x800
        }


        #endregion


        /// <summary>
        /// Builds a merged label list by testing each enum member: a member counts as present when
        /// its name appears inside the ToString text of serverLevel. For a [Flags] combination that
        /// text lists the set names, such as "DC, Server", so both members match and both labels
        /// are merged. The match is on text, not bits, so a member whose name occurs inside another
        /// set member's name also matches.
        /// </summary>
        public static string Translate(MachineState.ServerLevel serverLevel)
        {
            StringMerger mServerLevel = new StringMerger();

            // Members are tested in ascending value order, so the labels follow member value
            // order, not the order of the cases below.
            foreach (MachineState.ServerLevel testServerLevel in GetValues(typeof(MachineState.ServerLevel)))
            {
                if (((Object)serverLevel).ToString().Contains(((Object)testServerLevel).ToString()))
                {
                    switch (testServerLevel)
                    {

                        case MachineState.ServerLevel.DC:
                            mServerLevel.MergeWithComa(Resources.DC);
                            break;

                        case MachineState.ServerLevel.IAS:
                            mServerLevel.MergeWithComa(Resources.IAS);
                            break;

                        case MachineState.ServerLevel.RRAS:
                            mServerLevel.MergeWithComa(Resources.RRAS);
                            break;

                        case MachineState.ServerLevel.Server:
                            mServerLevel.MergeWithComa(Resources.Server);
                            break;

                        case MachineState.ServerLevel.Unknown:
                            mServerLevel.MergeWithComa(Resources.Unknown);
                            break;

                        case MachineState.ServerLevel.Workstation:
                            mServerLevel.MergeWithComa(Resources.Workstation);
                            break;

                        // Reached only by members that have no case above; their raw name is
                        // merged instead of a localized label.
                        default:
                            mServerLevel.MergeWithComa(testServerLevel.ToString());
                            break;
                    }
                }
            }
            // The explicit cast turns the merger into its combined text.
            return (string)mServerLevel;
        }
        
        /// <summary>
        /// Maps the session status strings "Locked", "Open", "IIS" and "RAS" to localized text.
        /// Matching is exact and case-sensitive, and any other string, null included, is returned
        /// unchanged.
        /// </summary>
        public static string Translate(string sessionStatus)
        {
            switch (sessionStatus)
            {
                case "Locked":
                    return Resources.Locked;

                case "Open":
                    return Resources.Open;

                case "IIS":
                    return Resources.IIS;

                case "RAS":
                    return Resources.RAS;

                default:
                    return sessionStatus;
            }
        }

        /// <summary>
        /// Agent types without a case come back as their enum name, not a localized label.
        /// </summary>
        public static string Translate(AgentType agentType)
        {
            switch (agentType)
            {
                case AgentType.DC:
                    return Resources.DC;

                case AgentType.Desktop:
                    return Resources.Desktop;

                case AgentType.RRAS:
                    return Resources.RRAS;

                case AgentType.IAS:
                    return Resources.IAS;

                case AgentType.IIS:
                    return Resources.IIS;

                default:
                    return agentType.ToString();
            }
        }

        /// <summary>
        /// Each install state has its own label; values without a case return their enum name.
        /// </summary>
        public static string Translate(AgentStatus agentStatus)
        {
            switch (agentStatus)
            {
                case AgentStatus.Installed:
                    return Resources.Installed;

                case AgentStatus.Installing:
                    return Resources.Installing;

                case AgentStatus.NotInstalled:
                    return Resources.NotInstalled;

                case AgentStatus.Uninstalling:
                    return Resources.Uninstalling;

                case AgentStatus.Unknown:
                    return Resources.Unknown;

                case AgentStatus.Upgrading:
                    return Resources.Upgrading;

                default:
                    return agentStatus.ToString();
            }
        }

        /// <summary>
        /// -1 is handled alongside the Const.CheckStatus codes and gets the Unknown label. Any code
        /// not listed, including CONST_CHECK_STATUS_FAILED_RPC_CANNOT_BE_AUTHENTICATED, is returned
        /// as its number text.
        /// </summary>
        public static string Translate(int lastCheckStatus)
        {
            switch (lastCheckStatus)
            {
                case -1:
                    return Resources.Unknown;

                case Const.CheckStatus.CONST_CHECK_STATUS_SUCCESS:
                    return Resources.Success;

                case Const.CheckStatus.CONST_CHECK_STATUS_FAILED_ACCESS_DENIED:
                    return Resources.AccessDenied;

                case Const.CheckStatus.CONST_CHECK_STATUS_FAILED_INVALID_ADDRESS:
                    return Resources.InvalidAddress;

                case Const.CheckStatus.CONST_CHECK_STATUS_FAILED_UNREACHABLE:
                    return Resources.Unreachable;

                default:
                    return lastCheckStatus.ToString();
            }
        }

        /// <summary>
        /// Same mapping as the one-argument overload, but every result except success appends the
        /// reason in parentheses. For example, -1 with reason "timeout" gives the Unknown label
        /// followed by " (timeout)", and an unlisted code 7 gives "7 (timeout)". A null or empty
        /// reason still leaves the parentheses, as in "7 ()".
        /// </summary>
        public static string Translate(int lastCheckStatus, string lastConnectionErrorReasonString)
        {
            switch (lastCheckStatus)
            {
                case -1:                               
                    return string.Format("{0} ({1})", Resources.Unknown, lastConnectionErrorReasonString);

                case Const.CheckStatus.CONST_CHECK_STATUS_SUCCESS:
                    return string.Format("{0}", Resources.Success);

                case Const.CheckStatus.CONST_CHECK_STATUS_FAILED_ACCESS_DENIED:
                    return string.Format("{0} ({1})", Resources.AccessDenied, lastConnectionErrorReasonString);

                case Const.CheckStatus.CONST_CHECK_STATUS_FAILED_INVALID_ADDRESS:
                // Here the RPC authentication failure shares the invalid address label, unlike in
                // the one-argument overload.
                case Const.CheckStatus.CONST_CHECK_STATUS_FAILED_RPC_CANNOT_BE_AUTHENTICATED:
                    return string.Format("{0} ({1})", Resources.InvalidAddress, lastConnectionErrorReasonString);

                case Const.CheckStatus.CONST_CHECK_STATUS_FAILED_UNREACHABLE:
                    return string.Format("{0} ({1})", Resources.Unreachable, lastConnectionErrorReasonString);

                default:
                    return string.Format("{0} ({1})", lastCheckStatus.ToString(), lastConnectionErrorReasonString);

            }
        }

        /// <summary>
        /// Returns the three outputs of the out-parameter Translate as an array in the order
        /// session type, description, detail. The out call overwrites the starting values.
        /// </summary>
        public static string[] TranslateEventType(int eventType)
        {
            string sessionTypeResource = string.Empty;
            string descriptionResource = eventType.ToString();
            string detailResource = string.Empty;

            Translate(eventType, out sessionTypeResource, out descriptionResource, out detailResource);

            return new [] {sessionTypeResource, descriptionResource, detailResource };
        }

        /// <summary>
        /// Splits an event code into a session type, a description and a detail label. Each case
        /// sets the labels it knows and breaks. Codes with no case keep the defaults, so an unknown
        /// code 999 gives an empty session type, the description "999" and an empty detail.
        /// </summary>
        public static void Translate(int eventType, out string sessionType, out string description, out string detail)
        {
            string sessionTypeResource = string.Empty;
            string descriptionResource = eventType.ToString();
            string detailResource = string.Empty;
            switch (eventType)
            {
                case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGOFF:
                    descriptionResource = Resources.Logoff;
                    sessionTypeResource = Resources.SessionType_Interactive;
                    break;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_SUCCESS:
                    descriptionResource = Resources.SuccessfulLogon;
                    sessionTypeResource = Resources.SessionType_Interactive;
                    break;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_USERLOCK_LOCK:
                    descriptionResource = Resources.Lock;
                    sessionTypeResource = Resources.SessionType_Interactive;
                    break;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_USERLOCK_UNLOCK:
                    descriptionResource = Resources.Unlock;
                    sessionTypeResource = Resources.SessionType_Interactive;
                    break;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_USERLOCK_DENIED:
                    descriptionResource = Resources.LogonDeniedUserLock;
                    sessionTypeResource = Resources.SessionType_Interactive;
                    break;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_CONNECT:
                    descriptionResource = Resources.Connected;
                    sessionTypeResource = Resources.SessionType_Interactive;
                    break;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_DISCONNECT:
                    descriptionResource = Resources.Disconnected;
                    sessionTypeResource = Resources.SessionType_Interactive;
                    break;


                // For each of the four channels, the Windows denial groups set only the detail
                // label. They then jump with goto case into the user-unknown group, which sets the
                // session type and the description they share.
                case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_PASSWORD:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_PASSWORD:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_PASSWORD:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_PASSWORD:
                    detailResource = Resources.InvalidPassword;
                    goto case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_USER_UNKNOWN;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION:
                    detailResource = Resources.AccountRestrictions;
                    goto case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_USER_UNKNOWN;


                case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT:
                    detailResource = Resources.AccounLockedOut;
                    goto case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_USER_UNKNOWN;


                case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_TIME_RESTRICTION:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_TIME_RESTRICTION:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_TIME_RESTRICTION:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_TIME_RESTRICTION:
                    // Time restriction denials are described with the Active Directory restriction
                    // label.
                    detailResource = Resources.ActiveDirectoryRestriction;
                    goto case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_USER_UNKNOWN;

                // Entered either directly for a user-unknown denial, which leaves detail empty, or
                // by goto from the groups above, which have already set detail. The channel comes
                // from whichever of the four lists holds eventType: WTS gives Interactive, IIS
                // gives IIS, RAS gives RAS and RDP gives Terminal. For example, an RDP lockout
                // sets the lockout detail, jumps here, and ends with the Terminal session type and
                // the Windows denial description.
                case Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_USER_UNKNOWN:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_USER_UNKNOWN:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_USER_UNKNOWN:
                case Const.EventType.CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_USER_UNKNOWN:
                    // The lists are built on every call. Their members must match the case labels
                    // above, or a code would reach the else branch and show as its number.
                    if (new List<int> { Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_PASSWORD, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_TIME_RESTRICTION, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_WTS_LOGON_DENIED_WINDOWS_USER_UNKNOWN }.Contains(eventType))
                    {
                        sessionTypeResource = Resources.SessionType_Interactive;
                    }
                    else if (new List<int> { Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_PASSWORD, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_TIME_RESTRICTION, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_DENIED_WINDOWS_USER_UNKNOWN }.Contains(eventType))
                    {
                        sessionTypeResource = Resources.SessionType_IIS;
                    }
                    else if (new List<int> { Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_PASSWORD, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_TIME_RESTRICTION, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_DENIED_WINDOWS_USER_UNKNOWN }.Contains(eventType))
                    {
                        sessionTypeResource = Resources.SessionType_RAS;
                    }
                    else if (new List<int> { Const.EventType.CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_PASSWORD, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_ACCOUNT_RESTRICTION, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_ACCOUNT_LOCKOUT, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_TIME_RESTRICTION, 
                                     Const.EventType.CONST_EVENT_TYPE_SESSION_RDP_LOGON_DENIED_WINDOWS_USER_UNKNOWN }.Contains(eventType))
                    {
                        sessionTypeResource = Resources.SessionType_Terminal;
                    }
                    else
                    {
                        // Shows the event code as its number text when it is in none of the four
                        // lists.
                        sessionTypeResource = eventType.ToString();
                    }

                    descriptionResource = Resources.LogonDeniedWindows;
                    break;

                // RAS and IIS logon, logoff and UserLock denial events use the RAS_Sessions and
                // IIS_Sessions labels. These differ from the SessionType_ labels that the Windows
                // denials of the same channels get.
                case Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGOFF:
                    descriptionResource = Resources.Logoff;
                    sessionTypeResource = Resources.RAS_Sessions;
                    break;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_SUCCESS:
                    descriptionResource = Resources.SuccessfulLogon;
                    sessionTypeResource = Resources.RAS_Sessions;
                    break;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_RAS_LOGON_USERLOCK_DENIED:
                    descriptionResource = Resources.LogonDeniedUserLock;
                    sessionTypeResource = Resources.RAS_Sessions;
                    break;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGOFF:
                    descriptionResource = Resources.Logoff;
                    sessionTypeResource = Resources.IIS_Sessions;
                    break;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_SUCCESS:
                    descriptionResource = Resources.SuccessfulLogon;
                    sessionTypeResource = Resources.IIS_Sessions;
                    break;

                case Const.EventType.CONST_EVENT_TYPE_SESSION_IIS_LOGON_USERLOCK_DENIED:
                    descriptionResource = Resources.LogonDeniedUserLock;
                    sessionTypeResource = Resources.IIS_Sessions;
                    break;
            }


            // The out parameters are assigned only here, after the switch has settled all three
            // values.
            sessionType = sessionTypeResource;
            description = descriptionResource;
            detail = detailResource;
        }

        /// <summary>
        /// Collapses the per-channel variants of each session change to one label, so Logon,
        /// Logon_RAS and Logon_IIS all give the same text. Reconnection, disconnection and the
        /// Windows time restriction denials return fixed English text rather than a Resources
        /// string, so they are not localized. Unlisted members return their enum name.
        /// </summary>
        public static string Translate(EventSessionChange eventSessionChange)
        {
            switch (eventSessionChange)
            {

                case EventSessionChange.Logoff:
                case EventSessionChange.Logoff_RAS:
                case EventSessionChange.Logoff_IIS:
                    return Resources.Event_Logoff;

                case EventSessionChange.Logon:
                case EventSessionChange.Logon_RAS:
                case EventSessionChange.Logon_IIS:
                    return Resources.Event_Logon;

                case EventSessionChange.InteractiveLock:
                    return Resources.Event_InteractiveLock;

                case EventSessionChange.InteractiveUnlock:
                    return Resources.Event_InteractiveUnlock;

                case EventSessionChange.InteractiveReconnection:
                    return "OnInteractiveReconnection";

                case EventSessionChange.InteractiveDisconnection:
                    return "OnInteractiveDisconnection";

                case EventSessionChange.Logon_Denied_UserLock:
                case EventSessionChange.Logon_Denied_UserLock_RAS:
                case EventSessionChange.Logon_Denied_UserLock_IIS:
                    return Resources.Event_LogonDeniedUserLock;

                case EventSessionChange.Logon_Denied_Windows_Password:
                case EventSessionChange.Logon_Denied_Windows_Password_RAS:
                case EventSessionChange.Logon_Denied_Windows_Password_IIS:
                case EventSessionChange.Logon_Denied_Windows_Password_RDP:
                case EventSessionChange.Logon_Denied_Windows_Password_RD_Web:
                    return Resources.Event_InteractiveLogonDeniedWindowsPassword;

                case EventSessionChange.Logon_Denied_Windows_Account_Restriction:
                case EventSessionChange.Logon_Denied_Windows_Account_Restriction_RAS:
                case EventSessionChange.Logon_Denied_Windows_Account_Restriction_IIS:
                case EventSessionChange.Logon_Denied_Windows_Account_Restriction_RDP:
                case EventSessionChange.Logon_Denied_Windows_Account_Restriction_RD_Web:
                    return Resources.Event_InteractiveLogonDeniedWindowsRestriction;

                case EventSessionChange.Logon_Denied_Windows_Account_LockedOut:
                case EventSessionChange.Logon_Denied_Windows_Account_LockedOut_RAS:
                case EventSessionChange.Logon_Denied_Windows_Account_LockedOut_IIS:
                case EventSessionChange.Logon_Denied_Windows_Account_LockedOut_RDP:
                case EventSessionChange.Logon_Denied_Windows_Account_LockedOut_RD_Web:
                    return Resources.Event_InteractiveLogonDeniedWindowsLockedOut;

                case EventSessionChange.Logon_Denied_Windows_Time_Restriction:
                case EventSessionChange.Logon_Denied_Windows_Time_Restriction_RAS:
                case EventSessionChange.Logon_Denied_Windows_Time_Restriction_IIS:
                case EventSessionChange.Logon_Denied_Windows_Time_Restriction_RDP:
                case EventSessionChange.Logon_Denied_Windows_Time_Restriction_RD_Web:
                    return "LogonDeniedWindowsTimeRestriction";

                default:
                    return eventSessionChange.ToString();
            }
        }

        #region SessionType

        /// <summary>
        /// Merges translatedSessionType when sessionType shares any bit with sessionTypeToCheck,
        /// joined with a comma and space. A check value with several bits therefore matches on a
        /// single common bit, unlike the full-mask test used for Interactive.
        /// </summary>
        private static void AddTranslatedSessionType(SessionType sessionType, StringMerger mString, SessionType sessionTypeToCheck, string translatedSessionType)
        {
            if ((sessionType & sessionTypeToCheck) != 0)
            {
                mString.MergeWithSeparator(translatedSessionType, ", ");
            }
        }

        /// <summary>
        /// Labels appear in a fixed order: Interactive (or else Workstation and Terminal), then
        /// RAS, Network and IIS, whatever the bit order. A value equal to All gives only the All
        /// label, never the list of its parts.
        /// </summary>
        public static string Translate(SessionType sessionType)
        {
            if (sessionType == SessionType.All)
            {
                return Resources.SessionType_All;
            }

            // Zero has no flags to list, so it gets the None label instead of empty text.
            if (sessionType == 0)
            {
                return Resources.SessionType_None;
            }

            StringMerger mSessionType = new StringMerger();

            // Interactive needs all of its bits set. When it matches, its single label stands for
            // Workstation and Terminal, which are then not checked. For example, Interactive
            // combined with RAS gives the Interactive label followed by the RAS label.
            if ((sessionType & SessionType.Interactive) == SessionType.Interactive)
            {
                mSessionType.MergeWithComa(Resources.SessionType_Interactive);
            }
            else
            {
                AddTranslatedSessionType(sessionType, mSessionType, SessionType.Workstation, Resources.SessionType_Workstation);
                AddTranslatedSessionType(sessionType, mSessionType, SessionType.Terminal, Resources.SessionType_Terminal);
            }

            AddTranslatedSessionType(sessionType, mSessionType, SessionType.RAS, Resources.SessionType_RAS);
            AddTranslatedSessionType(sessionType, mSessionType, SessionType.Network, Resources.SessionType_Network);
            AddTranslatedSessionType(sessionType, mSessionType, SessionType.IIS, Resources.SessionType_IIS);

            return mSessionType.String;
        }
        #endregion

        #region TimeQuota

        /// <summary>
        /// Each period has its own label; All uses Period_All rather than the SessionType or plain
        /// All text.
        /// </summary>
        public static string Translate(TimeQuota.Period period)
        {
            switch (period)
            {
                case TimeQuota.Period.None:
                    return Resources.None;

                case TimeQuota.Period.Day:
                    return Resources.Day;

                case TimeQuota.Period.Week:
                    return Resources.Week;

                case TimeQuota.Period.Month:
                    return Resources.Month;

                case TimeQuota.Period.Quarter:
                    return Resources.Quarter;

                case TimeQuota.Period.Semester:
                    return Resources.Semester;

                case TimeQuota.Period.Year:
                    return Resources.Year;

                case TimeQuota.Period.All:
                    return Resources.Period_All;

                default:
                    return period.ToString();
            }
        }

        #endregion

        #region ProtectedAccountType

        /// <summary>
        /// Ou maps to the organizational unit label and None to the shared None label. Other values
        /// return their enum name.
        /// </summary>
        public static string Translate(ProtectedAccountType type)
        {
            switch (type)
            {
                case ProtectedAccountType.Group:
                    return Resources.Group;

                case ProtectedAccountType.User:
                    return Resources.User;

                case ProtectedAccountType.Ou:
                    return Resources.OrganizationalUnit;

                case ProtectedAccountType.None:
                    return Resources.None;

                default:
                    return type.ToString();
            }
        }
        #endregion

        #region UserStatus

        /// <summary>
        /// Returns a fixed lowercase key per status, not localized text; Risk gives "suspicious"
        /// and HighRisk gives "bad". Unknown and any unlisted value share the default key "unknow",
        /// so code that compares against it must use that exact string.
        /// </summary>
        public static string UserStatusClassColor(UserStatus userStatus)
        {
            switch (userStatus)
            {
                case UserStatus.Unprotected:
                    return "unprotected";

                case UserStatus.Protected:
                    return "protected";

                case UserStatus.Inactive:
                    return "inactive";

                case UserStatus.New:
                    return "new";

                case UserStatus.Risk:
                    return "suspicious";

                case UserStatus.HighRisk:
                    return "bad";

                case UserStatus.Unknown:
                
                default:
                    return "unknow";
            }
        }

        /// <summary>
        /// Unknown uses the UnknownStatus label, not the general Unknown label used by the other
        /// translators here.
        /// </summary>
        public static string Translate(UserStatus userStatus)
        {
            switch (userStatus)
            {
                case UserStatus.Unknown:
                    return Resources.UnknownStatus;

                case UserStatus.Unprotected:
                    return Resources.Unprotected;

                case UserStatus.Protected:
                    return Resources.Protected;

                case UserStatus.Inactive:
                    return Resources.Inactive;

                case UserStatus.New:
                    return Resources.New;

                case UserStatus.Risk:
                    return Resources.Risk;

                case UserStatus.HighRisk:
                    return Resources.HighRisk;

                default:
                    return userStatus.ToString();
            }
        }
        #endregion

        #region IAP

        /// <summary>
        /// Maps the three access point states to labels; other values return their enum name.
        /// </summary>
        public static string Translate(IAP iap)
        {
            switch (iap)
            {
                case IAP.Unknown:
                    return Resources.Unknown;

                case IAP.NonInitialAccessPoint:
                    return Resources.NonInitialAccessPoint;

                case IAP.InitialAccessPoint:
                    return Resources.InitialAccessPoint;

                default:
                    return iap.ToString();
            }
        }
        #endregion

        #region UserStatusTriggers

        /// <summary>
        /// Returns one label per trigger flag whose bits are all set in statusTriggers. A flag
        /// worth 0, such as None if it is 0, matches every mask, so None adds no label.
        /// The resource names carry the bit value each label is meant for.
        /// </summary>
        public static string[] Translate(uint statusTriggers)
        {
            var statusTriggersList = new List<string>();

            // Labels come out in member value order, not in the order of the cases below.
            foreach (UserStatusTriggers tr in Enum.GetValues(typeof(UserStatusTriggers)))
            {
                // A member counts only when all of its bits are set. Bits in statusTriggers that
                // belong to no member are ignored.
                if ((statusTriggers & (uint)tr) == (uint)tr)
                {
                    switch (tr)
                    {
                        case UserStatusTriggers.Active:
                            statusTriggersList.Add(Resources.UserStatusTriggers_1);
                            break;

                        case UserStatusTriggers.AlootMaxSessions:
                            statusTriggersList.Add(Resources.UserStatusTriggers_2);
                            break;

                        case UserStatusTriggers.BypassUlPrivilege:
                            statusTriggersList.Add(Resources.UserStatusTriggers_4);
                            break;

                        case UserStatusTriggers.NoPluginAssigned:
                            statusTriggersList.Add(Resources.UserStatusTriggers_8);
                            break;

                        case UserStatusTriggers.ReadInvalidSignature:
                            statusTriggersList.Add(Resources.UserStatusTriggers_16);
                            break;

                        case UserStatusTriggers.ReadFromCatalog:
                            statusTriggersList.Add(Resources.UserStatusTriggers_32);
                            break;

                        case UserStatusTriggers.Initialized:
                            statusTriggersList.Add(Resources.UserStatusTriggers_64);
                            break;

                        case UserStatusTriggers.InactiveLastLogon:
                            statusTriggersList.Add(Resources.UserStatusTriggers_128);
                            break;

                        case UserStatusTriggers.InactiveActivationTime:
                            statusTriggersList.Add(Resources.UserStatusTriggers_256);
                            break;

                        case UserStatusTriggers.LdapDistinguishedName:
                            statusTriggersList.Add(Resources.UserStatusTriggers_1024);
                            break;

                        case UserStatusTriggers.ResetInvalidAccessType:
                            statusTriggersList.Add(Resources.UserStatusTriggers_2048);
                            break;

                        case UserStatusTriggers.CheckMaxConcurrentSessions:
                            statusTriggersList.Add(Resources.UserStatusTriggers_4096);
                            break;

                        case UserStatusTriggers.InitialAccessFromClient:
                            statusTriggersList.Add(Resources.UserStatusTriggers_8192);
                            break;

                        case UserStatusTriggers.VpnIpAssignment:
                            statusTriggersList.Add(Resources.UserStatusTriggers_16384);
                            break;

                        // None adds nothing. RefreshConfiguration uses the label meant for bit 512.
                        case UserStatusTriggers.None:
                            break;

                        case UserStatusTriggers.RefreshConfiguration:
                            statusTriggersList.Add(Resources.UserStatusTriggers_512);
                            break;

                        default:
                            // Members without a case are listed as their numeric value text.
                            statusTriggersList.Add(((uint)tr).ToString());
                            break;
                    }
                }
            }

            return statusTriggersList.ToArray();
        }
        #endregion

        #region License Status

        /// <summary>
        /// MaintenanceExpired reads the License_MaintenanceHasExpired resource; values without a
        /// case return their enum name.
        /// </summary>
        public static string Translate(LicenseStatus licenseStatus)
        {
            switch (licenseStatus)
            {
                case LicenseStatus.Valid:
                    return Resources.License_Valid;

                case LicenseStatus.ExpireInLessThanOneWeek:
                    return Resources.License_ExpireInLessThanOneWeek;

                case LicenseStatus.ExpireInLessThanOneDay:
                    return Resources.License_ExpireInLessThanOneDay;

                case LicenseStatus.Expired:
                    return Resources.License_Expired;

                case LicenseStatus.MaintenanceExpiresInLessThanOneMonth:
                    return Resources.License_MaintenanceExpiresInLessThanOneMonth;

                case LicenseStatus.MaintenanceExpireInLessThanOneWeek:
                    return Resources.License_MaintenanceExpireInLessThanOneWeek;

                case LicenseStatus.MaintenanceExpired:
                    return Resources.License_MaintenanceHasExpired;

                default:
                    return licenseStatus.ToString();
            }

        }
        #endregion

        #region TimeFrame

        /// <summary>
        /// All returns its enum name instead of a Resources label, as do values that have no case.
        /// </summary>
        public static string Translate(TimeFrame.WeekDays day)
        {
            switch (day)
            {
                case TimeFrame.WeekDays.None:
                    return Resources.None;

                case TimeFrame.WeekDays.Monday:
                    return Resources.Monday;

                case TimeFrame.WeekDays.Tuesday:
                    return Resources.Tuesday;

                case TimeFrame.WeekDays.Wednesday:
                    return Resources.Wednesday;

                case TimeFrame.WeekDays.Thursday:
                    return Resources.Thursday;

                case TimeFrame.WeekDays.Friday:
                    return Resources.Friday;

                case TimeFrame.WeekDays.Saturday:
                    return Resources.Saturday;

                case TimeFrame.WeekDays.Sunday:
                    return Resources.Sunday;

                case TimeFrame.WeekDays.All:
                    return TimeFrame.WeekDays.All.ToString();

                default:
                    return day.ToString();
            }
        }
        #endregion



        /// <summary>
        /// Formats a duration as [-]hours:mm:ss, with days folded into hours. For example, 1 day 2
        /// h 5 min 7 s gives "26:05:07". Milliseconds are dropped, not rounded.
        /// </summary>
        public static string TimeFormated(TimeSpan timeSpan)
        {

            bool isNegative = timeSpan < TimeSpan.Zero;
            // The parts of a negative TimeSpan are all negative, so the sign is taken off first
            // and printed once; -90 seconds gives "-0:01:30". TimeSpan.MinValue cannot be negated
            // and throws OverflowException.
            if (isNegative)
            {
                timeSpan = timeSpan.Negate();
            }
            // Days times 24 plus the hour part; a zero day count adds 0.
            int hours = (timeSpan.Days == 0 ? 0 : timeSpan.Days * 24) + timeSpan.Hours;

            return string.Format("{0}{1}:{2}:{3}", isNegative ? "-" : "", hours, timeSpan.Minutes.ToString("D2"), timeSpan.Seconds.ToString("D2"));
        }

        /// <summary>
        /// Parses "hours:minutes" into a TimeSpan with zero seconds and accepts hours above 23, so
        /// "26:05" gives 1 day 2 h 5 min. Null, empty or colon-free text gives TimeSpan.Zero. Parts
        /// after the second are ignored, so "26:05:07" from the formatter above comes back without
        /// its seconds.
        /// </summary>
        public static TimeSpan TimeFormated(string timeText)
        {

            if (!string.IsNullOrEmpty(timeText) && timeText.Contains(":"))
            {
                string[] time = timeText.Split(':');
                // Any exception from parsing, including a missing or empty part as in "5:", is
                // swallowed and ends at TimeSpan.Zero.
                try
                {
                    int hours = int.Parse(time[0]);
                    int minutes = int.Parse(time[1]);

                    // Only minute values below 60 build a result; 60 and above fall through to
                    // TimeSpan.Zero. A negative minute passes this test and is subtracted, so
                    // "1:-5" gives 55 minutes.
                    if (Convert.ToInt32(time[1]) < 60)
                    {
                        return new TimeSpan(hours, minutes, 0);
                    }
                }
                catch { }
            }

            return TimeSpan.Zero;
        }

        #region LogonDeniedUserLockReason
        /// <summary>
        /// Lists the UserLock denial reasons whose bits are set in logonInfo, in ascending bit
        /// order. Authorized is 0, so it matches every value but adds nothing, and bits outside the
        /// enum are ignored. For example, 0x5 gives the group restriction label and then the time
        /// restriction label.
        /// </summary>
        public static string TranslateLogonDeniedUserLockReason(uint logonInfo)
        {
            var strings = new DocumentLibrary.DatabaseHelper.MergeableString();


            foreach (LogonDeniedUserlockReason eventType in Enum.GetValues(typeof (LogonDeniedUserlockReason)))
            {
                // Every nonzero member holds a single bit, so this full-mask test is a single-bit
                // test.
                if ((logonInfo & (uint)eventType) == (uint)eventType)
                {
                    switch (eventType)
                    {
                        case LogonDeniedUserlockReason.Authorized:
                            break;

                        case LogonDeniedUserlockReason.GroupRestriction:
                            strings.MergeWithComa(Resources.UlReason_GroupRestriction);
                            break;

                        case LogonDeniedUserlockReason.ClientRestriction:
                            strings.MergeWithComa(Resources.UlReason_ClientRestriction);
                            break;

                        case LogonDeniedUserlockReason.TimeRestriction:
                            strings.MergeWithComa(Resources.UlReason_TimeRestriction);
                            break;

                        case LogonDeniedUserlockReason.QuotaRestriction:
                            strings.MergeWithComa(Resources.UlReason_QuotaRestriction);
                            break;

                        case LogonDeniedUserlockReason.SessionRestriction:
                            strings.MergeWithComa(Resources.UlReason_SessionRestriction);
                            break;
                    }
                }
            }
            return strings.String;
        }
        #endregion

        #region LogonDeniedWindowsReason
        /// <summary>
        /// Same walk for Windows reasons; 0x6 gives the invalid password label and then the account
        /// locked out label. Unknown is 0 and matches every value, but it has no case and the
        /// switch has no default, so it adds nothing.
        /// </summary>
        public static string TranslateLogonDeniedWindowsReason(uint logonInfo)
        {
            var strings = new DocumentLibrary.DatabaseHelper.MergeableString();

            foreach (LogonDeniedWindowsReason eventType in Enum.GetValues(typeof (LogonDeniedWindowsReason)))
            {
                if ((logonInfo & (uint)eventType) == (uint)eventType)
                {
                    switch (eventType)
                    {
                        case LogonDeniedWindowsReason.InvalidUser:
                            strings.MergeWithComa(Resources.WinReason_InvalidUser);
                            break;

                        case LogonDeniedWindowsReason.InvalidPassword:
                            strings.MergeWithComa(Resources.WinReason_InvalidPassword);
                            break;

                        case LogonDeniedWindowsReason.AccountLockedOut:
                            strings.MergeWithComa(Resources.WinReason_AccountLockedOut);
                            break;

                        case LogonDeniedWindowsReason.ClocksNotSynced:
                            strings.MergeWithComa(Resources.WinReason_ClocksNotSynced);
                            break;

                        case LogonDeniedWindowsReason.PasswordChangeRequested:
                            strings.MergeWithComa(Resources.WinReason_PasswordChangeRequested);
                            break;

                        case LogonDeniedWindowsReason.AdRestriction:
                            strings.MergeWithComa(Resources.WinReason_AdRestriction);
                            break;

                        case LogonDeniedWindowsReason.AccountRestriction:
                            strings.MergeWithComa(Resources.WinReason_AccountRestriction);
                            break;

                        case LogonDeniedWindowsReason.AdLogonHoursRestriction:
                            strings.MergeWithComa(Resources.WinReason_AdLogonHoursRestriction);
                            break;

                        case LogonDeniedWindowsReason.AdAccountDisabled:
                            strings.MergeWithComa(Resources.WinReason_AdAccountDisabled);
                            break;

                        case LogonDeniedWindowsReason.AdWorkstationRestriction:
                            strings.MergeWithComa(Resources.WinReason_AdWorkstationRestriction);
                            break;

                        case LogonDeniedWindowsReason.AcccountExpired:
                            strings.MergeWithComa(Resources.WinReason_AcccountExpired);
                            break;

                        case LogonDeniedWindowsReason.AdExpiredPassword:
                            strings.MergeWithComa(Resources.WinReason_AdExpiredPassword);
                            break;
                    }
                }
            }
            return strings.String;
        }
        #endregion     
    }
}
