// Stand-in for DevExpress.Web.ASPxEditors (not served here): each editor derives from the WebForms control
// with the same job (ASPxTextBox/ASPxMemo/ASPxSpinEdit/ASPxDateEdit/ASPxButtonEdit -> TextBox, ASPxLabel ->
// Label, ASPxCheckBox -> CheckBox, ASPxRadioButton -> RadioButton, ASPxComboBox -> DropDownList, ASPxButton
// -> Button, ASPxImage -> Image), renders its value as HTML, posts it back through the form, and gets the
// client object its page scripts call (SetText, GetValue, DoClick ...).
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxEditors
{
    internal static class EditorRender
    {
        internal static void Hide(WebControl control, bool clientVisible)
        {
            if (!clientVisible)
            {
                control.Style["display"] = "none";
            }
        }

        internal static void Register(Control control, HtmlTextWriter writer, string clientInstanceName, string kind)
        {
            if (!control.Visible)
            {
                return;
            }
            string name = ClientScripts.InstanceName(clientInstanceName, control);
            ClientScripts.Register(control, writer,
                "dxw.reg(" + ClientScripts.Quote(name) + ", dxw." + kind + "(" + ClientScripts.Quote(control.ClientID) + "));");
        }
    }

    public class ASPxTextBox : TextBox
    {
        EditClientSideEvents clientSideEvents;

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

        /// <summary>Text shown greyed while the editor is empty.</summary>
        public string NullText { get; set; } = string.Empty;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public EditClientSideEvents ClientSideEvents
        {
            get { return clientSideEvents ?? (clientSideEvents = new EditClientSideEvents()); }
        }

        /// <summary>The edited value: null while the text is empty.</summary>
        [Bindable(true, BindingDirection.TwoWay)]
        public virtual object Value
        {
            get { return string.IsNullOrEmpty(Text) ? null : Text; }
            set { Text = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            EditorRender.Hide(this, ClientVisible);
            if (!ClientEnabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            }
            if (!string.IsNullOrEmpty(NullText))
            {
                writer.AddAttribute("placeholder", NullText);
            }
            base.AddAttributesToRender(writer);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureID();
            base.Render(writer);
            EditorRender.Register(this, writer, ClientInstanceName, "edit");
        }
    }

    public class ASPxMemo : ASPxTextBox
    {
        public ASPxMemo()
        {
            TextMode = TextBoxMode.MultiLine;
        }

        /// <summary>The text goes into the text area as it is: the writer's indentation would post back
        /// as part of it.</summary>
        protected override void Render(HtmlTextWriter writer)
        {
            int indent = writer.Indent;
            writer.Indent = 0;
            base.Render(writer);
            writer.Indent = indent;
        }
    }

    public enum SpinEditNumberType { Float, Integer }

    /// <summary>A numeric editor: the posted text is read as a number and kept inside MinValue..MaxValue.</summary>
    public class ASPxSpinEdit : ASPxTextBox
    {
        public decimal MinValue
        {
            get { return (decimal)(ViewState["MinValue"] ?? 0m); }
            set { ViewState["MinValue"] = value; }
        }

        public decimal MaxValue
        {
            get { return (decimal)(ViewState["MaxValue"] ?? 0m); }
            set { ViewState["MaxValue"] = value; }
        }

        public SpinEditNumberType NumberType { get; set; } = SpinEditNumberType.Float;

        public decimal Number
        {
            get
            {
                object value = Value;
                return value == null ? 0m : (decimal)value;
            }
            set { Value = value; }
        }

        /// <summary>The number (a decimal), or null while the editor is empty.</summary>
        public override object Value
        {
            get
            {
                decimal number;
                if (string.IsNullOrEmpty(Text) || !decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
                {
                    return null;
                }
                return Limit(number);
            }
            set
            {
                if (value == null || value == DBNull.Value || (value is string && (string)value == string.Empty))
                {
                    Text = string.Empty;
                    return;
                }
                decimal number = Limit(Convert.ToDecimal(value, CultureInfo.CurrentCulture));
                Text = number.ToString(NumberType == SpinEditNumberType.Integer ? "0" : "G", CultureInfo.CurrentCulture);
            }
        }

        decimal Limit(decimal number)
        {
            if (NumberType == SpinEditNumberType.Integer)
            {
                number = decimal.Truncate(number);
            }
            if (MinValue != 0m || MaxValue != 0m)
            {
                if (number < MinValue) number = MinValue;
                if (number > MaxValue) number = MaxValue;
            }
            return number;
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (MinValue != 0m || MaxValue != 0m)
            {
                writer.AddAttribute("min", MinValue.ToString(CultureInfo.InvariantCulture));
                writer.AddAttribute("max", MaxValue.ToString(CultureInfo.InvariantCulture));
            }
            base.AddAttributesToRender(writer);
        }
    }

    /// <summary>A date editor; Text holds the date in EditFormatString (the short date pattern by default).</summary>
    public class ASPxDateEdit : ASPxTextBox
    {
        public string EditFormatString { get; set; } = string.Empty;

        string Format
        {
            get { return string.IsNullOrEmpty(EditFormatString) ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern : EditFormatString; }
        }

        /// <summary>The date, or DateTime.MinValue while empty or unreadable.</summary>
        public DateTime Date
        {
            get
            {
                DateTime date;
                if (!string.IsNullOrEmpty(Text)
                    && (DateTime.TryParseExact(Text, Format, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
                        || DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)))
                {
                    return date;
                }
                return DateTime.MinValue;
            }
            set { Text = value == DateTime.MinValue ? string.Empty : value.ToString(Format, CultureInfo.CurrentCulture); }
        }

        public override object Value
        {
            get
            {
                DateTime date = Date;
                return date == DateTime.MinValue ? (object)null : date;
            }
            set
            {
                if (value == null || value == DBNull.Value)
                {
                    Text = string.Empty;
                }
                else if (value is DateTime)
                {
                    Date = (DateTime)value;
                }
                else
                {
                    Text = Convert.ToString(value, CultureInfo.CurrentCulture);
                }
            }
        }
    }

    /// <summary>A button shown beside the text of an ASPxButtonEdit.</summary>
    public class EditButton
    {
        public EditButton()
        {
        }

        public string Text { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
    }

    public class EditButtonCollection : System.Collections.ObjectModel.Collection<EditButton>
    {
    }

    public class ButtonEditClickEventArgs : EventArgs
    {
        /// <summary>
        /// The button index passed in is ignored and kept nowhere, so a ButtonClick handler cannot
        /// tell which button was pressed, unlike DevExpress, whose event arguments expose it as
        /// ButtonIndex.
        /// </summary>
        public ButtonEditClickEventArgs(int buttonIndex)
        {
        }
    }

    public delegate void ButtonEditClickEventHandler(object source, ButtonEditClickEventArgs e);

    /// <summary>A text box followed by buttons; a pressed button posts back and raises ButtonClick with its
    /// index after the text has been loaded.</summary>
    [ParseChildren(true)]
    public class ASPxButtonEdit : ASPxTextBox
    {
        readonly EditButtonCollection buttons = new EditButtonCollection();
        int clickedButton = -1;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public EditButtonCollection Buttons
        {
            get { return buttons; }
        }

        public event ButtonEditClickEventHandler ButtonClick;

        protected virtual void OnButtonClick(ButtonEditClickEventArgs e)
        {
            if (ButtonClick != null)
            {
                ButtonClick(this, e);
            }
        }

        string ButtonName(int index)
        {
            return UniqueID + "$B" + index.ToString(CultureInfo.InvariantCulture);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
            {
                Page.RegisterRequiresPostBack(this);
            }
        }

        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            bool changed = postCollection[postDataKey] != null && base.LoadPostData(postDataKey, postCollection);
            for (int i = 0; i < buttons.Count; i++)
            {
                if (postCollection[ButtonName(i)] != null)
                {
                    clickedButton = i;
                    return true;
                }
            }
            return changed;
        }

        protected override void RaisePostDataChangedEvent()
        {
            if (clickedButton >= 0)
            {
                int index = clickedButton;
                clickedButton = -1;
                OnButtonClick(new ButtonEditClickEventArgs(index));
                return;
            }
            base.RaisePostDataChangedEvent();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxeButtonEdit");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            base.Render(writer);
            for (int i = 0; i < buttons.Count; i++)
            {
                EditButton button = buttons[i];
                if (!button.Visible)
                {
                    continue;
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
                writer.AddAttribute(HtmlTextWriterAttribute.Name, ButtonName(i));
                writer.AddAttribute(HtmlTextWriterAttribute.Value, string.IsNullOrEmpty(button.Text) ? "..." : button.Text);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxeButton");
                if (!Enabled || !ClientEnabled)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    public class ASPxLabel : Label
    {
        public string ClientInstanceName { get; set; } = string.Empty;

        public bool ClientVisible
        {
            get { return (bool)(ViewState["ClientVisible"] ?? true); }
            set { ViewState["ClientVisible"] = value; }
        }

        /// <summary>Whether Text is written HTML-encoded.</summary>
        public bool EncodeHtml { get; set; } = true;

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            EditorRender.Hide(this, ClientVisible);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (HasControls())
            {
                base.RenderContents(writer);
            }
            else
            {
                writer.Write(EncodeHtml ? System.Web.HttpUtility.HtmlEncode(Text) : Text);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The client object needs an element with an id even when the label has no ID of its own.
            EnsureID();
            base.Render(writer);
            EditorRender.Register(this, writer, ClientInstanceName, "label");
        }
    }

    public class ASPxCheckBox : CheckBox
    {
        ButtonClientSideEvents clientSideEvents;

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

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonClientSideEvents ClientSideEvents
        {
            get { return clientSideEvents ?? (clientSideEvents = new ButtonClientSideEvents()); }
        }

        /// <summary>The checked state as a value (a bool).</summary>
        [Bindable(true, BindingDirection.TwoWay)]
        public object Value
        {
            get { return Checked; }
            set { Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value, CultureInfo.CurrentCulture); }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!ClientVisible)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            }
            if (!ClientEnabled)
            {
                InputAttributes["disabled"] = "disabled";
            }
            if (!string.IsNullOrEmpty(ClientSideEvents.CheckedChanged))
            {
                InputAttributes["onclick"] = "dxw.raise(window[" + ClientScripts.Quote(ClientScripts.InstanceName(ClientInstanceName, this)) + "], "
                    + ClientScripts.Quote(ClientSideEvents.CheckedChanged) + ", {});";
            }
            EnsureID();
            base.Render(writer);
            EditorRender.Register(this, writer, ClientInstanceName, "check");
        }
    }

    public class ASPxRadioButton : RadioButton
    {
        public string ClientInstanceName { get; set; } = string.Empty;

        public bool ClientVisible
        {
            get { return (bool)(ViewState["ClientVisible"] ?? true); }
            set { ViewState["ClientVisible"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!ClientVisible)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            }
            EnsureID();
            base.Render(writer);
            EditorRender.Register(this, writer, ClientInstanceName, "check");
        }
    }

    public class ASPxImage : Image
    {
        public string ClientInstanceName { get; set; } = string.Empty;

        public bool ClientVisible
        {
            get { return (bool)(ViewState["ClientVisible"] ?? true); }
            set { ViewState["ClientVisible"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            EditorRender.Hide(this, ClientVisible);
            base.AddAttributesToRender(writer);
        }
    }
}
