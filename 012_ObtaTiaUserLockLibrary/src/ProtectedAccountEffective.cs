/*
 * Reads the effective restrictions that apply to one protected account. It sends
 * GETEFFECTIVERESTRICTIONS queries for that account and parses each returned property into the
 * matching parser: ClientRestsEff, TimeFramesEff, TimeQuotasEff or GroupRestsEff, plus the lock
 * flag and message. The constructor resolves the account type first, then loads plain properties
 * through GetInfo and complex ones through GetComplexEffRests, whose flags decide which Get
 * methods run. The object is read only, and SetInfo throws.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ObtaTia.UserLockLibrary
{
    public class ProtectedAccountEffective : ProtectedAccountBase
    {
        public const String S_EFFECTIVE_ISLOCKEDBYUSERLOCK = "EFFECTIVE_ISLOCKEDBYUSERLOCK";
        public const String S_EFFECTIVE_LOCKEDBYUSERLOCKMSG = "EFFECTIVE_LOCKEDBYUSERLOCKMSG";
        public const String S_EFFECTIVE_CLIENTRESTRICTIONS = "EFFECTIVE_CLIENTRESTRICTIONS";
        /// <summary>
        /// The two time properties carry a leading HOURS word, which is sent as part of the
        /// property name string.
        /// </summary>
        public const String S_EFFECTIVE_TIMEFRAMES = "HOURS EFFECTIVE_TIMEFRAMES";
        public const String S_EFFECTIVE_TIMEQUOTAS = "HOURS EFFECTIVE_TIMEQUOTAS";
        public const String S_EFFECTIVE_GROUPRESTRICTIONS = "EFFECTIVE_GROUPRESTRICTIONS";

        protected bool _bIsLockedByUserlockEff;
        [Category("Information")]
        public override bool IsLockedByUserlock
        {
            get { return _bIsLockedByUserlockEff; }
            set { _bIsLockedByUserlockEff = value; }
        }

        protected String _LockedByUserlockMsgEff = "";
        [Category("Information")]
        public override String LockedByUserlockMsg
        {
            get { return _LockedByUserlockMsgEff; }
            set { _LockedByUserlockMsgEff = value; }
        }

        /// <summary>
        /// Each parser starts from an empty string, so these properties are non-null and empty
        /// before any fetch.
        /// </summary>
        private ClientRestsEff _cre = new ClientRestsEff("");
        [Category("Client restrictions")]
        public ClientRestsEff ClientRestsEff
        {
            get { return _cre; }
            set { _cre = value; }
        }
        private TimeFramesEff _tfe = new TimeFramesEff("");
        [Category("Time restrictions")]
        public TimeFramesEff TimeFramesEff
        {
            get { return _tfe; }
            set { _tfe = value; }
        }
        private TimeQuotasEff _tqe = new TimeQuotasEff("");
        [Category("Time restrictions")]
        public TimeQuotasEff TimeQuotasEff
        {
            get { return _tqe; }
            set { _tqe = value; }
        }
        private GroupRestsEff _gre = new GroupRestsEff("");
        [Category("Group restrictions")]
        public GroupRestsEff GroupRestsEff
        {
            get { return _gre; }
            set { _gre = value; }
        }

        public ProtectedAccountEffective()
        {
        }

        /// <summary>
        /// Fetches every plain property except custom session limits, and all complex effective
        /// restrictions.
        /// </summary>
        public ProtectedAccountEffective(String accountName, UserLockServer userLockServer) : this(accountName, userLockServer, AccountPropertyList.AllPropertiesExceptCustomSessLim, ComplexEffRestsPropertyList.AllComplexEffRestsProperties) { }

        /// <summary>
        /// Every exception is traced and thrown again, so a failed fetch (an unknown account, a
        /// failed query) gives no object.
        /// </summary>
        public ProtectedAccountEffective(String accountName, UserLockServer userLockServer, AccountPropertyList propertyList, ComplexEffRestsPropertyList cersPropertyList)
        {
            try
            {
                // The connection and base command must be set before any GetString call, since
                // every Get method below reuses _BaseCommandGet.
                _UserLockServer = userLockServer;
                _UlCnx = _UserLockServer.Connection;
                _AccountName = accountName;
                _BaseCommandGet = String.Format("GETEFFECTIVERESTRICTIONS \"{0}\"", _AccountName);
                var sType = GetString(_BaseCommandGet, "TYPE");
                // An empty TYPE reply is treated as a failure and turned into an exception
                // carrying the connection's last message.
                if (String.IsNullOrEmpty(sType))
                {
                    throw new Exception(_UlCnx.LastMessage);
                }
                switch (sType)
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
                    // Any unrecognized type string is treated as a user.
                    default:
                        _Type = ProtectedAccountType.User;
                        break;
                }

                GetInfo(propertyList);
                GetComplexEffRests(cersPropertyList);
            }
            catch (Exception exc)
            {
                Trace.WriteLine(String.Format("Protected account {0} error: {1}", accountName, exc.Message));
                throw;
            }
        }

        public void GetComplexEffRests(ComplexEffRestsPropertyList cersPropertyList)
        {
            // Each flag bit triggers one fetch. Parts that are not selected keep their previous
            // values, which on a new object are the empty initial ones.
            if ((cersPropertyList & ComplexEffRestsPropertyList.IsLockedByUserlock) > 0) GetEffectiveLockedByUserLock();
            if ((cersPropertyList & ComplexEffRestsPropertyList.ClientRestrictions) > 0) GetEffectiveClientRestrictions();
            if ((cersPropertyList & ComplexEffRestsPropertyList.TimeFrames) > 0) GetEffectiveTimeFrames();
            if ((cersPropertyList & ComplexEffRestsPropertyList.TimeQuotas) > 0) GetEffectiveTimeQuotas();
            if ((cersPropertyList & ComplexEffRestsPropertyList.GroupRestrictions) > 0) GetEffectiveGroupRestrictions();
        }

        public void GetEffectiveLockedByUserLock()
        {
            var v = GetString(_BaseCommandGet, S_EFFECTIVE_ISLOCKEDBYUSERLOCK);
            // Only the exact text "True" sets the flag; any other reply, including an empty one,
            // clears it.
            _bIsLockedByUserlockEff = v == Boolean.TrueString;
            _LockedByUserlockMsgEff = GetString(_BaseCommandGet, S_EFFECTIVE_LOCKEDBYUSERLOCKMSG);
        }
        public void GetEffectiveClientRestrictions()
        {
            var s = GetString(_BaseCommandGet, S_EFFECTIVE_CLIENTRESTRICTIONS);
            // Each Get method replaces the whole parser object, so references taken earlier still
            // point to the old one.
            _cre = new ClientRestsEff(s);
        }
        public void GetEffectiveTimeFrames()
        {
            var s = GetString(_BaseCommandGet, S_EFFECTIVE_TIMEFRAMES);
            _tfe = new TimeFramesEff(s);
        }
        public void GetEffectiveTimeQuotas()
        {
            var s = GetString(_BaseCommandGet, S_EFFECTIVE_TIMEQUOTAS);
            _tqe = new TimeQuotasEff(s);
        }
        public void GetEffectiveGroupRestrictions()
        {
            var s = GetString(_BaseCommandGet, S_EFFECTIVE_GROUPRESTRICTIONS);
            _gre = new GroupRestsEff(s);
        }

        public override void SetInfo()
        {
            throw new NotImplementedException("Protected Account Effective is read only");
        }
    }
}
