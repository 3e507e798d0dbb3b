/*
 * Represents one protected account (a user, group or OU) and moves its settings between the
 * object's fields and the server, using the connection held by the server object. An object is
 * built either by parsing one ';'-separated line from a bulk listing, or by name, which asks the
 * server for the TYPE and then loads the requested property groups. SetInfo writes settings back,
 * grouped by the same property flags. Each writer picks the old or the new command syntax from the
 * server's command-set major version, below 8 or not. CopyCfg copies another account's settings
 * into this one's properties, and GetMembers lists members by Identifier.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ComponentModel;
using System.Security;
using System.Xml.Serialization;
using NativeLibrary;


namespace ObtaTia.UserLockLibrary
{
    public class ProtectedAccount : ProtectedAccountBase
    {
        public ProtectedAccount()
        {
        }

        /// <summary>
        /// Delegates with AccountPropertyList.All, so every property group is loaded.
        /// </summary>
        public ProtectedAccount(string accountName, UserLockServer userLockServer)
            : this(accountName, userLockServer, AccountPropertyList.All)
        {
        }

        /// <summary>
        /// Any integer other than 1 gives false, so "0", "2" and "-2" are all false. Non-numeric
        /// text makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        static bool GetBool(string value)
        {
            return (Convert.ToInt32(value) == 1) ? true : false;
        }

        /// <summary>
        /// Fields are read by position: name, full account name, full name, SID, canonical name,
        /// type, five concurrency counts, two tri-state flags, the popup recipient and three popup
        /// flags, the email recipient and three email flags, session length, expiration action,
        /// countdown, the time-frame except value, inactivity and the workstation except value.
        /// These 27 tokens must all be present, or the array index throws. The tokens after them
        /// are optional.
        /// </summary>
        public ProtectedAccount(UserLockServer userLockServer, string line)
        {
            _UserLockServer = userLockServer;
            _UlCnx = _UserLockServer.Connection;

            char[] separators = { ';' };
            string[] part = line.Split(separators);
            int nbtok = part.Length;
            int indTok = 0;

            _AccountName = part[indTok++];
            _FullAccountName = part[indTok++];
            _FullName = part[indTok++];
            // The full name, canonical name and both recipients arrive URL-encoded and are decoded
            // in place.
            UserLockServer.UrlDecode(ref _FullName);

            _Sid = part[indTok++];

            _CanonicalName = part[indTok++];
            UserLockServer.UrlDecode(ref _CanonicalName);

            _Type = (ProtectedAccountType)Convert.ToInt32(part[indTok++]);

            _NbConcurrentLogins = Convert.ToInt32(part[indTok++]);
            _NbConcurrentWorkstations = Convert.ToInt32(part[indTok++]);
            _NbConcurrentTerminals = Convert.ToInt32(part[indTok++]);
            _RasNbConcurrent = Convert.ToInt32(part[indTok++]);
            _IisNbConcurrentMax = Convert.ToInt32(part[indTok++]);

            // on initialise notre commande de base.
            _BaseCommandGet = string.Format("GET \"{0}\"", _AccountName);
            // Both prefixes quote the account name, and every later GET or SET for this account
            // starts with one of them, e.g. SET "acct" followed by a key and a value.
            _BaseCommandSet = string.Format("SET \"{0}\"", _AccountName);

            // -2 n'a pas été configuré
            // 1 = OUI
            // 0 : non

            int trileantest = 2;
            trileantest = Convert.ToInt32(part[indTok++]);
            // The server's -2 (not configured) is stored as 2, while 0 and 1 are cast through
            // unchanged. SetUserLockTabProperties turns Trilean.NotConfigured back into -2 when
            // writing.
            _DisplayWelcomeMessage = (Trilean)((trileantest == -2) ? 2 : trileantest);

            trileantest = 2;
            trileantest = Convert.ToInt32(part[indTok++]);
            _AllowClosePrevious = (Trilean)((trileantest == -2) ? 2 : trileantest);

            _PopupRecipient = part[indTok++]; UserLockServer.UrlDecode(ref _PopupRecipient);
            bool enabledPopupLogin = GetBool(part[indTok++]);
            bool enabledPopupLogoff = GetBool(part[indTok++]);
            bool enabledPopupFailedLogins = GetBool(part[indTok++]);

            _EmailRecipient = part[indTok++]; UserLockServer.UrlDecode(ref _EmailRecipient);
            bool enabledEmailLogin = GetBool(part[indTok++]);
            bool enabledEmailLogoff = GetBool(part[indTok++]);
            bool enabledEmailFailedLogins = GetBool(part[indTok++]);

            _MaxSessionLength = Convert.ToInt32(part[indTok++]);

            trileantest = 2;
            trileantest = Convert.ToInt32(part[indTok++]);
            // Here -2 maps to 3 rather than 2. The Hours writer sends
            // ExpirationActionEnum.NotConfigured back as -2.
            _ExpirationAction = (ExpirationActionEnum)((trileantest == -2) ? 3 : trileantest);

            _TimeCountdown = Convert.ToInt32(part[indTok++]);

            trileantest = 2;
            trileantest = Convert.ToInt32(part[indTok++]);
            // These two values are plain ints, not Trilean. -2 becomes 2, and the Hours and
            // Workstations writers send 2 back as -2, so the value round-trips.
            _ExceptTimeFrames = (trileantest == -2) ? 2 : trileantest;

            _MaxInactivity = Convert.ToInt32(part[indTok++]);

            trileantest = 2;
            trileantest = Convert.ToInt32(part[indTok++]);
            _ExceptWorkstations = (trileantest == -2) ? 2 : trileantest;


            // A server whose command-set major version is below 8 sends no further fields. In that
            // case the six notification flags read above become the notification settings and
            // parsing stops.
            bool doneCommand = _UserLockServer.ServerCommandSetVersion.Major < 8;

            if (doneCommand== true)
            {
                InitPopupEmailNotifsLt8(enabledPopupLogin, enabledPopupLogoff, enabledPopupFailedLogins, enabledEmailLogin, enabledEmailLogoff, enabledEmailFailedLogins);

                return; //by the way, all remaining values have 8.0 introduction
            }

            // V8
            if (nbtok <= indTok)
                return; //old serverAPI: all ok

            // From here on, each optional field is read only while tokens remain, and the check
            // after each read ends parsing at the end of the line, leaving later fields at their
            // defaults.
            string sHour = part[indTok++];
            // An empty token counts as enabled here, unlike the notification fields below, where
            // an empty token means disabled.
            _EnabledTimeQuotas = (string.IsNullOrEmpty(sHour)) ? true : GetBool(sHour);
            if (nbtok <= indTok)
                return;

            trileantest = 2;
            trileantest = Convert.ToInt32(part[indTok++]);
            _OnlyOneActiveSession = (Trilean)((trileantest == -2) ? 2 : trileantest);
            if (nbtok <= indTok)
                return;

            // An empty token disables same-credential notifications. Otherwise the number is
            // mapped like the other tri-state values (-2 becomes 2) and assigned through the
            // property.
            string s = part[indTok++];
            if (string.IsNullOrEmpty(s))
                _EnabledSameCredNotifs = false;
            else
            {
                trileantest = -2;
                trileantest = Convert.ToInt32(s);
                EnabledSameCredNotifs = (Trilean)((trileantest == -2) ? 2 : trileantest);
            }
            if (nbtok <= indTok)
                return;

            s = part[indTok++];
            if (string.IsNullOrEmpty(s))
                _EnabledPopupNotifs = false;
            else
            {
                trileantest = -2;
                trileantest = Convert.ToInt32(s);
                EnabledPopupNotifs = (Trilean)((trileantest == -2) ? 2 : trileantest);
            }
            if (nbtok <= indTok)
                return;


            s = part[indTok++];
            if (string.IsNullOrEmpty(s))
                _EnabledEmailNotifs = false;
            else
            {
                trileantest = -2;
                trileantest = Convert.ToInt32(s);
                EnabledEmailNotifs = (Trilean)((trileantest == -2) ? 2 : trileantest);
            }
            if(nbtok<=indTok)
                return;


            // An empty token leaves the initial access point count at its existing value.
            s = part[indTok++];
            if(!string.IsNullOrEmpty(s))
                _NbConcurrentInitialAccessPoints = Convert.ToInt32(s);

            if (nbtok<=indTok)
                return;

            s = part[indTok++];
            if( ! string.IsNullOrEmpty(s))
                _IsLockedByUserlock = GetBool(s);

            if (nbtok<=indTok)
                return;

            // The lock message is kept only when non-empty. It is the last field read, so any
            // extra tokens are ignored.
            s = part[indTok++];
            if (!string.IsNullOrEmpty(s))
                _LockedByUserlockMsg = s;
        }

        // on cree un objet à partir d'une commande retournée par le serveur 
        // avec les proprietes communes à tous les objets
        public ProtectedAccount(string accountName, UserLockServer userLockServer, AccountPropertyList propertyList)
        {
            _UserLockServer = userLockServer;
            _UlCnx = _UserLockServer.Connection;
            _AccountName = accountName;
            _BaseCommandGet = string.Format("GET \"{0}\"", _AccountName);

            // An empty TYPE reply means the account could not be read, and the connection's
            // LastMessage becomes the exception text. ProtectedAccounts.InitFromList catches this
            // and skips the account.
            string accountType = GetString(_BaseCommandGet, "TYPE");
            if (string.IsNullOrEmpty(accountType))
                throw new Exception(_UlCnx.LastMessage);

            _BaseCommandSet = string.Format("SET \"{0}\"", _AccountName);
            // Only USER, GROUP and OU are recognized, and any other reply falls back to User.
            switch (accountType)
            {
                case "USER":
                    _Type = ProtectedAccountType.User;
                    break;
                case "GROUP":
                    _Type = ProtectedAccountType.Group;
                    break;
                case "OU":
                    _Type = ProtectedAccountType.Ou;
                    break;
                default:
                    _Type = ProtectedAccountType.User;
                    break;
            }

            GetInfo(propertyList);
        }

        // rends : false si Id pas trouve pour this
        public bool CopyCfg(string idPaToCopyCfgFrom)
        {
            // The source account is looked up by identifier through the server object. A null
            // result means there is no such account, and nothing on this account is changed.
            ProtectedAccount paFrom = UserLockServer.GetProtectedAccount(idPaToCopyCfgFrom);
            if (paFrom == null)
                return false;

            // Reloads the source's properties so that the copy reads server values rather than
            // whatever subset the source was built with.
            paFrom.GetInfo();

            AllowClosePreviousNew = paFrom.AllowClosePreviousNew;
            // A collection setting is copied only when the source has one; a null collection
            // leaves this account's own value in place. The name and SID are not copied, so this
            // account keeps its identity.
            if (paFrom.Computers != null)
                Computers = paFrom.Computers;

            if (paFrom.CustomSessionLimits != null) 
                CustomSessionLimits = paFrom.CustomSessionLimits;

            DisplayWelcomeMessageNew = paFrom.DisplayWelcomeMessageNew;
            EmailRecipient = paFrom.EmailRecipient;
            ExceptTimeFramesNew = paFrom.ExceptTimeFramesNew;
            ExceptWorkstationsNew = paFrom.ExceptWorkstationsNew;
            ExpirationActionNew = paFrom.ExpirationActionNew;
            IisNbConcurrentGroup = paFrom.IisNbConcurrentGroup;
            IisNbConcurrentMax = paFrom.IisNbConcurrentMax;
            if (paFrom.IpRanges != null) 
                IpRanges = paFrom.IpRanges;
            MaxInactivity = paFrom.MaxInactivity;
            MaxSessionLength = paFrom.MaxSessionLength;
            NbConcurrentInitialAccessPoints = paFrom.NbConcurrentInitialAccessPoints;
            NbConcurrentGroupLogins = paFrom.NbConcurrentGroupLogins;
            NbConcurrentGroupTerminals = paFrom.NbConcurrentGroupTerminals;
            NbConcurrentGroupWorkstations = paFrom.NbConcurrentGroupWorkstations;
            NbConcurrentLogins = paFrom.NbConcurrentLogins;
            NbConcurrentTerminals = paFrom.NbConcurrentTerminals;
            NbConcurrentWorkstations = paFrom.NbConcurrentWorkstations;
            OnlyOneActiveSession = paFrom.OnlyOneActiveSession;
            if (paFrom.OuRestrictions != null) 
                OuRestrictions = paFrom.OuRestrictions;
            PopupRecipient = paFrom.PopupRecipient;
            RasNbConcurrent = paFrom.RasNbConcurrent;
            RasNbConcurrentGroup = paFrom.RasNbConcurrentGroup;
            SubAuthApplyWsRestrictions = paFrom.SubAuthApplyWsRestrictions;
            SubAuthDenyLogonFromAnother = paFrom.SubAuthDenyLogonFromAnother;
            SubAuthDenyLogonToAnother = paFrom.SubAuthDenyLogonToAnother;
            SubAuthZoneRestriction = paFrom.SubAuthZoneRestriction;
            TimeCountdown = paFrom.TimeCountdown;
            if (paFrom.TimeFrames != null) 
                TimeFrames = paFrom.TimeFrames;
            EnabledTimeQuotas = paFrom.EnabledTimeQuotas;
            if (paFrom.TimeQuotas != null) 
                TimeQuotas = paFrom.TimeQuotas;
            Type = paFrom.Type;
            EnabledPopupNotifs = paFrom.EnabledPopupNotifs;
            if (paFrom.PopupNotifications != null) 
                PopupNotifications = paFrom.PopupNotifications;
            EnabledEmailNotifs = paFrom.EnabledEmailNotifs;
            if (paFrom.EmailNotifications != null) 
                EmailNotifications = paFrom.EmailNotifications;
            EnabledSameCredNotifs = paFrom.EnabledSameCredNotifs;
            if (paFrom.SameCredNotifs != null) 
                SameCredNotifs = paFrom.SameCredNotifs;

            // The lock state and message are copied for every account type, but
            // SetInformationTabProperties sends them only for users.
            IsLockedByUserlock = paFrom.IsLockedByUserlock;
            LockedByUserlockMsg = paFrom.LockedByUserlockMsg;

            return true;
        }

        // non spécifie dans le constructeur prend tout 
        public override void SetInfo()
        {
            SetInfo(AccountPropertyList.All);
        }

        /// <summary>
        ///  <para>si la propriété _tabFlags est non nulle etcorrepond à un group ou à un user</para>
        ///  <para>on appelle les methode d'initialisation des propriétés de l'onglet</para>
        /// </summary>
        public void SetInfo(AccountPropertyList _enumTabFlags)
        {
            // Each flag is tested with a bitwise AND, so a combined value such as UserLock | Hours
            // runs both writers. The UserLock group also writes the notification and information
            // settings.
            if ((_enumTabFlags & AccountPropertyList.UserLock) > 0)
                SetUserLockTabProperties();
            if ((_enumTabFlags & AccountPropertyList.Workstations) > 0)
                SetWorkstationsTabProperties();
            if ((_enumTabFlags & AccountPropertyList.Hours) > 0)
                SetHoursTabProperties();
            if ((_enumTabFlags & AccountPropertyList.Group) > 0)
            {
                if (!IsUser)
                {
                    // group level properties are only set when this protected account is a group
                    SetGroupTabProperties();
                }
            }
        }

        /// <summary>
        ///  <para>initialise les valeurs des variables de notre tab user lock sur user lock group</para>
        /// </summary>
        private void SetUserLockTabProperties()
        {
            // Counts are sent as they are. Tri-state values are sent as their integer value, or as
            // -2 when not configured.
            SetInt(_BaseCommandSet, "LOGINS", _NbConcurrentLogins);
            SetInt(_BaseCommandSet, "LOGINS WORKSTATION", _NbConcurrentWorkstations);
            SetInt(_BaseCommandSet, "LOGINS TERMINAL", _NbConcurrentTerminals);

            SetInt(_BaseCommandSet, "DISPLAY_WELCOME_MESSAGE", (_DisplayWelcomeMessage == Trilean.NotConfigured) ? -2 : (int)_DisplayWelcomeMessage);
            SetInt(_BaseCommandSet, "ALLOW_LOGOFF_PREVIOUS", (_AllowClosePrevious == Trilean.NotConfigured) ? -2 : (int)_AllowClosePrevious);

            // Servers below version 8 take RAS and IIS limits through their own prefixed commands,
            // e.g. RASCONFIG SET "acct" with the key RASLOGINS, and take custom session limits
            // with an extra true argument. Version 8 and later put these limits under the plain
            // SET prefix with compound keys.
            bool doOldCommand = _UserLockServer.ServerCommandSetVersion.Major < 8;

            if (doOldCommand == true)
            {
                if (_CustomSessionLimits != null)
                    _CustomSessionLimits.SetToUserLockServer(_UlCnx, Identifier, true);

                SetInt(string.Format("RASCONFIG {0} ", _BaseCommandSet), "RASLOGINS", _RasNbConcurrent);
                SetInt(string.Format("IISCONFIG {0} ", _BaseCommandSet), "IISLOGINS", _IisNbConcurrentMax);
            }
            else
            {
                if (_CustomSessionLimits != null)
                    _CustomSessionLimits.SetToUserLockServer(_UlCnx, Identifier);

                SetInt(_BaseCommandSet, "CONCURRENT_CLIENTS", _NbConcurrentInitialAccessPoints);
                SetInt(_BaseCommandSet, "ONLY_ONE_ACTIVE_SESSION", (_OnlyOneActiveSession == Trilean.NotConfigured) ? -2 : (int)_OnlyOneActiveSession);
                SetInt(_BaseCommandSet, "RASLOGINS LOGINS", _RasNbConcurrent);
                SetInt(_BaseCommandSet, "IISCONFIG LOGINS", _IisNbConcurrentMax);

                // same cred
                SetBool(_BaseCommandSet, "ENABLED_SAME_CRED_NOTIFS", _EnabledSameCredNotifs);
                // Same-credential notifications exist only from version 8, so they are written
                // only in this branch.
                _SameCredNotifs.SetToUserLockServer(_UlCnx, Identifier, "SAME_CRED_NOTIFS");
            }
            // popup or email
            SetNotificationsTabProperties();
            // informations
            SetInformationTabProperties();
        }

        /// <summary>
        ///  <para>initialise les valeurs des variables de notre tab Notifications sur user lock group</para>
        /// </summary>
        private void SetNotificationsTabProperties()
        {
            SetString(_BaseCommandSet, "POPUP_RECIPIENT", _PopupRecipient);
            SetString(_BaseCommandSet, "EMAIL_RECIPIENT", _EmailRecipient);

           
            bool doOldCommand = _UserLockServer.ServerCommandSetVersion.Major < 8;
            
            // Old servers have only three on/off flags per channel. Each flag is true only when
            // its channel is enabled and the channel's set contains the matching login type, so a
            // disabled channel writes all three flags as false.
            if (doOldCommand == true)
            {
                bool enabledPopupLogin = false;
                bool enabledPopupLogoff = false;
                bool enabledPopupFailedLogins = false;
                bool enabledEmailLogin = false;
                bool enabledEmailLogoff = false;
                bool enabledEmailFailedLogins = false;

                if (_EnabledPopupNotifs)
                {
                    if (_PopupNotifications.Contains(NbLoginType.LoginOk)) enabledPopupLogin = true;
                    if (_PopupNotifications.Contains(NbLoginType.Logoff)) enabledPopupLogoff = true;
                    if (_PopupNotifications.Contains(NbLoginType.LoginKo)) enabledPopupFailedLogins = true;
                }

                if (_EnabledEmailNotifs)
                {
                    if (_EmailNotifications.Contains(NbLoginType.LoginOk)) enabledEmailLogin = true;
                    if (_EmailNotifications.Contains(NbLoginType.Logoff)) enabledEmailLogoff = true;
                    if (_EmailNotifications.Contains(NbLoginType.LoginKo)) enabledEmailFailedLogins = true;
                }

                SetBool(_BaseCommandSet, "POPUP_LOGIN_NOTIFICATION", enabledPopupLogin);
                SetBool(_BaseCommandSet, "POPUP_LOGOFF_NOTIFICATION", enabledPopupLogoff);
                SetBool(_BaseCommandSet, "FAILED_POPUP_LOGIN_NOTIFICATION", enabledPopupFailedLogins);
                SetBool(_BaseCommandSet, "EMAIL_LOGIN_NOTIFICATION ", enabledEmailLogin);
                SetBool(_BaseCommandSet, "EMAIL_LOGOFF_NOTIFICATION ", enabledEmailLogoff);
                SetBool(_BaseCommandSet, "FAILED_EMAIL_LOGIN_NOTIFICATION ", enabledEmailFailedLogins);

                return; //by the way, all remaining values have 8.0 introduction
            }

            // Version 8 and later store the enabled flag and the full notification set separately,
            // so a disabled channel keeps its set.
            SetBool(_BaseCommandSet, "ENABLED_POPUP_NOTIFS", _EnabledPopupNotifs);
            _PopupNotifications.SetToUserLockServer(_UlCnx, Identifier, "POPUP_NOTIFS");

            // email
            SetBool(_BaseCommandSet, "ENABLED_EMAIL_NOTIFS", _EnabledEmailNotifs);
            _EmailNotifications.SetToUserLockServer(_UlCnx, Identifier, "EMAIL_NOTIFS");
        }

        /// <summary>
        ///  <para>initialise les valeurs des variables de notre tab Informations sur user lock group</para>
        /// </summary>
        private void SetInformationTabProperties()
        {
            // The lock state and message are written only for users; groups and OUs skip them.
            if (IsUser)
            {
                SetBool(_BaseCommandSet, "IS_ACCOUNT_LOCKED", _IsLockedByUserlock);
                SetString(_BaseCommandSet, "MSG_ACCOUNT_LOCKED", _LockedByUserlockMsg);
            }
        }

        /// <summary>
        ///  <para>initialise les valeurs des variables de notre tab Workstations sur user lock user ou group</para>
        /// </summary>
        private void SetWorkstationsTabProperties()
        {
            // Old servers take workstation settings under a WORKSTATIONS SET "acct" prefix with
            // bare keys, while newer ones use SET "acct" with WORKSTATIONS inside the key. Both
            // branches send the except value (2 turned back into -2) plus the serialized
            // computers, IP ranges and OUs.
            bool doOldCommand = _UserLockServer.ServerCommandSetVersion.Major < 8;
            
            if(doOldCommand == true)
            {
                string cmd = string.Format("WORKSTATIONS {0}", _BaseCommandSet);
                SetInt(cmd, "EXCEPT", (_ExceptWorkstations == 2) ? -2 : _ExceptWorkstations);
                SetString(cmd, "CUSTOMSESSIONWORKSTATIONS", _Computers.Serialize());
                SetString(cmd, "CUSTOMSESSIONIPS", _IpRanges.Serialize());
                SetString(cmd, "CUSTOMSESSIONOUS", _OuRestrictions.Serialize());

                return;
            }

            SetInt(_BaseCommandSet, "WORKSTATIONS EXCEPT", (_ExceptWorkstations == 2) ? -2 : _ExceptWorkstations);
            SetString(_BaseCommandSet, "WORKSTATIONS CUSTOMSESSIONWORKSTATIONS", _Computers.Serialize());
            SetString(_BaseCommandSet, "WORKSTATIONS CUSTOMSESSIONIPS", _IpRanges.Serialize());
            SetString(_BaseCommandSet, "WORKSTATIONS CUSTOMSESSIONOUS", _OuRestrictions.Serialize());
        }

        /// <summary>
        ///  <para>initialise les valeurs des variables de notre tab Hours sur user lock group</para>
        /// </summary>
        private void SetHoursTabProperties()
        {
            // Old servers take hour settings under an HOURS SET "acct" prefix. MAX_SESSION_LENGTH
            // is the exception: it uses the plain prefix in both branches.
            bool doOldCommand = _UserLockServer.ServerCommandSetVersion.Major < 8;

            if (doOldCommand == true)
            {
                string cmd = string.Format("HOURS {0}", _BaseCommandSet);
                SetInt(cmd, "COUNTDOWN", _TimeCountdown);
                SetInt(cmd, "EXCEPT", (_ExceptTimeFrames == 2) ? -2 : _ExceptTimeFrames);
                // Old and new servers both receive -2 when it is NotConfigured.
                // Time-quota enabling is only sent to new servers.
                SetInt(cmd, "ACTION", (_ExpirationAction == ExpirationActionEnum.NotConfigured) ? -2 : (int)_ExpirationAction);
                SetString(cmd, "CUSTOMSESSIONHOURS", _TimeFrames.Serialize());
                SetInt(_BaseCommandSet, "MAX_SESSION_LENGTH", _MaxSessionLength);
                SetInt(cmd, "MAX_INACTIVITY", _MaxInactivity);
                SetString(cmd, "TIMEQUOTAS", _TimeQuotas.Serialize());

                return;
            }

            SetInt(_BaseCommandSet, "HOURS COUNTDOWN", _TimeCountdown);
            SetInt(_BaseCommandSet, "HOURS EXCEPT", (_ExceptTimeFrames == 2) ? -2 : _ExceptTimeFrames);
            SetInt(_BaseCommandSet, "HOURS ACTION", (_ExpirationAction == ExpirationActionEnum.NotConfigured) ? -2 : (int)_ExpirationAction);
            SetString(_BaseCommandSet, "HOURS CUSTOMSESSIONHOURS", _TimeFrames.Serialize());
            SetInt(_BaseCommandSet, "MAX_SESSION_LENGTH", _MaxSessionLength);
            SetInt(_BaseCommandSet, "HOURS MAX_INACTIVITY", _MaxInactivity);
            SetBool(_BaseCommandSet, "HOURS TIMEQUOTAS_ENABLED", _EnabledTimeQuotas);
            SetString(_BaseCommandSet, "HOURS TIMEQUOTAS", _TimeQuotas.Serialize());  
        }

        /// <summary>
        ///  <para>initialise les valeurs de notre groupe PA sur user lock group</para>
        /// </summary>
        private void SetGroupTabProperties()
        {
            // These group-wide counts are reached only through SetInfo for accounts that are not
            // users. The RAS and IIS group limits follow the same old/new command split as the
            // per-account limits.
            SetInt(_BaseCommandSet, "LOGINS GROUP", _NbConcurrentGroupLogins);
            SetInt(_BaseCommandSet, "LOGINS GROUP_WORKSTATION", _NbConcurrentGroupWorkstations);
            SetInt(_BaseCommandSet, "LOGINS GROUP_TERMINAL", _NbConcurrentGroupTerminals);

            bool doOldCommand = _UserLockServer.ServerCommandSetVersion.Major < 8;
            if (doOldCommand == true)
            {
                SetInt(string.Format("RASCONFIG {0} ", _BaseCommandSet), "GROUP_RASLOGINS", _RasNbConcurrentGroup);
                SetInt(string.Format("IISCONFIG {0} ", _BaseCommandSet), "GROUP_IISLOGINS", _IisNbConcurrentGroup);
                return;
            }
            
            SetInt(_BaseCommandSet, "RASLOGINS GROUP_RASLOGINS", _RasNbConcurrentGroup);
            SetInt(_BaseCommandSet, "IISCONFIG GROUP_IISLOGINS", _IisNbConcurrentGroup);
        } 

        /// <summary>
        ///  <para>initialise les valeurs des variables de notre tab Non interactive sur user lock user</para>
        /// </summary>
        private void SetNonInteractiveTabProperties()
        {
            SetBool(_BaseCommandSet, "SUBAUTH_APPLY_COMPUTER_RESTRICTIONS", _SubAuthApplyWsRestrictions);
            SetBool(_BaseCommandSet, "SUBAUTH_DENY_LOGON_FROM_ANOTHER", _SubAuthDenyLogonFromAnother);
            SetBool(_BaseCommandSet, "SUBAUTH_DENY_LOGON_TO_ANOTHER", _SubAuthDenyLogonToAnother);
            SetInt(_BaseCommandSet, "SUBAUTH_ZONE_RESTRICTION", _SubAuthZoneRestriction);
        }

        /// <summary>
        ///  <para>récupere les membres du protected account</para>
        /// </summary>
        public string[] GetMembers()
        {
            // The query uses Identifier, so a temporary account queries with its full temporary
            // name. A null reply throws with the connection's last message.
            List<string> guysStrings = _UserLockServer.Connection.GetStringList(String.Format("GET \"{0}\" MEMBERS", Identifier));
            if (guysStrings==null) throw new Exception(_UserLockServer.Connection.LastMessage);
            // An account with no members comes back as one empty line, which becomes an empty
            // array rather than one blank member.
            if (guysStrings.Count == 1 && string.IsNullOrEmpty(guysStrings[0])) 
                guysStrings.Clear();
            return guysStrings == null ? null : guysStrings.ToArray();
        }

        #region ProtectedAccountsAttributs
         
        [Category("Information")]
        public virtual bool IsTemporary
        {
            get
            {
                // Plain accounts return false; ProtectedAccountTemporary overrides this to return
                // true.
                bool ret = false;
                return ret;
            }
        }
        [Category("Information")]
        public virtual string Identifier
        {
            get
            {
                // Returns the account name, or an empty string when no name has been set, as after
                // the parameterless constructor.
                if (_AccountName != null)
                    return _AccountName;
                return "";
            }
        }
        #endregion
    }
}
