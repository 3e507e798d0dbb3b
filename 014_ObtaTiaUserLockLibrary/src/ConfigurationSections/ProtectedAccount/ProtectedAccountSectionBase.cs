using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    /// <summary>
    /// Provides support for using a protected account in a property section.
    /// </summary>
    public class ProtectedAccountSectionBase : DocumentLibrary.ConfigurationControls.PropertySection
    {
        #region Members

        /// <summary>
        /// The dictionaries passed to the methods below keep one pending state per original item,
        /// held as the key. A null value means the item is unchanged. A value that is the key
        /// itself means the item was added. A value equal to the passed new value means the item
        /// was deleted. Any other value is the replacement for an edit.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an instance of the ProtectedAccountSectionBase.
        /// </summary>
        public ProtectedAccountSectionBase()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods -> Overrided

        /// <summary>
        ///  Represents the new data row from the selected Protected Item. 
        /// </summary>
        /// <param name="protectedItem">A Protected Item from which a new data row is taken.</param>
        /// <param name="dataRow">A data row to display this Protected Item in the DataGrid.</param>
        /// <returns>New Protected Item in Data Row.</returns>
        public virtual DataRow GetNewRow(ProtectedItem protectedItem, DataRow dataRow)
        {
            // The base returns the row unchanged, so the grid shows empty rows until a subclass
            // fills in the columns from the item.
            return dataRow;
        }

        /// <summary>
        /// Represents the new Protected Item from the selected data row. 
        /// </summary>
        /// <param name="dataRow">A data row from which a new Protected item is taken.</param>
        /// <param name="type">The type of the Protected item.</param>
        /// <returns>New Protected Item from Data Row.</returns>
        public virtual ProtectedItem GetEditRow(DataRow dataRow, Type type)
        {
            // The base returns null. Delete and multi-edit pass this result straight into lookups
            // that read its Name, so a subclass used with them has to return an item here.
            return null;
        }

        /// <summary>
        /// Verifies if a Protected Item Update exists in the Dictionary Key.
        /// </summary>
        /// <param name="protectedItemRef">A Protected Item Reference.</param>
        /// <param name="protectedItemUpdate">A Protected Item to update.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <returns>The Key of the Dictionary if Key exists, otherwise null.</returns>
        public virtual ProtectedItem VerifDictionaryKey(ProtectedItem protectedItemRef, ProtectedItem protectedItemUpdate, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary)
        {
            // The base returns null, so add and update detect duplicates only through
            // GetDictionaryKey. A subclass can report a conflicting key by its own rule.
            return null;
        }

        /// <summary>
        /// Updates Add, Edit, Delete buttons and DataGrid.
        /// </summary>
        public virtual void UpdateButtons()
        {
        }

        #endregion

        #region Methods -> Protected

        /// <summary>
        /// Represents the list of Protected Accounts.
        /// </summary>
        /// <param name="propertyObject">A property of Protected Account.</param>
        /// <returns>List of Protected Accounts.</returns>
        protected IList GetProtectedAccountIList(object propertyObject)
        {
            // Throws InvalidCastException unless the object is exactly a List of ProtectedAccount.
            // The ArrayList is a new list holding the same account references.
            var protectedAccounts = (List<UserLockLibrary.ProtectedAccount>)propertyObject;
            IList newList = new ArrayList();

            foreach (UserLockLibrary.ProtectedAccount protectedAccount in protectedAccounts)
            {
                newList.Add(protectedAccount);
            }
            return newList;
        }

        /// <summary>
        /// Updates the Dictionary and the DataGrid to display the selected items of the Protected Account 
        /// </summary>
        /// <param name="protectedAccounts">A list of Protected Accounts.</param>
        /// <param name="propertyName">A name of the Protected Account.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="dataTable">A data table.</param>
        /// <param name="gridControl">A Data Grid Control.</param>
        protected void InitDataGrid(List<UserLockLibrary.ProtectedAccount> protectedAccounts, string propertyName, ref Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, DataTable dataTable, GridControl gridControl)
        {
            string[] propertiesName = { propertyName };
            InitDataGrid(protectedAccounts, propertiesName, ref protectedItemDictionary, dataTable, gridControl);
        }

        /// <summary>
        /// Updates the Dictionary and the DataGrid to display the selected items of the Protected Account 
        /// </summary>
        /// <param name="protectedAccounts">A list of Protected Accounts.</param>
        /// <param name="propertiesName">A list of property names of the Protected Accounts.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="dataTable">A data table.</param>
        /// <param name="gridControl">A Data Grid Control.</param>
        protected void InitDataGrid(List<UserLockLibrary.ProtectedAccount> protectedAccounts, string[] propertiesName, ref Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, DataTable dataTable, GridControl gridControl)
        {
            // Setting the dictionary to null makes the first DisplayProtectedItemInDataTable call
            // create a fresh one. No state survives from an earlier load.
            dataTable.Rows.Clear();
            protectedItemDictionary = null;
            foreach (UserLockLibrary.ProtectedAccount protectedAccount in protectedAccounts)
            {
                foreach (string protectedItemString in propertiesName)
                {
                    // Each name must be a public property of the account whose value implements
                    // IList. Otherwise GetProperty returns null or the cast fails. IndexOf gives
                    // the first position, so only the first account seeds the dictionary.
                    DisplayProtectedItemInDataTable(((IList)protectedAccount.GetType().GetProperty(protectedItemString).GetValue(protectedAccount, null)), protectedAccounts.IndexOf(protectedAccount), ref protectedItemDictionary, dataTable);
                }
            }
            // Only items common to every selected account survive. For example, accounts holding
            // {x, y} and {y, z} show a single row, y.
            foreach (ProtectedItem protectedItem in protectedItemDictionary.Keys)
            {
                dataTable.Rows.Add(GetNewRow(protectedItem, dataTable.NewRow()));
            }
            gridControl.DataSource = dataTable;
        }

        /// <summary>
        /// Displays the Protected Item in the Data Table by comparing it with the stored Dictionary.
        /// </summary>
        /// <param name="itemsList">A list of items.</param>
        /// <param name="indexOfProtectedAccounts">A index from the Protected Accounts.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="dataTable">A data table.</param>
        protected void DisplayProtectedItemInDataTable(IList itemsList, int indexOfProtectedAccounts, ref Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, DataTable dataTable)
        {
            // The first account seeds the dictionary with every item marked unchanged. With
            // several property names, each list of that account is added. Add throws if an equal
            // key is already present.
            if (protectedItemDictionary == null || indexOfProtectedAccounts == 0)
            {
                if (protectedItemDictionary == null)
                {
                    protectedItemDictionary = new Dictionary<ProtectedItem, ProtectedItem>();
                }
                foreach (ProtectedItem item in itemsList)
                {
                    protectedItemDictionary.Add(item, null);
                }
            }
            else if (itemsList.Count != 0 || protectedItemDictionary.Count != 0 || indexOfProtectedAccounts != 0)
            {
                // Keys are removed while iterating, so the loop runs over a copy. Removing from a
                // Dictionary during its own enumeration throws.
                IDictionary<ProtectedItem, ProtectedItem> protectedItemDictionaryTMP = new Dictionary<ProtectedItem, ProtectedItem>(protectedItemDictionary);
                foreach (KeyValuePair<ProtectedItem, ProtectedItem> item in protectedItemDictionaryTMP)
                {
                    bool isMatchFound = false;
                    bool isGroup = true;

                    foreach (ProtectedItem block in itemsList)
                    {
                        // Only items of the key's exact type are compared with IsEqual. Any item
                        // of another type marks the list as mixed.
                        if (block.GetType() == item.Key.GetType())
                        {
                            if (block.IsEqual(item.Key))
                            {
                                isMatchFound = true;
                                break;
                            }
                        }
                        else
                        {
                            isGroup = false;
                        }
                    }

                    if (isMatchFound == false)
                    {
                        // A key is dropped only when this list is homogeneous and its indexer type
                        // equals the key's type. This way a list of one item type never prunes
                        // keys that came from a property of another type.
                        if (isGroup && ((System.Reflection.PropertyInfo)itemsList.GetType().GetDefaultMembers()[0]).PropertyType == item.Key.GetType())
                        {
                            protectedItemDictionary.Remove(item.Key);
                        }
                    }
                }
            }
            else
            {
                protectedItemDictionary.Clear();
            }
        }

        /// <summary>
        /// Applies the Data Grid by updating the Protected Accounts.
        /// </summary>
        /// <param name="protectedAccounts">A Protected Accounts to update.</param>
        /// <param name="propertyName">A name of Protected Account.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="newProtectedItem">A new Protected Item to ad to selected properties.</param>
        protected void ApplyDataGrid(List<UserLockLibrary.ProtectedAccount> protectedAccounts, string propertyName, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, object newProtectedItem)
        {
            List<UserLockLibrary.ProtectedAccount> protectedAccountsList = protectedAccounts;
            string[] propertyNames = { propertyName };

            ApplyDataGrid(protectedAccountsList, propertyNames, protectedItemDictionary, new object[] { newProtectedItem });
        }

        /// <summary>
        /// Applies the Data Grid by updating the Protected Accounts.
        /// </summary>
        /// <param name="protectedAccounts">A Protected Accounts to update.</param>
        /// <param name="propertiesName">A list of properties name from the Protected Account.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="newProtectedItems">A list of Protected Accounts to apply a new mode.</param>
        protected void ApplyDataGrid(List<UserLockLibrary.ProtectedAccount> protectedAccounts, string[] propertiesName, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, object[] newProtectedItems)
        {
            IList protectedItems;
            foreach (UserLockLibrary.ProtectedAccount protectedAccount in protectedAccounts)
            {
                foreach (string protectedItemString in propertiesName)
                {
                    // The list is edited and then written back through the property setter, so the
                    // account sees the change even if the getter returned a copy. Every pending
                    // change goes to every account and every named property.
                    protectedItems = SetProtectedItemInProtectedAccount(((IList)protectedAccount.GetType().GetProperty(protectedItemString).GetValue(protectedAccount, null)), protectedItemDictionary, newProtectedItems);
                    protectedAccount.GetType().GetProperty(protectedItemString).SetValue(protectedAccount, protectedItems, null);
                }
            }
            {
                // Edits and deletions are collected first, because the dictionary is rekeyed in
                // the next loop. Added entries (value is the key) and unchanged entries stay as
                // they are.
                IDictionary<ProtectedItem, ProtectedItem> protectedItemDictionaryTMP = new Dictionary<ProtectedItem, ProtectedItem>();
                foreach (KeyValuePair<ProtectedItem, ProtectedItem> item in protectedItemDictionary)
                {
                    if (item.Value != item.Key && item.Value != null)
                    {
                        protectedItemDictionaryTMP[item.Key] = item.Value;
                    }
                }
                foreach (KeyValuePair<ProtectedItem, ProtectedItem> item in protectedItemDictionaryTMP)
                {
                    // After applying, an edited item becomes a plain unchanged key under its new
                    // value, and a deleted item disappears. Repeating the apply then changes
                    // nothing.
                    protectedItemDictionary.Remove(item.Key);
                    foreach (ProtectedItem newProtectedItem in newProtectedItems)
                    {
                        if (!(item.Value.GetType() == newProtectedItem.GetType() && item.Value.IsEqual(newProtectedItem)))
                        {
                            protectedItemDictionary[item.Value] = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Represents the list of Protected Accounts in which selected items are added or removed. 
        /// </summary>
        /// <param name="itemsList">A list of selected objects.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="newProtectedItems">A list of Protected Accounts to apply a new mode.</param>
        protected IList SetProtectedItemInProtectedAccount(IList itemsList, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, object[] newProtectedItems)
        {
            foreach (KeyValuePair<ProtectedItem, ProtectedItem> item in protectedItemDictionary)
            {
                // Null values are unchanged items and need nothing written.
                if (item.Value != null)
                {
                    foreach (ProtectedItem newProtectedItem in newProtectedItems)
                    {
                        // A change is written only to the list whose element type matches both the
                        // key and the marker. With several markers, an entry is applied once per
                        // marker of its type.
                        if (item.Key.GetType() == newProtectedItem.GetType() && ((System.Reflection.PropertyInfo)itemsList.GetType().GetDefaultMembers()[0]).PropertyType == item.Key.GetType())
                        {
                            itemsList = UpdateProtectedAccountIList(itemsList, item, newProtectedItem);
                        }
                    }
                }
            }
            return itemsList;
        }

        /// <summary>
        /// Updates the Protected Account Items.
        /// </summary>
        /// <param name="itemsList">A list of Protected Items.</param>
        /// <param name="item">A Protected Item.</param>
        /// <param name="protectedItem">A new Protected Item to apply.</param>
        /// <returns>Represents the updated Items List.</returns>
        protected IList UpdateProtectedAccountIList(IList itemsList, KeyValuePair<ProtectedItem, ProtectedItem> item, ProtectedItem protectedItem)
        {
            // A value equal to the marker means the item was deleted.
            if (item.Value.IsEqual(protectedItem))
            {
                // IndexOf uses Equals. When this account's list does not hold the same object, the
                // first item that IsEqual the key is removed instead.
                int index = itemsList.IndexOf(item.Key);
                if (index == -1)
                {
                    // The loop runs over a copy because removing from the list being enumerated
                    // throws. The copy's index is still valid, since nothing was removed before
                    // the break.
                    IList clone = new ArrayList(itemsList);
                    foreach (ProtectedItem protectedItemAdd in clone)
                    {
                        if (protectedItemAdd.IsEqual(item.Key))
                        {
                            itemsList.RemoveAt(clone.IndexOf(protectedItemAdd));
                            break;
                        }
                    }
                }
                else
                {
                    itemsList.Remove(item.Key);
                }
            }
            else if (item.Key.IsEqual(item.Value))
            {
                // An added item is applied to each account. The IsEqual lookup keeps it from being
                // added twice to an account that already has it.
                if (!ContainsEqualItem(itemsList, item.Value))
                {
                    itemsList.Add(item.Value);
                }
            }
            else
            {
                if (!item.Value.IsEqual(protectedItem) && !item.Key.IsEqual(item.Value))
                {
                    // An edit replaces the original at the same index, so the account keeps its
                    // item order.
                    int result = itemsList.IndexOf(item.Key);

                    if (result != -1)
                    {
                        itemsList.Remove(item.Key);
                        itemsList.Insert(result, item.Value);
                    }
                    else
                    {
                        bool check = false;
                        IList itemsListTMP = new ArrayList(itemsList);
                        foreach (ProtectedItem protectedItemAdd in itemsListTMP)
                        {
                            if (protectedItemAdd.IsEqual(item.Key))
                            {
                                // The index found in the copy matches the real list, because the
                                // list is unchanged until this assignment.
                                itemsList[itemsListTMP.IndexOf(protectedItemAdd)] = item.Value;
                                check = true;
                                break;
                            }
                        }
                        if (!check)
                        {
                            // An account that never had the original item still receives the
                            // edited value, appended at the end.
                            itemsList.Add(item.Value);
                        }
                    }
                }
            }
            return itemsList;
        }

        /// <summary>
        /// Returns true if the list holds an item of the same type that IsEqual the given item.
        /// </summary>
        private static bool ContainsEqualItem(IList itemsList, ProtectedItem protectedItem)
        {
            foreach (ProtectedItem existing in itemsList)
            {
                if (existing.GetType() == protectedItem.GetType() && existing.IsEqual(protectedItem))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the Dictionary Key if it exists.
        /// </summary>
        /// <param name="protectedItem">A Protected Item.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <returns>The Dictionary Key if exists, otherwise null.</returns>
        protected ProtectedItem GetDictionaryKey(ProtectedItem protectedItem, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary)
        {
            // This is a linear scan. A match needs both the same Name and IsEqual, and the first
            // matching key is returned. A null item throws on reading Name.
            foreach (KeyValuePair<ProtectedItem, ProtectedItem> item in protectedItemDictionary)
            {
                if (protectedItem.Name.Equals(item.Key.Name) && protectedItem.IsEqual(item.Key))
                {
                    return item.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the Dictionary Value if it exists.
        /// </summary>
        /// <param name="protectedItem">A Protected Item.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <returns>The Dictionary Key of a Value if exists, otherwise null.</returns>
        protected ProtectedItem GetDictionaryValue(ProtectedItem protectedItem, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary)
        {
            foreach (KeyValuePair<ProtectedItem, ProtectedItem> item in protectedItemDictionary)
            {
                // Looks up an edited row by its displayed value and returns the original key, so
                // the caller can update the right entry.
                if (item.Value != null && protectedItem.Name.Equals(item.Value.Name) && protectedItem.IsEqual(item.Value))
                {
                    return item.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds a new Protected Item in the Data Table if needed.
        /// </summary>
        /// <param name="protectedItemAdd">A Protected Item to add.</param>
        /// <param name="protectedItemDataTable">A Data Table.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="newValue">A new Protected Items value.</param>
        protected void SetAddButtonEdit(ProtectedItem protectedItemAdd, DataTable protectedItemDataTable, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, object newValue)
        {
            ProtectedItem protectedItemGetKey = GetDictionaryKey(protectedItemAdd, protectedItemDictionary);
            ProtectedItem dictionaryKey = VerifDictionaryKey(null, protectedItemAdd, protectedItemDictionary);

            if (protectedItemGetKey == null && dictionaryKey == null)
            {
                // A new item is its own value, which marks it as added.
                protectedItemDictionary.Add(protectedItemAdd, protectedItemAdd);
                protectedItemDataTable.Rows.Add(GetNewRow(protectedItemAdd, protectedItemDataTable.NewRow()));
                IsModified = true;
            }
            else
            {
                try
                {
                    if (protectedItemGetKey != null)
                    {
                        // Re-adding an item whose pending value is the marker undoes its deletion:
                        // the entry goes back to unchanged and its row returns. When the matching
                        // key has no pending change, its value is null. The call then throws, and
                        // the catch below reports the duplicate.
                        if (protectedItemDictionary[protectedItemGetKey].IsEqual((ProtectedItem)newValue))
                        {
                            protectedItemDictionary[protectedItemGetKey] = null;
                            protectedItemDataTable.Rows.Add(GetNewRow(protectedItemAdd, protectedItemDataTable.NewRow()));
                        }
                        else
                        {
                            XtraMessageBox.Show(Resources.ItemAlreadyExists, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (dictionaryKey != null)
                    {
                        // When the subclass hook finds a deleted conflicting key, the new item
                        // becomes that key's replacement.
                        if (protectedItemDictionary[dictionaryKey].IsEqual((ProtectedItem)newValue))
                        {
                            protectedItemDictionary[dictionaryKey] = protectedItemAdd;
                            protectedItemDataTable.Rows.Add(GetNewRow(protectedItemAdd, protectedItemDataTable.NewRow()));
                            IsModified = true;
                        }
                        else
                        {
                            XtraMessageBox.Show(Resources.ItemAlreadyExists, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                catch
                {
                    XtraMessageBox.Show(Resources.ItemAlreadyExists, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Runs on every path, including after a duplicate message.
            UpdateButtons();
        }

        /// <summary>
        /// Updates a Protected Item in the Data Table if needed.
        /// </summary>
        /// <param name="protectedItemRef">A Protected Item Reference.</param>
        /// <param name="protectedItemUpdate">A Protected Item to update.</param>
        /// <param name="dataRow">A Data Row .</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        protected void SetUpdateButtonEdit(ProtectedItem protectedItemRef, ProtectedItem protectedItemUpdate, DataRow dataRow, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary)
        {
            // An edit that leaves the item IsEqual to before records nothing.
            if (!protectedItemRef.IsEqual(protectedItemUpdate))
            {
                ProtectedItem protectedItemGetKey = null;
                protectedItemGetKey = GetDictionaryKey(protectedItemRef, protectedItemDictionary);
                if (protectedItemGetKey == null)
                {
                    // The row may show an already edited value, so the original key is found
                    // through the values.
                    protectedItemRef = GetDictionaryValue(protectedItemRef, protectedItemDictionary);
                }
                ProtectedItem protectedItemGetKeyNew = GetDictionaryKey(protectedItemUpdate, protectedItemDictionary);
                ProtectedItem dictionaryKey = VerifDictionaryKey(protectedItemRef, protectedItemUpdate, protectedItemDictionary);
                if (protectedItemGetKeyNew == null && dictionaryKey == null)
                {
                    // The edit is always stored under the original key. The original item keeps
                    // being the one located in each account's list when changes are applied.
                    protectedItemDictionary[GetDictionaryKey(protectedItemRef, protectedItemDictionary)] = protectedItemUpdate;
                    // The returned row only replaces the local parameter. The grid sees the change
                    // only through what GetNewRow writes into the passed row.
                    dataRow = GetNewRow(protectedItemUpdate, dataRow);
                    IsModified = true;
                }
                else
                {
                    try
                    {
                        if (protectedItemGetKeyNew != null)
                        {
                            // Editing an item into one that exists as a key with a changed or
                            // deleted state restores that key to unchanged and shows it in this
                            // row, while the row's original key takes over that previous state.
                            // A key with no pending change has a null value; the call then
                            // throws and the catch reports the duplicate.
                            if (!protectedItemDictionary[protectedItemGetKeyNew].IsEqual(protectedItemUpdate))
                            {
                                ProtectedItem previousValue = protectedItemDictionary[protectedItemGetKeyNew];
                                protectedItemDictionary[GetDictionaryKey(protectedItemRef, protectedItemDictionary)] = previousValue;
                                protectedItemDictionary[protectedItemGetKeyNew] = null;
                                IsModified = true;
                                dataRow = GetNewRow(protectedItemGetKeyNew, dataRow);
                            }
                            else
                            {
                                XtraMessageBox.Show(Resources.ItemAlreadyExists, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else if (dictionaryKey != null)
                        {
                            if (!protectedItemDictionary[dictionaryKey].IsEqual(protectedItemUpdate))
                            {
                                protectedItemDictionary[dictionaryKey] = protectedItemUpdate;
                                dataRow = GetNewRow(dictionaryKey, dataRow);
                            }
                            else
                            {
                                XtraMessageBox.Show(Resources.ItemAlreadyExists, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    catch
                    {
                        XtraMessageBox.Show(Resources.ItemAlreadyExists, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the Protected Item in the Dictionary and Data Table.
        /// </summary>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="protectedItemDataTable">A Data Table.</param>
        /// <param name="newValue">A new Protected Items Value.</param>
        protected void ClearAllProtectedItem(Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, DataTable protectedItemDataTable, object newValue)
        {
            ClearAllProtectedItem(protectedItemDictionary, protectedItemDataTable, new object[] { newValue });
        }

        /// <summary>
        /// Clears the Protected Item in the Dictionary and Data Table.
        /// </summary>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="protectedItemDataTable">A Data Table.</param>
        /// <param name="newValue">A list of new Protected Items Value.</param>
        protected void ClearAllProtectedItem(Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, DataTable protectedItemDataTable, object[] newValue)
        {
            // Setting a value through the indexer while enumerating the dictionary throws on this
            // framework, so the loop runs over a copy.
            IDictionary<ProtectedItem, ProtectedItem> protectedItemDictionaryTMP = new Dictionary<ProtectedItem, ProtectedItem>(protectedItemDictionary);
            foreach (KeyValuePair<ProtectedItem, ProtectedItem> item in protectedItemDictionaryTMP)
            {
                foreach (var newProtectedItem in newValue)
                {
                    if (item.Key.GetType() == newProtectedItem.GetType())
                    {
                        // Every key of a marker's type is marked deleted, including added items.
                        // Keys of other types keep their state, but all rows are cleared from the
                        // table.
                        protectedItemDictionary[item.Key] = (ProtectedItem)newProtectedItem;
                    }
                }
            }
            protectedItemDataTable.Rows.Clear();
            IsModified = true;
            UpdateButtons();
        }

        /// <summary>
        /// Deletes the Protected Item and clears it in the Dictionary and Data Table.
        /// </summary>
        /// <param name="gridView">A Grid View.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="newValue">A new Protected Items Value.</param>
        /// <param name="dataTable">A Data Table.</param>
        protected void DeleteProtectedItem(GridView gridView, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, object newValue, DataTable dataTable)
        {
            DeleteProtectedItem(gridView, protectedItemDictionary, new object[] { newValue }, dataTable);
        }

        /// <summary>
        /// Deletes the Protected Item and clears it in the Dictionary and Data Table.
        /// </summary>
        /// <param name="gridView">A Grid View.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="newValue">A list of new Protected Items Value.</param>
        /// <param name="dataTable">A Data Table.</param>
        protected void DeleteProtectedItem(GridView gridView, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, object[] newValue, DataTable dataTable)
        {
            int[] selectedRows = gridView.GetSelectedRows();
            // Rows are removed from last to first. Removing a row shifts the handles of rows after
            // it, so the earlier handles stay valid.
            for (int i = selectedRows.Length - 1; 0 <= i; i--)
            {
                // The item type is taken from the first marker, so a grid with several marker
                // types rebuilds every row as that type.
                ProtectedItem protectedItem = GetEditRow(gridView.GetDataRow(selectedRows[i]), newValue[0].GetType());
                ProtectedItem protectedItemGetKey = GetDictionaryKey(protectedItem, protectedItemDictionary);
                if (protectedItemGetKey == null)
                {
                    protectedItemGetKey = GetDictionaryValue(protectedItem, protectedItemDictionary);
                }
                foreach (var newValueTmp in newValue)
                {
                    // Every selected row must map to a key or a value. Otherwise the lookup is
                    // null and this call throws before the row is removed.
                    if (protectedItemGetKey.GetType() == newValueTmp.GetType())
                    {
                        protectedItemDictionary[protectedItemGetKey] = (ProtectedItem)newValueTmp;
                    }
                }
                dataTable.Rows.Remove(gridView.GetDataRow(selectedRows[i]));
                IsModified = true;
            }
            UpdateButtons();
        }

        /// <summary>
        /// Represents the multiple edit of a Protected Item.
        /// </summary>
        /// <param name="selectedRows">Represents the selected rows of Grid View.</param>
        /// <param name="type">A Protected Item type.</param>
        /// <param name="protectedItemDictionary">A Protected Item Dictionary.</param>
        /// <param name="gridView">A Grid View.</param>
        protected void MultipleEditProtectedItem(int[] selectedRows, Type type, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary, GridView gridView)
        {
            List<ProtectedItem> protectedItemNew = new List<ProtectedItem>();
            List<ProtectedItem> protectedItemList = new List<ProtectedItem>();
            List<DataRow> dataRow = new List<DataRow>();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                dataRow.Add(gridView.GetDataRow(selectedRows[i]));
                // GetEditRow is called twice, so the originals stay apart from the list the form
                // edits whenever GetEditRow builds a new item per call.
                protectedItemNew.Add(GetEditRow(dataRow[i], type));
                protectedItemList.Add(GetEditRow(dataRow[i], type));
            }
            Forms.NameForm nameForm = new Forms.NameForm(protectedItemList)
                                          {
                                              Text = Resources.ChangeSessionTypes
                                          };
            if (nameForm.ShowDialog() == DialogResult.OK)
            {
                int i = 0;
                // Results are paired with rows by position. The form must return the items in the
                // same order and with no more entries than rows selected.
                foreach (var protectedItem in nameForm.ProtectedItemList)
                {
                    SetUpdateButtonEdit(protectedItemNew[i], protectedItem, dataRow[i], protectedItemDictionary);
                    i++;
                }
            }
        }

        #endregion

        #region Methods -> Protect-> Clean up

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is the designer container. It is disposed only on an explicit Dispose,
            // not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Protected Account User Control initialization.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
