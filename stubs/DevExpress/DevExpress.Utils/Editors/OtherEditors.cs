// Stand-in for the remaining DevExpress.XtraEditors editors (not served by any registry here): CheckEdit is a
// WinForms CheckBox, RadioGroup a panel of RadioButtons, DateEdit a DateTimePicker, SpinEdit a NumericUpDown,
// HyperLinkEdit a LinkLabel, PictureEdit a PictureBox, ProgressBarControl a ProgressBar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A check box (or radio button when CheckStyle is Radio with a RadioGroupIndex).</summary>
    public partial class CheckEdit : CheckBox, ISupportInitialize
    {
        readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();
        readonly EditorToolTip toolTip;
        bool applying;
        CheckState lastState;

        public CheckEdit()
        {
            properties.Connect(this);
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            toolTip = new EditorToolTip(this);
            AutoSize = false;
            ApplyProperties();
        }

        public event EventHandler EditValueChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemCheckEdit Properties { get { return properties; } }

        public string ToolTip { get { return toolTip.Text; } set { toolTip.Text = value; } }
        public string ToolTipTitle { get { return toolTip.Title; } set { toolTip.Title = value; } }
        public DefaultBoolean AllowHtmlTextInToolTip { get { return toolTip.AllowHtmlText; } set { toolTip.AllowHtmlText = value; } }
        public StyleController StyleController { get; set; }

        /// <summary>The value of the check state (ValueChecked/ValueUnchecked/ValueGrayed: true/false/null by default).</summary>
        [Bindable(true)]
        public object EditValue
        {
            get { return properties.GetValueByState(CheckState); }
            set { CheckState = properties.GetStateByValue(value); }
        }

        public new string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (!applying) properties.Caption = value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (properties.ReadOnly) return;
            if (properties.CheckStyle == CheckStyles.Radio && properties.RadioGroupIndex >= 0 && Checked)
            {
                base.OnClick(e);
                return;
            }
            CheckState next = CheckState == CheckState.Unchecked ? CheckState.Checked
                : CheckState == CheckState.Checked && properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
            if (properties.CheckStyle == CheckStyles.Radio && properties.RadioGroupIndex >= 0) next = CheckState.Checked;
            ChangingEventArgs changing = new ChangingEventArgs(properties.GetValueByState(CheckState), properties.GetValueByState(next));
            OnEditValueChanging(changing);
            if (!changing.Cancel)
            {
                CheckState = properties.GetStateByValue(changing.NewValue);
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Raises CheckStateChanged and EditValueChanged once per change of state (WinForms implementations
        /// differ in whether setting Checked raises CheckStateChanged).
        /// </summary>
        protected override void OnCheckStateChanged(EventArgs e)
        {
            if (CheckState == lastState) return;
            lastState = CheckState;
            UncheckGroup();
            base.OnCheckStateChanged(e);
            OnEditValueChanged();
        }

        /// <summary>A checked radio unchecks the others of its group before its handlers see the group.</summary>
        void UncheckGroup()
        {
            if (CheckState == CheckState.Checked && properties.RadioGroupIndex >= 0 && Parent != null)
                foreach (Control sibling in Parent.Controls)
                {
                    CheckEdit other = sibling as CheckEdit;
                    if (other != null && other != this && other.Properties.RadioGroupIndex == properties.RadioGroupIndex && other.CheckState != CheckState.Unchecked)
                        other.CheckState = CheckState.Unchecked;
                }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            UncheckGroup();
            base.OnCheckedChanged(e);
            properties.RaiseCheckedChanged(this, e);
            if (CheckState != lastState) OnCheckStateChanged(EventArgs.Empty);
        }

        /// <summary>
        /// This stub has no public EditValueChanging event and this method is empty, so a click is
        /// cancelled only by a subclass override. In DevExpress, CheckEdit raises EditValueChanging
        /// to its handlers, and any handler can cancel the change.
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
            applying = true;
            try
            {
                base.AutoCheck = false;
                base.ThreeState = properties.AllowGrayed;
                base.Text = properties.Caption;
                base.Appearance = Appearance.Normal;
                if (!string.IsNullOrEmpty(properties.AccessibleName)) AccessibleName = properties.AccessibleName;
                if (!string.IsNullOrEmpty(properties.AccessibleDescription)) AccessibleDescription = properties.AccessibleDescription;
                if (properties.Appearance.Options.UseTextOptions)
                    TextAlign = properties.Appearance.TextOptions.ToContentAlignment(ContentAlignment.MiddleLeft);
                EditorHelper.Apply(this, StyleController, properties.Appearance);
            }
            finally
            {
                applying = false;
            }
        }

        public void BeginInit() { properties.BeginInit(); }

        public void EndInit() { properties.EndInit(); }
    }

    /// <summary>A group of radio buttons built from Properties.Items; EditValue is the Value of the checked item.</summary>
    public partial class RadioGroup : Panel, ISupportInitialize
    {
        readonly RepositoryItemRadioGroup properties = new RepositoryItemRadioGroup();
        readonly EditorToolTip toolTip;
        object editValue;
        int selectedIndex = -1;
        int updating;

        public RadioGroup()
        {
            properties.Connect(this);
            properties.PropertiesChanged += delegate { BuildButtons(); };
            toolTip = new EditorToolTip(this);
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler SelectedIndexChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemRadioGroup Properties { get { return properties; } }

        public string ToolTip { get { return toolTip.Text; } set { toolTip.Text = value; } }
        public string ToolTipTitle { get { return toolTip.Title; } set { toolTip.Title = value; } }
        public StyleController StyleController { get; set; }

        [Bindable(true)]
        public object EditValue
        {
            get { return editValue; }
            set { SetValue(value, properties.Items.GetItemIndexByValue(value), false); }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= properties.Items.Count) value = -1;
                SetValue(value >= 0 ? properties.Items[value].Value : null, value, false);
            }
        }

        void SetValue(object value, int index, bool byUser)
        {
            if (EditorHelper.ValueEquals(editValue, value) && index == selectedIndex) return;
            bool valueChanged = !EditorHelper.ValueEquals(editValue, value);
            if (valueChanged)
            {
                ChangingEventArgs changing = new ChangingEventArgs(editValue, value);
                ChangingEventHandler handler = EditValueChanging;
                if (handler != null) handler(this, changing);
                if (changing.Cancel)
                {
                    CheckButton(selectedIndex);
                    return;
                }
                value = changing.NewValue;
                index = properties.Items.GetItemIndexByValue(value);
            }
            editValue = value;
            bool indexChanged = index != selectedIndex;
            selectedIndex = index;
            CheckButton(index);
            if (indexChanged)
            {
                EventHandler indexHandler = SelectedIndexChanged;
                if (indexHandler != null) indexHandler(this, EventArgs.Empty);
            }
            if (valueChanged)
            {
                properties.RaiseEditValueChanged(this, EventArgs.Empty);
                EventHandler changed = EditValueChanged;
                if (changed != null) changed(this, EventArgs.Empty);
            }
        }

        void CheckButton(int index)
        {
            updating++;
            try
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    RadioButton button = Controls[i] as RadioButton;
                    if (button != null) button.Checked = (int)button.Tag == index;
                }
            }
            finally
            {
                updating--;
            }
        }

        /// <summary>Lays the items out as radio buttons, in Properties.Columns columns (one row when 0).</summary>
        void BuildButtons()
        {
            SuspendLayout();
            Controls.Clear();
            int count = properties.Items.Count;
            if (count > 0)
            {
                int columns = properties.Columns > 0 ? properties.Columns : count;
                int rows = (count + columns - 1) / columns;
                int cellWidth = Math.Max(1, (ClientSize.Width - 4) / columns);
                int cellHeight = Math.Max(1, (ClientSize.Height - 4) / rows);
                for (int i = 0; i < count; i++)
                {
                    RadioGroupItem item = properties.Items[i];
                    RadioButton button = new RadioButton
                    {
                        Text = item.Description,
                        Enabled = item.Enabled && !properties.ReadOnly,
                        Tag = i,
                        AutoCheck = false,
                        Bounds = new Rectangle(2 + (i % columns) * cellWidth, 2 + (i / columns) * cellHeight, cellWidth, cellHeight),
                        Checked = i == selectedIndex
                    };
                    button.Click += Button_Click;
                    Controls.Add(button);
                }
            }
            BorderStyle = EditorHelper.ToBorderStyle(properties.BorderStyle);
            EditorHelper.Apply(this, StyleController, properties.Appearance);
            ResumeLayout();
            if (selectedIndex >= count) selectedIndex = -1;
            if (editValue != null && selectedIndex < 0) selectedIndex = properties.Items.GetItemIndexByValue(editValue);
            CheckButton(selectedIndex);
        }

        void Button_Click(object sender, EventArgs e)
        {
            if (updating > 0 || properties.ReadOnly) return;
            int index = (int)((RadioButton)sender).Tag;
            SetValue(properties.Items[index].Value, index, true);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            if (properties.Items.Count > 0) BuildButtons();
        }

        public void BeginInit() { properties.BeginInit(); }

        public void EndInit() { properties.EndInit(); }
    }

    /// <summary>A date editor (a DateTimePicker); EditValue is a DateTime or null when cleared.</summary>
    public partial class DateEdit : DateTimePicker, ISupportInitialize
    {
        readonly RepositoryItemDateEdit properties = new RepositoryItemDateEdit();
        readonly EditorToolTip toolTip;
        object editValue;
        int updating;

        public DateEdit()
        {
            properties.Connect(this);
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            toolTip = new EditorToolTip(this);
            editValue = base.Value;
            ApplyProperties();
        }

        public event EventHandler EditValueChanged;
        public event EventHandler DateTimeChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemDateEdit Properties { get { return properties; } }

        public string ToolTip { get { return toolTip.Text; } set { toolTip.Text = value; } }
        public string ToolTipTitle { get { return toolTip.Title; } set { toolTip.Title = value; } }
        public StyleController StyleController { get; set; }

        [Bindable(true)]
        public object EditValue
        {
            get { return editValue; }
            set
            {
                object normalized = value is DBNull ? null : value;
                if (normalized != null && !(normalized is DateTime))
                {
                    DateTime parsed;
                    if (DateTime.TryParse(normalized.ToString(), CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed)) normalized = parsed;
                }
                SetValue(normalized);
            }
        }

        /// <summary>The date held (DateTime.MinValue when empty).</summary>
        public DateTime DateTime
        {
            get { return editValue is DateTime ? (DateTime)editValue : DateTime.MinValue; }
            set { SetValue(value == DateTime.MinValue ? null : (object)value); }
        }

        void SetValue(object value)
        {
            if (EditorHelper.ValueEquals(editValue, value)) return;
            ChangingEventArgs changing = new ChangingEventArgs(editValue, value);
            // The changing arguments never reach a handler in this stub, so Cancel is always false
            // and every new value is kept. This differs from DevExpress, where DateEdit raises
            // EditValueChanging and a handler that sets Cancel rejects the value.
            if (changing.Cancel) return;
            editValue = changing.NewValue;
            ShowValue();
            RaiseChanged();
        }

        void ShowValue()
        {
            updating++;
            try
            {
                if (editValue is DateTime)
                {
                    DateTime date = (DateTime)editValue;
                    if (date < MinDate) date = MinDate;
                    if (date > MaxDate) date = MaxDate;
                    base.Value = date;
                    ShowCheckBox = false;
                    CustomFormat = null;
                    Format = DateTimePickerFormat.Custom;
                    CustomFormat = FormatString;
                }
                else
                {
                    Format = DateTimePickerFormat.Custom;
                    CustomFormat = " ";
                }
            }
            finally
            {
                updating--;
            }
        }

        string FormatString
        {
            get
            {
                string format = properties.DisplayFormat.FormatString;
                if (string.IsNullOrEmpty(format) || format.Length == 1)
                {
                    DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
                    switch (format)
                    {
                        case "D": return info.LongDatePattern;
                        case "g": return info.ShortDatePattern + " " + info.ShortTimePattern;
                        case "G": return info.ShortDatePattern + " " + info.LongTimePattern;
                        case "f": return info.LongDatePattern + " " + info.ShortTimePattern;
                        case "F": return info.FullDateTimePattern;
                        case "t": return info.ShortTimePattern;
                        case "T": return info.LongTimePattern;
                        default: return info.ShortDatePattern;
                    }
                }
                return format;
            }
        }

        void RaiseChanged()
        {
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
            EventHandler handler = EditValueChanged;
            if (handler != null) handler(this, EventArgs.Empty);
            EventHandler dateHandler = DateTimeChanged;
            if (dateHandler != null) dateHandler(this, EventArgs.Empty);
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            if (updating > 0) return;
            if (properties.ReadOnly)
            {
                ShowValue();
                return;
            }
            SetValue(base.Value);
        }

        protected override void OnDropDown(EventArgs eventargs)
        {
            base.OnDropDown(eventargs);
            // These arguments are built but never raised in this stub, so the calendar drops down
            // even when the editor is read-only. This differs from DevExpress, where DateEdit
            // raises QueryPopUp and a handler can cancel the popup.
            CancelEventArgs query = new CancelEventArgs(properties.ReadOnly);
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            base.OnCloseUp(eventargs);
            // These arguments are never passed to a handler in this stub, and there is no CloseUp
            // event, so closing the calendar cannot accept or replace the value. In DevExpress,
            // DateEdit raises CloseUp with these arguments, and a handler can change the value or
            // reject it.
            CloseUpEventArgs args = new CloseUpEventArgs(editValue, true, PopupCloseMode.Normal);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!properties.ReadOnly && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && properties.AllowNullInput != DefaultBoolean.False)
            {
                SetValue(null);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        void ApplyProperties()
        {
            updating++;
            try
            {
                DateTime min = properties.MinValue < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : properties.MinValue;
                DateTime max = properties.MaxValue > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : properties.MaxValue;
                if (min < max)
                {
                    MinDate = DateTimePicker.MinimumDateTime;
                    MaxDate = max;
                    MinDate = min;
                }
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

    /// <summary>A number editor (a NumericUpDown); EditValue is a decimal.</summary>
    public partial class SpinEdit : NumericUpDown, ISupportInitialize
    {
        readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();
        readonly EditorToolTip toolTip;
        int updating;
        decimal lastValue;

        public SpinEdit()
        {
            properties.Connect(this);
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            toolTip = new EditorToolTip(this);
            ApplyProperties();
        }

        public event EventHandler EditValueChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemSpinEdit Properties { get { return properties; } }

        public string ToolTip { get { return toolTip.Text; } set { toolTip.Text = value; } }
        public string ToolTipTitle { get { return toolTip.Title; } set { toolTip.Title = value; } }
        public StyleController StyleController { get; set; }

        [Bindable(true)]
        public object EditValue
        {
            get { return Value; }
            set
            {
                decimal number = 0;
                if (value != null && !(value is DBNull))
                    number = Convert.ToDecimal(value, CultureInfo.CurrentCulture);
                Value = number;
            }
        }

        public new decimal Value
        {
            get { return base.Value; }
            set
            {
                if (value < Minimum) value = Minimum;
                if (value > Maximum) value = Maximum;
                base.Value = value;
            }
        }

        public override void UpButton()
        {
            if (RaiseSpin(true)) return;
            base.UpButton();
        }

        public override void DownButton()
        {
            if (RaiseSpin(false)) return;
            base.DownButton();
        }

        bool RaiseSpin(bool up)
        {
            if (properties.ReadOnly) return true;
            // No Spin event is raised in this stub, so Handled stays false. The base step
            // therefore always runs unless the editor is read-only. This differs from DevExpress,
            // where SpinEdit raises Spin and a handler that sets Handled stops the step.
            SpinEventArgs args = new SpinEventArgs(up);
            return args.Handled;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (updating > 0)
            {
                lastValue = base.Value;
                base.OnValueChanged(e);
                return;
            }
            // In this stub the changing arguments are never passed to a handler, so Cancel is
            // always false and the restore branch below never runs. This differs from DevExpress,
            // where SpinEdit raises EditValueChanging and a handler can cancel the change and keep
            // the old value.
            ChangingEventArgs changing = new ChangingEventArgs(lastValue, base.Value);
            if (changing.Cancel)
            {
                updating++;
                try { base.Value = lastValue; }
                finally { updating--; }
                return;
            }
            lastValue = base.Value;
            base.OnValueChanged(e);
            properties.RaiseEditValueChanged(this, e);
            EventHandler changed = EditValueChanged;
            if (changed != null) changed(this, e);
        }

        void ApplyProperties()
        {
            updating++;
            try
            {
                decimal min = properties.MinValue;
                decimal max = properties.MaxValue;
                if (min == 0 && max == 0)
                {
                    min = decimal.MinValue;
                    max = decimal.MaxValue;
                }
                Minimum = Math.Min(min, max);
                Maximum = Math.Max(min, max);
                Increment = properties.Increment > 0 ? properties.Increment : 1;
                DecimalPlaces = properties.IsFloatValue ? DecimalPlacesOf(properties.Mask.EditMask) : 0;
                ReadOnly = properties.ReadOnly;
                InterceptArrowKeys = !properties.ReadOnly;
            }
            finally
            {
                updating--;
            }
            EditorHelper.Apply(this, StyleController, properties.Appearance);
        }

        static int DecimalPlacesOf(string mask)
        {
            if (string.IsNullOrEmpty(mask)) return 2;
            int dot = mask.IndexOf('.');
            if (dot >= 0) return Math.Min(10, mask.Length - dot - 1);
            if (mask.Length > 1 && (mask[0] == 'n' || mask[0] == 'N' || mask[0] == 'f' || mask[0] == 'F'))
            {
                int digits;
                if (int.TryParse(mask.Substring(1), out digits)) return Math.Min(10, digits);
            }
            return 0;
        }

        public void BeginInit() { properties.BeginInit(); }

        public void EndInit() { properties.EndInit(); }
    }

    /// <summary>A hyperlink (a LinkLabel): clicking it raises OpenLink and opens EditValue.</summary>
    public partial class HyperLinkEdit : LinkLabel, ISupportInitialize
    {
        readonly RepositoryItemHyperLinkEdit properties = new RepositoryItemHyperLinkEdit();
        readonly EditorToolTip toolTip;
        object editValue;

        public HyperLinkEdit()
        {
            properties.Connect(this);
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            toolTip = new EditorToolTip(this);
            AutoSize = false;
        }

        public event OpenLinkEventHandler OpenLink;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemHyperLinkEdit Properties { get { return properties; } }

        public string ToolTip { get { return toolTip.Text; } set { toolTip.Text = value; } }
        public string ToolTipTitle { get { return toolTip.Title; } set { toolTip.Title = value; } }
        public StyleController StyleController { get; set; }

        [Bindable(true)]
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (EditorHelper.ValueEquals(editValue, value)) return;
                editValue = value;
                ApplyProperties();
                properties.RaiseEditValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Raises OpenLink and, unless handled, opens the link.</summary>
        public void ShowBrowser()
        {
            OpenLinkEventArgs args = new OpenLinkEventArgs(editValue);
            OpenLinkEventHandler handler = OpenLink;
            if (handler != null) handler(this, args);
            if (args.Handled) return;
            properties.OpenLinkForValue(this, args.EditValue);
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            ShowBrowser();
        }

        void ApplyProperties()
        {
            Text = !string.IsNullOrEmpty(properties.Caption) ? properties.Caption
                : editValue == null ? string.Empty : properties.GetDisplayText(editValue);
            LinkArea = new LinkArea(0, Text.Length);
            if (!properties.LinkColor.IsEmpty) LinkColor = properties.LinkColor;
            BorderStyle = properties.BorderStyle == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : EditorHelper.ToBorderStyle(properties.BorderStyle);
            EditorHelper.Apply(this, StyleController, properties.Appearance);
        }

        public void BeginInit() { properties.BeginInit(); }

        public void EndInit() { properties.EndInit(); }
    }

    /// <summary>An image viewer (a PictureBox); EditValue is the image (or its bytes).</summary>
    public partial class PictureEdit : PictureBox, ISupportInitialize
    {
        readonly RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();
        readonly EditorToolTip toolTip;
        object editValue;

        public PictureEdit()
        {
            properties.Connect(this);
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            toolTip = new EditorToolTip(this);
            ApplyProperties();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemPictureEdit Properties { get { return properties; } }

        public string ToolTip { get { return toolTip.Text; } set { toolTip.Text = value; } }
        public string ToolTipTitle { get { return toolTip.Title; } set { toolTip.Title = value; } }
        public ToolTipIconType ToolTipIconType { get { return toolTip.IconType; } set { toolTip.IconType = value; } }
        public DefaultBoolean AllowHtmlTextInToolTip { get { return toolTip.AllowHtmlText; } set { toolTip.AllowHtmlText = value; } }

        [Bindable(true)]
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (EditorHelper.ValueEquals(editValue, value)) return;
                editValue = value;
                base.Image = ToImage(value);
                properties.RaiseEditValueChanged(this, EventArgs.Empty);
            }
        }

        public new Image Image
        {
            get { return base.Image; }
            set { EditValue = value; }
        }

        static Image ToImage(object value)
        {
            Image image = value as Image;
            if (image != null) return image;
            byte[] bytes = value as byte[];
            if (bytes != null && bytes.Length > 0)
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(bytes))
                        return new Bitmap(Image.FromStream(stream));
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
            return null;
        }

        void ApplyProperties()
        {
            switch (properties.SizeMode)
            {
                case PictureSizeMode.Stretch:
                case PictureSizeMode.StretchHorizontal:
                case PictureSizeMode.StretchVertical: SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Zoom: SizeMode = PictureBoxSizeMode.Zoom; break;
                case PictureSizeMode.Squeeze:
                    SizeMode = base.Image != null && (base.Image.Width > Width || base.Image.Height > Height) ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage;
                    break;
                default: SizeMode = PictureBoxSizeMode.CenterImage; break;
            }
            BorderStyle = properties.BorderStyle == BorderStyles.NoBorder || properties.BorderStyle == BorderStyles.Default
                ? System.Windows.Forms.BorderStyle.None : EditorHelper.ToBorderStyle(properties.BorderStyle);
            TabStop = properties.AllowFocused;
            EditorHelper.Apply(this, properties.Appearance);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (properties.SizeMode == PictureSizeMode.Squeeze) ApplyProperties();
        }

        public void BeginInit() { properties.BeginInit(); }

        public void EndInit() { properties.EndInit(); }
    }

    /// <summary>A progress bar; EditValue/Position is its value.</summary>
    public partial class ProgressBarControl : ProgressBar, ISupportInitialize
    {
        readonly RepositoryItemProgressBar properties = new RepositoryItemProgressBar();

        public ProgressBarControl()
        {
            properties.Connect(this);
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            ApplyProperties();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemProgressBar Properties { get { return properties; } }

        [Bindable(true)]
        public object EditValue
        {
            get { return Value; }
            set { Position = value == null || value is DBNull ? Minimum : Convert.ToInt32(value, CultureInfo.CurrentCulture); }
        }

        public int Position
        {
            get { return Value; }
            set
            {
                int clamped = Math.Max(Minimum, Math.Min(Maximum, value));
                if (clamped == Value) return;
                Value = clamped;
                properties.RaiseEditValueChanged(this, EventArgs.Empty);
            }
        }

        void ApplyProperties()
        {
            Minimum = Math.Min(properties.Minimum, properties.Maximum);
            Maximum = Math.Max(properties.Minimum, properties.Maximum);
            Step = properties.Step;
        }

        public void BeginInit() { properties.BeginInit(); }

        public void EndInit() { properties.EndInit(); }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The calendar of a date editor's drop-down (a WinForms MonthCalendar).</summary>
    public partial class DateEditCalendar : MonthCalendar
    {
        readonly RepositoryItemDateEdit properties;

        public DateEditCalendar() : this(new RepositoryItemDateEdit(), DateTime.Today) { }

        public DateEditCalendar(RepositoryItemDateEdit item, object editDate)
        {
            properties = item ?? new RepositoryItemDateEdit();
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            properties.Appearance.Changed += delegate { ApplyProperties(); };
            properties.AppearanceDropDownHeader.Changed += delegate { ApplyProperties(); };
            MaxSelectionCount = 1;
            if (editDate is DateTime) SetDate((DateTime)editDate);
            ApplyProperties();
        }

        public RepositoryItemDateEdit Properties { get { return properties; } }

        /// <summary>The selected date.</summary>
        public DateTime DateTime
        {
            get { return SelectionStart; }
            set { SetDate(value); }
        }

        public DateTime EditValue
        {
            get { return SelectionStart; }
            set { SetDate(value); }
        }

        protected override void OnDateSelected(DateRangeEventArgs drevent)
        {
            base.OnDateSelected(drevent);
        }

        void ApplyProperties()
        {
            if (properties.Appearance.Options.UseFont) Font = properties.Appearance.Font;
            if (properties.Appearance.Options.UseForeColor && !properties.Appearance.ForeColor.IsEmpty) ForeColor = properties.Appearance.ForeColor;
            if (properties.Appearance.Options.UseBackColor && !properties.Appearance.BackColor.IsEmpty) BackColor = properties.Appearance.BackColor;
            AppearanceObject header = properties.AppearanceDropDownHeader;
            if (header.Options.UseBackColor && !header.BackColor.IsEmpty) TitleBackColor = header.BackColor;
            if (header.Options.UseForeColor && !header.ForeColor.IsEmpty) TitleForeColor = header.ForeColor;
            if (properties.MinValue > DateTimePicker.MinimumDateTime && properties.MinValue < properties.MaxValue) MinDate = properties.MinValue;
            if (properties.MaxValue < DateTimePicker.MaximumDateTime && properties.MaxValue > properties.MinValue) MaxDate = properties.MaxValue;
            ShowToday = properties.ShowToday;
            ShowWeekNumbers = properties.ShowWeekNumbers;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The calendar shown in a date filter or date editor drop-down; raises DateTimeChanged when the day changes.</summary>
    public partial class DateControlEx : DateEditCalendar
    {
        public DateControlEx() { }

        protected override void OnDateChanged(DateRangeEventArgs drevent)
        {
            base.OnDateChanged(drevent);
        }
    }
}
