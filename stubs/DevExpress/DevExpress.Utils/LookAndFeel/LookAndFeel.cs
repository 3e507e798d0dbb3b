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
            skinName = "DevExpress Style";
            style = LookAndFeelStyle.Skin;
        }

        /// <summary>The application-wide look and feel that controls use while UseDefaultLookAndFeel is true.</summary>
        public static UserLookAndFeel Default
        {
            get { return defaultLookAndFeel ?? (defaultLookAndFeel = new UserLookAndFeel(null) { useDefaultLookAndFeel = false }); }
        }

        public string SkinName
        {
            get { return UseDefaultLookAndFeel && this != Default ? Default.SkinName : skinName; }
            set { skinName = value; }
        }

        public LookAndFeelStyle Style
        {
            get { return UseDefaultLookAndFeel && this != Default ? Default.Style : style; }
            set { style = value; }
        }

        public bool UseDefaultLookAndFeel
        {
            get { return useDefaultLookAndFeel; }
            set { useDefaultLookAndFeel = value; }
        }

        string DevExpress.Skins.ISkinProvider.SkinName { get { return SkinName; } }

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

        readonly List<Assembly> assemblies = new List<Assembly>();

        public static SkinManager Default { get { return defaultManager; } }

        public static void EnableFormSkins() { }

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
        }
    }
}
