/*
 * Lets the user pick a combination of SessionType flags through a drop-down editor whose popup
 * holds a checked list and OK/Cancel buttons. The constructor fills the list with translated enum
 * names and builds a text-to-value map, which ItemToSessionType uses to turn a list item back into
 * its flag. Each click in the list runs UpdateCheckboxItemsState once, keeping the items at
 * indexes 0 and 1 and the combined Workstation|Terminal item consistent with the others. On
 * accept, QueryResultValue ORs the checked items into the edit's value; on cancel, CloseUp
 * rebuilds the checks from the last accepted value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ObtaTia.UserLockLibrary.Controls
{
    public class SessionTypeControl : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private LabelControl labelControlSessionTypes;

        /// <summary>
        /// Maps each translated name back to its enum value, for every value including Interactive,
        /// which is mapped but not listed. If two values translate to the same text, the later one
        /// overwrites the earlier.
        /// </summary>
        private SortedList<String, SessionType> _TextToSessionType = new SortedList<string, SessionType>();

        public SessionTypeControl()
        {
            InitializeComponent();
            // Items are gathered here first so All can be placed by position before the list
            // control receives them.
            List<CheckedListBoxItem> lItems = new List<CheckedListBoxItem>();

            String sTemp;
            foreach (SessionType typeVar in Enum.GetValues(typeof(SessionType)))
            {
                sTemp = EnumTranlater.Translate(typeVar);
                _TextToSessionType[sTemp] = typeVar;
                if (typeVar == SessionType.All)
                {
                    // Puts All at index 1 whatever the enum order, which the case 1 branch of
                    // UpdateCheckboxItemsState relies on. List.Insert at 1 needs at least one item
                    // to be in the list already.
                    lItems.Insert(1, new CheckedListBoxItem(value: sTemp));
                    continue;
                }

                //NonAuthorithied is not shown in the list
                if (typeVar == SessionType.Interactive) 
                    continue;

                lItems.Add(new CheckedListBoxItem(value: sTemp));
            }

            checkedListBoxControlSessionType.Items.AddRange(lItems.ToArray());
        }

        /// <summary>
        /// Looks the item up by its display text. On a miss, TryGetValue writes the enum's zero
        /// value, so the None initialiser does not survive the call.
        /// </summary>
        private SessionType ItemToSessionType(CheckedListBoxItem item)
        {
            SessionType result = SessionType.None;
            _TextToSessionType.TryGetValue(item.Value.ToString(), out result);
            return result;
        }

        /// <summary>
        /// Get ORs the flags of items whose state is exactly Checked, so an Indeterminate combined
        /// item adds nothing; with nothing checked it returns None.
        /// </summary>
        public SessionType SessionTypeSelectedItems
        {
            get
            {
                SessionType result = SessionType.None;
                foreach(CheckedListBoxItem item in checkedListBoxControlSessionType.Items)
                {
                    if (item.CheckState == CheckState.Checked)
                        result |= ItemToSessionType(item);
                }

                return result;
            }

            set
            {
                // First pass: checks the item that maps to None and clears the rest, so items
                // whose flags are not fully contained in value end up unchecked.
                foreach (CheckedListBoxItem item in checkedListBoxControlSessionType.Items)
                    item.CheckState = ItemToSessionType(item) == SessionType.None ? CheckState.Checked : CheckState.Unchecked;

                SessionType itemType;
                foreach (CheckedListBoxItem item in checkedListBoxControlSessionType.Items)
                {
                    itemType = ItemToSessionType(item);
                    if (itemType != SessionType.None)
                    {
                        // An item is checked only when all its bits are in value. Example: value
                        // Workstation checks the Workstation item but not the Workstation|Terminal
                        // item, since value & (Workstation|Terminal) is only Workstation.
                        if ((value & itemType) == itemType)
                            item.CheckState = CheckState.Checked;
                    }
                    else
                        item.CheckState = value == SessionType.None ? CheckState.Checked : CheckState.Unchecked;
                }

                // Keeps the editor's value in step with the checks; assigning it raises the
                // editor's EditValueChanged.
                popupContainerEditSessionType.EditValue = value;
                
            }
        }

        /// <summary>
        /// Counts only items in the Checked state; Indeterminate items are not counted.
        /// </summary>
        public int CheckedItemsCount
        {
            get
            {
                int iResult = 0;
                foreach (CheckedListBoxItem item in checkedListBoxControlSessionType.Items)
                {
                    if (item.CheckState == CheckState.Checked)
                        iResult++;
                }

                return iResult;
            }
        }

        /// <summary>
        /// Subscribers are attached directly to the inner editor's event, so the sender they
        /// receive is the PopupContainerEdit, not this control.
        /// </summary>
        public event EventHandler EditValueChanged
        {
            add{popupContainerEditSessionType.EditValueChanged += value;}
            remove{popupContainerEditSessionType.EditValueChanged -= value;}
        }

        private void SessionTypeControl_Load(object sender, EventArgs e)
        {
            // With nothing checked on load, the selection defaults to Workstation|Terminal, which
            // also checks the Workstation and Terminal items through the setter's bit test.
            if (CheckedItemsCount == 0)
                SessionTypeSelectedItems = SessionType.Workstation | SessionType.Terminal;

            popupContainerEditSessionType.EditValue = SessionTypeSelectedItems;
        }

        /// <summary>
        /// The buttons are children of the popup container, so Parent reaches it and OwnerEdit
        /// reaches the editor. ClosePopup accepts the selection, and CancelPopup discards it,
        /// leading to CloseUp with AcceptValue false.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            (((Control)sender).Parent as PopupContainerControl).OwnerEdit.ClosePopup();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            (((Control)sender).Parent as PopupContainerControl).OwnerEdit.CancelPopup();
        }

        private void popupContainerEditSessionType_CloseUp(object sender, CloseUpEventArgs e)
        {
            //DevExpress this close up in edited coode (set item.State).They set item state unsetted and don't update SessionTypeControl.CheckedItemsCount
            if (!e.AcceptValue)
            {
                // Clears every check so the setter below starts from a blank list.
                for (int i=0; i< checkedListBoxControlSessionType.Items.Count; i++)
                    checkedListBoxControlSessionType.SetItemCheckState(i, CheckState.Unchecked);

                // EditValue still holds the last accepted SessionType, because QueryResultValue
                // runs only on accept.
                SessionTypeSelectedItems = (SessionType)((PopupContainerEdit)sender).EditValue;

                for (int i = 0; i < checkedListBoxControlSessionType.Items.Count; i++)
                {
                    // Replays the consistency rules for every item that shares bits with the
                    // restored value, so the combined and special items get their proper states
                    // again.
                    if (((SessionType)((PopupContainerEdit)sender).EditValue & ItemToSessionType(checkedListBoxControlSessionType.Items[i])) != SessionType.None)
                        UpdateCheckboxItemsState(i);
                }



            }
        }

        /// <summary>
        /// Runs when the popup is accepted; the checked flags become the editor's new value.
        /// </summary>
        private void popupContainerEditSessionType_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            e.Value = SessionTypeSelectedItems;
        }

        private void popupContainerEditSessionType_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
        {
            // The text is built from the current checks, not from EditValue.
            e.DisplayText = EnumTranlater.Translate(SessionTypeSelectedItems);
        }

        /// <summary>
        /// Set on each list click and cleared before UpdateCheckboxItemsState runs, so ItemCheck
        /// events raised by the SetItemCheckState calls inside the update are ignored until the
        /// next click.
        /// </summary>
        private bool _ItemClick = true;
        private void checkedListBoxControlSessionType_Click(object sender, EventArgs e)
        {
            _ItemClick = true;
        }

        private void checkedListBoxControlSessionType_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if(_ItemClick)
            {
                _ItemClick = false;
                UpdateCheckboxItemsState(e.Index);
            }
        }

        /// <summary>
        /// Treats the item states it reads as already including the clicked change. The items
        /// mapping to None and All are only recorded; every other item is counted, with
        /// Indeterminate counted as checked.
        /// </summary>
        private void UpdateCheckboxItemsState(int indexItem)
        {
            int CheckedItemCount = 0;
            int NonCheckedItemCount = 0;
            CheckState CheckedAll = CheckState.Checked;
            CheckState CheckedNotAuthoorized = CheckState.Checked;

            int indexAccessCheckTypeExcludeAllTypes = -1;
            int indexNonAuthoorized = -1;
            int indexExcludeAnonymous = -1;

            for (int i = 0; i < checkedListBoxControlSessionType.Items.Count; i++)
            {
                switch (ItemToSessionType(checkedListBoxControlSessionType.Items[i]))
                {
                    case SessionType.None:
                        CheckedAll = checkedListBoxControlSessionType.Items[i].CheckState;
                        continue;
                    case SessionType.All:
                        CheckedNotAuthoorized = checkedListBoxControlSessionType.Items[i].CheckState;
                        continue;
                    case SessionType.Workstation | SessionType.Terminal:
                        indexAccessCheckTypeExcludeAllTypes = i;
                        break;
                    case SessionType.Terminal:
                        indexNonAuthoorized = i;
                        break;
                    case SessionType.Workstation:
                        indexExcludeAnonymous = i;
                        break;
                    default:
                        break;

                }

                if (checkedListBoxControlSessionType.Items[i].CheckState != CheckState.Unchecked)
                    CheckedItemCount++;
                else
                    NonCheckedItemCount++;
                
            }


            // Indexes 0 and 1 are taken to be the None and All items; any other index is an
            // ordinary item.
            switch(indexItem)
            {
                case 0:
                    // Checking None, or leaving no other item checked, resets the list to only
                    // None checked. Example: unchecking None when nothing else is checked
                    // re-checks it.
                    if(CheckedAll == CheckState.Checked || CheckedItemCount == 0)
                    {
                        for (int i = 0; i < checkedListBoxControlSessionType.Items.Count; i++)
                        {
                            if (ItemToSessionType(checkedListBoxControlSessionType.Items[i]) == SessionType.None)
                                checkedListBoxControlSessionType.SetItemCheckState(i, CheckState.Checked);
                            else
                                checkedListBoxControlSessionType.SetItemCheckState(i, CheckState.Unchecked);
                            

                        }

                    }
                    
                    break;
                case 1:
                    // Checking All, or leaving no other item unchecked, checks every non-None
                    // item, All included, and clears None.
                    if(CheckedNotAuthoorized == CheckState.Checked || NonCheckedItemCount == 0)
                    {
                        for (int i = 0; i < checkedListBoxControlSessionType.Items.Count; i++)
                        {
                            if (ItemToSessionType(checkedListBoxControlSessionType.Items[i]) != SessionType.None)
                                checkedListBoxControlSessionType.SetItemCheckState(i, CheckState.Checked);
                            else
                                checkedListBoxControlSessionType.SetItemCheckState(i, CheckState.Unchecked);
                        }

                    }
                    break;

                    default:
                    // A mix of checked and unchecked items clears both None and All. All unchecked
                    // selects None; all checked selects All.
                    if(CheckedItemCount != 0 && NonCheckedItemCount != 0)
                    {
                        checkedListBoxControlSessionType.SetItemCheckState(0, CheckState.Unchecked);
                        checkedListBoxControlSessionType.SetItemCheckState(1, CheckState.Unchecked);
                    }
                    else
                    {
                        if(CheckedItemCount == 0)
                        {
                            checkedListBoxControlSessionType.SetItemCheckState(0, CheckState.Checked);
                            checkedListBoxControlSessionType.SetItemCheckState(1, CheckState.Unchecked);
                        }

                        if(NonCheckedItemCount == 0)
                        {
                            checkedListBoxControlSessionType.SetItemCheckState(0, CheckState.Unchecked);
                            checkedListBoxControlSessionType.SetItemCheckState(1, CheckState.Checked);
                        }
                    }


                    // Toggling the combined item copies its state to Terminal and Workstation.
                    // Example: with only those two checked, unchecking it gives CheckedItemCount
                    // 2, so None gets checked.
                    if(indexAccessCheckTypeExcludeAllTypes == indexItem)
                    {
                        checkedListBoxControlSessionType.SetItemCheckState(indexNonAuthoorized, checkedListBoxControlSessionType.Items[indexAccessCheckTypeExcludeAllTypes].CheckState);
                        checkedListBoxControlSessionType.SetItemCheckState(indexExcludeAnonymous, checkedListBoxControlSessionType.Items[indexAccessCheckTypeExcludeAllTypes].CheckState);

                        if(checkedListBoxControlSessionType.Items[indexAccessCheckTypeExcludeAllTypes].CheckState == CheckState.Unchecked && CheckedItemCount <= 2)
                            checkedListBoxControlSessionType.SetItemCheckState(0, CheckState.Checked);

                        if(checkedListBoxControlSessionType.Items[indexAccessCheckTypeExcludeAllTypes].CheckState == CheckState.Checked && NonCheckedItemCount <= 2)
                            checkedListBoxControlSessionType.SetItemCheckState(1, CheckState.Checked);

                    }

                    if(indexNonAuthoorized == indexItem || indexExcludeAnonymous == indexItem)
                    {
                        // The combined item becomes Checked when both Terminal and Workstation are
                        // checked, Unchecked when both are unchecked, and Indeterminate when
                        // exactly one is checked.
                        int excludeItemIndexTo = (indexNonAuthoorized == indexItem) ? indexExcludeAnonymous : indexNonAuthoorized;

                        if(checkedListBoxControlSessionType.Items[indexItem].CheckState == CheckState.Checked)
                            checkedListBoxControlSessionType.SetItemCheckState(indexAccessCheckTypeExcludeAllTypes,
                                checkedListBoxControlSessionType.Items[excludeItemIndexTo].CheckState == CheckState.Checked ? CheckState.Checked : CheckState.Indeterminate);
                        else
                            checkedListBoxControlSessionType.SetItemCheckState(indexAccessCheckTypeExcludeAllTypes,
                                checkedListBoxControlSessionType.Items[excludeItemIndexTo].CheckState == CheckState.Checked ? CheckState.Indeterminate : CheckState.Unchecked);
                    }


                break;
            }
        }

        /// <summary>
        /// Setting true draws a simple border in a red-orange colour. The getter reads only the
        /// border style.
        /// </summary>
        public bool BorderColorError
        {
            get
            {
                return popupContainerEditSessionType.Properties.BorderStyle == BorderStyles.Simple;
            }
            set
            {
                if (value)
                {
                    popupContainerEditSessionType.Properties.BorderStyle = BorderStyles.Simple;
                    popupContainerEditSessionType.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(215, 87, 52);
                    popupContainerEditSessionType.Properties.Appearance.Options.UseBorderColor = true;
                }
                else
                    popupContainerEditSessionType.Properties.BorderStyle = BorderStyles.Default;
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionTypeControl));
            this.labelControlSessionTypes = new DevExpress.XtraEditors.LabelControl();
            this.popupContainerControlSessionType = new DevExpress.XtraEditors.PopupContainerControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.checkedListBoxControlSessionType = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.popupContainerEditSessionType = new DevExpress.XtraEditors.PopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlSessionType)).BeginInit();
            this.popupContainerControlSessionType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlSessionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditSessionType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlSessionTypes
            // 
            resources.ApplyResources(this.labelControlSessionTypes, "labelControlSessionTypes");
            this.labelControlSessionTypes.Name = "labelControlSessionTypes";
            // 
            // popupContainerControlSessionType
            // 
            this.popupContainerControlSessionType.Controls.Add(this.simpleButtonCancel);
            this.popupContainerControlSessionType.Controls.Add(this.simpleButtonOK);
            this.popupContainerControlSessionType.Controls.Add(this.checkedListBoxControlSessionType);
            resources.ApplyResources(this.popupContainerControlSessionType, "popupContainerControlSessionType");
            this.popupContainerControlSessionType.Name = "popupContainerControlSessionType";
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // checkedListBoxControlSessionType
            // 
            resources.ApplyResources(this.checkedListBoxControlSessionType, "checkedListBoxControlSessionType");
            this.checkedListBoxControlSessionType.CheckOnClick = true;
            this.checkedListBoxControlSessionType.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.checkedListBoxControlSessionType.Name = "checkedListBoxControlSessionType";
            this.checkedListBoxControlSessionType.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.checkedListBoxControlSessionType_ItemCheck);
            this.checkedListBoxControlSessionType.Click += new System.EventHandler(this.checkedListBoxControlSessionType_Click);
            // 
            // popupContainerEditSessionType
            // 
            resources.ApplyResources(this.popupContainerEditSessionType, "popupContainerEditSessionType");
            this.popupContainerEditSessionType.Name = "popupContainerEditSessionType";
            this.popupContainerEditSessionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("popupContainerEditSessionType.Properties.Buttons"))))});
            this.popupContainerEditSessionType.Properties.PopupControl = this.popupContainerControlSessionType;
            this.popupContainerEditSessionType.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this.popupContainerEditSessionType_QueryResultValue);
            this.popupContainerEditSessionType.QueryDisplayText += new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler(this.popupContainerEditSessionType_QueryDisplayText);
            this.popupContainerEditSessionType.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.popupContainerEditSessionType_CloseUp);
            // 
            // SessionTypeControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SessionTypeControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.popupContainerEditSessionType);
            this.Controls.Add(this.popupContainerControlSessionType);
            this.Controls.Add(this.labelControlSessionTypes);
            this.Name = "SessionTypeControl";
            resources.ApplyResources(this, "$this");
          
            this.Load += new System.EventHandler(this.SessionTypeControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlSessionType)).EndInit();
            this.popupContainerControlSessionType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlSessionType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditSessionType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }
        /// <summary>
        /// Disposes the designer container when managed resources are released, then lets the base
        /// control clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        private PopupContainerControl popupContainerControlSessionType;
        /// <summary>
        /// Its items are added by the constructor, not the designer.
        /// </summary>
        private CheckedListBoxControl checkedListBoxControlSessionType;
        /// <summary>
        /// Its EditValue holds the last accepted SessionType, which the cancel path restores.
        /// </summary>
        private PopupContainerEdit popupContainerEditSessionType;
        private SimpleButton simpleButtonCancel;
        private SimpleButton simpleButtonOK;
    }
}
