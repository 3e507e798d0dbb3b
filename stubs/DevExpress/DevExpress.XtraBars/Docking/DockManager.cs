// Stand-in for DevExpress.XtraBars.Docking.DockManager (not served by any registry here): the manager knows
// the root dock panels of its form, keeps the bars and status bars docked outside the panels, and saves and
// restores the panels' docking, sizes and visibility in the registry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>The root panels of a dock manager.</summary>
    public class DockPanelCollection : CollectionBase
    {
        readonly DockManager manager;

        internal DockPanelCollection(DockManager manager)
        {
            this.manager = manager;
        }

        public int Add(DockPanel panel) { return List.Add(panel); }

        public void AddRange(DockPanel[] panels)
        {
            foreach (DockPanel panel in panels) Add(panel);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            foreach (DockPanel panel in ((DockPanel)value).SelfAndDescendants())
                panel.DockManager = manager;
        }
    }

    public class DockManager : Component, ISupportInitialize
    {
        ContainerControl form;
        int initCount;

        public DockManager()
        {
            RootPanels = new DockPanelCollection(this);
            TopZIndexControls = new StringCollection();
        }

        public DockManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public DockManager(ContainerControl form) : this()
        {
            Form = form;
        }

        public BarAndDockingController Controller { get; set; }

        public BarManager MenuManager { get; set; }

        public DockPanelCollection RootPanels { get; private set; }

        /// <summary>Type names of the controls kept outside the dock panels (bars, status bars).</summary>
        public StringCollection TopZIndexControls { get; private set; }

        public ContainerControl Form
        {
            get { return form; }
            set
            {
                form = value;
                if (initCount == 0) ArrangeZOrder();
            }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0) ArrangeZOrder();
        }

        /// <summary>Creates a panel; derived managers return their own panel type.</summary>
        protected virtual DockPanel CreateDockPanel(DockingStyle dock, bool createControlContainer)
        {
            return new DockPanel(createControlContainer, dock, this);
        }

        /// <summary>
        /// Orders the form's controls for WinForms docking: the TopZIndexControls are docked first (outermost),
        /// then the dock panels, and the MDI client area fills what remains.
        /// </summary>
        void ArrangeZOrder()
        {
            if (form == null) return;
            List<Control> controls = new List<Control>();
            foreach (Control control in form.Controls) controls.Add(control);
            foreach (Control control in controls)
            {
                if (IsTopZIndexControl(control)) control.SendToBack();
            }
            foreach (Control control in controls)
            {
                if (control is MdiClient) control.BringToFront();
            }
        }

        bool IsTopZIndexControl(Control control)
        {
            for (Type type = control.GetType(); type != null; type = type.BaseType)
                if (TopZIndexControls.Contains(type.FullName)) return true;
            return false;
        }

        IEnumerable<DockPanel> AllPanels()
        {
            foreach (DockPanel root in RootPanels)
                foreach (DockPanel panel in root.SelfAndDescendants())
                    yield return panel;
        }

        /// <summary>Writes every panel's state under <paramref name="path"/>\&lt;ManagerType&gt;Data\Panels\ItemN.</summary>
        public void SaveLayoutToRegistry(string path)
        {
            RegistryKey hive;
            string subPath = SplitPath(path, out hive);
            string panelsPath = subPath + "\\" + GetType().Name + "Data\\Panels";
            using (RegistryKey existing = hive.OpenSubKey(panelsPath, true))
            {
                if (existing != null)
                    foreach (string name in existing.GetSubKeyNames()) existing.DeleteSubKeyTree(name);
            }
            using (RegistryKey panelsKey = hive.CreateSubKey(panelsPath))
            {
                int index = 0;
                foreach (DockPanel panel in AllPanels())
                {
                    using (RegistryKey item = panelsKey.CreateSubKey("Item" + index.ToString(CultureInfo.InvariantCulture)))
                    {
                        item.SetValue("ID", panel.ID.ToString());
                        item.SetValue("Dock", panel.Dock.ToString());
                        item.SetValue("Visibility", panel.Visibility.ToString());
                        item.SetValue("Width", panel.Width);
                        item.SetValue("Height", panel.Height);
                        item.SetValue("FloatLocation", string.Format(CultureInfo.InvariantCulture, "{0},{1}", panel.FloatLocation.X, panel.FloatLocation.Y));
                        item.SetValue("FloatSize", string.Format(CultureInfo.InvariantCulture, "{0},{1}", panel.FloatSize.Width, panel.FloatSize.Height));
                        item.SetValue("Tabbed", panel.Tabbed ? 1 : 0);
                        item.SetValue("ActiveChild", panel.ActiveChild != null ? panel.ActiveChild.ID.ToString() : string.Empty);
                    }
                    index++;
                }
            }
        }

        /// <summary>Restores the panel states written by SaveLayoutToRegistry; throws when the layout does not fit the panels.</summary>
        public void RestoreLayoutFromRegistry(string path)
        {
            RegistryKey hive;
            string subPath = SplitPath(path, out hive);
            using (RegistryKey panelsKey = hive.OpenSubKey(subPath + "\\" + GetType().Name + "Data\\Panels"))
            {
                if (panelsKey == null) return;
                Dictionary<Guid, DockPanel> panels = new Dictionary<Guid, DockPanel>();
                foreach (DockPanel panel in AllPanels()) panels[panel.ID] = panel;
                foreach (string name in panelsKey.GetSubKeyNames())
                {
                    using (RegistryKey item = panelsKey.OpenSubKey(name))
                    {
                        DockPanel panel;
                        if (!panels.TryGetValue(new Guid((string)item.GetValue("ID")), out panel))
                            throw new InvalidDataException("The saved dock layout names a panel the form does not have.");
                        DockingStyle dock = (DockingStyle)Enum.Parse(typeof(DockingStyle), (string)item.GetValue("Dock"));
                        DockVisibility visibility = (DockVisibility)Enum.Parse(typeof(DockVisibility), (string)item.GetValue("Visibility"));
                        panel.FloatLocation = ParsePoint((string)item.GetValue("FloatLocation"));
                        Point floatSize = ParsePoint((string)item.GetValue("FloatSize"));
                        panel.FloatSize = new Size(floatSize.X, floatSize.Y);
                        panel.Tabbed = (int)item.GetValue("Tabbed", 0) != 0;
                        if (dock != DockingStyle.Fill) panel.Dock = dock;
                        if (dock == DockingStyle.Left || dock == DockingStyle.Right) panel.Width = (int)item.GetValue("Width");
                        else if (dock == DockingStyle.Top || dock == DockingStyle.Bottom) panel.Height = (int)item.GetValue("Height");
                        panel.Visibility = visibility;
                        string activeChild = (string)item.GetValue("ActiveChild", string.Empty);
                        if (activeChild.Length > 0)
                        {
                            DockPanel child;
                            if (panels.TryGetValue(new Guid(activeChild), out child) && panel.ChildPanels.Contains(child))
                                panel.ActiveChild = child;
                        }
                    }
                }
            }
        }

        static Point ParsePoint(string text)
        {
            string[] parts = text.Split(',');
            return new Point(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture));
        }

        /// <summary>Splits "HKEY_CURRENT_USER\Software\..." into its hive and the path below it.</summary>
        static string SplitPath(string path, out RegistryKey hive)
        {
            int slash = path.IndexOf('\\');
            string hiveName = slash < 0 ? path : path.Substring(0, slash);
            switch (hiveName.ToUpperInvariant())
            {
                case "HKEY_CURRENT_USER": case "HKCU": hive = Registry.CurrentUser; break;
                case "HKEY_LOCAL_MACHINE": case "HKLM": hive = Registry.LocalMachine; break;
                case "HKEY_USERS": hive = Registry.Users; break;
                case "HKEY_CLASSES_ROOT": hive = Registry.ClassesRoot; break;
                default: throw new ArgumentException("Unknown registry hive in " + path, "path");
            }
            return slash < 0 ? string.Empty : path.Substring(slash + 1);
        }
    }
}
