// Stand-in for the shared plumbing of DevExpress.XtraEditors (not served by any registry here): tool tips of
// editors, border styles and appearances applied to the WinForms controls the editors derive from.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>The tool tip text, title and icon of an editor, shown through one shared WinForms ToolTip.</summary>
    internal sealed class EditorToolTip
    {
        static ToolTip shared;

        readonly Control owner;
        string text;
        string title;
        ToolTipIconType iconType;
        SuperToolTip superTip;

        public EditorToolTip(Control owner)
        {
            this.owner = owner;
            owner.MouseEnter += Owner_MouseEnter;
        }

        static ToolTip Shared { get { return shared ?? (shared = new ToolTip { ShowAlways = true }); } }

        public string Text { get { return text; } set { text = value; Apply(); } }
        public string Title { get { return title; } set { title = value; } }
        public ToolTipIconType IconType { get { return iconType; } set { iconType = value; } }
        /// <summary>
        /// AllowHtmlText is only stored in this stub; the text goes to a plain WinForms ToolTip, so
        /// HTML tags show as literal text, unlike DevExpress tool tips, which format them when this
        /// is on.
        /// </summary>
        public DefaultBoolean AllowHtmlText { get; set; }

        string ShownText
        {
            get { return !string.IsNullOrEmpty(text) ? text : superTip != null ? superTip.Text : string.Empty; }
        }

        void Apply()
        {
            Shared.SetToolTip(owner, ShownText);
        }

        void Owner_MouseEnter(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ShownText)) return;
            Shared.ToolTipTitle = title ?? (superTip != null ? superTip.Title : null) ?? string.Empty;
            switch (iconType)
            {
                case ToolTipIconType.Error:
                case ToolTipIconType.Hand: Shared.ToolTipIcon = ToolTipIcon.Error; break;
                case ToolTipIconType.Warning:
                case ToolTipIconType.Exclamation: Shared.ToolTipIcon = ToolTipIcon.Warning; break;
                case ToolTipIconType.Information:
                case ToolTipIconType.Asterisk:
                case ToolTipIconType.Question: Shared.ToolTipIcon = ToolTipIcon.Info; break;
                default: Shared.ToolTipIcon = ToolTipIcon.None; break;
            }
        }
    }

    internal static class EditorHelper
    {
        public static BorderStyle ToBorderStyle(BorderStyles style)
        {
            switch (style)
            {
                case BorderStyles.NoBorder: return BorderStyle.None;
                case BorderStyles.Style3D:
                case BorderStyles.Default: return BorderStyle.Fixed3D;
                default: return BorderStyle.FixedSingle;
            }
        }

        /// <summary>Copies the set values of <paramref name="appearance"/> into <paramref name="control"/>.</summary>
        public static void Apply(Control control, AppearanceObject appearance)
        {
            if (appearance == null) return;
            if (appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty)
            {
                try
                {
                    control.BackColor = appearance.BackColor;
                }
                catch (ArgumentException)
                {
                    // this control cannot show a transparent background: keep an opaque one
                    control.BackColor = Color.FromArgb(255, appearance.BackColor);
                }
            }
            if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty) control.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont) control.Font = appearance.Font;
        }

        /// <summary>The style controller's appearance first, then the control's own.</summary>
        public static void Apply(Control control, StyleController styleController, AppearanceObject own)
        {
            if (styleController != null) Apply(control, styleController.Appearance);
            Apply(control, own);
        }

        public static bool ValueEquals(object a, object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;
            return a.Equals(b);
        }
    }
}
