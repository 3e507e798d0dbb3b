// Stand-in for the DevExpress.XtraNavBar model (not served by any registry here): groups with a caption that
// hold either item links or a control container, the items those links show, their collections, events
// and enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Models a nav bar's groups and items: a group holds either an ordered link collection or a
    /// control container, an item keeps the links that show it, and each change flows upward.
    /// Setting an item's caption, image, hint or Enabled refreshes every control showing its links;
    /// changing a group or its links calls back into its NavBarControl, which the group collection
    /// sets on Add and clears on Remove or Clear. Clearing the items removes their links from every
    /// group.
    /// </summary>
    [Flags]
    public enum NavBarDragDrop { None = 0 }

    public enum NavBarGroupStyle { Default, ControlContainer }

    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }

    public enum NavBarScrollMode { Default, ScrollAlways }

    public enum SkinExplorerBarViewScrollStyle { Default, ScrollBar }

    /// <summary>Data of GroupExpanded and GroupCollapsed.</summary>
    public class NavBarGroupEventArgs : EventArgs
    {
        /// <summary>
        /// The group argument is dropped and no Group property exists, unlike DevExpress, whose
        /// NavBarGroupEventArgs carries the group, so handlers here cannot tell which group
        /// expanded or collapsed.
        /// </summary>
        public NavBarGroupEventArgs(NavBarGroup group)
        {
        }
    }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    /// <summary>Data of NavBarItem.LinkClicked: the link the user clicked.</summary>
    public class NavBarLinkEventArgs : EventArgs
    {
        /// <summary>
        /// The link argument is dropped and no Link property exists, unlike DevExpress, whose
        /// NavBarLinkEventArgs carries the clicked link, so LinkClicked handlers here cannot tell
        /// which link was clicked.
        /// </summary>
        public NavBarLinkEventArgs(NavBarItemLink link)
        {
        }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    /// <summary>The common part of groups and items: a caption and a name.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public abstract class NavElement : Component
    {
        string caption = string.Empty;

        public string Name { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged(); }
        }

        internal abstract void OnChanged();
    }

    /// <summary>An action shown as a link in the groups that link it; clicking a link raises LinkClicked.</summary>
    public class NavBarItem : NavElement
    {
        readonly List<NavBarItemLink> links = new List<NavBarItemLink>();
        bool enabled = true;
        string hint;
        Image smallImage;
        int smallImageIndex = -1;

        public NavBarItem() { }

        public NavBarItem(string caption)
        {
            Caption = caption;
        }

        public event NavBarLinkEventHandler LinkClicked;

        internal IList<NavBarItemLink> Links { get { return links; } }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        public string Hint
        {
            get { return hint; }
            set { hint = value; OnChanged(); }
        }

        public Image SmallImage
        {
            get { return smallImage; }
            set { smallImage = value; OnChanged(); }
        }

        /// <summary>The index of the item's image in the nav bar's SmallImages.</summary>
        public int SmallImageIndex
        {
            get { return smallImageIndex; }
            set { smallImageIndex = value; OnChanged(); }
        }

        internal override void OnChanged()
        {
            foreach (NavBarItemLink link in links) link.Refresh();
        }

        internal void OnLinkClicked(NavBarItemLink link)
        {
            if (!enabled) return;
            NavBarLinkEventHandler handler = LinkClicked;
            if (handler != null) handler(this, new NavBarLinkEventArgs(link));
        }
    }

    /// <summary>The appearance of an item in a group.</summary>
    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item, NavBarGroup group)
        {
            Item = item;
            Group = group;
        }

        public NavBarItem Item { get; private set; }

        public NavBarGroup Group { get; private set; }

        internal Control Control { get; set; }

        internal void Refresh()
        {
            if (Control != null && !Control.IsDisposed)
            {
                Control.Enabled = Item.Enabled;
                Control.Invalidate();
                if (Group != null && Group.NavBar != null) Group.NavBar.UpdateHint(this);
            }
        }
    }

    /// <summary>The links of a group.</summary>
    public class NavLinkCollection : IEnumerable<NavBarItemLink>, IEnumerable
    {
        readonly List<NavBarItemLink> links = new List<NavBarItemLink>();
        readonly NavBarGroup group;

        internal NavLinkCollection(NavBarGroup group)
        {
            this.group = group;
        }

        public int Count { get { return links.Count; } }

        public NavBarItemLink Add(NavBarItem item)
        {
            NavBarItemLink link = new NavBarItemLink(item, group);
            links.Add(link);
            item.Links.Add(link);
            group.OnLinksChanged();
            return link;
        }

        public void Clear()
        {
            if (links.Count == 0) return;
            foreach (NavBarItemLink link in links) link.Item.Links.Remove(link);
            links.Clear();
            group.OnLinksChanged();
        }

        internal void RemoveItem(NavBarItem item)
        {
            if (links.RemoveAll(l => l.Item == item) > 0) group.OnLinksChanged();
        }

        public IEnumerator<NavBarItemLink> GetEnumerator() { return links.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return links.GetEnumerator(); }
    }

    /// <summary>The control a ControlContainer-style group shows under its caption.</summary>
    [ToolboxItem(false)]
    public class NavBarGroupControlContainer : Panel
    {
        public NavBarGroupControlContainer() { }

        /// <summary>The group showing this container, if any.</summary>
        internal NavBarGroup OwnerGroup { get; set; }
    }

    /// <summary>A captioned group that expands to show its links or its control container.</summary>
    public class NavBarGroup : NavElement
    {
        NavBarGroupStyle groupStyle = NavBarGroupStyle.Default;
        NavBarGroupControlContainer controlContainer;
        bool expanded;
        bool visible = true;
        int groupClientHeight = 100;

        public NavBarGroup()
        {
            ItemLinks = new NavLinkCollection(this);
        }

        public NavBarGroup(string caption) : this()
        {
            Caption = caption;
        }

        internal NavBarControl NavBar { get; set; }

        /// <summary>The panel showing this group in its nav bar.</summary>
        internal Control View { get; set; }

        /// <summary>The group collection this group belongs to.</summary>
        public NavGroupCollection Collection { get { return NavBar != null ? NavBar.Groups : null; } }

        public NavLinkCollection ItemLinks { get; private set; }

        public NavBarGroupStyle GroupStyle
        {
            get { return groupStyle; }
            set
            {
                groupStyle = value;
                if (value == NavBarGroupStyle.ControlContainer && controlContainer == null)
                    ControlContainer = new NavBarGroupControlContainer();
                OnChanged();
            }
        }

        /// <summary>The container shown by a ControlContainer-style group (null for other styles).</summary>
        public NavBarGroupControlContainer ControlContainer
        {
            get { return groupStyle == NavBarGroupStyle.ControlContainer ? controlContainer : null; }
            set
            {
                if (controlContainer == value) return;
                if (controlContainer != null) controlContainer.OwnerGroup = null;
                controlContainer = value;
                if (value != null) value.OwnerGroup = this;
                if (NavBar != null) NavBar.OnGroupContentChanged(this);
            }
        }

        /// <summary>The height of the group's container area.</summary>
        public int GroupClientHeight
        {
            get { return groupClientHeight; }
            set { groupClientHeight = value; OnChanged(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                OnChanged();
                if (NavBar != null) NavBar.OnGroupExpandedChanged(this);
            }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        internal void OnLinksChanged()
        {
            if (NavBar != null) NavBar.OnGroupContentChanged(this);
        }

        internal override void OnChanged()
        {
            if (NavBar != null) NavBar.OnGroupChanged(this);
        }
    }

    /// <summary>The groups of a nav bar; a group is also found by its Name.</summary>
    public class NavGroupCollection : IEnumerable<NavBarGroup>, IEnumerable
    {
        readonly List<NavBarGroup> groups = new List<NavBarGroup>();
        readonly NavBarControl navBar;

        internal NavGroupCollection(NavBarControl navBar)
        {
            this.navBar = navBar;
        }

        public int Count { get { return groups.Count; } }

        public NavBarGroup this[int index] { get { return groups[index]; } }

        /// <summary>The group with this Name, or null.</summary>
        public NavBarGroup this[string name]
        {
            get { return groups.Find(g => g.Name == name); }
        }

        /// <summary>Creates, adds and returns a new group.</summary>
        public NavBarGroup Add()
        {
            return Add(new NavBarGroup());
        }

        public NavBarGroup Add(NavBarGroup group)
        {
            groups.Add(group);
            group.NavBar = navBar;
            navBar.OnGroupAdded(group);
            return group;
        }

        public void Remove(NavBarGroup group)
        {
            if (!groups.Remove(group)) return;
            navBar.OnGroupRemoved(group);
            group.NavBar = null;
        }

        public void Clear()
        {
            NavBarGroup[] removed = groups.ToArray();
            groups.Clear();
            foreach (NavBarGroup group in removed)
            {
                navBar.OnGroupRemoved(group);
                group.NavBar = null;
            }
        }

        public IEnumerator<NavBarGroup> GetEnumerator() { return groups.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return groups.GetEnumerator(); }
    }

    /// <summary>The items of a nav bar. Removing items removes their links from the groups.</summary>
    public class NavItemCollection : IEnumerable<NavBarItem>, IEnumerable
    {
        readonly List<NavBarItem> items = new List<NavBarItem>();
        readonly NavBarControl navBar;

        internal NavItemCollection(NavBarControl navBar)
        {
            this.navBar = navBar;
        }

        public NavBarItem Add(NavBarItem item)
        {
            items.Add(item);
            return item;
        }

        public void Clear()
        {
            NavBarItem[] removed = items.ToArray();
            items.Clear();
            foreach (NavBarItem item in removed)
            {
                foreach (NavBarGroup group in navBar.Groups) group.ItemLinks.RemoveItem(item);
                item.Links.Clear();
            }
        }

        public IEnumerator<NavBarItem> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }
}
