// Stand-in for DevExpress.Web.ASPxClasses (not served here): the pieces the ASPx controls share —
// client-side event holders, paddings, image properties, styles, and the content controls that popup
// windows and tab pages carry (ContentControlCollectionItem).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxClasses
{
    /// <summary>Client event handlers (JavaScript function texts) by event name.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ClientSideEvents
    {
        readonly Dictionary<string, string> handlers = new Dictionary<string, string>();

        protected string GetEventHandler(string name)
        {
            string value;
            return handlers.TryGetValue(name, out value) ? value : string.Empty;
        }

        protected void SetEventHandler(string name, string value)
        {
            handlers[name] = value ?? string.Empty;
        }

        /// <summary>The handlers that are set, as a JavaScript object literal.</summary>
        internal string ToScript()
        {
            StringBuilder sb = new StringBuilder("{");
            foreach (KeyValuePair<string, string> pair in handlers)
            {
                if (string.IsNullOrEmpty(pair.Value))
                {
                    continue;
                }
                if (sb.Length > 1)
                {
                    sb.Append(",");
                }
                sb.Append(pair.Key).Append(":").Append(ClientScripts.Quote(pair.Value));
            }
            return sb.Append("}").ToString();
        }
    }

    public class ButtonClientSideEvents : ClientSideEvents
    {
        public string Click
        {
            get { return GetEventHandler("Click"); }
            set { SetEventHandler("Click", value); }
        }

        public string GotFocus
        {
            get { return GetEventHandler("GotFocus"); }
            set { SetEventHandler("GotFocus", value); }
        }

        public string LostFocus
        {
            get { return GetEventHandler("LostFocus"); }
            set { SetEventHandler("LostFocus", value); }
        }

        public string CheckedChanged
        {
            get { return GetEventHandler("CheckedChanged"); }
            set { SetEventHandler("CheckedChanged", value); }
        }
    }

    public class EditClientSideEvents : ClientSideEvents
    {
        public string SelectedIndexChanged
        {
            get { return GetEventHandler("SelectedIndexChanged"); }
            set { SetEventHandler("SelectedIndexChanged", value); }
        }

        public string CheckedChanged
        {
            get { return GetEventHandler("CheckedChanged"); }
            set { SetEventHandler("CheckedChanged", value); }
        }
    }

    /// <summary>Paddings of a control's inner area (e.g. the focus rectangle of a button).</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Paddings
    {
        public Unit Padding { get; set; } = Unit.Empty;
        public Unit PaddingLeft { get; set; } = Unit.Empty;
        public Unit PaddingTop { get; set; } = Unit.Empty;
        public Unit PaddingRight { get; set; } = Unit.Empty;
        public Unit PaddingBottom { get; set; } = Unit.Empty;

        internal string ToCss()
        {
            StringBuilder sb = new StringBuilder();
            if (!Padding.IsEmpty) sb.Append("padding:").Append(Padding.ToString()).Append(";");
            if (!PaddingLeft.IsEmpty) sb.Append("padding-left:").Append(PaddingLeft.ToString()).Append(";");
            if (!PaddingTop.IsEmpty) sb.Append("padding-top:").Append(PaddingTop.ToString()).Append(";");
            if (!PaddingRight.IsEmpty) sb.Append("padding-right:").Append(PaddingRight.ToString()).Append(";");
            if (!PaddingBottom.IsEmpty) sb.Append("padding-bottom:").Append(PaddingBottom.ToString()).Append(";");
            return sb.ToString();
        }
    }

    /// <summary>An image shown by a control, with its variant for the disabled state.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ImageProperties
    {
        public string Url { get; set; } = string.Empty;
        public string UrlDisabled { get; set; } = string.Empty;
        public string AlternateText { get; set; } = string.Empty;
        public Unit Width { get; set; } = Unit.Empty;
        public Unit Height { get; set; } = Unit.Empty;

        internal bool IsEmpty
        {
            get { return string.IsNullOrEmpty(Url); }
        }
    }

    /// <summary>A style of one element of a control (row, header, cell, node ...).</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceStyle : TableItemStyle
    {
    }

    /// <summary>A container of controls inside a tab page, popup window or panel.</summary>
    [ToolboxItem(false)]
    public class ContentControl : Control
    {
    }

    [ParseChildren(true)]
    public class ContentControlCollection : Collection<ContentControl>
    {
        public ContentControlCollection(Control owner)
        {
        }
    }

    /// <summary>An item (popup window, tab page) that carries controls in its ContentCollection. Its
    /// Controls are those of its first content control, which the owner puts into the page's tree.</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ContentControlCollectionItem
    {
        ContentControlCollection contentCollection;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ContentControlCollection ContentCollection
        {
            get
            {
                if (contentCollection == null)
                {
                    contentCollection = new ContentControlCollection(null);
                }
                return contentCollection;
            }
        }

        public string Name { get; set; } = string.Empty;

        public bool Visible { get; set; } = true;

        /// <summary>The controls of the item's content.</summary>
        public ControlCollection Controls
        {
            get { return Content.Controls; }
        }

        internal ContentControl Content
        {
            get
            {
                if (ContentCollection.Count == 0)
                {
                    ContentCollection.Add(new ContentControl());
                }
                return ContentCollection[0];
            }
        }

        /// <summary>Finds a control by ID among the item's content controls.</summary>
        public Control FindControl(string id)
        {
            foreach (ContentControl content in ContentCollection)
            {
                Control found = content.FindControl(id);
                if (found != null)
                {
                    return found;
                }
                found = FindRecursive(content, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal static Control FindRecursive(Control parent, string id)
        {
            foreach (Control child in parent.Controls)
            {
                if (child.ID == id)
                {
                    return child;
                }
                if (!(child is INamingContainer))
                {
                    Control found = FindRecursive(child, id);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }
}
