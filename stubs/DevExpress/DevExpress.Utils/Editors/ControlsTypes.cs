// Stand-in for DevExpress.XtraEditors.Controls and DevExpress.XtraEditors.Mask (not served by any registry
// here): the items, collections, enums, event arguments and delegates of the editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D }

    public enum ButtonPredefines
    {
        Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Combo, SpinUp, SpinDown, SpinRight, SpinLeft,
        Ellipsis, Delete, DropDown, Search, Clear
    }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }

    public enum StyleIndeterminate { Gray, Unchecked, Checked, Inactive }

    public enum CheckStyles
    {
        Standard, Radio
    }

    public enum ShowDropDown { SingleClick }

    /// <summary>A button of a ButtonEdit (shown at the right of the text).</summary>
    public partial class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Caption = string.Empty;
            Width = -1;
            Enabled = true;
            Visible = true;
            Appearance = new AppearanceObject();
        }

        /// <summary>
        /// In this stub the constructor keeps only kind, caption, width, enabled, visible, isLeft,
        /// image and appearance, and ignores imageLocation, shortcut, toolTip, tag, superTip and
        /// enableImageTransparency. DevExpress's EditorButton stores those too, as ImageLocation,
        /// Shortcut, ToolTip, Tag and SuperTip.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            Caption = caption ?? string.Empty;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = image;
            if (appearance != null) Appearance.Assign(appearance);
        }

        public event EventHandler Changed;

        ButtonPredefines kind;
        string caption;
        bool enabled;
        bool visible;

        public ButtonPredefines Kind { get { return kind; } set { kind = value; OnChanged(); } }
        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
        public int Width { get; set; }
        public bool IsLeft { get; set; }
        public Image Image { get; set; }
        /// <summary>The image the button draws: only a Glyph button draws its image, the others their kind's glyph.</summary>
        internal Image ShownImage { get { return Kind == ButtonPredefines.Glyph ? Image : null; } }
        public AppearanceObject Appearance { get; private set; }
        public bool IsDefaultButton { get; set; }
        public int Index { get; internal set; }

        /// <summary>The text the stand-in's button shows (the caption, or a glyph for the kind).</summary>
        public string GetDisplayCaption()
        {
            if (!string.IsNullOrEmpty(Caption) && (Kind == ButtonPredefines.Glyph || Image == null)) return Caption;
            switch (Kind)
            {
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                case ButtonPredefines.Down: return "\u25BE";
                case ButtonPredefines.Up: return "\u25B4";
                case ButtonPredefines.SpinUp: return "+";
                case ButtonPredefines.SpinDown: return "-";
                case ButtonPredefines.Left:
                case ButtonPredefines.SpinLeft: return "<";
                case ButtonPredefines.Right:
                case ButtonPredefines.SpinRight: return ">";
                case ButtonPredefines.Close:
                case ButtonPredefines.Delete:
                case ButtonPredefines.Clear: return "x";
                case ButtonPredefines.OK: return "OK";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Search: return "?";
                case ButtonPredefines.Redo: return "\u21B7";
                case ButtonPredefines.Undo: return "\u21B6";
                case ButtonPredefines.Glyph: return Caption ?? string.Empty;
                default: return "...";
            }
        }

        protected virtual void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    public partial class EditorButtonCollection : CollectionBase
    {
        public event CollectionChangeEventHandler CollectionChanged;

        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }

        public int Add(EditorButton button) { return List.Add(button); }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons) List.Add(button);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            EditorButton button = (EditorButton)value;
            Reindex();
            Raise(CollectionChangeAction.Add, value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            Reindex();
            Raise(CollectionChangeAction.Remove, value);
        }

        protected override void OnClearComplete() { Raise(CollectionChangeAction.Refresh, null); }

        void Reindex()
        {
            for (int i = 0; i < List.Count; i++) ((EditorButton)List[i]).Index = i;
        }

        void Raise(CollectionChangeAction action, object element)
        {
            CollectionChangeEventHandler handler = CollectionChanged;
            if (handler != null) handler(this, new CollectionChangeEventArgs(action, element));
        }
    }

    /// <summary>Base of the editors' item collections: a list that tells its owner when it changes.</summary>
    public abstract partial class EditorItemCollectionBase<T> : IList, IEnumerable<T>
    {
        protected readonly List<T> items = new List<T>();
        int updateCount;

        public event CollectionChangeEventHandler CollectionChanged;

        public int Count { get { return items.Count; } }

        public virtual void BeginUpdate() { updateCount++; }

        public virtual void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0) OnChanged(CollectionChangeAction.Refresh, null);
        }

        protected void OnChanged(CollectionChangeAction action, object element)
        {
            if (updateCount > 0) return;
            CollectionChangeEventHandler handler = CollectionChanged;
            if (handler != null) handler(this, new CollectionChangeEventArgs(action, element));
        }

        protected virtual T Convert(object value) { return (T)value; }

        protected int AddItem(T item)
        {
            items.Add(item);
            OnChanged(CollectionChangeAction.Add, item);
            return items.Count - 1;
        }

        public void Insert(int index, T item)
        {
            items.Insert(index, item);
            OnChanged(CollectionChangeAction.Add, item);
        }

        public void RemoveAt(int index)
        {
            object item = items[index];
            items.RemoveAt(index);
            OnChanged(CollectionChangeAction.Remove, item);
        }

        public void Clear()
        {
            items.Clear();
            OnChanged(CollectionChangeAction.Refresh, null);
        }

        public int IndexOf(T item) { return items.IndexOf(item); }

        public void Remove(T item)
        {
            int index = items.IndexOf(item);
            if (index >= 0) RemoveAt(index);
        }

        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }

        int IList.Add(object value) { return AddItem(Convert(value)); }
        bool IList.Contains(object value) { return ((IList)items).Contains(value); }
        int IList.IndexOf(object value) { return ((IList)items).IndexOf(value); }
        void IList.Insert(int index, object value) { Insert(index, Convert(value)); }
        void IList.Remove(object value) { int i = ((IList)items).IndexOf(value); if (i >= 0) RemoveAt(i); }
        object IList.this[int index] { get { return items[index]; } set { items[index] = Convert(value); OnChanged(CollectionChangeAction.Refresh, null); } }
        bool IList.IsFixedSize { get { return false; } }
        bool IList.IsReadOnly { get { return false; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return items; } }
    }

    /// <summary>The items of a combo box: any objects, shown by their text.</summary>
    public partial class ComboBoxItemCollection : EditorItemCollectionBase<object>
    {
        public object this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; OnChanged(CollectionChangeAction.Refresh, null); }
        }

        public int Add(object item) { return AddItem(item); }

        public void AddRange(ICollection collection)
        {
            if (collection == null) return;
            BeginUpdate();
            foreach (object item in collection) items.Add(item);
            EndUpdate();
        }

        public void Insert(int index, object item) { base.Insert(index, item); }

        public void Remove(object item) { base.Remove(item); }

        public bool Contains(object item) { return items.Contains(item); }

        public int IndexOf(object item) { return items.IndexOf(item); }
    }

    /// <summary>An item of an image combo box: its text, its value and the index of its image.</summary>
    public partial class ImageComboBoxItem
    {
        public ImageComboBoxItem() : this(string.Empty, null, -1) { }

        public ImageComboBoxItem(object value) : this(value == null ? string.Empty : value.ToString(), value, -1) { }

        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        /// <summary>The image list of the owning editor (its SmallImages).</summary>
        public object Images { get; internal set; }

        public override string ToString() { return Description ?? string.Empty; }
    }

    public partial class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        internal object SmallImages { get; set; }

        public new ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)items[index]; } }

        protected override object Convert(object value)
        {
            ImageComboBoxItem item = value as ImageComboBoxItem ?? new ImageComboBoxItem(value);
            item.Images = SmallImages;
            return item;
        }

        public int Add(ImageComboBoxItem item)
        {
            item.Images = SmallImages;
            return AddItem(item);
        }

        public void AddRange(ImageComboBoxItem[] range)
        {
            BeginUpdate();
            foreach (ImageComboBoxItem item in range) Add(item);
            EndUpdate();
        }

        /// <summary>The item whose Value equals <paramref name="value"/>, or null.</summary>
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem item in items)
                if (Equals(item.Value, value) || (item.Value != null && value != null && item.Value.ToString() == value.ToString() && item.Value.GetType() == value.GetType()))
                    return item;
            return null;
        }

        internal void SetImages(object images)
        {
            SmallImages = images;
            foreach (ImageComboBoxItem item in items) item.Images = images;
        }
    }

    /// <summary>An item of a checked list (box or combo): value, description, check state.</summary>
    public partial class CheckedListBoxItem
    {
        CheckState checkState;

        public CheckedListBoxItem() : this(null) { }

        public CheckedListBoxItem(object value) : this(value, null, CheckState.Unchecked, true) { }

        public CheckedListBoxItem(object value, bool isChecked) : this(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked, true) { }

        public CheckedListBoxItem(object value, string description, CheckState checkState) : this(value, description, checkState, true) { }

        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)
        {
            Value = value;
            Description = description;
            this.checkState = checkState;
            Enabled = enabled;
        }

        internal event EventHandler CheckStateChanged;

        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value) return;
                checkState = value;
                EventHandler handler = CheckStateChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        public override string ToString()
        {
            return !string.IsNullOrEmpty(Description) ? Description : (Value == null ? string.Empty : Value.ToString());
        }
    }

    public partial class CheckedListBoxItemCollection : EditorItemCollectionBase<CheckedListBoxItem>
    {
        public event EventHandler ItemCheckStateChanged;

        public CheckedListBoxItem this[int index] { get { return items[index]; } }

        protected override CheckedListBoxItem Convert(object value)
        {
            return value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
        }

        public int Add(CheckedListBoxItem item)
        {
            Hook(item);
            return AddItem(item);
        }

        public int Add(object value) { return Add(Convert(value)); }

        public int Add(object value, string description, CheckState checkState, bool enabled)
        {
            return Add(new CheckedListBoxItem(value, description, checkState, enabled));
        }

        public void AddRange(CheckedListBoxItem[] range)
        {
            BeginUpdate();
            foreach (CheckedListBoxItem item in range) Add(item);
            EndUpdate();
        }

        void Hook(CheckedListBoxItem item)
        {
            item.CheckStateChanged -= Item_CheckStateChanged;
            item.CheckStateChanged += Item_CheckStateChanged;
        }

        void Item_CheckStateChanged(object sender, EventArgs e)
        {
            EventHandler handler = ItemCheckStateChanged;
            if (handler != null) handler(sender, e);
        }

        /// <summary>The values of the checked items, in order.</summary>
        public List<object> GetCheckedValues()
        {
            List<object> values = new List<object>();
            foreach (CheckedListBoxItem item in items)
                if (item.CheckState == CheckState.Checked) values.Add(item.Value);
            return values;
        }
    }

    /// <summary>An item of an image list box: its value and image index.</summary>
    public partial class ImageListBoxItem
    {
        public ImageListBoxItem() : this(null, -1) { }

        public ImageListBoxItem(object value) : this(value, -1) { }

        public ImageListBoxItem(object value, int imageIndex)
        {
            Value = value;
            ImageIndex = imageIndex;
        }

        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            return !string.IsNullOrEmpty(Description) ? Description : (Value == null ? string.Empty : Value.ToString());
        }
    }

    public partial class ImageListBoxItemCollection : EditorItemCollectionBase<ImageListBoxItem>
    {
        public ImageListBoxItem this[int index] { get { return items[index]; } }

        protected override ImageListBoxItem Convert(object value)
        {
            return value as ImageListBoxItem ?? new ImageListBoxItem(value);
        }

        public int Add(object value, int imageIndex) { return AddItem(new ImageListBoxItem(value, imageIndex)); }

        public void AddRange(ImageListBoxItem[] range)
        {
            BeginUpdate();
            foreach (ImageListBoxItem item in range) AddItem(item);
            EndUpdate();
        }

        public bool Contains(object value)
        {
            ImageListBoxItem item = value as ImageListBoxItem;
            if (item != null) return items.Contains(item);
            foreach (ImageListBoxItem i in items) if (Equals(i.Value, value)) return true;
            return false;
        }

        public void Remove(object value)
        {
            ImageListBoxItem item = value as ImageListBoxItem;
            if (item == null)
                foreach (ImageListBoxItem i in items) if (Equals(i.Value, value)) { item = i; break; }
            if (item != null) base.Remove(item);
        }
    }

    /// <summary>An item of a radio group: its value and caption.</summary>
    public partial class RadioGroupItem
    {
        public RadioGroupItem() : this(null, string.Empty) { }

        public RadioGroupItem(object value, string description) : this(value, description, true) { }

        public RadioGroupItem(object value, string description, bool enabled)
        {
            Value = value;
            Description = description;
            Enabled = enabled;
        }

        internal event EventHandler Changed;

        string description;
        bool enabled;

        public object Value { get; set; }
        public string Description { get { return description; } set { description = value; Raise(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Raise(); } }

        void Raise()
        {
            EventHandler handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public override string ToString() { return Description ?? string.Empty; }
    }

    public partial class RadioGroupItemCollection : EditorItemCollectionBase<RadioGroupItem>
    {
        public RadioGroupItem this[int index] { get { return items[index]; } }

        public int Add(RadioGroupItem item)
        {
            item.Changed -= Item_Changed;
            item.Changed += Item_Changed;
            return AddItem(item);
        }

        public void AddRange(RadioGroupItem[] range)
        {
            BeginUpdate();
            foreach (RadioGroupItem item in range) Add(item);
            EndUpdate();
        }

        void Item_Changed(object sender, EventArgs e) { OnChanged(CollectionChangeAction.Refresh, sender); }

        /// <summary>The index of the item whose Value equals <paramref name="value"/>, or -1.</summary>
        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < items.Count; i++)
                if (Equals(items[i].Value, value)) return i;
            return -1;
        }
    }

    /// <summary>A column of a lookup editor's drop-down.</summary>
    public partial class LookUpColumnInfo
    {
        public LookUpColumnInfo() : this(string.Empty) { }

        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }

        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName, caption, 20) { }

        public LookUpColumnInfo(string fieldName, string caption, int width)
            : this(fieldName, caption, width, FormatType.None, string.Empty, true, HorzAlignment.Default) { }

        /// <summary>
        /// In this stub the constructor keeps only fieldName and caption, and ignores width,
        /// formatType, formatString, visible and alignment. DevExpress's LookUpColumnInfo keeps
        /// them as Width, FormatType, FormatString, Visible and Alignment.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        /// <summary>
        /// The sortOrder argument is ignored in this stub. DevExpress's LookUpColumnInfo keeps it
        /// as SortOrder.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, Data.ColumnSortOrder sortOrder)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment)
        {
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
    }

    public partial class LookUpColumnInfoCollection : EditorItemCollectionBase<LookUpColumnInfo>
    {
        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo column in items) if (column.FieldName == fieldName) return column;
                return null;
            }
        }

        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo column in columns) AddItem(column);
        }
    }

    // ---- event arguments and delegates ----

    public partial class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) : this(oldValue, newValue, false) { }

        public ChangingEventArgs(object oldValue, object newValue, bool cancel) : base(cancel)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public partial class ButtonPressedEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor body is empty in this stub, so the pressed button passed in is not
        /// stored. DevExpress's ButtonPressedEventArgs keeps it and exposes it as Button.
        /// </summary>
        public ButtonPressedEventArgs(EditorButton button) { }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public partial class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value, bool acceptValue, PopupCloseMode closeMode)
        {
            Value = value;
            AcceptValue = acceptValue;
            CloseMode = closeMode;
        }

        public object Value { get; set; }
        public bool AcceptValue { get; set; }
        public PopupCloseMode CloseMode { get; private set; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public partial class QueryResultValueEventArgs : EventArgs
    {
        public QueryResultValueEventArgs(object value) { Value = value; }

        public object Value { get; set; }
    }

    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);

    public partial class QueryDisplayTextEventArgs : EventArgs
    {
        /// <summary>
        /// In this stub the constructor stores only displayText and drops editValue. DevExpress's
        /// QueryDisplayTextEventArgs exposes it as EditValue.
        /// </summary>
        public QueryDisplayTextEventArgs(object editValue, string displayText)
        {
            DisplayText = displayText;
        }

        public string DisplayText { get; set; }
    }

    public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);

    public partial class CustomDisplayTextEventArgs : EventArgs
    {
        /// <summary>
        /// In this stub the constructor stores only displayText and drops value. DevExpress's
        /// CustomDisplayTextEventArgs exposes it as Value.
        /// </summary>
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            DisplayText = displayText;
        }

        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public partial class SpinEventArgs : EventArgs
    {
        public SpinEventArgs(bool isSpinUp) { IsSpinUp = isSpinUp; }

        public bool IsSpinUp { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public partial class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }

        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public partial class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state)
        {
            Index = index;
            State = state;
        }

        public int Index { get; private set; }
        public CheckState State { get; private set; }
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public partial class ItemCheckingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// In this stub the constructor stores only newValue and drops index and oldValue.
        /// DevExpress's ItemCheckingEventArgs exposes them as Index and OldValue.
        /// </summary>
        public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue)
        {
            NewValue = newValue;
        }

        public CheckState NewValue { get; set; }
    }

    public partial class BaseContainerValidateEditorEventArgs : EventArgs
    {
        /// <summary>
        /// In this stub the value argument is ignored, and Valid only starts as true. DevExpress's
        /// BaseContainerValidateEditorEventArgs also keeps the value and exposes it as Value.
        /// </summary>
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Valid = true;
        }

        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Custom }

    public enum AutoCompleteType { Default, None }

    /// <summary>The input mask of a text editor.</summary>
    public partial class MaskProperties
    {
        public MaskProperties()
        {
            EditMask = string.Empty;
            PlaceHolder = '_';
            SaveLiteral = true;
            ShowPlaceHolders = true;
            IgnoreMaskBlank = true;
            BeepOnError = false;
        }

        public event EventHandler Changed;

        string editMask;
        MaskType maskType;

        public string EditMask { get { return editMask; } set { editMask = value ?? string.Empty; OnChanged(); } }
        public MaskType MaskType { get { return maskType; } set { maskType = value; OnChanged(); } }
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public char PlaceHolder { get; set; }
        public bool SaveLiteral { get; set; }
        public bool ShowPlaceHolders { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Whether <paramref name="text"/> is a complete value for this mask (a blank text is accepted
        /// when IgnoreMaskBlank is set).
        /// </summary>
        public bool IsValid(string text)
        {
            if (string.IsNullOrEmpty(text)) return IgnoreMaskBlank || MaskType == MaskType.None;
            System.Globalization.CultureInfo culture = Culture ?? System.Globalization.CultureInfo.CurrentCulture;
            switch (MaskType)
            {
                case MaskType.Numeric:
                    decimal number;
                    return decimal.TryParse(text, System.Globalization.NumberStyles.Any, culture, out number);
                case MaskType.DateTime:
                case MaskType.DateTimeAdvancingCaret:
                    DateTime date;
                    if (!string.IsNullOrEmpty(EditMask) && EditMask.Length > 1
                        && DateTime.TryParseExact(text, EditMask, culture, System.Globalization.DateTimeStyles.None, out date))
                        return true;
                    return DateTime.TryParse(text, culture, System.Globalization.DateTimeStyles.None, out date);
                case MaskType.RegEx:
                case MaskType.Regular:
                    if (string.IsNullOrEmpty(EditMask)) return true;
                    try
                    {
                        return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + EditMask + ")$");
                    }
                    catch (ArgumentException)
                    {
                        return true;
                    }
                default:
                    return true;
            }
        }

        /// <summary>Whether typing <paramref name="c"/> can be part of a value of this mask.</summary>
        public bool IsAllowedChar(char c)
        {
            if (char.IsControl(c)) return true;
            switch (MaskType)
            {
                case MaskType.Numeric:
                    System.Globalization.NumberFormatInfo format = (Culture ?? System.Globalization.CultureInfo.CurrentCulture).NumberFormat;
                    return char.IsDigit(c) || format.NumberDecimalSeparator.IndexOf(c) >= 0 || format.NegativeSign.IndexOf(c) >= 0
                        || format.NumberGroupSeparator.IndexOf(c) >= 0 || format.CurrencySymbol.IndexOf(c) >= 0 || format.PercentSymbol.IndexOf(c) >= 0;
                default:
                    return true;
            }
        }

        protected virtual void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
