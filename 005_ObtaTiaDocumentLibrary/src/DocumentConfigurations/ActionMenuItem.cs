/*
 * Holds the settings of one action command: a verb, a display name, a handler for DevExpress bar
 * item clicks and one for nav bar link clicks, a multi-selection flag, an icon id and an enabled
 * flag. Every public constructor ends in the private InitializeActionMenuItem that takes an int
 * icon id, either by chaining to another overload or by calling it directly. Overloads that take
 * an icon name first register the image through ActionPanelHelper.AddActionImage and use the id it
 * returns. Arguments left out default to multiSelection false, iconId -1 and enabled true.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    // ReSharper disable once InconsistentNaming
    public class ActionMenuItem
    {
        #region Fields

        public string Verb;
        public string DisplayName;
        public bool MultiSelection;
        public ItemClickEventHandler MenuItemActionRoutine;
        public NavBarLinkEventHandler LinkActionRoutine;
        /// <summary>
        /// -1 is what every overload stores here when it is given neither an icon id nor an icon
        /// name.
        /// </summary>
        public int IconId = -1;
        public string IconName = String.Empty;
        public bool Enabled = true;

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// Chains to the (bool, int) overload, which sets Enabled to true; e.g. ("open", "Open",
        /// h1, h2) yields MultiSelection false, IconId -1, Enabled true.
        /// </summary>
        public ActionMenuItem(string verb, string displayName,
            ItemClickEventHandler menuItemActionRoutine,
            NavBarLinkEventHandler linkActionRoutine)
            : this(verb, displayName, menuItemActionRoutine, linkActionRoutine, false, -1)
        { }

        public ActionMenuItem(string verb, string displayName,
            ItemClickEventHandler menuItemActionRoutine,
            NavBarLinkEventHandler linkActionRoutine,
            bool multiSelection)
            : this(verb, displayName, menuItemActionRoutine, linkActionRoutine, multiSelection, -1)
        { }

        /// <summary>
        /// Goes through the seven-argument constructor so the given enabled value is kept instead
        /// of the default true.
        /// </summary>
        public ActionMenuItem(string verb, string displayName,
            ItemClickEventHandler menuItemActionRoutine,
            NavBarLinkEventHandler linkActionRoutine,
            bool multiSelection,
            bool enabled)
            : this(verb, displayName, menuItemActionRoutine, linkActionRoutine, multiSelection, -1, enabled)
        { }

        public ActionMenuItem(string verb, string displayName,
            ItemClickEventHandler menuItemActionRoutine,
            NavBarLinkEventHandler linkActionRoutine,
            int iconId)
            : this(verb, displayName, menuItemActionRoutine, linkActionRoutine, false, iconId)
        { }

        public ActionMenuItem(string verb, string displayName,
            ItemClickEventHandler menuItemActionRoutine,
            NavBarLinkEventHandler linkActionRoutine,
            int iconId,
            bool enabled)
            : this(verb, displayName, menuItemActionRoutine, linkActionRoutine, false, iconId, enabled)
        { }

        /// <summary>
        /// Final step for every constructor: stores each argument as given, with no checks, so null
        /// handlers or names are kept as they are.
        /// </summary>
        private void InitializeActionMenuItem(string verb, string displayName, 
            ItemClickEventHandler menuItemActionRoutine,
            NavBarLinkEventHandler linkActionRoutine, bool multiSelection, int iconId, bool enabled)

        {
            Verb = verb;
            DisplayName = displayName;
            MenuItemActionRoutine = menuItemActionRoutine;
            LinkActionRoutine = linkActionRoutine;
            MultiSelection = multiSelection;
            IconId = iconId;
            Enabled = enabled;
        }

        public ActionMenuItem(string verb, string displayName,
            ItemClickEventHandler menuItemActionRoutine,
            NavBarLinkEventHandler linkActionRoutine,
            bool multiSelection,
            int iconId,
            bool enabled)
        {
            InitializeActionMenuItem(verb, displayName, menuItemActionRoutine, linkActionRoutine, multiSelection, iconId, enabled);
        }

        public ActionMenuItem(string verb, string displayName, 
            ItemClickEventHandler menuItemActionRoutine,
            NavBarLinkEventHandler linkActionRoutine,
            bool multiSelection, int iconId)
        {
            InitializeActionMenuItem(verb, displayName, menuItemActionRoutine, linkActionRoutine, multiSelection, iconId, true);
        }

        public ActionMenuItem(string verb, string displayName,
            ItemClickEventHandler menuItemActionRoutine,
            NavBarLinkEventHandler linkActionRoutine,
            string iconName)
        {
            // GetCallingAssembly is read here, in the public constructor, so it names the assembly
            // whose code built this item; read inside the private helper it would name this
            // library's assembly, and the icon resource would be looked up in the wrong assembly.
            var assembly = System.Reflection.Assembly.GetCallingAssembly();
            InitializeActionMenuItem(verb, displayName, menuItemActionRoutine, linkActionRoutine, false, iconName, assembly);
        }

        public ActionMenuItem(string verb, string displayName,
            ItemClickEventHandler menuItemActionRoutine,
            NavBarLinkEventHandler linkActionRoutine, bool multiSelection,
            string iconName)
        {
            var assembly = System.Reflection.Assembly.GetCallingAssembly();
            InitializeActionMenuItem(verb, displayName, menuItemActionRoutine, linkActionRoutine, multiSelection, iconName, assembly);
        }

        /// <summary>
        /// Turns the icon name into an icon id by registering the embedded image from the given
        /// assembly, then continues as the int overload with Enabled forced to true, so items built
        /// from an icon name always start enabled.
        /// </summary>
        private void InitializeActionMenuItem(string verb, string displayName, ItemClickEventHandler menuItemActionRoutine, NavBarLinkEventHandler linkActionRoutine, bool multiSelection, string iconName, System.Reflection.Assembly assembly)
        {
            // The resource name is built from the module name without its extension, e.g. module
            // Docs.dll with icon Open.png gives "ObtaTia.Docs.Resources.Open.png".
            int iconId = ActionPanelHelper.AddActionImage(String.Format("ObtaTia.{0}.Resources.{1}", System.IO.Path.GetFileNameWithoutExtension(assembly.ManifestModule.Name), iconName), assembly);
            InitializeActionMenuItem(verb, displayName, menuItemActionRoutine, linkActionRoutine, multiSelection, iconId, true);
        }
        #endregion //Constructors
    }
}
