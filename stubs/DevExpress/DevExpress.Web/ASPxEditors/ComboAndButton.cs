// Stand-in for DevExpress.Web.ASPxEditors (not served here): ASPxComboBox over a DropDownList (its items are
// ListEditItems with a typed Value, kept in view state, and the posted option selects one) and ASPxButton
// over a Button (client click handler, AutoPostBack, image, client enabling).
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxEditors
{
    /// <summary>
    /// Items here carry only Text and Value, while DevExpress's ListEditItem also has members such
    /// as ImageUrl and Index.
    /// </summary>
    public class ListEditItem
    {
        public ListEditItem()
        {
        }

        public ListEditItem(string text)
        {
            Text = text;
            Value = text;
        }

        public ListEditItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; } = string.Empty;

        [TypeConverter(typeof(StringConverter))]
        public object Value { get; set; }

        /// <summary>The text of the value as it travels in the HTML option.</summary>
        internal string PostValue
        {
            get { return Value == null ? Text : Convert.ToString(Value, CultureInfo.InvariantCulture); }
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// There is IndexOfValue but no FindByValue, which DevExpress's ListEditItemCollection offers
    /// alongside FindByText.
    /// </summary>
    public class ListEditItemCollection : System.Collections.ObjectModel.Collection<ListEditItem>
    {
        public ListEditItem Add(string text)
        {
            ListEditItem item = new ListEditItem(text);
            Add(item);
            return item;
        }

        public ListEditItem Add(string text, object value)
        {
            ListEditItem item = new ListEditItem(text, value);
            Add(item);
            return item;
        }

        public ListEditItem FindByText(string text)
        {
            foreach (ListEditItem item in this)
            {
                if (item.Text == text)
                {
                    return item;
                }
            }
            return null;
        }

        public int IndexOfValue(object value)
        {
            for (int i = 0; i < Count; i++)
            {
                object itemValue = this[i].Value;
                if (Equals(itemValue, value)
                    || (value != null && itemValue != null && Convert.ToString(itemValue, CultureInfo.InvariantCulture) == Convert.ToString(value, CultureInfo.InvariantCulture)))
                {
                    return i;
                }
            }
            return -1;
        }
    }

    /// <summary>Reads type names written in markup (ValueType="System.Int32").</summary>
    public class ValueTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string name = value as string;
            if (name != null)
            {
                return string.IsNullOrEmpty(name) ? null : Type.GetType(name, true);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                Type type = value as Type;
                return type == null ? string.Empty : type.FullName;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>A drop-down list of ListEditItems: rendered as a select whose options carry the items'
    /// values; the posted option selects its item (SelectedIndexChanged follows, and AutoPostBack posts on
    /// change). Items and selection live in view state. Built on DataBoundControl (DataSourceID/TextField/
    /// ValueField fill the items) rather than DropDownList, whose Items are of another type.</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxComboBox : DataBoundControl, IPostBackDataHandler
    {
        readonly ListEditItemCollection items = new ListEditItemCollection();
        EditClientSideEvents clientSideEvents;
        int selectedIndex = -1;

        public string ClientInstanceName { get; set; } = string.Empty;

        public bool ClientVisible
        {
            get { return (bool)(ViewState["ClientVisible"] ?? true); }
            set { ViewState["ClientVisible"] = value; }
        }

        public bool ClientEnabled
        {
            get { return (bool)(ViewState["ClientEnabled"] ?? true); }
            set { ViewState["ClientEnabled"] = value; }
        }

        public bool AutoPostBack
        {
            get { return (bool)(ViewState["AutoPostBack"] ?? false); }
            set { ViewState["AutoPostBack"] = value; }
        }

        /// <summary>The type that values written in markup are converted to.</summary>
        [TypeConverter(typeof(ValueTypeConverter))]
        public Type ValueType { get; set; }

        public string TextField { get; set; } = string.Empty;
        public string ValueField { get; set; } = string.Empty;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public EditClientSideEvents ClientSideEvents
        {
            get { return clientSideEvents ?? (clientSideEvents = new EditClientSideEvents()); }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ListEditItemCollection Items
        {
            get { return items; }
        }

        /// <summary>The index of the selected item, -1 for none (markup may set it before the items are added).</summary>
        public int SelectedIndex
        {
            get { return selectedIndex < 0 || selectedIndex >= items.Count ? -1 : selectedIndex; }
            set { selectedIndex = value < -1 ? -1 : value; }
        }

        public ListEditItem SelectedItem
        {
            get
            {
                int index = SelectedIndex;
                return index < 0 ? null : items[index];
            }
            set { SelectedIndex = value == null ? -1 : items.IndexOf(value); }
        }

        /// <summary>The value of the selected item; setting it selects the first item with that value.</summary>
        [Bindable(true, BindingDirection.TwoWay)]
        public object Value
        {
            get
            {
                ListEditItem item = SelectedItem;
                return item == null ? null : item.Value;
            }
            set { SelectedIndex = value == null ? -1 : items.IndexOfValue(value); }
        }

        /// <summary>The text of the selected item; setting it selects the first item with that text.</summary>
        public string Text
        {
            get
            {
                ListEditItem item = SelectedItem;
                return item == null ? string.Empty : item.Text;
            }
            set
            {
                ListEditItem item = items.FindByText(value);
                SelectedIndex = item == null ? -1 : items.IndexOf(item);
            }
        }

        public event EventHandler SelectedIndexChanged;

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, e);
            }
        }

        /// <summary>
        /// The control renders as a native HTML select, so the browser's own drop-down stands in
        /// for DevExpress's combo box. DevExpress renders that editor as a text input with its own
        /// drop-down window, so typing into the box and filtering the list are not available in
        /// this stub.
        /// </summary>
        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Select; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ConvertMarkupValues();
        }

        void ConvertMarkupValues()
        {
            if (ValueType == null || ValueType == typeof(string))
            {
                return;
            }
            TypeConverter converter = TypeDescriptor.GetConverter(ValueType);
            foreach (ListEditItem item in items)
            {
                if (item.Value is string)
                {
                    item.Value = converter.ConvertFromInvariantString((string)item.Value);
                }
            }
        }

        protected override void PerformDataBinding(IEnumerable dataSource)
        {
            if (dataSource == null)
            {
                return;
            }
            items.Clear();
            foreach (object row in dataSource)
            {
                string text = string.IsNullOrEmpty(TextField) ? Convert.ToString(row, CultureInfo.CurrentCulture) : DataBinder.GetPropertyValue(row, TextField, null);
                object value = string.IsNullOrEmpty(ValueField) ? text : DataBinder.GetPropertyValue(row, ValueField);
                items.Add(text, value);
            }
        }

        protected override object SaveViewState()
        {
            object[] texts = new object[items.Count];
            object[] values = new object[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                texts[i] = items[i].Text;
                values[i] = items[i].Value;
            }
            return new object[] { base.SaveViewState(), texts, values, selectedIndex };
        }

        protected override void LoadViewState(object savedState)
        {
            object[] state = savedState as object[];
            if (state == null || state.Length != 4)
            {
                base.LoadViewState(savedState);
                return;
            }
            base.LoadViewState(state[0]);
            object[] texts = (object[])state[1];
            object[] values = (object[])state[2];
            items.Clear();
            for (int i = 0; i < texts.Length; i++)
            {
                items.Add((string)texts[i], values[i]);
            }
            selectedIndex = (int)state[3];
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || !IsEnabled)
            {
                return false;
            }
            int index = -1;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].PostValue == posted)
                {
                    index = i;
                    break;
                }
            }
            if (index == SelectedIndex)
            {
                return false;
            }
            SelectedIndex = index;
            return true;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (AutoPostBack && Page != null)
            {
                Page.ClientScript.GetPostBackEventReference(this, string.Empty);
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (!ClientVisible)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (!ClientEnabled || !IsEnabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            }
            string change = string.Empty;
            if (!string.IsNullOrEmpty(ClientSideEvents.SelectedIndexChanged))
            {
                change = "dxw.raise(window[" + ClientScripts.Quote(ClientScripts.InstanceName(ClientInstanceName, this)) + "], "
                    + ClientScripts.Quote(ClientSideEvents.SelectedIndexChanged) + ", {});";
            }
            if (AutoPostBack && Page != null)
            {
                change += Page.ClientScript.GetPostBackEventReference(this, string.Empty) + ";";
            }
            if (change.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Onchange, change);
            }
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int selected = SelectedIndex;
            if (selected < 0)
            {
                // Without an item selected the list starts on an empty choice, which posts back as "no item".
                writer.AddAttribute(HtmlTextWriterAttribute.Value, string.Empty);
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.RenderEndTag();
            }
            for (int i = 0; i < items.Count; i++)
            {
                if (i == selected)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Value, items[i].PostValue);
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                HttpUtility.HtmlEncode(items[i].Text, writer);
                writer.RenderEndTag();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureID();
            base.Render(writer);
            EditorRender.Register(this, writer, ClientInstanceName, "combo");
        }
    }

    /// <summary>A button: the client Click handler runs first (it may clear e.processOnServer); with
    /// AutoPostBack it then posts back and raises Click/Command on the server.</summary>
    public class ASPxButton : Button
    {
        ButtonClientSideEvents clientSideEvents;
        readonly ImageProperties image = new ImageProperties();
        readonly Paddings focusRectPaddings = new Paddings();

        public string ClientInstanceName { get; set; } = string.Empty;

        public bool ClientVisible
        {
            get { return (bool)(ViewState["ClientVisible"] ?? true); }
            set { ViewState["ClientVisible"] = value; }
        }

        public bool ClientEnabled
        {
            get { return (bool)(ViewState["ClientEnabled"] ?? true); }
            set { ViewState["ClientEnabled"] = value; }
        }

        public bool AutoPostBack
        {
            get { return (bool)(ViewState["AutoPostBack"] ?? true); }
            set { ViewState["AutoPostBack"] = value; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonClientSideEvents ClientSideEvents
        {
            get { return clientSideEvents ?? (clientSideEvents = new ButtonClientSideEvents()); }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImageProperties Image
        {
            get { return image; }
        }

        public string ImageUrl
        {
            get { return image.Url; }
            set { image.Url = value; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Paddings FocusRectPaddings
        {
            get { return focusRectPaddings; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (AutoPostBack && !UseSubmitBehavior && Page != null)
            {
                Page.ClientScript.GetPostBackEventReference(this, string.Empty);
            }
        }

        string ClickScript()
        {
            string name = ClientScripts.InstanceName(ClientInstanceName, this);
            string script = string.Empty;
            if (!string.IsNullOrEmpty(ClientSideEvents.Click))
            {
                script = "if (!dxw.click(this, " + ClientScripts.Quote(name) + ", " + ClientScripts.Quote(ClientSideEvents.Click) + ")) return false; ";
            }
            if (!AutoPostBack)
            {
                return script + "return false;";
            }
            if (Page != null && (!UseSubmitBehavior || !string.IsNullOrEmpty(PostBackUrl) || CausesValidation && Page.GetValidators(ValidationGroup).Count > 0))
            {
                PostBackOptions options = GetPostBackOptions();
                options.ClientSubmit = !UseSubmitBehavior;
                script += Page.ClientScript.GetPostBackEventReference(options, false) + ";";
                if (!UseSubmitBehavior)
                {
                    script += " return false;";
                }
            }
            return script;
        }

        /// <summary>
        /// The button renders as a single plain input of type submit or button, or as a button
        /// element holding an img when Image is set. DevExpress's ASPxButton instead renders its
        /// own styled markup around the control, so CSS or scripts that expect that structure find
        /// only this one element.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            EnsureID();
            if (Page != null && AutoPostBack)
            {
                Page.ClientScript.RegisterForEventValidation(UniqueID);
            }
            bool enabled = IsEnabled && ClientEnabled;
            string style = focusRectPaddings.ToCss();
            if (!ClientVisible)
            {
                style += "display:none;";
            }
            foreach (string key in Style.Keys)
            {
                style += key + ":" + Style[key] + ";";
            }
            string type = UseSubmitBehavior && AutoPostBack ? "submit" : "button";
            bool hasImage = !image.IsEmpty;

            writer.AddAttribute(HtmlTextWriterAttribute.Type, type);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, string.IsNullOrEmpty(CssClass) ? "dxbButton" : "dxbButton " + CssClass);
            if (style.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, style);
            }
            if (!Width.IsEmpty)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
            }
            if (!string.IsNullOrEmpty(ToolTip))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
            }
            if (!enabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            }
            string click = ClickScript();
            if (click.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, click);
            }
            if (!string.IsNullOrEmpty(ClientSideEvents.LostFocus))
            {
                writer.AddAttribute("onblur", "dxw.raise(window[" + ClientScripts.Quote(ClientScripts.InstanceName(ClientInstanceName, this)) + "] || this, "
                    + ClientScripts.Quote(ClientSideEvents.LostFocus) + ", {});");
            }
            if (!string.IsNullOrEmpty(ClientSideEvents.GotFocus))
            {
                writer.AddAttribute("onfocus", "dxw.raise(window[" + ClientScripts.Quote(ClientScripts.InstanceName(ClientInstanceName, this)) + "] || this, "
                    + ClientScripts.Quote(ClientSideEvents.GotFocus) + ", {});");
            }
            foreach (string key in Attributes.Keys)
            {
                writer.AddAttribute(key, Attributes[key]);
            }
            if (hasImage)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Button);
                string url = !enabled && !string.IsNullOrEmpty(image.UrlDisabled) ? image.UrlDisabled : image.Url;
                writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(url));
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, image.AlternateText);
                writer.AddStyleAttribute(HtmlTextWriterStyle.VerticalAlign, "middle");
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
                if (!string.IsNullOrEmpty(Text))
                {
                    writer.Write("&nbsp;");
                }
                HttpUtility.HtmlEncode(Text, writer);
                writer.RenderEndTag();
            }
            else
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
            EditorRender.Register(this, writer, ClientInstanceName, "button");
        }
    }
}
