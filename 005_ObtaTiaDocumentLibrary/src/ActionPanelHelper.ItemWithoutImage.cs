using DevExpress.XtraNavBar;

namespace ObtaTia.DocumentLibrary
{
  public static partial class ActionPanelHelper
  {
    /// <summary>
    /// An enabled item without an image.
    /// </summary>
    public static NavBarItem AddActionItem(NavBarGroup navBarGroup, string itemName, NavBarLinkEventHandler newNavBarLinkEventHandler)
    {
      return AddActionItem(navBarGroup, itemName, newNavBarLinkEventHandler, -1);
    }
  }
}
