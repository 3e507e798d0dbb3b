using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.DocumentForms;
using Xunit;

namespace Security.Tests.UserLockLibraryTests
{
    /// <summary>
    /// The rules of the console's screens (014), on the stand-in server (its start state has jdoe
    /// and the Sales group protected, bmartin and dlee unprotected) or on a pipe peer answering a
    /// fixed report.
    /// </summary>
    public class UserLockLibraryTests
    {
        public UserLockLibraryTests()
        {
            ObtaTia.DocumentLibrary.Global.ApplicationName = "UserLock";
            StandInServer.Ensure();
        }

        /// <summary>
        /// A server's users: bob with a locked terminal session and an open session on a computer
        /// that does not answer, carol with a locked session, dave with an open one, alice none.
        /// </summary>
        static readonly Dictionary<string, string> Report = new Dictionary<string, string>
        {
            { "COMMANDSET 9.0", "OK: 1,9.0" },
            { "SERVERMODE", "OK: PRIMARY" },
            { "REPORT", "OK:\n" +
                "bob:TS1-7;2;bob;TS1;PC9;1,PC3-1;1;bob;PC3;PC3;0;0:PC3:5A000000:TS1:5A000E10:Bob:2:0\n" +
                "carol:PC5-1;1;carol;PC5;PC5;1;1:PC5:5A000000:PC5:5A000000:Carol:2:0\n" +
                "dave:PC6-1;1;dave;PC6;PC6;0;1:PC6:5A000000:PC6:5A000000:Dave:2:0\n" +
                "alice::PC4:0:PC4:0:Alice:1:0\n" },
        };

        static List<string> SessionsViewUsers(int filter)
        {
            var config = new ServerUserSessionConfig();
            var document = new XmlDocument();
            document.LoadXml("<Configuration><ServerUserSessionSection><ServerNameSelected>.</ServerNameSelected>" +
                             "<ViewType>0</ViewType><Filter>" + filter + "</Filter></ServerUserSessionSection></Configuration>");
            config.Load(document);
            DataTable rows = ((DataSet)config.DataSource).Tables["QueryResult"];
            return rows.Rows.Cast<DataRow>().Select(r => (string)r["UserName"]).Distinct().OrderBy(u => u).ToList();
        }

        [Fact]
        public void SessionsView_Filters_ActiveOrphanedAndMoreThanOneSession()
        {
            using (new PipePeer(Report))
            {
                Assert.Equal(new[] { "alice", "bob", "carol", "dave" }, SessionsViewUsers(0));
                Assert.Equal(new[] { "bob", "dave" }, SessionsViewUsers(2));
                Assert.Equal(new[] { "bob" }, SessionsViewUsers(3));
                Assert.Equal(new[] { "bob" }, SessionsViewUsers(4));
            }
        }

        /// <summary>
        /// Start and end at whole seconds, as the temporary account name keeps them.
        /// </summary>
        static DateTime At(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
        }

        [Fact]
        public void ProtectedAccounts_Filters_PermanentTemporaryAndFuture()
        {
            DateTime now = At(DateTime.Now);
            using (var server = new UserLockServer("."))
            {
                Assert.True(server.AddTemporaryProtectedAccount("jdoe", now.AddHours(-1), now.AddHours(2), ProtectedAccountType.User));
                Assert.True(server.AddTemporaryProtectedAccount("asmith", now.AddDays(2), now.AddDays(3), ProtectedAccountType.User));
            }
            try
            {
                using (var server = new UserLockServer("."))
                {
                    var types = server.ProtectedAccounts.ToDictionary(p => p.Identifier, p => new PaAdditionalInfo(server, p).Type);
                    ProtectedAccount permanent = server.ProtectedAccounts.Single(p => p.AccountName == "jdoe" && !p.IsTemporary);
                    ProtectedAccount active = server.ProtectedAccounts.Single(p => p.AccountName == "jdoe" && p.IsTemporary);
                    ProtectedAccount future = server.ProtectedAccounts.Single(p => p.AccountName == "asmith" && p.IsTemporary);

                    // While its temporary protection runs, the permanent account is not in force.
                    Assert.Equal(PaAdditionalInfo.AccountType.InactivePermanent, types[permanent.Identifier]);
                    Assert.Equal(PaAdditionalInfo.AccountType.ActiveTempo, types[active.Identifier]);
                    Assert.Equal(PaAdditionalInfo.AccountType.FutureTempo, types[future.Identifier]);
                    Assert.Equal(PaAdditionalInfo.AccountType.Permanent, types[server.ProtectedAccounts.Single(p => p.AccountName == "Sales").Identifier]);
                }
            }
            finally
            {
                using (var server = new UserLockServer("."))
                {
                    server.DeleteTemporaryProtectedAccount("jdoe", now.AddHours(-1), now.AddHours(2));
                    server.DeleteTemporaryProtectedAccount("asmith", now.AddDays(2), now.AddDays(3));
                }
            }
        }

        [Fact]
        public void TemporaryAccount_NameIsBuiltFromItsDates_AndParsedBack()
        {
            DateTime start = At(DateTime.Now.AddDays(1)), end = start.AddHours(5);
            using (var server = new UserLockServer("."))
                Assert.True(server.AddTemporaryProtectedAccount("bmartin", start, end, ProtectedAccountType.User));
            try
            {
                using (var server = new UserLockServer("."))
                {
                    ProtectedAccount temporary = server.ProtectedAccounts.Single(p => p.AccountName == "bmartin");
                    var info = new PaAdditionalInfo(server, temporary);

                    Assert.Equal("bmartin_Temporary_" + start.ToString("yyyyMMddHHmmss") + "_" + end.ToString("yyyyMMddHHmmss"), temporary.Identifier);
                    Assert.Equal(start, info.StartDate);
                    Assert.Equal(end, info.EndDate);
                    Assert.Null(info.PaLink);
                }
            }
            finally
            {
                using (var server = new UserLockServer("."))
                    server.DeleteTemporaryProtectedAccount("bmartin", start, end);
            }
        }

        [Fact]
        public void Dashboard_Statistics_AreComputedFromTheReports_WhenTheServerHasNone()
        {
            // The server of Report answers no STATISTIC command.
            DataTable rows;
            using (new PipePeer(Report))
            {
                var config = new ServerServerPieStatisticConfig(".");
                config.Load(new XmlDocument());
                rows = ((DataSet)config.DataSource).Tables["QueryResult"];
            }

            Func<string, string, int> count = (pie, name) => rows.Rows.Cast<DataRow>()
                .Where(r => (string)r["Pie"] == pie && (string)r["StatisticName"] == UserLockGlobal.TranslateStatistic(new UserLockServer.Statistic(name, 0, 0)).StatisticName)
                .Select(r => (int)r["Count"]).Single();
            Assert.Equal(1, count("UserStatistics", "ZeroSession"));
            Assert.Equal(2, count("UserStatistics", "OneSession"));
            Assert.Equal(1, count("UserStatistics", "MoreThanOneSession"));
            Assert.Equal(1, count("SessionStatistics", "Orphaned"));
            Assert.Equal(4, rows.Rows.Cast<DataRow>().First(r => (string)r["Pie"] == "SessionStatistics")["Total"]);
        }

        static DataTable SectionTable(object section, string field)
        {
            return (DataTable)section.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(section);
        }

        [Fact]
        public void HoursSection_EditedTimeFrame_IsSerializedAsTheServerReadsIt()
        {
            using (var section = new HoursSection())
            {
                DataTable table = SectionTable(section, "_DataTableTimeFrame");
                DataRow row = section.GetNewRow(new TimeFrame("480:1140:31:3"), table.NewRow());
                Assert.True((bool)row["Fr"]);
                Assert.False((bool)row["Sa"]);

                row["Sa"] = true;
                var edited = (TimeFrame)section.GetEditRow(row, typeof(TimeFrame));

                Assert.Equal("480:1140:63:3", edited.Serialize());
            }
        }

        [Fact]
        public void TimeQuotasSection_EditedQuota_IsSerializedAsTheServerReadsIt()
        {
            using (var section = new TimeQuotasSection())
            {
                DataTable table = SectionTable(section, "_DataTableTimeQuota");
                DataRow row = section.GetNewRow(new TimeQuota("1:480:3"), table.NewRow());
                Assert.Equal("8:00", row["Quota"]);

                row["Quota"] = "9:30";
                row["Period"] = TimeQuota.Period.Week;
                var edited = (TimeQuota)section.GetEditRow(row, typeof(TimeQuota));

                Assert.Equal("2:570:3", edited.Serialize());
            }
        }

        /// <summary>
        /// Pipe server answering the console's requests from a table (anything else is refused),
        /// in place of the stand-in server, for as many clients as connect until disposed.
        /// </summary>
        sealed class PipePeer : IDisposable
        {
            readonly IDictionary<string, string> _Replies;
            readonly List<NamedPipeServerStream> _Pipes = new List<NamedPipeServerStream>();
            volatile bool _Disposed;

            public PipePeer(IDictionary<string, string> replies)
            {
                _Replies = replies;
                StandInServer.SetAside();
                Listen();
            }

            void Listen()
            {
                var pipe = new NamedPipeServerStream(@"userlock\admin", PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                lock (_Pipes) _Pipes.Add(pipe);
                Task.Run(() =>
                {
                    try
                    {
                        pipe.WaitForConnection();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    if (!_Disposed)
                        Listen();
                    using (pipe)
                    {
                        byte[] length;
                        while ((length = Read(pipe, 4)) != null)
                        {
                            string request = Encoding.UTF8.GetString(Read(pipe, BitConverter.ToInt32(length, 0)));
                            string reply;
                            if (!_Replies.TryGetValue(request, out reply))
                                reply = "KO: unknown command";
                            byte[] bytes = Encoding.UTF8.GetBytes(reply);
                            pipe.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
                            pipe.Write(bytes, 0, bytes.Length);
                            pipe.Flush();
                        }
                    }
                });
            }

            static byte[] Read(Stream pipe, int count)
            {
                byte[] buffer = new byte[count];
                int offset = 0;
                while (offset < count)
                {
                    int read;
                    try
                    {
                        read = pipe.Read(buffer, offset, count - offset);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                    if (read == 0) return null;
                    offset += read;
                }
                return buffer;
            }

            public void Dispose()
            {
                _Disposed = true;
                lock (_Pipes)
                    foreach (var pipe in _Pipes)
                        pipe.Dispose();
                StandInServer.PutBack();
            }
        }
    }
}
