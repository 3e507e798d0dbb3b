// Stand-in for DevExpress.XtraNavBar.ViewInfo (not served by any registry here): the geometry of a nav bar's
// groups as laid out, the explorer-bar scroll position, the custom-draw event data and the view registrators.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>The bounds of one group's caption header: whole header, expand button, image and caption text.</summary>
    public class NavGroupInfoArgs
    {
        public NavGroupInfoArgs(NavBarGroup group)
        {
            Group = group;
        }

        public NavBarGroup Group { get; private set; }

        public Rectangle Bounds { get; set; }

        public Rectangle ButtonBounds { get; set; }

        public Rectangle ImageBounds { get; set; }

        public Rectangle CaptionClientBounds { get; set; }
    }

    /// <summary>Data of NavBarControl.CustomDrawGroupCaption.</summary>
    public class CustomDrawNavBarElementEventArgs : EventArgs
    {
        public CustomDrawNavBarElementEventArgs(object objectInfo, string caption)
        {
            ObjectInfo = objectInfo;
            Caption = caption;
        }

        /// <summary>The element's geometry (a NavGroupInfoArgs for group captions); handlers may change it.</summary>
        public object ObjectInfo { get; private set; }

        /// <summary>The text drawn; handlers may change it.</summary>
        public string Caption { get; set; }
    }

    public delegate void CustomDrawNavBarElementEventHandler(object sender, CustomDrawNavBarElementEventArgs e);

    /// <summary>The geometry of a nav bar in its current layout.</summary>
    public class NavBarViewInfo
    {
        internal NavBarViewInfo(NavBarControl navBar)
        {
            NavBar = navBar;
        }

        internal NavBarControl NavBar { get; private set; }

        /// <summary>One NavGroupInfoArgs per group (in Groups order), in the nav bar's client coordinates.</summary>
        public ArrayList Groups
        {
            get
            {
                ArrayList groups = new ArrayList();
                foreach (NavBarGroup group in NavBar.Groups)
                {
                    NavGroupPanel panel = group.View as NavGroupPanel;
                    NavGroupInfoArgs info = panel != null ? panel.CreateInfo() : new NavGroupInfoArgs(group);
                    if (panel != null)
                    {
                        Point offset = panel.Location;
                        info.Bounds = Offset(info.Bounds, offset);
                        info.ButtonBounds = Offset(info.ButtonBounds, offset);
                        info.ImageBounds = Offset(info.ImageBounds, offset);
                        info.CaptionClientBounds = Offset(info.CaptionClientBounds, offset);
                    }
                    groups.Add(info);
                }
                return groups;
            }
        }

        static Rectangle Offset(Rectangle bounds, Point offset)
        {
            if (bounds.IsEmpty) return bounds;
            bounds.Offset(offset);
            return bounds;
        }
    }

    /// <summary>The explorer-bar view: the groups scroll vertically; TopY is the scrolled distance.</summary>
    public class ExplorerBarNavBarViewInfo : NavBarViewInfo
    {
        internal ExplorerBarNavBarViewInfo(NavBarControl navBar) : base(navBar) { }

        public int TopY
        {
            get { return -NavBar.AutoScrollPosition.Y; }
            set { NavBar.AutoScrollPosition = new Point(0, Math.Max(0, value)); }
        }
    }

    /// <summary>Selects how a nav bar is drawn (NavBarControl.View).</summary>
    public abstract class BaseViewInfoRegistrator
    {
    }

    public class SkinExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator
    {
        public SkinExplorerBarViewInfoRegistrator() { }
    }
}
