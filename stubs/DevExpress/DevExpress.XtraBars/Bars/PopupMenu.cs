// Stand-in for DevExpress.XtraBars.PopupMenu (not served by any registry here): a list of links shown as a
// WinForms ContextMenuStrip (ShowPopup), as the drop-down of a bar button, or under a DropDownButton.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars
{
    /// <summary>The appearances of a popup menu (PopupMenu.MenuAppearance).</summary>
    public class MenuAppearance
    {
        internal MenuAppearance()
        {
            MenuCaption = new AppearanceObject();
        }

        public AppearanceObject MenuCaption { get; private set; }
    }

    [ToolboxItem(false)]
    public class PopupMenu : Component, ISupportInitialize, IBarLinksOwner, IDXDropDownControl
    {
        ContextMenuStrip shown;

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksPersistInfo(ItemLinks);
            MenuAppearance = new MenuAppearance();
            MenuCaption = string.Empty;
        }

        public PopupMenu(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public PopupMenu(BarManager manager) : this()
        {
            Manager = manager;
        }

        public BarManager Manager { get; set; }

        public string Name { get; set; }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public LinksPersistInfo LinksPersistInfo { get; private set; }

        public MenuAppearance MenuAppearance { get; private set; }

        /// <summary>The title shown at the top of the menu when ShowCaption is set.</summary>
        public string MenuCaption { get; set; }

        public bool ShowCaption { get; set; }

        BarManager IBarLinksOwner.OwnerManager { get { return Manager; } }

        void IBarLinksOwner.OnLinksChanged() { }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        public void AddItems(BarItem[] items)
        {
            foreach (BarItem item in items) AddItem(item);
        }

        /// <summary>Inserts <paramref name="item"/> before <paramref name="beforeLink"/> (at the end when it is not in the menu).</summary>
        public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item)
        {
            int index = beforeLink != null ? ItemLinks.IndexOf(beforeLink) : -1;
            return ItemLinks.Insert(index < 0 ? ItemLinks.Count : index, item);
        }

        public void ClearLinks()
        {
            ItemLinks.Clear();
        }

        /// <summary>Shows the menu at <paramref name="point"/> (screen coordinates).</summary>
        public void ShowPopup(Point point)
        {
            ContextMenuStrip menu = BuildMenu();
            menu.Show(point);
        }

        void IDXDropDownControl.Show(Control owner, Point location)
        {
            ContextMenuStrip menu = BuildMenu();
            menu.Show(owner, location);
        }

        bool IDXDropDownControl.Visible { get { return shown != null && shown.Visible; } }

        ContextMenuStrip BuildMenu()
        {
            if (shown != null) shown.Close();
            ContextMenuStrip menu = new ContextMenuStrip();
            BarAndDockingController controller = Manager != null ? Manager.Controller : null;
            if (controller != null) menu.ImageScalingSize = controller.PropertiesBar.DefaultGlyphSize;
            if (ShowCaption && !string.IsNullOrEmpty(MenuCaption))
            {
                ToolStripLabel caption = new ToolStripLabel(MenuCaption);
                caption.Font = MenuAppearance.MenuCaption.Options.UseFont
                    ? MenuAppearance.MenuCaption.Font
                    : new Font(menu.Font, FontStyle.Bold);
                if (MenuAppearance.MenuCaption.Options.UseForeColor) caption.ForeColor = MenuAppearance.MenuCaption.ForeColor;
                menu.Items.Add(caption);
                menu.Items.Add(new ToolStripSeparator());
            }
            FillDropDown(menu.Items);
            menu.Closed += delegate
            {
                if (shown == menu) shown = null;
                // Disposed once the click that closed it has been handled.
                EventHandler dispose = null;
                dispose = delegate
                {
                    Application.Idle -= dispose;
                    menu.Dispose();
                };
                Application.Idle += dispose;
            };
            shown = menu;
            return menu;
        }

        /// <summary>Adds the WinForms items of the menu's links to <paramref name="target"/>.</summary>
        internal void FillDropDown(ToolStripItemCollection target)
        {
            BarItem.FillItems(target, ItemLinks, BarStripKind.Menu);
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
