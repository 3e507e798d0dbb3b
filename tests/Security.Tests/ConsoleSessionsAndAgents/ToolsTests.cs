/*
 * Opens the main window's Tools and Help commands and fills the dialogs they raise with answers
 * registered beforehand. It then checks where each change lands: the common options file, read
 * through CommonOptions, or the server's settings. Menu clicks a menu item by reading a private
 * BarItem field of MainFormBase through reflection, so the click takes the same path as a user's.
 * Changed settings are undone: the options file when CommonOptions is disposed, and the server
 * value in a finally block.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary.Forms;
using ObtaTia.UserLockAdmin;
using ObtaTia.UserLockLibrary.Forms;
using Security.Tests.ConsoleServersAndAccounts;
using Xunit;

namespace Security.Tests.ConsoleSessionsAndAgents
{
    /// <summary>
    /// The console's Tools and Help menus as 011's MainForm opens them: Options, Advanced settings
    /// (F7), Check updates and About.
    /// </summary>
    public class ToolsTests
    {
        [Fact]
        public void Options_SaveTheEmailSettings_ReportLogo_AndCommands()
        {
            using (var options = new CommonOptions())
            using (var console = new ConsoleHost())
            {
                // BeginInvoke queues the filling on the UI thread's message loop, so it runs after
                // the answer callback returns, once the modal Options form is pumping messages.
                console.Answer<OptionsForm>(f => f.BeginInvoke((MethodInvoker)(() =>
                {
                    // The SMTP server field is ticked and given a value; at the end the saved
                    // SmtpServer node must hold that value.
                    var server = (CheckValueConfig)ConsoleActions.Field(f.ConfigurationSections["EmailSettings"], "Server");
                    server.Checked = true;
                    server.TextValue = "smtp.example.test";
                    ConsoleHost.Find<Control>(f.ConfigurationSections["CustomizeLogoReports"], "PathHeaderLogo").Text = "/tmp/logo.png";
                    // Add is not public on CommandSection, so it is invoked through reflection on
                    // the ComputerCommands section; it opens the CommandForm answered below.
                    typeof(ObtaTia.UserLockLibrary.ConfigurationSections.CommandSection).GetMethod("Add", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(f.ConfigurationSections["ComputerCommands"], null);
                    ConsoleHost.Click(f, "Ok");
                })));
                // The {ComputerName} token is typed literally; the XPath check shows that it is
                // saved unchanged in Arguments.
                console.Answer<CommandForm>(f =>
                {
                    f.CommandName = "Ping once";
                    f.Executable = "ping";
                    f.Arguments = "-c 1 {ComputerName}";
                    ConsoleHost.Click(f, "Ok");
                });
                // DisplayOptions runs the whole dialog on the UI thread and returns its result.
                var result = console.Run(() => ((MainForm)console.Form).DisplayOptions());

                Assert.Equal(DialogResult.OK, result);
                var saved = new System.Xml.XmlDocument();
                // Text gives an empty string when the file is missing, in which case LoadXml
                // throws and the test fails.
                saved.LoadXml(options.Text);
                Assert.Equal("smtp.example.test", saved.SelectSingleNode("Configuration/EmailSettingsSection/SmtpServer").InnerText);
                Assert.Equal("/tmp/logo.png", saved.SelectSingleNode("Configuration/CustomizeLogoReportsSection/PathHeaderLogo").InnerText);
                // The XPath selects the command by its name, so other saved commands do not
                // disturb the check.
                Assert.Equal("-c 1 {ComputerName}", saved.SelectSingleNode("Configuration/CommandSection/Commands/ComputerCommand[CommandName='Ping once']/Arguments").InnerText);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void AdvancedSettings_AreSavedOnTheServer()
        {
            // Read through a separate connection before the console opens, so it can be restored
            // in finally.
            string old = UserSessionsTests.Server(s => s.Connection.GetString("SERVER GET WAITBETWEENCHECK"));
            try
            {
                using (var console = new ConsoleHost())
                {
                    string[] shown = null;
                    console.Answer<AdvancedSettingsForm>(f =>
                    {
                        // The form must hold exactly one PropertyGrid; Single throws otherwise.
                        var grid = ConsoleHost.All<PropertyGrid>(f).Single();
                        // The names are filtered with the grid's own BrowsableAttributes, so the
                        // check below proves that WaitBetweenCheck is shown to the user, not just
                        // defined on the object.
                        shown = TypeDescriptor.GetProperties(grid.SelectedObject, grid.BrowsableAttributes.Cast<Attribute>().ToArray()).Cast<PropertyDescriptor>().Select(p => p.Name).ToArray();
                        // Set through its property descriptor, bypassing the grid's editor; the
                        // int 90 must come back from the server as the text "90".
                        TypeDescriptor.GetProperties(grid.SelectedObject)["WaitBetweenCheck"].SetValue(grid.SelectedObject, 90);
                        // The button is found by its resource text, so the search follows the text
                        // the form actually shows.
                        ConsoleHost.Click(f, ObtaTia.UserLockLibrary.Properties.Resources.OK);
                    });
                    // F7, for the server of the node shown.
                    console.Run(() =>
                    {
                        // Opening a server node gives F7 a server to act on.
                        ConsoleActions.Open("UserSessions");
                        // The message carries the form's handle and Keys.F7; passing it to
                        // PreProcessMessage reaches the form's key handling without a real
                        // keystroke.
                        var key = System.Windows.Forms.Message.Create(console.Form.Handle, 0x100, (IntPtr)Keys.F7, IntPtr.Zero);
                        console.Form.PreProcessMessage(ref key);
                    });
                    Assert.Contains("WaitBetweenCheck", shown);
                    Assert.Equal("90", UserSessionsTests.Server(s => s.Connection.GetString("SERVER GET WAITBETWEENCHECK")));
                    console.AssertNoErrors();
                }
            }
            finally
            {
                UserSessionsTests.Server(s => s.Connection.GetString("SERVER SET WAITBETWEENCHECK " + old));
            }
        }

        [Fact]
        public void CheckUpdates_ReportsThatTheSiteCannotBeReached()
        {
            using (var console = new ConsoleHost())
            {
                // Passes only when the update check fails to connect; the dialog is matched
                // against that error's resource text.
                console.Run(() => Menu(console, "barButtonItemCheckUpdates"));
                Assert.Contains(console.Dialogs, d => d.Contains(ObtaTia.DocumentLibrary.Properties.Resources.CheckNewVersionErrorInternet));
            }
        }

        [Fact]
        public void About_ShowsTheProductAndItsVersion()
        {
            using (var console = new ConsoleHost())
            {
                string text = null;
                // Catches whichever form the About item opens; joining the texts of all its
                // controls with " | " lets a single search find the version, whichever control
                // holds it.
                console.Answer<Form>(f =>
                {
                    text = string.Join(" | ", ConsoleHost.All<Control>(f).Select(c => c.Text));
                    f.Close();
                });
                console.Run(() => Menu(console, "barButtonItemAbout"));
                // The version is the running program's (UserLockAdmin.exe in the console).
                Assert.Contains("UserLock " + System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion, text);
            }
        }

        /// <summary>Clicks the menu item of the main window held in this field.</summary>
        internal static void Menu(ConsoleHost console, string item)
        {
            ((BarItem)typeof(MainFormBase).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(console.Form)).PerformClick(null);
        }
    }
}
