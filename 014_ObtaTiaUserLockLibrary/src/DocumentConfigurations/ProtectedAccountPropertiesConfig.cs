/*
 * Builds the property sheet for one or more protected accounts of a UserLock server and, for a
 * single user account, the block and unblock actions. The selected list is the property object
 * given to the sections and is written back account by account on save. HideSections trims pages
 * by selection size, rights, server command set version and account state, and records whether
 * Information stays. Block or unblock items appear only for a single account once Information was
 * removed. The bool and string variants only ask through dialogs, while the event handlers also
 * call the server.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount;
using ObtaTia.UserLockLibrary.Forms;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
	/// <summary>
	///  Represents tab options for Protected Account
	/// </summary>
	internal class ProtectedAccountPropertiesConfig : ServerItemConfigBase
	{
		/// <summary>
		/// True with the read-only protected accounts right but not the full one; it removes the
		/// Information page and is passed negated to the block and unblock items.
		/// </summary>
		private readonly bool _PermissionReadOnly;
		/// <summary>
		/// Cleared by HideSections when Information is removed; RefreshActionsPanel builds block or
		/// unblock items only while it is false, so before HideSections runs none are built.
		/// </summary>
		private bool _InformationSectionVisible = true;
		private List<ProtectedAccount> _SelectedProtectedAccounts;
		/// <summary>
		/// Set only by the parameterless OnBlockUser after a confirmed dialog, keeping the chosen
		/// options for the caller to read.
		/// </summary>
		public bool CloseAllSessionsAfterBlocking = false;
		public bool PermanentPAToCreate = false;

		public ProtectedAccountPropertiesConfig(UserLockServer userLockServer, List<ProtectedAccount> selectedProtectedAccounts)
			: base(userLockServer)
		{
			_SelectedProtectedAccounts = selectedProtectedAccounts;
			// Example: three accounts give "{PropertiesFor} 3 {Accounts}"; a single non-temporary
			// account leaves the third slot empty, so the name ends with a space.
			if (_SelectedProtectedAccounts.Count == 1)
				_DisplayName = string.Format("{0} {1} {2}", Resources.PropertiesFor, _SelectedProtectedAccounts[0].DisplayAccountName, _SelectedProtectedAccounts[0].IsTemporary ? Resources.temporary : "");
			else
				_DisplayName = string.Format("{0} {1} {2}", Resources.PropertiesFor, _SelectedProtectedAccounts.Count, Resources.Accounts);

			_PermissionReadOnly = _ServerConnection.IsAllowed(UserLockRights.ProtectedAccountsRO) && !_ServerConnection.IsAllowed(UserLockRights.ProtectedAccounts);
		}

		protected override void AddPages()
		{
			AddPage("Information", Resources.Information, typeof(InformationSection));
			AddPage("Temporary", Resources.Type, typeof(TemporarySection));
			AddPage("General", Resources.General, typeof(ProtectedAccountGeneralSection));
			AddPage("Notifications", Resources.Notifications, typeof(NotificationsSection));
			AddPage("Workstations", Resources.WorkstationRestrictions, typeof(WorkstationsSection));
			AddPage("Hours", Resources.HourRestrictions, typeof(HoursSection));
			AddPage("TimeQuotas", Resources.TimeQuotasRestrictions, typeof(TimeQuotasSection));
			AddPage("Group", Resources.Group, typeof(GroupSection));
		}

		public override void HideSections()
		{
			// temporary server account
			if (_SelectedProtectedAccounts.Count > 1)
				RemovePage("Temporary");

			// Information stays only for one selected account locked by UserLock, on a server with
			// command set major version 9 or above, for a user with full rights.
			if (UserLockServer.ServerCommandSetVersion.Major < 9 || _PermissionReadOnly
				|| _SelectedProtectedAccounts.Count > 1 || !_SelectedProtectedAccounts[0].IsLockedByUserlock)
			{
				RemovePage("Information");
				_InformationSectionVisible = false;
			}

			//Delete group section in case one or more selected accounts are users
			foreach (ProtectedAccount protectedAccount in _SelectedProtectedAccounts)
			{
				// Any user in the selection removes Group, so that page stays only when no
				// selected account is a user.
				if (protectedAccount.IsUser)
					RemovePage("Group");

				//Delete temporary section if none of the selected accounts are a temporary one.
				if (!protectedAccount.IsTemporary)
				{
					// A non-temporary account keeps Temporary only if some server account's
					// Identifier contains its name plus "_Temporary_", e.g. "Sales_Temporary_" for
					// "Sales"; one failing account removes the page for the whole selection.
					ProtectedAccount account = _UserLockServer.ProtectedAccounts.Find(f => f.Identifier.Contains(protectedAccount.AccountName + "_Temporary_"));

					if (account == null)
						RemovePage("Temporary");
				}
			}
		}

		public override DocumentForm GetDocumentForm()
		{
			PropertyForm propertyForm = new PropertyForm();
			return propertyForm;
		}

		/// <summary>
		/// Represents the object to show on property page(s) of this node.
		/// This object will be send to all sections on the property page to show informations.
		/// </summary>
		public override object PropertyObject
		{
			get { return _SelectedProtectedAccounts; }
		}

		public object NewPropertyObject {
			set
			{
				// Replaces the list used by PropertyObject, SaveProperties and the action methods;
				// a value that is not a List<ProtectedAccount> throws InvalidCastException.
				_SelectedProtectedAccounts = (List<ProtectedAccount>) value;
			}
		}

		public override void SaveProperties()
		{
			foreach (ProtectedAccount protectedAccount in _SelectedProtectedAccounts)
			{
				protectedAccount.SetInfo();
			}
		}

		public override string InternalName => $"UserLock/{_UserLockServer.ServerName}/ProtectedAccounts/{ShortInternalName}";

		public string ShortInternalName
		{
			get
			{
				// One account gives its Identifier; several give their AccountName values each
				// followed by a comma, e.g. "A,B,"; an empty list gives an empty string.
				if (_SelectedProtectedAccounts.Count == 1)
					return _SelectedProtectedAccounts[0].Identifier;

				StringBuilder shortInternalName = new StringBuilder();
				foreach (ProtectedAccount protectedAccount in _SelectedProtectedAccounts)
				{
					shortInternalName.Append(protectedAccount.AccountName);
					shortInternalName.Append(",");
				}
				return shortInternalName.ToString();
			}
		}

		public void DisplayProperties(ProtectedAccount protectedAccount)
		{
			protectedAccount.GetInfo();
			List<ProtectedAccount> selectedProtectedAccount = new List<ProtectedAccount>();
			selectedProtectedAccount.Add(protectedAccount);
			DisplayPropertySheet(new ProtectedAccountPropertiesConfig(_UserLockServer, selectedProtectedAccount));
		}

		public override List<ActionMenuItem> GetActionMenuItems()
		{
			// Per-user actions need command set major version 9 or above and exactly one selected
			// account that is a user; any other case uses the base menu.
			if (UserLockServer.ServerCommandSetVersion.Major >= 9 && _SelectedProtectedAccounts != null && _SelectedProtectedAccounts.Count == 1 && _SelectedProtectedAccounts[0].IsUser)
				return RefreshActionsPanel();
			else
				return base.GetActionMenuItems();
		}

		/// <summary>
		/// Mark current Protected Account as Blocked
		/// </summary>
		public void OnBlockUser(object sender, EventArgs e)
		{
			try
			{
				if (_SelectedProtectedAccounts.Count == 1)
				{
					var blockUserAction = new BlockUserActionForm(_SelectedProtectedAccounts[0]);
					if (blockUserAction.ShowDialog(Global.MainForm) == System.Windows.Forms.DialogResult.OK)
					{
						// Only a confirmed dialog that sets the account to blocked reaches the
						// server; OK with blocking left off does nothing.
						if (blockUserAction.NewIsLockedByUserlock)
						{
							UserLockServer.BlockAUser(_SelectedProtectedAccounts[0].Name, blockUserAction.NewPermanentPAToCreate, blockUserAction.NewLockedByUserlockMsg, blockUserAction.NewCloseAllSessions);
							RefreshActionsPanel();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Global.DisplayException(ex);
			}
		}

		/// <summary>
		/// Mark current Protected Account as Not Blocked
		/// </summary>
		public void OnUnblockUser(object sender, EventArgs e)
		{
			try
			{
				if (_SelectedProtectedAccounts.Count == 1 && _SelectedProtectedAccounts[0].IsLockedByUserlock)
				{
					UnblockUserActionForm unblockUserAction = new UnblockUserActionForm(_SelectedProtectedAccounts[0]);
					if (unblockUserAction.ShowDialog(Global.MainForm) == System.Windows.Forms.DialogResult.OK)
					{
						UserLockServer.UnblockAUser(_SelectedProtectedAccounts[0].Name);
						RefreshActionsPanel();
					}
				}
			}
			catch (Exception ex)
			{
				Global.DisplayException(ex);
			}
		}

		private List<ActionMenuItem> RefreshActionsPanel()
		{
			DevExpress.XtraNavBar.NavBarGroup panel = ActionPanelHelper.GetAddActionGroup(Resources.Actions);

			int? group = null;
			// Keeps the index of the last entry whose caption equals "actions" ignoring case, and
			// clears its links so earlier block or unblock links are not left beside the new ones.
			for (int i = 0; i < panel.Collection.Count; i++)
			{
				if (string.Compare(panel.Collection[i].Caption, "actions", true) == 0)
					group = i;
			}

			if (group != null)
				panel.Collection[group.Value].ItemLinks.Clear();

			List<ActionMenuItem> actionMenuItems = new List<ActionMenuItem>();

			// Outside this case the returned list is empty, though the matched group was already
			// cleared.
			if (_SelectedProtectedAccounts.Count == 1 && !_InformationSectionVisible)
			{
				if ((_SelectedProtectedAccounts[0]).IsLockedByUserlock)
					actionMenuItems.Add(new ActionMenuItem("UnblockUser", Resources.UnblockUser, OnUnblockUser, OnUnblockUser, -1, !_PermissionReadOnly));
				else
					actionMenuItems.Add(new ActionMenuItem("BlockUser", Resources.BlockUser, OnBlockUser, OnBlockUser, -1, !_PermissionReadOnly));

				PrepareConfigActions(panel, actionMenuItems);
			}

			return actionMenuItems;
		}

		/// <summary>
		/// Asks whether to block the current Protected Account and returns its new blocked status
		/// </summary>
		public bool OnBlockUser()
		{
			// On cancel, or when more than one account is selected, the first account's current
			// status is returned and the option fields keep their earlier values.
			if (_SelectedProtectedAccounts.Count == 1)
			{
				var blockUserAction = new BlockUserActionForm(_SelectedProtectedAccounts[0]);
				if (blockUserAction.ShowDialog(Global.MainForm) == System.Windows.Forms.DialogResult.OK)
				{
					// keep the chosen blocking options
					CloseAllSessionsAfterBlocking = blockUserAction.NewCloseAllSessions;
					PermanentPAToCreate = blockUserAction.NewPermanentPAToCreate;
					return blockUserAction.NewIsLockedByUserlock;
				}
			}
			return _SelectedProtectedAccounts[0].IsLockedByUserlock;
		}

		/// <summary>
		/// Edit Blocked reason
		/// </summary>
		public string OnEditMessage(string message)
		{
			if (_SelectedProtectedAccounts.Count == 1)
			{
				var blockUserAction = new BlockUserActionForm(_SelectedProtectedAccounts[0]);
				if (!string.IsNullOrWhiteSpace(message))
				{
					blockUserAction.NewLockedByUserlockMsg = message;
				}
				if (blockUserAction.ShowDialog(Global.MainForm) == System.Windows.Forms.DialogResult.OK)
				{
					return blockUserAction.NewLockedByUserlockMsg;
				}
			}
			// Returns an empty string when the dialog is cancelled or the selection is not a
			// single account.
			return "";
		}

		/// <summary>
		/// Asks whether to unblock the current Protected Account and returns its new blocked status
		/// </summary>
		public bool OnUnblockUser()
		{
			// The dialog is shown only for a single account already locked by UserLock; otherwise
			// the first account's current status comes back unchanged.
			if (_SelectedProtectedAccounts.Count == 1 && _SelectedProtectedAccounts[0].IsLockedByUserlock)
			{
				UnblockUserActionForm unblockUserAction = new UnblockUserActionForm(_SelectedProtectedAccounts[0]);
				if (unblockUserAction.ShowDialog(Global.MainForm) == System.Windows.Forms.DialogResult.OK)
				{
					return unblockUserAction.NewIsLockedByUserlock;
				}
			}
			return _SelectedProtectedAccounts[0].IsLockedByUserlock;
		}
	}
}
