using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using ObtaTia.UserLockLibrary;
using Xunit;

namespace Security.Tests.MvcAdminTests
{
    /// <summary>
    /// Serves the MVC web console (015_ObtaTia/src, built into its bin/) with .ci/web on a free
    /// localhost port, against the stand-in server, once for all the tests of the class.
    /// </summary>
    public class MvcAdminHost : IDisposable
    {
        /// <summary>
        /// The bash process that runs the site; Dispose signals it by its process id.
        /// </summary>
        readonly Process _Host;
        /// <summary>
        /// Chosen once in the constructor and put into the base address of every client.
        /// </summary>
        readonly int _Port;

        public MvcAdminHost()
        {
            StandInServer.Ensure();
            // The event tables the history pages read (the server creates them in its database).
            using (var server = new UserLockServer("."))
                server.CreateTable();
            // Walks up from the test output folder to the folder holding Security.sln; both the
            // .ci/web script and the site folder are given relative to it.
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "Security.sln")))
                repo = Path.GetDirectoryName(repo);
            // Binding port 0 lets the operating system pick a free loopback port. The listener is
            // stopped at once so the site can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Runs .ci/web with the site folder and the port as arguments, from the repository
            // root so the relative paths resolve.
            _Host = Process.Start(new ProcessStartInfo("bash", ".ci/web 015_ObtaTia/src " + _Port) { WorkingDirectory = repo, UseShellExecute = false });
            // The first request starts the application and compiles the layout.
            using (var client = NewClient())
            {
                // Polls once a second for up to 120 tries, and the constructor returns on the
                // first 200 from Home/ServerConnection. If none comes, the loop just ends and the
                // tests then fail on their own requests.
                for (int i = 0; i < 120; i++)
                {
                    try
                    {
                        // A refused connection while the site is still starting surfaces through
                        // .Result as an AggregateException, which is swallowed so polling goes on.
                        if (client.GetAsync("Home/ServerConnection").Result.StatusCode == HttpStatusCode.OK)
                            return;
                    }
                    catch (AggregateException) { }
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        /// <summary>A browser of its own (cookies: session, server choice) on a desktop.</summary>
        public MvcClient NewClient()
        {
            // Each call builds a fresh client with its own cookie container, so two clients act as
            // two independent browser sessions.
            return new MvcClient(new Uri("http://127.0.0.1:" + _Port + "/"));
        }

        public void Dispose()
        {
            // Sends SIGTERM through the kill command to the host's id, then waits up to ten
            // seconds for the host to exit.
            Process.Start("kill", "-TERM " + _Host.Id).WaitForExit();
            _Host.WaitForExit(10000);
        }
    }

    /// <summary>
    /// An HttpClient that keeps cookies across its requests and sends a desktop browser's
    /// User-Agent and an en-US Accept-Language on every request.
    /// </summary>
    public class MvcClient : HttpClient
    {
        public MvcClient(Uri root)
            : base(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = root;
            // Three minutes leaves room for slow requests, such as the first one, which compiles
            // the layout.
            Timeout = TimeSpan.FromMinutes(3);
            DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) Firefox/115.0");
            DefaultRequestHeaders.AcceptLanguage.ParseAdd("en-US");
        }

        /// <summary>A page (or a partial) as the browser loads it; fails on an error page.</summary>
        public string Page(string path)
        {
            // A relative path resolves against BaseAddress, and blocking on .Result keeps each
            // test step synchronous.
            return Read(SendAsync(new HttpRequestMessage(HttpMethod.Get, path)).Result);
        }

        /// <summary>An AJAX call as the page scripts make it (GET, or POST of the form values name, value...).</summary>
        public string Ajax(string path, params string[] form)
        {
            // With no form pairs the call is a GET; any pairs make it a POST, as the page scripts
            // send it.
            var request = new HttpRequestMessage(form.Length == 0 ? HttpMethod.Get : HttpMethod.Post, path);
            // The header marks the request as AJAX, so the site can tell it apart from a page
            // load.
            request.Headers.Add("X-Requested-With", "XMLHttpRequest");
            if (form.Length > 0)
            {
                var values = new List<KeyValuePair<string, string>>();
                // Arguments are read as name, value pairs: ("option", "Local", "option2", "")
                // gives option=Local&option2=. A trailing name without a value is dropped, because
                // i + 1 must stay in range.
                for (int i = 0; i + 1 < form.Length; i += 2)
                    values.Add(new KeyValuePair<string, string>(form[i], form[i + 1]));
                request.Content = new FormUrlEncodedContent(values);
            }
            return Read(SendAsync(request).Result);
        }

        static string Read(HttpResponseMessage response)
        {
            // The body is read before the status check so that a failure message can include it.
            string text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, (int)response.StatusCode + " " + response.RequestMessage.RequestUri + "\n" + Regex.Replace(text, "<[^>]*>", " "));
            return text;
        }
    }

    /// <summary>
    /// Each job of the MVC console (shared/notes/jobs.md §6) requested from the running application:
    /// the views show the stand-in server's data (and MariaDB's events), and the posts change the
    /// stand-in's state as the next request shows.
    /// </summary>
    public class MvcAdminTests : IClassFixture<MvcAdminHost>
    {
        readonly MvcAdminHost _Host;

        public MvcAdminTests(MvcAdminHost host)
        {
            _Host = host;
        }

        /// <summary>The state a rendered grid sends back with its callbacks (query string ready).</summary>
        static string GridState(string html, string grid = "dxGridView")
        {
            // Finds the hidden input named grid$State and captures its value attribute. The grid
            // name is escaped because it is placed inside the regex.
            var m = Regex.Match(html, "name=\"" + Regex.Escape(grid) + "\\$State\" value=\"([^\"]*)\"");
            Assert.True(m.Success, "no state of " + grid);
            // The value is HTML-decoded, then URL-escaped, and the $ of the field name is written
            // as %24. This gives dxGridView%24State=... ready to append to a callback URL.
            return grid + "%24State=" + Uri.EscapeDataString(WebUtility.HtmlDecode(m.Groups[1].Value));
        }

        /// <summary>The grid state as the JSON text the stand-in grid keeps (pager, columns, filter).</summary>
        static string GridStateText(string html, string grid = "dxGridView")
        {
            // Takes the part after the first '=' of GridState's result, undoes the URL escaping,
            // and turns URL-safe base64 back into standard base64 ('-' to '+', '_' to '/').
            string value = Uri.UnescapeDataString(GridState(html, grid).Split(new[] { '=' }, 2)[1]).Replace('-', '+').Replace('_', '/');
            // Restores the padding the decoder needs: a 10-character value gets (4 - 10 % 4) % 4 =
            // 2 '=' signs, and a 12-character one gets (4 - 0) % 4 = 0.
            return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(value + new string('=', (4 - value.Length % 4) % 4)));
        }

        /// <summary>The keys of the rows a grid shows, in order.</summary>
        static List<string> RowKeys(string html)
        {
            var keys = new List<string>();
            // Matches every row whose first cell carries an item-key attribute; rows whose first
            // cell lacks it, such as header rows, are not counted.
            foreach (Match m in Regex.Matches(html, "<tr[^>]*>\\s*<td[^>]*item-key=\"([^\"]*)\""))
                keys.Add(WebUtility.HtmlDecode(m.Groups[1].Value));
            return keys;
        }

        /// <summary>Runs SQL on the event database of the stand-in server (MariaDB through ODBC).</summary>
        static void Sql(string sql)
        {
            // Each call opens its own server object and an ODBC connection built from the server's
            // connection string, and closes both when done.
            using (var server = new UserLockServer("."))
            using (var connection = new OdbcConnection(server.GetConnectionString()))
            using (var command = new OdbcCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>What the stand-in server holds now (other tests may have changed it).</summary>
        static T Server<T>(Func<UserLockServer, T> read)
        {
            // A new server object is made for each read, so every call sees the server's state at
            // that moment rather than a copy taken earlier.
            using (var server = new UserLockServer("."))
                return read(server);
        }

        /// <summary>One closed session of the user zz_mvc_user on ZZ-PC in the event database, while it lives.</summary>
        sealed class SessionEvents : IDisposable
        {
            /// <summary>
            /// Two events of session zz-mvc-1 on ZZ-PC, of types 1 and 0, two hours and one hour
            /// ago. The history test expects the hour between them as the duration 1:00:00.
            /// </summary>
            public SessionEvents()
            {
                Sql("INSERT INTO UserLogonEvents (EventTime, EventType, UserAccount, UserDomain, UserFullName, ComputerName, ClientName, ClientAddress, ComputerSession, SessionId, SubSessionId, LogonInfo) VALUES " +
                    "(NOW() - INTERVAL 2 HOUR, 1, 'zz_mvc_user', 'ZZ', 'Zz User', 'ZZ-PC', '', '10.9.9.9', 'ZZ-PC', 'zz-mvc-1', 0, 0), " +
                    "(NOW() - INTERVAL 1 HOUR, 0, 'zz_mvc_user', 'ZZ', 'Zz User', 'ZZ-PC', '', '10.9.9.9', 'ZZ-PC', 'zz-mvc-1', 0, 0)");
            }

            public void Dispose()
            {
                // Removes every event of zz_mvc_user, so the constructor's rows go whatever
                // happened while the object was alive.
                Sql("DELETE FROM UserLogonEvents WHERE UserAccount = 'zz_mvc_user'");
            }
        }

        [Fact]
        public void Home_ConnectsToTheServer_AndServesTheDashboardTiles()
        {
            using (var client = _Host.NewClient())
            {
                // The Local choice gives the connected fragment. A Distant server that cannot be
                // reached gives the error fragment instead.
                Assert.Contains("id=\"connected\"", client.Ajax("Home/ServerConnect", "option", "Local", "option2", ""));
                Assert.Contains("id=\"connection-error\"", client.Ajax("Home/ServerConnect", "option", "Distant", "option2", "no-such-server"));
                // Index still shows '.' after the failed Distant attempt, so a failed connect
                // leaves this session's chosen server as it was.
                Assert.Contains("<span id=\"server-name\">.</span>", client.Page("Home/Index"));

                // The expected count is the total of the server's first statistic, read just
                // before. Dashboard data arrives as JSON text nested inside JSON, hence the
                // escaped quotes \" in the expected strings.
                int sessions = Server(s => s.SessionStatistics[0].Total);
                Assert.Contains("\\\"Count\\\":" + sessions + ",\\\"InternalName\\\":\\\"sessions\\\"", client.Ajax("Home/DashboardmainStats"));
                Assert.Contains("InternalName\\\":\\\"Protected", client.Ajax("Home/DashboardUserStatus"));
                Assert.Contains("InternalName\\\":\\\"Desktop", client.Ajax("Home/DashboardAgentDistribution"));
                Assert.Contains("Total\\\":" + sessions, client.Ajax("Home/DashboardSessionBreakdown"));

                // A row of type 4 for zz_mvc_denied, five minutes old, with only the named columns
                // set; the denied-logon tile must list it with an empty EventLogError.
                Sql("INSERT INTO UserLogonEvents (EventTime, EventType, UserAccount, UserFullName, LogonInfo) VALUES (NOW() - INTERVAL 5 MINUTE, 4, 'zz_mvc_denied', 'Zz Denied', 0)");
                try
                {
                    string denied = client.Ajax("Home/DashboardDeniedLogon");
                    Assert.Contains("zz_mvc_denied", denied);
                    Assert.Contains("\"EventLogError\":\"\"", denied);
                }
                finally
                {
                    // Deleted in finally so a failing assertion does not leave the row behind for
                    // other tests.
                    Sql("DELETE FROM UserLogonEvents WHERE UserAccount = 'zz_mvc_denied'");
                }
            }
        }

        [Fact]
        public void Users_List_GridPagesSortsGroupsAndFilters()
        {
            // The expected users are read from the server before the page loads. The server lists
            // sessions, so names repeat and are made distinct before counting.
            var users = Server(s => s.AllUserSessions.ToList());
            using (var client = _Host.NewClient())
            {
                string list = client.Page("Users/List");
                Assert.Contains("<span id=\"user-count\">" + users.Select(u => u.UserName).Distinct().Count() + "</span>", list);
                Assert.Contains("data-key=\"" + users[0].UserName + "\"", list);
                // The rendered grid's state is sent with each callback below.
                string state = GridState(list);

                // A descending sort on UserName with reset=true. Keys are made distinct because a
                // user can have several session rows, then compared in order with an
                // invariant-culture descending sort.
                List<string> sorted = RowKeys(client.Page("Users/GridViewUsersListSortingAction?FieldName=UserName&SortOrder=Descending&reset=true&" + state)).Distinct().ToList();
                Assert.Equal(users.Select(u => u.UserName).Distinct().OrderByDescending(k => k, StringComparer.InvariantCulture), sorted);
                string sales = "OU=Sales,DC=example,DC=local";
                // Both sides are ordered before the comparison, so the check covers which users
                // the filter on the Sales OU keeps, not the order it returns them in.
                Assert.Equal(users.Where(u => u.Ou == sales).Select(u => u.UserName).Distinct().OrderBy(k => k),
                    RowKeys(client.Page("Users/GridViewUsersListFilteringAction?FieldName=Ou&FilterExpression=" + Uri.EscapeDataString("[Ou] = '" + sales + "'") + "&" + state)).Distinct().OrderBy(k => k));
                // The decoded state JSON must show "g":0 after grouping with GroupIndex=0, and
                // "ps":20 after paging with PageSize=20.
                Assert.Contains("\"g\":0", GridStateText(client.Page("Users/GridViewUsersListGroupingAction?FieldName=Ou&GroupIndex=0&" + state)));
                Assert.Contains("\"ps\":20", GridStateText(client.Page("Users/GridViewUsersListPagingAction?PageIndex=0&PageSize=20&" + state)));
                try
                {
                    // The FILTER:UserSessionsWithMoreOneSessionOnly search must keep exactly the
                    // users whose SessionCount is above 1.
                    Assert.Equal(users.Where(u => u.SessionCount > 1).Select(u => u.UserName).Distinct().OrderBy(k => k),
                        RowKeys(client.Page("Users/SetGridViewUsersListPager?pageSize=20&search=FILTER:UserSessionsWithMoreOneSessionOnly&" + state)).Distinct().OrderBy(k => k));
                }
                finally
                {
                    // Sets the pager back to 50 with every search part empty, whatever the
                    // assertion's outcome.
                    client.Page("Users/SetGridViewUsersListPager?pageSize=50&search=" + Uri.EscapeDataString("FILTER:|TYPE:|STATUS:|OU:|SEARCH:") + "&" + state);
                }
            }
        }

        [Fact]
        public void Home_AServerThatCannotBeReached_ShowsTheCodesMessage()
        {
            // The site runs as a child of this test process, so the account named in the
            // unreachable-server message is the test's own user.
            using (var client = _Host.NewClient())
                Assert.Contains("The web server sees you as " + Environment.UserName + ".", client.Ajax("Home/ServerConnect", "option", "Distant", "option2", "NOSUCHSRV"));
        }

        [Fact]
        public void Users_DetailsOfAUserWithoutSessions()
        {
            // A user with no sessions still gets a details page headed with his name.
            using (var client = _Host.NewClient())
                Assert.Contains("<h2 id=\"user-name\">zz_mvc_nobody</h2>", client.Page("Users/Details?option=zz_mvc_nobody"));
        }

        [Fact]
        public void Users_SearchListsTheMatchingUsersOnly()
        {
            // The expected users are those whose display name contains DOE ignoring case, through
            // ToUpper, kept in the server's order and made distinct.
            var expected = Server(s => s.AllUserSessions.Where(u => u.DisplayName.ToUpper().Contains("DOE")).Select(u => u.UserName).Distinct().ToList());
            using (var client = _Host.NewClient())
            {
                // The Search button as the page gives it, after a plain visit filled the list's cache.
                Match button = Regex.Match(client.Page("Users/List"), "<button type=\"submit\"(?: name=\"(\\w+)\" value=\"(\\w+)\")?>Search</button>");
                string found = client.Page("Users/List?option=doe" + (button.Groups[1].Success ? "&" + button.Groups[1].Value + "=" + button.Groups[2].Value : ""));
                // Compared in order: the result must list the same users in the same order as the
                // server.
                Assert.Equal(expected, Regex.Matches(found, "<tr data-key=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value));
            }
        }

        [Fact]
        public void Users_DetailsStatisticsAndProtectedAccount()
        {
            // Any user with at least one session; the SessionEvents below add a database history
            // for zz_mvc_user.
            var user = Server(s => s.AllUserSessions.First(u => u.SessionCount > 0));
            using (var client = _Host.NewClient())
            using (new SessionEvents())
            {
                string details = client.Page("Users/Details?option=" + user.UserName);
                Assert.Contains("<h2 id=\"user-name\">" + user.UserName + "</h2>", details);
                // The session key is HTML-encoded because that is how it appears inside the
                // attribute.
                Assert.Contains("data-key=\"" + WebUtility.HtmlEncode(user.SessionUniversalKeyName) + "\"", details);

                string statistics = client.Ajax("Users/DetailsStatistics?option=zz_mvc_user");
                Assert.Contains("\"restrictionResult\"", statistics);
                // 1 matches the seeded events, which all name the single computer ZZ-PC.
                Assert.Contains("\"TotalMachineFound\":1", statistics);

                // Viewing the protected account of a user who has none protects him.
                string name = Server(s => s.AllUserSessions.Select(u => u.UserName).First(n => s.ProtectedAccounts.FindAccount(n) == null));
                try
                {
                    // The first view adds the protection (protAddedUL true) and the account
                    // appears in the list. A second view finds it already protected (false).
                    Assert.Contains("\"protAddedUL\":true", client.Ajax("Users/DetailsProtectedAccount", "option", name));
                    Assert.Contains("data-key=\"" + name + "\"", client.Page("ProtectedAccounts/List"));
                    Assert.Contains("\"protAddedUL\":false", client.Ajax("Users/DetailsProtectedAccount", "option", name));
                }
                finally
                {
                    // Removes the account this test added; the assertion after the finally block
                    // checks the list no longer shows it.
                    client.Ajax("ProtectedAccounts/DeleteAProtectedAccount", "option", name);
                }
                Assert.DoesNotContain("data-key=\"" + name + "\"", client.Page("ProtectedAccounts/List"));
            }
        }

        [Fact]
        public void Machines_ListDetailsAgentsAndStatistics()
        {
            // A machine with a session and a named user is picked, and each agent the server lists
            // for it is expected on its details page.
            var machines = Server(s => s.MachineSessions.ToList());
            var session = machines.First(m => m.SessionCount > 0 && !string.IsNullOrEmpty(m.UserName));
            var agents = Server(s => s.AgentDistribution.Where(a => a.MachineName == session.MachineName).Select(a => a.AgentType.ToString()).ToList());
            using (var client = _Host.NewClient())
            using (new SessionEvents())
            {
                string list = client.Page("Machines/List");
                Assert.Contains("<span id=\"machine-count\">" + machines.Select(m => m.MachineName).Distinct().Count() + "</span>", list);
                // The filter Available = False must return exactly the unavailable machines,
                // compared as ordered sets.
                Assert.Equal(machines.Where(m => !m.Available).Select(m => m.MachineName).Distinct().OrderBy(k => k),
                    RowKeys(client.Page("Machines/GridViewMachinesListFilteringAction?FieldName=Available&FilterExpression=" + Uri.EscapeDataString("[Available] = False") + "&" + GridState(list))).Distinct().OrderBy(k => k));

                string details = client.Page("Machines/Details?option=" + session.MachineName);
                Assert.Contains("<h2 id=\"machine-name\">" + session.MachineName + "</h2>", details);
                Assert.Contains("<td>" + session.UserName + "</td>", details);
                Assert.Contains("id=\"dxGridViewAgent\"", details);
                foreach (string agent in agents)
                    Assert.Contains("item-key=\"" + agent + "\"", details);

                // ZZ-PC is known only from the seeded events, so its statistics row must show a
                // session count of 1.
                string statistics = client.Ajax("Machines/DetailsStatistics?option=ZZ-PC");
                Assert.Contains("<th>SessionCount</th>", statistics);
                Assert.Matches("<tr>\\s*<td>[^<]*</td>\\s*<td>1</td>", statistics);
            }
        }

        [Fact]
        public void Machines_AgentGridSorts()
        {
            // The first machine with more than one agent, so the sort has an order to show.
            var agents = Server(s => s.AgentDistribution.GroupBy(a => a.MachineName).First(g => g.Count() > 1).ToList());
            using (var client = _Host.NewClient())
            {
                // The AgentType header clicked twice: ascending, then descending.
                string grid = client.Page("Machines/Details?option=" + agents[0].MachineName);
                // Each pass follows the AgentType sort link of the page just returned. The link is
                // HTML-decoded, and the capture leaves out the leading '/', so the path stays
                // relative to BaseAddress.
                for (int i = 0; i < 2; i++)
                    grid = client.Page(WebUtility.HtmlDecode(Regex.Match(grid, "href=\"/(Machines/GridViewAgentListSortingAction\\?FieldName=AgentType&[^\"]*)\"").Groups[1].Value));
                // After two clicks the row keys must be the agent types in descending order.
                Assert.Equal(agents.Select(a => a.AgentType).OrderByDescending(t => t).Select(t => t.ToString()), RowKeys(grid));
            }
        }

        [Fact]
        public void Sessions_EventsGridPages()
        {
            using (var client = _Host.NewClient())
            using (new SessionEvents())
            {
                // Loads the seeded session's grid, then calls its pager with page size 10. The
                // state must record "ps":10 and the rows must be the same as before paging.
                string grid = client.Ajax("Sessions/LoadGridViewSessionDetails?option=zz_mvc_user&option2=ZZ-PC");
                string paged = client.Page("Sessions/GridViewSessionDetailsPagingAction?PageIndex=0&PageSize=10&" + GridState(grid));
                Assert.Contains("\"ps\":10", GridStateText(paged));
                Assert.Equal(RowKeys(grid), RowKeys(paged));
            }
        }

        [Fact]
        public void Sessions_ListDetailsAndHistory()
        {
            // The user with the most sessions, so the session list and its sort have the most rows
            // to work on.
            var user = Server(s => s.AllUserSessions.Where(u => u.SessionCount > 0).OrderByDescending(u => u.SessionCount).First().UserName);
            var sessions = Server(s => s.AllUserSessions.Where(u => u.UserName == user).ToList());
            using (var client = _Host.NewClient())
            using (new SessionEvents())
            {
                string details = client.Page("Users/Details?option=" + user);
                // search=locked must keep exactly the sessions flagged IsLockedOrDisconnected,
                // compared as ordered sets.
                Assert.Equal(sessions.Where(u => u.IsLockedOrDisconnected).Select(u => u.SessionUniversalKeyName).OrderBy(k => k),
                    RowKeys(client.Page("Sessions/SetGridViewSessionListPager?pageSize=20&search=locked&" + GridState(details))).Distinct().OrderBy(k => k));
                List<string> sorted = RowKeys(client.Page("Sessions/GridViewSessionListSortingAction?FieldName=SessionType&SortOrder=Descending&reset=true&" + GridState(details))).Distinct().ToList();
                // Only the first row is checked against the highest SessionType, since sessions of
                // equal type can come in any order. The count check then confirms that no session
                // was dropped.
                Assert.Equal(sessions.OrderByDescending(u => (int)u.SessionType).First().SessionType, sessions.First(u => u.SessionUniversalKeyName == sorted[0]).SessionType);
                Assert.Equal(sessions.Count, sorted.Count);

                var session = sessions[0];
                string page = client.Page("Sessions/Details?option=" + Uri.EscapeDataString(session.SessionUniversalKeyName));
                Assert.Contains("<dt>User</dt><dd>" + user + "</dd>", page);
                Assert.Contains("<dt>Status</dt><dd>" + WebUtility.HtmlEncode(session.SessionStatus) + "</dd>", page);
                // An unknown session key gets the expired-session page rather than an error
                // status.
                Assert.Contains("id=\"session-expired\"", client.Page("Sessions/Details?option=no-such-session"));

                // The account shows as ZZ\zz_mvc_user, the seeded UserDomain and UserAccount
                // joined.
                Assert.Contains(">ZZ\\zz_mvc_user</td>", client.Ajax("Sessions/LoadGridViewSessionDetails?option=zz_mvc_user&option2=ZZ-PC"));
                // History by computer ZZ-PC. The event list arrives as JSON text inside JSON, so
                // its quotes are escaped.
                string history = client.Ajax("Sessions/SessionDetailsHistory", "type", "computer", "value", "ZZ-PC");
                Assert.Contains("\\\"UserAccount\\\":\\\"zz_mvc_user\\\"", history);
                Assert.Contains("\"userStatistics\"", history);
            }
        }

        [Fact]
        public void AgentDistribution_ListAutomaticModeAndProperties()
        {
            // A machine can appear in several agent rows, so names are made distinct before
            // counting.
            int machines = Server(s => s.AgentDistribution.Select(m => m.MachineName).Distinct().Count());
            using (var client = _Host.NewClient())
            {
                string list = client.Page("AgentDistribution/List");
                Assert.Contains("<span id=\"machine-count\">" + machines + "</span>", list);
                // The mode is read from the page and toggled once, and the call returns the new
                // value. It is then checked on a reload and toggled back, so the server ends in
                // the mode it started in.
                bool automatic = list.Contains("<span id=\"automatic-mode\">true</span>");
                Assert.Equal((!automatic).ToString().ToLowerInvariant(), client.Ajax("AgentDistribution/AutomaticMode", "x", ""));
                Assert.Contains("<span id=\"automatic-mode\">" + (!automatic).ToString().ToLowerInvariant() + "</span>", client.Page("AgentDistribution/List"));
                Assert.Equal(automatic.ToString().ToLowerInvariant(), client.Ajax("AgentDistribution/AutomaticMode", "x", ""));

                // The current RebootTimeOut is saved so that finally can apply it again after 77
                // has been tried.
                string timeOut = Regex.Match(client.Page("AgentDistribution/Properties"), "name=\"RebootTimeOut\" type=\"text\" value=\"(\\d+)\"").Groups[1].Value;
                try
                {
                    Assert.Contains("Success apply", client.Ajax("AgentDistribution/ApplyProperties", "RebootTimeOut", "77"));
                    Assert.Contains("name=\"RebootTimeOut\" type=\"text\" value=\"77\"", client.Page("AgentDistribution/Properties"));
                }
                finally
                {
                    client.Ajax("AgentDistribution/ApplyProperties", "RebootTimeOut", timeOut);
                }
            }
        }

        [Fact]
        public void ProtectedAccounts_AddEditsItemsAppliesAndRemoves()
        {
            // A user who is not yet a protected account, so the add creates one and the removal
            // leaves the server as it was.
            string name = Server(s => s.AllUserSessions.Select(u => u.UserName).First(n => s.ProtectedAccounts.FindAccount(n) == null));
            using (var client = _Host.NewClient())
            {
                // An empty Result in the reply means the add went through.
                Assert.Contains("\"Result\":\"\"", client.Ajax("ProtectedAccounts/AddAccount", "AccountName", name, "ProtectedAccountType", "1", "SettingsCfg", ""));
                try
                {
                    Assert.Contains("data-key=\"" + name + "\"", client.Page("ProtectedAccounts/List"));
                    Assert.Contains("<h2 id=\"account-name\">" + name + "</h2>", client.Page("ProtectedAccounts/Properties?option=" + name));

                    // The lists are edited in the session, then applied with the properties.
                    Assert.Contains(">WKS-002<", client.Ajax("ProtectedAccounts/GridViewProtectedItemPartialAdd", "SessionName", "ComputerList", "Name", "WKS-002", "SessionTypes", "31"));
                    // ID 0 addresses the first item of the list kept in the session, the WKS-002
                    // entry just added, which is renamed WKS-003 with session types 1.
                    Assert.Contains(">WKS-003<", client.Ajax("ProtectedAccounts/GridViewProtectedItemPartialUpdate", "SessionName", "ComputerList", "ID", "0", "Name", "WKS-003", "SessionTypes", "1"));
                    Assert.Contains(">10.0.0.1-10.0.0.9<", client.Ajax("ProtectedAccounts/GridViewProtectedItemPartialAdd", "SessionName", "IpRangesList", "Name", "10.0.0.1-10.0.0.9", "SessionTypes", "31"));
                    // The IP range just added is deleted by its ID 0, so the applied account ends
                    // with no IP range.
                    Assert.DoesNotContain(">10.0.0.1-10.0.0.9<", client.Ajax("ProtectedAccounts/GridViewProtectedItemPartialDelete", "SessionName", "IpRangesList", "ID", "0"));
                    Assert.Contains(">600<", client.Ajax("ProtectedAccounts/GridViewTimeFramePartialAdd", "SessionName", "TimeFramesList", "Name", "TimeFrame", "MinutesFrom", "600", "MinutesTo", "720", "Monday", "true", "SessionTypes", "31"));
                    Assert.Contains(">540<", client.Ajax("ProtectedAccounts/GridViewTimeFramePartialUpdate", "SessionName", "TimeFramesList", "Name", "TimeFrame", "ID", "0", "MinutesFrom", "540", "MinutesTo", "720", "Friday", "true", "SessionTypes", "31"));
                    // The quota added with Periodicity 2 shows as Week. After the update to 90
                    // minutes with Periodicity 1, the properties page shows it as Day.
                    Assert.Contains(">Week<", client.Ajax("ProtectedAccounts/GridViewTimeQuotaPartialAdd", "SessionName", "TimeQuotasList", "Name", "TimeQuota", "Minutes", "120", "Periodicity", "2", "SessionTypes", "31"));
                    Assert.Contains(">90<", client.Ajax("ProtectedAccounts/GridViewTimeQuotaPartialUpdate", "SessionName", "TimeQuotasList", "Name", "TimeQuota", "ID", "0", "Minutes", "90", "Periodicity", "1", "SessionTypes", "31"));
                    // Applies the lists edited in the session together with the properties: 3
                    // concurrent logins and a 90-minute session length.
                    Assert.Contains("Success apply", client.Ajax("ProtectedAccounts/ApplyProperties", "Identifier", name, "NbConcurrentLogins", "3", "MaxSessionLength", "90",
                        "RestrictionsList", "1", "TimeFramesList", "1", "TimeQuotasList", "1", "EnabledTimeQuotas", "1"));

                    string properties = client.Page("ProtectedAccounts/Properties?option=" + name);
                    Assert.Contains("name=\"MaxSessionLength\" type=\"text\" value=\"90\"", properties);
                    // The selected option 3 is the NbConcurrentLogins value applied above.
                    Assert.Contains("<option value=\"3\" class=\"\" data-show-panel=\"false\" selected>", properties);
                    Assert.Contains("<td>WKS-003</td><td>Workstation</td>", properties);
                    Assert.Contains("<td>540</td><td>720</td><td>Friday</td>", properties);
                    Assert.Contains("<td>90</td><td>Day</td>", properties);

                    // Deletes the remaining quota and time frame from the session, and the
                    // returned partials must no longer show them.
                    Assert.DoesNotContain("<td>90</td>", client.Ajax("ProtectedAccounts/GridViewTimeQuotaPartialDelete", "SessionName", "TimeQuotasList", "ID", "0"));
                    Assert.DoesNotContain("<td>540</td>", client.Ajax("ProtectedAccounts/GridViewTimeFramePartialDelete", "SessionName", "TimeFramesList", "ID", "0"));
                }
                finally
                {
                    // RemoveAccount runs in finally; afterwards the list must no longer show the
                    // name.
                    client.Ajax("ProtectedAccounts/RemoveAccount", "option", name);
                }
                Assert.DoesNotContain("data-key=\"" + name + "\"", client.Page("ProtectedAccounts/List"));
            }
        }

        [Fact]
        public void ProtectedAccounts_PropertiesOfAnAccountNotProtected()
        {
            using (var client = _Host.NewClient())
                Assert.Contains("<p id=\"account-missing\">No protected account zz_mvc_nobody.</p>", client.Page("ProtectedAccounts/Properties?option=zz_mvc_nobody"));
        }

        [Fact]
        public void ProtectedAccounts_BlocksUnblocksAndDeletesAUser()
        {
            // A user without a protected account, so blocking has to create a permanent one
            // (permanentPAToCreate true).
            string name = Server(s => s.AllUserSessions.Select(u => u.UserName).First(n => s.ProtectedAccounts.FindAccount(n) == null));
            using (var client = _Host.NewClient())
            {
                Assert.Contains("\"noPermanentProtectedAccountWithThatAccountName\":true", client.Ajax("ProtectedAccounts/GetInfoBeforeBlockingUser", "option", name));
                try
                {
                    // closeAllSessions false leaves the user's sessions open. The block message is
                    // later read back in the user's protected-account JSON.
                    client.Ajax("ProtectedAccounts/BlockAUser", "option", name, "option2", "Blocked by the console", "closeAllSessions", "false", "permanentPAToCreate", "true");
                    Assert.Contains("data-key=\"" + name + "\"", client.Page("ProtectedAccounts/List"));
                    Assert.Contains("\"response\":\"Blocked by the console\",\"protAddedUL\":false,\"temprotectedUserCreated\":true", client.Ajax("Users/DetailsProtectedAccount", "option", name));
                    // After unblocking, the temporary flag is false, but the permanent account
                    // stays until the finally block deletes it.
                    client.Ajax("ProtectedAccounts/UnblockAUser", "option", name);
                    Assert.Contains("\"temprotectedUserCreated\":false", client.Ajax("Users/DetailsProtectedAccount", "option", name));
                }
                finally
                {
                    client.Ajax("ProtectedAccounts/DeleteAProtectedAccount", "option", name);
                }
                Assert.DoesNotContain("data-key=\"" + name + "\"", client.Page("ProtectedAccounts/List"));
            }
        }

        [Fact]
        public void ProtectedAccounts_BrowsesTheOrganizationalUnits()
        {
            using (var client = _Host.NewClient())
            {
                // The directory is the stand-in server's data file: its OUs under their domain.
                Assert.Contains("<div class=\"ou-browse\" data-input=\"Name\">", client.Page("ProtectedAccounts/TreeViewOuBrowsePartial?inputName=Name"));
                // The OU tree must show example.local as its root, with Sales as the first entry
                // and marked as the default.
                Assert.Contains("<span class='root'>example.local</span><ul><li><a id='selected-ou' data-filter='OU=Sales,DC=example,DC=local' data-default='true'>Sales</a>",
                    client.Page("ProtectedAccounts/GetOrganizationalUnit"));
            }
        }

        [Fact]
        public void History_SessionAndStatusHistoryGridsReadTheDatabase()
        {
            using (var client = _Host.NewClient())
            using (new SessionEvents())
            {
                // The filter form keeps the user asked for, and the grid shows the seeded session
                // with the hour between its two events as 1:00:00.
                Assert.Contains("name=\"User\" value=\"zz_mvc_user\"", client.Page("History/SessionHistory?option=zz_mvc_user&option2=User"));
                string sessions = client.Ajax("History/LoadGridViewSessionHistory?option=zz_mvc_user&option2=User");
                Assert.Contains(">zz_mvc_user</td>", sessions);
                Assert.Contains(">1:00:00</td>", sessions);
                Assert.Contains("\"ps\":20", GridStateText(client.Page("History/SetGridViewSessionHistoryPager?pageSize=20&search=&" + GridState(sessions))));

                // A status row for zz_mvc_status; the grid is expected to show its status 2 as
                // Protected.
                Sql("INSERT INTO UserStatus (EventTime, UserAccount, UserFullName, UserDomain, Status, OldStatus, Triggers, OldTriggers) VALUES (NOW() - INTERVAL 1 HOUR, 'zz_mvc_status', 'Zz Status', 'ZZ', 2, 1, 3, 0)");
                try
                {
                    Assert.Contains("name=\"User\" value=\"zz_mvc_status\"", client.Page("StatusHistory/StatusHistory?option=zz_mvc_status"));
                    string status = client.Ajax("StatusHistory/LoadGridViewStatusHistory?option=zz_mvc_status");
                    Assert.Contains(">zz_mvc_status</td>", status);
                    Assert.Contains(">Protected</td>", status);
                    // Sorting on EventTime descending must still show the row.
                    Assert.Contains(">zz_mvc_status</td>", client.Page("StatusHistory/GridViewStatusHistorySortingAction?FieldName=EventTime&SortOrder=Descending&reset=true&" + GridState(status)));
                }
                finally
                {
                    Sql("DELETE FROM UserStatus WHERE UserAccount = 'zz_mvc_status'");
                }
            }
        }

        [Fact]
        public void History_TheFilterFormsKeepTheirWholeScript()
        {
            using (var client = _Host.NewClient())
                foreach (string page in new[] { "History/SessionHistory", "StatusHistory/StatusHistory" })
                {
                    // The browser ends the attribute at its first double quote.
                    string script = WebUtility.HtmlDecode(Regex.Match(client.Page(page), "onsubmit=\"([^\"]*)\"").Groups[1].Value);
                    // The attribute is decoded and its end checked, so a double quote inside the
                    // script would have cut it short and failed the test.
                    Assert.EndsWith("f.option.value = parts.join('|'); f.option2.value = '';", script);
                }
        }

        [Fact]
        public void History_ChoosingAPageSizePagesTheGrid()
        {
            // Eleven sessions, i = 1 to 11, each with a type 1 event 2i+1 hours ago and a type 0
            // event 2i hours ago. For i = 1 these are 3 and 2 hours ago, giving 22 rows and 11
            // one-hour sessions.
            Sql("INSERT INTO UserLogonEvents (EventTime, EventType, UserAccount, UserDomain, UserFullName, ComputerName, ClientName, ClientAddress, ComputerSession, SessionId, SubSessionId, LogonInfo) VALUES " +
                string.Join(", ", Enumerable.Range(1, 11).SelectMany(i => new[] { 1, 0 }.Select(type => "(NOW() - INTERVAL " + (2 * i + type) + " HOUR, " + type +
                    ", 'zz_mvc_pages', 'ZZ', 'Zz Pages', 'ZZ-PC', '', '10.9.9.9', 'ZZ-PC', 'zz-pages-" + i + "', 0, 0)"))));
            try
            {
                using (var client = _Host.NewClient())
                {
                    string grid = client.Ajax("History/LoadGridViewSessionHistory?option=zz_mvc_pages&option2=User");
                    // All 11 sessions show on the first page. Following the pager's 10 link then
                    // gives 10 rows and a link to page 2.
                    Assert.Equal(11, RowKeys(grid).Count);
                    string paged = client.Page(WebUtility.HtmlDecode(Regex.Match(grid, "<a class=\"dxgvCommandLink\" href=\"/([^\"]*)\">10</a>").Groups[1].Value));
                    Assert.Equal(10, RowKeys(paged).Count);
                    Assert.Contains(">2</a>", paged);
                }
            }
            finally
            {
                Sql("DELETE FROM UserLogonEvents WHERE UserAccount = 'zz_mvc_pages'");
            }
        }

        [Fact]
        public void History_TwoBrowsersSortTheirOwnGrid()
        {
            using (var first = _Host.NewClient())
            using (var second = _Host.NewClient())
            using (new SessionEvents())
            {
                // The first client's grid state is captured before the second client opens a grid
                // for a user with no sessions. Sorting with the first client's state must still
                // show zz_mvc_user, so each browser session keeps its own grid.
                string grid = first.Ajax("History/LoadGridViewSessionHistory?option=zz_mvc_user&option2=User");
                // Another browser then opens the same grid on a user without sessions.
                Assert.Empty(RowKeys(second.Ajax("History/LoadGridViewSessionHistory?option=zz_mvc_nobody&option2=User")));
                Assert.Contains(">zz_mvc_user</td>", first.Page("History/GridViewSessionHistorySortingAction?FieldName=LogonTime&SortOrder=Descending&reset=true&" + GridState(grid)));
            }
        }

        [Fact]
        public void AsyncCommands_InstallOrUninstallAnAgent_WithTheirNotification()
        {
            // An available computer other than this one, its desktop agent switched one way and back.
            var agent = Server(s => s.AgentDistribution.First(a => a.AgentType == AgentType.Desktop && !string.Equals(a.MachineName, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                && (a.AgentStatus == AgentStatus.Installed || a.AgentStatus == AgentStatus.NotInstalled) && s.MachineSessions.Any(m => m.MachineName == a.MachineName && m.Available)));
            // The agent is switched to the opposite status and back; installed decides which
            // command runs first.
            bool installed = agent.AgentStatus == AgentStatus.Installed;
            // The selected item is the machine name followed by ",0".
            string item = agent.MachineName + ",0";
            // Regex for this machine's Desktop agent row in the list, up to the status cell whose
            // text is appended when matching.
            string row = "data-key=\"" + agent.MachineName + "\">\\s*<td>.*</td>\\s*<td>Desktop</td>\\s*<td>";
            using (var client = _Host.NewClient())
            {
                // Starting the command returns JSON with the task id, the item count and the item
                // list.
                string started = client.Ajax("AgentDistribution/CommandAsyncAction", "itemSelectedList", item, "asyncAction", installed ? "UninstallAnyAgent" : "InstallAnyAgent", "sendTitle", "", "sendMessage", "");
                string id = Regex.Match(started, "\"id\":(\\d+)").Groups[1].Value;
                Assert.Contains("\"count\":1,\"list\":\"" + item + "\"", started);
                try
                {
                    Assert.Contains("<h4>" + (installed ? "Uninstall" : "Install") + " 1 agent</h4>", client.Page("Notification/NotificationItem?identifier=" + id));
                    string list = null;
                    // Polls the list up to 20 times, 500 ms apart, until the row shows the new
                    // status; the assertion after the loop fails if it never does.
                    for (int i = 0; i < 20 && (list == null || !Regex.IsMatch(list, row + (installed ? "NotInstalled" : "Installed") + "</td>")); i++, System.Threading.Thread.Sleep(500))
                        list = client.Page("AgentDistribution/List");
                    Assert.Matches(row + (installed ? "NotInstalled" : "Installed") + "</td>", list);
                }
                finally
                {
                    client.Ajax("Notification/DeleteNotificationAction", "identifier", id);
                    // Sends the reverse command, waits a second, and deletes that notification
                    // too. The final assertion checks that the row is back to the original status.
                    string back = client.Ajax("AgentDistribution/CommandAsyncAction", "itemSelectedList", item, "asyncAction", installed ? "InstallAnyAgent" : "UninstallAnyAgent", "sendTitle", "", "sendMessage", "");
                    System.Threading.Thread.Sleep(1000);
                    client.Ajax("Notification/DeleteNotificationAction", "identifier", Regex.Match(back, "\"id\":(\\d+)").Groups[1].Value);
                }
                Assert.Matches(row + agent.AgentStatus + "</td>", client.Page("AgentDistribution/List"));
            }
        }

        [Fact]
        public void AsyncCommands_ALockStartedFromTheUserPage()
        {
            // A session locked already, so that the state others read stays as it is.
            var session = Server(s => s.AllUserSessions.First(u => u.SessionStatus == "Locked"));
            using (var client = _Host.NewClient())
            {
                // The form's action and data-result URLs are taken from the page, and their
                // leading '/' is dropped so they resolve against BaseAddress.
                string page = client.Page("Users/Details?option=" + session.UserName);
                Match form = Regex.Match(page, "<form id=\"command-sessions\" method=\"post\" action=\"([^\"]*)\"[^>]*data-result=\"([^\"]*)\"");
                Assert.Contains("name=\"item\" value=\"" + WebUtility.HtmlEncode(session.SessionUniversalKeyName) + "\"", page);
                string started = client.Ajax(form.Groups[1].Value.Substring(1), "itemSelectedList", session.SessionUniversalKeyName, "asyncAction", "LockAnySession", "sendTitle", "", "sendMessage", "");
                string id = Regex.Match(started, "\"id\":(\\d+)").Groups[1].Value;
                try
                {
                    // The result call as the page script makes it, with the started task's id and
                    // type; afterwards the notification must show one success.
                    client.Ajax(form.Groups[2].Value.Substring(1), "identifier", id, "type", Regex.Match(started, "\"type\":(\\d+)").Groups[1].Value, "action", "LockAnySession", "count", "1", "itemList", session.SessionUniversalKeyName);
                    Assert.Contains("1 succeeded, 0 failed, 0 remaining", client.Page("Notification/NotificationItem?identifier=" + id));
                }
                finally
                {
                    client.Ajax("Notification/DeleteNotificationAction", "identifier", id);
                }
            }
        }

        [Fact]
        public void AsyncCommands_PollTheResultOfAPopup()
        {
            // Any session's key; the popup goes to it and its result is then polled.
            string key = Server(s => s.AllUserSessions.First(u => u.SessionCount > 0).SessionUniversalKeyName);
            using (var client = _Host.NewClient())
            {
                string started = client.Ajax("Users/CommandAsyncAction", "itemSelectedList", key, "asyncAction", "SendPopup", "sendTitle", "Console", "sendMessage", "Hello");
                string id = Regex.Match(started, "\"id\":(\\d+)").Groups[1].Value;
                try
                {
                    string type = Regex.Match(started, "\"type\":(\\d+)").Groups[1].Value;
                    // The poll answers once the server has given every result of the task and forgotten it.
                    Assert.Contains("\"id\":" + id, client.Ajax("Users/GetCommandAsyncResult", "identifier", id, "type", type, "action", "SendPopup", "count", "1", "itemList", key));
                    Assert.Contains("1 succeeded, 0 failed, 0 remaining", client.Page("Notification/NotificationItem?identifier=" + id));
                }
                finally
                {
                    client.Ajax("Notification/DeleteNotificationAction", "identifier", id);
                }
            }
        }

        [Fact]
        public void AsyncCommands_CancelDuringThePollStopsTheItemsNotYetRun()
        {
            // Every available machine, so the WakeUp task has several items and some can still be
            // pending when the cancel arrives.
            var computers = Server(s => s.MachineSessions.Where(m => m.Available).Select(m => m.MachineName).Distinct().ToList());
            using (var client = _Host.NewClient())
            {
                // A session that holds data, as after a protected account's properties.
                client.Page("ProtectedAccounts/Properties?option=" + Server(s => s.ProtectedAccounts.First().AccountName));
                Match form = Regex.Match(client.Page("AgentDistribution/List"), "<form id=\"command-computers\" method=\"post\" action=\"/([^\"]*)\"[^>]*data-result=\"/([^\"]*)\" data-cancel=\"/([^\"]*)\"");
                string started = client.Ajax(form.Groups[1].Value, "itemSelectedList", string.Join("|", computers), "asyncAction", "WakeUp", "sendTitle", "", "sendMessage", "");
                string id = Regex.Match(started, "\"id\":(\\d+)").Groups[1].Value, type = Regex.Match(started, "\"type\":(\\d+)").Groups[1].Value;
                try
                {
                    // The result poll runs on another thread because it blocks until the task
                    // ends. Meanwhile the notification is checked every 100 ms, up to 50 times,
                    // until it lists an item.
                    var poll = System.Threading.Tasks.Task.Run(() => client.Ajax(form.Groups[2].Value, "identifier", id, "type", type, "action", "WakeUp", "count", computers.Count.ToString(), "itemList", string.Join("|", computers)));
                    for (int i = 0; i < 50 && !client.Page("Notification/NotificationItem?identifier=" + id).Contains("<li"); i++)
                        System.Threading.Thread.Sleep(100);
                    // The cancel goes through the form's data-cancel URL. Once the poll returns,
                    // the notification must report the cancellation.
                    client.Ajax(form.Groups[3].Value, "identifier", id, "user", "", "type", type);
                    poll.Wait();
                    Assert.Contains("The task was cancelled", client.Page("Notification/NotificationItem?identifier=" + id));
                }
                finally
                {
                    client.Ajax("Notification/DeleteNotificationAction", "identifier", id);
                }
            }
        }

        [Fact]
        public void Notifications_ZoneItemBarCancelAndDelete()
        {
            string key = Server(s => s.AllUserSessions.First(u => u.SessionCount > 0).SessionUniversalKeyName);
            using (var client = _Host.NewClient())
            {
                string started = client.Ajax("Users/CommandAsyncAction", "itemSelectedList", key, "asyncAction", "SendPopup", "sendTitle", "Console", "sendMessage", "Hello");
                string id = Regex.Match(started, "\"id\":(\\d+)").Groups[1].Value;
                // The started popup task appears in the notification zone and has its own item
                // page.
                Assert.Contains("<li data-id=\"" + id + "\">", client.Page("Notification/NotificationZone"));
                Assert.Contains("data-id=\"" + id + "\"", client.Page("Notification/NotificationItem?identifier=" + id));
                // The cancel answers with the same id.
                Assert.Contains("\"id\":" + id, client.Ajax("Users/CancelNotificationAction", "identifier", id, "user", "", "type", "0"));
                // NotificationBar renders the error details from the posted errorHtml as given.
                Assert.Contains("<div class=\"error-details\"><b>2 failed</b></div>", client.Ajax("Users/NotificationBar", "actionStart", "false", "actionText", "Lock 2 sessions",
                    "actionError", "2", "actionSuccess", "false", "errorCode", "5", "errorMessage", "Denied", "errorHtml", "<b>2 failed</b>"));

                // A server started again numbers its tasks anew: older files may hold the same identifier.
                int listed = Regex.Matches(client.Page("Notification/NotificationZone"), "<li data-id=\"" + id + "\">").Count;
                // Deleting must remove exactly one zone entry with that id, counted before and
                // after.
                Assert.Contains("\"msg\":\"\"", client.Ajax("Notification/DeleteNotificationAction", "identifier", id));
                Assert.Equal(listed - 1, Regex.Matches(client.Page("Notification/NotificationZone"), "<li data-id=\"" + id + "\">").Count);
                // The item page of a deleted id shows the no-longer-exists text instead of an
                // error status.
                Assert.Contains("This notification no longer exists.", client.Page("Notification/NotificationItem?identifier=" + id));
            }
        }
    }
}
