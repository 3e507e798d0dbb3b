// Stand-in for the DevExpress.XtraEditors list editors (not served by any registry here): ComboBoxEdit,
// ImageComboBoxEdit and LookUpEdit are WinForms ComboBoxes listing Properties.Items (or the lookup's data
// source); the list box controls are WinForms ListBoxes/CheckedListBoxes over DevExpress-like item collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A combo box listing Properties.Items; EditValue is the selected item (or the typed text).</summary>
    public partial class ComboBoxEdit : ComboBox, ISupportInitialize
    {
        readonly RepositoryItemComboBox properties;
        readonly EditorToolTip toolTip;
        object editValue;
        int updating;
        int lastIndex = -1;
        StyleController styleController;

        public ComboBoxEdit()
        {
            properties = CreateProperties();
            properties.Connect(this);
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            properties.Items.CollectionChanged += delegate { SyncItems(); };
            toolTip = new EditorToolTip(this);
            ApplyProperties();
        }

        protected virtual RepositoryItemComboBox CreateProperties() { return new RepositoryItemComboBox(); }

        public event EventHandler EditValueChanged;
        public event CancelEventHandler QueryPopUp;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemComboBox Properties { get { return properties; } }

        public string ToolTip { get { return toolTip.Text; } set { toolTip.Text = value; } }
        public string ToolTipTitle { get { return toolTip.Title; } set { toolTip.Title = value; } }
        public ToolTipIconType ToolTipIconType { get { return toolTip.IconType; } set { toolTip.IconType = value; } }
        public DefaultBoolean AllowHtmlTextInToolTip { get { return toolTip.AllowHtmlText; } set { toolTip.AllowHtmlText = value; } }

        public BorderStyles BorderStyle
        {
            get { return properties.BorderStyle; }
            set { properties.BorderStyle = value; }
        }

        /// <summary>The selected item, or the text typed when it matches no item.</summary>
        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (EditorHelper.ValueEquals(editValue, value)) return;
                if (!SetEditValueCore(value)) return;
                ShowValue();
                OnEditValueChanged();
            }
        }

        /// <summary>The index of the selected item; an index outside the items clears the value.</summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                if (value < 0 || value >= Items.Count)
                    EditValue = null;
                else
                    base.SelectedIndex = value;
            }
        }

        bool SetEditValueCore(object value)
        {
            ChangingEventArgs changing = new ChangingEventArgs(editValue, value);
            OnEditValueChanging(changing);
            if (changing.Cancel) return false;
            editValue = changing.NewValue;
            return true;
        }

        /// <summary>Selects the item standing for the edit value, or shows its text.</summary>
        protected virtual void ShowValue()
        {
            updating++;
            try
            {
                int index = FindItemIndex(editValue);
                if (index >= 0) base.SelectedIndex = index;
                else
                {
                    base.SelectedIndex = -1;
                    if (DropDownStyle != ComboBoxStyle.DropDownList) base.Text = DisplayTextOf(editValue);
                }
                lastIndex = base.SelectedIndex;
            }
            finally
            {
                updating--;
            }
        }

        protected virtual string DisplayTextOf(object value)
        {
            return value == null || value is DBNull ? string.Empty : properties.GetDisplayText(value);
        }

        /// <summary>The index of the item equal to <paramref name="value"/> (or with the same text).</summary>
        protected virtual int FindItemIndex(object value)
        {
            if (value == null) return -1;
            for (int i = 0; i < base.Items.Count; i++)
                if (Equals(base.Items[i], value)) return i;
            string text = value.ToString();
            for (int i = 0; i < base.Items.Count; i++)
                if (base.Items[i] != null && base.Items[i].ToString() == text) return i;
            return -1;
        }

        /// <summary>The edit value the selected item stands for.</summary>
        protected virtual object ValueOfItem(object item) { return item; }

        void SyncItems()
        {
            updating++;
            try
            {
                BeginUpdate();
                base.Items.Clear();
                foreach (object item in properties.Items) base.Items.Add(item ?? string.Empty);
                EndUpdate();
            }
            finally
            {
                updating--;
            }
            ShowValue();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (updating > 0)
            {
                base.OnSelectedIndexChanged(e);
                return;
            }
            if (properties.ReadOnly)
            {
                updating++;
                try { base.SelectedIndex = lastIndex; }
                finally { updating--; }
                return;
            }
            object value = base.SelectedIndex >= 0 ? ValueOfItem(base.Items[base.SelectedIndex]) : null;
            if (base.SelectedIndex >= 0 || DropDownStyle == ComboBoxStyle.DropDownList)
            {
                if (!EditorHelper.ValueEquals(editValue, value))
                {
                    if (!SetEditValueCore(value))
                    {
                        updating++;
                        try { base.SelectedIndex = lastIndex; }
                        finally { updating--; }
                        return;
                    }
                    lastIndex = base.SelectedIndex;
                    base.OnSelectedIndexChanged(e);
                    OnEditValueChanged();
                    return;
                }
            }
            lastIndex = base.SelectedIndex;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (updating > 0 || DropDownStyle == ComboBoxStyle.DropDownList || properties.ReadOnly) return;
            if (base.SelectedIndex >= 0 && base.Items[base.SelectedIndex] != null && base.Items[base.SelectedIndex].ToString() == Text) return;
            object value = Text;
            if (EditorHelper.ValueEquals(editValue, value)) return;
            if (!SetEditValueCore(value)) return;
            OnEditValueChanged();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (properties.ReadOnly) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (properties.ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown))
                e.Handled = true;
            base.OnKeyDown(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            CancelEventArgs query = new CancelEventArgs(properties.ReadOnly);
            CancelEventHandler handler = QueryPopUp;
            if (handler != null) handler(this, query);
            if (query.Cancel)
            {
                BeginInvokeClose();
                return;
            }
        }

        void BeginInvokeClose()
        {
            if (IsHandleCreated) BeginInvoke((MethodInvoker)delegate { DroppedDown = false; });
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            // These close-up arguments are never handed to any handler, because this stub has no
            // CloseUp event, unlike DevExpress, where CloseUp handlers may change or reject the
            // value before the editor accepts it.
            CloseUpEventArgs args = new CloseUpEventArgs(editValue, true, PopupCloseMode.Normal);
            if (!EditorHelper.ValueEquals(args.Value, editValue)) EditValue = args.Value;
        }

        /// <summary>
        /// Does nothing here, and this ComboBoxEdit has no EditValueChanging event, unlike
        /// DevExpress, whose editors raise EditValueChanging so handlers can cancel or replace the
        /// new value; in this stub a change always goes through unless a subclass overrides this
        /// method.
        /// </summary>
        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
        }

        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
            EventHandler handler = EditValueChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected virtual void ApplyProperties()
        {
            ComboBoxStyle style = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (DropDownStyle != style)
            {
                updating++;
                try { DropDownStyle = style; }
                finally { updating--; }
            }
            MaxDropDownItems = Math.Max(1, Math.Min(100, properties.DropDownRows));
            if (base.Sorted != properties.Sorted) base.Sorted = properties.Sorted;
            FlatStyle = properties.BorderStyle == BorderStyles.Flat || properties.BorderStyle == BorderStyles.HotFlat || properties.BorderStyle == BorderStyles.UltraFlat
                ? FlatStyle.Flat : properties.BorderStyle == BorderStyles.Simple ? FlatStyle.Popup : FlatStyle.Standard;
            if (!string.IsNullOrEmpty(properties.AccessibleName)) AccessibleName = properties.AccessibleName;
            if (!string.IsNullOrEmpty(properties.AccessibleDescription)) AccessibleDescription = properties.AccessibleDescription;
            EditorHelper.Apply(this, styleController, properties.Appearance);
        }

        public virtual void BeginInit() { properties.BeginInit(); }

        public virtual void EndInit() { properties.EndInit(); }
    }

    /// <summary>A combo box of ImageComboBoxItems: it shows descriptions and images; EditValue is the item's Value.</summary>
    public partial class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override RepositoryItemComboBox CreateProperties() { return new RepositoryItemImageComboBox(); }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

        protected override object ValueOfItem(object item)
        {
            ImageComboBoxItem imageItem = item as ImageComboBoxItem;
            return imageItem != null ? imageItem.Value : item;
        }

        protected override int FindItemIndex(object value)
        {
            for (int i = 0; i < base.Items.Count; i++)
            {
                ImageComboBoxItem item = base.Items[i] as ImageComboBoxItem;
                if (item != null && Equals(item.Value, value)) return i;
            }
            if (value == null) return -1;
            for (int i = 0; i < base.Items.Count; i++)
            {
                ImageComboBoxItem item = base.Items[i] as ImageComboBoxItem;
                if (item != null && item.Value != null && item.Value.GetType() == value.GetType() && item.Value.ToString() == value.ToString()) return i;
            }
            return -1;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < base.Items.Count)
            {
                ImageComboBoxItem item = base.Items[e.Index] as ImageComboBoxItem;
                Rectangle bounds = e.Bounds;
                if (item != null)
                {
                    Image image = ImageCollection.GetImageListImage(Properties.SmallImages, item.ImageIndex);
                    if (image != null)
                    {
                        int size = Math.Min(bounds.Height, 16);
                        e.Graphics.DrawImage(image, new Rectangle(bounds.X + 1, bounds.Y + (bounds.Height - size) / 2, size, size));
                        bounds = new Rectangle(bounds.X + size + 4, bounds.Y, bounds.Width - size - 4, bounds.Height);
                    }
                }
                TextRenderer.DrawText(e.Graphics, base.Items[e.Index] == null ? string.Empty : base.Items[e.Index].ToString(), e.Font, bounds, e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>A combo box over a data source: it shows DisplayMember, EditValue is the ValueMember of the selected row.</summary>
    public partial class LookUpEdit : ComboBox, ISupportInitialize
    {
        readonly RepositoryItemLookUpEdit properties;
        readonly EditorToolTip toolTip;
        object editValue;
        int updating;

        public LookUpEdit()
        {
            properties = new RepositoryItemLookUpEdit();
            properties.Connect(this);
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            toolTip = new EditorToolTip(this);
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public event EventHandler EditValueChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemLookUpEdit Properties { get { return properties; } }

        public string ToolTip { get { return toolTip.Text; } set { toolTip.Text = value; } }
        public string ToolTipTitle { get { return toolTip.Title; } set { toolTip.Title = value; } }
        public DefaultBoolean AllowHtmlTextInToolTip { get { return toolTip.AllowHtmlText; } set { toolTip.AllowHtmlText = value; } }
        public StyleController StyleController { get; set; }

        [Bindable(true)]
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (EditorHelper.ValueEquals(editValue, value)) return;
                ChangingEventArgs changing = new ChangingEventArgs(editValue, value);
                OnEditValueChanging(changing);
                if (changing.Cancel) return;
                editValue = changing.NewValue;
                ShowValue();
                OnEditValueChanged();
            }
        }

        /// <summary>The index of the selected row in the data source.</summary>
        public int ItemIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        void ShowValue()
        {
            updating++;
            try
            {
                if (editValue == null || editValue is DBNull) SelectedIndex = -1;
                else if (!string.IsNullOrEmpty(ValueMember)) SelectedValue = editValue;
                else SelectedIndex = FindIndex(editValue);
            }
            catch (Exception)
            {
                SelectedIndex = -1;
            }
            finally
            {
                updating--;
            }
        }

        int FindIndex(object value)
        {
            for (int i = 0; i < Items.Count; i++) if (Equals(Items[i], value)) return i;
            return -1;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (updating > 0) return;
            object value = SelectedIndex < 0 ? null : !string.IsNullOrEmpty(ValueMember) ? SelectedValue : SelectedItem;
            if (EditorHelper.ValueEquals(editValue, value)) return;
            ChangingEventArgs changing = new ChangingEventArgs(editValue, value);
            OnEditValueChanging(changing);
            if (changing.Cancel)
            {
                ShowValue();
                return;
            }
            editValue = changing.NewValue;
            OnEditValueChanged();
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            CancelEventArgs query = new CancelEventArgs(properties.ReadOnly);
            // Only ReadOnly can cancel the drop-down here, because this LookUpEdit has no
            // QueryPopUp event, unlike DevExpress, which raises QueryPopUp so handlers can keep
            // the popup from opening.
            if (query.Cancel && IsHandleCreated) BeginInvoke((MethodInvoker)delegate { DroppedDown = false; });
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            // The arguments are built and then dropped, because this stub has no CloseUp event,
            // unlike DevExpress, where CloseUp handlers can change the value chosen in the popup.
            CloseUpEventArgs args = new CloseUpEventArgs(editValue, true, PopupCloseMode.Normal);
        }

        /// <summary>
        /// Empty, and no EditValueChanging event is raised in this stub, unlike DevExpress, where
        /// handlers of that event can cancel a new value picked from the list.
        /// </summary>
        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
        }

        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
            EventHandler handler = EditValueChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        void ApplyProperties()
        {
            updating++;
            try
            {
                if (!ReferenceEquals(DataSource, properties.DataSource) || DisplayMember != (properties.DisplayMember ?? string.Empty)
                    || ValueMember != (properties.ValueMember ?? string.Empty))
                {
                    DataSource = null;
                    DisplayMember = properties.DisplayMember ?? string.Empty;
                    ValueMember = properties.ValueMember ?? string.Empty;
                    if (properties.DataSource != null) DataSource = properties.DataSource;
                }
                MaxDropDownItems = Math.Max(1, Math.Min(100, properties.DropDownRows));
            }
            finally
            {
                updating--;
            }
            ShowValue();
            EditorHelper.Apply(this, StyleController, properties.Appearance);
        }

        public void BeginInit() { properties.BeginInit(); }

        public void EndInit() { properties.EndInit(); }
    }

    /// <summary>Base of the list box controls: sort order, hot tracking and the DevExpress item events.</summary>
    public partial class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { EditorHelper.Apply(this, Appearance); };
            IntegralHeight = false;
        }

        public AppearanceObject Appearance { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = EditorHelper.ToBorderStyle(value); }
        }

        BorderStyles borderStyle;

        /// <summary>The sort order of the items (None keeps the order they were added in).</summary>
        public SortOrder SortOrder
        {
            // Only WinForms' Sorted flag backs this, so setting Descending sorts ascending and the
            // getter never returns Descending, unlike DevExpress, which sorts the items in
            // descending order for that value.
            get { return Sorted ? SortOrder.Ascending : SortOrder.None; }
            set { Sorted = value != SortOrder.None; }
        }

        public void UnSelectAll() { ClearSelected(); }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A list box of ImageListBoxItems drawn with their image.</summary>
    public partial class ImageListBoxControl : ListBoxControl
    {
        readonly ImageListBoxItemCollection items = new ImageListBoxItemCollection();
        int updating;

        public ImageListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 18;
            items.CollectionChanged += delegate { SyncItems(); };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new ImageListBoxItemCollection Items { get { return items; } }

        /// <summary>The images of the items (an ImageList or an ImageCollection).</summary>
        public object ImageList { get; set; }

        public new ImageListBoxItem SelectedItem
        {
            get { return base.SelectedItem as ImageListBoxItem; }
            set { base.SelectedItem = value; }
        }

        /// <summary>The Value of the selected item.</summary>
        public new object SelectedValue
        {
            get
            {
                ImageListBoxItem item = SelectedItem;
                return item == null ? null : item.Value;
            }
            set
            {
                for (int i = 0; i < base.Items.Count; i++)
                {
                    ImageListBoxItem item = base.Items[i] as ImageListBoxItem;
                    if (item != null && Equals(item.Value, value))
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                SelectedIndex = -1;
            }
        }

        void SyncItems()
        {
            updating++;
            try
            {
                List<ImageListBoxItem> selected = new List<ImageListBoxItem>();
                foreach (object item in SelectedItems) selected.Add(item as ImageListBoxItem);
                BeginUpdate();
                base.Items.Clear();
                foreach (ImageListBoxItem item in items) base.Items.Add(item);
                foreach (ImageListBoxItem item in selected)
                {
                    int index = base.Items.IndexOf(item);
                    if (index >= 0 && SelectionMode != SelectionMode.None) SetSelected(index, true);
                }
                EndUpdate();
            }
            finally
            {
                updating--;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < base.Items.Count)
            {
                ImageListBoxItem item = base.Items[e.Index] as ImageListBoxItem;
                Rectangle bounds = e.Bounds;
                if (item != null)
                {
                    Image image = ImageCollection.GetImageListImage(ImageList, item.ImageIndex);
                    if (image != null)
                    {
                        int size = Math.Min(bounds.Height - 2, 16);
                        e.Graphics.DrawImage(image, new Rectangle(bounds.X + 1, bounds.Y + (bounds.Height - size) / 2, size, size));
                        bounds = new Rectangle(bounds.X + size + 4, bounds.Y, bounds.Width - size - 4, bounds.Height);
                    }
                }
                TextRenderer.DrawText(e.Graphics, base.Items[e.Index] == null ? string.Empty : base.Items[e.Index].ToString(), e.Font, bounds, e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (updating > 0) return;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            if (updating > 0) return;
            base.OnSelectedValueChanged(e);
        }
    }

    /// <summary>A list of check boxes over CheckedListBoxItems.</summary>
    public partial class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        readonly CheckedListBoxItemCollection items = new CheckedListBoxItemCollection();
        int updating;

        public CheckedListBoxControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { EditorHelper.Apply(this, Appearance); };
            IntegralHeight = false;
            items.CollectionChanged += delegate { SyncItems(); };
            items.ItemCheckStateChanged += Items_ItemCheckStateChanged;
        }

        /// <summary>Raised after an item's check state changed (Index, State).</summary>
        public new event Controls.ItemCheckEventHandler ItemCheck;

        public AppearanceObject Appearance { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new CheckedListBoxItemCollection Items { get { return items; } }

        public HotTrackSelectMode HotTrackSelectMode { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = EditorHelper.ToBorderStyle(value); }
        }

        BorderStyles borderStyle;

        public SortOrder SortOrder
        {
            // As in ListBoxControl, Descending here gives an ascending sort and the getter never
            // reports Descending, unlike DevExpress, which honours a descending order.
            get { return Sorted ? SortOrder.Ascending : SortOrder.None; }
            set { Sorted = value != SortOrder.None; }
        }

        public new void SetItemCheckState(int index, CheckState state) { if (index >= 0 && index < items.Count) items[index].CheckState = state; }

        void SyncItems()
        {
            updating++;
            try
            {
                BeginUpdate();
                base.Items.Clear();
                foreach (CheckedListBoxItem item in items) base.Items.Add(item, item.CheckState);
                EndUpdate();
            }
            finally
            {
                updating--;
            }
        }

        void Items_ItemCheckStateChanged(object sender, EventArgs e)
        {
            CheckedListBoxItem item = (CheckedListBoxItem)sender;
            int index = base.Items.IndexOf(item);
            if (index >= 0 && base.GetItemCheckState(index) != item.CheckState)
            {
                updating++;
                try { base.SetItemCheckState(index, item.CheckState); }
                finally { updating--; }
            }
            int itemIndex = items.IndexOf(item);
            Controls.ItemCheckEventHandler handler = ItemCheck;
            if (handler != null && itemIndex >= 0) handler(this, new Controls.ItemCheckEventArgs(itemIndex, item.CheckState));
        }

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (updating > 0) return;
            CheckedListBoxItem item = base.Items[ice.Index] as CheckedListBoxItem;
            if (item == null) return;
            if (!item.Enabled)
            {
                ice.NewValue = ice.CurrentValue;
                return;
            }
            // The checking arguments are never passed to any handler, because this stub has no
            // ItemChecking event, unlike DevExpress, whose ItemChecking handlers can cancel or
            // change the new state; the Cancel test below only sees whatever the constructor set.
            ItemCheckingEventArgs checking = new ItemCheckingEventArgs(items.IndexOf(item), ice.NewValue, ice.CurrentValue);
            if (checking.Cancel)
            {
                ice.NewValue = ice.CurrentValue;
                return;
            }
            ice.NewValue = checking.NewValue;
            // the item's state (and ItemCheck) follow once WinForms has applied the new state
            CheckState newState = checking.NewValue;
            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)delegate { item.CheckState = newState; });
            else item.CheckState = newState;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
