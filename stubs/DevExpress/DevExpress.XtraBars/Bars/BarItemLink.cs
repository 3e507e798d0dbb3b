// Stand-in for DevExpress.XtraBars links (not served by any registry here): a link places a bar item on a
// bar, a popup menu or a sub-menu; the link collections hold them and tell their owner to rebuild its
// WinForms strip when they change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>What holds links: a bar, a popup menu or a sub-menu item.</summary>
    internal interface IBarLinksOwner
    {
        BarManager OwnerManager { get; }

        void OnLinksChanged();
    }

    /// <summary>One appearance of an item on a bar or in a menu.</summary>
    public class BarItemLink
    {
        int? imageIndex;
        bool beginGroup;

        internal BarItemLink(BarItem item)
        {
            Item = item;
            Width = 0;
        }

        public BarItem Item { get; private set; }

        /// <summary>The collection this link belongs to.</summary>
        public BarItemLinkCollection Links { get; internal set; }

        /// <summary>True when a separator goes before the link.</summary>
        public bool BeginGroup
        {
            get { return beginGroup; }
            set
            {
                if (beginGroup == value) return;
                beginGroup = value;
                if (Links != null) Links.NotifyOwner();
            }
        }

        /// <summary>The image of this link; it follows the item's ImageIndex until set on the link.</summary>
        public int ImageIndex
        {
            get { return imageIndex.HasValue ? imageIndex.Value : Item.ImageIndex; }
            set
            {
                imageIndex = value;
                Refresh();
            }
        }

        /// <summary>The width given by the link's persist info (0 = natural width).</summary>
        internal int Width { get; set; }

        /// <summary>Set on links a bar received from a merged child bar; UnMerge removes them.</summary>
        internal bool IsMerged { get; set; }

        /// <summary>The WinForms item currently showing this link.</summary>
        internal ToolStripItem ToolStripItem { get; set; }

        /// <summary>The manager whose events (HighlightedLinkChanged) this link reports to.</summary>
        internal BarManager Manager
        {
            get
            {
                if (Links != null && Links.Owner != null && Links.Owner.OwnerManager != null)
                    return Links.Owner.OwnerManager;
                return Item.Manager;
            }
        }

        internal void Refresh()
        {
            if (ToolStripItem != null && !ToolStripItem.IsDisposed)
                Item.UpdateToolStripItem(this, ToolStripItem);
        }

        internal BarItemLink CloneForMerge()
        {
            BarItemLink link = new BarItemLink(Item);
            link.beginGroup = beginGroup;
            link.imageIndex = imageIndex;
            link.Width = Width;
            link.IsMerged = true;
            return link;
        }
    }

    /// <summary>The links of a bar, popup menu or sub-menu.</summary>
    public class BarItemLinkCollection : IEnumerable<BarItemLink>, IEnumerable
    {
        readonly List<BarItemLink> links = new List<BarItemLink>();

        internal BarItemLinkCollection(IBarLinksOwner owner)
        {
            Owner = owner;
        }

        internal IBarLinksOwner Owner { get; private set; }

        public int Count { get { return links.Count; } }

        public BarItemLink this[int index] { get { return links[index]; } }

        public BarItemLink Add(BarItem item)
        {
            return Insert(links.Count, item);
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            if (item == null) throw new ArgumentNullException("item");
            BarItemLink link = new BarItemLink(item);
            InsertLink(index, link);
            return link;
        }

        public int IndexOf(BarItemLink link)
        {
            return links.IndexOf(link);
        }

        public void RemoveAt(int index)
        {
            BarItemLink link = links[index];
            links.RemoveAt(index);
            Detach(link);
            NotifyOwner();
        }

        public void Clear()
        {
            if (links.Count == 0) return;
            BarItemLink[] removed = links.ToArray();
            links.Clear();
            foreach (BarItemLink link in removed) Detach(link);
            NotifyOwner();
        }

        public IEnumerator<BarItemLink> GetEnumerator() { return links.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return links.GetEnumerator(); }

        internal void InsertLink(int index, BarItemLink link)
        {
            links.Insert(index, link);
            link.Links = this;
            link.Item.AddLink(link);
            NotifyOwner();
        }

        /// <summary>Removes the links that satisfy <paramref name="match"/> (merged links, links of a removed item).</summary>
        internal void RemoveWhere(Predicate<BarItemLink> match)
        {
            List<BarItemLink> removed = links.FindAll(match);
            if (removed.Count == 0) return;
            links.RemoveAll(match);
            foreach (BarItemLink link in removed) Detach(link);
            NotifyOwner();
        }

        internal List<BarItemLink> ToList() { return new List<BarItemLink>(links); }

        internal void NotifyOwner()
        {
            if (Owner != null) Owner.OnLinksChanged();
        }

        static void Detach(BarItemLink link)
        {
            link.Item.RemoveLink(link);
            link.Links = null;
            link.ToolStripItem = null;
        }
    }

    /// <summary>The links that show one item (BarItem.Links).</summary>
    public class BarItemLinkReadOnlyCollection : ReadOnlyCollectionBase
    {
        internal void Add(BarItemLink link) { InnerList.Add(link); }

        internal void Remove(BarItemLink link) { InnerList.Remove(link); }

        public BarItemLink this[int index] { get { return (BarItemLink)InnerList[index]; } }
    }

    /// <summary>The designer's description of one link: the item, a leading separator and a width.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
            Visible = true;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup,
            bool mostRecentlyUsed, bool visible, int width)
            : this(item, beginGroup)
        {
            UserDefine = userDefine;
            Visible = visible;
            Width = width;
        }

        public BarItem Item { get; set; }
        public bool BeginGroup { get; set; }
        public BarLinkUserDefines UserDefine { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
    }

    /// <summary>The persist infos of a bar or menu; adding them creates the links they describe.</summary>
    public class LinksPersistInfo : CollectionBase
    {
        readonly BarItemLinkCollection links;

        internal LinksPersistInfo(BarItemLinkCollection links)
        {
            this.links = links;
        }

        public int Add(LinkPersistInfo info)
        {
            return List.Add(info);
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos) Add(info);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            LinkPersistInfo info = (LinkPersistInfo)value;
            if (info.Item == null || !info.Visible) return;
            BarItemLink link = new BarItemLink(info.Item);
            link.BeginGroup = info.BeginGroup;
            if ((info.UserDefine & BarLinkUserDefines.Width) != 0) link.Width = info.Width;
            links.InsertLink(links.Count, link);
        }
    }
}
