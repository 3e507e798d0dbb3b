/*
 * Holds the restriction and notification settings of one protected account and loads them from the
 * UserLock server. The kind of account is a user, an organizational unit or another
 * ProtectedAccountType. Each setting is a protected field, fronted by one or more properties:
 * obsolete bool wrappers and newer Trilean, int or collection properties share the same backing
 * field. GetInfo turns an AccountPropertyList mask into calls to per-tab loaders. Each loader
 * feeds _BaseCommandGet and key names to the inherited GetInt, GetString, GetBool and
 * GetStringList, passing fields by ref. Every loader that reads versioned keys branches on whether
 * the server's command-set major version is below 8. Sentinel ints and Trilean.NotConfigured mark
 * settings the server reports as not configured.
 */
using ObtaTia.UserLockLibrary.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;


namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Class representing user or AD organizational unit
    /// This is a virtual class
    /// </summary>
    public abstract class ProtectedAccountBase : UlServerComponent
    {
        #region category for properties

        /// <summary>
        /// Category names for property grids are declared as constants so that Category attribute
        /// arguments can refer to them, as the time-restriction and information properties below
        /// do.
        /// </summary>
        public const string paCatInformation = "Information";
        public const string paCatClient = "Client restrictions";
        public const string paCatTime = "Time restrictions";
        public const string paCatGroup = "Group restrictions";

        #endregion

        #region Constants
        /// <summary>
        /// Sentinel values shared by the count settings: -2 means not configured and -1 means
        /// unlimited. Every session-count field below starts at I_NOTCONFIGURED, so an account that
        /// has not been loaded reads as not configured rather than as zero sessions.
        /// </summary>
        public const int I_NOTCONFIGURED = -2;
        public const int I_UNLIMITED = -1;
        /// <summary>
        /// 0 and 1 are the disabled/enabled codes; the obsolete ExceptWorkstations and
        /// ExceptTimeFrames bool setters write exactly these two values.
        /// </summary>
        public const int I_DISABLED = 0;
        public const int I_ENABLED = 1;

        /// <summary>
        /// Not-configured value for the restriction-mode ints _ExceptWorkstations and
        /// _ExceptTimeFrames. The loaders translate a server value of -2 into this 2. It equals
        /// (int)Trilean.NotConfigured, so the same number means not configured in both encodings.
        /// </summary>
        public const int I_NOTCONFIGURED2 = 2;
        #endregion

        #region Enumerations

        /// <summary>
        /// Byte-backed flag set in which each bit selects one tab loader in GetInfo. The eight
        /// single bits fill the byte, so All is 1+2+4+8+16+32+64+128 = 255. The named aliases below
        /// reuse these same numbers, so an alias and its base member are equal at runtime and
        /// cannot be told apart.
        /// </summary>
        [Flags]
        //In .NET the ordinal value of each large identifier must be a power of two.
        public enum AccountPropertyList : byte
        {
            None = 0,
            UserLock = 1,
            Workstations = 2,
            Hours = 4,
            Group = 8,
            NonInteractive = 16,
            Iis = 32,
            Ras = 64,
            List = 128,
            All = UserLock | Workstations | Hours | Group | NonInteractive | Iis | Ras | List,
            // Names the callers use for the same masks.
            CFG_PROP_PA_PROPERTY_INFO_NONE = None,
            Null = None,
            CFG_PROP_PA_PROPERTY_BLOCKEDBY_USERLOCK = UserLock,
            BlockUser = UserLock,
            Basics = UserLock,
            WorkstationRestrictions = Workstations,
            SubAuthStrategies = Workstations,
            TimeRestrictions = Hours,
            GroupBasics = Group,
            /// <summary>
            /// Everything except the List bit: 255 &amp; ~128 = 127.
            /// </summary>
            AllPropertiesExceptCustomSessLim = All & ~List,
            CFG_PROP_PA_PROPERTY_ALL = All,
            FullDetails = All
        }

        /// <summary>
        /// LogOff and Logoff are both 1, and NotConfigured and NotDefined are both 3, so a
        /// comparison against either spelling matches. DoNothing is 0, the default of the enum, so
        /// an unloaded _ExpirationAction reads as DoNothing.
        /// </summary>
        public enum ExpirationActionEnum
        {
            LogOff = 1,
            Logoff = 1,
            Lock = 2,
            DoNothing = 0,
            NotConfigured = 3,
            NotDefined = 3
        }

        /// <summary>
        /// The implicit values are Disabled = 0, Enabled = 1 and NotConfigured = 2, and each alias
        /// shares its partner's value. These numbers matter because the loaders cast integers read
        /// from the server straight to Trilean, so a server 0 or 1 becomes Disabled or Enabled.
        /// </summary>
        public enum Trilean
        {
            Disabled,
            False = Disabled,
            Enabled,
            True = Enabled,
            NotConfigured,
            Undefined = NotConfigured
        }
        #endregion

        #region Attributes

        /// <summary>
        /// This is the full account name (for example : in a AD context : MyDomain\MyGroup\MyUser)
        /// This property is usefull to retrieve account settings.
        /// </summary>
        protected string _FullAccountName;

        /// <summary>
        /// This property is usefull to retrieve account settings.
        /// </summary>
        protected string _Sid;

        /// <summary>
        /// Second byte-backed flag set, with five single bits, so All is 1+2+4+8+16 = 31. Both
        /// trailing aliases equal All.
        /// </summary>
        [Flags]
        //In .NET the ordinal value of each large identifier must be a power of two.
        public enum ComplexEffRestsPropertyList : byte
        {
            None = 0,
            TimeQuotas = 1,
            TimeFrames = 2,
            ClientRestrictions = 4,
            LockedByUserLock = 8,
            GroupRestrictions = 16,
            All = TimeQuotas | TimeFrames | ClientRestrictions | LockedByUserLock | GroupRestrictions,
            // Names the callers use for the same masks.
            IsLockedByUserlock = LockedByUserLock,
            WorkstationGroupEffRestNoOU = All,
            AllComplexEffRestsProperties = All
        }

        /// <summary>
        /// The account kind drives IsUser, DisplayAccountName and TextType. It also decides whether
        /// GetInfo loads the group tab and whether the lock state is read in
        /// GetInformationTabProperties.
        /// </summary>
        protected ProtectedAccountType _Type;

        /// <summary>
        /// The Account name. If you want to set the account name, use the Name property (AccountName is read only)
        /// </summary>
        protected string _AccountName = string.Empty;

        /// <summary>
        /// The Account full name (for user : John Doe). If you want to set the account name, use the Name property (FullName is read only)
        /// </summary>
        protected string _FullName = string.Empty;

        /// <summary>
        /// Account canonical name (complete path from the domain)
        /// </summary>
        protected string _CanonicalName = string.Empty;

        #region GENERAL TAB

        /// <summary>
        /// Filled from the "LOGINS" key by GetUserLockTabProperties. The property setter stores any
        /// int as given, so range checks against the -2/-1/non-negative convention are up to the
        /// caller.
        /// </summary>
        protected int _NbConcurrentLogins = I_NOTCONFIGURED;
        /// <summary>
        /// Number of interactive concurrent session allowed.
        /// 'I_NOTCONFIGURED' = not configured and 'I_UNLIMITED' = infinite.
        /// </summary>
        [Category("General")]
        [DisplayName("Total interactive sessions")]
        [Description("Number of concurrent sessions allowed")]
        public int NbConcurrentLogins
        {
            get { return _NbConcurrentLogins; }
            set { _NbConcurrentLogins = value; }
        }

        // Nb concurrent session associated with the current computer
        protected int _NbConcurrentWorkstations = I_NOTCONFIGURED;

        /// <summary>
        /// Number of fix concurrent session allowed.
        /// 'I_NOTCONFIGURED' = not configured and 'I_UNLIMITED' = infinite.
        /// </summary>
        [Category("General")]
        [DisplayName("Workstation sessions")]
        [Description("Number of concurrent sessions allowed")]
        public int NbConcurrentWorkstations
        {
            get { return _NbConcurrentWorkstations; }
            set { _NbConcurrentWorkstations = value; }
        }

        // Nb concurrent session associated with the current computer
        protected int _NbConcurrentTerminals = I_NOTCONFIGURED;

        /// <summary>
        /// Number of fix concurrent session allowed.
        /// 'I_NOTCONFIGURED' = not configured and 'I_UNLIMITED' = infinite.
        /// </summary>
        [Category("General")]
        [DisplayName("Terminal sessions")]
        [Description("Number of concurrent sessions allowed")]
        public int NbConcurrentTerminals
        {
            get { return _NbConcurrentTerminals; }
            set { _NbConcurrentTerminals = value; }
        }


        // Concurrent Ras counter name
        // Optional value
        protected int _RasNbConcurrent = I_NOTCONFIGURED;

        /// <summary>
        /// Number of VPN concurrent sessions allowed.
        /// 'I_NOTCONFIGURED' = not configured and 'I_UNLIMITED' = infinite.
        /// </summary>
        [Category("General")]
        [DisplayName("Wi-Fi / VPN sessions")]
        [Description("Number of concurrent sessions allowed")]
        public int RasNbConcurrent
        {
            get { return _RasNbConcurrent; }
            set { _RasNbConcurrent = value; }
        }

        // Concurrent IIS counter name
        // Optional value
        protected int _IisNbConcurrentMax = I_NOTCONFIGURED;

        /// <summary>
        /// Number of IIS concurrent sessions allowed.
        /// 'I_NOTCONFIGURED' = not configured and 'I_UNLIMITED' = infinite.
        /// </summary>
        [Category("General")]
        [DisplayName("IIS sessions")]
        [Description("Number of concurrent sessions allowed")]
        public int IisNbConcurrentMax
        {
            get { return _IisNbConcurrentMax; }
            set { _IisNbConcurrentMax = value; }
        }

        /// <summary>
        /// Null until GetUserLockTabProperties builds it from a string list. That list comes from a
        /// "CUSTOMSESSIONLIMITS" prefixed command on servers below 8, and from the
        /// "CUSTOMSESSIONLIMITS" key of the base command otherwise.
        /// </summary>
        protected CustomSessionLimits _CustomSessionLimits;

        /// <summary>
        /// Custom session limits
        /// </summary>
        [Category("General")]
        [DisplayName("Custom session limit")]
        [Description("Advanced custom session limits")]
        public CustomSessionLimits CustomSessionLimits
        {
            get { return _CustomSessionLimits; }
            set { _CustomSessionLimits = value; }
        }

        /// <summary>
        /// Only loaded, from "CONCURRENT_CLIENTS", when the server's command-set major version is 8
        /// or higher. Against older servers the field keeps its current value, which is -2 on a
        /// fresh object.
        /// </summary>
        protected int _NbConcurrentInitialAccessPoints = I_NOTCONFIGURED;

        /// <summary>
        /// Number of concurrent initial access points allowed.
        /// 'I_NOTCONFIGURED' = not configured and 'I_UNLIMITED' = infinite.
        /// </summary>
        [Category("General")]
        [DisplayName("Initial Access Points")]
        [Description("Number of concurrent intial access points allowed")]
        public int NbConcurrentInitialAccessPoints
        {
            get { return _NbConcurrentInitialAccessPoints; }
            set { _NbConcurrentInitialAccessPoints = value; }
        }

        /// <summary>
        /// Flag to allow the user to open only ONE SESSION at one time.
        /// </summary>
        protected Trilean _OnlyOneActiveSession = Trilean.NotConfigured;
        /// <summary>
        /// Like the access-point count, this is only read on command sets 8 and higher. It uses the
        /// same -2-to-NotConfigured translation as the other Trilean settings.
        /// </summary>
        [Category("General")]
        [DisplayName("Allow only one unlocked interactive session")]
        public Trilean OnlyOneActiveSession
        {
            get { return _OnlyOneActiveSession; }
            set { _OnlyOneActiveSession = value; }
        }

        /// <summary>
        /// Flag to display the welcome message at login
        /// </summary>
        protected Trilean _DisplayWelcomeMessage = Trilean.NotConfigured;
        /// <summary>
        /// Bool view of a three-state field: the getter returns true only for Enabled, so
        /// NotConfigured and Disabled both read false. The setter can only write Enabled or
        /// Disabled. For example, an account loaded as NotConfigured reads false, and writing false
        /// back stores Disabled, so the not-configured state is lost.
        /// </summary>
        [Obsolete("Do not use this property, use DisplayWelcomeMessageNew.")]
        [Category("General")]
        public bool DisplayWelcomeMessage
        {
            get
            {
                if (_DisplayWelcomeMessage != Trilean.Enabled)
                    return false;
                else
                    return true;
            }
            set { _DisplayWelcomeMessage = value ? Trilean.Enabled : Trilean.Disabled; }
        }

        /// <summary>
        /// Exposes all three states of the same field that DisplayWelcomeMessage reads, so this is
        /// the property that can restore NotConfigured.
        /// </summary>
        [Category("General")]
        [DisplayName("Display the welcome message")]
        public Trilean DisplayWelcomeMessageNew
        {
            get { return _DisplayWelcomeMessage; }
            set { _DisplayWelcomeMessage = value; }
        }

        /// <summary>
        /// Flag allowing user to close existing session if maximum of loggedon sessions has been reached.
        /// </summary>
        protected Trilean _AllowClosePrevious = Trilean.NotConfigured;

        /// <summary>
        /// Same bool-over-Trilean mapping as DisplayWelcomeMessage: only Enabled reads true, and
        /// writing false stores Disabled rather than NotConfigured.
        /// </summary>
        [Obsolete("Do not use this property, use AllowClosePreviousNew.")]
        [Category("General")]
        public bool AllowClosePrevious
        {
            get
            {
                if (_AllowClosePrevious != Trilean.Enabled)
                    return false;
                else
                    return true;
            }
            set { _AllowClosePrevious = value ? Trilean.Enabled : Trilean.Disabled; }
        }

        /// <summary>
        /// Full three-state access to _AllowClosePrevious, which is shared with the obsolete bool
        /// property above.
        /// </summary>
        [Category("General")]
        [DisplayName("Allow to logoff an existing session if the number of allowed sessions has already been reached")]
        public Trilean AllowClosePreviousNew
        {
            get { return _AllowClosePrevious; }
            set { _AllowClosePrevious = value; }
        }

        #endregion

        #region Notifications

        #region Popup Notifications tab

        /// <summary>
        /// Recipient Name
        /// </summary>
        protected string _PopupRecipient = string.Empty;
        [Category("Notifications")]
        [DisplayName("Popup recipient")]
        public string PopupRecipient
        {
            get { return _PopupRecipient; }
            set { _PopupRecipient = value; }
        }

        /// <summary>
        /// Popup notification Toggle
        /// - Logon
        /// </summary>
        protected Notifications _PopupNotifications = new Notifications();
        /// <summary>
        /// Each obsolete toggle adds or removes one notification ID in the popup collection. It
        /// then sets the enable flag to whether any ID remains. For example, if the collection
        /// holds only Logon and this is set to false, the count drops to 0, the flag becomes false,
        /// and EnabledPopupNotifs reads NotConfigured rather than Disabled.
        /// </summary>
        [Category("Notifications")]
        [Obsolete("Do not use this property, use PopupNotifications.")]
        public bool PopupLoginNotification
        {
            get { return _PopupNotifications.Contains((uint)NotificationID.Logon); }
            set
            {
                if (value)
                    _PopupNotifications.Add((uint)NotificationID.Logon);
                else
                    _PopupNotifications.Remove((uint)NotificationID.Logon);
                _EnabledPopupNotifs = (_PopupNotifications.Count > 0);
            }
        }

        /// <summary>
        /// Popup notification Toggle
        /// - Logoff
        /// </summary>
        [Category("Notifications")]
        [Obsolete("Do not use this property, use PopupNotifications.")]
        public bool PopupLogoffNotification
        {
            get { return _PopupNotifications.Contains((uint)NotificationID.Logoff); }
            set
            {
                if (value)
                    _PopupNotifications.Add((uint)NotificationID.Logoff);
                else
                    _PopupNotifications.Remove((uint)NotificationID.Logoff);
                _EnabledPopupNotifs = (_PopupNotifications.Count > 0);
            }
        }

        /// <summary>
        /// Popup notification Toggle
        /// - Failed Logon
        /// </summary>
        [Category("Notifications")]
        [Obsolete("Do not use this property, use PopupNotifications.")]
        public bool FailedPopupLoginNotification
        {
            get { return _PopupNotifications.Contains((uint)NotificationID.FailedLogin); }
            set
            {
                if (value)
                    _PopupNotifications.Add((uint)NotificationID.FailedLogin);
                else
                    _PopupNotifications.Remove((uint)NotificationID.FailedLogin);
                _EnabledPopupNotifs = (_PopupNotifications.Count > 0);
            }
        }

        /// <summary>
        /// Together with the collection, this encodes three states. When false the setting is not
        /// configured. When true, an empty collection means Disabled and a non-empty one means
        /// Enabled. It starts false, so a fresh object reports NotConfigured.
        /// </summary>
        protected bool _EnabledPopupNotifs;

        [Category("Notifications")]
        [DisplayName("Send a popup when selected events are detected")]
        public Trilean EnabledPopupNotifs
        {
            // The getter derives the Trilean from the flag and the collection count, not from a
            // stored Trilean. An enabled flag with a null or empty collection therefore reads
            // Disabled.
            get
            {
                if (_EnabledPopupNotifs)
                {
                    if (_PopupNotifications == null || _PopupNotifications.Count < 1)
                        return Trilean.Disabled;
                    else
                        return Trilean.Enabled;
                }
                else
                    return Trilean.NotConfigured;
            }
            // Disabled keeps the flag true but empties the collection, which is how the getter
            // later reports Disabled. Enabled keeps an existing selection and calls Reset only
            // when the collection is empty. Any other value clears the flag and resets the
            // collection.
            set
            {
                if (value == Trilean.Disabled)
                {
                    _EnabledPopupNotifs = true;
                    _PopupNotifications.Clear();
                }
                else
                    if (value == Trilean.Enabled)
                    {
                        _EnabledPopupNotifs = true;
                        if (_PopupNotifications.Count == 0)
                            _PopupNotifications.Reset();
                    }
                    else
                    {
                        _EnabledPopupNotifs = false;
                        _PopupNotifications.Reset();
                    }
            }
        }

        [Category("Notifications")]
        [DisplayName("Popup notifications")]
        public Notifications PopupNotifications
        {
            get
            {
                return _PopupNotifications;
            }
            set
            {
                // A new collection is accepted only while the flag is true and the current
                // collection is non-empty. Otherwise the assignment is dropped without error, so
                // EnabledPopupNotifs has to be set before this property when both are assigned.
                if (_EnabledPopupNotifs && (_PopupNotifications.Count != 0))
                {
                    _PopupNotifications = value;
                }
            }
        }
        #endregion

        #region Email Notification tab

        /// <summary>
        /// Recipient Name.
        /// </summary>
        protected string _EmailRecipient = string.Empty;

        /// <summary>
        /// Recipient Name.
        /// </summary>
        [Category("Notifications")]
        [DisplayName("E-mail recipient")]
        public string EmailRecipient
        {
            get { return _EmailRecipient; }
            set { _EmailRecipient = value; }
        }

        /// <summary>
        /// Email notification Toggle - 
        /// Logon
        /// </summary>
        protected Notifications _EmailNotifications = new Notifications();

        /// <summary>
        /// Mirrors the popup toggles: the Logon ID is added or removed in the e-mail collection,
        /// then the e-mail enable flag becomes whether any ID remains.
        /// </summary>
        [Category("Notifications")]
        [Obsolete("Do not use this property, use EmailNotifications.")]
        public bool EmailLoginNotification
        {
            get { return _EmailNotifications.Contains((uint)NotificationID.Logon); }
            set
            {
                if (value)
                    _EmailNotifications.Add((uint)NotificationID.Logon);
                else
                    _EmailNotifications.Remove((uint)NotificationID.Logon);
                _EnabledEmailNotifs = (_EmailNotifications.Count > 0);
            }
        }

        /// <summary>
        /// Email notification Toggle 
        /// - Logoff
        /// </summary>
        [Category("Notifications")]
        [Obsolete("Do not use this property, use EmailNotifications.")]
        public bool EmailLogoffNotification
        {
            get { return _EmailNotifications.Contains((uint)NotificationID.Logoff); }
            set
            {
                if (value)
                    _EmailNotifications.Add((uint)NotificationID.Logoff);
                else
                    _EmailNotifications.Remove((uint)NotificationID.Logoff);
                _EnabledEmailNotifs = (_EmailNotifications.Count > 0);
            }
        }

        /// <summary>
        /// Email notification Toggle
        /// - Failed Logon
        /// </summary>
        [Category("Notifications")]
        [Obsolete("Do not use this property, use EmailNotifications.")]
        public bool FailedEmailLoginNotification
        {
            get { return _EmailNotifications.Contains((uint)NotificationID.FailedLogin); }
            set
            {
                if (value)
                    _EmailNotifications.Add((uint)NotificationID.FailedLogin);
                else
                    _EmailNotifications.Remove((uint)NotificationID.FailedLogin);
                _EnabledEmailNotifs = (_EmailNotifications.Count > 0);
            }
        }

        /// <summary>
        /// Same three-state encoding as _EnabledPopupNotifs: false means not configured, and true
        /// with an empty or non-empty collection means Disabled or Enabled.
        /// </summary>
        protected bool _EnabledEmailNotifs;

        [Category("Notifications")]
        [DisplayName("Send an E-mail when selected events are detected")]
        public Trilean EnabledEmailNotifs
        {
            get
            {
                if (_EnabledEmailNotifs)
                {
                    if (_EmailNotifications == null || _EmailNotifications.Count < 1)
                        return Trilean.Disabled;
                    else
                        return Trilean.Enabled;
                }
                else
                    return Trilean.NotConfigured;
            }
            // Same transitions as the popup setter. Disabled empties the list with the flag on,
            // Enabled resets only an empty list, and anything else turns the flag off and resets.
            set
            {
                if (value == Trilean.Disabled)
                {
                    _EnabledEmailNotifs = true;
                    _EmailNotifications.Clear();
                }
                else if (value == Trilean.Enabled)
                {
                    _EnabledEmailNotifs = true;
                    if (_EmailNotifications.Count == 0)
                        _EmailNotifications.Reset();
                }
                else
                {
                    _EnabledEmailNotifs = false;
                    _EmailNotifications.Reset();
                }
            }
        }



        [Category("Notifications")]
        [DisplayName("E-mail notifications")]
        public Notifications EmailNotifications
        {
            get
            {
                return _EmailNotifications;
            }
            set
            {
                // Assignment is ignored unless e-mail notifications are enabled and the current
                // collection already holds at least one ID.
                if (_EnabledEmailNotifs && (_EmailNotifications.Count != 0))
                {
                    _EmailNotifications = value;
                }
            }
        }
        #endregion


        /// <summary>
        /// Same three-state encoding as the popup and e-mail flags, but with no obsolete bool
        /// wrappers. It is only read from the server on command sets 8 and higher. On older servers
        /// InitPopupEmailNotifsLt8 sets it true with an empty collection, so it reads Disabled.
        /// </summary>
        protected bool _EnabledSameCredNotifs;

        [Category("General")]
        [DisplayName("Warn users in real time of all connection events involving their credentials")]
        public Trilean EnabledSameCredNotifs
        {
            // Unlike the popup and e-mail getters, this one reads the count without checking for a
            // null collection, so it relies on _SameCredNotifs being assigned.
            get
            {
                if (_EnabledSameCredNotifs)
                {
                    if (_SameCredNotifs.Count < 1)
                        return Trilean.Disabled;
                    else
                        return Trilean.Enabled;
                }
                else
                    return Trilean.NotConfigured;
            }
            // Same transitions as the other notification enable setters: Disabled clears, Enabled
            // resets only an empty collection, and any other value turns the flag off and resets.
            set
            {
                if (value == Trilean.Disabled)
                {
                    _EnabledSameCredNotifs = true;
                    _SameCredNotifs.Clear();
                }
                else if (value == Trilean.Enabled)
                {
                    _EnabledSameCredNotifs = true;
                    if (_SameCredNotifs.Count == 0)
                        _SameCredNotifs.Reset();

                }
                else
                {
                    _EnabledSameCredNotifs = false;
                    _SameCredNotifs.Reset();
                }
            }
        }

        /// <summary>
        /// Starts as an empty collection. It is replaced by a server-loaded list on command sets 8
        /// and higher, and by a fresh empty one in InitPopupEmailNotifsLt8.
        /// </summary>
        protected Notifications _SameCredNotifs = new Notifications();

        [Category("General")]
        [DisplayName("Credential notifications")]
        public Notifications SameCredNotifs
        {
            get
            {
                return _SameCredNotifs;
            }
            set
            {
                // As with the popup and e-mail lists, the new collection is stored only while the
                // flag is on and the current collection is non-empty.
                if (_EnabledSameCredNotifs && (_SameCredNotifs.Count != 0))
                {
                    _SameCredNotifs = value;
                }
            }
        }

        #endregion

        #region WORKSTATIONS TAB

        /// <summary>
        /// Authorization/interdiction
        /// </summary>
        protected int _ExceptWorkstations = I_NOTCONFIGURED2;
        /// <summary>
        /// Bool view of the restriction-mode int: true only when the stored value is exactly 1. So
        /// 0, the not-configured 2 and any other code all read false. Writing stores 1 or 0, so
        /// mode 2 cannot be restored through this property.
        /// </summary>
        [Category("Workstation restrictions")]
        [Obsolete("Do not use this property, use ExceptWorkstationsNew.")]
        public bool ExceptWorkstations
        {
            get
            {
                if (_ExceptWorkstations != I_ENABLED)
                    return false;
                else
                    return true;
            }
            set { _ExceptWorkstations = value ? I_ENABLED : I_DISABLED; }
        }

        /// <summary>
        /// Raw access to the same int, including the not-configured value 2 and any other code the
        /// server supplies.
        /// </summary>
        [Category("Workstation restrictions")]
        [DisplayName("Allow this account to be logged on")]
        public int ExceptWorkstationsNew
        {
            get { return _ExceptWorkstations; }
            set { _ExceptWorkstations = value; }
        }

        /// <summary>
        /// A third view of _ExceptWorkstations, casting between int and RestrictionMode in both
        /// directions. All three workstation-mode properties therefore read and write one storage
        /// location.
        /// </summary>
        [Category("Workstation restrictions")]
        [DisplayName("Allow this account to be logged on")]
        public RestrictionMode WorkstationRestrictionsMode
        {
            get { return (RestrictionMode)_ExceptWorkstations; }
            set { _ExceptWorkstations = (int)value; }
        }

        // List of workstations
        protected Workstations _Computers;
        [Category("Workstation restrictions")]
        public Workstations Computers
        {
            get { return _Computers; }
            set { _Computers = value; }
        }
        [Category("Workstation restrictions")]
        public int ComputerCount
        {
            // Treats a list that has not been loaded as empty, so callers get 0 instead of a null
            // dereference.
            get
            {
                if (null == _Computers)
                {
                    return 0;
                }
                else
                {
                    return _Computers.Count;
                }
            }
        }

        // List of ip ranges
        protected IpRanges _IpRanges;
        [Category("Workstation restrictions")]
        public IpRanges IpRanges
        {
            get { return _IpRanges; }
            set { _IpRanges = value; }
        }
        [Category("Workstation restrictions")]
        public int IpRangeCount
        {
            // Returns 0 while _IpRanges is null, the same way ComputerCount does.
            get
            {
                if (null == _IpRanges)
                {
                    return 0;
                }
                else
                {
                    return _IpRanges.Count;
                }
            }
        }

        // List of organizational units
        protected OuRestrictions _OuRestrictions;
        [Category("Workstation restrictions")]
        public OuRestrictions OuRestrictions
        {
            get { return _OuRestrictions; }
            set { _OuRestrictions = value; }
        }
        [Category("Workstation restrictions")]
        public int OuRestrictionsCount
        {
            // Returns 0 while _OuRestrictions is null.
            get
            {
                if (null == _OuRestrictions)
                {
                    return 0;
                }
                else
                {
                    return _OuRestrictions.Count;
                }
            }
        }

        #endregion

        #region HOURS TAB

        /// <summary>
        /// Authorization/interdiction for time frames
        /// </summary>
        protected int _ExceptTimeFrames = I_NOTCONFIGURED2;
        /// <summary>
        /// Same bool mapping as ExceptWorkstations, applied to the time-frame mode: only 1 reads
        /// true, and the setter writes 1 or 0.
        /// </summary>
        [Category(paCatTime)]
        [Obsolete("Do not use this property, use ExceptTimeFramesNew")]
        public bool ExceptTimeFrames
        {
            get
            {
                if (_ExceptTimeFrames != I_ENABLED)
                    return false;
                else
                    return true;
            }
            set { _ExceptTimeFrames = value ? I_ENABLED : I_DISABLED; }
        }

        /// <summary>
        /// Raw int access to the time-frame mode, including the not-configured 2.
        /// </summary>
        [Category(paCatTime)]
        [DisplayName("Hours restrictions")]
        public int ExceptTimeFramesNew
        {
            get { return _ExceptTimeFrames; }
            set { _ExceptTimeFrames = value; }
        }

        /// <summary>
        /// RestrictionMode view over _ExceptTimeFrames; it shares storage with the two properties
        /// above.
        /// </summary>
        [Category(paCatTime)]
        [DisplayName("Hours restrictions")]
        public RestrictionMode HourRestrictionsMode
        {
            get { return (RestrictionMode)_ExceptTimeFrames; }
            set { _ExceptTimeFrames = (int)value; }
        }

        /// <summary>
        /// List of time frames
        /// </summary>
        protected TimeFrames _TimeFrames;

        /// <summary>
        /// List of time frames
        /// </summary>
        [Category(paCatTime)]
        public TimeFrames TimeFrames
        {
            // The list is replaced, not merged, each time GetHoursTabProperties runs. On both
            // server versions it comes from the "CUSTOMSESSIONHOURS" key.
            get
            {
                return _TimeFrames;
            }
            set
            {
                _TimeFrames = value;
            }
        }

        /// <summary>
        /// Max Session length value
        /// </summary>
        protected int _MaxSessionLength = I_NOTCONFIGURED;

        /// <summary>
        /// Loaded from "MAX_SESSION_LENGTH" on the base command in both branches of
        /// GetHoursTabProperties, including the older branch that reads its other hour keys from a
        /// "HOURS" prefixed command.
        /// </summary>
        [Category(paCatTime)]
        [DisplayName("Maximum session length")]
        public int MaxSessionLength
        {
            get { return _MaxSessionLength; }
            set { _MaxSessionLength = value; }
        }

        /// <summary>
        /// Maximum locked time value
        /// </summary>
        protected int _MaxInactivity = I_NOTCONFIGURED;

        /// <summary>
        /// Read from "MAX_INACTIVITY" under the "HOURS" prefix in one of the two command forms, and
        /// from "HOURS MAX_INACTIVITY" in the other.
        /// </summary>
        [Category(paCatTime)]
        [DisplayName("Maximum locked time")]
        public int MaxInactivity
        {
            get { return _MaxInactivity; }
            set { _MaxInactivity = value; }
        }

        /// <summary>
        /// Actions taken again user at max session length expiration
        /// </summary>
        protected ExpirationActionEnum _ExpirationAction;
        [Category(paCatTime)]
        [Obsolete("Do not use this property, ExpirationActionNew")]
        public ExpirationActionEnum ExpirationAction
        {
            // Collapses anything other than Logoff or Lock to DoNothing. Because LogOff and Logoff
            // are both 1, either spelling matches the first case. For example, a loaded
            // NotConfigured (3) reads as DoNothing here but as NotConfigured through
            // ExpirationActionNew.
            get
            {
                switch (_ExpirationAction)
                {
                    case ExpirationActionEnum.Logoff: return ExpirationActionEnum.Logoff;
                    case ExpirationActionEnum.Lock: return ExpirationActionEnum.Lock;
                    default: return ExpirationActionEnum.DoNothing;
                }
            }
            set
            {
                // Only Logoff (1) and Lock (2) are stored as given. Any other value, including
                // NotConfigured, is stored as 0, which is DoNothing.
                _ExpirationAction = ((value == ExpirationActionEnum.Logoff) || (value == ExpirationActionEnum.Lock)) ? value : 0;
            }
        }

        /// <summary>
        /// Unfiltered access to the stored action, so the value 3 for NotConfigured is visible
        /// here.
        /// </summary>
        [Category(paCatTime)]
        [DisplayName("Action to take in case of overtime")]
        public ExpirationActionEnum ExpirationActionNew
        {
            get { return _ExpirationAction; }
            set { _ExpirationAction = value; }
        }

        /// <summary>
        /// Read from "COUNTDOWN" under the "HOURS" prefix in one command form, and from "HOURS
        /// COUNTDOWN" in the other.
        /// </summary>
        protected int _TimeCountdown = I_NOTCONFIGURED;

        [Category(paCatTime)]
        [DisplayName("Logoff notification timeout")]
        public int TimeCountdown
        {
            get { return _TimeCountdown; }
            set { _TimeCountdown = value; }
        }

        /// <summary>
        /// Unlike the notification enable flags, this one starts true. Before any load the list is
        /// null, so EnabledTimeQuotas reads Disabled on a fresh object. It is only read from the
        /// server on command sets 8 and higher.
        /// </summary>
        protected bool _EnabledTimeQuotas = true;

        /// <summary>
        /// Time Quotas list
        /// </summary>
        protected TimeQuotas _TimeQuotas;

        [Category(paCatTime)]
        [DisplayName("Time quotas restrictions")]
        public Trilean EnabledTimeQuotas
        {
            // Same derivation as the notification enable getters: a false flag means
            // NotConfigured, and a true flag with a null or empty list means Disabled.
            get
            {
                if (_EnabledTimeQuotas)
                {
                    if (_TimeQuotas == null || _TimeQuotas.Count < 1)
                        return Trilean.Disabled;
                    else
                        return Trilean.Enabled;
                }
                else
                    return Trilean.NotConfigured;
            }
            // Disabled turns the flag on and empties the list. Enabled only turns the flag on,
            // with no Reset call as the notification setters make, so an empty list still reads
            // Disabled afterwards. Any other value turns the flag off and keeps the list.
            set
            {
                switch (value)
                {
                    case Trilean.Disabled: _EnabledTimeQuotas = true; _TimeQuotas.Clear(); break;
                    case Trilean.Enabled: _EnabledTimeQuotas = true; break;
                    default: _EnabledTimeQuotas = false; break;
                }
            }
        }

        [Category(paCatTime)]
        public TimeQuotas TimeQuotas
        {
            get
            {
                return _TimeQuotas;
            }
            set
            {
                // Replacement is allowed whenever the flag is true. Unlike the notification lists,
                // this setter does not require the current list to be non-empty, so it can replace
                // a null list.
                if (_EnabledTimeQuotas)
                {
                    _TimeQuotas = value;
                }
            }
        }

        #endregion

        #region GROUP TAB

        /// <summary>
        /// Nb concurrent session associated which correpond to the sum of all users 
        /// in the current group (only for Organizational Unit c and groups.
        /// not used when the account is an user account).
        /// 'I_NOTCONFIGURED' = not configured and 'I_UNLIMITED' = infinite.
        /// </summary>
        protected int _NbConcurrentGroupLogins = I_NOTCONFIGURED;

        /// <summary>
        /// This and the other group counts are loaded only when GetInfo's Group bit is set and
        /// IsUser is false.
        /// </summary>
        [Category("Group")]
        [DisplayName("Interactive sessions")]
        [Description("Number of concurrent sessions allowed for the group")]
        public int NbConcurrentGroupLogins
        {
            get { return _NbConcurrentGroupLogins; }
            set { _NbConcurrentGroupLogins = value; }
        }

        /// <summary>
        /// Nb concurrent session associated with the current computer
        /// </summary>
        protected int _NbConcurrentGroupWorkstations = I_NOTCONFIGURED;

        /// <summary>
        /// Read from "LOGINS GROUP_WORKSTATION" with the same command and key on every server
        /// version.
        /// </summary>
        [Category("Group")]
        [DisplayName("Workstation sessions")]
        [Description("Number of concurrent sessions allowed for the group")]
        public int NbConcurrentGroupWorkstations
        {
            get { return _NbConcurrentGroupWorkstations; }
            set { _NbConcurrentGroupWorkstations = value; }
        }

        /// <summary>
        /// Nb concurrent session associated with the current computer
        /// </summary>
        protected int _NbConcurrentGroupTerminals = I_NOTCONFIGURED;

        /// <summary>
        /// Read from "LOGINS GROUP_TERMINAL" with the same command and key on every server version.
        /// </summary>
        [Category("Group")]
        [DisplayName("Terminal sessions")]
        [Description("Number of concurrent sessions allowed for the group")]
        public int NbConcurrentGroupTerminals
        {
            get { return _NbConcurrentGroupTerminals; }
            set { _NbConcurrentGroupTerminals = value; }
        }

        /// <summary>
        /// Concurrent Ras counter name
        /// Optional value
        /// </summary>
        protected int _RasNbConcurrentGroup = I_NOTCONFIGURED;

        /// <summary>
        /// Command sets below 8 read this from "GROUP_RASLOGINS" under a "RASCONFIG" prefixed
        /// command. Newer servers read "RASLOGINS GROUP_RASLOGINS".
        /// </summary>
        [Category("Group")]
        [DisplayName("Wi-Fi / VPN sessions")]
        [Description("Number of concurrent sessions allowed for the group")]
        public int RasNbConcurrentGroup
        {
            get { return _RasNbConcurrentGroup; }
            set { _RasNbConcurrentGroup = value; }
        }

        /// <summary>
        /// Concurrent IIS counter name
        /// Optional value
        /// </summary>
        protected int _IisNbConcurrentGroup = I_NOTCONFIGURED;

        /// <summary>
        /// Command sets below 8 read this from "GROUP_IISLOGINS" under an "IISCONFIG" prefixed
        /// command. Newer servers read "IISCONFIG GROUP_IISLOGINS".
        /// </summary>
        [Category("Group")]
        [DisplayName("IIS sessions")]
        [Description("Number of concurrent sessions allowed for the group")]
        public int IisNbConcurrentGroup
        {
            get { return _IisNbConcurrentGroup; }
            set { _IisNbConcurrentGroup = value; }
        }

        #endregion

        #region NON INTERACTIVE TAB

        /// <summary>
        /// Apply workstation restrictions to this user configuration.
        /// Applied if restrictions are configured as 'simple' on the ws (no online ws restrictions lists (default = TRUE)
        /// </summary>
        protected bool _SubAuthApplyWsRestrictions = true;
        /// <summary>
        /// Defaults to true, while the two deny flags below default to false. All of them keep
        /// these defaults until GetNonInteractiveTabProperties runs.
        /// </summary>
        [Category("Non interactive sessions")]
        public bool SubAuthApplyWsRestrictions
        {
            get { return _SubAuthApplyWsRestrictions; }
            set { _SubAuthApplyWsRestrictions = value; }
        }

        /// <summary>
        /// Deny network logons for this user to this ws
        /// </summary>
        protected bool _SubAuthDenyLogonFromAnother;
        [Category("Non interactive sessions")]
        public bool SubAuthDenyLogonFromAnother
        {
            get { return _SubAuthDenyLogonFromAnother; }
            set { _SubAuthDenyLogonFromAnother = value; }
        }

        /// <summary>
        /// Deny network logons from this user to other ws
        /// </summary>
        protected bool _SubAuthDenyLogonToAnother;
        [Category("Non interactive sessions")]
        public bool SubAuthDenyLogonToAnother
        {
            get { return _SubAuthDenyLogonToAnother; }
            set { _SubAuthDenyLogonToAnother = value; }
        }

        /// <summary>
        /// Kind of restrictions to apply for intranet zone applications (IIS, ...) - Default = 0 see detailled description
        /// 0 : Nothing (no resctiction)
        /// 1 : Logon denied if this user has no process opened on tis ws
        /// 2 : Logon denied if is already logged-on
        /// 3 : Max logon and logoff at the same time (logon re-allowed if logoff occured before logon)
        /// </summary>
        protected int _SubAuthZoneRestriction;
        /// <summary>
        /// The coded int is stored without a range check against the four codes listed on its
        /// field.
        /// </summary>
        [Category("Non interactive sessions")]
        public int SubAuthZoneRestriction
        {
            get { return _SubAuthZoneRestriction; }
            set { _SubAuthZoneRestriction = value; }
        }
        #endregion

        /// <summary>
        /// Indicate if the user is currently locked by UserLock service
        /// </summary>
        protected bool _IsLockedByUserlock;
        /// <summary>
        /// Virtual, so derived account types can override how the lock state is read or set. The
        /// base value is only loaded for user accounts, and other kinds keep false.
        /// </summary>
        public virtual bool IsLockedByUserlock
        {
            get { return _IsLockedByUserlock; }
            set { _IsLockedByUserlock = value; }
        }

        /// <summary>
        /// the message about the user lock reason (if IsLockedByUserlock is TRUE)
        /// </summary>
        protected string _LockedByUserlockMsg = "";
        /// <summary>
        /// Loaded together with IsLockedByUserlock from "MSG_ACCOUNT_LOCKED", and only for users.
        /// Other account kinds keep the empty string.
        /// </summary>
        public virtual string LockedByUserlockMsg
        {
            get { return _LockedByUserlockMsg; }
            set { _LockedByUserlockMsg = value; }
        }

        #endregion

        #region apis
        /// <summary>
        /// Both accessors route through AccountName, so Name and AccountName always hold the same
        /// value.
        /// </summary>
        public string Name
        {
            get { return AccountName; }
            set { AccountName = value; }
        }

        [Category(paCatInformation)]
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }

        /// <summary>
        /// Organizational units show their full name, and every other type shows the account name.
        /// For example, an account of type Ou returns _FullName, even when that is still empty
        /// because it has not been loaded.
        /// </summary>
        public string DisplayAccountName
        {
            get
            {
                if (Type != ProtectedAccountType.Ou)
                    return this.AccountName;
                return this.FullName;
            }
        }

        /// <summary>
        /// Read-only here. Within this class only GetAccountProperties writes the field, from the
        /// "FULLACCOUNTNAME" key.
        /// </summary>
        public string FullAccountName
        {
            get { return _FullAccountName; }
        }

        /// <summary>
        /// Read-only here and filled from the "SID" key by GetAccountProperties. It is null until
        /// then, because the field has no initializer.
        /// </summary>
        public string Sid
        {
            get { return _Sid; }
        }

        [Category(paCatInformation)]
        public string FullName
        {
            get { return _FullName; }
        }

        [Category(paCatInformation)]
        public string CanonicalName
        {
            get { return _CanonicalName; }
        }

        #region two properties regarding TYPE
        /// <summary>
        /// True only for ProtectedAccountType.User. GetInfo and GetInformationTabProperties use it
        /// to skip the group tab for users and to load the lock state only for users.
        /// </summary>
        [Category(paCatInformation)]
        public bool IsUser
        {
            get
            {
                return (_Type == ProtectedAccountType.User);
            }
        }

        public ProtectedAccountType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }


        /// <summary>
        /// The enum member name of _Type, produced with ToString.
        /// </summary>
        public string TextType
        {
            get { return _Type.ToString(); }
        }

        #endregion

        #endregion



        #region Methods

        /// <summary>
        /// Loads with the full 255 mask, which runs the UserLock, workstation and hour loaders,
        /// plus the group loader for non-user accounts.
        /// </summary>
        public override void GetInfo()
        {
            this.GetInfo(AccountPropertyList.All);
        }

        /// <summary>
        /// [Live](ProtectedAccountLive) Get the information we need for the session limit. In the context of Account
        /// </summary>
        public void GetInfo(AccountPropertyList propertyList)
        {
            // Each tab loader runs when its bit is set; the bits are tested in the order UserLock,
            // Workstations, Hours, Group. NonInteractive, Iis, Ras and List are not tested here,
            // so those bits load nothing through this method. For example, a mask of Hours | Group
            // (12) on a user account runs only GetHoursTabProperties.
            if ((propertyList & AccountPropertyList.UserLock) > 0)
                GetUserLockTabProperties();
            if ((propertyList & AccountPropertyList.Workstations) > 0)
                GetWorkstationsTabProperties();
            if ((propertyList & AccountPropertyList.Hours) > 0)
                GetHoursTabProperties();
            if ((propertyList & AccountPropertyList.Group) > 0 && !this.IsUser)
                GetGroupTabProperties();
        }
        /// <summary>
        /// Fills the five identity fields through GetString. GetUserLockTabProperties calls it
        /// first, so the UserLock tab load always refreshes the name, SID and canonical name.
        /// </summary>
        public void GetAccountProperties()
        {
            GetString(_BaseCommandGet, "SID", ref _Sid);
            GetString(_BaseCommandGet, "ACCOUNTNAME", ref _AccountName);
            GetString(_BaseCommandGet, "FULLNAME", ref _FullName);
            GetString(_BaseCommandGet, "FULLACCOUNTNAME", ref _FullAccountName);
            GetString(_BaseCommandGet, "ADNAME", ref _CanonicalName);
        }
        /// <summary>
        /// Loads the identity fields, the session counts and the welcome/close-previous flags. It
        /// then loads the version-dependent limits, and ends with the notification and information
        /// tabs, so one UserLock bit in GetInfo covers all of these.
        /// </summary>
        public void GetUserLockTabProperties()
        {
            GetAccountProperties();

            GetInt(_BaseCommandGet, "LOGINS", ref _NbConcurrentLogins);
            GetInt(_BaseCommandGet, "LOGINS WORKSTATION", ref _NbConcurrentWorkstations);
            GetInt(_BaseCommandGet, "LOGINS TERMINAL", ref _NbConcurrentTerminals);

            // The temporary starts at 2 (NotConfigured), so an untouched value casts to
            // NotConfigured. A server -2 is also mapped to NotConfigured, and other values are
            // cast directly. For example, -2 gives NotConfigured, 0 gives Disabled and 1 gives
            // Enabled.
            int i = (int)Trilean.NotConfigured;
            GetInt(_BaseCommandGet, "DISPLAY_WELCOME_MESSAGE", ref i);
            _DisplayWelcomeMessage = i == I_NOTCONFIGURED ? Trilean.NotConfigured : (Trilean)i;

            // The temporary is reset before each read, so a value from the previous key cannot
            // carry over if GetInt leaves it unchanged.
            i = (int)Trilean.NotConfigured;
            GetInt(_BaseCommandGet, "ALLOW_LOGOFF_PREVIOUS", ref i);
            _AllowClosePrevious = i == I_NOTCONFIGURED ? Trilean.NotConfigured : (Trilean)i;

            // Command sets below 8 use separately prefixed commands, "RASCONFIG", "IISCONFIG" and
            // "CUSTOMSESSIONLIMITS", with short keys. Newer command sets read compound keys from
            // the base command, and additionally load the access-point count and the
            // one-active-session flag.
            bool bCompatiblityWith7 = this.UserLockServer.ServerCommandSetVersion.Major < 8;
            if (bCompatiblityWith7)
            {
                GetInt(string.Format("RASCONFIG {0} ", _BaseCommandGet), "RASLOGINS", ref _RasNbConcurrent);
                GetInt(string.Format("IISCONFIG {0} ", _BaseCommandGet), "IISLOGINS", ref _IisNbConcurrentMax);
                // In this branch GetStringList gets the whole prefixed command as its only
                // argument, while the newer branch passes the base command and a key.
                _CustomSessionLimits = new CustomSessionLimits(GetStringList(string.Format("CUSTOMSESSIONLIMITS {0}", _BaseCommandGet)));
            }
            else
            {
                GetInt(_BaseCommandGet, "CONCURRENT_CLIENTS", ref _NbConcurrentInitialAccessPoints);
                // Same preset-and-translate steps as the welcome-message flag, so -2 and an
                // untouched value both end as NotConfigured.
                i = (int)Trilean.NotConfigured;
                GetInt(_BaseCommandGet, "ONLY_ONE_ACTIVE_SESSION", ref i);
                _OnlyOneActiveSession = i == I_NOTCONFIGURED ? Trilean.NotConfigured : (Trilean)i;
                GetInt(_BaseCommandGet, "RASLOGINS LOGINS", ref _RasNbConcurrent);
                GetInt(_BaseCommandGet, "IISCONFIG LOGINS", ref _IisNbConcurrentMax);
                _CustomSessionLimits = new CustomSessionLimits(GetStringList(_BaseCommandGet, "CUSTOMSESSIONLIMITS"));
            }
            GetNotificationsTabProperties();
            GetInformationTabProperties();
        }

        /// <summary>
        /// The recipients are read the same way on every version. The notification selections are
        /// read by version, either as six separate bools or as three enable flags with ID lists.
        /// </summary>
        private void GetNotificationsTabProperties()
        {
            GetString(_BaseCommandGet, "POPUP_RECIPIENT", ref _PopupRecipient);
            GetString(_BaseCommandGet, "EMAIL_RECIPIENT", ref _EmailRecipient);

            bool bCompatiblityWith7 = this.UserLockServer.ServerCommandSetVersion.Major < 8;
            if (bCompatiblityWith7)
            {
                // multiple notifications
                bool bPopupLgn = false, bPopupLgf = false, bPopupLgnFail = false, bEmailLgn = false, bEmailLgf = false,
                    bEmailLgnFail = false;

                GetBool(_BaseCommandGet, "POPUP_LOGIN_NOTIFICATION", ref bPopupLgn);
                GetBool(_BaseCommandGet, "POPUP_LOGOFF_NOTIFICATION", ref bPopupLgf);
                GetBool(_BaseCommandGet, "FAILED_POPUP_LOGIN_NOTIFICATION", ref bPopupLgnFail);
                GetBool(_BaseCommandGet, "EMAIL_LOGIN_NOTIFICATION", ref bEmailLgn);
                GetBool(_BaseCommandGet, "EMAIL_LOGOFF_NOTIFICATION", ref bEmailLgf);
                GetBool(_BaseCommandGet, "FAILED_EMAIL_LOGIN_NOTIFICATION", ref bEmailLgnFail);
                // The six bools are converted into the collection-and-flag form used by the rest
                // of the class.
                InitPopupEmailNotifsLt8(bPopupLgn, bPopupLgf, bPopupLgnFail, bEmailLgn, bEmailLgf, bEmailLgnFail);
            }
            else
            {
                // For each of the popup, e-mail and same-credential channels, the enable flag is
                // read first and then the collection is rebuilt from its string list. The previous
                // collection object is replaced, not edited.
                GetBool(_BaseCommandGet, "ENABLED_POPUP_NOTIFS", ref _EnabledPopupNotifs);
                _PopupNotifications = new Notifications(GetStringList(_BaseCommandGet, "POPUP_NOTIFS"));
                GetBool(_BaseCommandGet, "ENABLED_EMAIL_NOTIFS", ref _EnabledEmailNotifs);
                _EmailNotifications = new Notifications(GetStringList(_BaseCommandGet, "EMAIL_NOTIFS"));
                GetBool(_BaseCommandGet, "ENABLED_SAME_CRED_NOTIFS", ref _EnabledSameCredNotifs);
                _SameCredNotifs = new Notifications(GetStringList(_BaseCommandGet, "SAME_CRED_NOTIFS"));
            }
        }

        /// <summary>
        /// Only users have their lock state and message read. Organizational units and other kinds
        /// keep the current values, false and "" on a fresh object.
        /// </summary>
        private void GetInformationTabProperties()
        {
            // we retrieve the current locking state of the user

            if (this.IsUser)
            {
                GetBool(_BaseCommandGet, "IS_ACCOUNT_LOCKED", ref _IsLockedByUserlock);
                GetString(_BaseCommandGet, "MSG_ACCOUNT_LOCKED", ref _LockedByUserlockMsg);
            }
        }

        /// <summary>
        /// Builds fresh collections and sets all three enable flags true. The getters therefore
        /// report Enabled or Disabled, never NotConfigured, after a load from an older server. For
        /// example, with only bEmailLoginNotification true, EnabledEmailNotifs is Enabled with
        /// {Logon}, and both EnabledPopupNotifs and EnabledSameCredNotifs read Disabled.
        /// </summary>
        protected void InitPopupEmailNotifsLt8(bool bPopupLoginNotification, bool bPopupLogoffNotification, bool bFailedPopupLoginNotification,
               bool bEmailLoginNotification, bool bEmailLogoffNotification, bool bFailedEmailLoginNotification)
        {
            _EnabledPopupNotifs = true;
            _EnabledEmailNotifs = true;
            _EnabledSameCredNotifs = true;
            _PopupNotifications = new Notifications();
            _EmailNotifications = new Notifications();
            _SameCredNotifs = new Notifications();
            if (bPopupLoginNotification)
                _PopupNotifications.Add((uint)NotificationID.Logon);
            if (bPopupLogoffNotification)
                _PopupNotifications.Add((uint)NotificationID.Logoff);
            if (bFailedPopupLoginNotification)
                _PopupNotifications.Add((uint)NotificationID.FailedLogin);
            if (bEmailLoginNotification)
                _EmailNotifications.Add((uint)NotificationID.Logon);
            if (bEmailLogoffNotification)
                _EmailNotifications.Add((uint)NotificationID.Logoff);
            if (bFailedEmailLoginNotification)
                _EmailNotifications.Add((uint)NotificationID.FailedLogin);
        }

        /// <summary>
        /// Loads the workstation mode and rebuilds the computer, IP-range and OU lists. Command
        /// sets below 8 use a "WORKSTATIONS" prefixed command with short keys, and newer ones read
        /// "WORKSTATIONS ..." keys from the base command.
        /// </summary>
        public void GetWorkstationsTabProperties()
        {
            int i = I_NOTCONFIGURED2;
            bool bCompatiblityWith7 = this.UserLockServer.ServerCommandSetVersion.Major < 8;
            if (bCompatiblityWith7)
            {
                string sCommand = string.Format("WORKSTATIONS {0}", _BaseCommandGet);
                i = I_NOTCONFIGURED2;
                GetInt(sCommand, "EXCEPT", ref i);
                // A server -2 is stored as the not-configured mode 2, and any other value is
                // stored unchanged. For example, -2 gives 2, 1 stays 1 and 0 stays 0. An untouched
                // preset also leaves 2.
                _ExceptWorkstations = (i == I_NOTCONFIGURED) ? 2 : i;
                _Computers = new Workstations(GetStringList(sCommand, "CUSTOMSESSIONWORKSTATIONS"));
                _IpRanges = new IpRanges(GetStringList(sCommand, "CUSTOMSESSIONIPS"));
                _OuRestrictions = new OuRestrictions(GetStringList(sCommand, "CUSTOMSESSIONOUS"));
            }
            else
            {

                i = I_NOTCONFIGURED2;
                GetInt(_BaseCommandGet, "WORKSTATIONS EXCEPT", ref i);
                // Same -2-to-2 translation as in the older branch, so both command forms store the
                // same mode codes.
                _ExceptWorkstations = (i == I_NOTCONFIGURED) ? 2 : i;
                _Computers = new Workstations(GetStringList(_BaseCommandGet, "WORKSTATIONS CUSTOMSESSIONWORKSTATIONS"));
                _IpRanges = new IpRanges(GetStringList(_BaseCommandGet, "WORKSTATIONS CUSTOMSESSIONIPS"));
                _OuRestrictions = new OuRestrictions(GetStringList(_BaseCommandGet, "WORKSTATIONS CUSTOMSESSIONOUS"));
            }
        }

        /// <summary>
        /// Loads the countdown, time-frame mode, overtime action, time frames, session length,
        /// inactivity limit and time quotas. Command sets below 8 read most of these through an
        /// "HOURS" prefixed command, and newer ones read "HOURS ..." keys from the base command.
        /// </summary>
        public void GetHoursTabProperties()
        {
            int i = I_NOTCONFIGURED2;
            bool bCompatiblityWith7 = this.UserLockServer.ServerCommandSetVersion.Major < 8;
            if (bCompatiblityWith7)
            {
                string sCommand = string.Format("HOURS {0}", _BaseCommandGet);
                GetInt(sCommand, "COUNTDOWN", ref _TimeCountdown);
                i = I_NOTCONFIGURED2;
                GetInt(sCommand, "EXCEPT", ref i);
                // A server -2 becomes the not-configured mode 2, and other values are stored as
                // read.
                _ExceptTimeFrames = (i == I_NOTCONFIGURED) ? 2 : i;
                i = I_NOTCONFIGURED2;
                GetInt(sCommand, "ACTION", ref i);
                // A server -2 becomes NotConfigured (3), and any other integer is cast to
                // ExpirationActionEnum as is. For example, 1 becomes Logoff and 0 becomes
                // DoNothing.
                _ExpirationAction = (i == I_NOTCONFIGURED) ? ExpirationActionEnum.NotConfigured : (ExpirationActionEnum)i;
                _TimeFrames = new TimeFrames(GetStringList(sCommand, "CUSTOMSESSIONHOURS"));
                // This key is read from the base command, not from the "HOURS" prefixed command
                // used for the other keys in this branch.
                GetInt(_BaseCommandGet, "MAX_SESSION_LENGTH", ref _MaxSessionLength);
                GetInt(sCommand, "MAX_INACTIVITY", ref _MaxInactivity);
                _TimeQuotas = new TimeQuotas(GetStringList(sCommand, "TIMEQUOTAS"));
            }
            else
            {
                GetInt(_BaseCommandGet, "HOURS COUNTDOWN", ref _TimeCountdown);
                i = I_NOTCONFIGURED2;

                GetInt(_BaseCommandGet, "HOURS EXCEPT", ref i);
                _ExceptTimeFrames = (i == I_NOTCONFIGURED) ? 2 : i;
                i = I_NOTCONFIGURED2;
                GetInt(_BaseCommandGet, "HOURS ACTION", ref i);
                // Same -2-to-NotConfigured translation as in the older branch.
                _ExpirationAction = (i == I_NOTCONFIGURED) ? ExpirationActionEnum.NotConfigured : (ExpirationActionEnum)i;
                _TimeFrames = new TimeFrames(GetStringList(_BaseCommandGet, "HOURS CUSTOMSESSIONHOURS"));
                GetInt(_BaseCommandGet, "MAX_SESSION_LENGTH", ref _MaxSessionLength);
                GetInt(_BaseCommandGet, "HOURS MAX_INACTIVITY", ref _MaxInactivity);

                // enabled
                GetBool(_BaseCommandGet, "HOURS TIMEQUOTAS_ENABLED", ref _EnabledTimeQuotas);
                // The time-quota enable flag is only read in this branch. Against older servers
                // _EnabledTimeQuotas keeps its current value, which is true on a fresh object,
                // while the list is still rebuilt.
                _TimeQuotas = new TimeQuotas(GetStringList(_BaseCommandGet, "HOURS TIMEQUOTAS"));
            }
        }

        /// <summary>
        /// The three "LOGINS GROUP..." counts use the same keys on every version. Only the RAS and
        /// IIS group limits switch between prefixed commands and compound keys. GetInfo calls this
        /// loader only for non-user accounts.
        /// </summary>
        public void GetGroupTabProperties()
        {
            GetInt(_BaseCommandGet, "LOGINS GROUP", ref _NbConcurrentGroupLogins);
            GetInt(_BaseCommandGet, "LOGINS GROUP_WORKSTATION", ref _NbConcurrentGroupWorkstations);
            GetInt(_BaseCommandGet, "LOGINS GROUP_TERMINAL", ref _NbConcurrentGroupTerminals);

            bool bCompatiblityWith7 = this.UserLockServer.ServerCommandSetVersion.Major < 8;
            if (bCompatiblityWith7)
            {
                GetInt(string.Format("RASCONFIG {0} ", _BaseCommandGet), "GROUP_RASLOGINS", ref _RasNbConcurrentGroup);
                GetInt(string.Format("IISCONFIG {0} ", _BaseCommandGet), "GROUP_IISLOGINS", ref _IisNbConcurrentGroup);
            }
            else
            {
                GetInt(_BaseCommandGet, "RASLOGINS GROUP_RASLOGINS", ref _RasNbConcurrentGroup);
                GetInt(_BaseCommandGet, "IISCONFIG GROUP_IISLOGINS", ref _IisNbConcurrentGroup);
            }

        }

        /// <summary>
        /// Reads the three sub-authentication flags and the zone code from the base command. No
        /// GetInfo mask reaches this method, so it loads these four fields only when called
        /// directly.
        /// </summary>
        public void GetNonInteractiveTabProperties()
        {
            GetBool(_BaseCommandGet, "SUBAUTH_APPLY_COMPUTER_RESTRICTIONS", ref _SubAuthApplyWsRestrictions);
            GetBool(_BaseCommandGet, "SUBAUTH_DENY_LOGON_FROM_ANOTHER", ref _SubAuthDenyLogonFromAnother);
            GetBool(_BaseCommandGet, "SUBAUTH_DENY_LOGON_TO_ANOTHER", ref _SubAuthDenyLogonToAnother);
            GetInt(_BaseCommandGet, "SUBAUTH_ZONE_RESTRICTION", ref _SubAuthZoneRestriction);
        }
        #endregion
    }
}
