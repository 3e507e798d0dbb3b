// Stand-in for DevExpress.XtraEditors.Repository (not served by any registry here): the "Properties" of each
// editor. A repository item holds the options the code sets (items, mask, buttons, read-only …), tells its
// editor when they change, formats values for display and creates an editor of its kind (grids and bars use
// them as column / item editors).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Base of all repository items.</summary>
    [ToolboxItem(false)]
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        bool autoHeight = true;
        BorderStyles borderStyle;
        int initCount;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            Name = string.Empty;
            NullText = string.Empty;
            AllowFocused = true;
            Appearance.Changed += delegate { OnPropertiesChanged(); };
            AppearanceReadOnly.Changed += delegate { OnPropertiesChanged(); };
        }

        /// <summary>Raised when an option changes; the owning editor re-applies its properties.</summary>
        public event EventHandler PropertiesChanged;

        public event EventHandler EditValueChanged;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        public string Name { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public bool AllowFocused { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public string NullText { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        public bool AutoHeight
        {
            get { return autoHeight; }
            set { autoHeight = value; OnPropertiesChanged(); }
        }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnPropertiesChanged(); }
        }

        /// <summary>The editor these properties belong to (null for a grid/bar column editor).</summary>
        public Control OwnerEdit { get; internal set; }

        /// <summary>The text shown for <paramref name="editValue"/>: DisplayFormat applied, then CustomDisplayText.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            return GetDisplayText(DisplayFormat, editValue);
        }

        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = editValue == null || editValue is DBNull ? NullText : (format ?? DisplayFormat).GetDisplayText(editValue);
            return RaiseCustomDisplayText(editValue, text);
        }

        public string RaiseCustomDisplayText(object value, string text)
        {
            CustomDisplayTextEventHandler handler = CustomDisplayText;
            if (handler == null) return text;
            CustomDisplayTextEventArgs args = new CustomDisplayTextEventArgs(value, text);
            handler(OwnerEdit ?? (object)this, args);
            return args.DisplayText;
        }

        /// <summary>The view info of a cell painted with this item.</summary>
        public virtual BaseEditViewInfo CreateViewInfo()
        {
            return new BaseEditViewInfo(this);
        }

        public void BeginUpdate() { initCount++; }

        public void EndUpdate()
        {
            if (initCount > 0 && --initCount == 0) OnPropertiesChanged();
        }

        public virtual void BeginInit() { BeginUpdate(); }

        public virtual void EndInit() { EndUpdate(); }

        protected internal virtual void OnPropertiesChanged()
        {
            if (initCount > 0) return;
            EventHandler handler = PropertiesChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected internal virtual void RaiseEditValueChanged(object sender, EventArgs e)
        {
            EventHandler handler = EditValueChanged;
            if (handler != null) handler(sender, e);
        }

        /// <summary>Forwards the common events of an editor to the handlers attached to its properties.</summary>
        protected internal virtual void Connect(Control editor)
        {
            OwnerEdit = editor;
        }
    }

    /// <summary>The repository items of a grid or bar manager.</summary>
    public partial class RepositoryItemCollection : CollectionBase
    {
        public int Add(RepositoryItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items) Add(item);
        }
    }

    public partial class RepositoryItemTextEdit : RepositoryItem
    {
        string nullValuePrompt;
        char passwordChar;
        bool useSystemPasswordChar;
        CharacterCasing characterCasing;
        int maxLength;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            Mask.Changed += delegate { OnPropertiesChanged(); };
            AllowNullInput = DefaultBoolean.Default;
            HideSelection = true;
        }

        public MaskProperties Mask { get; private set; }

        public string NullValuePrompt
        {
            get { return nullValuePrompt; }
            set { nullValuePrompt = value; OnPropertiesChanged(); }
        }

        public bool NullValuePromptShowForEmptyValue { get; set; }

        public char PasswordChar
        {
            get { return passwordChar; }
            set { passwordChar = value; OnPropertiesChanged(); }
        }

        public bool UseSystemPasswordChar
        {
            get { return useSystemPasswordChar; }
            set { useSystemPasswordChar = value; OnPropertiesChanged(); }
        }

        public CharacterCasing CharacterCasing
        {
            get { return characterCasing; }
            set { characterCasing = value; OnPropertiesChanged(); }
        }

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; OnPropertiesChanged(); }
        }

        public DefaultBoolean AllowNullInput { get; set; }
        public bool HideSelection { get; set; }
        public bool ValidateOnEnterKey { get; set; }

        public override string GetDisplayText(object editValue)
        {
            if (Mask.UseMaskAsDisplayFormat && Mask.MaskType == MaskType.Numeric && !string.IsNullOrEmpty(Mask.EditMask)
                && editValue is IFormattable)
                return RaiseCustomDisplayText(editValue, ((IFormattable)editValue).ToString(Mask.EditMask, null));
            return base.GetDisplayText(editValue);
        }

        public override BaseEditViewInfo CreateViewInfo() { return new TextEditViewInfo(this); }
    }

    public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        bool acceptsTab;
        bool wordWrap = true;
        ScrollBars scrollBars = ScrollBars.Vertical;

        public bool AcceptsTab { get { return acceptsTab; } set { acceptsTab = value; OnPropertiesChanged(); } }
        public bool AcceptsReturn { get; set; } = true;
        public bool WordWrap { get { return wordWrap; } set { wordWrap = value; OnPropertiesChanged(); } }
        public ScrollBars ScrollBars { get { return scrollBars; } set { scrollBars = value; OnPropertiesChanged(); } }
    }

    public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public EditorButtonCollection Buttons { get; private set; }

        public BorderStyles ButtonsStyle { get; set; }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnPropertiesChanged(); }
        }

        protected internal virtual void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonPressedEventHandler handler = ButtonClick;
            if (handler != null) handler(sender, e);
        }

        protected internal virtual void RaiseButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            ButtonPressedEventHandler handler = ButtonPressed;
            if (handler != null) handler(sender, e);
        }
    }

    /// <summary>Base of the editors with a drop-down.</summary>
    public partial class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
            AppearanceDropDown = new AppearanceObject();
            ShowDropDown = Controls.ShowDropDown.SingleClick;
        }

        public AppearanceObject AppearanceDropDown { get; private set; }
        public bool PopupSizeable { get; set; }
        public bool ShowPopupCloseButton { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
    }

    public partial class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        PopupContainerControl popupControl;

        public PopupContainerControl PopupControl
        {
            get { return popupControl; }
            set
            {
                popupControl = value;
                if (value != null && OwnerEdit is PopupContainerEdit) value.OwnerEdit = (PopupContainerEdit)OwnerEdit;
                OnPropertiesChanged();
            }
        }

        public override string GetDisplayText(object editValue)
        {
            string text = base.GetDisplayText(editValue);
            // QueryDisplayTextEventArgs is built here but handed to no QueryDisplayText handler,
            // so the text from the base formatting comes back unchanged. DevExpress raises
            // QueryDisplayText on these properties so that a handler can replace that text.
            QueryDisplayTextEventArgs args = new QueryDisplayTextEventArgs(editValue, text);
            return args.DisplayText;
        }
    }

    public partial class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        int dropDownRows = 7;
        bool sorted;

        public RepositoryItemComboBox()
        {
            Items = CreateItemCollection();
            Items.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        public ComboBoxItemCollection Items { get; private set; }

        protected virtual ComboBoxItemCollection CreateItemCollection() { return new ComboBoxItemCollection(); }

        public int DropDownRows { get { return dropDownRows; } set { dropDownRows = value; OnPropertiesChanged(); } }
        public bool Sorted { get { return sorted; } set { sorted = value; OnPropertiesChanged(); } }
        public bool AutoComplete { get; set; } = true;
    }

    public partial class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        object smallImages;

        protected override ComboBoxItemCollection CreateItemCollection() { return new ImageComboBoxItemCollection(); }

        public new ImageComboBoxItemCollection Items { get { return (ImageComboBoxItemCollection)base.Items; } }

        /// <summary>The images of the items (an ImageCollection or an ImageList).</summary>
        public object SmallImages
        {
            get { return smallImages; }
            set { smallImages = value; Items.SetImages(value); OnPropertiesChanged(); }
        }

        /// <summary>The description of the item whose value is <paramref name="editValue"/>.</summary>
        public override string GetDisplayText(object editValue)
        {
            ImageComboBoxItem item = Items.GetItem(editValue);
            if (item != null) return RaiseCustomDisplayText(editValue, item.Description);
            return base.GetDisplayText(editValue);
        }
    }

    public partial class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        int dropDownRows = 7;

        public RepositoryItemCheckedComboBoxEdit()
        {
            Items = new CheckedListBoxItemCollection();
            Items.CollectionChanged += delegate { OnPropertiesChanged(); };
            SeparatorChar = ',';
        }

        public CheckedListBoxItemCollection Items { get; private set; }
        public int DropDownRows { get { return dropDownRows; } set { dropDownRows = value; OnPropertiesChanged(); } }
        public char SeparatorChar { get; set; }

        /// <summary>The descriptions of the checked items, joined by the separator.</summary>
        public string GetCheckedItemsText()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (CheckedListBoxItem item in Items)
            {
                if (item.CheckState != CheckState.Checked) continue;
                if (text.Length > 0) text.Append(SeparatorChar).Append(' ');
                text.Append(item.ToString());
            }
            return text.ToString();
        }

        /// <summary>The values of the checked items, joined by the separator (the edit value).</summary>
        public string GetCheckedValuesText()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (object value in Items.GetCheckedValues())
            {
                if (text.Length > 0) text.Append(SeparatorChar).Append(' ');
                text.Append(value);
            }
            return text.ToString();
        }

        /// <summary>Checks exactly the items whose value is listed in <paramref name="editValue"/>.</summary>
        public void SetCheckedValues(object editValue)
        {
            string text = editValue == null ? string.Empty : editValue.ToString();
            System.Collections.Generic.HashSet<string> values = new System.Collections.Generic.HashSet<string>();
            foreach (string part in text.Split(SeparatorChar)) values.Add(part.Trim());
            foreach (CheckedListBoxItem item in Items)
                item.CheckState = item.Value != null && values.Contains(item.Value.ToString().Trim()) ? CheckState.Checked : CheckState.Unchecked;
        }

        public override string GetDisplayText(object editValue)
        {
            // The text does not come from editValue. It comes from the items' current check
            // states, and editValue only goes to CustomDisplayText. So every value shows the same
            // text until SetCheckedValues changes the checks. DevExpress builds the display text
            // from the edit value that is passed in.
            return RaiseCustomDisplayText(editValue, GetCheckedItemsText());
        }
    }

    public partial class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource;
        string displayMember;
        string valueMember;

        public object DataSource { get { return dataSource; } set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value; OnPropertiesChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value; OnPropertiesChanged(); } }
        public int DropDownRows { get; set; } = 7;

        /// <summary>The display member of the data source row whose value member equals <paramref name="editValue"/>.</summary>
        public override string GetDisplayText(object editValue)
        {
            object row = FindRow(editValue);
            if (row != null && !string.IsNullOrEmpty(DisplayMember))
            {
                PropertyDescriptor display = TypeDescriptor.GetProperties(row).Find(DisplayMember, true);
                if (display != null) return RaiseCustomDisplayText(editValue, DisplayFormat.GetDisplayText(display.GetValue(row)));
            }
            return base.GetDisplayText(editValue);
        }

        public object FindRow(object value)
        {
            IList list = GetList();
            if (list == null || value == null) return null;
            foreach (object row in list)
            {
                object rowValue = row;
                if (!string.IsNullOrEmpty(ValueMember))
                {
                    PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(ValueMember, true);
                    if (property == null) continue;
                    rowValue = property.GetValue(row);
                }
                if (Equals(rowValue, value) || (rowValue != null && rowValue.ToString() == value.ToString())) return row;
            }
            return null;
        }

        internal IList GetList()
        {
            IListSource source = DataSource as IListSource;
            if (source != null) return source.GetList();
            return DataSource as IList;
        }
    }

    public partial class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
        }

        public LookUpColumnInfoCollection Columns { get; private set; }
    }

    /// <summary>
    /// Properties of a lookup whose drop-down is a grid view. The view belongs to the grid library, so it is
    /// kept here as an object that the grid stand-in interprets.
    /// </summary>
    public partial class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public object View { get; set; }
    }

    public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            CalendarTimeProperties = new RepositoryItemTimeEdit();
            AppearanceDropDownHeader = new AppearanceObject();
            AppearanceDropDownHeaderHighlight = new AppearanceObject();
            AppearanceDropDownHighlight = new AppearanceObject();
            MinValue = DateTime.MinValue;
            MaxValue = DateTime.MaxValue;
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "d";
            EditFormat.FormatType = FormatType.DateTime;
            EditFormat.FormatString = "d";
        }

        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }
        public AppearanceObject AppearanceDropDownHeader { get; private set; }
        public AppearanceObject AppearanceDropDownHeaderHighlight { get; private set; }
        public AppearanceObject AppearanceDropDownHighlight { get; private set; }
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public bool ShowToday { get; set; } = true;
        public bool ShowWeekNumbers { get; set; }
    }

    public partial class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit()
        {
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "T";
            EditFormat.FormatType = FormatType.DateTime;
            EditFormat.FormatString = "T";
        }
    }

    public partial class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal minValue;
        decimal maxValue;
        decimal increment = 1;
        bool isFloatValue = true;

        public decimal MinValue { get { return minValue; } set { minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnPropertiesChanged(); } }
        public decimal Increment { get { return increment; } set { increment = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get { return isFloatValue; } set { isFloatValue = value; OnPropertiesChanged(); } }
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = string.Empty;
        bool allowGrayed;
        CheckStyles checkStyle;
        int radioGroupIndex = -1;
        object valueChecked = true;
        object valueUnchecked = false;
        object valueGrayed;

        public event EventHandler CheckedChanged;

        public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnPropertiesChanged(); } }
        public bool AllowGrayed { get { return allowGrayed; } set { allowGrayed = value; OnPropertiesChanged(); } }
        public CheckStyles CheckStyle { get { return checkStyle; } set { checkStyle = value; OnPropertiesChanged(); } }
        public int RadioGroupIndex { get { return radioGroupIndex; } set { radioGroupIndex = value; OnPropertiesChanged(); } }
        public StyleIndeterminate NullStyle { get; set; }
        public string DisplayValueChecked { get; set; }
        public string DisplayValueUnchecked { get; set; }
        public string DisplayValueGrayed { get; set; }

        /// <summary>The check state an edit value stands for.</summary>
        public CheckState GetStateByValue(object value)
        {
            if (ValueEquals(value, valueChecked)) return CheckState.Checked;
            if (ValueEquals(value, valueUnchecked)) return CheckState.Unchecked;
            if (value is bool) return (bool)value ? CheckState.Checked : CheckState.Unchecked;
            if (value is CheckState) return (CheckState)value;
            if (value == null || value is DBNull || ValueEquals(value, valueGrayed))
                return NullStyle == StyleIndeterminate.Unchecked || NullStyle == StyleIndeterminate.Inactive && !AllowGrayed
                    ? CheckState.Unchecked : NullStyle == StyleIndeterminate.Checked ? CheckState.Checked : CheckState.Indeterminate;
            return CheckState.Indeterminate;
        }

        /// <summary>The edit value a check state stands for.</summary>
        public object GetValueByState(CheckState state)
        {
            switch (state)
            {
                case CheckState.Checked: return valueChecked;
                case CheckState.Unchecked: return valueUnchecked;
                default: return valueGrayed;
            }
        }

        static bool ValueEquals(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            try
            {
                return Equals(Convert.ChangeType(a, b.GetType(), System.Globalization.CultureInfo.InvariantCulture), b);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override string GetDisplayText(object editValue)
        {
            switch (GetStateByValue(editValue))
            {
                case CheckState.Checked: return RaiseCustomDisplayText(editValue, DisplayValueChecked ?? "Checked");
                case CheckState.Unchecked: return RaiseCustomDisplayText(editValue, DisplayValueUnchecked ?? "Unchecked");
                default: return RaiseCustomDisplayText(editValue, DisplayValueGrayed ?? string.Empty);
            }
        }

        protected internal virtual void RaiseCheckedChanged(object sender, EventArgs e)
        {
            EventHandler handler = CheckedChanged;
            if (handler != null) handler(sender, e);
        }

        public override BaseEditViewInfo CreateViewInfo() { return new CheckEditViewInfo(this); }
    }

    public partial class RepositoryItemRadioGroup : RepositoryItem
    {
        int columns;

        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        public RadioGroupItemCollection Items { get; private set; }
        public int Columns { get { return columns; } set { columns = value; OnPropertiesChanged(); } }

        public override string GetDisplayText(object editValue)
        {
            int index = Items.GetItemIndexByValue(editValue);
            return index >= 0 ? RaiseCustomDisplayText(editValue, Items[index].Description) : base.GetDisplayText(editValue);
        }
    }

    public partial class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        string caption;

        public string Caption { get { return caption; } set { caption = value; OnPropertiesChanged(); } }
        public Color LinkColor { get; set; }
        public Image Image { get; set; }
        public string Browser { get; set; }

        /// <summary>Raises OpenLink and, unless a handler handled it, opens the link with the shell.</summary>
        public void OpenLinkForValue(object sender, object editValue)
        {
            // These args never reach an OpenLink handler, so Handled keeps whatever value the
            // constructor gives it. In DevExpress, OpenLink is raised first, and a handler can set
            // Handled to stop the link from being started.
            OpenLinkEventArgs args = new OpenLinkEventArgs(editValue);
            if (args.Handled || args.EditValue == null) return;
            string link = args.EditValue.ToString();
            if (string.IsNullOrEmpty(link)) return;
            try
            {
                System.Diagnostics.Process.Start(string.IsNullOrEmpty(Browser) ? link : Browser);
            }
            catch (Exception)
            {
                // no shell handler for this link on this machine
            }
        }

        public override string GetDisplayText(object editValue)
        {
            if (!string.IsNullOrEmpty(Caption)) return RaiseCustomDisplayText(editValue, Caption);
            return base.GetDisplayText(editValue);
        }

        public override BaseEditViewInfo CreateViewInfo() { return new HyperLinkEditViewInfo(this); }
    }

    public partial class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode sizeMode;

        public PictureSizeMode SizeMode { get { return sizeMode; } set { sizeMode = value; OnPropertiesChanged(); } }
        public bool ShowMenu { get; set; } = true;
    }

    /// <summary>Properties of an editor showing an image picked from a drop-down of images.</summary>
    public partial class RepositoryItemImageEdit : RepositoryItemPopupBase
    {
        public object Images { get; set; }
    }

    public partial class RepositoryItemProgressBar : RepositoryItem
    {
        int minimum;
        int maximum = 100;
        int step = 10;

        public int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
        public int Step { get { return step; } set { step = value; OnPropertiesChanged(); } }
        public bool PercentView { get; set; } = true;

        /// <summary>The value shown as a percent of the range (when PercentView) or as is.</summary>
        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return string.Empty;
            decimal value;
            try { value = Convert.ToDecimal(editValue, System.Globalization.CultureInfo.CurrentCulture); }
            catch (Exception) { return base.GetDisplayText(editValue); }
            if (!PercentView || maximum == minimum) return RaiseCustomDisplayText(editValue, value.ToString(System.Globalization.CultureInfo.CurrentCulture));
            decimal percent = (value - minimum) * 100m / (maximum - minimum);
            return RaiseCustomDisplayText(editValue, Math.Round(percent).ToString(System.Globalization.CultureInfo.CurrentCulture) + "%");
        }
    }
}
