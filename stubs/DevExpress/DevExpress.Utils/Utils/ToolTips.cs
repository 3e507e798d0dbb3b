// Stand-in for DevExpress.Utils tool tips (not served by any registry here): SuperToolTip holds titled tool
// tip text; ToolTipController shows hints through a WinForms ToolTip and asks its handlers for the hint of
// the object under the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning }

    public enum ToolTipStyle { Default, Windows7 }

    /// <summary>One block of text of a SuperToolTip.</summary>
    public partial class ToolTipItem
    {
        public ToolTipItem() { }

        public string Text { get; set; }
        public Image Image { get; set; }
    }

    public partial class ToolTipTitleItem : ToolTipItem { }

    public partial class ToolTipItemCollection : CollectionBase
    {
        public ToolTipItem Add(ToolTipItem item)
        {
            List.Add(item);
            return item;
        }

        public ToolTipTitleItem AddTitle(string title)
        {
            ToolTipTitleItem item = new ToolTipTitleItem { Text = title };
            List.Add(item);
            return item;
        }
    }

    /// <summary>A tool tip made of a title and text blocks.</summary>
    [Serializable]
    public partial class SuperToolTip
    {
        [NonSerialized] ToolTipItemCollection items = new ToolTipItemCollection();

        public ToolTipItemCollection Items { get { return items ?? (items = new ToolTipItemCollection()); } }

        public bool IsEmpty { get { return Items.Count == 0; } }

        /// <summary>The title (first title item).</summary>
        public string Title
        {
            get
            {
                foreach (ToolTipItem item in Items)
                    if (item is ToolTipTitleItem) return item.Text;
                return null;
            }
        }

        /// <summary>The text of the non-title items, one per line.</summary>
        public string Text
        {
            get
            {
                StringBuilder text = new StringBuilder();
                foreach (ToolTipItem item in Items)
                {
                    if (item is ToolTipTitleItem || string.IsNullOrEmpty(item.Text)) continue;
                    if (text.Length > 0) text.AppendLine();
                    text.Append(item.Text);
                }
                return text.ToString();
            }
        }

        public override string ToString() { return Text; }
    }

    /// <summary>What the tool tip shows for the object under the mouse.</summary>
    public partial class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public ToolTipIconType IconType { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    public partial class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        /// <summary>
        /// This stub ignores the selectedObject argument and has no SelectedObject property, unlike
        /// DevExpress, whose event args expose the object passed here.
        /// </summary>
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point controlMousePosition)
        {
            SelectedControl = control;
            Info = info;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; private set; }
        public ToolTipControlInfo Info { get; set; }
        public Point ControlMousePosition { get; private set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows tool tips for the controls given to it (SetToolTip/SetTitle…), and for client controls asks
    /// GetActiveObjectInfo which text belongs to the point under the mouse.
    /// </summary>
    public partial class ToolTipController : Component
    {
        readonly ToolTip toolTip = new ToolTip();
        readonly Dictionary<Control, string> titles = new Dictionary<Control, string>();
        readonly Dictionary<Control, string> texts = new Dictionary<Control, string>();
        readonly Dictionary<Control, ToolTipIconType> icons = new Dictionary<Control, ToolTipIconType>();
        readonly Dictionary<Control, DefaultBoolean> allowHtml = new Dictionary<Control, DefaultBoolean>();
        readonly List<Control> clients = new List<Control>();
        Control activeControl;
        object activeObject;
        Form hintOwner;

        public ToolTipController()
        {
            // In this stub, Appearance, ShowShadow and ToolTipStyle are only stored and never
            // affect the WinForms ToolTip; DevExpress uses them to draw its hints.
            Appearance = new AppearanceObject();
            Active = true;
            ShowShadow = true;
            AutoPopDelay = 5000;
        }

        public ToolTipController(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public AppearanceObject Appearance { get; private set; }
        public bool Active { get { return toolTip.Active; } set { toolTip.Active = value; } }
        public bool ShowShadow { get; set; }
        public ToolTipStyle ToolTipStyle { get; set; }
        public ToolTipIconType IconType { get; set; }
        public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }

        public void SetToolTip(Control control, string text)
        {
            if (control == null) return;
            texts[control] = text;
            Apply(control);
        }

        public string GetToolTip(Control control)
        {
            string text;
            return control != null && texts.TryGetValue(control, out text) ? text : null;
        }

        public void SetTitle(Control control, string title)
        {
            if (control == null) return;
            titles[control] = title;
            Apply(control);
        }

        public void SetToolTipIconType(Control control, ToolTipIconType type)
        {
            if (control == null) return;
            icons[control] = type;
            Apply(control);
        }

        public void SetAllowHtmlText(Control control, DefaultBoolean allow)
        {
            if (control == null) return;
            // In this stub the stored value is never read, so hint text is always shown as plain
            // text; DevExpress formats HTML tags in hints when this is enabled.
            allowHtml[control] = allow;
        }

        /// <summary>Shows the hint text of <paramref name="control"/> as WinForms does on hover.</summary>
        void Apply(Control control)
        {
            // Only the text reaches the WinForms ToolTip here, so titles and icon types stored by
            // SetTitle and SetToolTipIconType never appear in hover hints, unlike DevExpress,
            // which shows them.
            string text = GetToolTip(control);
            toolTip.SetToolTip(control, text ?? string.Empty);
        }

        /// <summary>
        /// Makes this controller ask GetActiveObjectInfo for the hint of the point under the mouse in
        /// <paramref name="control"/> (controls with a ToolTipController property call this).
        /// </summary>
        public void AddClientControl(Control control)
        {
            if (control == null || clients.Contains(control)) return;
            clients.Add(control);
            control.MouseMove += Client_MouseMove;
            control.MouseLeave += Client_MouseLeave;
            control.Disposed += Client_Disposed;
        }

        public void RemoveClientControl(Control control)
        {
            if (control == null || !clients.Remove(control)) return;
            control.MouseMove -= Client_MouseMove;
            control.MouseLeave -= Client_MouseLeave;
            control.Disposed -= Client_Disposed;
        }

        void Client_Disposed(object sender, EventArgs e) { RemoveClientControl(sender as Control); }

        void Client_MouseLeave(object sender, EventArgs e) { HideHint(); }

        void Client_MouseMove(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            ToolTipControlInfo info = RequestInfo(control, e.Location);
            if (info == null || (string.IsNullOrEmpty(info.Text) && info.SuperTip == null))
            {
                if (activeControl == control && activeObject != null) HideHint();
                return;
            }
            if (activeControl == control && Equals(activeObject, info.Object)) return;
            activeControl = control;
            activeObject = info.Object;
            string text = string.IsNullOrEmpty(info.Text) && info.SuperTip != null ? info.SuperTip.Text : info.Text;
            toolTip.ToolTipTitle = info.Title ?? (info.SuperTip != null ? info.SuperTip.Title : null) ?? string.Empty;
            toolTip.ToolTipIcon = ToToolTipIcon(info.IconType);
            toolTip.Show(text, control, e.Location.X + 12, e.Location.Y + 18, AutoPopDelay);
        }

        /// <summary>Raises GetActiveObjectInfo for <paramref name="point"/> in <paramref name="control"/>.</summary>
        public ToolTipControlInfo RequestInfo(Control control, Point point)
        {
            ToolTipControllerGetActiveObjectInfoEventArgs args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, null, point);
            OnGetActiveObjectInfo(args);
            return args.Info;
        }

        protected virtual void OnGetActiveObjectInfo(ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            ToolTipControllerGetActiveObjectInfoEventHandler handler = GetActiveObjectInfo;
            if (handler != null) handler(this, e);
        }

        static ToolTipIcon ToToolTipIcon(ToolTipIconType type)
        {
            switch (type)
            {
                case ToolTipIconType.Error:
                case ToolTipIconType.Hand: return ToolTipIcon.Error;
                case ToolTipIconType.Warning:
                case ToolTipIconType.Exclamation: return ToolTipIcon.Warning;
                case ToolTipIconType.Information:
                case ToolTipIconType.Asterisk:
                case ToolTipIconType.Question: return ToolTipIcon.Info;
                default: return ToolTipIcon.None;
            }
        }

        /// <summary>Shows <paramref name="text"/> at <paramref name="screenPoint"/> (screen coordinates).</summary>
        public void ShowHint(string text, Point screenPoint)
        {
            ShowHint(text, null, screenPoint);
        }

        public void ShowHint(string text, string title, Point screenPoint)
        {
            Form owner = Form.ActiveForm;
            if (owner == null) return;
            hintOwner = owner;
            toolTip.ToolTipTitle = title ?? string.Empty;
            toolTip.ToolTipIcon = ToToolTipIcon(IconType);
            Point client = owner.PointToClient(screenPoint);
            toolTip.Show(text ?? string.Empty, owner, client.X + 12, client.Y + 18, AutoPopDelay);
        }

        public void HideHint()
        {
            if (activeControl != null && !activeControl.IsDisposed) toolTip.Hide(activeControl);
            if (hintOwner != null && !hintOwner.IsDisposed) toolTip.Hide(hintOwner);
            activeControl = null;
            activeObject = null;
            hintOwner = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Control control in clients.ToArray()) RemoveClientControl(control);
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
