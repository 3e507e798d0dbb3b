/*
 * Runs scheduled-report configurations end to end, outside the test process. The first test builds
 * a batch XML of two report actions with AddReport and saves it. It then starts the console
 * executable under mono with that file as its only argument and reads the CSV and HTML the run
 * writes. The second test saves e-mail options through the options form and writes a task file
 * holding a report action and an e-mail action. It then registers and runs that task through
 * TaskScheduler and polls the mail folder for the message. Both tests filter their reports to the
 * user of the shared EventRows fixture.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.ConfigurationItems;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Forms;
using Xunit;

namespace Security.Tests.ReportsTests
{
    /// <summary>
    /// The command-line mode of the console (UserLockAdmin.exe &lt;configuration.xml&gt;, what a
    /// scheduled task runs) and a scheduled task with a report and an e-mail step, run through the
    /// Task Scheduler stand-in, its mail caught by the SMTP sink on 127.0.0.1:2525.
    /// </summary>
    public class CommandLineTests : IClassFixture<EventRows>
    {
        /// <summary>
        /// Fixture shared by this class's tests; its random User filters every report, so other
        /// rows in the database do not affect the assertions.
        /// </summary>
        readonly EventRows rows;

        public CommandLineTests(EventRows rows)
        {
            this.rows = rows;
        }

        static string Root
        {
            get
            {
                // Walks up from the test binaries' directory to the first ancestor holding
                // Security.sln; the console executable and the mail folder are located relative to
                // it. With no such ancestor, GetDirectoryName ends at null and Path.Combine
                // throws.
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Security.sln")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        static string ConsoleExe
        {
            // Debug build output of the console project, so that project must be built before
            // these tests run.
            get { return Path.Combine(Root, "011_ObtaTiaUserLockAdmin", "bin", "Debug", "UserLockAdmin.exe"); }
        }

        /// <summary>A task step: the report configuration, as the console schedules it, writing its document to <paramref name="file"/>.</summary>
        static XmlNode AddReport(XmlNode configurationNode, DatabaseReportConfiguration report, string file)
        {
            // Set before Save so the output path is written into the action node, where the run
            // later finds it.
            report.FileToGenerate1 = new TypeBool<string> { Enabled = true, Value = file };
            // The node name gets a new Guid, so several actions can sit under one configuration
            // node; the report's title and type full name are stored with it.
            XmlNode action = XmlDataHelper.CreateActionNode(configurationNode, "Action-" + Guid.NewGuid(), report.Title, report.GetType().FullName);
            report.Save(action);
            return action;
        }

        [Fact]
        public void SavedConfiguration_IsGeneratedByTheCommandLineMode_IntoTheFoldersItNames()
        {
            string folder = EventRows.NewFolder();
            var batch = new XmlDocument();
            XmlNode configuration = XmlDataHelper.GetCreateConfigurationNode(batch);
            // A CSV goes into the folder itself and an HTML file into a statistics subfolder the
            // test never creates, so the command-line run has to create it.
            AddReport(configuration, ReportTests.Saved<SessionHistoryConfig>(rows.ConnectionString, c => c.UserName = ReportTests.Filter(rows.User), null),
                Path.Combine(folder, "history.csv"));
            AddReport(configuration, ReportTests.Saved<SessionStatisticsConfig>(rows.ConnectionString, c => c.UserName = ReportTests.Filter(rows.User), null),
                Path.Combine(folder, "statistics", "statistics.html"));
            string file = Path.Combine(folder, "batch.xml");
            batch.Save(file);

            // Both paths are quoted so paths with spaces stay single arguments; UseShellExecute
            // must be false for EnvironmentVariables to be editable.
            var psi = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\"", ConsoleExe, file)) { UseShellExecute = false };
            // Asks mono to map Windows-style paths and letter case onto the file system for the
            // child process.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            // No window: the mode runs without a display.
            psi.EnvironmentVariables.Remove("DISPLAY");
            using (Process process = Process.Start(psi))
                Assert.True(process.WaitForExit(120000));

            // The history CSV lists user, domain and computer comma-separated; RPT-PC2 comes from
            // the fixture's second session.
            Assert.Contains(rows.User + "," + EventRows.Domain + "," + EventRows.Computer2, File.ReadAllText(Path.Combine(folder, "history.csv")));
            Assert.Contains(rows.User, File.ReadAllText(Path.Combine(folder, "statistics", "statistics.html")));
        }

        [Fact]
        public void ScheduledTask_RunNow_WritesTheReport_AndMailsItWithTheEmailSettingsOfTheOptions()
        {
            // The options are saved to this file; its earlier content is kept so finally can
            // restore it, or delete the file if it did not exist.
            string defaults = Global.CommonApplicationDataFolder + "\\Default.xml";
            string saved = File.Exists(defaults) ? File.ReadAllText(defaults) : null;
            // The random user suffix makes the task name, task file and mail subject unique to
            // this run.
            string taskName = "Reports " + rows.User;
            string taskFile = string.Format("{0}\\{1}.xml", TaskSchedulerHelper.GetFolder(), taskName);
            var scheduler = new TaskScheduler.ScheduledTasks();
            try
            {
                // Tools > Options > Email settings for scheduled reports.
                using (var options = new OptionsForm(new OptionsConfig()))
                {
                    options.Show();
                    // The controls are found by name anywhere under the EmailSettings section and
                    // set as text, as typed input; SaveSections then writes them out.
                    ConfigurationSection email = options.ConfigurationSections["EmailSettings"];
                    ((CheckValueConfig)email.Controls.Find("SmtpServer", true)[0]).TextValue = "127.0.0.1";
                    ((CheckValueConfig)email.Controls.Find("SmtpPort", true)[0]).TextValue = "2525";
                    ((CheckValueConfig)email.Controls.Find("From", true)[0]).TextValue = "userlock@localhost";
                    options.SaveSections();
                }

                // A new task runs the console on its configuration file (SchedulerControl.GetCreateTask).
                Directory.CreateDirectory(TaskSchedulerHelper.GetFolder());
                var tasks = new XmlDocument();
                XmlNode configuration = XmlDataHelper.GetCreateConfigurationNode(tasks);
                // The PDF goes to a fresh folder, so File.Exists below proves this run wrote it.
                string report = Path.Combine(EventRows.NewFolder(), "history.pdf");
                AddReport(configuration, ReportTests.Saved<SessionHistoryConfig>(rows.ConnectionString, c => c.UserName = ReportTests.Filter(rows.User), null), report);
                // The e-mail step, as the scheduled report wizard adds it.
                XmlNode mail = XmlDataHelper.CreateActionNode(configuration, "Action-" + Guid.NewGuid(), "Notification", typeof(EmailNotificationConfiguration).FullName);
                XmlNode section = XmlDataHelper.GetCreateNode(mail, "EmailNotificationSection");
                XmlDataHelper.WriteString(section, "Subject", taskName);
                XmlDataHelper.WriteString(section, "Bcc", string.Empty);
                XmlDataHelper.WriteString(section, "Cc", string.Empty);
                XmlDataHelper.WriteString(section, "To", "admin@localhost");
                XmlDataHelper.WriteBool(section, "ClearList", true);
                XmlDataHelper.WriteBool(section, "SendEmail", true);
                // The file is written before the task is registered; the task's only parameter is
                // this file's quoted path.
                tasks.Save(taskFile);
                TaskScheduler.Task task = scheduler.CreateTask(taskName);
                task.ApplicationName = ConsoleExe;
                task.Parameters = string.Format("\"{0}\"", taskFile);
                task.Save();

                // Run now.
                TaskScheduler.Task run = scheduler.OpenTask(taskName);
                run.Run();

                string message = null;
                string maildir = Path.Combine(Root, ".tools", "mail", "new");
                // Polls every half second, up to 240 times (two minutes), for a message whose
                // Subject header is the task name.
                for (int i = 0; i < 240 && message == null; i++)
                {
                    Thread.Sleep(500);
                    message = Directory.GetFiles(maildir).Select(File.ReadAllText).FirstOrDefault(m => m.Contains("Subject: " + taskName));
                }
                Assert.NotNull(message);
                Assert.Contains("userlock@localhost", message);
                Assert.Contains("history.pdf", message);
                // The report also exists at the path named in its action, so the run both wrote it
                // and mailed it.
                Assert.True(File.Exists(report));
                // The stand-in records the end of the run in the task file before it is deleted.
                for (int i = 0; i < 60 && scheduler.OpenTask(taskName).Status == TaskScheduler.TaskStatus.Running; i++)
                    Thread.Sleep(500);
                Thread.Sleep(1000);
            }
            finally
            {
                // Runs even on failure: removes the task and its configuration file, and puts
                // Default.xml back as it was.
                scheduler.DeleteTask(taskName);
                File.Delete(taskFile);
                if (saved != null)
                    File.WriteAllText(defaults, saved);
                else
                    File.Delete(defaults);
            }
        }
    }
}
