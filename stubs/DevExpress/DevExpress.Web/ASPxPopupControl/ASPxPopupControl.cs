// Stand-in for DevExpress.Web.ASPxPopupControl (not served here): a Panel whose content (its own
// ContentCollection and that of each of its Windows) is put into the page's control tree, rendered as
// floating boxes with a header and a close button, shown at page load when ShowOnPageLoad is set, and
// shown/hidden by its client object (Show, Hide, ShowWindow(GetWindow(i)) ...).
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxPopupControl
{
    [ToolboxItem(false)]
    public class PopupControlContentControl : ContentControl
    {
    }

    public class PopupWindow : ContentControlCollectionItem
    {
        public PopupWindow()
        {
        }

        public string HeaderText { get; set; } = string.Empty;

        /// <summary>The window's plain content text, shown when it has no content controls.</summary>
        public string Text { get; set; } = string.Empty;

        public bool ShowOnPageLoad { get; set; }

        public bool ShowHeader { get; set; } = true;
    }

    public class PopupWindowCollection : System.Collections.ObjectModel.Collection<PopupWindow>
    {
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxPopupControl : Panel, INamingContainer
    {
        readonly PopupWindowCollection windows = new PopupWindowCollection();
        ContentControlCollection contentCollection;
        bool contentAdded;

        public string ClientInstanceName { get; set; } = string.Empty;

        public string HeaderText { get; set; } = string.Empty;

        public bool ShowOnPageLoad { get; set; }

        public bool ShowHeader { get; set; } = true;

        public bool ShowCloseButton { get; set; } = true;

        /// <summary>
        /// Modal is stored but never read in this stub, so no overlay covers the page. In
        /// DevExpress, a modal popup blocks the rest of the page while it is shown.
        /// </summary>
        public bool Modal { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PopupWindowCollection Windows
        {
            get { return windows; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ContentControlCollection ContentCollection
        {
            get { return contentCollection ?? (contentCollection = new ContentControlCollection(this)); }
        }

        protected override void OnInit(EventArgs e)
        {
            AddContent();
            base.OnInit(e);
        }

        /// <summary>Puts the content controls of the popup and of its windows into the control tree, so that
        /// their controls take part in the page's life cycle (post data, events, view state).</summary>
        void AddContent()
        {
            if (contentAdded)
            {
                return;
            }
            contentAdded = true;
            foreach (ContentControl content in ContentCollection)
            {
                Controls.Add(content);
            }
            foreach (PopupWindow window in windows)
            {
                foreach (ContentControl content in window.ContentCollection)
                {
                    Controls.Add(content);
                }
            }
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            AddContent();
        }

        void RenderBox(HtmlTextWriter writer, string id, string name, string header, bool showHeader, bool visible, ContentControlCollection content, string text)
        {
            string position = "position:fixed;z-index:10000;background:#fff;border:1px solid #8a8a8a;box-shadow:0 2px 8px rgba(0,0,0,.3);min-width:200px;";
            position += "left:50%;top:30%;transform:translate(-50%,-30%);";
            if (!Width.IsEmpty) position += "width:" + Width.ToString() + ";";
            if (!Height.IsEmpty) position += "height:" + Height.ToString() + ";";
            if (!visible) position += "display:none;";
            writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, string.IsNullOrEmpty(CssClass) ? "dxpcPopup" : "dxpcPopup " + CssClass);
            if (!string.IsNullOrEmpty(name))
            {
                writer.AddAttribute("data-name", name);
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Style, position);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (showHeader && ShowHeader)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxpcHeader");
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "padding:4px 6px;background:#e8ecef;border-bottom:1px solid #c0c4c8;font-weight:bold;");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                if (ShowCloseButton)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "float:right;text-decoration:none;");
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "dxw.visible(dxw.el(" + ClientScripts.Quote(id) + "), false); return false;");
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.Write("&times;");
                    writer.RenderEndTag();
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Id, id + "_H");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                // The header text is written as is in this stub. DevExpress controls have
                // EncodeHtml set to true by default and HTML-encode the header.
                writer.Write(header);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxpcContent");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "padding:8px;");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (content.Count == 0)
            {
                writer.Write(text);
            }
            foreach (ContentControl control in content)
            {
                control.RenderControl(writer);
            }
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureID();
            EnsureChildControls();
            RenderBox(writer, ClientID, string.Empty, HeaderText, true, ShowOnPageLoad, ContentCollection, string.Empty);
            for (int i = 0; i < windows.Count; i++)
            {
                PopupWindow window = windows[i];
                if (!window.Visible)
                {
                    continue;
                }
                RenderBox(writer, ClientID + "_W" + i, window.Name, window.HeaderText, window.ShowHeader, window.ShowOnPageLoad, window.ContentCollection, HttpUtility.HtmlEncode(window.Text));
            }
            ClientScripts.Register(this, writer,
                "dxw.popup(" + ClientScripts.Quote(ClientID) + ", " + ClientScripts.Quote(ClientScripts.InstanceName(ClientInstanceName, this)) + ", " + windows.Count + ");");
        }
    }
}
