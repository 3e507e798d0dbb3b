/*
 * Checks the web page end to end: it copies the site source to a temporary directory, turns on
 * DisplayUserNames in its Web.config and serves it through the repository's .ci/web script on a
 * free loopback port. The HTML is then compared with what a library UserLockServer object reports
 * for '.'. Request sends a German Accept-Language header on every call. Post rebuilds the form
 * postback from the hidden inputs of the previous page, so each response feeds the next request.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using ObtaTia.UserLockLibrary;
using Xunit;

namespace Security.Tests.SysLocatorPageTests
{
    /// <summary>
    /// Serves the 017 web root (.ci/web: nginx + fastcgi-mono-server4) with DisplayUserNames on and
    /// DisplayOU off, and reads the page against the stand-in server: counts, computers with their
    /// status icon, the columns, the culture of Accept-Language, paging and the refresh postback.
    /// </summary>
    public class SysLocatorPageTests
    {
        [Fact]
        public void Page_ShowsTheComputersOfTheServer_PagesAndRefreshes()
        {
            StandInServer.Ensure();
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "Security.sln")))
                repo = Path.GetDirectoryName(repo);
            string root = Path.Combine(Path.GetTempPath(), "syslocator-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(repo, "017_UserLockSysLocator", "src"), root);
            string config = Path.Combine(root, "Web.config");
            // Only a DisplayUserNames value that reads False is switched; the captured prefix
            // keeps the surrounding XML, and a file already set to True is written back unchanged.
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "(\"DisplayUserNames\" serializeAs=\"String\">\\s*<value>)False", "${1}True"));

            // Binding to port 0 yields a free port number; the listener is stopped so the web
            // script can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var host = Process.Start(new ProcessStartInfo("bash", ".ci/web " + root + " " + port) { WorkingDirectory = repo, UseShellExecute = false });
            try
            {
                string url = "http://127.0.0.1:" + port + "/";
                string page = null;
                // Polls once a second for up to 120 attempts while the host starts, because a
                // refused connection surfaces as WebException; if all attempts fail, page stays
                // null and the first assertion fails.
                for (int i = 0; i < 120 && page == null; i++)
                {
                    try { page = Request(url, null); }
                    catch (WebException) { System.Threading.Thread.Sleep(1000); }
                }

                List<ReportedMachine> machines = new UserLockServer(".").ReportedMachinesSimpleEx;
                Assert.Contains("Computers: " + machines.Count, page);
                Assert.Contains("Online computers: " + machines.Count(m => m.Available), page);
                Assert.Contains("Sessions: " + machines.Sum(m => m.SessionCount), page);
                foreach (ReportedMachine m in machines.Take(10))
                {
                    // Icon 2 means unavailable, 1 available with no sessions, and 3 available with
                    // sessions; an available machine with 4 sessions expects status_icon_3.
                    int icon = !m.Available ? 2 : m.SessionCount == 0 ? 1 : 3;
                    Assert.Contains("status_icon_" + icon + ".png\" align=\"left\" style=\"margin-right:5px\" />" + m.MachineName + "<", page);
                }
                Assert.Contains(">Last user<", page);
                Assert.DoesNotContain(">Organizational Unit<", page);
                // A dd.MM.yyyy date followed by a space is expected because Accept-Language
                // selects the German culture.
                Assert.Matches(@"<td>\d\d\.\d\d\.\d{4} ", page);

                // A page size of 5 shows machines 1-5; PAGE|1 on the grid is the zero-based second
                // page, machines 6-10; the Refresh post must keep that page.
                page = Post(url, page, "MachinesPerPage", "", "5");
                Assert.Equal(machines.Take(5).Select(m => m.MachineName), Names(page));
                page = Post(url, page, "ASPxGridViewMachines", "PAGE|1", "5");
                Assert.Equal(machines.Skip(5).Take(5).Select(m => m.MachineName), Names(page));
                page = Post(url, page, null, null, "5");
                Assert.Equal(machines.Skip(5).Take(5).Select(m => m.MachineName), Names(page));
            }
            finally
            {
                // Sends SIGTERM to the bash host, waits up to ten seconds for it to exit, then
                // deletes the copied site.
                Process.Start("kill", "-TERM " + host.Id).WaitForExit();
                host.WaitForExit(10000);
                Directory.Delete(root, true);
            }
        }

        static IEnumerable<string> Names(string page)
        {
            // Names are the text between the icon tag's end and the next '<', in page order, the
            // same anchor the icon assertion uses.
            return Regex.Matches(page, "margin-right:5px\" />([^<]+)<").Cast<Match>().Select(m => m.Groups[1].Value);
        }

        /// <summary>Posts the form back: an event of a control, or (target null) the refresh button.</summary>
        static string Post(string url, string page, string target, string argument, string perPage)
        {
            var form = new NameValueCollection();
            // Copies every hidden input, such as view state, with its value HTML-decoded; the
            // pattern requires name, id and value to appear in that order.
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            // The page size is sent on every post, so it holds across postbacks.
            form["MachinesPerPage"] = perPage;
            if (target != null)
            {
                form["__EVENTTARGET"] = target;
                form["__EVENTARGUMENT"] = argument;
            }
            else
                form["ASPxButtonRefresh"] = "Refresh";
            return Request(url + "Default.aspx", form);
        }

        static string Request(string url, NameValueCollection form)
        {
            using (var client = new WebClient())
            {
                client.Headers["Accept-Language"] = "de-DE,de;q=0.8";
                // GET uses DownloadString; a form is posted URL-encoded by UploadValues, and the
                // response bytes are decoded as UTF-8.
                return form == null ? client.DownloadString(url) : System.Text.Encoding.UTF8.GetString(client.UploadValues(url, form));
            }
        }

        /// <summary>
        /// Copies the files, then recurses into each subdirectory; File.Copy throws on an existing
        /// file, and the GUID-named target starts empty.
        /// </summary>
        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
