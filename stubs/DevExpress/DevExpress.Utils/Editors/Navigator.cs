// Stand-in for the DevExpress.XtraEditors data navigator (not served by any registry here): the row of
// First/Prev/Next/Last/Append/Remove/Edit buttons that moves through a navigatable control (the grid's
// embedded navigator).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Holds a bar of navigation buttons that moves through an INavigatableControl and shows a
    /// "record n of m" text. NavigatorButtonsBase creates one NavigatorButton for each button type
    /// except Custom. Each button's ImageIndex is its type value minus one, so First maps to 0,
    /// matching the order of the shared 11×11 default glyphs, which are drawn once and cached
    /// statically; an ImageList that is not an ImageCollection is ignored in favour of those
    /// glyphs. NavigatorBase rebuilds its panel of WinForms buttons on every RefreshButtons call:
    /// when NavigatableControl is set, on the control's PositionChanged event, when any button's
    /// Visible changes, and after every click. A click raises ButtonClick first, and the action
    /// runs on the control only if no handler set Handled and the control still allows that action.
    /// The text shows a one-based position, giving "0 of 0" when there are no records or no
    /// control, and shows the raw format string if formatting throws.
    /// </summary>
    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    /// <summary>A control the navigator moves through (implemented by the grid).</summary>
    public partial interface INavigatableControl
    {
        int RecordCount { get; }
        int Position { get; }
        bool IsActionEnabled(NavigatorButtonType type);
        void DoAction(NavigatorButtonType type);
        event EventHandler PositionChanged;
    }

    /// <summary>One button of a navigator.</summary>
    public partial class NavigatorButtonBase
    {
        bool enabled = true;
        bool visible = true;

        public NavigatorButtonBase(NavigatorButtonsBase buttons, NavigatorButtonType buttonType)
        {
            Buttons = buttons;
            ButtonType = buttonType;
            ImageIndex = (int)buttonType - 1;
        }

        public NavigatorButtonsBase Buttons { get; private set; }

        public NavigatorButtonType ButtonType { get; private set; }

        public string Hint { get; set; }

        public int ImageIndex { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Buttons.OnChanged(); }
        }

        /// <summary>Whether the button can act now: enabled and allowed by the navigated control.</summary>
        public bool IsActionEnabled
        {
            get
            {
                INavigatableControl control = Buttons.Owner == null ? null : Buttons.Owner.NavigatableControl;
                return enabled && (control == null || control.IsActionEnabled(ButtonType));
            }
        }
    }

    public partial class NavigatorButton : NavigatorButtonBase
    {
        public NavigatorButton(NavigatorButtonsBase buttons, NavigatorButtonType buttonType) : base(buttons, buttonType) { }
    }

    /// <summary>The standard buttons of a navigator.</summary>
    public partial class NavigatorButtonsBase
    {
        static ImageCollection defaultImages;

        readonly List<NavigatorButtonBase> all = new List<NavigatorButtonBase>();

        public NavigatorButtonsBase(NavigatorBase owner)
        {
            Owner = owner;
            foreach (NavigatorButtonType type in Enum.GetValues(typeof(NavigatorButtonType)))
                if (type != NavigatorButtonType.Custom) all.Add(new NavigatorButton(this, type));
        }

        public NavigatorBase Owner { get; private set; }

        public NavigatorButton First { get { return Get(NavigatorButtonType.First); } }
        public NavigatorButton PrevPage { get { return Get(NavigatorButtonType.PrevPage); } }
        public NavigatorButton Prev { get { return Get(NavigatorButtonType.Prev); } }
        public NavigatorButton Next { get { return Get(NavigatorButtonType.Next); } }
        public NavigatorButton NextPage { get { return Get(NavigatorButtonType.NextPage); } }
        public NavigatorButton Last { get { return Get(NavigatorButtonType.Last); } }
        public NavigatorButton Append { get { return Get(NavigatorButtonType.Append); } }
        public NavigatorButton Remove { get { return Get(NavigatorButtonType.Remove); } }
        public NavigatorButton Edit { get { return Get(NavigatorButtonType.Edit); } }
        public NavigatorButton EndEdit { get { return Get(NavigatorButtonType.EndEdit); } }
        public NavigatorButton CancelEdit { get { return Get(NavigatorButtonType.CancelEdit); } }

        public IEnumerable<NavigatorButtonBase> ButtonCollection { get { return all; } }

        /// <summary>The images of the standard buttons (an ImageCollection, indexed by button type - 1).</summary>
        public object DefaultImageList { get { return defaultImages ?? (defaultImages = CreateDefaultImages()); } }

        public object ImageList { get; set; }

        NavigatorButton Get(NavigatorButtonType type) { return (NavigatorButton)ButtonByButtonType(type); }

        public NavigatorButtonBase ButtonByButtonType(NavigatorButtonType type)
        {
            foreach (NavigatorButtonBase button in all) if (button.ButtonType == type) return button;
            return null;
        }

        internal void OnChanged()
        {
            if (Owner != null) Owner.RefreshButtons();
        }

        /// <summary>Draws a small glyph for each standard button.</summary>
        static ImageCollection CreateDefaultImages()
        {
            ImageCollection images = new ImageCollection { ImageSize = new Size(11, 11) };
            foreach (NavigatorButtonType type in Enum.GetValues(typeof(NavigatorButtonType)))
            {
                if (type == NavigatorButtonType.Custom) continue;
                Bitmap bitmap = new Bitmap(11, 11);
                using (Graphics g = Graphics.FromImage(bitmap))
                using (Brush brush = new SolidBrush(Color.FromArgb(60, 60, 60)))
                using (Pen pen = new Pen(Color.FromArgb(60, 60, 60), 2))
                {
                    switch (type)
                    {
                        case NavigatorButtonType.First: g.FillRectangle(brush, 1, 1, 2, 9); g.FillPolygon(brush, new[] { new Point(9, 1), new Point(9, 10), new Point(4, 5) }); break;
                        case NavigatorButtonType.PrevPage: g.FillPolygon(brush, new[] { new Point(5, 1), new Point(5, 10), new Point(0, 5) }); g.FillPolygon(brush, new[] { new Point(10, 1), new Point(10, 10), new Point(5, 5) }); break;
                        case NavigatorButtonType.Prev: g.FillPolygon(brush, new[] { new Point(8, 1), new Point(8, 10), new Point(3, 5) }); break;
                        case NavigatorButtonType.Next: g.FillPolygon(brush, new[] { new Point(3, 1), new Point(3, 10), new Point(8, 5) }); break;
                        case NavigatorButtonType.NextPage: g.FillPolygon(brush, new[] { new Point(0, 1), new Point(0, 10), new Point(5, 5) }); g.FillPolygon(brush, new[] { new Point(5, 1), new Point(5, 10), new Point(10, 5) }); break;
                        case NavigatorButtonType.Last: g.FillPolygon(brush, new[] { new Point(1, 1), new Point(1, 10), new Point(6, 5) }); g.FillRectangle(brush, 8, 1, 2, 9); break;
                        case NavigatorButtonType.Append: g.DrawLine(pen, 5, 1, 5, 10); g.DrawLine(pen, 1, 5, 10, 5); break;
                        case NavigatorButtonType.Remove: g.DrawLine(pen, 1, 5, 10, 5); break;
                        case NavigatorButtonType.Edit: g.DrawLine(pen, 2, 9, 9, 2); break;
                        case NavigatorButtonType.EndEdit: g.DrawLines(pen, new[] { new Point(1, 5), new Point(4, 9), new Point(10, 1) }); break;
                        case NavigatorButtonType.CancelEdit: g.DrawLine(pen, 1, 1, 10, 10); g.DrawLine(pen, 10, 1, 1, 10); break;
                    }
                }
                images.Images.Add(bitmap, type.ToString());
            }
            return images;
        }
    }

    public partial class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButtonBase button) { Button = button; }

        public NavigatorButtonBase Button { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>A strip of navigation buttons acting on a navigatable control, with a "record n of m" text.</summary>
    public partial class NavigatorBase : Control
    {
        readonly FlowLayoutPanel panel;
        readonly Label text;
        INavigatableControl navigatableControl;

        public NavigatorBase()
        {
            Buttons = new NavigatorButtonsBase(this);
            TextStringFormat = "Record {0} of {1}";
            TextLocation = NavigatorButtonsTextLocation.Center;
            panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            text = new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleCenter, Margin = new Padding(4, 4, 4, 0) };
            Controls.Add(panel);
            Height = 24;
            RefreshButtons();
        }

        public event NavigatorButtonClickEventHandler ButtonClick;

        public NavigatorButtonsBase Buttons { get; private set; }

        /// <summary>The text shown between the buttons: {0} the current record, {1} the record count.</summary>
        public string TextStringFormat { get; set; }

        public NavigatorButtonsTextLocation TextLocation { get; set; }

        public bool ShowToolTips { get; set; } = true;

        public INavigatableControl NavigatableControl
        {
            get { return navigatableControl; }
            set
            {
                if (navigatableControl != null) navigatableControl.PositionChanged -= Navigatable_PositionChanged;
                navigatableControl = value;
                if (navigatableControl != null) navigatableControl.PositionChanged += Navigatable_PositionChanged;
                RefreshButtons();
            }
        }

        void Navigatable_PositionChanged(object sender, EventArgs e) { RefreshButtons(); }

        /// <summary>Rebuilds the buttons and the record text from the state of the navigated control.</summary>
        public void RefreshButtons()
        {
            if (panel == null) return;
            panel.SuspendLayout();
            panel.Controls.Clear();
            ImageCollection images = (Buttons.ImageList as ImageCollection) ?? (ImageCollection)Buttons.DefaultImageList;
            ToolTip tips = new ToolTip();
            foreach (NavigatorButtonBase navigatorButton in Buttons.ButtonCollection)
            {
                if (!navigatorButton.Visible) continue;
                if (navigatorButton.ButtonType == NavigatorButtonType.Append && TextLocation == NavigatorButtonsTextLocation.Center) panel.Controls.Add(text);
                NavigatorButtonBase current = navigatorButton;
                Button button = new Button
                {
                    Width = 22,
                    Height = 20,
                    Margin = new Padding(1),
                    FlatStyle = FlatStyle.Flat,
                    Image = images.Images[current.ImageIndex],
                    Enabled = current.IsActionEnabled,
                    TabStop = false
                };
                button.FlatAppearance.BorderSize = 0;
                if (ShowToolTips && !string.IsNullOrEmpty(current.Hint)) tips.SetToolTip(button, current.Hint);
                button.Click += delegate { DoClick(current); };
                panel.Controls.Add(button);
            }
            if (TextLocation == NavigatorButtonsTextLocation.End) panel.Controls.Add(text);
            if (TextLocation == NavigatorButtonsTextLocation.Begin) { panel.Controls.Add(text); panel.Controls.SetChildIndex(text, 0); }
            int count = navigatableControl == null ? 0 : navigatableControl.RecordCount;
            int position = navigatableControl == null || count == 0 ? 0 : navigatableControl.Position + 1;
            try
            {
                text.Text = string.Format(TextStringFormat ?? string.Empty, position, count);
            }
            catch (FormatException)
            {
                text.Text = TextStringFormat;
            }
            panel.ResumeLayout();
            Invalidate();
        }

        /// <summary>Raises ButtonClick and, unless handled, performs the button's action.</summary>
        public void DoClick(NavigatorButtonBase button)
        {
            NavigatorButtonClickEventArgs args = new NavigatorButtonClickEventArgs(button);
            NavigatorButtonClickEventHandler handler = ButtonClick;
            if (handler != null) handler(this, args);
            if (!args.Handled && navigatableControl != null && navigatableControl.IsActionEnabled(button.ButtonType))
                navigatableControl.DoAction(button.ButtonType);
            RefreshButtons();
        }
    }

    /// <summary>A navigator for any navigatable control.</summary>
    public partial class ControlNavigator : NavigatorBase
    {
    }
}
