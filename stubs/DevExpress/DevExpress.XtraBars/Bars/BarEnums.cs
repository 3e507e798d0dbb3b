// Stand-in for the enums, event arguments and delegates of DevExpress.XtraBars (not served by any registry
// here): the values and event data the bar manager, its bars, items and links use.
using System;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    [Flags]
    public enum BarCanDockStyle { None = 0, Bottom = 8, All = 63 }

    public enum BarDockStyle { None, Left, Top, Right, Bottom }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing }

    public enum BarItemPaintStyle { Standard, Caption, CaptionGlyph }

    public enum BarItemLinkAlignment { Default, Left, Right }

    public enum BarMenuMerge { Add, MergeItems }

    public enum BarStaticItemSize { None, Content, Spring }

    [Flags]
    public enum BarLinkUserDefines { None = 0, Width = 8 }

    /// <summary>Data of ItemClick, ItemPress and CheckedChanged: the item and the link the user acted on.</summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }

        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>Data of BarManager.HighlightedLinkChanged: the link now under the mouse and the previous one.</summary>
    public class HighlightedLinkChangedEventArgs : EventArgs
    {
        public HighlightedLinkChangedEventArgs(BarItemLink link, BarItemLink prevLink)
        {
            Link = link;
            PrevLink = prevLink;
        }

        public BarItemLink Link { get; private set; }

        public BarItemLink PrevLink { get; private set; }
    }

    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);

    /// <summary>Data of BarManager.Merge/UnMerge: the manager of the MDI child being merged.</summary>
    public class BarManagerMergeEventArgs : EventArgs
    {
        public BarManagerMergeEventArgs(BarManager childManager)
        {
            ChildManager = childManager;
        }

        public BarManager ChildManager { get; private set; }
    }

    public delegate void BarManagerMergeEventHandler(object sender, BarManagerMergeEventArgs e);
}

namespace DevExpress.XtraBars.Alerter
{
    /// <summary>
    /// The alert-window component of the alerter namespace. The tree imports the namespace but uses no
    /// member of it, so the type only makes the namespace exist.
    /// </summary>
    public class AlertControl : System.ComponentModel.Component
    {
    }
}
