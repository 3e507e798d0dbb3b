// Stand-in for DevExpress.Web.ASPxHiddenField (not served here): a WebForms HiddenField that holds named
// values; they travel through the form as JSON in the field's value, so values set on the server or by the
// client object (Set/Get/Contains/Remove) come back on the next postback.
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxHiddenField
{
    public class ASPxHiddenField : HiddenField
    {
        Dictionary<string, object> values;

        public string ClientInstanceName { get; set; } = string.Empty;

        Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (!string.IsNullOrEmpty(Value))
                    {
                        Dictionary<string, object> read = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(Value);
                        if (read != null)
                        {
                            values = read;
                        }
                    }
                }
                return values;
            }
        }

        void Store()
        {
            base.Value = new JavaScriptSerializer().Serialize(values);
        }

        public override string Value
        {
            get { return base.Value; }
            set
            {
                base.Value = value;
                values = null;
            }
        }

        public object this[string key]
        {
            get { return Get(key); }
            set { Set(key, value); }
        }

        public int Count
        {
            get { return Values.Count; }
        }

        public object Get(string key)
        {
            object value;
            return Values.TryGetValue(key, out value) ? value : null;
        }

        public void Set(string key, object value)
        {
            Values[key] = value;
            Store();
        }

        public void Add(string key, object value)
        {
            Set(key, value);
        }

        public bool Contains(string key)
        {
            return Values.ContainsKey(key);
        }

        public void Remove(string key)
        {
            if (Values.Remove(key))
            {
                Store();
            }
        }

        public void Clear()
        {
            Values.Clear();
            Store();
        }

        protected override bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            values = null;
            return base.LoadPostData(postDataKey, postCollection);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureID();
            base.Render(writer);
            string id = ClientScripts.Quote(ClientID);
            ClientScripts.Register(this, writer,
                "(function() { var id = " + id + "; var read = function() { var e = dxw.el(id); try { return e && e.value ? JSON.parse(e.value) : {}; } catch (x) { return {}; } };"
                + " var write = function(v) { var e = dxw.el(id); if (e) e.value = JSON.stringify(v); };"
                + " dxw.reg(" + ClientScripts.Quote(ClientScripts.InstanceName(ClientInstanceName, this)) + ", {"
                + " Get: function(k) { var v = read(); return v.hasOwnProperty(k) ? v[k] : null; },"
                + " Set: function(k, x) { var v = read(); v[k] = x; write(v); }, Add: function(k, x) { this.Set(k, x); },"
                + " Contains: function(k) { return read().hasOwnProperty(k); },"
                + " Remove: function(k) { var v = read(); delete v[k]; write(v); }, Clear: function() { write({}); } }); })();");
        }
    }
}
