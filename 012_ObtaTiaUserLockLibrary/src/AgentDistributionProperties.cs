/*
 * Holds a server's agent deployment and agent settings as local fields, reading them with
 * "DEPLOYER GET" requests and writing them back with "DEPLOYER SET" requests. Each field is tied
 * to one bit of the PropertyList flags. GetInfo and SetInfo walk the same fixed list of server
 * keys and touch only the keys whose bit is in the mask they are given, using the base component's
 * mask-checking helpers. The constructor loads values at once, so callers change properties and
 * then call SetInfo to push them. Computer lists are exchanged only when their bits are requested
 * and the server's command set major version is 8 or more.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
    {
    public class AgentDistributionProperties : UlServerComponent
        {
        #region PropertyList enum
        /// <summary>
        /// Each single-bit member selects one server key, and combining members with | selects
        /// several in one GetInfo or SetInfo call. Bits 0 to 6 and 15 form Deployer (0x807F), bits
        /// 7 to 11 form Agent (0xF80) and bits 12 to 14 form ComputerLists (0x7000).
        /// </summary>
        [Flags]
        public enum PropertyList
            {
            None                        = 0,
            ForceReboot                 = 1 <<  0,
            ForceClose                  = 1 <<  1,
            RebootTimeOut               = 1 <<  2,
            ExcludeServers              = 1 <<  3,
            CheckPrevious               = 1 <<  4,
            DeployMode                  = 1 <<  5,
            AutoMode                    = 1 <<  6,

            /// <summary>
            /// Bit 15 breaks the numbering of its neighbours but is still part of Deployer below.
            /// </summary>
            EnableRemoteRegistry        = 1 << 15,

            Deployer                    = (ForceReboot|ForceClose| RebootTimeOut|ExcludeServers| 
                                            CheckPrevious|DeployMode|AutoMode| EnableRemoteRegistry),

            DisplayErrors               = 1 <<  7,
            DisableRefusedConnections   = 1 <<  8,
            JoinMode                    = 1 <<  9,
            ProtectConsole              = 1 << 10,
            ScreenSaverAsLock           = 1 << 11,

            Agent                       = DisplayErrors|DisableRefusedConnections|JoinMode|ProtectConsole|ScreenSaverAsLock,

            ExcludedComputers           = 1 << 12,
            ExcludedComputersAuto       = 1 << 13,
            IncludedComputers           = 1 << 14,

            ComputerLists               = ExcludedComputers|ExcludedComputersAuto|IncludedComputers,

            /// <summary>
            /// All is Deployer|Agent, 0x8FFF, which leaves out bits 12 to 14. So GetInfo() and
            /// SetInfo() with no argument, and the one-argument constructor, skip the three
            /// computer lists; pass ComputerLists explicitly to exchange them.
            /// </summary>
            All                         = Deployer|Agent
            }
        #endregion

        /// <summary>
        /// GetInfo fills these lists and SetInfo reads them. The public list properties return
        /// whatever instance these fields hold at that moment, so edits made through them are what
        /// the next SetInfo sends.
        /// </summary>
        private List<string> _ExcludedAutoComputers = new List<string> ();
        private List<string> _ExcludedComputers = new List<string> ();
        private List<string> _IncludedComputers = new List<string> ();

        /// <summary>
        /// The bool and int initial values match the DefaultValue attributes on the properties
        /// below, and they stay in place for any key that is not fetched.
        /// </summary>
        private bool _ForceReboot = false;
        private bool _ForceClose = false;
        private int _RebootTimeOut = 60;
        private bool _ExcludeServers = true;
        private bool _CheckPrevious = true;
        private bool _DeployMode = true;
        private bool _AutoMode = false;
        private bool _EnableRemoteRegistry = false;
        private bool _DisplayErrors = false;
        private bool _DisableRefusedConnections = false;
        /// <summary>
        /// Holds the enum's zero value until GetInfo fetches JOINEXISTING.
        /// </summary>
        private JoinMode _JoinMode;
        private bool _ProtectConsole = true;
        private bool _ScreenSaverAsLock = true;

        /// <summary>
        /// Loads every Deployer and Agent setting straight away; see All for what it leaves out.
        /// </summary>
        public AgentDistributionProperties (UserLockServer userLockServer) : this (userLockServer, PropertyList.All)
            {
            }

        /// <summary>
        /// The base command strings must be set before Init and GetInfo, because every helper
        /// builds its request from them. Init must run before GetInfo because the helpers send
        /// through the connection it stores. Only keys whose bits are in propertyList are fetched;
        /// the rest keep their initial values.
        /// </summary>
        public AgentDistributionProperties (UserLockServer userLockServer, PropertyList propertyList)
            {
            _BaseCommandSet = "DEPLOYER SET";
            _BaseCommandGet = "DEPLOYER GET";

            Init (userLockServer);
            GetInfo (propertyList);
            }

        public override void GetInfo()
            {
            GetInfo (PropertyList.All);
            }

        /// <summary>
        /// Each call below is skipped unless its bit is in propertyList. For example,
        /// PropertyList.RebootTimeOut|PropertyList.AutoMode sends only the TIMEOUT and ACTIVE
        /// requests.
        /// </summary>
        public void GetInfo(PropertyList propertyList)
            {
            GetBool ("FORCEREBOOT", ref _ForceReboot, propertyList, PropertyList.ForceReboot);
            GetBool ("FORCECLOSE", ref _ForceClose, propertyList, PropertyList.ForceClose);
            GetInt ("TIMEOUT", ref _RebootTimeOut, propertyList, PropertyList.RebootTimeOut);
            GetBool ("EXCLUDE_SERVERS", ref _ExcludeServers, propertyList, PropertyList.ExcludeServers);
            GetBool ("CHECKPREVIOUS", ref _CheckPrevious, propertyList, PropertyList.CheckPrevious);
            GetBool ("DEPLOYMODE", ref _DeployMode, propertyList, PropertyList.DeployMode);
            GetBool ("ACTIVE", ref _AutoMode, propertyList, PropertyList.AutoMode);

            GetBool ("ENABLEREMOTEREGISTRYSERVICE", ref _EnableRemoteRegistry, propertyList, PropertyList.EnableRemoteRegistry);
            GetBool ("DISPLAYERRORS",  ref _DisplayErrors, propertyList, PropertyList.DisplayErrors);
            GetBool ("DISABLE_REFUSED_CONNECTIONS", ref _DisableRefusedConnections, propertyList, PropertyList.DisableRefusedConnections);

            // JoinMode needs its own mask test because the field is an enum and cannot be passed
            // as ref int. The integer the server returns is cast straight to JoinMode.
            if ((propertyList & PropertyList.JoinMode) != 0)
                _JoinMode = (JoinMode)GetInt ("JOINEXISTING");

            GetBool ("TSCONSOLE", ref _ProtectConsole, propertyList, PropertyList.ProtectConsole);
            GetBool ("LOCK_WHEN_SCREENSAVER_STARTS", ref _ScreenSaverAsLock, propertyList, PropertyList.ScreenSaverAsLock);

            // Servers whose command set major version is below 8 get no computer-list requests,
            // whatever bits propertyList holds.
            if (UserLockServer.ServerCommandSetVersion.Major < 8)
                return;

            // The full request is formatted here, for example "DEPLOYER GET COMPUTERS_INCLUDED",
            // and the connection fills the list through the ref parameter.
            GetStringList ("COMPUTERS_INCLUDED", ref _IncludedComputers, propertyList, PropertyList.IncludedComputers);
            GetStringList ("COMPUTERS_EXCLUDED", ref _ExcludedComputers, propertyList, PropertyList.ExcludedComputers);
            GetStringList ("COMPUTERS_EXCLUDED_AUTO", ref _ExcludedAutoComputers, propertyList, PropertyList.ExcludedComputersAuto);
            }

        public override void SetInfo ()
            {
            SetInfo (PropertyList.All);
            }

        /// <summary>
        /// Mirrors GetInfo key for key and bit for bit, so values read under one mask can be
        /// written back under the same mask.
        /// </summary>
        public void SetInfo (PropertyList propertyList)
            {

            SetBool ("FORCEREBOOT", _ForceReboot, propertyList, PropertyList.ForceReboot);
            SetBool ("FORCECLOSE", _ForceClose, propertyList, PropertyList.ForceClose);
            SetInt ("TIMEOUT", _RebootTimeOut, propertyList, PropertyList.RebootTimeOut);
            SetBool ("EXCLUDE_SERVERS", _ExcludeServers, propertyList, PropertyList.ExcludeServers);
            SetBool ("CHECKPREVIOUS", _CheckPrevious, propertyList, PropertyList.CheckPrevious);
            SetBool ("DEPLOYMODE", _DeployMode, propertyList, PropertyList.DeployMode);
            SetBool ("ACTIVE", _AutoMode, propertyList, PropertyList.AutoMode);

            SetBool ("ENABLEREMOTEREGISTRYSERVICE", _EnableRemoteRegistry, propertyList, PropertyList.EnableRemoteRegistry);
            SetBool ("DISPLAYERRORS", _DisplayErrors, propertyList, PropertyList.DisplayErrors);
            SetBool ("DISABLE_REFUSED_CONNECTIONS", _DisableRefusedConnections, propertyList, PropertyList.DisableRefusedConnections);

            // The enum goes out as its integer value, the same number GetInfo casts back.
            SetInt ("JOINEXISTING", (int)_JoinMode, propertyList, PropertyList.JoinMode);

            SetBool ("TSCONSOLE", _ProtectConsole, propertyList, PropertyList.ProtectConsole);
            SetBool ("LOCK_WHEN_SCREENSAVER_STARTS", _ScreenSaverAsLock, propertyList, PropertyList.ScreenSaverAsLock);

            // Same version gate as GetInfo: below major version 8 the lists are never sent.
            if (UserLockServer.ServerCommandSetVersion.Major < 8)
                return;

            // Unlike the get side, the base command and the key go to the connection separately
            // rather than as one formatted string.
            SetStringList ("COMPUTERS_INCLUDED", _IncludedComputers, propertyList, PropertyList.IncludedComputers);
            SetStringList ("COMPUTERS_EXCLUDED", _ExcludedComputers, propertyList, PropertyList.ExcludedComputers);
            SetStringList ("COMPUTERS_EXCLUDED_AUTO", _ExcludedAutoComputers, propertyList, PropertyList.ExcludedComputersAuto);
            }


        #region methods handling properties list

        /// <summary>
        /// These private overloads take PropertyList so callers can pass flags without casts. They
        /// cast to int and call the base class helpers, which do the mask test.
        /// </summary>
        private void GetBool(string propertyName, ref bool value, PropertyList propertyList, PropertyList propertyToSet)
            {
            GetBool(propertyName, ref value, (int)propertyList, (int)propertyToSet);
            }

        private void GetInt(string propertyName, ref int value, PropertyList propertyList, PropertyList propertyToSet)
            {
            GetInt(propertyName, ref value, (int)propertyList, (int)propertyToSet);
            }

        /// <summary>
        /// The mask test happens here because the base class has no masked string-list helper. When
        /// the bit is clear, the list is left untouched.
        /// </summary>
        private void GetStringList(string propertyName, ref List<string> list, PropertyList propertyList, PropertyList propertyToSet)
            {
            if ((propertyList & propertyToSet) != 0)
                _UlCnx.GetStringList(string.Format ("{0} {1}", _BaseCommandGet, propertyName), ref list);
            }


        private void SetBool(string propertyName, bool value, PropertyList propertyList, PropertyList propertyToSet)
            {
            SetBool(propertyName, value, (int)propertyList, (int)propertyToSet);
            }


        private void SetInt(string propertyName, int value, PropertyList propertyList, PropertyList propertyToSet)
            {
            SetInt(propertyName, value, (int)propertyList, (int)propertyToSet);
            }

        /// <summary>
        /// Sends the whole list under one key when its bit is in propertyList; nothing is sent
        /// otherwise.
        /// </summary>
        private void SetStringList(string propertyName, List<string> list, PropertyList propertyList, PropertyList propertyToSet)
            {
            if ((propertyList & propertyToSet) != 0)
                _UlCnx.SetStringList(_BaseCommandSet, propertyName, list);
            }



        #endregion

        #region Named properties

        /// <summary>
        /// DefaultValue only tells property grids and designers what the default is; the actual
        /// initial value comes from the field.
        /// </summary>
        [Category ("Deployment"), DefaultValue (false)]
        public bool ForceReboot
            {
            get { return _ForceReboot; }
            set { _ForceReboot = value; }
            }

        [Category ("Deployment"), DefaultValue (false)]
        public bool ForceClose
            {
            get { return _ForceClose; }
            set { _ForceClose = value; }
            }

        /// <summary>
        /// The value goes to the server under TIMEOUT unchanged; this class applies no range check.
        /// </summary>
        [Category ("Deployment"), DefaultValue (60)]
        public int RebootTimeOut
            {
            get { return _RebootTimeOut; }
            set { _RebootTimeOut = value; }
            }

        [Category ("Deployment"), DefaultValue (true)]
        public bool ExcludeServers
            {
            get { return _ExcludeServers; }
            set { _ExcludeServers = value; }
            }

        [Category ("Deployment"), DefaultValue (true)]
        public bool CheckPrevious
            {
            get { return _CheckPrevious; }
            set { _CheckPrevious = value; }
            }

        [Category ("Deployment"), DefaultValue (true)]
        public bool DeployMode
            {
            get { return _DeployMode; }
            set { _DeployMode = value; }
            }

        [Category ("Deployment"), DefaultValue (false)]
        public bool AutoMode
            {
            get { return _AutoMode; }
            set { _AutoMode = value; }
            }

        [Category ("Deployment"), DefaultValue (false)]
        public bool EnableRemoteRegistry
            {
            get { return _EnableRemoteRegistry; }
            set { _EnableRemoteRegistry = value; }
            }


        [Category ("Agent configuration"), DefaultValue (false)]
        public bool DisplayErrors
            {
            get { return _DisplayErrors; }
            set { _DisplayErrors = value; }
            }

        [Category ("Agent configuration"), DefaultValue (false)]
        public bool DisableRefusedConnections
            {
            get { return _DisableRefusedConnections; }
            set { _DisableRefusedConnections = value; }
            }

        /// <summary>
        /// Wraps the enum field that GetInfo and SetInfo exchange as the integer key JOINEXISTING.
        /// </summary>
        [Category ("Agent configuration (Terminal server)"), 
        Description("Set if a user should join any existing session on the terminal server"),
        DefaultValue (JoinMode.Always),
        DisplayName ("Join mode")]
        public JoinMode JoinMode
            {
            get { return _JoinMode; }
            set { _JoinMode = value; }
            }

        [Category ("Agent configuration (Terminal server)"),
        Description ("Protect the local console of terminal servers"),
        DefaultValue (true),
        DisplayName ("Protect the console")]
        public bool ProtectConsole
            {
            get { return _ProtectConsole; }
            set { _ProtectConsole = value; }
            }

        [Category ("Agent configuration"),
        Description ("Notify lock event when screen saver is starting"),
        DefaultValue (true)]
        public bool ScreenSaverAsLock
            {
            get { return _ScreenSaverAsLock; }
            set { _ScreenSaverAsLock = value; }
            }

        /// <summary>
        /// Getter only: the list can be edited in place but not replaced from outside. It is sent
        /// only when IncludedComputers is in SetInfo's mask and the server is major version 8 or
        /// later.
        /// </summary>
        [Category ("Computer list")]
        public List<string> IncludedComputers { get { return _IncludedComputers; } }

        [Category ("Computer list")]
        public List<string> ExcludedComputers { get { return _ExcludedComputers; } }

        [Category ("Computer list")]
        public List<string> ExcludedAutoComputers { get { return _ExcludedAutoComputers; } }

        #endregion
        }
    }
