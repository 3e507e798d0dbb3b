/*
 * Dialog that lets a user block a protected account with a message and a session action. The
 * account constructor loads the account's current state into the New* properties and sets the
 * dialog up in one of two modes: read-only when the account is already blocked, editable
 * otherwise. UpdateButtons enables OK from the account state, the radio choice and the message
 * text. The OK click copies the user's choices back into the New* properties.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Forms
{
	public partial class BlockUserActionForm : BaseForm
	{
		UserLockServer _UserLockServer;
		ProtectedAccount _ProtectedAccount;
		/// <summary>
		/// True only when the account's name has no non-temporary protected account on its server;
		/// set in the not-blocked branch and read on OK.
		/// </summary>
		bool _NeedToCreatePermanentPA;

		public bool NewIsLockedByUserlock { get; set; }
		public string NewLockedByUserlockMsg { get; set; }
		public bool NewCloseAllSessions { get; set; }
		public bool NewPermanentPAToCreate { get; set; }

		public BlockUserActionForm()
		{
			InitializeComponent();
		}
		public BlockUserActionForm(ProtectedAccount protectedAccount)
		{
			InitializeComponent();
			InitWithAProtectedAccount(protectedAccount);
		}

		#region Form Methods
		private void InitWithAProtectedAccount(ProtectedAccount protectedAccount)
		{
			var bactiveOrPendingTempo = false;
			PaAdditionalInfo paadInfo = null;

			_ProtectedAccount = protectedAccount;
			if (_ProtectedAccount != null)
			{
				_ProtectedAccount.GetInfo();
				_UserLockServer = _ProtectedAccount.UserLockServer;
				this.NewIsLockedByUserlock = _ProtectedAccount.IsLockedByUserlock;
				this.NewLockedByUserlockMsg = _ProtectedAccount.LockedByUserlockMsg;
				this.NewCloseAllSessions = false;
				this.NewPermanentPAToCreate = true;

				// The dialog is set up only when the account is found on its server by identifier;
				// otherwise the controls keep their designer state.
				if (_UserLockServer.ProtectedAccounts.FindAccount(_ProtectedAccount.Identifier) != null)
				{
					this.Title = (_ProtectedAccount.FullName);

					this.memoEditMessage.Text = this.NewLockedByUserlockMsg;
					this.DisplayCheckBoxPermanent(false);
					if (this.NewIsLockedByUserlock)		// user already blocked
					{
						this.Text = (Resources.BlockedUser);
						this.checkEditCloseAllSessions.Enabled = false;
						this.checkEditWaitingSignout.Enabled = false;

						this.simpleButtonOk.Text = (Resources.OK);
						this.groupControlActionSessions.Visible = false;

						// For an already blocked account the session group is hidden and the
						// height reduced by that group's height.
						this.Size = new System.Drawing.Size(this.Width, 371 - this.groupControlActionSessions.Height);
					}
					else		// user not blocked
					{
						//check if a permanent PA exist
						var liste = _UserLockServer.ProtectedAccounts.FindAll(p => p.AccountName == _ProtectedAccount.Name && !p.IsTemporary);
						// A null or empty result both mean no permanent account exists.
						_NeedToCreatePermanentPA = liste == null || liste.Count == 0;

						// if not, check if a active or pending tempo exist for the same userName
						if (_NeedToCreatePermanentPA)
						{
							liste = _UserLockServer.ProtectedAccounts.FindAll(p => p.AccountName == _ProtectedAccount.Name && p.IsTemporary);
							foreach (var pa in liste)
							{
								paadInfo = new PaAdditionalInfo(_UserLockServer, pa);
								// Only an ActiveTempo entry shows the Permanent row; the first one
								// found ends the search.
								if (paadInfo.Type == PaAdditionalInfo.AccountType.ActiveTempo)
								{
									bactiveOrPendingTempo = true;
									DisplayCheckBoxPermanent(true);
									break;
								}
							}
						}

						_ProtectedAccount.UserLockServer.Properties.GetInfo();
						this.Text = (Resources.BlockAUser);
						this.checkEditCloseAllSessions.Enabled = true;
						// Waiting for signout can't be chosen when the server is set to log off
						// exceeding sessions.
						this.checkEditWaitingSignout.Enabled = !_ProtectedAccount.UserLockServer.Properties.LogoffExceedingSessions;

						this.simpleButtonOk.Text = (Resources.Block);
						this.groupControlActionSessions.Visible = (true);

						// The extra 25 pixels make room for the Permanent row when it is shown.
						this.Size = new System.Drawing.Size(this.Width, splitContainer1.Panel1.Height + tableLayoutOption.Location.Y + tableLayoutOption.Height + this.panelControl1.Height + (bactiveOrPendingTempo ? 25 : 0));
					}

					UpdateButtons();
				}
			}
		}

		/// <summary>
		/// Shows row 1 of tableLayoutOption at 26 pixels, or hides it by giving it zero height.
		/// </summary>
		private void DisplayCheckBoxPermanent(bool bdisplay)
		{
			this.tableLayoutOption.RowStyles[1].SizeType = bdisplay ? System.Windows.Forms.SizeType.Absolute : System.Windows.Forms.SizeType.Percent;
			this.tableLayoutOption.RowStyles[1].Height = bdisplay ? 26F : 0;
		}
		#endregion Form Methods

		#region Events methods
		private void BlockUserActionForm_Load(object sender, EventArgs e)
		{
			// Runs again on load, so a message set on the property after construction still
			// reaches the editor.
			this.memoEditMessage.Text = this.NewLockedByUserlockMsg;
		}
		private void CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateButtons();
		}
		private void UpdateButtons()
		{
			// A blocked account can always confirm. Otherwise OK needs one radio checked and a
			// message, e.g. CloseAllSessions checked with empty text leaves OK disabled.
			if (_ProtectedAccount != null && _ProtectedAccount.IsLockedByUserlock)
				this.simpleButtonOk.Enabled = true;
			else
				this.simpleButtonOk.Enabled = (this.checkEditCloseAllSessions.Checked || this.checkEditWaitingSignout.Checked) && !string.IsNullOrEmpty(this.memoEditMessage.Text);
			this.simpleButtonOk.TabStop = false;
		}
		private void memoEditMessage_EditValueChanged(object sender, EventArgs e)
		{
			this.UpdateButtons();
		}
		private void simpleButtonOk_Click(object sender, EventArgs e)
		{

			this.NewIsLockedByUserlock = true;
			this.NewLockedByUserlockMsg = this.memoEditMessage.Text;
			this.NewCloseAllSessions = this.checkEditCloseAllSessions.Checked;
			// The designer leaves the checkbox checked, so this is true by default whenever no
			// permanent account exists.
			this.NewPermanentPAToCreate = _NeedToCreatePermanentPA && this.checkBoxPermanent.Checked;
		}
		private void memoEditMessage_KeyDown(object sender, KeyEventArgs e)
		{
			MemoEdit memoEdit = sender as MemoEdit;

			// Return always appends a new line at the end of the text, not at the caret, then
			// moves the caret to the end and swallows the key.
			if (e.KeyData == Keys.Return)
			{
				string s = string.Empty;
				if (memoEdit.EditValue != null)
					s = memoEdit.EditValue.ToString();

				memoEdit.EditValue = string.Format("{0}{1}", s, Environment.NewLine);

				memoEdit.SelectionStart = memoEdit.Text.Length;
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}
		private void labelControlTemporary_Click(object sender, EventArgs e)
		{
			this.checkBoxPermanent.Checked = !this.checkBoxPermanent.Checked;
		}
        #endregion Events methods
    }
}
