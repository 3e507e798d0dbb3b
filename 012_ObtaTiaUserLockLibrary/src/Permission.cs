/*
 * Turns a hex-encoded binary discretionary ACL into a list of per-account Permission entries, and
 * writes such a list back out in the same hex form. The Permissions parsing constructor decodes
 * the hex and walks each ACE. It resolves the ACE's SID to an upper-cased account name through
 * SystemRoutines.GetAccountName, merges allow and deny ACEs for the same name into one Permission,
 * and sorts the list by name with PermissionComparer. Each Permission keeps its rights as separate
 * booleans and packs or unpacks them through the UserLockRights flags of AllowedRights and
 * DeniedRights. ToStringDacl reverses the path, and when the runtime cannot parse ACLs the input
 * text is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Security.AccessControl;
using NativeLibrary;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// One account's entry in the ACL: a display name, its SID, whether it resolved as a user, and
    /// twelve allow and twelve deny flags that mirror the bits of UserLockRights.
    /// </summary>
    public class Permission
    {
        /// <summary>
        /// Also serves as the lookup key in Permissions.FindPermission(string) and as the sort key
        /// in PermissionComparer.
        /// </summary>
        private string _DisplayName = string.Empty;
        private System.Security.Principal.SecurityIdentifier _SecurityIdentifier = null;
        /// <summary>
        /// Set only by the five-argument constructor; no setter exists, so every other way of
        /// building a Permission leaves this false.
        /// </summary>
        private bool _IsUser = false;
        /// <summary>
        /// Six full rights, each with an allow and a deny flag. Every flag starts false, so a fresh
        /// entry grants and denies nothing.
        /// </summary>
        private bool _AllowProtectedAccounts = false;
        private bool _AllowMessages = false;
        private bool _AllowUserSessions = false;
        private bool _AllowAgentDistribution = false;
        private bool _AllowServerProperties = false;
        private bool _AllowPermissions = false;
        private bool _DenyProtectedAccounts = false;
        private bool _DenyMessages = false;
        private bool _DenyUserSessions = false;
        private bool _DenyAgentDistribution = false;
        private bool _DenyServerProperties = false;
        private bool _DenyPermissions = false;
        /// <summary>
        /// Read-only counterparts of the six rights above, packed with the same getters and setters
        /// into the ...RO flags of UserLockRights.
        /// </summary>
        private bool _AllowProtectedAccountsRO = false;
        private bool _AllowMessagesRO = false;
        private bool _AllowUserSessionsRO = false;
        private bool _AllowAgentDistributionRO = false;
        private bool _AllowServerPropertiesRO = false;
        private bool _AllowPermissionsRO = false;
        private bool _DenyProtectedAccountsRO = false;
        private bool _DenyMessagesRO = false;
        private bool _DenyUserSessionsRO = false;
        private bool _DenyAgentDistributionRO = false;
        private bool _DenyServerPropertiesRO = false;
        private bool _DenyPermissionsRO = false;
        
        public Permission()
        {
        }

        /// <summary>
        /// Copies the name, the SID reference and both rights sets through the packing properties.
        /// IsUser is not carried over, so the copy reports false.
        /// </summary>
        public Permission(Permission permission)
        {
            this.AccountName = permission.AccountName;
            this.SecurityIdentifier = permission.SecurityIdentifier;
            this.AllowedRights = permission.AllowedRights;
            this.DeniedRights = permission.DeniedRights;
        }
        
        /// <summary>
        /// Used by the parser for the first ACE seen for an account. The uint masks are cast
        /// straight to UserLockRights and split into the boolean flags, so bits with no matching
        /// flag are not kept.
        /// </summary>
        public Permission(string sDisplayName,
            SecurityIdentifier securityidentifier,
            bool bIsUser,
            uint uiDeniedAccessPermissions,
            uint uiGrantedAccessPermissions)
        {
            _DisplayName = sDisplayName;
            _SecurityIdentifier = securityidentifier;
            _IsUser = bIsUser;
            SetGrantedOrDeniedRights(System.Security.AccessControl.AccessControlType.Allow, uiGrantedAccessPermissions);
            SetGrantedOrDeniedRights(System.Security.AccessControl.AccessControlType.Deny, uiDeniedAccessPermissions);

        }

        //Granted Rights
        public UserLockRights AllowedRights
        {
            // Rebuilds the flag value from the twelve allow booleans; with none set it returns
            // UserLockRights.None.
            get 
            { 
                UserLockRights ul = UserLockRights.None ; 
                if (_AllowProtectedAccounts == true)
                    ul |= UserLockRights.ProtectedAccounts;
                if (_AllowMessages == true)
                    ul |= UserLockRights.Messages;
                if (_AllowUserSessions == true)
                    ul |= UserLockRights.UserSessions;
                if (_AllowAgentDistribution == true)
                    ul |= UserLockRights.AgentDistribution;
                if (_AllowServerProperties == true)
                    ul |= UserLockRights.ServerProperties;
                if (_AllowPermissions == true)
                    ul |= UserLockRights.Permissions;

                if (_AllowProtectedAccountsRO == true)
                    ul |= UserLockRights.ProtectedAccountsRO;
                if (_AllowMessagesRO == true)
                    ul |= UserLockRights.MessagesRO;
                if (_AllowUserSessionsRO == true)
                    ul |= UserLockRights.UserSessionsRO;
                if (_AllowAgentDistributionRO == true)
                    ul |= UserLockRights.AgentDistributionRO;
                if (_AllowServerPropertiesRO == true)
                    ul |= UserLockRights.ServerPropertiesRO;
                if (_AllowPermissionsRO == true)
                    ul |= UserLockRights.PermissionsRO;

                return ul; 
            }
            // Overwrites all twelve allow booleans at once, so any flag absent from value is
            // cleared rather than left as it was. Bits outside the twelve named flags are dropped,
            // so a get after a set can return fewer bits than were assigned.
            set
            {
                _AllowProtectedAccounts = !((value & UserLockRights.ProtectedAccounts) == 0);
                _AllowMessages = !((value & UserLockRights.Messages) == 0);
                _AllowUserSessions = !((value & UserLockRights.UserSessions) == 0);
                _AllowAgentDistribution = !((value & UserLockRights.AgentDistribution) == 0); 
                _AllowServerProperties = !((value & UserLockRights.ServerProperties) == 0); 
                _AllowPermissions = !((value & UserLockRights.Permissions) == 0);

                _AllowProtectedAccountsRO = !((value & UserLockRights.ProtectedAccountsRO) == 0);
                _AllowMessagesRO = !((value & UserLockRights.MessagesRO) == 0);
                _AllowUserSessionsRO = !((value & UserLockRights.UserSessionsRO) == 0);
                _AllowAgentDistributionRO = !((value & UserLockRights.AgentDistributionRO) == 0);
                _AllowServerPropertiesRO = !((value & UserLockRights.ServerPropertiesRO) == 0);
                _AllowPermissionsRO = !((value & UserLockRights.PermissionsRO) == 0);
            }
        }

        //Denied Rights
        public UserLockRights DeniedRights
        {
            // Same packing as AllowedRights, but read from the twelve deny booleans.
            get 
            {
                UserLockRights ul = UserLockRights.None;
                if (_DenyProtectedAccounts == true)
                    ul |= UserLockRights.ProtectedAccounts;
                if (_DenyMessages == true)
                    ul |= UserLockRights.Messages;
                if (_DenyUserSessions == true)
                    ul |= UserLockRights.UserSessions;
                if (_DenyAgentDistribution == true)
                    ul |= UserLockRights.AgentDistribution;
                if (_DenyServerProperties == true)
                    ul |= UserLockRights.ServerProperties;
                if (_DenyPermissions == true)
                    ul |= UserLockRights.Permissions;

                if (_DenyProtectedAccountsRO == true)
                    ul |= UserLockRights.ProtectedAccountsRO;
                if (_DenyMessagesRO == true)
                    ul |= UserLockRights.MessagesRO;
                if (_DenyUserSessionsRO == true)
                    ul |= UserLockRights.UserSessionsRO;
                if (_DenyAgentDistributionRO == true)
                    ul |= UserLockRights.AgentDistributionRO;
                if (_DenyServerPropertiesRO == true)
                    ul |= UserLockRights.ServerPropertiesRO;
                if (_DenyPermissionsRO == true)
                    ul |= UserLockRights.PermissionsRO;

                return ul; 
            }
            // Replaces every deny flag; assigning None clears all twelve.
            set
            {
                _DenyProtectedAccounts = !((value & UserLockRights.ProtectedAccounts) == 0);
                _DenyMessages = !((value & UserLockRights.Messages) == 0);
                _DenyUserSessions = !((value & UserLockRights.UserSessions) == 0);
                _DenyAgentDistribution = !((value & UserLockRights.AgentDistribution) == 0); 
                _DenyServerProperties = !((value & UserLockRights.ServerProperties) == 0); 
                _DenyPermissions = !((value & UserLockRights.Permissions) == 0); 

                _DenyProtectedAccountsRO = !((value & UserLockRights.ProtectedAccountsRO) == 0);
                _DenyMessagesRO = !((value & UserLockRights.MessagesRO) == 0);
                _DenyUserSessionsRO = !((value & UserLockRights.UserSessionsRO) == 0);
                _DenyAgentDistributionRO = !((value & UserLockRights.AgentDistributionRO) == 0);
                _DenyServerPropertiesRO = !((value & UserLockRights.ServerPropertiesRO) == 0);
                _DenyPermissionsRO = !((value & UserLockRights.PermissionsRO) == 0); 
            }
        }

        /// <summary>
        /// Overwrites all twenty-four flags on this instance from the arguments. Name and SID are
        /// untouched. The parameters are matched by name to the assignments below, not by position,
        /// because their order differs from the order of assignment.
        /// </summary>
        public void Update(
            bool allowServerProperties,
            bool allowProtectedAccounts,
            bool allowMessages,
            bool allowUserSessions,
            bool allowAgentDistribution,
            bool allowPermissions,
            bool denyProtectedAccounts,
            bool denyMessages,
            bool denyUserSessions,
            bool denyAgentDistribution,
            bool denyServerProperties,
            bool denyPermissions,
            
            bool allowServerPropertiesRO,
            bool allowProtectedAccountsRO,
            bool allowMessagesRO,
            bool allowUserSessionsRO,
            bool allowAgentDistributionRO,
            bool allowPermissionsRO,
            bool denyProtectedAccountsRO,
            bool denyMessagesRO,
            bool denyUserSessionsRO,
            bool denyAgentDistributionRO,
            bool denyServerPropertiesRO,
            bool denyPermissionsRO,
Permission permissionToModify)
        {
            this.AllowAgentDistribution = allowAgentDistribution;
            this.AllowPermissions = allowPermissions;
            this.AllowMessages = allowMessages;
            this.AllowProtectedAccounts = allowProtectedAccounts;
            this.AllowUserSessions = allowUserSessions;
            this.AllowServerProperties = allowServerProperties;

            this.DenyAgentDistribution = denyAgentDistribution;
            this.DenyMessages = denyMessages;
            this.DenyPermissions = denyPermissions;
            this.DenyProtectedAccounts = denyProtectedAccounts;
            this.DenyServerProperties = denyServerProperties;
            this.DenyUserSessions = denyUserSessions;

            this.AllowAgentDistributionRO = allowAgentDistributionRO;
            this.AllowPermissionsRO = allowPermissionsRO;
            this.AllowMessagesRO = allowMessagesRO;
            this.AllowProtectedAccountsRO = allowProtectedAccountsRO;
            this.AllowUserSessionsRO = allowUserSessionsRO;
            this.AllowServerPropertiesRO = allowServerPropertiesRO;

            this.DenyAgentDistributionRO = denyAgentDistributionRO;
            this.DenyMessagesRO = denyMessagesRO;
            this.DenyPermissionsRO = denyPermissionsRO;
            this.DenyProtectedAccountsRO = denyProtectedAccountsRO;
            this.DenyServerPropertiesRO = denyServerPropertiesRO;
            this.DenyUserSessionsRO = denyUserSessionsRO;
        }

        /// <summary>
        /// Any AccessControlType other than Allow is treated as Deny. The mask replaces that side's
        /// flags instead of being ORed in, so when the parser meets a second ACE of the same type
        /// for the same account, the later mask wins.
        /// </summary>
        public void SetGrantedOrDeniedRights(System.Security.AccessControl.AccessControlType act, uint uiRights)
        {
            if (act == System.Security.AccessControl.AccessControlType.Allow)
            {
                AllowedRights = (UserLockRights)uiRights;
            }
            else
            {
                DeniedRights = (UserLockRights)uiRights;
            }
        }

        /// <summary>
        /// Uses the non-short-circuit | over the twelve flags of one side; the result is true when
        /// that side's packed rights differ from None. ToStringDacl uses it to skip emitting an ACE
        /// for an empty side.
        /// </summary>
        public bool AtLeast1GrantedOrDeniedRight(System.Security.AccessControl.AccessControlType act)
        {
             
            if (act == System.Security.AccessControl.AccessControlType.Allow)
                return _AllowProtectedAccounts |
                    _AllowMessages |
                    _AllowUserSessions |
                    _AllowAgentDistribution |
                    _AllowServerProperties |
                    _AllowPermissions |
                    _AllowProtectedAccountsRO |
                    _AllowMessagesRO |
                    _AllowUserSessionsRO |
                    _AllowAgentDistributionRO |
                    _AllowServerPropertiesRO |
                    _AllowPermissionsRO;
            else
                return _DenyProtectedAccounts |
                    _DenyMessages |
                    _DenyUserSessions |
                    _DenyAgentDistribution |
                    _DenyServerProperties |
                    _DenyPermissions |
                    _DenyProtectedAccountsRO |
                    _DenyMessagesRO |
                    _DenyUserSessionsRO |
                    _DenyAgentDistributionRO |
                    _DenyServerPropertiesRO |
                    _DenyPermissionsRO;
        }

 
        /// <summary>
        /// Returns the packed flags as an int because DiscretionaryAcl.AddAccess takes the access
        /// mask as an int.
        /// </summary>
        public int GetGrantedOrDeniedRights(System.Security.AccessControl.AccessControlType act)
        {
            if (act == System.Security.AccessControl.AccessControlType.Allow)
                return (int)AllowedRights;
            else
                return (int)DeniedRights;
        }

        public string AccountName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        /// <summary>
        /// Returning the display name lets a list or combo box show the account directly.
        /// </summary>
        public override String ToString()
        {
            return _DisplayName;
        }

        /// <summary>
        /// Compared with == in Permissions.FindPermission(SecurityIdentifier); SecurityIdentifier
        /// overloads that operator to compare SID values.
        /// </summary>
        public System.Security.Principal.SecurityIdentifier SecurityIdentifier
        {
            get
            {
                    return _SecurityIdentifier;

            }
            set
            {
                _SecurityIdentifier = value;
            }
        }

        /// <summary>
        /// Read-only; true only when the name lookup in the parser reported SidTypeUser.
        /// </summary>
        public bool IsUser
        {
            get
            {
                return _IsUser;
            }
        }

        /// <summary>
        /// The individual flag properties below read and write one boolean each with no checks.
        /// Changes made through them appear in the next AllowedRights or DeniedRights read.
        /// </summary>
        public bool AllowProtectedAccounts
        {
            get
            {
                return _AllowProtectedAccounts;
            }
            set
            {
                _AllowProtectedAccounts = value;
            }
        }
        public bool AllowMessages
        {
            get
            {
                return _AllowMessages;
            }
            set
            {
                _AllowMessages = value;
            }
        }
        public bool AllowUserSessions
        {
            get
            {
                return _AllowUserSessions;
            }
            set
            {
                _AllowUserSessions = value;
            }
        }
        public bool AllowAgentDistribution
        {
            get
            {
                return _AllowAgentDistribution;
            }
            set
            {
                _AllowAgentDistribution = value;
            }
        }
        public bool AllowServerProperties
        {
            get
            {
                return _AllowServerProperties;
            }
            set
            {
                _AllowServerProperties = value;
            }
        }
        public bool AllowPermissions
        {
            get
            {
                return _AllowPermissions;
            }
            set
            {
                _AllowPermissions = value;
            }
        }
        public bool DenyProtectedAccounts
        {
            get
            {
                return _DenyProtectedAccounts;
            }
            set
            {
                _DenyProtectedAccounts = value;
            }
        }
        public bool DenyMessages
        {
            get
            {
                return _DenyMessages;
            }
            set
            {
                _DenyMessages = value;
            }
        }
        public bool DenyUserSessions
        {
            get
            {
                return _DenyUserSessions;
            }
            set
            {
                _DenyUserSessions = value;
            }
        }
        public bool DenyAgentDistribution
        {
            get
            {
                return _DenyAgentDistribution;
            }
            set
            {
                _DenyAgentDistribution = value;
            }
        }
        public bool DenyServerProperties
        {
            get
            {
                return _DenyServerProperties;
            }
            set
            {
                _DenyServerProperties = value;
            }
        }
        public bool DenyPermissions
        {
            get
            {
                return _DenyPermissions;
            }
            set
            {
                _DenyPermissions = value;
            }
        }
        public bool AllowProtectedAccountsRO
        {
            get
            {
                return _AllowProtectedAccountsRO;
            }
            set
            {
                _AllowProtectedAccountsRO = value;
            }
        }
        public bool AllowMessagesRO
        {
            get
            {
                return _AllowMessagesRO;
            }
            set
            {
                _AllowMessagesRO = value;
            }
        }
        public bool AllowUserSessionsRO
        {
            get
            {
                return _AllowUserSessionsRO;
            }
            set
            {
                _AllowUserSessionsRO = value;
            }
        }
        public bool AllowAgentDistributionRO
        {
            get
            {
                return _AllowAgentDistributionRO;
            }
            set
            {
                _AllowAgentDistributionRO = value;
            }
        }
        public bool AllowServerPropertiesRO
        {
            get
            {
                return _AllowServerPropertiesRO;
            }
            set
            {
                _AllowServerPropertiesRO = value;
            }
        }
        public bool AllowPermissionsRO
        {
            get
            {
                return _AllowPermissionsRO;
            }
            set
            {
                _AllowPermissionsRO = value;
            }
        }
        public bool DenyProtectedAccountsRO
        {
            get
            {
                return _DenyProtectedAccountsRO;
            }
            set
            {
                _DenyProtectedAccountsRO = value;
            }
        }
        public bool DenyMessagesRO
        {
            get
            {
                return _DenyMessagesRO;
            }
            set
            {
                _DenyMessagesRO = value;
            }
        }
        public bool DenyUserSessionsRO
        {
            get
            {
                return _DenyUserSessionsRO;
            }
            set
            {
                _DenyUserSessionsRO = value;
            }
        }
        public bool DenyAgentDistributionRO
        {
            get
            {
                return _DenyAgentDistributionRO;
            }
            set
            {
                _DenyAgentDistributionRO = value;
            }
        }
        public bool DenyServerPropertiesRO
        {
            get
            {
                return _DenyServerPropertiesRO;
            }
            set
            {
                _DenyServerPropertiesRO = value;
            }
        }
        public bool DenyPermissionsRO
        {
            get
            {
                return _DenyPermissionsRO;
            }
            set
            {
                _DenyPermissionsRO = value;
            }
        }
    }

    /// <summary>
    /// Ordered list of Permission entries, one per upper-cased account name, built from or written
    /// back to a hex DACL string.
    /// </summary>
    public class Permissions : List<Permission>
    {
        // RIGHTS GET text kept as read where the runtime has no ACL types (.NET on Linux).
        private string _UndecodedDacl;

        /// <summary>
        /// Deep copy: each entry is rebuilt through the Permission copy constructor, so editing the
        /// copy's flags leaves the source list alone. SIDs are shared references.
        /// </summary>
        public Permissions(Permissions permissions)
        {
            foreach (Permission p in permissions)
            {
                this.Add(new Permission(p));
            }
        }

        /// <summary>
        /// Null or empty text yields an empty list. Otherwise the text must be pairs of hex digits,
        /// for example "0201" decoding to bytes 0x02, 0x01.
        /// </summary>
        public Permissions(string sPermissions, string serverName)
        {
            if (!String.IsNullOrEmpty(sPermissions))
            {
                this.Clear();
                
                int iPermissionsLength = sPermissions.Length;
                // Rounds up, so an odd length of 7 asks for 4 bytes. The last Substring(6, 2) then
                // runs past the end and throws, so the input length must be even.
                int iMatrixLength = (iPermissionsLength + 1) / 2;

                byte[] bDaclBlob = new byte[iMatrixLength];
                
                int i = 0;
                int i2 = 0;

                while (i < iMatrixLength)
                {
                    // Each pass reads two characters at offset i2 = 2 * i; byte.Parse throws on
                    // any non-hex character.
                    bDaclBlob[i] = byte.Parse(sPermissions.Substring(i2, 2), System.Globalization.NumberStyles.HexNumber);
                    i++;
                    i2 += 2;
                }

                PermissionComparer pc = new PermissionComparer();
                RawAcl ra;
                // The list stays empty on this path. ToStringDacl checks _UndecodedDacl first and
                // hands the original text back, so the value round-trips untouched.
                try { ra = new RawAcl(bDaclBlob,0); }
                catch (PlatformNotSupportedException) { _UndecodedDacl = sPermissions; return; }
                // Not a container and not a directory-object ACL, the same flags ToStringDacl uses
                // when writing back.
                DiscretionaryAcl dacl = new DiscretionaryAcl(false, false, ra);
                CommonAce ace;

                uint accessMask;
                bool isNegativeAcl;
                string SidName;
                SidNameUse NameUse = SidNameUse.SidTypeUnknown;
                string sAccount;
                string[] sAccounts;
                string sPermission;
                string sDomain;
                bool bIsUser;
                Permission p;
                Permission newPermission;

                AceEnumerator di = dacl.GetEnumerator();
                while (di.MoveNext())
                {
                    // Every ACE must be a CommonAce; any other ACE kind makes this cast throw and
                    // aborts the whole parse.
                    ace = (CommonAce)di.Current;
                    // Keeps only the low 12 bits of the mask (4095 is 0xFFF); higher bits are
                    // discarded before they reach the rights flags.
                    accessMask = (uint)(ace.AccessMask & 4095);
                    // Any qualifier other than AccessAllowed, not only AccessDenied, is filed
                    // under the deny side.
                    isNegativeAcl = (ace.AceQualifier != AceQualifier.AccessAllowed);
                    NameUse = SidNameUse.SidTypeUnknown;
                    // The lookup takes its name-use argument as a ref Enum, so the SidNameUse
                    // value is boxed into an Enum variable and cast back after the call.
                    Enum nameUse = NameUse;
                    SidName = SystemRoutines.GetAccountName(ace.SecurityIdentifier, ref nameUse, serverName);
                    NameUse = (SidNameUse)nameUse;
                    // An unresolved SID falls back to its string form, which has no backslash and
                    // so goes through the single-part branch below.
                    if (NameUse == SidNameUse.SidTypeUnknown)
                        SidName = ace.SecurityIdentifier.ToString();

                    // Splits "DOMAIN\name" into its two parts; a name without a backslash gives
                    // one element.
                    sAccounts = SidName.Split(new char[] { '\\' });

                    if (sAccounts.Length > 1)
                    {
                        sPermission = sAccounts[1];
                        sDomain = sAccounts[0];

                        if (!String.IsNullOrEmpty(sDomain))
                        {
                            // Strips the prefix for local and BUILTIN accounts, so
                            // "BUILTIN\Administrators" becomes "ADMINISTRATORS" while
                            // "SOMEDOMAIN\someuser" keeps its domain. The machine-name test is a
                            // case-sensitive string comparison.
                            if ((sDomain != System.Environment.MachineName) && (sDomain != "BUILTIN"))
                            {

                                sAccount = sDomain + @"\" + sPermission;
                            }
                            else
                            {
                                sAccount = sPermission;
                            }
                        }
                        else
                        {
                            sAccount = sPermission;
                        }

                    }
                    else
                    {
                        sAccount = SidName;
                    }

                    // Upper-casing makes the name the merge key, so ACEs whose names differ only
                    // in case land in one entry.
                    sAccount = sAccount.ToUpper();

                    bIsUser = (NameUse == SidNameUse.SidTypeUser);

                    // Matches by the normalised name, not by SID. An existing entry keeps the SID
                    // and IsUser of the first ACE that created it.
                    p = FindPermission(sAccount);

                    if (p != null)
                    {
                        p.SetGrantedOrDeniedRights((isNegativeAcl ? AccessControlType.Deny : AccessControlType.Allow), accessMask);
                    }
                    else
                    {
                        newPermission = new Permission(sAccount,
                            ace.SecurityIdentifier,
                            bIsUser,
                            (isNegativeAcl == true ? (uint)accessMask : 0),
                            (isNegativeAcl == true ? 0 : (uint)accessMask));
                        this.Add(newPermission);
                    }
                }
                // Sorting by name happens once, after all ACEs are merged, so list order follows
                // names and not the ACE order of the input.
                this.Sort(pc);
            }
        }

        /// <summary>
        /// Builds a fresh DACL from the current entries and returns its binary form as hex, which
        /// the parsing constructor can read back.
        /// </summary>
        public string ToStringDacl()
        {
            if (_UndecodedDacl != null)
                return _UndecodedDacl;
            // Capacity is only the initial room for ACEs; the ACL grows as entries are added.
            DiscretionaryAcl dacl = new DiscretionaryAcl(false, false, this.Capacity);

            foreach (Permission p in this)
            {
                // Deny is added before allow for each entry. An entry with no flags on either side
                // adds no ACE at all and so disappears when the text is parsed again.
                if (p.AtLeast1GrantedOrDeniedRight(AccessControlType.Deny))
                {
                    dacl.AddAccess(AccessControlType.Deny, p.SecurityIdentifier,
                         p.GetGrantedOrDeniedRights(AccessControlType.Deny), InheritanceFlags.None, PropagationFlags.None);
                }
                if (p.AtLeast1GrantedOrDeniedRight(AccessControlType.Allow))
                {
                    dacl.AddAccess(AccessControlType.Allow, p.SecurityIdentifier,
                        p.GetGrantedOrDeniedRights(AccessControlType.Allow), InheritanceFlags.None, PropagationFlags.None);
                }
            }

            // The binary form is sized exactly from BinaryLength before GetBinaryForm fills it
            // from offset 0.
            int iLength = dacl.BinaryLength;
            byte[] bBinaryForm = new byte[iLength];
            dacl.GetBinaryForm(bBinaryForm, 0);

            string s1 = "";
            for (int i = 0; i < iLength; i++)
                s1 += bBinaryForm[i].ToString("x02");
            return s1;
        }

        /// <summary>
        /// Linear scan that returns the first entry whose SID equals sid, or null when none does or
        /// the list is empty.
        /// </summary>
        public Permission FindPermission(SecurityIdentifier sid)
        {
            Permission p = null;
            foreach (Permission p1 in this)
            {
                if (p1.SecurityIdentifier  == sid)
                {
                    p = p1;
                    break;
                }
            }
            return p;
        }

        /// <summary>
        /// Exact, case-sensitive match on AccountName. Entries built by the parser are upper-cased,
        /// so a caller must pass the upper-case form to find them; returns null when nothing
        /// matches.
        /// </summary>
        public Permission FindPermission(string displayName)
        {
            Permission p = null;
            foreach (Permission p1 in this)
            {
                if (p1.AccountName == displayName)
                {
                    p = p1;
                    break;
                }
            }
            return p;
        }

     
    }

    /// <summary>
    /// Orders entries by AccountName with string.CompareTo, which compares using the current
    /// culture. A null AccountName on the first argument throws.
    /// </summary>
    public class PermissionComparer : IComparer<Permission>
    {
        public int Compare(Permission p1, Permission p2) { return p1.AccountName.CompareTo(p2.AccountName); }
    }

}
