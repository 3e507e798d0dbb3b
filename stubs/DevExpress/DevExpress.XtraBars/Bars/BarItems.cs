// Stand-in for the DevExpress.XtraBars bar items (not served by any registry here): each item knows how to
// show one of its links as a WinForms ToolStripItem (button, menu item, label, drop-down, progress bar)
// and raises ItemClick/ItemPress when the user acts on it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>Where a link is shown: a toolbar, a status bar or a menu (main menu or drop-down).</summary>
    internal enum BarStripKind { Toolbar, Status, Menu }

    /// <summary>The base of every bar item.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public abstract class BarItem : Component
    {
        readonly BarItemLinkReadOnlyCollection links = new BarItemLinkReadOnlyCollection();
        string caption = string.Empty;
        bool enabled = true;
        int imageIndex = -1;
        Image glyph;
        Image glyphDisabled;
        BarItemVisibility visibility = BarItemVisibility.Always;
        BarItemPaintStyle paintStyle = BarItemPaintStyle.Standard;
        SuperToolTip superTip;
        BarShortcut itemShortcut = BarShortcut.Empty;

        protected BarItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { RefreshLinks(); };
        }

        protected BarItem(BarManager manager, string caption) : this()
        {
            this.caption = caption ?? string.Empty;
            if (manager != null) manager.Items.Add(this);
        }

        public event ItemClickEventHandler ItemClick;

        public event ItemClickEventHandler ItemPress;

        /// <summary>The manager whose Items hold this item.</summary>
        internal BarManager Manager { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string AccessibleName { get; set; }

        public string AccessibleDescription { get; set; }

        public int MergeOrder { get; set; }

        public BarMenuMerge MergeType { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public BarItemLinkReadOnlyCollection Links { get { return links; } }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; RefreshLinks(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { if (enabled == value) return; enabled = value; RefreshLinks(); }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; RefreshLinks(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; RefreshLinks(); }
        }

        public Image GlyphDisabled
        {
            get { return glyphDisabled; }
            set { glyphDisabled = value; RefreshLinks(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; RefreshLinks(); }
        }

        public BarItemPaintStyle PaintStyle
        {
            get { return paintStyle; }
            set { paintStyle = value; RefreshLinks(); }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { superTip = value; RefreshLinks(); }
        }

        public BarShortcut ItemShortcut
        {
            get { return itemShortcut; }
            set { itemShortcut = value ?? BarShortcut.Empty; RefreshLinks(); }
        }

        /// <summary>Raises ItemClick as the user clicking <paramref name="link"/> would.</summary>
        public void PerformClick(BarItemLink link)
        {
            if (!enabled) return;
            OnClick(link);
        }

        internal virtual void OnClick(BarItemLink link)
        {
            ItemClickEventHandler handler = ItemClick;
            if (handler != null) handler(this, new ItemClickEventArgs(this, link));
        }

        internal void OnPress(BarItemLink link)
        {
            ItemClickEventHandler handler = ItemPress;
            if (handler != null) handler(this, new ItemClickEventArgs(this, link));
        }

        internal void AddLink(BarItemLink link) { links.Add(link); }

        internal void RemoveLink(BarItemLink link) { links.Remove(link); }

        /// <summary>Updates every WinForms item that shows one of this item's links.</summary>
        protected void RefreshLinks()
        {
            foreach (BarItemLink link in links) link.Refresh();
        }

        /// <summary>Tells the owners of this item's links that their layout must be rebuilt.</summary>
        protected void RebuildLinks()
        {
            BarItemLink[] current = new BarItemLink[links.Count];
            for (int i = 0; i < current.Length; i++) current[i] = links[i];
            foreach (BarItemLink link in current)
                if (link.Links != null) link.Links.NotifyOwner();
        }

        /// <summary>Adds the WinForms item(s) showing <paramref name="link"/> to <paramref name="target"/>.</summary>
        internal virtual void AddToolStripItems(BarItemLink link, ToolStripItemCollection target, BarStripKind kind)
        {
            ToolStripItem item = CreateToolStripItem(link, kind);
            link.ToolStripItem = item;
            Wire(link, item);
            UpdateToolStripItem(link, item);
            target.Add(item);
        }

        internal abstract ToolStripItem CreateToolStripItem(BarItemLink link, BarStripKind kind);

        /// <summary>Copies caption, glyph, state and hint into the WinForms item.</summary>
        internal virtual void UpdateToolStripItem(BarItemLink link, ToolStripItem item)
        {
            item.Text = DisplayCaption;
            item.Enabled = enabled;
            item.Available = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
            Image image = GetImage(link);
            if (!enabled && glyphDisabled != null) image = glyphDisabled;
            item.Image = image;
            bool inMenu = item.Owner is ToolStripDropDownMenu || item is ToolStripMenuItem;
            if (inMenu || paintStyle == BarItemPaintStyle.CaptionGlyph)
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            else if (paintStyle == BarItemPaintStyle.Caption)
                item.DisplayStyle = ToolStripItemDisplayStyle.Text;
            else
                item.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            // A SuperToolTip becomes only the plain ToolTipText of the WinForms item. Its title,
            // images and separate sections are not shown, unlike DevExpress, which displays the
            // super tip as a formatted popup.
            string hint = superTip != null && !superTip.IsEmpty ? superTip.Text : DisplayCaption.Replace("&", string.Empty);
            item.ToolTipText = hint;
            item.AccessibleName = AccessibleName;
            item.AccessibleDescription = AccessibleDescription;
            if (Appearance.Options.UseFont) item.Font = Appearance.Font;
            if (Appearance.Options.UseForeColor) item.ForeColor = Appearance.ForeColor;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null && itemShortcut.IsExist)
                menuItem.ShortcutKeyDisplayString = itemShortcut.ToString();
            if (link.Width > 0)
            {
                item.AutoSize = false;
                item.Width = link.Width;
            }
        }

        /// <summary>The caption as shown (bar items show it as plain text).</summary>
        internal virtual string DisplayCaption { get { return caption; } }

        /// <summary>The glyph, or the image of the manager's image list at the link's image index.</summary>
        internal Image GetImage(BarItemLink link)
        {
            if (glyph != null) return glyph;
            int index = link != null ? link.ImageIndex : imageIndex;
            if (index < 0) return null;
            BarManager manager = Manager ?? (link != null ? link.Manager : null);
            if (manager == null || manager.Images == null) return null;
            return ImageCollection.GetImageListImage(manager.Images, index);
        }

        void Wire(BarItemLink link, ToolStripItem item)
        {
            ToolStripSplitButton split = item as ToolStripSplitButton;
            if (split != null)
                split.ButtonClick += delegate { PerformClick(link); };
            else
                item.Click += delegate { OnToolStripClick(link); };
            item.MouseDown += delegate(object sender, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && enabled) OnPress(link);
            };
            item.MouseEnter += delegate
            {
                BarManager manager = link.Manager;
                if (manager != null) manager.SetHighlightedLink(link);
            };
            item.MouseLeave += delegate
            {
                BarManager manager = link.Manager;
                if (manager != null && manager.HighlightedLink == link) manager.SetHighlightedLink(null);
            };
        }

        internal virtual void OnToolStripClick(BarItemLink link)
        {
            PerformClick(link);
        }

        /// <summary>Builds WinForms items for <paramref name="links"/>, with separators where a group begins.</summary>
        internal static void FillItems(ToolStripItemCollection target, System.Collections.Generic.IEnumerable<BarItemLink> links, BarStripKind kind)
        {
            bool first = true;
            foreach (BarItemLink link in links)
            {
                if (link.BeginGroup && !first) target.Add(new ToolStripSeparator());
                link.Item.AddToolStripItems(link, target, kind);
                first = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Manager != null) Manager.Items.Remove(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>A keyboard shortcut of an item.</summary>
    public class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);

        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }

        public bool IsExist { get { return Key != Keys.None; } }

        public override string ToString()
        {
            return IsExist ? new KeysConverter().ConvertToString(Key) : string.Empty;
        }
    }

    /// <summary>A command button; with ButtonStyle DropDown and a DropDownControl it shows a split button.</summary>
    public class BarButtonItem : BarItem
    {
        BarButtonStyle buttonStyle = BarButtonStyle.Default;
        PopupMenu dropDownControl;
        bool down;

        public BarButtonItem() { }

        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }

        public BarButtonItem(BarManager manager, string caption, int imageIndex) : base(manager, caption)
        {
            ImageIndex = imageIndex;
        }

        public BarButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set { if (buttonStyle == value) return; buttonStyle = value; RebuildLinks(); }
        }

        public PopupMenu DropDownControl
        {
            get { return dropDownControl; }
            set { if (dropDownControl == value) return; dropDownControl = value; RebuildLinks(); }
        }

        /// <summary>The pressed state of a Check-style button.</summary>
        internal bool Down
        {
            get { return down; }
            set { down = value; RefreshLinks(); }
        }

        bool ShowsDropDown
        {
            get { return dropDownControl != null && (buttonStyle == BarButtonStyle.DropDown || buttonStyle == BarButtonStyle.CheckDropDown); }
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, BarStripKind kind)
        {
            if (kind == BarStripKind.Menu)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                if (ShowsDropDown)
                {
                    PopupMenu popup = dropDownControl;
                    popup.FillDropDown(menuItem.DropDownItems);
                    menuItem.DropDownOpening += delegate
                    {
                        menuItem.DropDownItems.Clear();
                        popup.FillDropDown(menuItem.DropDownItems);
                    };
                }
                return menuItem;
            }
            if (ShowsDropDown)
            {
                ToolStripSplitButton split = new ToolStripSplitButton();
                PopupMenu popup = dropDownControl;
                popup.FillDropDown(split.DropDownItems);
                split.DropDownOpening += delegate
                {
                    split.DropDownItems.Clear();
                    popup.FillDropDown(split.DropDownItems);
                };
                return split;
            }
            return new ToolStripButton();
        }

        internal override void UpdateToolStripItem(BarItemLink link, ToolStripItem item)
        {
            base.UpdateToolStripItem(link, item);
            ToolStripButton button = item as ToolStripButton;
            if (button != null) button.Checked = down;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null) menuItem.Checked = down;
        }

        internal override void OnClick(BarItemLink link)
        {
            if (buttonStyle == BarButtonStyle.Check || buttonStyle == BarButtonStyle.CheckDropDown)
                Down = !down;
            base.OnClick(link);
        }
    }

    /// <summary>A check button or check menu item; clicking it toggles Checked.</summary>
    public class BarCheckItem : BarItem
    {
        bool isChecked;

        public BarCheckItem() { }

        /// <summary>Raised whenever Checked changes, by the user or by code.</summary>
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                RefreshLinks();
                ItemClickEventHandler handler = CheckedChanged;
                if (handler != null) handler(this, new ItemClickEventArgs(this, Links.Count > 0 ? Links[0] : null));
            }
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, BarStripKind kind)
        {
            if (kind == BarStripKind.Menu) return new ToolStripMenuItem();
            return new ToolStripButton();
        }

        internal override void UpdateToolStripItem(BarItemLink link, ToolStripItem item)
        {
            base.UpdateToolStripItem(link, item);
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null) menuItem.Checked = isChecked;
            ToolStripButton button = item as ToolStripButton;
            if (button != null) button.Checked = isChecked;
        }

        internal override void OnClick(BarItemLink link)
        {
            Checked = !isChecked;
            base.OnClick(link);
        }
    }

    /// <summary>Appearance of an item in its states (BarStaticItem.ItemAppearance).</summary>
    public class BarItemAppearances
    {
        internal BarItemAppearances()
        {
            Normal = new AppearanceObject();
        }

        public AppearanceObject Normal { get; private set; }
    }

    /// <summary>A text on a bar (a label; in a status bar it may spring to take the free width).</summary>
    public class BarStaticItem : BarItem
    {
        static readonly Regex HtmlTag = new Regex("<[^>]*>");
        BarItemLinkAlignment alignment = BarItemLinkAlignment.Default;
        BarStaticItemSize autoSize = BarStaticItemSize.Content;
        StringAlignment textAlignment = StringAlignment.Center;
        DefaultBoolean allowHtmlText = DefaultBoolean.Default;

        public BarStaticItem()
        {
            ItemAppearance = new BarItemAppearances();
            ItemAppearance.Normal.Changed += delegate { RefreshLinks(); };
        }

        public BarItemAppearances ItemAppearance { get; private set; }

        public BarItemLinkAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; RebuildLinks(); }
        }

        public BarStaticItemSize AutoSize
        {
            get { return autoSize; }
            set { autoSize = value; RefreshLinks(); }
        }

        public StringAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; RefreshLinks(); }
        }

        /// <summary>With True the caption may hold HTML-like tags; they are not shown.</summary>
        public DefaultBoolean AllowHtmlText
        {
            get { return allowHtmlText; }
            set { allowHtmlText = value; RefreshLinks(); }
        }

        internal override string DisplayCaption
        {
            get
            {
                string caption = Caption;
                // With AllowHtmlText True, tags such as <b> are cut out and only the bare text is
                // shown, whereas DevExpress renders them as formatting such as bold or colour.
                return allowHtmlText == DefaultBoolean.True ? HtmlTag.Replace(caption, string.Empty) : caption;
            }
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, BarStripKind kind)
        {
            if (kind == BarStripKind.Status) return new ToolStripStatusLabel();
            if (kind == BarStripKind.Menu) return new ToolStripMenuItem();
            return new ToolStripLabel();
        }

        internal override void UpdateToolStripItem(BarItemLink link, ToolStripItem item)
        {
            base.UpdateToolStripItem(link, item);
            item.DisplayStyle = GetImage(link) != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            if (ItemAppearance.Normal.Options.UseForeColor) item.ForeColor = ItemAppearance.Normal.ForeColor;
            if (ItemAppearance.Normal.Options.UseFont) item.Font = ItemAppearance.Normal.Font;
            item.TextAlign = textAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft
                : textAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            item.Alignment = alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            ToolStripStatusLabel label = item as ToolStripStatusLabel;
            if (label != null) label.Spring = autoSize == BarStaticItemSize.Spring;
        }
    }

    /// <summary>A sub-menu: its links open under it.</summary>
    public class BarSubItem : BarItem, IBarLinksOwner
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksPersistInfo(ItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public LinksPersistInfo LinksPersistInfo { get; private set; }

        BarManager IBarLinksOwner.OwnerManager { get { return Manager; } }

        void IBarLinksOwner.OnLinksChanged()
        {
            foreach (BarItemLink link in Links)
            {
                ToolStripDropDownItem item = link.ToolStripItem as ToolStripDropDownItem;
                if (item == null || item.IsDisposed) continue;
                item.DropDownItems.Clear();
                FillItems(item.DropDownItems, ItemLinks, BarStripKind.Menu);
            }
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, BarStripKind kind)
        {
            ToolStripDropDownItem item = kind == BarStripKind.Menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            FillItems(item.DropDownItems, ItemLinks, BarStripKind.Menu);
            // Rebuilt on opening so that lists that change by themselves (the MDI children list) are current.
            item.DropDownOpening += delegate
            {
                item.DropDownItems.Clear();
                FillItems(item.DropDownItems, ItemLinks, BarStripKind.Menu);
            };
            return item;
        }

        internal override void UpdateToolStripItem(BarItemLink link, ToolStripItem item)
        {
            base.UpdateToolStripItem(link, item);
            item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        }

        internal override void OnToolStripClick(BarItemLink link)
        {
        }

        /// <summary>Adds the links of a merged child sub-menu, placed by MergeOrder.</summary>
        internal void MergeLinks(BarSubItem child)
        {
            foreach (BarItemLink childLink in child.ItemLinks)
                Bar.InsertByMergeOrder(ItemLinks, childLink.CloneForMerge());
        }

        internal void UnMergeLinks()
        {
            ItemLinks.RemoveWhere(l => l.IsMerged);
        }
    }

    /// <summary>A progress bar (or an editor box) on a bar, showing EditValue.</summary>
    public class BarEditItem : BarItem
    {
        RepositoryItem edit;
        object editValue;

        public BarEditItem() { }

        public RepositoryItem Edit
        {
            get { return edit; }
            set { edit = value; RebuildLinks(); }
        }

        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; RefreshLinks(); }
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, BarStripKind kind)
        {
            // Only a RepositoryItemProgressBar gets a matching control. Any other repository item,
            // such as a combo box, date or check editor, becomes a read-only text box showing
            // EditValue, so the user cannot edit the value as they can in a DevExpress bar editor.
            if (edit is RepositoryItemProgressBar) return new ToolStripProgressBar();
            ToolStripTextBox box = new ToolStripTextBox();
            box.ReadOnly = true;
            return box;
        }

        internal override void UpdateToolStripItem(BarItemLink link, ToolStripItem item)
        {
            item.Enabled = Enabled;
            item.Available = Visibility != BarItemVisibility.Never;
            item.ToolTipText = Caption;
            if (link.Width > 0)
            {
                item.AutoSize = false;
                item.Width = link.Width;
            }
            ToolStripProgressBar progress = item as ToolStripProgressBar;
            if (progress != null)
            {
                int value = 0;
                if (editValue != null)
                {
                    try { value = Convert.ToInt32(editValue); }
                    catch (FormatException) { value = 0; }
                    catch (InvalidCastException) { value = 0; }
                }
                // The value is clamped to the ToolStripProgressBar's own range, which stays at its
                // WinForms default of 0 to 100 because the repository item's Minimum and Maximum
                // are never copied. For example, an EditValue of 250 with a repository Maximum of
                // 1000 shows as a full bar, where DevExpress would show it a quarter full.
                progress.Value = Math.Max(progress.Minimum, Math.Min(progress.Maximum, value));
                return;
            }
            item.Text = editValue == null ? string.Empty : Convert.ToString(editValue);
        }
    }

    /// <summary>In a menu, one entry per MDI child of the manager's form; choosing one activates it.</summary>
    public class BarMdiChildrenListItem : BarItem
    {
        public BarMdiChildrenListItem() { }

        internal override void AddToolStripItems(BarItemLink link, ToolStripItemCollection target, BarStripKind kind)
        {
            if (kind != BarStripKind.Menu)
            {
                ToolStripDropDownButton button = new ToolStripDropDownButton();
                link.ToolStripItem = button;
                UpdateToolStripItem(link, button);
                FillChildren(link, button.DropDownItems);
                button.DropDownOpening += delegate
                {
                    button.DropDownItems.Clear();
                    FillChildren(link, button.DropDownItems);
                };
                target.Add(button);
                return;
            }
            link.ToolStripItem = null;
            FillChildren(link, target);
        }

        void FillChildren(BarItemLink link, ToolStripItemCollection target)
        {
            BarManager manager = Manager ?? link.Manager;
            Form form = manager != null ? manager.Form as Form : null;
            if (form == null || !form.IsMdiContainer) return;
            Form[] children = form.MdiChildren;
            for (int i = 0; i < children.Length; i++)
            {
                Form child = children[i];
                if (!child.Visible) continue;
                ToolStripMenuItem item = new ToolStripMenuItem(string.Format("&{0} {1}", i + 1, child.Text));
                item.Checked = child == form.ActiveMdiChild;
                item.Enabled = Enabled;
                item.Click += delegate
                {
                    child.BringToFront();
                    child.Activate();
                };
                target.Add(item);
            }
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, BarStripKind kind)
        {
            return new ToolStripDropDownButton();
        }
    }
}
