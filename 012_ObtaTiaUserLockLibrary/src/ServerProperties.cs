/*
 * Caches one server's configuration and moves it to and from the server over a text command
 * connection, with settings grouped by ServerPropertyList flags. GetInfo and SetInfo first narrow
 * the requested groups to those the current server mode allows, then call one Get or Set method
 * per group. Each group method picks its command syntax from ServerCommandSetVersion.Major: legacy
 * commands below 8, "SERVER GET"/"SERVER SET" keys from 8, and extra keys from 9. Values live in
 * private fields that the public properties expose for editing. Change flags hold back the SMTP
 * password and the admin credentials, so these are written only after a setter has changed them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace ObtaTia.UserLockLibrary
{
	/// <summary>
	/// Fields start at the initializer values shown, are overwritten by GetInfo, are edited through
	/// the properties, and are written back by SetInfo; nothing here talks to the server until one
	/// of those methods runs.
	/// </summary>
	[DataContract]
	public class ServerProperties : UlServerComponent
	{
		/// <summary>
		/// Matching is exact and case-sensitive, so "backup", "Primary " or null all fall through
		/// to ServerMode.Invalid.
		/// </summary>
		public static ServerMode ServerModeFromString(string serverMode)
		{
			switch (serverMode)
			{
				case "BACKUP":
					return ServerMode.Backup;
				case "PRIMARY":
					return ServerMode.Primary;
				case "STANDALONE_TS":
					return ServerMode.StandaloneTS;
			}
			return ServerMode.Invalid;
		}

		#region Constructors
		/// <summary>
		/// Sets only the command prefixes and reads nothing from a server, so every field keeps its
		/// initializer value until GetInfo is called on an initialized instance.
		/// </summary>
		public ServerProperties()
		{
			InitBaseCommands();
		}

		/// <summary>
		/// Init comes first, and InitBaseCommands must run before GetInfo because the group readers
		/// build their requests from _BaseCommandGet; the constructor therefore returns with the
		/// fields already filled from the server.
		/// </summary>
		public ServerProperties(UserLockServer userLockServer)
		{
			Init(userLockServer);

			InitBaseCommands();

			GetInfo();
		}
		#endregion
		/// <summary>
		/// Prefixes for the version 8 and later key/value commands; the base helpers combine them
		/// with a key name such as "INACTIVEPERIOD", while version 7 paths pass their own prefixes
		/// instead.
		/// </summary>
		private void InitBaseCommands()
		{
			_BaseCommandSet = "SERVER SET";
			_BaseCommandGet = "SERVER GET";
		}

		#region IServerProperties Members

		/// <summary>
		/// Asks for every group; GetInfo(ServerPropertyList) then drops the groups the current
		/// server mode does not support.
		/// </summary>
		public override void GetInfo()
		{
			GetInfo(ServerPropertyList.All);
		}

		/// <summary>
		/// Intersects the requested flags with the groups valid for the connected server's mode,
		/// then loads each remaining group with its own method, so a caller can refresh a single
		/// tab by passing just that flag.
		/// </summary>
		public void GetInfo(ServerPropertyList propertyList)
		{
			// ServerType is refreshed from the connection on each call, so it reflects the mode
			// seen at the last read.
			_ServerMode = _UlCnx.ServerType;

			// Example: a Primary server asked for ServerPropertyList.All keeps everything except
			// Synchronisation and TerminalServer, which belong to Backup and StandaloneTS
			// respectively.
			switch (_ServerMode)
			{
				case ServerMode.Primary:
					propertyList &= (ServerPropertyList.General | ServerPropertyList.Logs | ServerPropertyList.Security | ServerPropertyList.License | ServerPropertyList.UserStatus | ServerPropertyList.AdminAccount | ServerPropertyList.Advanced);
					break;

				case ServerMode.Backup:
					propertyList &= (ServerPropertyList.General | ServerPropertyList.Logs | ServerPropertyList.Security | ServerPropertyList.Synchronisation | ServerPropertyList.License | ServerPropertyList.UserStatus | ServerPropertyList.AdminAccount | ServerPropertyList.Advanced);
					break;

				case ServerMode.StandaloneTS:
					propertyList &= (ServerPropertyList.General | ServerPropertyList.Logs | ServerPropertyList.Security | ServerPropertyList.TerminalServer | ServerPropertyList.License | ServerPropertyList.UserStatus | ServerPropertyList.Advanced);
					break;

				// An Invalid or unrecognised mode clears every flag, so no group is read and all
				// cached fields keep their previous values.
				default:
					propertyList = ServerPropertyList.None;
					break;
			}

			// Each group is tested on its own; the groups do not depend on each other's results,
			// so any subset may be loaded.
			if ((propertyList & ServerPropertyList.General) > 0)
			{
				GetGeneralTabProperties();
			}
			if ((propertyList & ServerPropertyList.UserStatus) > 0)
			{
				GetUserStatusTabProperties();
			}
			if ((propertyList & ServerPropertyList.License) > 0)
			{
				GetLicense();
			}
			if ((propertyList & ServerPropertyList.Logs) > 0)
			{
				GetLogsTabProperties();
			}
			if ((propertyList & ServerPropertyList.TerminalServer) > 0)
			{
				GetTerminalServerTabProperties();
			}
			if ((propertyList & ServerPropertyList.Synchronisation) > 0)
			{
				GetSynchronisationTabProperties();
			}
			if ((propertyList & ServerPropertyList.AdminAccount) > 0)
			{
				GetAdminAccountTabProperties();
			}
			if ((propertyList & ServerPropertyList.Security) > 0)
			{
				GetSecurityTabProperties();
			}
			if ((propertyList & ServerPropertyList.Advanced) > 0)
			{
				GetAdvancedProperties();
			}
		}

		/// <summary>
		/// Reads the version 8 SMTP keys; the password is not read back, and SmtpPassword returns a
		/// fixed mask instead.
		/// </summary>
		private void GetSmtpSettings()
		{
			GetString(_BaseCommandGet, "SMTP_FROM", ref _SmtpFrom);
			GetString(_BaseCommandGet, "SMTP_SERVER", ref _SmtpServer);
			GetInt(_BaseCommandGet, "SMTP_PORT", ref _SmtpPort);
			GetBool(_BaseCommandGet, "SMTP_USESSL", ref _SmtpUseSSL);
			// The integer reply is cast straight to the enum, so a value with no matching member
			// is kept as a bare number rather than rejected.
			_SmtpAuthentication = (SmtpAuthentication)GetInt(_BaseCommandGet, "SMTP_AUTHENTICATION");
			GetString(_BaseCommandGet, "SMTP_ACCOUNT", ref _SmtpAccount);
		}

		/// <summary>
		/// Below version 8 nothing is read, and these fields keep their current values (for example
		/// InactivePeriod stays 15 on a fresh instance).
		/// </summary>
		private void GetUserStatusTabProperties()
		{
			//Available operations (UserLock >= 8)
			if (this.UserLockServer.ServerCommandSetVersion.Major >= 8)
			{
				// Inactive period
				GetUInt(_BaseCommandGet, "INACTIVEPERIOD", ref _InactivePeriod);

				// Custom session limits
				_CustomSessionLimits = new CustomSessionLimits(GetStringList(_BaseCommandGet, "CUSTOMSESSIONLIMITS"));

				// Logon limits
				GetUInt(_BaseCommandGet, "DENIEDLOGONSBYUL", ref _DeniedLogonsByUl);
				GetUInt(_BaseCommandGet, "DENIEDLOGONSBYULPERIOD", ref _DeniedLogonsByUlPeriod);
				GetUInt(_BaseCommandGet, "DENIEDLOGONSBYWND", ref _DeniedLogonsByWnd);
				GetUInt(_BaseCommandGet, "DENIEDLOGONSBYWNDPERIOD", ref _DeniedLogonsByWndPeriod);

				// Ghost users
				GetUInt(_BaseCommandGet, "INACTIVITYTHRESHOLD", ref _InactivityThreshold);

				// Popup notifications
				GetString(_BaseCommandGet, "POPUP_RECIPIENT", ref _PopupRecipient);
				// The string list is wrapped in a Notifications object, whose Serialize output is
				// what SetUserStatusTabProperties sends back under the same key.
				_PopupNotifications = new Notifications(GetStringList(_BaseCommandGet, "POPUP_NOTIFS"));

				// Email notifications
				GetString(_BaseCommandGet, "EMAIL_RECIPIENT", ref _EmailRecipient);
				_EmailNotifications = new Notifications(GetStringList(_BaseCommandGet, "EMAIL_NOTIFS"));

				// The concurrent-client limit and the two status-change switches exist only from
				// version 9 on; on version 8 they keep their defaults (-1 and false).
				if (this.UserLockServer.ServerCommandSetVersion.Major >= 9)
				{
					// IAP per session limit
					GetInt(_BaseCommandGet, "CONCURRENT_CLIENTS", ref _ConcurrentInitialAccessPointsLimit);

					//Change status from impersonation
					GetBool(_BaseCommandGet, "STATUSSESSIONIMPERSONATION", ref _ChangeStatusImpersonation);
					//Change status from public to private IAP
					GetBool(_BaseCommandGet, "STATUSPUBLICPRIVATEIAP", ref _ChangeStatusPublicPrivateIAP);
				}
			}
		}

		/// <summary>
		/// Refreshes the cached license key, user limit, expiry dates and the two derived status
		/// values from the server object rather than through SERVER GET keys.
		/// </summary>
		private void GetLicense()
		{
			// Get others properties
			_LicenseKey = _UserLockServer.GetLicenseKey();

			// The user limit is read before the status calculation below, which compares it
			// against the current session total.
			_LicenseMaxUsers = _UserLockServer.MaxSessionCount;

			_UserLockServer.GetLicenseExpiration(out _LicenseExpiration);
			// A failure while reading the maintenance expiry is swallowed, leaving
			// _MaintenanceExpiration at its previous value, and the status below is computed from
			// that value.
			try
			{
				_UserLockServer.GetMaintenanceExpiration(out _MaintenanceExpiration);
            }
			catch { }

			// Both statuses are derived from the values just read, so they must be computed after
			// the expiry and limit fields are updated.
			_LicenseStatus = UserLockServer.GetLicenseStatus(_LicenseExpiration, _MaintenanceExpiration);
			_LicenseUseStatus = UserLockServer.GetLicenseUseStatus(_LicenseMaxUsers, _UserLockServer.TotalSessionCount);
		}

		/// <summary>
		/// Writes the current SMTP fields to the server first, so the test uses the edited settings
		/// rather than the previously saved ones; this also sends any changed SMTP password and
		/// clears its change flag.
		/// </summary>
		public string GetSmtpTest(string email, out bool testOk)
		{
			SetSmtpSettings();
			string userLockMsg = string.Format(CultureInfo.InvariantCulture, "This is a test of notification from the UserLock service running on computer {0} !", _UserLockServer.DisplayName);
			// Double quotes in the address are backslash-escaped so the quoted argument stays
			// intact, e.g. a"b@x becomes a\"b@x inside the command.
			string msg = string.Format(CultureInfo.InvariantCulture, "SMTP TEST \"{0}\" \"{1}\" ", email.Replace("\"", "\\\""), userLockMsg);
			string returnedValue = string.Empty;

			// testOk is decided by UlConnection.IsOk on the full reply, before the prefix is
			// removed.
			returnedValue = _UlCnx.Execute(msg);
			testOk = UlConnection.IsOk(returnedValue);
			// Returns the reply without its first four characters; a reply shorter than four
			// characters makes Substring throw ArgumentOutOfRangeException.
			return returnedValue.Substring(4);
		}

		/// <summary>
		/// Passes straight through to the server object; no cached field is touched.
		/// </summary>
		public string GetEnforceSync()
		{
			return _UserLockServer.GetEnforceSync();
		}

		public string GetEnforceSessionSync()
		{
			return _UserLockServer.GetEnforceSessionSync();
		}

		/// <summary>
		/// Returns the raw reply to "SYNC TEST" without checking it, so the caller must interpret
		/// success itself.
		/// </summary>
		public string GetTestCnxSync()
		{
			string cmd = "SYNC TEST";
			string returnVal = string.Empty;
			returnVal = _UlCnx.Execute(cmd);

			return returnVal;
		}

		/// <summary>
		/// Version 7 uses separate "LOGS ..." commands, while version 8 and later read the same
		/// values as SERVER GET keys; both paths fill the same fields.
		/// </summary>
		private void GetLogsTabProperties()
		{
			if (this.UserLockServer.ServerCommandSetVersion.Major < 8)
			{
				string cmdBase = "LOGS";
				GetBool(cmdBase, "GET", ref _Logs);
				GetString(cmdBase, "CONNECTIONSTRING GET", ref _ConnectionString);
				GetBool(cmdBase, "DEFAULTDATABASE GET", ref _DefaultDatabase);
				GetBool(cmdBase, "GMTDATABASE GET", ref _LogsGmt);
			}
			else
			{
				GetBool(_BaseCommandGet, "LOGS", ref _Logs);
				GetString(_BaseCommandGet, "LOGS_CONNECTIONSTRING", ref _ConnectionString);
				// The two database passwords are read only from version 9 on; earlier versions
				// leave them null.
				if (this.UserLockServer.ServerCommandSetVersion.Major >= 9)
				{
					GetString(_BaseCommandGet, "DATABASE_PASSWORD", ref _DatabasePassword);
					GetString(_BaseCommandGet, "DATABASE_PASSWORD_READONLY", ref _DatabaseReadOnlyPassword);
				}
				GetBool(_BaseCommandGet, "LOGS_DEFAULTDATABASE", ref _DefaultDatabase);
				GetBool(_BaseCommandGet, "LOGS_GMTDATABASE", ref _LogsGmt);
				GetString(_BaseCommandGet, "READONLY_CONNECTIONSTRING", ref _ReadOnlyConnectionString);
			}
		}

		/// <summary>
		/// The terminal-server options come packed into one integer: bit 0 protect console, bit 1
		/// display errors, bits 2 and 3 join mode, bit 4 disable refused connections, bit 5 screen
		/// saver as lock.
		/// </summary>
		private void GetTerminalServerTabProperties()
		{
			int config = _UlCnx.GetInt("TSAGENTCFG GET");
			// A reply of -2 skips decoding entirely, so all five terminal-server fields keep their
			// previous values.
			if (config != -2)
			{
				_TsProtectConsole = ((config & 1) != 0);
				_TsDisplayErrors = ((config >> 1 & 1) != 0);

				// Example: config 45 (binary 101101) gives protect console true, display errors
				// false, join mode (45 >> 2) & 3 = 3, disable refused false and screen saver as
				// lock true.
				int intJoinMode = (config >> 2& 3);
				_TsJoinMode = (JoinMode)intJoinMode;
				_TsDisableRefusedConnections = ((config >> 4 & 1) != 0);
				_TsScreenSaverAsLock = ((config >> 5 & 1) != 0);
			}
		}

		/// <summary>
		/// Reads the synchronisation settings with a "SYNC GET " prefix and the read-only log size
		/// and last-sync time with a "SYNC " prefix.
		/// </summary>
		private void GetSynchronisationTabProperties()
		{
			string cmdBase = "SYNC GET ";

			GetString(cmdBase, "SERVER", ref _SyncServer);

			GetInt(cmdBase, "SIZE", ref _SyncSize);
			GetInt(cmdBase, "TIMEOUT", ref _SyncTimeout);

			// The same SIZE key under this shorter prefix fills _SyncLogSize, not _SyncSize, so
			// the prefix switch must stay between the two reads.
			cmdBase = "SYNC ";

			GetInt(cmdBase, "SIZE", ref _SyncLogSize);

			// A local temporary is used because _LastSync is converted after reading;
			// DateTime.ToLocalTime treats a value whose Kind is not Local as UTC.
			DateTime tmp = DateTime.MinValue;
			GetDateTime(cmdBase, "LAST", ref tmp);
			_LastSync = tmp.ToLocalTime();
		}

		/// <summary>
		/// Reads the account and domain only; the password is never read back, and AdminPassword
		/// returns a mask.
		/// </summary>
		private void GetAdminAccountTabProperties()
		{
			//Available operations (UserLock >= 8)
			if (this.UserLockServer.ServerCommandSetVersion.Major >= 8)
			{
				// Admin account
				GetString(_BaseCommandGet, "ADMIN_ACCOUNT", ref _AdminAccount);
				GetString(_BaseCommandGet, "ADMIN_DOMAIN", ref _AdminDomain);
			}
		}

		private void GetSecurityTabProperties()
		{
			// The permission list is rebuilt from the "RIGHTS GET" reply on each read, and the
			// server name is passed along with it, so edits not yet saved are discarded.
			_Permissions = new Permissions(GetString("RIGHTS GET"), _UserLockServer.ServerName);

			//Available operations (UserLock >= 8)
			if (this.UserLockServer.ServerCommandSetVersion.Major >= 8)
			{
				GetBool(_BaseCommandGet, "AUDIT_NOTIFICATIONS", ref _AuditNotifications);
				GetString(_BaseCommandGet, "AUDIT_RECIPIENT", ref _AuditRecipient);
			}
		}

		/// <summary>
		/// Shared key names for the advanced read and write paths, so GetAdvancedProperties and
		/// SetAdvancedProperties address identical server keys.
		/// </summary>
		private const string S_NOT_COUNTED_COMPUTERS = "Not_Counted_Computers";
		private const string S_MAXRUNNINGLOGOFFTHREADS = "Max_Running_Logoff_Threads";
		private const string S_NOPING = "NoPing";
		private const string S_CHECKIPCONFLICT = "CheckIpConflict";
		private const string S_ADSEARCHLEVEL = "AdSearchLevel";
		private const string S_UNAVAILABLETIMEFORREMOVE = "UNAVAILABLE_TIME_FOR_REMOVE";
		private const string S_REMOVE_PREVIOUS_UNAVAILABLE = "REMOVE_PREVIOUS_UNAVAILABLE";
		private const string S_WAITBETWEENCHECK = "WAITBETWEENCHECK";
		private const string S_NETBIOSINTERFACE = "NETBIOSINTERFACE";
		private const string S_DEPLOYFQDN = "DEPLOYFQDN";
		private const string S_DEADLOCKDETECTION = "DEADLOCKDETECTION";
		private const string S_IGNORECONTRAINTVIOLATIONS = "IGNORECONTRAINTVIOLATIONS";
		private const string S_NBUSERSPERPACKET = "NBUSERSPERPACKET";
		private const string S_DISABLELOADBOOSTER = "DISABLELOADBOOSTER";
		private const string S_LOGOFFWAITINTERVAL = "LOGOFFWAITINTERVAL";
		private const string S_VDIMODE = "VDIMODE";
		private const string S_USEFQDN = "USEFQDN";
		/// <summary>
		/// Reads every advanced setting on version 8 and later; below 8 the initializer defaults
		/// (for example MaxRunningLogoffThreads 50) remain.
		/// </summary>
		private void GetAdvancedProperties()
		{
			//Available operations (UserLock >= 8)
			if (this.UserLockServer.ServerCommandSetVersion.Major >= 8)
			{
				GetBool(_BaseCommandGet, "ALLOW_SIMPLE_REPORT_WITH_USERS", ref _AllowSimpleReportWithUsers);

				// The list key is formatted here as prefix, space, key, e.g. "SERVER GET
				// Not_Counted_Computers", and the results go into the existing list instance that
				// the property exposes.
				_UlCnx.GetStringList(String.Format("{0} {1}",this._BaseCommandGet,ServerProperties.S_NOT_COUNTED_COMPUTERS), ref _NotCountedComputers);
				GetInt(_BaseCommandGet, S_MAXRUNNINGLOGOFFTHREADS, ref _MaxRunningLogoffThreads);
				GetBool(_BaseCommandGet, S_NOPING, ref _NoPing);
				GetBool(_BaseCommandGet, S_CHECKIPCONFLICT, ref _CheckIpConflict);
				GetInt(_BaseCommandGet, S_ADSEARCHLEVEL, ref _AdSearchLevel);
				GetInt(_BaseCommandGet, S_UNAVAILABLETIMEFORREMOVE, ref _UnavailableTimeForRemove);
				GetBool(_BaseCommandGet, S_REMOVE_PREVIOUS_UNAVAILABLE, ref _RemovePreviousUnavailable);
				GetInt(_BaseCommandGet, S_WAITBETWEENCHECK, ref _WaitBetweenCheck);
				GetInt(_BaseCommandGet, S_NETBIOSINTERFACE, ref _NetBIOSInterface);
				GetBool(_BaseCommandGet, S_DEPLOYFQDN, ref _DeployFQDN);
				GetBool(_BaseCommandGet, S_DEADLOCKDETECTION, ref _DeadLockDetection);
				GetBool(_BaseCommandGet, S_IGNORECONTRAINTVIOLATIONS, ref _IgnoreContraintViolations);
				GetInt(_BaseCommandGet, S_NBUSERSPERPACKET, ref _NbUsersPerPacket);
				GetBool(_BaseCommandGet, S_DISABLELOADBOOSTER, ref _DisableLoadBooster);
				GetInt(_BaseCommandGet, S_LOGOFFWAITINTERVAL, ref _LogoffWaitInterval);
				GetBool(_BaseCommandGet, S_VDIMODE, ref _VdiMode);
				GetBool(_BaseCommandGet, S_USEFQDN, ref _UseFqdn);

				// These five are read in every mode, although SetAdvancedProperties writes them
				// back only when the server is not a Backup.
				GetUInt(_BaseCommandGet, "SIZE_DB_QUEUE", ref _SizeDatabaseQueue);
				GetBool(_BaseCommandGet, "AUDITQUERIES", ref _AuditQueries);
				GetUInt(_BaseCommandGet, "DAYSACTIVITYOVER", ref _DaysActivityOver);
				GetBool(_BaseCommandGet, "USE_TIMEZONES", ref _doUseTimezones);
				GetBool(_BaseCommandGet, "COMPARE_TO_UL7", ref _DoCompareToUserLock7Algorithm);

				// The deployer lists use their own "DEPLOYER GET" prefix rather than the SERVER
				// GET prefix.
				GetStringArray("DEPLOYER GET", "COMPUTERS_INCLUDED", ref _IncludedComputers);
				GetStringArray("DEPLOYER GET", "COMPUTERS_EXCLUDED", ref _ExcludedComputers);
				GetStringArray("DEPLOYER GET", "COMPUTERS_EXCLUDED_AUTO", ref _ExcludedAutoComputers);
			}
		}
		/// <summary>
		/// Each call replaces the array with a new one built from the reply, so a reply with no
		/// items yields an empty array rather than keeping the old contents.
		/// </summary>
		private void GetStringArray(string command, string propertyName, ref string[] array)
		{
			List<string> list = new List<string>();
			_UlCnx.GetStringList(String.Format("{0} {1}",command,propertyName), ref list);
			array= list.ToArray();
		}

		/// <summary>
		/// Works out which groups SetInfo() should write: first from the server mode, then narrowed
		/// by the connection's rights.
		/// </summary>
		private ServerPropertyList GetUpdatableProperties()
		{
			// Example: a Backup server with both rights ends with General, Logs, UserStatus,
			// Advanced, Synchronisation and AdminAccount; Security and License are added only for
			// non-Backup modes.
			ServerPropertyList propertyList = ServerPropertyList.General
				| ServerPropertyList.Logs
				| ServerPropertyList.UserStatus
				| ServerPropertyList.Advanced;

			if (this.ServerType == ServerMode.StandaloneTS)
			{
				propertyList    |= ServerPropertyList.TerminalServer;
			}

			if (this.ServerType == ServerMode.Backup)
			{
				propertyList    |= ServerPropertyList.Synchronisation;
			}
			if (this.ServerType != ServerMode.Backup)
			{
				propertyList    |= ServerPropertyList.Security
                                | ServerPropertyList.License;
			}
			if (this.ServerType == ServerMode.Primary || this.ServerType == ServerMode.Backup)
			{
				propertyList    |= ServerPropertyList.AdminAccount;
			}

			// Without the ServerProperties right, the list is masked down to at most the Security
			// flag, so only the permissions tab can still be written.
			if ((_UlCnx.Rights & UserLockRights.ServerProperties) == 0)
			{
				propertyList    &= ServerPropertyList.Security;
			}

			// Without the Permissions right, Security is removed; a caller holding neither right
			// therefore gets an empty list and SetInfo() writes nothing.
			if ((_UlCnx.Rights & UserLockRights.Permissions) == 0)
			{
				propertyList    &= ~ServerPropertyList.Security;
			}

			return propertyList;
		}
		/// <summary>
		/// Writes back only the groups this connection may update, as computed by
		/// GetUpdatableProperties.
		/// </summary>
		public override void SetInfo()
		{
			SetInfo(GetUpdatableProperties());
		}

		/// <summary>
		/// Intersects the requested groups with those writable in the current mode and then writes
		/// each group in a fixed order; the mode comes from the connection, not the cached
		/// ServerType.
		/// </summary>
		public void SetInfo(ServerPropertyList propertyList)
		{
			switch (_UlCnx.ServerType)
			{
				case ServerMode.Primary:
					propertyList &= (ServerPropertyList.General | ServerPropertyList.Logs | ServerPropertyList.Security | ServerPropertyList.License | ServerPropertyList.UserStatus | ServerPropertyList.AdminAccount | ServerPropertyList.Advanced);
					break;

				// A Backup server is read with Security, License and UserStatus but does not write
				// them here, so edits to those fields on a Backup are not sent.
				case ServerMode.Backup:
					propertyList &= (ServerPropertyList.General | ServerPropertyList.Logs | ServerPropertyList.Synchronisation | ServerPropertyList.AdminAccount | ServerPropertyList.Advanced);
					break;

				case ServerMode.StandaloneTS:
					propertyList &= (ServerPropertyList.General | ServerPropertyList.Logs | ServerPropertyList.Security | ServerPropertyList.TerminalServer | ServerPropertyList.License | ServerPropertyList.UserStatus | ServerPropertyList.Advanced);
					break;

				// An unknown mode clears all flags, and the call then sends nothing.
				default:
					propertyList = ServerPropertyList.None;
					break;
			}

			if ((propertyList & ServerPropertyList.General) > 0)
				SetGeneralTabProperties();
			if ((propertyList & ServerPropertyList.UserStatus) > 0)
				SetUserStatusTabProperties();
			if ((propertyList & ServerPropertyList.License) > 0)
				SetLicense();
			if ((propertyList & ServerPropertyList.Logs) > 0)
				SetLogsTabProperties();
			if ((propertyList & ServerPropertyList.TerminalServer) > 0)
				SetTerminalServerTabProperties();
			if ((propertyList & ServerPropertyList.Synchronisation) > 0)
				SetSynchronisationTabProperties();
			if ((propertyList & ServerPropertyList.AdminAccount) > 0)
				SetAdminAccountTabProperties();
			if ((propertyList & ServerPropertyList.Security) > 0)
				SetSecurityTabProperties();
			if ((propertyList & ServerPropertyList.Advanced) > 0)
				SetAdvancedProperties();
		}

		/// <summary>
		/// Version 7 servers get a separate reader for policy, location mask and SMTP; the keys
		/// read after the branch are sent as SERVER GET keys for every version.
		/// </summary>
		private void GetGeneralTabProperties()
		{
			if (this.UserLockServer.ServerCommandSetVersion.Major < 8)
			{
				GetGeneralTabPropertiesLt8();
			}
			else
			{
				// Load balance policy and address mask (only for primary or standlone TSE)
				string tmp = "";
				GetString(_BaseCommandGet, "LOCATIONMASK", ref tmp);
				// An empty reply or the literal "NULL" leaves _LocationMask unchanged, matching
				// the legacy writer, which sends "NULL" for an empty mask.
				if (!string.IsNullOrEmpty(tmp) && tmp != "NULL")
				{
					_LocationMask = tmp;
				}

				// SMTP
				GetSmtpSettings();

				// Policy 
				GetBool(_BaseCommandGet, "POLICY", ref _MostRestrictive);
			}

			// These SERVER GET keys are read for every command-set version, including the legacy
			// branch above.
			GetBool(_BaseCommandGet, "CARRYOVERUNUSEDTIMECOUNTS", ref _CarryOverUnusedTimeCount);
			GetBool(_BaseCommandGet, "EXCEEDINGSESSIONS", ref _LogoffExceedingSessions);
			GetInt(_BaseCommandGet, "TIMEQUOTASLOGOFFCOUNTDOWN", ref _TimeQuotasLogoffCountdown);
			GetInt(_BaseCommandGet, "LOCATIONMAPCOUNT", ref _locationMapCount);
			// Cast directly from the integer reply, so an out-of-range value is kept as a number
			// without validation.
			_ExceedingSessionsOrder = (ExceedingSessionsOrder)GetInt(_BaseCommandGet, "EXCEEDINGSESSIONSORDER");
			GetString(_BaseCommandGet, "SERVICEVERSION", ref _ServiceVersion);
			GetString(_BaseCommandGet, "PROTECTEDZONE", ref _ProtectedZone);

			// The wake-up option is read only from version 8.
			if (this.UserLockServer.ServerCommandSetVersion.Major >= 8)
			{
				GetBool(_BaseCommandGet, "WAKEUP_WHEN_NEEDED", ref _WakeupWhenNeeded);
			}
		}

		/// <summary>
		/// Legacy reader: any policy reply other than "LIBERAL" counts as most restrictive, e.g.
		/// "STRICT" or an error text both give true.
		/// </summary>
		private void GetGeneralTabPropertiesLt8()
		{
			_MostRestrictive = GetString("POLICY GET") != "LIBERAL";

			string tmp = GetString("LOCATIONMASK GET");
			if (!string.IsNullOrEmpty(tmp) && tmp != "NULL")
				_LocationMask = tmp;

			// Legacy SMTP has only sender, server and port; the SSL, authentication and account
			// fields keep their current values.
			string cmdBase = "SMTP GET ";
			GetString(cmdBase, "FROM", ref  _SmtpFrom);
			GetString(cmdBase, "SERVER", ref  _SmtpServer);
			GetInt(cmdBase, "PORT", ref  _SmtpPort);
		}

		/// <summary>
		/// The legacy path returns early because SetGeneralTabPropertiesLt8 writes the shared keys
		/// itself with its own prefix.
		/// </summary>
		private void SetGeneralTabProperties()
		{
			if (this.UserLockServer.ServerCommandSetVersion.Major < 8)
			{
				SetGeneralTabPropertiesLt8();
				return;
			}
			else
			{
				// Load balance policy and address mask (only for primary or standlone TSE)
				if (_UlCnx.ServerType != ServerMode.Backup)
				{
					// Policy and location mask are not written on Backup servers, although
					// GetGeneralTabProperties reads them there.
					SetBool(_BaseCommandSet, "POLICY", _MostRestrictive);
					SetString(_BaseCommandSet, "LOCATIONMASK", _LocationMask);
				}

				// SMTP
				SetSmtpSettings();
			}

			// Locationmap count, service version and protected zone are read-only and are not
			// written back.
			SetBool(_BaseCommandSet, "CARRYOVERUNUSEDTIMECOUNTS", _CarryOverUnusedTimeCount);
			SetBool(_BaseCommandSet, "EXCEEDINGSESSIONS", _LogoffExceedingSessions);
			SetInt(_BaseCommandSet, "EXCEEDINGSESSIONSORDER", (int)_ExceedingSessionsOrder);
			SetInt(_BaseCommandSet, "TIMEQUOTASLOGOFFCOUNTDOWN", _TimeQuotasLogoffCountdown);

			if (this.UserLockServer.ServerCommandSetVersion.Major >= 8)
			{
				SetBool(_BaseCommandSet, "WAKEUP_WHEN_NEEDED", _WakeupWhenNeeded);
			}
		}

		/// <summary>
		/// Legacy writer: sends the policy as STRICT or LIBERAL and sends an empty location mask as
		/// the literal "NULL", skipping both on Backup servers.
		/// </summary>
		private void SetGeneralTabPropertiesLt8()
		{
			if (_UlCnx.ServerType != ServerMode.Backup)
			{
				_UlCnx.Execute("POLICY " + (_MostRestrictive ? "STRICT" : "LIBERAL"));
				_UlCnx.Execute("LOCATIONMASK SET " + (string.IsNullOrEmpty(_LocationMask) ? "NULL" : _LocationMask));
			}

			// SetSmtpSettings picks the legacy SMTP commands itself from the server version.
			SetSmtpSettings();

			// The prefix carries a trailing space, unlike _BaseCommandSet, and is passed to the
			// same base helpers.
			string cmdBase = "SERVER SET ";
			SetBool(cmdBase, "CARRYOVERUNUSEDTIMECOUNTS", _CarryOverUnusedTimeCount);
			SetBool(cmdBase, "EXCEEDINGSESSIONS", _LogoffExceedingSessions);
			SetInt(cmdBase, "EXCEEDINGSESSIONSORDER", (int) _ExceedingSessionsOrder);
			SetInt(cmdBase, "TIMEQUOTASLOGOFFCOUNTDOWN", _TimeQuotasLogoffCountdown);
		}

		/// <summary>
		/// Writes the user status settings in sequence and throws with the connection's last
		/// message at the first key the server rejects; keys written before the failure stay
		/// applied.
		/// </summary>
		private void SetUserStatusTabProperties()
		{
			//Available operations (UserLock >= 8)
			if (this.UserLockServer.ServerCommandSetVersion.Major >= 8)
			{
				// Inactive period
				if (!SetUInt(_BaseCommandSet, "INACTIVEPERIOD", _InactivePeriod))
					throw new Exception(_UlCnx.LastMessage);

				// Custom session limits
				if (!SetString(_BaseCommandSet, "CUSTOMSESSIONLIMITS", _CustomSessionLimits.Serialize()))
					throw new Exception(_UlCnx.LastMessage);

				// Logon limits
				if (!SetUInt(_BaseCommandSet, "DENIEDLOGONSBYUL", _DeniedLogonsByUl))
					throw new Exception(_UlCnx.LastMessage);
				if (!SetUInt(_BaseCommandSet, "DENIEDLOGONSBYULPERIOD", _DeniedLogonsByUlPeriod))
					throw new Exception(_UlCnx.LastMessage);
				if (!SetUInt(_BaseCommandSet, "DENIEDLOGONSBYWND", _DeniedLogonsByWnd))
					throw new Exception(_UlCnx.LastMessage);
				if (!SetUInt(_BaseCommandSet, "DENIEDLOGONSBYWNDPERIOD", _DeniedLogonsByWndPeriod))
					throw new Exception(_UlCnx.LastMessage);

				// Ghost users
				if (!SetUInt(_BaseCommandSet, "INACTIVITYTHRESHOLD", _InactivityThreshold))
					throw new Exception(_UlCnx.LastMessage);

				// Popup notifications
				SetString(_BaseCommandSet, "POPUP_RECIPIENT", _PopupRecipient);
				// The recipient write above has its result ignored, while a failed notification
				// list write throws.
				if (!SetString(_BaseCommandSet, "POPUP_NOTIFS", _PopupNotifications.Serialize()))
					throw new Exception(_UlCnx.LastMessage);

				// Email notifications
				SetString(_BaseCommandSet, "EMAIL_RECIPIENT", _EmailRecipient);
				if (!SetString(_BaseCommandSet, "EMAIL_NOTIFS", _EmailNotifications.Serialize()))
					throw new Exception(_UlCnx.LastMessage);

				// Version 9 keys; on version 8 these fields are not sent.
				if (this.UserLockServer.ServerCommandSetVersion.Major >= 9)
				{
					// IAP per session limit
					if (!SetInt(_BaseCommandSet, "CONCURRENT_CLIENTS", _ConcurrentInitialAccessPointsLimit))
						throw new Exception(_UlCnx.LastMessage);

					// Change status from impersonation
					if (!SetBool(_BaseCommandSet, "STATUSSESSIONIMPERSONATION", _ChangeStatusImpersonation))
						throw new Exception(_UlCnx.LastMessage);

					// Change status from private to public
					if (!SetBool(_BaseCommandSet, "STATUSPUBLICPRIVATEIAP", _ChangeStatusPublicPrivateIAP))
						throw new Exception(_UlCnx.LastMessage);
				}
			}
		}

		/// <summary>
		/// Writes SMTP settings with the command form matching the server version; version 7 takes
		/// only sender, server and port.
		/// </summary>
		private void SetSmtpSettings()
		{
			//Available operations (UserLock <  8)
			if (this.UserLockServer.ServerCommandSetVersion.Major < 8)
			{
				string cmdBase = "SMTP SET";
				SetString(cmdBase, "FROM", _SmtpFrom);
				SetString(cmdBase, "SERVER", _SmtpServer);
				SetInt(cmdBase, "PORT", _SmtpPort);
			}
			else
			{
				SetString(_BaseCommandSet, "SMTP_FROM", _SmtpFrom);
				SetString(_BaseCommandSet, "SMTP_SERVER", _SmtpServer);
				SetInt(_BaseCommandSet, "SMTP_PORT", _SmtpPort);
				SetBool(_BaseCommandSet, "SMTP_USESSL", _SmtpUseSSL);
				SetInt(_BaseCommandSet, "SMTP_AUTHENTICATION", (int)_SmtpAuthentication);
				SetString(_BaseCommandSet, "SMTP_ACCOUNT", _SmtpAccount);
				// The password is sent only after the SmtpPassword setter changed it, and the flag
				// is cleared afterwards so a later save does not resend it.
				if (_SmtpCredentialsChanged)
				{
					SetString(_BaseCommandSet, "SMTP_PASSWORD", _SmtpPassword);
					_SmtpCredentialsChanged = false;
				}
			}
		}

		/// <summary>
		/// Applies the cached key, reloads the license fields, and rolls back to the previous key
		/// when the new one's maintenance does not cover UserLockServer.RequiredMaintenance.
		/// </summary>
		private void SetLicense()
		{
			// Backup current license key
			string backupLicenseKey = _UserLockServer.GetLicenseKey();
			// A rejected key throws before anything is reloaded, so the cached license fields
			// still show the old values.
			if (!SetString("LICENSE SET", _LicenseKey))
			{
				throw new Exception(_UlCnx.LastMessage);
			}
			// Reloading is needed before the maintenance check, since the check runs on the server
			// object after the new key is applied.
			GetLicense();
			if (!_UserLockServer.IsMaintenanceSufficient(UserLockServer.RequiredMaintenance))
			{
				_LicenseKey = backupLicenseKey; //We restore the old key
				// A previous key of "EVAL" is restored by sending "REMOVE" instead of the key
				// text.
				SetString("LICENSE SET", _LicenseKey == "EVAL" ? "REMOVE" : _LicenseKey );
				// Get license properties
				GetLicense();

				// Thrown after the rollback and reload, so the cached fields already describe the
				// restored key when the caller catches this.
				throw new Exception("The maintenance of this license key has expired! Please use a newer license key for this version of UserLock");
			}

		}

		/// <summary>
		/// Overwrites _LicenseKey, the user limit, both expiry dates and _LicenseStatus with the
		/// tested key's values whatever the result; this method issues no LICENSE SET itself, but a
		/// later SetInfo that includes License will write the tested key.
		/// </summary>
		public bool TestLicenseKey(string key, out string keystatus)
		{

			_LicenseKey = key;
			bool result = _UserLockServer.TestLicenseKey(key, out _LicenseMaxUsers, out _MaintenanceExpiration, out _LicenseExpiration, out keystatus);
			_LicenseStatus = UserLockServer.GetLicenseStatus(_LicenseExpiration, _MaintenanceExpiration);

			return result;

		}

		private void SetLogsTabProperties()
		{
			// Database settings go first, and that call ends with a reconnect, so the logging
			// switch below acts on the newly applied connection.
			SetDatabaseSettings();

			//Available operations (UserLock >= 8)
			if (this.UserLockServer.ServerCommandSetVersion.Major < 8)
			{
				string cmdBase = "LOGS ";

                // In the legacy form the on/off state is sent as an ENABLE or DISABLE command word
                // rather than a boolean value.
                SetString(cmdBase, _Logs ? "ENABLE" : "DISABLE");

                SetBool(cmdBase, "GMTDATABASE SET", _LogsGmt);
			}
			else
			{
				SetBool(_BaseCommandSet, "LOGS", _Logs);
				SetBool(_BaseCommandSet, "LOGS_GMTDATABASE", _LogsGmt);
				// The read-only connection string is written only on version 8 and later, matching
				// the reader.
				SetString(_BaseCommandSet, "READONLY_CONNECTIONSTRING", _ReadOnlyConnectionString);
			}
		}

		/// <summary>
		/// Writes the connection settings in the command form for the server version and then asks
		/// the server to reconnect with "LOGS RECONNECTDATABASE"; the reconnect result is not
		/// checked.
		/// </summary>
		private void SetDatabaseSettings()
		{
			if (this.UserLockServer.ServerCommandSetVersion.Major < 8)
			{
				SetString("LOGS ", "CONNECTIONSTRING SET", _ConnectionString);
				SetBool("LOGS ", "DEFAULTDATABASE SET", _DefaultDatabase);
				_UlCnx.ExecuteNoData("LOGS RECONNECTDATABASE");
			}
			else
			{
				SetString(_BaseCommandSet, "LOGS_CONNECTIONSTRING", _ConnectionString);
				SetBool(_BaseCommandSet, "LOGS_DEFAULTDATABASE", _DefaultDatabase);
				// Passwords are sent as cached and, unlike the SMTP password, are not guarded by a
				// change flag.
				if (this.UserLockServer.ServerCommandSetVersion.Major >= 9)
				{
					SetString(_BaseCommandSet, "DATABASE_PASSWORD", _DatabasePassword);
					SetString(_BaseCommandSet, "DATABASE_PASSWORD_READONLY", _DatabaseReadOnlyPassword);
				}
				_UlCnx.ExecuteNoData("LOGS RECONNECTDATABASE");
			}
		}

		/// <summary>
		/// Pushes the current database settings and reconnects first, so the server holds the
		/// edited connection before the table creation request.
		/// </summary>
		public bool CreateTable()
		{
			SetDatabaseSettings();
			return _UserLockServer.CreateTable();
		}

		/// <summary>
		/// Packs the terminal-server options in the same bit layout GetTerminalServerTabProperties
		/// decodes.
		/// </summary>
		private void SetTerminalServerTabProperties()
		{
			// Example: protect console true, display errors false, join mode 3, disable refused
			// false, screen saver as lock true gives 1 | 0 | 12 | 0 | 32 = 45; the join mode is
			// masked to two bits first.
			int config = (_TsProtectConsole ? 1 : 0) | (_TsDisplayErrors ? 2 : 0) | (((int)_TsJoinMode & 3) << 2 | (_TsDisableRefusedConnections ? 16 : 0) | (_TsScreenSaverAsLock ? 32 : 0));
			SetInt("TSAGENTCFG", "SET", config);
		}

		/// <summary>
		/// Only size and timeout are writable; last sync time and log size are read-only.
		/// </summary>
		private void SetSynchronisationTabProperties()
		{
			string cmdBase = "SYNC SET ";

			SetInt(cmdBase, "SIZE", _SyncSize);
			SetInt(cmdBase, "TIMEOUT", _SyncTimeout);
		}

		/// <summary>
		/// Requires _Permissions to have been loaded by GetSecurityTabProperties or set by the
		/// caller.
		/// </summary>
		private void SetSecurityTabProperties()
		{
			string daclString = _Permissions.ToStringDacl();
			// An empty DACL string is not sent, so the server's current rights stay as they are.
			if (!string.IsNullOrEmpty(daclString))
				SetString("RIGHTS SET", daclString);

			//Available operations (UserLock >= 8)
			if (this.UserLockServer.ServerCommandSetVersion.Major >= 8)
			{
				SetBool(_BaseCommandSet, "AUDIT_NOTIFICATIONS", _AuditNotifications);
				SetString(_BaseCommandSet, "AUDIT_RECIPIENT", _AuditRecipient);
			}
		}

		/// <summary>
		/// Nothing is sent unless the account, domain or password setter changed a value since the
		/// last successful save.
		/// </summary>
		private void SetAdminAccountTabProperties()
		{
			//Available operations (UserLock >= 8)
			if (this.UserLockServer.ServerCommandSetVersion.Major >= 8)
			{
				// Admin account
				if (_AdminCredentialsChanged)
				{
					// The credentials are checked before any of them is written, so a bad
					// combination throws without touching the server's stored account.
					if (!this._UserLockServer.CheckAdminCredentials(_AdminAccount, _AdminDomain, _AdminPassword))
						throw new DocumentLibrary.UserException(_UlCnx.LastMessage);
					SetString(_BaseCommandSet, "ADMIN_ACCOUNT", _AdminAccount);
					SetString(_BaseCommandSet, "ADMIN_DOMAIN", _AdminDomain);
					if (!SetString(_BaseCommandSet, "ADMIN_PASSWORD", _AdminPassword))
						throw new DocumentLibrary.UserException(_UserLockServer.Connection.LastMessage);

					// After the three values are stored, the server is told to reauthenticate the
					// admin account; failure throws with the connection's last message.
					if (!_UlCnx.ExecuteNoData("RIGHTS REAUTHENTICATE_ADMIN"))
						throw new DocumentLibrary.UserException(_UlCnx.LastMessage);

					// The flag is cleared only after every step succeeded, so a failure part way
					// keeps it set and a retry resends all three values.
					_AdminCredentialsChanged = false;
				}
			}
		}

		/// <summary>
		/// Writes every advanced setting on version 8 and later; most write results are ignored,
		/// and only the five database-related keys below throw on failure.
		/// </summary>
		private void SetAdvancedProperties()
		{
			//Available operations (UserLock >= 8)
			if (this.UserLockServer.ServerCommandSetVersion.Major >= 8)
			{
				SetBool(_BaseCommandSet, "ALLOW_SIMPLE_REPORT_WITH_USERS", _AllowSimpleReportWithUsers);

				// The string list is passed as prefix plus key to the connection rather than
				// formatted into one string as the reader does.
				_UlCnx.SetStringList(_BaseCommandSet, ServerProperties.S_NOT_COUNTED_COMPUTERS, _NotCountedComputers);
				SetInt(_BaseCommandSet, S_MAXRUNNINGLOGOFFTHREADS, _MaxRunningLogoffThreads);
				SetBool(_BaseCommandSet, S_NOPING, _NoPing);
				SetBool(_BaseCommandSet, S_CHECKIPCONFLICT, _CheckIpConflict);
				SetInt(_BaseCommandSet, S_ADSEARCHLEVEL, _AdSearchLevel);
				SetInt(_BaseCommandSet, S_UNAVAILABLETIMEFORREMOVE, _UnavailableTimeForRemove);
				SetBool(_BaseCommandSet, S_REMOVE_PREVIOUS_UNAVAILABLE, _RemovePreviousUnavailable);
				SetInt(_BaseCommandSet, S_WAITBETWEENCHECK, _WaitBetweenCheck);
				SetInt(_BaseCommandSet, S_NETBIOSINTERFACE, _NetBIOSInterface);
				SetBool(_BaseCommandSet, S_DEPLOYFQDN, _DeployFQDN);
				SetBool(_BaseCommandSet, S_DEADLOCKDETECTION, _DeadLockDetection);
				SetBool(_BaseCommandSet, S_IGNORECONTRAINTVIOLATIONS, _IgnoreContraintViolations);
				SetInt(_BaseCommandSet, S_NBUSERSPERPACKET, _NbUsersPerPacket);
				SetBool(_BaseCommandSet, S_DISABLELOADBOOSTER, _DisableLoadBooster);
				SetInt(_BaseCommandSet, S_LOGOFFWAITINTERVAL, _LogoffWaitInterval);
				SetBool(_BaseCommandSet, S_VDIMODE, _VdiMode);
				SetBool(_BaseCommandSet, S_USEFQDN, _UseFqdn);

				// The deployer arrays are passed as cached; they are filled by
				// GetAdvancedProperties.
				SetStringList("DEPLOYER SET", "COMPUTERS_INCLUDED", _IncludedComputers);
				SetStringList("DEPLOYER SET", "COMPUTERS_EXCLUDED", _ExcludedComputers);
				SetStringList("DEPLOYER SET", "COMPUTERS_EXCLUDED_AUTO", _ExcludedAutoComputers);
				
				// These keys are skipped on Backup servers, and a rejection of any of them throws
				// with the last server message.
				if (this.UserLockServer.ServerType != ServerMode.Backup)
				{
					if (!SetUInt(_BaseCommandSet, "SIZE_DB_QUEUE", _SizeDatabaseQueue))
						throw new Exception(_UlCnx.LastMessage);
					if (!SetBool(_BaseCommandSet, "AUDITQUERIES", _AuditQueries))
						throw new Exception(_UlCnx.LastMessage);
					if (!SetUInt(_BaseCommandSet, "DAYSACTIVITYOVER", _DaysActivityOver))
						throw new Exception(_UlCnx.LastMessage);
					if (!SetBool(_BaseCommandSet, "USE_TIMEZONES", _doUseTimezones))
						throw new Exception(_UlCnx.LastMessage);
					if (!SetBool(_BaseCommandSet, "COMPARE_TO_UL7", _DoCompareToUserLock7Algorithm))
						throw new Exception(_UlCnx.LastMessage);
				}
			}
		}
		/// <summary>
		/// Thin forward to the connection so the deployer lists use the same call shape as other
		/// setters.
		/// </summary>
		private void SetStringList(string command, string propertyName, IList<string> list)
		{
			_UlCnx.SetStringList(command, propertyName, list);
		}
		#endregion
		/// <summary>
		/// The following overloads convert the ServerPropertyList flags to int for the base class
		/// helpers; they add no logic of their own.
		/// </summary>
		private void GetBool(string propertyName, ref bool value, ServerPropertyList propertyList, ServerPropertyList propertyToSet)
		{
			base.GetBool(propertyName, ref value, (int)propertyList, (int)propertyToSet);
		}
		private void GetInt(string propertyName, ref int value, ServerPropertyList propertyList, ServerPropertyList propertyToSet)
		{
			base.GetInt(propertyName, ref value, (int)propertyList, (int)propertyToSet);
		}
		private void SetBool(string propertyName, bool value, ServerPropertyList propertyList, ServerPropertyList propertyToSet)
		{
			base.SetBool(propertyName, value, (int)propertyList, (int)propertyToSet);
		}
		private void SetInt(string propertyName, int value, ServerPropertyList propertyList, ServerPropertyList propertyToSet)
		{
			base.SetInt(propertyName, value, (int)propertyList, (int)propertyToSet);
		}
		private void GetBool(string baseCommand, string propertyName, ref bool value, ServerPropertyList propertyList, ServerPropertyList propertyToSet)
		{
			base.GetBool(baseCommand, propertyName, ref value, (int)propertyList, (int)propertyToSet);
		}
		private void GetInt(string baseCommand, string propertyName, ref int value, ServerPropertyList propertyList, ServerPropertyList propertyToSet)
		{
			base.GetInt(baseCommand, propertyName, ref value, (int)propertyList, (int)propertyToSet);
		}
		private void SetBool(string baseCommand, string propertyName, bool value, ServerPropertyList propertyList, ServerPropertyList propertyToSet)
		{
			base.SetBool(baseCommand, propertyName, value, (int)propertyList, (int)propertyToSet);
		}
		private void SetInt(string baseCommand, string propertyName, int value, ServerPropertyList propertyList, ServerPropertyList propertyToSet)
		{
			base.SetInt(baseCommand, propertyName, value, (int)propertyList, (int)propertyToSet);
		}

		#region Properties

		#region General tab
		#region Properties definition

		/// <summary>
		/// Stays Invalid until GetInfo reads the mode from the connection; the ServerType property
		/// has no setter.
		/// </summary>
		private ServerMode _ServerMode = ServerMode.Invalid;

		[Category("General")]
		public ServerMode ServerType
		{
			get { return _ServerMode; }
		}

		/// <summary>
		/// Starts true, while the DefaultValue attribute below says false; GetInfo replaces it with
		/// the server's value.
		/// </summary>
		private bool _MostRestrictive = true;

		[Category("General")]
		[DefaultValue(false)]
		public bool MostRestrictive
		{
			get { return _MostRestrictive; }
			set { _MostRestrictive = value; }
		}

		/// <summary>
		/// Empty until a non-empty, non-"NULL" mask is read.
		/// </summary>
		private string _LocationMask = string.Empty;

		/// <summary>
		/// Only for primary or stand alone tse
		/// </summary>
		[Category("General")]
		public string LocationMask
		{
			get { return _LocationMask; }
			set { _LocationMask = value; }
		}

		private bool _WakeupWhenNeeded = false;
		[Category("General")]
		public bool WakeupWhenNeeded
		{
			get { return _WakeupWhenNeeded; }
			set { _WakeupWhenNeeded = value; }
		}

		private bool _CarryOverUnusedTimeCount;
		#endregion
		#endregion
		#region Smtp tab
		/// <summary>
		/// Stored unsigned but exposed as int; the casts are unchecked, so setting -1 stores
		/// 4294967295 and reading it back returns -1.
		/// </summary>
		private uint _DaysActivityOver = 30;
		[Category("Advanced")]
		[DefaultValue(30)]
		public int DaysActivityOver
		{
			get { return (int) _DaysActivityOver; }
			set { _DaysActivityOver = (uint) value; }
		}
		
		#region Properties
		private int _SmtpPort;
		[Category("SMTP settings")]
		[DefaultValue(25)]
		public int SmtpPort
		{
			get { return _SmtpPort; }
			set { _SmtpPort = value; }
		}

		private bool _SmtpUseSSL = false;
		[Category("SMTP settings")]
		[DefaultValue(false)]
		public bool SmtpUseSSL
		{
			get { return _SmtpUseSSL; }
			set { _SmtpUseSSL = value; }
		}

		private SmtpAuthentication _SmtpAuthentication;
		[Category("SMTP settings")]
		[DefaultValue(SmtpAuthentication.None)]
		public SmtpAuthentication SmtpAuthentication
		{
			get { return _SmtpAuthentication; }
			set { _SmtpAuthentication = value; }
		}

		/// <summary>
		/// Setting the same value returns early; unlike the password, the account does not set a
		/// change flag and is written on every SMTP save.
		/// </summary>
		private string _SmtpAccount = null;
		[Category("SMTP settings")]
		public string SmtpAccount
		{
			get { return _SmtpAccount; }
			set
			{
				if (_SmtpAccount == value)
				{
					return;
				}
				_SmtpAccount = value;
			}
		}

		private bool _SmtpCredentialsChanged = false;
		private string _SmtpPassword = null;
		[Category("SMTP settings")]
		[PasswordPropertyText(true)]
		public string SmtpPassword
		{
			// The getter returns a fixed mask, not the stored password.
			get { return "********"; }
			set
			{
				// Comparing against the getter means assigning the mask text back, as a property
				// grid does on an unchanged field, is ignored and does not flag a change.
				if (this.SmtpPassword == value)
				{
					return;
				}
				_SmtpCredentialsChanged = true;
				_SmtpPassword = value;
			}
		}
		
		private string _SmtpFrom = string.Empty;
		[Category("SMTP settings")]
		public string SmtpFrom
		{
			get { return _SmtpFrom; }
			set { _SmtpFrom = value; }
		}
		private string _SmtpServer = string.Empty;
		[Category("SMTP settings")]
		public string SmtpServer
		{
			get { return _SmtpServer; }
			set { _SmtpServer = value; }
		}
		#endregion
		#endregion
		#region License tab
		#region Properties definition

		private LicenseUseStatus _LicenseUseStatus;
		private LicenseStatus _LicenseStatus;

		/// <summary>
		/// Gets or sets the software license key.
		/// </summary>
		[Category("License")]
		[DefaultValue("EVAL")]
		public string LicenseKey
		{
			get { return _LicenseKey; }
			set { _LicenseKey = value; }
		}
		private string _LicenseKey = string.Empty;
		
		/// <summary>
		/// Gets the software license expiration date
		/// </summary>
		[Category("License")]
		public DateTime LicenseExpiration
		{
			get { return _LicenseExpiration; }
		}
		private DateTime _LicenseExpiration;

		/// <summary>
		/// Gets the software license maintenance expiration date
		/// </summary>
		[Category("License")]
		public DateTime MaintenanceExpiration
		{
			get { return _MaintenanceExpiration; }
		}
		private DateTime _MaintenanceExpiration;

		/// <summary>
		/// Gets the software license users limitations
		/// </summary>
		[Category("License")]
		public int LicenseMaxUsers
		{
			get { return _LicenseMaxUsers; }
		}
		private int _LicenseMaxUsers = 0;

		/// <summary>
		/// Gets the software license usage status. (Active, Expired or Exceeded)
		/// </summary>
		[Category("License")]
		public LicenseStatus LicenseStatus
		{
			get { return _LicenseStatus; }
		}			
		
		/// <summary>
		/// Gets the software License usage indicator (Normal, Warning or Exceeded).
		/// </summary>
		public LicenseUseStatus LicenseUseStatus
		{
			get { return _LicenseUseStatus; }
		}
		#endregion
		#endregion
		#region Logs tab
		#region Properties definition

		/// <summary>
		/// Gets or sets the logging feature state.
		/// </summary>
		private bool _Logs;
        [DefaultValue(true)]
		[Category("Logs")]
		public bool Logs
		{
			get { return _Logs; }
			set { _Logs = value; }
		}
 
		/// <summary>
		/// Gets or sets the Logs database connection string.
		/// </summary>
		private string _ConnectionString = string.Empty;
		[Category("Logs")]
		public string ConnectionString
		{
			get { return _ConnectionString; }
			set { _ConnectionString = value; }
		}

		/// <summary>
		/// Gets or sets the Database password (supported by Version 9).
		/// </summary>
		private string _DatabasePassword = null;
		/// <summary>
		/// Write-only property; the stored value is read through GetDatabasePassword.
		/// </summary>
		[Category("Logs")]
		[PasswordPropertyText(true)]
		public string DatabasePassword
		{
			set
			{
				if (_DatabasePassword == value)
				{
					return;
				}
				_DatabasePassword = value;
			}
		}

		public string GetDatabasePassword()
		{
			return _DatabasePassword;
		}

		/// <summary>
		/// Gets or sets the Readonly Database password (supported by Version 9).
		/// </summary>
		private string _DatabaseReadOnlyPassword = null;
		[Category("Logs")]
		[PasswordPropertyText(true)]
		public string DatabaseReadOnlyPassword
		{
			set
			{
				if (_DatabaseReadOnlyPassword == value)
				{
					return;
				}
				_DatabaseReadOnlyPassword = value;
			}
		}

		/// <summary>
		/// Gives access to the read-only database password, whose property exposes no getter.
		/// </summary>
		public string GetDatabaseReadonlyPassword()
		{
			return _DatabaseReadOnlyPassword;
		}

		/// <summary>
		/// Gets or sets the Database status.
		/// </summary>
		private bool _DefaultDatabase = true;
        [DefaultValue(true)]
		[Category("Logs")]
		public bool DefaultDatabase
		{
			get { return _DefaultDatabase; }
			set { _DefaultDatabase = value; }
		}      

		/// <summary> 
		/// Gets or sets the ReadOnly Logs database connection string.
		/// </summary>
		private string _ReadOnlyConnectionString;
		public string ReadOnlyConnectionString
		{
			get { return _ReadOnlyConnectionString; }
			set { _ReadOnlyConnectionString = value; }
		}

		/// <summary>
		/// Gets or sets the Gmt logging feature state.
		/// </summary>
		private bool _LogsGmt;
		[Category("Logs")]
        [DefaultValue(false)]
		public bool LogsGmt
		{
			get { return _LogsGmt; }
			set { _LogsGmt = value; }
		}
		#endregion
		#region Monitoring Queue

		/// <summary>
		/// Unsigned storage behind an int property with unchecked casts, as for DaysActivityOver.
		/// </summary>
		private uint _SizeDatabaseQueue = 5120;
		[Category("Advanced")]
		[DefaultValue(5120)]
		public int SizeDataBaseQueue
		{
			get { return (int) _SizeDatabaseQueue; }
			set { _SizeDatabaseQueue = (uint) value; }
		}
		#endregion		
		#endregion
		#region Security tab
		#region Properties definition

		/// <summary>
		/// Gets or sets the defined rights with permissions.
		/// </summary>
		private Permissions _Permissions;
		/// <summary>
		/// Replaced on each security read; RemovePermissionEntry and SetSecurityTabProperties work
		/// on this instance.
		/// </summary>
		[Category("Security")]
		public Permissions Permissions
		{
			get { return _Permissions; }
			set { _Permissions = value; }
		}

		private bool _AuditNotifications = false;
		[Category("Security")]
		[DefaultValue(false)]
		public bool AuditNotifications
		{
			get { return _AuditNotifications; }
			set { _AuditNotifications = value; }
		}

		private string _AuditRecipient = string.Empty;
		[Category("Security")]
		public string AuditRecipient
		{
			get { return _AuditRecipient; }
			set { _AuditRecipient = value; }
		}

		#endregion
		#region Admin account

		/// <summary>
		/// Changing the account, domain or password sets _AdminCredentialsChanged, which makes
		/// SetAdminAccountTabProperties verify and send all three together.
		/// </summary>
		private string _AdminAccount = null;
		[Category("Admin account")]
		public string AdminAccount
		{
			get { return _AdminAccount; }
			set
			{
				if (_AdminAccount == value)
				{
					return;
				}
				_AdminCredentialsChanged = true;
				_AdminAccount = value;
			}
		}

		private string _AdminDomain = null;
		[Category("Admin account")]
		public string AdminDomain
		{
			get { return _AdminDomain; }
			set
			{
				if (_AdminDomain == value)
				{
					return;
				}
				_AdminCredentialsChanged = true;
				_AdminDomain = value;
			}
		}

		/// <summary>
		/// Set by any of the three admin setters and cleared only by a successful
		/// SetAdminAccountTabProperties.
		/// </summary>
		private bool _AdminCredentialsChanged = false;
		private string _AdminPassword = null;
		[Category("Admin account")]
		[PasswordPropertyText(true)]
		public string AdminPassword
		{
			// Returns a mask; the password itself is held only in _AdminPassword for sending.
			get { return "********"; }
			set
			{
				// As with SmtpPassword, assigning the mask text is ignored.
				if (this.AdminPassword == value)
				{
					return;
				}
				_AdminCredentialsChanged = true;
				_AdminPassword = value;
			}
		}

		#endregion
		#endregion
		#region Terminal Server tab
		#region Properties definition

		/// <summary>
		/// The five terminal-server fields map to bits of the single TSAGENTCFG value.
		/// </summary>
		private bool _TsProtectConsole;
		[Category("Standalone terminal server")]
		[DefaultValue(true)]
		public bool TsProtectConsole
		{
			get { return _TsProtectConsole; }
			set { _TsProtectConsole = value; }
		}

		private bool _TsDisplayErrors = false;
		[Category("Standalone terminal server")]
		[DefaultValue(false)]
		public bool TsDisplayErrors
		{
			get { return _TsDisplayErrors; }
			set { _TsDisplayErrors = value; }
		}

		private bool _TsDisableRefusedConnections = false;
		[Category("Standalone terminal server")]
		[DefaultValue(false)]
		public bool TsDisableRefusedConnections
		{
			get { return _TsDisableRefusedConnections; }
			set { _TsDisableRefusedConnections = value; }
		}

		private bool _TsScreenSaverAsLock = false;
		[Category("Standalone terminal server")]
		[DefaultValue(false)]
		public bool TsScreenSaverAsLock
		{
			get { return _TsScreenSaverAsLock; }
			set { _TsScreenSaverAsLock = value; }
		}

		private JoinMode _TsJoinMode;
		[Category("Standalone terminal server")]
		[DefaultValue(JoinMode.Always)]
		public JoinMode TsJoinMode
		{
			get { return _TsJoinMode; }
			set { _TsJoinMode = value; }
		}

		#endregion
		#endregion
		#region Synchronisation

		#region Properties definition
		/// <summary>
		/// Size and timeout are editable; _LastSync and _SyncLogSize are filled only by
		/// GetSynchronisationTabProperties and have no setters.
		/// </summary>
		private int _SyncSize;
		private int _SyncTimeout;
		private DateTime _LastSync;
		private int _SyncLogSize;

		[Category("Synchronization")]
		public string SyncServer
		{
			get { return _SyncServer; }
			set { _SyncServer = value; }
		}
		private string _SyncServer = string.Empty;

		[Category("Synchronization")]
		[DefaultValue(0)]
		public int SyncSize
		{
			get { return _SyncSize; }
			set { _SyncSize = value; }
		}

		[Category("Synchronization")]
		[DefaultValue(0)]
		public int SyncTimeout
		{
			get { return _SyncTimeout; }
			set { _SyncTimeout = value; }
		}

		[Category("Synchronization")]
		public DateTime LastSync
		{
			get { return _LastSync; }
		}

		[Category("Synchronization")]
		[DefaultValue(0)]
		public int SyncLogSize
		{
			get { return _SyncLogSize; }
		}

		#endregion
		#endregion
		#region User status
		#region Properties definition

		private bool _LogoffExceedingSessions = false;
		[Category("General")]
		[DefaultValue(false)]
		public bool LogoffExceedingSessions
		{
			get { return _LogoffExceedingSessions; }
			set { _LogoffExceedingSessions = value; }
		}

		private ExceedingSessionsOrder _ExceedingSessionsOrder;
		[Category("General")]
		[DefaultValue(ExceedingSessionsOrder.OldestFirst)]
		public ExceedingSessionsOrder ExceedingSessionsOrder
		{
			get { return _ExceedingSessionsOrder; }
			set { _ExceedingSessionsOrder = value; }
		}

		[Category("General")]
		[DefaultValue(false)]
		public bool CarryOverUnusedTimeCount
		{
			get { return _CarryOverUnusedTimeCount; }
			set { _CarryOverUnusedTimeCount = value; }
		}

		private int _TimeQuotasLogoffCountdown;
		[Category("General")]
		[DefaultValue(1)]
		public int TimeQuotasLogoffCountdown
		{
			get { return _TimeQuotasLogoffCountdown; }
			set { _TimeQuotasLogoffCountdown = value; }
		}

		/// <summary>
		/// Read-only value filled by GetGeneralTabProperties; nothing writes it back.
		/// </summary>
		private int _locationMapCount = 0;
		/// <summary>
		/// Gets the number of different locations in load balance network table.
		/// </summary>
		[Category("General")]
		public int LocationMapCount
		{
			get { return _locationMapCount; }
		}

		private string _ServiceVersion = string.Empty;
		/// <summary>
		/// Gets the service version.
		/// </summary>
		[Category("General")]
		public string ServiceVersion
		{
			get { return _ServiceVersion; }
		}


		/// <summary>
		/// Read-only, filled from PROTECTEDZONE; null until read.
		/// </summary>
		private string _ProtectedZone;
		[Category("General")]
		public string ProtectedZone
		{
			get { return _ProtectedZone; }
		}

		#endregion


		private bool _AuditQueries = false;
		[Category("Advanced")]
		[DefaultValue(false)]
		public bool AuditQueries
		{
			get { return _AuditQueries; }
			set { _AuditQueries = value; }
		}

		[DefaultValue(false)]
		[Category("Advanced")]
		private bool _doUseTimezones = false;

		public bool UseTimezones
		{
			get { return _doUseTimezones; }
			set { _doUseTimezones = value; }
		}

		/// <summary>
		/// Gets or sets the status of simple status report with users
		/// </summary>
		private bool _AllowSimpleReportWithUsers = false;
        [DefaultValue(false)]
		[Category("Advanced")]
		public bool AllowSimpleReportWithUsers
		{
			get { return _AllowSimpleReportWithUsers; }
			set { _AllowSimpleReportWithUsers = value; }
		}

		/// <summary>
		/// The list instance is kept for the object's lifetime, since GetAdvancedProperties fills
		/// it by reference.
		/// </summary>
		private List<string> _NotCountedComputers = new List<string>();
		[Category("Advanced")]
		public string[] NotCountedComputers
		{
			// Returns a copy, so changing the returned array does not alter the cached list.
			get { return _NotCountedComputers.ToArray(); }
			set
			{
				_NotCountedComputers.Clear();
				// Assigning null makes List.AddRange throw ArgumentNullException after the list
				// was already cleared.
				_NotCountedComputers.AddRange(value);
			}
		}

		private int _MaxRunningLogoffThreads = 50;
		[Category("Advanced")]
		[DefaultValue(50)]
		public int MaxRunningLogoffThreads
		{
			get { return _MaxRunningLogoffThreads; }
			set { _MaxRunningLogoffThreads = value; }
		}

		private bool _NoPing = false;
		[Category("Advanced")]
		[DefaultValue(false)]
		public bool NoPing
		{
			get { return _NoPing; }
			set { _NoPing = value; }
		}

		private bool _CheckIpConflict = false;
		[Category("Advanced")]
		[DefaultValue(false)]
		public bool CheckIpConflict
		{
			get { return _CheckIpConflict; }
			set { _CheckIpConflict = value; }
		}

		private int _AdSearchLevel = 2;
		[Category("Advanced")]
		[DefaultValue(2)]
		public int AdSearchLevel
		{
			get { return _AdSearchLevel; }
			set { _AdSearchLevel = value; }
		}

		/// <summary>
		/// The initial value is -1, matching its DefaultValue attribute.
		/// </summary>
		private int _UnavailableTimeForRemove = -1;

		[Category("Advanced")]
		[DefaultValue(-1)]
		public int UnavailableTimeForRemove
		{
			get { return _UnavailableTimeForRemove; }
			set { _UnavailableTimeForRemove = value; }
		}

		private bool _RemovePreviousUnavailable = false;
		[Category("Advanced")]
		[DefaultValue(false)]
		public bool RemovePreviousUnavailable
		{
			get { return _RemovePreviousUnavailable; }
			set { _RemovePreviousUnavailable = value; }
		}

		private int _WaitBetweenCheck = 500;
		[Category("Advanced")]
		[DefaultValue(500)]
		public int WaitBetweenCheck
		{
			get { return _WaitBetweenCheck; }
			set { _WaitBetweenCheck = value; }
		}

		private int _NetBIOSInterface = 0;
		[Category("Advanced")]
		[DefaultValue(0)]
		public int NetBIOSInterface
		{
			get { return _NetBIOSInterface; }
			set { _NetBIOSInterface = value; }
		}

		private bool _DeployFQDN = false;
		[Category("Advanced")]
		[DefaultValue(false)]
		public bool DeployFQDN
		{
			get { return _DeployFQDN; }
			set { _DeployFQDN = value; }
		}

		private bool _DeadLockDetection = false;
		[Category("Advanced")]
		[DefaultValue(false)]
		public bool DeadLockDetection
		{
			get { return _DeadLockDetection; }
			set { _DeadLockDetection = value; }
		}

		private bool _IgnoreContraintViolations = false;
		[Category("Advanced")]
		[DefaultValue(false)]
		public bool IgnoreContraintViolations
		{
			get { return _IgnoreContraintViolations; }
			set { _IgnoreContraintViolations = value; }
		}

		private int _NbUsersPerPacket = 5000;
		[Category("Advanced")]
		[DefaultValue(5000)]
		public int NbUsersPerPacket
		{
			get { return _NbUsersPerPacket; }
			set { _NbUsersPerPacket = value; }
		}

		private bool _DisableLoadBooster = false;
		[Category("Advanced")]
		[DefaultValue(false)]
		public bool DisableLoadBooster
		{
			get { return _DisableLoadBooster; }
			set { _DisableLoadBooster = value; }
		}

		private int _LogoffWaitInterval = 1000;
		[Category("Advanced")]
		[DefaultValue(1000)]
		public int LogoffWaitInterval
		{
			get { return _LogoffWaitInterval; }
			set { _LogoffWaitInterval = value; }
		}

		private bool _VdiMode = false;
		[Category("Advanced")]
		[DefaultValue(false)]
		public bool VdiMode
		{
			get { return _VdiMode; }
			set { _VdiMode = value; }
		}

		private bool _UseFqdn = true;
		[Category("Advanced")]
		[DefaultValue(true)]
		public bool UseFqdn
		{
			get { return _UseFqdn; }
			set { _UseFqdn = value; }
		}

		private bool _DoCompareToUserLock7Algorithm = false;

		#region Deployer

		/// <summary>
		/// The deployer arrays are null until GetAdvancedProperties fills them on a version 8 or
		/// later server.
		/// </summary>
		private string[] _IncludedComputers;
		[Category("Advanced")]
		public string[] IncludedComputers
		{
			get { return _IncludedComputers; }
			set { _IncludedComputers = value; }
		}

		private string[] _ExcludedComputers;
		[Category("Advanced")]
		public string[] ExcludedComputers
		{
			get { return _ExcludedComputers; }
			set { _ExcludedComputers = value; }
		}


		private string[] _ExcludedAutoComputers;
		[Category("Advanced")]
		public string[] ExcludedAutoComputers
		{
			get { return _ExcludedAutoComputers; }
			set { _ExcludedAutoComputers = value; }
		}


		#endregion
		[Category("Advanced")]
		[DefaultValue(false)]
		public bool DoCompareToUserLock7Algorithm
		{
			get { return _DoCompareToUserLock7Algorithm; }
			set { _DoCompareToUserLock7Algorithm = value; }
		}

		#endregion

		#endregion

		#region Methods
		#region Public Methods
		private bool _ChangeStatusImpersonation;
		public bool ChangeStatusImpersonation
		{
			get { return _ChangeStatusImpersonation; }
			set { _ChangeStatusImpersonation = value;
			}
		}

		private bool _ChangeStatusPublicPrivateIAP;
		public bool ChangeStatusPublicPrivateIAP
		{
			get { return _ChangeStatusPublicPrivateIAP; }
			set { _ChangeStatusPublicPrivateIAP = value;
			}
		}

		/// <summary>
		/// Starts at -1 and is read or written only on version 9 servers.
		/// </summary>
		private int _ConcurrentInitialAccessPointsLimit = -1;
		[Category("User status")]
		public int ConcurrentInitialAccessPointsLimit
		{
			get { return _ConcurrentInitialAccessPointsLimit; }
			set { _ConcurrentInitialAccessPointsLimit = value; }
		}

		private uint _InactivePeriod = 15;
		[Category("User status")]
		public uint InactivePeriod
		{
			get { return _InactivePeriod; }
			set { _InactivePeriod = value; }
		}

		private uint _InactivityThreshold = 15;
		[Category("User status")]
		public uint InactivityThreshold
		{
			get { return _InactivityThreshold; }
			set { _InactivityThreshold = value; }
		}

		/// <summary>
		/// Null until GetUserStatusTabProperties runs on version 8 or later, and
		/// SetUserStatusTabProperties serializes it directly.
		/// </summary>
		private CustomSessionLimits _CustomSessionLimits;
		[Category("User status")]
		public CustomSessionLimits CustomSessionLimits
		{
			get { return _CustomSessionLimits; }
			set { _CustomSessionLimits = value; }
		}

		private uint _DeniedLogonsByUl = 5;
		[Category("User status")]
		public uint DeniedLogonsByUl
		{
			get { return _DeniedLogonsByUl; }
			set { _DeniedLogonsByUl = value; }
		}

		private uint _DeniedLogonsByUlPeriod = 30;
		[Category("User status")]
		public uint DeniedLogonsByUlPeriod
		{
			get { return _DeniedLogonsByUlPeriod; }
			set { _DeniedLogonsByUlPeriod = value; }
		}

		private uint _DeniedLogonsByWnd = 5;
		[Category("User status")]
		public uint DeniedLogonsByWnd
		{
			get { return _DeniedLogonsByWnd; }
			set { _DeniedLogonsByWnd = value; }
		}

		private uint _DeniedLogonsByWndPeriod = 30;
		[Category("User status")]
		public uint DeniedLogonsByWndPeriod
		{
			get { return _DeniedLogonsByWndPeriod; }
			set { _DeniedLogonsByWndPeriod = value; }
		}

		private string _PopupRecipient = string.Empty;
		[Category("User status")]
		public string PopupRecipient
		{
			get { return _PopupRecipient; }
			set { _PopupRecipient = value; }
		}

		private Notifications _PopupNotifications;
		[Category("User status")]
		public Notifications PopupNotifications
		{
			get { return _PopupNotifications; }
			set { _PopupNotifications = value; }
		}

		private string _EmailRecipient = string.Empty;
		[Category("User status")]
		public string EmailRecipient
		{
			get { return _EmailRecipient; }
			set { _EmailRecipient = value; }
		}

		private Notifications _EmailNotifications;

		[Category("User status")]
		public Notifications EmailNotifications
		{
			get { return _EmailNotifications; }
			set { _EmailNotifications = value; }
		}

		#endregion
		#region Remove methods
		/// <summary>
		/// Remove an entry from the permissions list
		/// </summary>
		/// <param name="accountName">Account name</param>
		/// <returns>True if an entry was deleted from the list</returns>
		public bool RemovePermissionEntry(string accountName)
		{
			// Finds the first entry whose AccountName equals the argument by case-sensitive string
			// comparison and stops there, so duplicate account entries need one call each.
			Permission foundPermission = null;
			foreach (Permission permission in _Permissions)
			{
				if (permission.AccountName == accountName)
				{
					foundPermission = permission;
					break;
				}
			}
			// An unknown name leaves the list unchanged and returns false.
			if (foundPermission == null)
			{
				return false;
			}
			else
			{
				return _Permissions.Remove(foundPermission);
			}
		}
		#endregion
		#endregion

		
	}
}
