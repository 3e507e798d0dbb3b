/*
 * Fills a DevExpress popup menu from ActionMenuItem lists and shows it at the mouse position,
 * using the BarManager, which must be assigned first. Buttons it creates are remembered in
 * CreatedItems, so ClearPopupMenu can dispose exactly those when ShowContextMenu rebuilds the
 * menu.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.DocumentLibrary
{
  public static class BarManagerHelper
  {
    public static BarManager BarManager;

    /// <summary>
    /// Holds only buttons made by AddPopupMenuItems; items not in this list are unlinked by
    /// ClearPopupMenu but never disposed.
    /// </summary>
    private static readonly List<BarItem> CreatedItems = new List<BarItem>();

    public static void AddPopupMenuItems(PopupMenu popupMenu, List<ActionMenuItem> menuItems)
    {
      if (menuItems == null)
      {
        return;
      }
      BarItem firstItem = null;
      BarItem item;
      foreach (var menuItem in menuItems)
      {
        item = new BarButtonItem(BarManager, menuItem.DisplayName, menuItem.IconId);
        CreatedItems.Add(item);
        if (firstItem == null)
        {
          firstItem = item;
        }
        item.ItemClick += menuItem.MenuItemActionRoutine;
        item.Name = menuItem.Verb;
        item.Enabled = menuItem.Enabled;
        popupMenu.AddItem(item);
      }

      // Setting BeginGroup on the first new button's links puts a separator before the added
      // block.
      if (firstItem != null)
      {
        foreach (BarItemLink menuItemLink in firstItem.Links)
        {
          menuItemLink.BeginGroup = true;
        }
      }
    }

    /// <summary>
    /// Clears the menu's links and releases the buttons that AddPopupMenuItems made for them.
    /// </summary>
    public static void ClearPopupMenu(PopupMenu popupMenu)
    {
      var oldItems = new List<BarItem>();
      foreach (BarItemLink link in popupMenu.ItemLinks)
      {
        if (CreatedItems.Remove(link.Item))
        {
          oldItems.Add(link.Item);
        }
      }
      // Links are cleared before disposal, so the menu holds no link to a disposed item.
      popupMenu.ClearLinks();
      foreach (var oldItem in oldItems)
      {
        oldItem.Dispose();
      }
    }

    public static void ShowContextMenu(DocumentConfiguration selectedDocConfig, string menuName,
      PopupMenu popupMenu)
    {
      if (selectedDocConfig != null)
      {
        var menuItems = selectedDocConfig.GetActionMenuItems();
        // With no items, the previous menu content stays untouched and nothing is shown; a null
        // configuration also does nothing.
        if (menuItems == null || menuItems.Count == 0)
        {
          return;
        }
        ClearPopupMenu(popupMenu);
        popupMenu.MenuCaption = menuName;
        AddPopupMenuItems(popupMenu, menuItems);

        popupMenu.ShowPopup(Control.MousePosition);
      }
    }
  }
}
