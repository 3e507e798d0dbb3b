// Stand-in for the client side of the DevExpress ASP.NET controls (not served here): a small script that
// gives each control the client object its page scripts call (window[ClientInstanceName].SetText(),
// SendCallback(), ShowWindow(), DoClick() ...), written next to the control's HTML.
using System;
using System.Web;
using System.Web.UI;

namespace DevExpress.Web.ASPxClasses
{
    /// <summary>
    /// Page scripts get only the client objects these scripts build, a small part of the DevExpress
    /// client API. For example, tabs returns a click handler and registers no named object. As a
    /// result, the SetActiveTab and GetActiveTab methods that DevExpress gives its tab and page
    /// controls are not available here.
    /// </summary>
    internal static class ClientScripts
    {
        const string Key = "DevExpress.Web.ClientScripts";

        /// <summary>
        /// The combo object has no item methods such as AddItem, ClearItems or GetItemCount, and
        /// the grid object has no PerformCallback. DevExpress's client combo box and grid view
        /// offer all of these, so page calls to them fail against this stub.
        /// </summary>
        internal const string Library = @"
var dxw = window.dxw || (window.dxw = {
  el: function(id) { return document.getElementById(id); },
  fn: function(f) { if (!f) return null; if (typeof f === 'function') return f; try { return eval('(' + f + ')'); } catch (x) { return null; } },
  reg: function(name, obj) { if (name) window[name] = obj; return obj; },
  raise: function(s, f, e) { var h = dxw.fn(f); if (h) h(s, e); return e; },
  visible: function(el, v) { if (el) el.style.display = v ? '' : 'none'; },
  base: function(id) {
    return {
      id: id,
      GetMainElement: function() { return dxw.el(id); },
      SetVisible: function(v) { dxw.visible(dxw.el(id), v); },
      GetVisible: function() { var e = dxw.el(id); return !!e && e.style.display != 'none'; },
      SetEnabled: function(v) { var e = dxw.el(id); if (e) e.disabled = !v; },
      GetEnabled: function() { var e = dxw.el(id); return !!e && !e.disabled; },
      Focus: function() { var e = dxw.el(id); if (e && e.focus) e.focus(); }
    };
  },
  label: function(id) {
    var o = dxw.base(id);
    o.SetText = function(t) { var e = dxw.el(id); if (e) e.innerHTML = t; };
    o.GetText = function() { var e = dxw.el(id); return e ? e.innerHTML : ''; };
    return o;
  },
  edit: function(id) {
    var o = dxw.base(id);
    o.SetText = function(t) { var e = dxw.el(id); if (e) e.value = t; };
    o.GetText = function() { var e = dxw.el(id); return e ? e.value : ''; };
    o.SetValue = function(v) { o.SetText(v == null ? '' : v); };
    o.GetValue = function() { var t = o.GetText(); return t === '' ? null : t; };
    return o;
  },
  check: function(id) {
    var o = dxw.base(id);
    o.SetChecked = function(v) { var e = dxw.el(id); if (e) e.checked = !!v; };
    o.GetChecked = function() { var e = dxw.el(id); return !!e && e.checked; };
    o.GetValue = o.GetChecked; o.SetValue = o.SetChecked;
    return o;
  },
  combo: function(id) {
    var o = dxw.base(id);
    o.GetSelectedIndex = function() { var e = dxw.el(id); return e ? e.selectedIndex : -1; };
    o.SetSelectedIndex = function(i) { var e = dxw.el(id); if (e) e.selectedIndex = i; };
    o.GetValue = function() { var e = dxw.el(id); return e && e.selectedIndex >= 0 ? e.options[e.selectedIndex].value : null; };
    o.SetValue = function(v) { var e = dxw.el(id); if (!e) return; for (var i = 0; i < e.options.length; i++) if (e.options[i].value == v) { e.selectedIndex = i; return; } };
    o.GetText = function() { var e = dxw.el(id); return e && e.selectedIndex >= 0 ? e.options[e.selectedIndex].text : ''; };
    return o;
  },
  button: function(id) {
    var o = dxw.base(id);
    o.DoClick = function() { var e = dxw.el(id); if (e) e.click(); };
    o.SetText = function(t) { var e = dxw.el(id); if (e) { if (e.tagName == 'INPUT') e.value = t; else e.lastChild.nodeValue = t; } };
    return o;
  },
  click: function(el, name, handler) {
    var s = (name && window[name]) || el;
    var e = dxw.raise(s, handler, { processOnServer: true });
    return e.processOnServer !== false;
  },
  callback: function(id, name, send, events) {
    var o = dxw.base(id);
    o.SendCallback = function(p) {
      dxw.raise(o, events.BeginCallback, { parameter: p });
      send(p == null ? '' : String(p), function(r) {
        dxw.raise(o, events.CallbackComplete, { parameter: p, result: r });
        dxw.raise(o, events.EndCallback, {});
      }, function(m) {
        var e = dxw.raise(o, events.CallbackError, { message: m, handled: false });
        if (!e.handled) alert(m);
        dxw.raise(o, events.EndCallback, {});
      });
    };
    o.PerformCallback = o.SendCallback;
    return dxw.reg(name, o);
  },
  popup: function(id, name, count) {
    var o = dxw.base(id);
    var win = function(w) { return dxw.el(id + (w == null || w.index == null ? '' : '_W' + w.index)); };
    o.GetWindow = function(i) { return (i >= 0 && i < count) ? { index: i } : null; };
    o.GetWindowByName = function(n) { for (var i = 0; i < count; i++) { var e = dxw.el(id + '_W' + i); if (e && e.getAttribute('data-name') == n) return { index: i }; } return null; };
    o.Show = function() { dxw.visible(win(null), true); };
    o.Hide = function() { dxw.visible(win(null), false); };
    o.ShowWindow = function(w) { dxw.visible(win(w), true); };
    o.HideWindow = function(w) { dxw.visible(win(w), false); };
    o.IsVisible = function() { var e = win(null); return !!e && e.style.display != 'none'; };
    o.IsWindowVisible = function(w) { var e = win(w); return !!e && e.style.display != 'none'; };
    o.SetHeaderText = function(t) { var e = dxw.el(id + '_H'); if (e) e.innerHTML = t; };
    o.SetWindowHeaderText = function(w, t) { var e = dxw.el(id + '_W' + w.index + '_H'); if (e) e.innerHTML = t; };
    return dxw.reg(name, o);
  },
  grid: function(id, name, events) {
    var o = dxw.base(id);
    var g = dxw.el(id);
    if (g) g.addEventListener('change', function(ev) { if (ev.target.getAttribute('data-dxsel') == '1') dxw.raise(o, events.SelectionChanged, {}); });
    var boxes = function() { var r = [], e = dxw.el(id); if (!e) return r; var l = e.getElementsByTagName('input'); for (var i = 0; i < l.length; i++) if (l[i].getAttribute('data-dxsel') == '1') r.push(l[i]); return r; };
    o.SelectAllRowsOnPage = function() { var b = boxes(); for (var i = 0; i < b.length; i++) b[i].checked = true; };
    o.UnselectAllRowsOnPage = function() { var b = boxes(); for (var i = 0; i < b.length; i++) b[i].checked = false; };
    o.GetSelectedRowCount = function() { var n = 0, b = boxes(); for (var i = 0; i < b.length; i++) if (b[i].checked) n++; return n; };
    return dxw.reg(name, o);
  },
  tabs: function(id, count, field) {
    return function(i) {
      for (var k = 0; k < count; k++) {
        dxw.visible(dxw.el(id + '_C' + k), k == i);
        var t = dxw.el(id + '_T' + k); if (t) t.className = k == i ? 'dxtc-activeTab' : 'dxtc-tab';
      }
      var f = dxw.el(field); if (f) f.value = i;
      return false;
    };
  }
});
";

        /// <summary>Writes the library once per request, before the first control's own script (also where
        /// there is no page: MVC renders these controls on their own).</summary>
        internal static void EnsureLibrary(HtmlTextWriter writer)
        {
            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                if (context.Items[Key] != null)
                {
                    return;
                }
                context.Items[Key] = true;
            }
            writer.Write("<script type=\"text/javascript\">");
            writer.Write(Library);
            writer.Write("</script>");
        }

        internal static void Register(Control control, HtmlTextWriter writer, string script)
        {
            EnsureLibrary(writer);
            writer.Write("<script type=\"text/javascript\">");
            writer.Write(script);
            writer.Write("</script>");
        }

        internal static string Quote(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value ?? string.Empty, true);
        }

        internal static string InstanceName(string clientInstanceName, Control control)
        {
            return string.IsNullOrEmpty(clientInstanceName) ? control.ClientID : clientInstanceName;
        }
    }
}
