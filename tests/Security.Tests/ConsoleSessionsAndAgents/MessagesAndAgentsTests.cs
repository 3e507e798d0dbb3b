/*
 * Drives the console's Messages and Agent distribution pages through ConsoleHost and checks each
 * result against what the server itself reports. Every UI step runs inside console.Run. Server
 * reads happen between those calls, so each assertion sees the state the previous step left
 * behind. A form that an action opens must have its console.Answer registered before the Run that
 * triggers it. Tests that change a server setting first read the old value and then write it back,
 * so reruns start from the same state.
 */
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Forms;
using Security.Tests.ConsoleServersAndAccounts;
using Xunit;

namespace Security.Tests.ConsoleSessionsAndAgents
{
    /// <summary>
    /// The "Messages" and "Agent distribution" nodes of the local server in the console window,
    /// against the stand-in server. Computers these tests act on: TS-01 (its agent uninstalled and
    /// installed again) and DC-01 (rebooted, shut down and woken up); the automatic mode, the
    /// reboot time-out and the welcome message end as they were.
    /// </summary>
    public class MessagesAndAgentsTests
    {
        /// <summary>
        /// Sends the raw command text over a fresh server connection and returns the reply as text;
        /// the tests use it both for GET reads that check results and for SET writes that restore
        /// values.
        /// </summary>
        static string Get(string command)
        {
            return UserSessionsTests.Server(s => s.Connection.GetString(command));
        }

        [Fact]
        public void Messages_AreListed_AndEditedOnTheServer()
        {
            // The key is looked up in the grid's MessageId column; if the row is absent, First
            // throws and the test fails before anything is edited.
            const string id = "CUSTOM_MESSAGE_WELCOME";
            // Read before the console opens, so the value can be written back through the same
            // grid at the end.
            string old = Get("MESSAGE GET " + id);
            using (var console = new ConsoleHost())
            {
                var ids = console.Run(() =>
                {
                    var view = (GridView)ConsoleActions.Field(ConsoleActions.Open("Messages"), "gridViewMessages");
                    int row = Enumerable.Range(0, view.RowCount).First(i => (string)view.GetRowCellValue(i, "MessageId") == id);
                    // Setting the cell is the only edit step; nothing is saved explicitly, so the
                    // server read after this Run proves that the grid writes the change through on
                    // its own.
                    view.SetRowCellValue(row, view.Columns["Value"], "Welcome back");
                    return Enumerable.Range(0, view.RowCount).Select(i => (string)view.GetRowCellValue(i, "MessageId")).ToList();
                });
                // The server's list is not sorted here, so the grid must show the messages in the
                // same order as the server returns them, not just the same set.
                Assert.Equal(UserSessionsTests.Server(s => new Messages(s).Select(m => m.MessageId).ToList()), ids);
                Assert.Equal("Welcome back", Get("MESSAGE GET " + id));

                console.Run(() =>
                {
                    // The second pass does not open the node again: it reads the grid from the
                    // page still shown, ConfigForm.CurrentControl.
                    var view = (GridView)ConsoleActions.Field(ObtaTia.DocumentLibrary.DocumentForms.ConfigForm.CurrentControl, "gridViewMessages");
                    int row = Enumerable.Range(0, view.RowCount).First(i => (string)view.GetRowCellValue(i, "MessageId") == id);
                    view.SetRowCellValue(row, view.Columns["Value"], old);
                });
                // Restoring through the grid also checks that a second edit of the same row
                // reaches the server.
                Assert.Equal(old, Get("MESSAGE GET " + id));
                console.AssertNoErrors();
            }
        }

        /// <summary>
        /// Turns each machine into "name,agent type", for example "DC-01,Desktop", and sorts the
        /// strings. Both sides of a comparison are built and sorted this way, so the order of the
        /// server list and of the grid does not matter.
        /// </summary>
        static System.Collections.Generic.List<string> Names(MachineStates machines)
        {
            return machines.Select(m => m.MachineName + "," + m.AgentType).OrderBy(n => n).ToList();
        }

        [Fact]
        public void AgentDistribution_ListsTheComputers_WithItsFilters()
        {
            using (var console = new ConsoleHost())
            {
                var shown = console.Run(() =>
                {
                    var view = (GridView)ConsoleActions.Field(ConsoleActions.Open("AgentDistribution"), "gridViewAgentDistribution");
                    // A closure, not a list: the same view is refiltered in place, so the rows
                    // must be read again after each filter action.
                    System.Func<System.Collections.Generic.List<string>> rows = () => Enumerable.Range(0, view.RowCount)
                        .Select(i => (MachineState)view.GetRow(i)).Select(m => m.MachineName + "," + m.AgentType).OrderBy(n => n).ToList();
                    var all = rows();
                    // Each filter action is followed at once by rows(), so each snapshot reflects
                    // the filter just chosen.
                    ConsoleHost.Action("Display only the domain controllers");
                    var dc = rows();
                    ConsoleHost.Action("Display only the unavailable machines");
                    var unavailable = rows();
                    return new { all, dc, unavailable };
                });
                Assert.Equal(UserSessionsTests.Server(s => Names(s.AgentDistribution)), shown.all);
                Assert.Equal(UserSessionsTests.Server(s => Names(s.AgentDistributionDCOnly)), shown.dc);
                // Names a known domain controller, so the equality above cannot pass on two empty
                // lists.
                Assert.Contains("DC-01,Desktop", shown.dc);
                Assert.Equal(UserSessionsTests.Server(s => Names(s.AgentDistributionUnavailable)), shown.unavailable);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void AutomaticMode_IsStarted_AndStopped()
        {
            using (var console = new ConsoleHost())
            {
                // Registered before Run because the automatic-mode form opens during the action;
                // closing it is all the answer does.
                console.Answer<AgentDistributionAutomaticModeForm>(f => f.Close());
                console.Run(() =>
                {
                    ConsoleActions.Open("AgentDistribution");
                    ConsoleHost.Action("Start the automatic mode");
                });
                // The server replies "1" once the mode is started and "0" after it is stopped,
                // compared as text.
                Assert.Equal("1", Get("DEPLOYER GET ACTIVE"));
                // Registered again before the stop action, which opens the same form.
                console.Answer<AgentDistributionAutomaticModeForm>(f => f.Close());
                console.Run(() => ConsoleHost.Action("Stop the automatic mode"));
                Assert.Equal("0", Get("DEPLOYER GET ACTIVE"));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Properties_AreSavedOnTheServer()
        {
            // Read first, so that the finally block can write it back even if an assertion fails.
            string old = Get("DEPLOYER GET TIMEOUT");
            try
            {
                using (var console = new ConsoleHost())
                {
                    console.Run(() =>
                    {
                        ConsoleActions.Open("AgentDistribution");
                        ConsoleHost.Action("Properties");
                        // The property sheet that the Properties action opened, used to look up
                        // the time-out editor by name.
                        var sheet = console.Document<ObtaTia.DocumentLibrary.DocumentForms.PropertyForm>();
                        ConsoleHost.Find<System.Windows.Forms.Control>(sheet, "textEditRebootTimeOut").Text = "75";
                        ConsoleHost.Action("Ok");
                    });
                    // The reply is text, so it is compared with "75" as a string.
                    Assert.Equal("75", Get("DEPLOYER GET TIMEOUT"));
                    console.AssertNoErrors();
                }
            }
            finally
            {
                // Restores the old value with a raw SET command, whatever the test outcome.
                Get("DEPLOYER SET TIMEOUT " + old);
            }
        }

        /// <summary>
        /// Returns the first desktop-agent entry of the computer from the server's list; First
        /// throws if there is none.
        /// </summary>
        static MachineState Desktop(string computer)
        {
            return UserSessionsTests.Server(s => s.AgentDistribution.First(m => m.MachineName == computer && m.AgentType == AgentType.Desktop));
        }

        /// <summary>
        /// Selects one computer on the Agent distribution page, runs the named action and returns
        /// the lines of its progress window; in each line, index 1 holds the status.
        /// </summary>
        static System.Collections.Generic.List<string[]> Act(ConsoleHost console, string action, string computer)
        {
            return console.Run(() =>
            {
                ConsoleActions.SelectComputers(ConsoleActions.Open("AgentDistribution"), computer);
                ConsoleHost.Action(action);
                return ConsoleActions.Progress(console);
            });
        }

        [Fact]
        public void Agent_IsUninstalled_AndInstalled()
        {
            using (var console = new ConsoleHost())
            {
                // Single also checks that acting on one computer produces exactly one progress
                // line.
                Assert.Equal("Success", Act(console, "Uninstall", "TS-01").Single()[1]);
                Assert.Equal(AgentStatus.NotInstalled, Desktop("TS-01").AgentStatus);
                Assert.Equal("Success", Act(console, "Install", "TS-01").Single()[1]);
                Assert.Equal(AgentStatus.Installed, Desktop("TS-01").AgentStatus);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Computer_IsRebooted_ShutDown_AndWokenUp()
        {
            using (var console = new ConsoleHost())
            {
                Assert.Equal("Success", Act(console, "Reboot", "DC-01").Single()[1]);
                // Shutdown comes after Reboot so the computer ends unavailable, which is the state
                // Wake up is checked from.
                Assert.Equal("Success", Act(console, "Shutdown", "DC-01").Single()[1]);
                // The status is stored as an int, so the enum member is cast before comparing.
                Assert.Equal((int)MachineState.CheckStatus.Unavailable, Desktop("DC-01").LastCheckStatus);
                Assert.Equal("Success", Act(console, "Wake up", "DC-01").Single()[1]);
                // After wake-up the check status must be back to the raw value 0.
                Assert.Equal(0, Desktop("DC-01").LastCheckStatus);
                console.AssertNoErrors();
            }
        }
    }
}
