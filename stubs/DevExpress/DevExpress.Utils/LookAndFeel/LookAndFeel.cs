// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins (not served by any registry here): skins are not
// drawn by the stand-in; these types hold the style the code chooses and the skin assemblies it registers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, Skin }

    /// <summary>The style and skin name a control (or the whole application) is painted with.</summary>
    public partial class UserLookAndFeel : DevExpress.Skins.ISkinProvider
    {
        static UserLookAndFeel defaultLookAndFeel;

        string skinName;
        LookAndFeelStyle style;
        bool useDefaultLookAndFeel = true;

        public UserLookAndFeel(object owner)
        {
            Owner = owner;
            skinName = "DevExpress Style";
            style = LookAndFeelStyle.Skin;
        }

        /// <summary>The application-wide look and feel that controls use while UseDefaultLookAndFeel is true.</summary>
        public static UserLookAndFeel Default
        {
            get { return defaultLookAndFeel ?? (defaultLookAndFeel = new UserLookAndFeel(null) { useDefaultLookAndFeel = false }); }
        }

        public event EventHandler StyleChanged;

        public object Owner { get; private set; }

        public string SkinName
        {
            get { return UseDefaultLookAndFeel && this != Default ? Default.SkinName : skinName; }
            set { skinName = value; OnStyleChanged(); }
        }

        public LookAndFeelStyle Style
        {
            get { return UseDefaultLookAndFeel && this != Default ? Default.Style : style; }
            set { style = value; OnStyleChanged(); }
        }

        public bool UseDefaultLookAndFeel
        {
            get { return useDefaultLookAndFeel; }
            set { useDefaultLookAndFeel = value; OnStyleChanged(); }
        }

        string DevExpress.Skins.ISkinProvider.SkinName { get { return SkinName; } }

        protected virtual void OnStyleChanged()
        {
            EventHandler handler = StyleChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public override string ToString() { return Style == LookAndFeelStyle.Skin ? SkinName : Style.ToString(); }
    }

    /// <summary>The component that edits the application-wide look and feel from a form's designer.</summary>
    public partial class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }

        public DefaultLookAndFeel(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Skins
{
    public partial interface ISkinProvider
    {
        string SkinName { get; }
    }

    /// <summary>Keeps the skin assemblies the application registers; the stand-in paints no skins.</summary>
    public partial class SkinManager
    {
        static readonly SkinManager defaultManager = new SkinManager();
        static bool formSkinsEnabled;

        readonly List<Assembly> assemblies = new List<Assembly>();

        public static SkinManager Default { get { return defaultManager; } }

        public static void EnableFormSkins() { formSkinsEnabled = true; }

        public void RegisterAssembly(Assembly assembly)
        {
            if (assembly != null && !assemblies.Contains(assembly)) assemblies.Add(assembly);
        }
    }
}

namespace DevExpress.Skins.XtraForm
{
    /// <summary>The painter of a form's skinned border and caption; the stand-in keeps its owner and look and feel.</summary>
    public partial class FormPainter
    {
        public FormPainter(Control owner, ISkinProvider provider)
        {
            Owner = owner;
            Provider = provider;
        }

        public Control Owner { get; private set; }

        public ISkinProvider Provider { get; private set; }
    }
}
