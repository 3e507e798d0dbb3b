using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Security.Tests.WebAdmin
{
    /// <summary>
    /// Serves a copy of the 018 web root (.ci/web: nginx + fastcgi-mono-server4) on a free localhost port,
    /// once per test class, against the stand-in server.
    /// </summary>
    public sealed class WebAdminHost : IDisposable
    {
        readonly Process host;
        public readonly string Root;
        public readonly string Url;

        public WebAdminHost()
        {
            StandInServer.Ensure();
            // The event tables the reports read (the server creates them in its database).
            using (var server = new ObtaTia.UserLockLibrary.UserLockServer("."))
                server.CreateTable();
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "Security.sln")))
                repo = Path.GetDirectoryName(repo);
            Root = Path.Combine(Path.GetTempPath(), "webadmin-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(repo, "018_UserlockWebAdmin", "src"), Root);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            host = Process.Start(new ProcessStartInfo("bash", ".ci/web " + Root + " " + port) { WorkingDirectory = repo, UseShellExecute = false });
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    new Browser(this).Get("PopupTest.aspx");
                    return;
                }
                catch (WebException)
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + host.Id).WaitForExit();
            host.WaitForExit(10000);
            Directory.Delete(Root, true);
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }

    /// <summary>A browser without script: keeps the cookies, posts a page's form back with changed fields.</summary>
    public sealed class Browser
    {
        readonly WebAdminHost host;
        readonly CookieContainer cookies = new CookieContainer();

        public Browser(WebAdminHost host)
        {
            this.host = host;
        }

        /// <summary>A browser that has chosen the local server (the ULWebCook cookie).</summary>
        public static Browser OnLocalServer(WebAdminHost host)
        {
            var browser = new Browser(host);
            browser.cookies.Add(new Uri(host.Url), new Cookie("ULWebCook", "ServerName=."));
            return browser;
        }

        public string Get(string path)
        {
            return Send(path, null);
        }

        /// <summary>Posts the form of page to path, with the given fields changed (null removes one).</summary>
        public string Post(string path, string page, params string[] fields)
        {
            NameValueCollection form = Form(page);
            for (int i = 0; i + 1 < fields.Length; i += 2)
            {
                if (fields[i + 1] == null)
                    form.Remove(fields[i]);
                else
                    form[fields[i]] = fields[i + 1];
            }
            return Send(path, form);
        }

        /// <summary>The fields a browser sends for the form of page (no button).</summary>
        public static NameValueCollection Form(string page)
        {
            var form = new NameValueCollection();
            foreach (Match m in Regex.Matches(page, "<input\\b[^>]*>"))
            {
                string type = Attr(m.Value, "type") ?? "text";
                string name = Attr(m.Value, "name");
                if (name == null || type == "submit" || type == "button" || type == "image")
                    continue;
                if ((type == "checkbox" || type == "radio") && !m.Value.Contains("checked"))
                    continue;
                if (m.Value.Contains("disabled=\"disabled\""))
                    continue;
                string value = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? (type == "checkbox" || type == "radio" ? "on" : ""));
                // Check boxes of one name post each value; a repeated hidden field (the page script
                // keeps one __PREVIOUSPAGE) posts once.
                if (type == "checkbox")
                    form.Add(name, value);
                else
                    form[name] = value;
            }
            foreach (Match m in Regex.Matches(page, "<select\\b[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match option = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!option.Success)
                    option = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
                if (option.Success)
                    form[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(option.Groups[1].Value);
            }
            foreach (Match m in Regex.Matches(page, "<textarea\\b[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                form[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
            return form;
        }

        static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>The name (UniqueID) of the control whose id ends with the given server ID.</summary>
        public static string Name(string page, string id)
        {
            Match m = Regex.Match(page, "name=\"([^\"]*\\$" + Regex.Escape(id) + ")\"");
            if (!m.Success)
                throw new InvalidOperationException("No field " + id);
            return WebUtility.HtmlDecode(m.Groups[1].Value);
        }

        /// <summary>Runs the PopupInstall callback of a popup page for one row and gives its answer.</summary>
        public string Callback(string page, string param)
        {
            NameValueCollection form = Form(page);
            form["__CALLBACKID"] = "ctl00$ContentPlaceHolder2$PopupInstall1$ASPxCallback1";
            form["__CALLBACKPARAM"] = param;
            return Send("PopupInstall.aspx", form);
        }

        /// <summary>The name of the submit button showing the given text.</summary>
        public static string Button(string page, string text)
        {
            Match m = Regex.Match(page, "name=\"([^\"]+)\" id=\"[^\"]*\" value=\"" + Regex.Escape(text) + "\"");
            if (!m.Success)
                throw new InvalidOperationException("No button " + text);
            return WebUtility.HtmlDecode(m.Groups[1].Value);
        }

        /// <summary>The value of the text field with the given server ID.</summary>
        public static string Value(string page, string id)
        {
            return Form(page)[Name(page, id)];
        }

        public byte[] Download(string path, NameValueCollection form)
        {
            using (var client = new CookieClient(cookies))
            {
                try
                {
                    return form == null ? client.DownloadData(host.Url + path) : client.UploadValues(host.Url + path, form);
                }
                catch (WebException e) when (e.Response != null)
                {
                    // The error page of the application says what failed.
                    using (var reader = new StreamReader(e.Response.GetResponseStream()))
                        throw new WebException(Regex.Replace(Regex.Replace(reader.ReadToEnd(), "<(style|script).*?</\\1>", "", RegexOptions.Singleline), "<[^>]+>|\\s+", " "), e);
                }
            }
        }

        string Send(string path, NameValueCollection form)
        {
            return Encoding.UTF8.GetString(Download(path, form));
        }

        sealed class CookieClient : WebClient
        {
            readonly CookieContainer cookies;

            public CookieClient(CookieContainer cookies)
            {
                this.cookies = cookies;
                Headers["Accept-Language"] = "en-US,en;q=0.8";
            }

            protected override WebRequest GetWebRequest(Uri address)
            {
                var request = (HttpWebRequest)base.GetWebRequest(address);
                request.CookieContainer = cookies;
                return request;
            }
        }
    }
}
