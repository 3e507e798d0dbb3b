// Stand-in for DevExpress.Utils.Localization and DevExpress.Utils.Menu (not served by any registry here):
// localizers returning the text of a string id, and the light popup menu a DropDownButton shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.Utils.Localization
{
    /// <summary>Returns the text shown for a string id; derive and override GetLocalizedString to translate.</summary>
    public abstract partial class XtraLocalizer<T> where T : struct
    {
        public virtual string GetLocalizedString(T id)
        {
            return DefaultText(id.ToString());
        }

        /// <summary>An English text made from the id's name: the part after the last '_', split at capitals.</summary>
        protected static string DefaultText(string name)
        {
            int underscore = name.LastIndexOf('_');
            string word = underscore >= 0 ? name.Substring(underscore + 1) : name;
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < word.Length; i++)
            {
                char c = word[i];
                if (i > 0 && char.IsUpper(c) && !char.IsUpper(word[i - 1]))
                {
                    text.Append(' ');
                    text.Append(char.ToLowerInvariant(c));
                }
                else text.Append(c);
            }
            return text.ToString();
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>A control that a drop-down button can show under itself.</summary>
    public partial interface IDXDropDownControl
    {
        void Show(Control owner, Point location);
        bool Visible { get; }
    }

    /// <summary>One item of a DXPopupMenu.</summary>
    public partial class DXMenuItem
    {
        public DXMenuItem() : this(string.Empty) { }

        public DXMenuItem(string caption) : this(caption, null) { }

        public DXMenuItem(string caption, EventHandler click) : this(caption, click, null) { }

        public DXMenuItem(string caption, EventHandler click, Image image)
        {
            Caption = caption;
            Image = image;
            Enabled = true;
            Visible = true;
            if (click != null) Click += click;
        }

        public event EventHandler Click;

        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }

        protected virtual void OnClick()
        {
            EventHandler handler = Click;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal virtual ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption, Image);
            item.Enabled = Enabled;
            item.Visible = Visible;
            item.Click += delegate { OnClick(); };
            return item;
        }
    }

    public partial class DXMenuItemCollection : CollectionBase
    {
        public DXMenuItem Add(DXMenuItem item)
        {
            List.Add(item);
            return item;
        }
    }

    /// <summary>A menu item holding sub-items.</summary>
    public partial class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() : this(string.Empty) { }

        public DXSubMenuItem(string caption) : base(caption) { Items = new DXMenuItemCollection(); }

        public DXMenuItemCollection Items { get; private set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = (ToolStripMenuItem)base.CreateToolStripItem();
            DXPopupMenu.Fill(item.DropDownItems, Items);
            return item;
        }
    }

    /// <summary>A popup menu shown as a WinForms ContextMenuStrip.</summary>
    public partial class DXPopupMenu : DXSubMenuItem, IDXDropDownControl
    {
        ContextMenuStrip strip;

        public DXPopupMenu() { }

        bool IDXDropDownControl.Visible { get { return strip != null && strip.Visible; } }

        internal static void Fill(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem menuItem in items)
            {
                if (menuItem.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(menuItem.CreateToolStripItem());
            }
        }

        /// <summary>Shows the menu at <paramref name="location"/> in the coordinates of <paramref name="owner"/>.</summary>
        public void Show(Control owner, Point location)
        {
            Hide();
            strip = new ContextMenuStrip();
            Fill(strip.Items, Items);
            strip.Closed += delegate
            {
            };
            strip.Show(owner, location);
        }

        public void Hide()
        {
            if (strip == null) return;
            strip.Close();
            strip.Dispose();
            strip = null;
        }
    }
}
