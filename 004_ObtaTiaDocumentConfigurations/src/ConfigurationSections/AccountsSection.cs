/*
 * Edits a list of domain, account and password rows in a DevExpress tree list. The rows come from
 * and go back to the Connection password store, not to the XML node passed in. LoadConfig asks
 * Connection to load its passwords, fetches them, and appends one row for each. Adding, editing,
 * deleting, clearing and reordering change only the rows. SaveConfig then rebuilds the account
 * list from the rows in their display order and hands it to Connection.SetPasswords.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.Wizards;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.Forms;
using ObtaTia.DocumentConfigurations.Properties;
using NativeLibrary;
using DevExpress.LookAndFeel;
using DevExpress.XtraReports.Native;


namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    [ToolboxItem(false)]
    public partial class AccountsSection : ConfigurationSection
    {
        public AccountsSection()
        {
            InitializeComponent();
            // With the list still empty, this first call disables Delete, Clear, Edit, Up and
            // Down.
            UpdateButtonsState();
            _IsReady = false;
        }

        public override void LoadConfig(XmlNode xmlConfiguration)
        {
            // LoadPasswords runs before GetPasswords so the fetched list reflects the store. Each
            // account becomes a top-level row, since parent -1 means no parent. Its values are in
            // column order: Domain, Account, Password.
            Connection.LoadPasswords();
            List<Connection.Account> accounts = Connection.GetPasswords();
            foreach (Connection.Account account in accounts)
            {
                AccountsList.AppendNode(new object[]{account.Domain, account.AccountName, account.Password}, -1);
            }
        }

        public override void SaveConfig(XmlNode xmlConfiguration)
        {
            // The rows are read top to bottom, so the saved order is the order set with Up and
            // Down. Values are taken as display text by field name.
            List<Connection.Account> accounts = new List<Connection.Account>();
            foreach (TreeListNode treeListNode in AccountsList.Nodes)
            {
                // The Account constructor takes password, account name, then domain, which is the
                // reverse of the column order.
                accounts.Add(
                    new Connection.Account(treeListNode.GetDisplayText("Password"), 
                        treeListNode.GetDisplayText("Account"),
                        treeListNode.GetDisplayText("Domain")));
            }
            Connection.SetPasswords(accounts);
        }

        private void AddNewAccount()
        {
            var newAccountDialog = new AccountForm();
            newAccountDialog.Text = Resources.NewAccountInfo;
            // A row is appended only when the dialog returns OK, so cancelling leaves the list
            // unchanged.
            if (newAccountDialog.ShowDialog() == DialogResult.OK)
            {
                AccountsList.AppendNode(
                    new object[]
                    {
                        newAccountDialog.Domain,
                        newAccountDialog.AccountName,
                        newAccountDialog.Password
                    }, -1);
            }
        }

        private static void ChangeAccount(TreeListNode treeListNode)
        {
            // This AccountForm constructor takes account, domain, then password. The row is
            // rewritten only on OK.
            var accountEditor =
                new AccountForm(
                    treeListNode.GetDisplayText("Account"),
                    treeListNode.GetDisplayText("Domain"),
                    treeListNode.GetDisplayText("Password"));
            if (accountEditor.ShowDialog() == DialogResult.OK)
            {
                treeListNode.SetValue("Account", accountEditor.AccountName);
                treeListNode.SetValue("Domain", accountEditor.Domain);
                treeListNode.SetValue("Password", accountEditor.Password);
            }
        }



        private void AccountsList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = AccountsList.CalcHitInfo(e.Location);
            if (hitInfo.Node != null)
            {
                ChangeAccount(hitInfo.Node);
                return;
            }
            // A double-click on a row edits that row. A double-click elsewhere adds a new account,
            // except on a BehindColumn hit, which does nothing.
            if (hitInfo.HitInfoType != HitInfoType.BehindColumn)
                AddNewAccount();
        }

        private void AccountsList_MouseClick(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = AccountsList.CalcHitInfo(e.Location);
            // Clicking outside every row drops the selection, so the refresh below disables Edit,
            // Delete, Up and Down.
            if (hitInfo.Node == null)
                AccountsList.Selection.Clear();
            UpdateButtonsState();
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            AddNewAccount();
        }

        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            ChangeAccount(AccountsList.FocusedNode);
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            // The selection is copied first so that removing nodes does not change the collection
            // being walked.
            TreeListNode[] selectedNodes = new TreeListNode[AccountsList.Selection.Count];
            for (int i = 0; i < AccountsList.Selection.Count; i++)
                selectedNodes[i] = AccountsList.Selection[i];
            foreach (TreeListNode treeListNode in selectedNodes)
                AccountsList.Nodes.Remove(treeListNode);
        }

        private void ButtonClear_Click(object sender, EventArgs e)
        {
            AccountsList.Nodes.Clear();
        }

        /// <summary>
        /// Edit, Up and Down need exactly one selected row. Delete needs at least one, and Clear
        /// needs at least one row. This runs only on focus change, mouse-up and mouse click, not
        /// after Add, Delete or Clear.
        /// </summary>
        private void UpdateButtonsState()
        {
            ButtonDelete.Enabled = AccountsList.Selection.Count > 0;
            ButtonClear.Enabled = AccountsList.Nodes.Count > 0;
            ButtonEdit.Enabled = AccountsList.Selection.Count == 1;
            simpleButtonUp.Enabled = AccountsList.Selection.Count == 1;
            simpleButtonDown.Enabled = AccountsList.Selection.Count == 1;
        }

        private void AccountsList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            UpdateButtonsState();
        }

        private void AccountsList_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateButtonsState();
        }

        private void simpleButtonUp_Click(object sender, EventArgs e)
        {
            // The row takes its previous sibling's index, pushing that sibling down one. For
            // example, a row at index 2 moves to 1 and the old row 1 becomes 2. The first row
            // returns without moving.
            TreeListNode node = AccountsList.Selection[0];
            if (node.PrevNode == null)
                return;
            int nodeIndex = AccountsList.GetNodeIndex(node.PrevNode);
            AccountsList.SetNodeIndex(node, nodeIndex);
        }

        private void simpleButtonDown_Click(object sender, EventArgs e)
        {
            // The row takes its next sibling's index, pushing that sibling up one. For example, a
            // row at index 1 moves to 2. The last row returns without moving.
            TreeListNode node = AccountsList.Selection[0];
            if (node.NextNode == null)
                return;
            int nodeIndex = AccountsList.GetNodeIndex(node.NextNode);
            AccountsList.SetNodeIndex(node, nodeIndex);
        }
    }
}
