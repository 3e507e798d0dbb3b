// Stand-in for DevExpress.Web.ASPxTabControl (not served here): ASPxPageControl over a WebForms MultiView —
// each TabPage's content becomes one View; it renders a strip of tab headers (Text) above the active page, and a
// click on a header posts back and makes that page active.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxTabControl
{
    public class TabPage : ContentControlCollectionItem
    {
        public TabPage()
        {
        }

        public string Text { get; set; } = string.Empty;

        public string ToolTip { get; set; } = string.Empty;
    }

    public class TabPageCollection : System.Collections.ObjectModel.Collection<TabPage>
    {
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxPageControl : MultiView, IPostBackEventHandler
    {
        readonly TabPageCollection tabPages = new TabPageCollection();
        bool viewsCreated;

        /// <summary>
        /// Never read by this stub, so no client-side object is registered under this name. In
        /// DevExpress, ClientInstanceName names the control's client object for page script.
        /// </summary>
        public string ClientInstanceName { get; set; } = string.Empty;

        public string CssClass { get; set; } = string.Empty;

        public Unit Width { get; set; } = Unit.Empty;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TabPageCollection TabPages
        {
            get { return tabPages; }
        }

        int pendingActiveIndex;

        /// <summary>The index of the shown page (kept aside until the pages have become views at Init).</summary>
        public int ActiveTabIndex
        {
            get { return viewsCreated ? ActiveViewIndex : pendingActiveIndex; }
            set
            {
                if (viewsCreated)
                {
                    ActiveViewIndex = value;
                }
                else
                {
                    pendingActiveIndex = value;
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            CreateViews();
            base.OnInit(e);
        }

        /// <summary>Turns each tab page into a View holding the page's content controls.</summary>
        void CreateViews()
        {
            if (viewsCreated)
            {
                return;
            }
            viewsCreated = true;
            foreach (TabPage page in tabPages)
            {
                View view = new View();
                foreach (ContentControl content in page.ContentCollection)
                {
                    view.Controls.Add(content);
                }
                Views.Add(view);
            }
            if (pendingActiveIndex >= 0 && pendingActiveIndex < tabPages.Count)
            {
                ActiveViewIndex = pendingActiveIndex;
            }
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            int index;
            if (int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out index)
                && index >= 0 && index < Views.Count && index != ActiveViewIndex)
            {
                ActiveViewIndex = index;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // The postback script is asked for before the page writes its form.
            if (Page != null)
            {
                Page.ClientScript.GetPostBackEventReference(this, string.Empty);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureID();
            CreateViews();
            string id = ClientID;
            int active = ActiveViewIndex;
            writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, string.IsNullOrEmpty(CssClass) ? "dxtcControl" : "dxtcControl " + CssClass);
            if (!Width.IsEmpty)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxtcTabs");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            for (int i = 0; i < tabPages.Count; i++)
            {
                if (!tabPages[i].Visible)
                {
                    continue;
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Id, id + "_T" + i.ToString(CultureInfo.InvariantCulture));
                writer.AddAttribute(HtmlTextWriterAttribute.Class, i == active ? "dxtc-activeTab" : "dxtc-tab");
                // Each header is a link that posts the page back to make its tab active.
                // DevExpress's page control switches tabs in the browser without a postback unless
                // AutoPostBack is set.
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page == null ? "#" : Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString(CultureInfo.InvariantCulture)));
                if (!string.IsNullOrEmpty(tabPages[i].ToolTip))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, tabPages[i].ToolTip);
                }
                writer.AddStyleAttribute("padding", "3px 10px");
                writer.AddStyleAttribute("margin-right", "2px");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                HttpUtility.HtmlEncode(tabPages[i].Text, writer);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxtcPage");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            base.Render(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
    }
}
