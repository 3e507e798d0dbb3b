/*
 * Builds a DevExpress navigation-bar action panel through shared static state. NavBarControl must
 * be assigned before any item or group call, and ActionImageList must be assigned before images
 * can be added. Icons are loaded from embedded resources once, and their image indexes are cached
 * in ImagesKeys by resource path; an index then becomes an item's small image. Items are
 * registered in the control and linked into a group from AddActionGroup, GetAddActionGroup or
 * PrepareActionGroup, and PrepareActionGroup fills its group from an ActionMenuItem list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.XtraNavBar;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.DocumentLibrary
{
  public static partial class ActionPanelHelper
  {
    public static NavBarControl NavBarControl;
    /// <summary>
    /// Until this is set, AddActionImage returns -1 and loads nothing.
    /// </summary>
    public static ImageCollection ActionImageList = null;
    /// <summary>
    /// Maps a full resource path to its index in ActionImageList, so each icon is loaded at most
    /// once while the list is kept.
    /// </summary>
    public static SortedList<string, int> ImagesKeys = new SortedList<string, int>();

    public static int AddActionImage(string iconName)
    {
      // GetCallingAssembly must run here, not in the overload, so the resource name is built from
      // the caller's module. For a module named Foo.dll and icon "a.png" the path becomes
      // "ObtaTia.Foo.Resources.a.png".
      var currentAssembly = Assembly.GetCallingAssembly();
      return AddActionImage(
        string.Format("ObtaTia.{0}.Resources.{1}", Path.GetFileNameWithoutExtension(currentAssembly.ManifestModule.Name), iconName), currentAssembly);
    }

    public static int AddActionImage(string iconPath, Assembly assembly)
    {
      if (ActionImageList == null)
      {
        return -1;
      }
      int resultIndexId = -1;
      // A repeated path returns the cached index without reading the resource stream again.
      if (!ImagesKeys.TryGetValue(iconPath, out resultIndexId))
      {
        // The new bitmap's position in the image list becomes the index that is stored and
        // returned.
        resultIndexId = ActionImageList.Images.Add(new Bitmap(assembly.GetManifestResourceStream(iconPath)));
        ImagesKeys[iconPath] = resultIndexId;
      }
      return resultIndexId;
    }

    public static NavBarItem AddActionItem(NavBarGroup navBarGroup, string itemName, NavBarLinkEventHandler newNavBarLinkEventHandler, string iconName)
    {
      // As in the string AddActionImage overload, the calling assembly is read here so the
      // resource path names the caller's module before the image index is passed on.
      var currentAssembly = Assembly.GetCallingAssembly();
      return AddActionItem(
        navBarGroup, itemName, newNavBarLinkEventHandler, AddActionImage(string.Format("ObtaTia.{0}.Resources.{1}", Path.GetFileNameWithoutExtension(currentAssembly.ManifestModule.Name), iconName), currentAssembly));
    }

    public static NavBarItem AddActionItem(NavBarGroup navBarGroup, string itemName, NavBarLinkEventHandler newNavBarLinkEventHandler, int imageId)
    {
      return AddActionItem(navBarGroup, itemName, newNavBarLinkEventHandler, imageId, true);
    }

    public static NavBarItem AddActionItem(NavBarGroup navBarGroup, string itemName, NavBarLinkEventHandler newNavBarLinkEventHandler, int imageId, bool enabled)
    {
      var navBarItem = new NavBarItem(itemName);
      // The item is registered in the control's Items before the group links to it.
      NavBarControl.Items.Add(navBarItem);
      navBarGroup.ItemLinks.Add(navBarItem);
      navBarItem.LinkClicked += newNavBarLinkEventHandler;
      navBarItem.SmallImageIndex = imageId;
      navBarItem.Enabled = enabled;
      navBarItem.Hint = itemName;
      return navBarItem;
    }

    public static void ReAddActionItem(NavBarGroup navBarGroup, string itemName, NavBarLinkEventHandler newNavBarLinkEventHandler, int imageId, ref NavBarItem item)
    {
      // Carries over the enabled state of the previous item, while a null item gives an enabled
      // one; the new item then replaces the reference.
      item = AddActionItem(navBarGroup, itemName, newNavBarLinkEventHandler, imageId, item != null ? item.Enabled : true);
    }

    public static void ReAddActionItem(NavBarGroup navBarGroup, ActionMenuItem menuItem, ref NavBarItem item)
    {
      // The old item's state overrides menuItem.Enabled, which AddActionItem applies first.
      var enabled = item != null ? item.Enabled : true;
      item = AddActionItem(navBarGroup, menuItem);
      item.Enabled = enabled;
    }

    public static NavBarItem AddActionItem(NavBarGroup navBarGroup, ActionMenuItem menuItem)
    {
      return AddActionItem(navBarGroup, menuItem.DisplayName, menuItem.LinkActionRoutine, menuItem.IconId, menuItem.Enabled);
    }

    public static NavBarItem AddActionItem(NavBarGroup navBarGroup, ActionMenuItem menuItem, string navBarItemName)
    {
      var resultTableAction = AddActionItem(navBarGroup, menuItem.DisplayName, menuItem.LinkActionRoutine,
          menuItem.IconId, menuItem.Enabled);
      resultTableAction.Name = navBarItemName;
      return resultTableAction;
    }


    public static NavBarGroup AddActionGroup(string labelControlNameText)
    {
      var navBarGroup = new NavBarGroup(labelControlNameText) { Expanded = true };
      NavBarControl.Groups.Add(navBarGroup);
      return navBarGroup;
    }

    public static NavBarGroup GetAddActionGroup(string labelControlNameText)
    {
      // Only the last group is compared, so with groups "A" then "B", asking for "A" adds a third
      // group rather than reusing the first.
      if (NavBarControl.Groups.Count < 1 || NavBarControl.Groups[NavBarControl.Groups.Count - 1].Caption != labelControlNameText)
      {
        return AddActionGroup(labelControlNameText);
      }
      return NavBarControl.Groups[NavBarControl.Groups.Count - 1];
    }

    public static void PrepareConfigActions(NavBarGroup navBarGroup, List<ActionMenuItem> menuItems)
    {
      foreach (var actionMenuItem in menuItems)
      {
        AddActionItem(navBarGroup, actionMenuItem);
      }
    }

    public static NavBarGroup PrepareActionGroup(string groupName, List<ActionMenuItem> menuItems)
    {
      var navBarGroup = AddActionGroup(groupName);
      PrepareConfigActions(navBarGroup, menuItems);
      return navBarGroup;
    }

    public static void Clear ()
    {
      // Items are cleared first, then each group's links, and only then the groups themselves.
      NavBarControl.Items.Clear();
      foreach (NavBarGroup navBarGroup in NavBarControl.Groups)
      {
        navBarGroup.ItemLinks.Clear();
      }

      NavBarControl.Groups.Clear();
    }
  }
}
