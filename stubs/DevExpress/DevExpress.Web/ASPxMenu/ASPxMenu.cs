// Stand-in for DevExpress.Web.ASPxMenu (not served here): a menu control (on the WebForms menu's base,
// HierarchicalDataBoundControl, since its items are DevExpress menu items: Text, Name, NavigateUrl, nested
// Items, Index) that renders its items as nested lists (sub-items open on hover); a click on an item without
// a URL posts back and raises ItemClick with that item.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxMenu
{
    [ParseChildren(true)]
    public class MenuItem
    {
        MenuItemCollection items;

        public MenuItem()
        {
        }

        public string Text { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string NavigateUrl { get; set; } = string.Empty;
        public string Target { get; set; } = string.Empty;
        public string ToolTip { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;

        public ImageProperties Image { get; } = new ImageProperties();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuItemCollection Items
        {
            get { return items ?? (items = new MenuItemCollection(this)); }
        }

        /// <summary>The item that holds this one in its Items, or null for a root item.</summary>
        public MenuItem Parent { get; internal set; }

        internal MenuItemCollection Collection { get; set; }

        /// <summary>The position of the item within its parent's items.</summary>
        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        public bool HasChildren
        {
            get { return items != null && items.Count > 0; }
        }

        /// <summary>The positions from the root down to this item, as "0/2/1".</summary>
        internal string Path
        {
            get
            {
                string own = Index.ToString(CultureInfo.InvariantCulture);
                return Parent == null ? own : Parent.Path + "/" + own;
            }
        }
    }

    public class MenuItemCollection : System.Collections.ObjectModel.Collection<MenuItem>
    {
        readonly MenuItem owner;

        public MenuItemCollection()
        {
        }

        public MenuItemCollection(MenuItem owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, MenuItem item)
        {
            item.Parent = owner;
            item.Collection = this;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, MenuItem item)
        {
            item.Parent = owner;
            item.Collection = this;
            base.SetItem(index, item);
        }
    }

    public class MenuItemEventArgs : EventArgs
    {
        public MenuItemEventArgs(MenuItem item)
        {
            Item = item;
        }

        public MenuItem Item { get; private set; }
    }

    public delegate void MenuItemEventHandler(object source, MenuItemEventArgs e);

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxMenu : HierarchicalDataBoundControl, IPostBackEventHandler
    {
        readonly MenuItemCollection items = new MenuItemCollection();

        public string ClientInstanceName { get; set; } = string.Empty;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuItemCollection Items
        {
            get { return items; }
        }

        public event MenuItemEventHandler ItemClick;

        protected virtual void OnItemClick(MenuItemEventArgs e)
        {
            if (ItemClick != null)
            {
                ItemClick(this, e);
            }
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            MenuItem item = FindByPath(eventArgument);
            if (item != null)
            {
                OnItemClick(new MenuItemEventArgs(item));
            }
        }

        MenuItem FindByPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            MenuItemCollection level = items;
            MenuItem item = null;
            foreach (string part in path.Split('/'))
            {
                int index;
                if (level == null || !int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) || index < 0 || index >= level.Count)
                {
                    return null;
                }
                item = level[index];
                level = item.HasChildren ? item.Items : null;
            }
            return item;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // The postback script is asked for before the page writes its form.
            if (Page != null)
            {
                Page.ClientScript.GetPostBackEventReference(this, string.Empty);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureID();
            writer.Write("<style type=\"text/css\">.dxm-menu{list-style:none;margin:0;padding:0;}.dxm-menu li{position:relative;display:inline-block;}"
                + ".dxm-menu li ul{display:none;position:absolute;left:0;top:100%;list-style:none;margin:0;padding:0;background:#fff;border:1px solid #aaa;z-index:10001;white-space:nowrap;}"
                + ".dxm-menu li ul li{display:block;}.dxm-menu li:hover>ul{display:block;}.dxm-menu a{display:block;padding:3px 8px;}</style>");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, string.IsNullOrEmpty(CssClass) ? "dxm-menu" : "dxm-menu " + CssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (MenuItem item in items)
            {
                RenderItem(writer, item);
            }
            writer.RenderEndTag();
        }

        void RenderItem(HtmlTextWriter writer, MenuItem item)
        {
            if (!item.Visible)
            {
                return;
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Li);
            string href;
            if (!item.Enabled)
            {
                href = null;
            }
            else if (!string.IsNullOrEmpty(item.NavigateUrl))
            {
                href = ResolveClientUrl(item.NavigateUrl);
            }
            else if (Page != null)
            {
                // Here every enabled item without a URL posts back and raises ItemClick. In
                // DevExpress, the server ItemClick is raised only when AutoPostBack is true or the
                // client handler sets processOnServer.
                href = Page.ClientScript.GetPostBackClientHyperlink(this, item.Path);
            }
            else
            {
                href = "#";
            }
            if (href != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, href);
            }
            if (!string.IsNullOrEmpty(item.Target))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Target, item.Target);
            }
            if (!string.IsNullOrEmpty(item.ToolTip))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Title, item.ToolTip);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            if (!item.Image.IsEmpty)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(item.Image.Url));
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, item.Image.AlternateText);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            HttpUtility.HtmlEncode(item.Text, writer);
            writer.RenderEndTag();
            if (item.HasChildren)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Ul);
                foreach (MenuItem child in item.Items)
                {
                    RenderItem(writer, child);
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
