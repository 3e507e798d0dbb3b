// Stand-in for the DevExpress.XtraEditors text editors (not served by any registry here): TextEdit and
// MemoEdit are WinForms TextBoxes whose EditValue is what the user sees; ButtonEdit adds its buttons at the
// right; the popup editors show a drop-down (a PopupContainerControl or a checked list) under the text.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A one-line text editor (a WinForms TextBox). EditValue is the value the text stands for.</summary>
    public partial class TextEdit : TextBox, ISupportInitialize
    {
        readonly RepositoryItemTextEdit properties;
        readonly EditorToolTip toolTip;
        object editValue;
        int settingText;
        StyleController styleController;
        string lastValidText = string.Empty;

        public TextEdit()
        {
            properties = CreateProperties();
            properties.Connect(this);
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            toolTip = new EditorToolTip(this);
            ApplyProperties();
        }

        /// <summary>Creates the repository item of this editor (derived editors create theirs).</summary>
        protected virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(); }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemTextEdit Properties { get { return properties; } }

        /// <summary>The value the editor holds; setting it shows its text, editing the text changes it.</summary>
        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (EditorHelper.ValueEquals(editValue, value)) return;
                ChangingEventArgs changing = new ChangingEventArgs(editValue, value);
                OnEditValueChanging(changing);
                if (changing.Cancel) return;
                editValue = changing.NewValue;
                UpdateTextFromValue();
                OnEditValueChanged();
            }
        }

        public string ToolTip { get { return toolTip.Text; } set { toolTip.Text = value; } }
        public string ToolTipTitle { get { return toolTip.Title; } set { toolTip.Title = value; } }
        public ToolTipIconType ToolTipIconType { get { return toolTip.IconType; } set { toolTip.IconType = value; } }
        public DefaultBoolean AllowHtmlTextInToolTip { get { return toolTip.AllowHtmlText; } set { toolTip.AllowHtmlText = value; } }

        public new BorderStyles BorderStyle
        {
            get { return properties.BorderStyle; }
            set { properties.BorderStyle = value; }
        }

        /// <summary>The text shown for the current value.</summary>
        public virtual string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (value is string) return (string)value;
            if (Focused && !properties.EditFormat.IsEmpty) return properties.EditFormat.GetDisplayText(value);
            return properties.GetDisplayText(value);
        }

        protected virtual void UpdateTextFromValue()
        {
            settingText++;
            try
            {
                base.Text = GetDisplayText(editValue);
                lastValidText = base.Text;
            }
            finally
            {
                settingText--;
            }
        }

        /// <summary>The value typed text stands for under the mask (a number, a date, or the text).</summary>
        protected virtual object ParseEditValue(string text)
        {
            CultureInfo culture = properties.Mask.Culture ?? CultureInfo.CurrentCulture;
            switch (properties.Mask.MaskType)
            {
                case MaskType.Numeric:
                    if (string.IsNullOrEmpty(text)) return null;
                    decimal number;
                    if (decimal.TryParse(text, NumberStyles.Any, culture, out number)) return number;
                    return text;
                case MaskType.DateTime:
                case MaskType.DateTimeAdvancingCaret:
                    if (string.IsNullOrEmpty(text)) return null;
                    DateTime date;
                    if (!string.IsNullOrEmpty(properties.Mask.EditMask) && properties.Mask.EditMask.Length > 1
                        && DateTime.TryParseExact(text, properties.Mask.EditMask, culture, DateTimeStyles.None, out date)) return date;
                    if (DateTime.TryParse(text, culture, DateTimeStyles.None, out date)) return date;
                    return text;
                default:
                    return text;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (settingText == 0)
            {
                object value = ParseEditValue(base.Text);
                if (!EditorHelper.ValueEquals(editValue, value))
                {
                    ChangingEventArgs changing = new ChangingEventArgs(editValue, value);
                    OnEditValueChanging(changing);
                    if (changing.Cancel)
                    {
                        settingText++;
                        try { base.Text = GetDisplayText(editValue); }
                        finally { settingText--; }
                        return;
                    }
                    editValue = changing.NewValue;
                    base.OnTextChanged(e);
                    OnEditValueChanged();
                    return;
                }
            }
            base.OnTextChanged(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || ReadOnly) return;
            if (!properties.Mask.IsAllowedChar(e.KeyChar))
            {
                e.Handled = true;
                if (properties.Mask.BeepOnError) System.Media.SystemSounds.Beep.Play();
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (e.Cancel) return;
            if (!properties.Mask.IsValid(base.Text))
            {
                if (properties.Mask.BeepOnError) System.Media.SystemSounds.Beep.Play();
                settingText++;
                try { base.Text = lastValidText; }
                finally { settingText--; }
                editValue = ParseEditValue(lastValidText);
            }
            else lastValidText = base.Text;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (editValue != null && !(editValue is string) && !properties.DisplayFormat.IsEmpty) UpdateTextFromValue();
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            ChangingEventHandler handler = EditValueChanging;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
            EventHandler handler = EditValueChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>Copies the options of Properties into the TextBox.</summary>
        protected virtual void ApplyProperties()
        {
            base.ReadOnly = properties.ReadOnly;
            if (properties.UseSystemPasswordChar) base.UseSystemPasswordChar = true;
            else
            {
                base.UseSystemPasswordChar = false;
                base.PasswordChar = properties.PasswordChar;
            }
            base.CharacterCasing = properties.CharacterCasing;
            // With MaxLength left at 0 this stub caps the box at 32767 characters, whereas in
            // DevExpress a MaxLength of 0 sets no limit on the text length.
            base.MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            // A new border of a box already shown is painted (WndProc): set on the TextBox, Mono would
            // recreate the box, which loses the focus and the text being typed.
            if (!IsHandleCreated) base.BorderStyle = EditorHelper.ToBorderStyle(properties.BorderStyle);
            else Invalidate();
            base.HideSelection = properties.HideSelection;
            if (!string.IsNullOrEmpty(properties.AccessibleName)) AccessibleName = properties.AccessibleName;
            if (!string.IsNullOrEmpty(properties.AccessibleDescription)) AccessibleDescription = properties.AccessibleDescription;
            EditorHelper.Apply(this, styleController, properties.Appearance);
            if (properties.ReadOnly) EditorHelper.Apply(this, properties.AppearanceReadOnly);
        }

        public new bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; }
        }

        /// <summary>Draws the border of Properties inside the box when it is not the one the box was made with.</summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_PAINT = 0x000F;
            System.Windows.Forms.BorderStyle border = EditorHelper.ToBorderStyle(properties.BorderStyle);
            if (m.Msg != WM_PAINT || border == base.BorderStyle || border == System.Windows.Forms.BorderStyle.None) return;
            using (Graphics g = CreateGraphics())
            {
                if (border == System.Windows.Forms.BorderStyle.Fixed3D)
                    ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
                else
                    ControlPaint.DrawBorder(g, ClientRectangle, properties.Appearance.Options.UseBorderColor && !properties.Appearance.BorderColor.IsEmpty
                        ? properties.Appearance.BorderColor : SystemColors.WindowFrame, ButtonBorderStyle.Solid);
            }
        }

        public virtual void BeginInit() { properties.BeginInit(); }

        public virtual void EndInit() { properties.EndInit(); }
    }

    /// <summary>A multi-line text editor.</summary>
    public partial class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            base.Multiline = true;
            base.AcceptsReturn = true;
            ApplyProperties();
        }

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemMemoEdit(); }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        /// <summary>
        /// This flag is only stored and nothing in this stub reads it, unlike DevExpress, where it
        /// changes how the memo is painted.
        /// </summary>
        public bool UseOptimizedRendering { get; set; }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            RepositoryItemMemoEdit memo = base.Properties as RepositoryItemMemoEdit;
            if (memo == null) return;
            base.Multiline = true;
            base.AcceptsTab = memo.AcceptsTab;
            base.AcceptsReturn = memo.AcceptsReturn;
            base.WordWrap = memo.WordWrap;
            base.ScrollBars = memo.ScrollBars;
        }
    }

    /// <summary>A text editor with buttons at its right (or left).</summary>
    public partial class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel;
        readonly FlowLayoutPanel leftPanel;

        public ButtonEdit()
        {
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            leftPanel = new FlowLayoutPanel { Dock = DockStyle.Left, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(buttonPanel);
            Controls.Add(leftPanel);
            Properties.Buttons.CollectionChanged += delegate { BuildButtons(); };
            BuildButtons();
        }

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemButtonEdit(); }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>Rebuilds the WinForms buttons from Properties.Buttons.</summary>
        protected virtual void BuildButtons()
        {
            if (buttonPanel == null) return;
            buttonPanel.Controls.Clear();
            leftPanel.Controls.Clear();
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                EditorButton current = editorButton;
                Button button = new Button
                {
                    Text = current.ShownImage == null ? current.GetDisplayCaption() : string.Empty,
                    Image = current.ShownImage,
                    Enabled = current.Enabled && Enabled,
                    Visible = current.Visible,
                    FlatStyle = FlatStyle.Flat,
                    Margin = Padding.Empty,
                    Width = current.Width > 0 ? current.Width : 18,
                    Height = Math.Max(16, ClientSize.Height),
                    TabStop = false,
                    Tag = current,
                    Cursor = Cursors.Default
                };
                button.FlatAppearance.BorderSize = 0;
                // Mono lays a button's text out 4 px inside its edges and drops a line that does not fit
                // there: in an editor's height the glyph is drawn here.
                button.Paint += delegate(object sender, PaintEventArgs e)
                {
                    if (button.ClientSize.Height - 8 < button.Font.Height)
                        TextRenderer.DrawText(e.Graphics, button.Text, button.Font, button.ClientRectangle, button.Enabled ? button.ForeColor : SystemColors.GrayText,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                };
                button.MouseDown += delegate { OnButtonPressed(current); };
                button.Click += delegate { OnButtonClick(current); };
                current.Changed -= EditorButton_Changed;
                current.Changed += EditorButton_Changed;
                (current.IsLeft ? leftPanel : buttonPanel).Controls.Add(button);
            }
        }

        void EditorButton_Changed(object sender, EventArgs e)
        {
            foreach (FlowLayoutPanel panel in new[] { buttonPanel, leftPanel })
                foreach (Control control in panel.Controls)
                    if (control.Tag == sender)
                    {
                        EditorButton editorButton = (EditorButton)sender;
                        control.Enabled = editorButton.Enabled && Enabled;
                        control.Visible = editorButton.Visible;
                        if (editorButton.ShownImage == null) control.Text = editorButton.GetDisplayCaption();
                    }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            BuildButtons();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (buttonPanel == null) return;
            foreach (FlowLayoutPanel panel in new[] { buttonPanel, leftPanel })
                foreach (Control control in panel.Controls) control.Height = Math.Max(16, ClientSize.Height);
        }

        protected virtual void OnButtonPressed(EditorButton button)
        {
            ButtonPressedEventArgs args = new ButtonPressedEventArgs(button);
            Properties.RaiseButtonPressed(this, args);
        }

        protected virtual void OnButtonClick(EditorButton button)
        {
            ButtonPressedEventArgs args = new ButtonPressedEventArgs(button);
            Properties.RaiseButtonClick(this, args);
            ButtonPressedEventHandler handler = ButtonClick;
            if (handler != null) handler(this, args);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            RepositoryItemButtonEdit buttons = base.Properties as RepositoryItemButtonEdit;
            if (buttons == null) return;
            bool textEditable = buttons.TextEditStyle == TextEditStyles.Standard;
            ((TextBox)this).ReadOnly = buttons.ReadOnly || !textEditable;
            // HideTextEditor only paints the text in the background color here, so the text box
            // keeps its place and its text, unlike DevExpress, which leaves no text box and shows
            // just the buttons.
            if (buttons.TextEditStyle == TextEditStyles.HideTextEditor) ForeColor = BackColor;
        }
    }

    /// <summary>Base of editors showing a drop-down window under the text.</summary>
    public abstract partial class PopupBaseEdit : ButtonEdit
    {
        ToolStripDropDown dropDown;
        bool closing;

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemPopupBase(); }

        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        public event CancelEventHandler QueryPopUp;
        public event CloseUpEventHandler CloseUp;

        public bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }

        /// <summary>The control shown in the drop-down.</summary>
        protected abstract Control GetPopupControl();

        /// <summary>The value the popup holds when it closes accepting its value.</summary>
        protected virtual object QueryPopupValue() { return EditValue; }

        protected override void OnButtonClick(EditorButton button)
        {
            base.OnButtonClick(button);
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown || button.Kind == ButtonPredefines.Down
                || button.Index == 0 || button.IsDefaultButton)
            {
                if (IsPopupOpen) ClosePopup();
                else ShowPopup();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
            {
                if (IsPopupOpen) ClosePopup(); else ShowPopup();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape && IsPopupOpen)
            {
                CancelPopup();
                e.Handled = true;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor && !IsPopupOpen && Properties.ShowDropDown == ShowDropDown.SingleClick)
                ShowPopup();
        }

        /// <summary>Asks QueryPopUp, then shows the popup control under the editor.</summary>
        public virtual void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled) return;
            CancelEventArgs query = new CancelEventArgs();
            CancelEventHandler handler = QueryPopUp;
            if (handler != null) handler(this, query);
            if (query.Cancel) return;
            Control content = GetPopupControl();
            if (content == null) return;
            DestroyDropDown();
            dropDown = new ToolStripDropDown { AutoSize = true, Padding = Padding.Empty, AutoClose = true };
            ToolStripControlHost host = new ToolStripControlHost(content) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Size size = content.Size;
            if (size.Width < Width) size.Width = Width;
            host.Size = size;
            // at the drop-down's top left, whatever place it had in its owner
            content.Bounds = new Rectangle(Point.Empty, size);
            dropDown.Items.Add(host);
            dropDown.Closing += DropDown_Closing;
            content.Visible = true;
            dropDown.Show(this, new Point(0, Height));
        }

        void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (closing) return;
            // closed by a click outside or by Escape: the value is not accepted
            e.Cancel = false;
            FinishClose(false, e.CloseReason == ToolStripDropDownCloseReason.Keyboard ? PopupCloseMode.Cancel : PopupCloseMode.Immediate, false);
        }

        /// <summary>Closes the popup and accepts its value.</summary>
        public void ClosePopup()
        {
            if (!IsPopupOpen) return;
            CancelEventArgs query = new CancelEventArgs();
            if (query.Cancel) return;
            FinishClose(true, PopupCloseMode.Normal, true);
        }

        /// <summary>Closes the popup keeping the current value.</summary>
        public void CancelPopup()
        {
            if (!IsPopupOpen) return;
            FinishClose(false, PopupCloseMode.Cancel, true);
        }

        void FinishClose(bool accept, PopupCloseMode mode, bool hide)
        {
            closing = true;
            try
            {
                object value = accept ? QueryPopupValue() : EditValue;
                CloseUpEventArgs args = new CloseUpEventArgs(value, accept, mode);
                CloseUpEventHandler handler = CloseUp;
                if (handler != null) handler(this, args);
                if (hide && dropDown != null) dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
                if (args.AcceptValue || !EditorHelper.ValueEquals(args.Value, EditValue)) EditValue = args.Value;
            }
            finally
            {
                closing = false;
            }
        }

        void DestroyDropDown()
        {
            if (dropDown == null) return;
            foreach (ToolStripItem item in dropDown.Items)
            {
                ToolStripControlHost host = item as ToolStripControlHost;
                if (host != null && host.Control != null && host.Control.Parent != null) host.Control.Parent.Controls.Remove(host.Control);
            }
            dropDown.Items.Clear();
            dropDown.Dispose();
            dropDown = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) DestroyDropDown();
            base.Dispose(disposing);
        }
    }

    /// <summary>A panel shown as the drop-down of a PopupContainerEdit.</summary>
    public partial class PopupContainerControl : Panel, ISupportInitialize
    {
        public PopupContainerControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { EditorHelper.Apply(this, Appearance); };
            Visible = false;
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>The editor that shows this control.</summary>
        public PopupContainerEdit OwnerEdit { get; set; }

        /// <summary>
        /// The border style is only stored and never applied or drawn in this stub, unlike
        /// DevExpress, where it sets the border painted around the container.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>An editor whose drop-down is a PopupContainerControl; the result comes from QueryResultValue.</summary>
    public partial class PopupContainerEdit : PopupBaseEdit
    {
        public PopupContainerEdit() { }

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemPopupContainerEdit(); }

        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        public event QueryResultValueEventHandler QueryResultValue;
        public event QueryDisplayTextEventHandler QueryDisplayText;

        protected override Control GetPopupControl()
        {
            PopupContainerControl popup = Properties.PopupControl;
            if (popup != null) popup.OwnerEdit = this;
            return popup;
        }

        protected override object QueryPopupValue()
        {
            QueryResultValueEventArgs args = new QueryResultValueEventArgs(EditValue);
            QueryResultValueEventHandler handler = QueryResultValue;
            if (handler != null) handler(this, args);
            return args.Value;
        }

        public override string GetDisplayText(object value)
        {
            string text = value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            QueryDisplayTextEventArgs args = new QueryDisplayTextEventArgs(value, text);
            QueryDisplayTextEventHandler handler = QueryDisplayText;
            if (handler != null) handler(this, args);
            return args.DisplayText ?? string.Empty;
        }
    }

    /// <summary>A drop-down of check boxes; EditValue is the checked values joined by the separator.</summary>
    public partial class CheckedComboBoxEdit : PopupBaseEdit
    {
        CheckedListBox list;
        bool syncing;

        public CheckedComboBoxEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            Properties.Items.ItemCheckStateChanged += delegate { if (!syncing) SyncValueFromItems(); };
            Properties.Items.CollectionChanged += delegate { if (!syncing) SyncValueFromItems(); };
        }

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemCheckedComboBoxEdit(); }

        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                syncing = true;
                try { Properties.SetCheckedValues(value); }
                finally { syncing = false; }
                base.EditValue = value;
            }
        }

        void SyncValueFromItems()
        {
            string value = Properties.GetCheckedValuesText();
            if (!EditorHelper.ValueEquals(base.EditValue, value)) base.EditValue = value;
            else UpdateTextFromValue();
        }

        public override string GetDisplayText(object value) { return Properties.GetCheckedItemsText(); }

        protected override Control GetPopupControl()
        {
            if (list == null)
            {
                list = new CheckedListBox { CheckOnClick = true, BorderStyle = System.Windows.Forms.BorderStyle.None, IntegralHeight = false };
                list.ItemCheck += List_ItemCheck;
            }
            list.Items.Clear();
            foreach (CheckedListBoxItem item in Properties.Items) list.Items.Add(item, item.CheckState);
            int rows = Math.Max(1, Math.Min(Properties.Items.Count, Properties.DropDownRows));
            list.Size = new Size(Width, rows * list.ItemHeight + 4);
            return list;
        }

        void List_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            CheckedListBoxItem item = list.Items[e.Index] as CheckedListBoxItem;
            if (item != null && !item.Enabled) e.NewValue = e.CurrentValue;
        }

        protected override object QueryPopupValue()
        {
            if (list == null) return EditValue;
            syncing = true;
            try
            {
                for (int i = 0; i < list.Items.Count; i++)
                {
                    CheckedListBoxItem item = list.Items[i] as CheckedListBoxItem;
                    if (item != null) item.CheckState = list.GetItemCheckState(i);
                }
            }
            finally
            {
                syncing = false;
            }
            return Properties.GetCheckedValuesText();
        }
    }

    /// <summary>A time editor: a text editor with spin buttons stepping the hour/minute/second under the caret.</summary>
    public partial class TimeEdit : ButtonEdit
    {
        /// <summary>Holds no value until one is set; a time mask ("T") unless the designer sets another.</summary>
        public TimeEdit()
        {
            if (string.IsNullOrEmpty(Properties.Mask.EditMask)) Properties.Mask.EditMask = "T";
            Properties.Mask.MaskType = MaskType.DateTime;
        }

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTimeEdit(); }

        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }

        public event SpinEventHandler Spin;

        /// <summary>The time held (the date part is kept as set).</summary>
        public DateTime Time
        {
            get
            {
                object value = EditValue;
                if (value is DateTime) return (DateTime)value;
                if (value is TimeSpan) return DateTime.Today + (TimeSpan)value;
                DateTime parsed;
                if (value != null && DateTime.TryParse(value.ToString(), CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed)) return parsed;
                return DateTime.MinValue;
            }
            set { EditValue = value; }
        }

        string TimeFormat
        {
            get
            {
                if (!string.IsNullOrEmpty(Properties.EditFormat.FormatString)) return Properties.EditFormat.FormatString;
                if (!string.IsNullOrEmpty(Properties.Mask.EditMask)) return Properties.Mask.EditMask;
                return "T";
            }
        }

        public override string GetDisplayText(object value)
        {
            if (value is DateTime) return ((DateTime)value).ToString(TimeFormat, CultureInfo.CurrentCulture);
            if (value is TimeSpan) return (DateTime.Today + (TimeSpan)value).ToString(TimeFormat, CultureInfo.CurrentCulture);
            return base.GetDisplayText(value);
        }

        protected override object ParseEditValue(string text)
        {
            // A text value (a quota "h:mm", past 24 h too) stays the text typed, even emptied; so does
            // a first value typed without a mask (MaskType None: a plain text box).
            if (EditValue is string || (EditValue == null && Properties.Mask.MaskType == MaskType.None)) return text;
            if (string.IsNullOrEmpty(text)) return null;
            // A duration (TimeSpan value) stays a duration: "1:30" is one hour and a half.
            TimeSpan span;
            if (EditValue is TimeSpan && TimeSpan.TryParse(text, CultureInfo.CurrentCulture, out span)) return span;
            DateTime date;
            DateTime current = Time == DateTime.MinValue ? DateTime.Today : Time;
            string format = TimeFormat;
            if (format.Length > 1 && DateTime.TryParseExact(text, format, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                return current.Date + date.TimeOfDay;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)) return current.Date + date.TimeOfDay;
            // A half-typed time keeps the value held.
            return EditValue;
        }

        protected override void OnButtonClick(EditorButton button)
        {
            base.OnButtonClick(button);
            if (button.Kind == ButtonPredefines.SpinDown || button.Kind == ButtonPredefines.Down || button.Kind == ButtonPredefines.Minus) DoSpin(false);
            else DoSpin(true);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Up) { DoSpin(true); e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { DoSpin(false); e.Handled = true; }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (e.Delta != 0) DoSpin(e.Delta > 0);
        }

        /// <summary>Raises Spin and, unless handled, steps the part of the time under the caret.</summary>
        public void DoSpin(bool up)
        {
            if (Properties.ReadOnly) return;
            SpinEventArgs args = new SpinEventArgs(up);
            SpinEventHandler handler = Spin;
            if (handler != null) handler(this, args);
            if (args.Handled) return;
            DateTime time = Time == DateTime.MinValue ? DateTime.Today : Time;
            int caret = SelectionStart;
            string text = Text;
            int separators = 0;
            for (int i = 0; i < Math.Min(caret, text.Length); i++)
                if (!char.IsDigit(text[i]) && text[i] != ' ') separators++;
            int step = up ? 1 : -1;
            DateTime next = separators == 0 ? time.AddHours(step) : separators == 1 ? time.AddMinutes(step) : time.AddSeconds(step);
            EditValue = time.Date + next.TimeOfDay;
            SelectionStart = Math.Min(caret, Text.Length);
        }
    }
}
