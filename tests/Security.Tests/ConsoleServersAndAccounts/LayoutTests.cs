/*
 * Checks that console screens and dialogs lay out each named control whole: visible, inside every
 * parent up to the screen, and clear of its siblings. It also checks that grids and charts take
 * the room meant for them, and that some settings typed in are saved. Each test starts a
 * ConsoleHost, drives the console inside Run, and asserts on what the closure returns. Dialogs are
 * handled by Answer callbacks registered before the Run that opens them; the callbacks copy their
 * findings into locals that are read after Run. Hidden, Fills and Page are the shared measures,
 * and tests that change server state restore it in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.DocumentLibrary.Forms;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Forms;
using Xunit;

namespace Security.Tests.ConsoleServersAndAccounts
{
    /// <summary>
    /// The screens whose layouts come from the port's .resx files: each control the code uses is
    /// shown whole at the screen's size.
    /// </summary>
    public class LayoutTests
    {
        /// <summary>The named controls that do not show whole inside their parents up to root, or overlap a sibling.</summary>
        static string[] Hidden(Control root, params string[] names)
        {
            // A name is reported as soon as one check fails: first overlap with a visible sibling,
            // then, at each level from the control up to root, an invisible control or bounds
            // leaving the parent's client area.
            return names.Where(name =>
            {
                var control = ConsoleHost.Find<Control>(root, name);
                var bounds = control.Bounds;
                // Rectangle.IntersectsWith needs a shared area, so siblings that only touch along
                // an edge are not an overlap. Hidden siblings are skipped.
                if (control.Parent.Controls.Cast<Control>().Any(s => s != control && s.Visible && s.Bounds.IntersectsWith(bounds)))
                    return true;
                // The walk stops at root, so root itself may be hidden or clipped. The control
                // must lie inside root for the walk to end there.
                for (var c = control; c != root; c = c.Parent)
                {
                    if (!c.Visible || !c.Parent.ClientRectangle.Contains(bounds))
                        return true;
                    // Bounds are carried up one level. A control at (10,10) in a panel located at
                    // (100,40) becomes (110,50), and is then checked against the panel's parent.
                    bounds.Offset(c.Parent.Location);
                }
                return false;
            }).ToArray();
        }

        /// <summary>
        /// Selects the server's child node by name and returns the control the config form now
        /// shows for it. The previous node's control is no longer current.
        /// </summary>
        static Control Open(string component)
        {
            ConsoleHost.Select(ConsoleHost.ServerChild(component));
            return ConfigForm.CurrentControl;
        }

        static bool Fills(Control grid, Control document)
        {
            // The grid must be strictly larger than half the document in both directions. For an
            // 800×600 document, 401×301 passes and 400×301 fails, because 800/2 is 400.
            return grid.Width > document.Width / 2 && grid.Height > document.Height / 2;
        }

        [Fact]
        public void UserSessionsAndAgentDistribution_GridsFillTheDocument()
        {
            using (var console = new ConsoleHost())
            {
                // The sessions result is taken before AgentDistribution is opened, because Open
                // replaces the current control.
                Assert.True(console.Run(() =>
                {
                    var sessions = Open("UserSessions");
                    bool sessionsFill = Fills(ConsoleHost.Find<Control>(sessions, "gridControlUserSessions"), sessions);
                    var agents = Open("AgentDistribution");
                    return sessionsFill && Fills(ConsoleHost.Find<Control>(agents, "gridControlAgentDistribution"), agents);
                }));
            }
        }

        [Fact]
        public void Messages_GridFillsTheDocumentUnderItsTitle()
        {
            using (var console = new ConsoleHost())
            {
                // The UserSessions title is read first so that the Messages title can be compared
                // with it after the Messages node replaces it.
                var shown = console.Run(() =>
                {
                    // Titled as its sibling nodes are.
                    string sessions = ConsoleHost.Find<Control>(Open("UserSessions"), "labelControlName").Text;
                    var messages = Open("Messages");
                    return new
                    {
                        Fills = Fills(ConsoleHost.Find<Control>(messages, "gridControlMessages"), messages),
                        Title = ConsoleHost.Find<Control>(messages, "labelControlName").Text,
                        Sessions = sessions,
                    };
                });
                Assert.True(shown.Fills);
                Assert.Equal(shown.Sessions, shown.Title);
            }
        }

        [Fact]
        public void ServerNode_ChartsLieSideBySide()
        {
            using (var console = new ConsoleHost())
            {
                var charts = console.Run(() =>
                {
                    ConsoleHost.Select(ConsoleHost.ServerNode);
                    return ConsoleHost.All<ChartControl>(ConfigForm.CurrentControl).Select(c => c.Bounds).ToList();
                });
                Assert.Equal(4, charts.Count);
                // Each pair is compared once, with j below i, which makes six checks for four
                // charts. On failure the message lists every chart's bounds.
                Assert.False(Enumerable.Range(0, 4).Any(i => Enumerable.Range(0, i).Any(j => charts[i].IntersectsWith(charts[j]))), string.Join(" ", charts));
            }
        }

        static Control GeneralPage(ConsoleHost console, string section = "ServerPropertiesGeneralSection")
        {
            // The property sheet opens from the server node's Properties action, and the pump
            // gives it time to appear before its sections are searched.
            ConsoleHost.Select(ConsoleHost.ServerNode);
            ConsoleHost.Action("Properties");
            ConsoleHost.Pump(500);
            return Page(console, section);
        }

        /// <summary>The section of the open property sheet, its page expanded as a click on its header would.</summary>
        static Control Page(ConsoleHost console, string section)
        {
            // Groups are matched by the name of the first control in their container, and only the
            // first NavBarControl of the property form is searched.
            foreach (NavBarGroup group in ConsoleHost.All<NavBarControl>(console.Document<PropertyForm>()).First().Groups)
                if (group.ControlContainer.Controls[0].Name == section)
                {
                    group.Expanded = true;
                    // The pump after expanding lets the page lay out before callers measure it.
                    ConsoleHost.Pump(200);
                    return group.ControlContainer.Controls[0];
                }
            // Null when no group holds the section. Callers pass the result straight on.
            return null;
        }

        [Fact]
        public void ServerGeneral_ShowsAllItsSettings()
        {
            using (var console = new ConsoleHost())
                Assert.Empty(console.Run(() => Hidden(GeneralPage(console),
                    "radioGroupPolicy", "textEditLocalizationMask", "buttonAddFile", "buttonDeleteFile", "checkBoxConfigLogoffExceedingSessions",
                    "checkBoxConfigWakeupWhenNeeded", "spinEditTimeQuotasLogoffCountDown", "checkBoxConfigCarryOverUnusedTimeCount", "checkBoxConfigLocalTime")));
        }

        [Fact]
        public void ServerGeneral_PolicyChosenWithItsRadioButtonIsSaved()
        {
            using (var console = new ConsoleHost())
            {
                // The current policy is read over the connection before the console changes it, so
                // the test can expect the opposite value and put the original back.
                bool before = console.Checker.Connection.GetBool("SERVER GET", "POLICY");
                try
                {
                    console.Run(() =>
                    {
                        var radio = ConsoleHost.Find<Control>(GeneralPage(console), "radioGroupPolicy");
                        // The first button is the most restrictive policy, the second the liberal one.
                        ((RadioButton)radio.Controls[before ? 1 : 0]).PerformClick();
                        ConsoleHost.Action("Apply");
                    });
                    Assert.Equal(!before, console.Checker.Connection.GetBool("SERVER GET", "POLICY"));
                    // Beyond the saved value, no error logged during the save may mention an
                    // InvalidCast.
                    Assert.DoesNotContain("InvalidCast", string.Join("\n", console.Errors));
                }
                finally
                {
                    // Runs even when an assertion fails, so the server keeps its policy for the
                    // other tests.
                    console.Checker.Connection.SetBool("SERVER SET", "POLICY", before);
                }
            }
        }

        [Fact]
        public void TemporaryAccount_ShowsItsFieldsAndOk()
        {
            using (var console = new ConsoleHost())
            {
                string[] hidden = null;
                // The wizard is answered through its Advanced button, and the TemporaryForm
                // handler below does the measuring.
                console.Answer<ObtaTia.UserLockLibrary.Wizard.ProtectedAccountWizardForm>(w => ConsoleHost.Click(w, "Advanced"));
                console.Answer<TemporaryForm>(f =>
                {
                    // Marked temporary so that its period fields are laid out, and the pump lets
                    // that layout finish before Hidden measures.
                    f.IsTemporary = true;
                    ConsoleHost.Pump(200);
                    hidden = Hidden(f, "buttonEditAccountName", "imageComboBoxAccountType", "imageComboBoxPaSetting",
                        "radioAccount", "dateTimeConfigStart", "dateTimeConfigEnd", "simpleButtonOk");
                    ConsoleHost.Click(f, "Cancel");
                });
                console.Run(() =>
                {
                    ConsoleHost.Select(ConsoleHost.ServerChild("ProtectedAccounts"));
                    // Single fails the test unless the action panel holds exactly one button, the
                    // one starting the protection wizard.
                    ConsoleHost.All<SimpleButton>(ActionPanelHelper.NavBarControl).Single().PerformClick();
                    ConsoleHost.Pump(500);
                });
                // If the dialog never opened, hidden is still null, and xUnit's Assert.Empty
                // throws on null, so the test fails rather than passing.
                Assert.Empty(hidden);
            }
        }

        [Fact]
        public void Options_ShowTheirFieldsAndButtons()
        {
            using (var console = new ConsoleHost())
            {
                string[] hidden = null;
                console.Answer<OptionsForm>(f =>
                {
                    var email = f.ConfigurationSections["EmailSettings"];
                    var commands = f.ConfigurationSections["ComputerCommands"];
                    // Both sections are measured from their own roots. OK and Cancel count as
                    // hidden when panelControl1's bounds do not contain theirs, each control's
                    // bounds taken as it reports them.
                    hidden = Hidden(email, "From", "SmtpServer", "SmtpPort", "Authentication", "UserName", "Password", "simpleButtonTest")
                        .Concat(Hidden(commands, "dropDownButtonAdd", "simpleButtonEdit", "simpleButtonDelete", "buttonClearAll"))
                        .Concat(Hidden(f, "navBarControl1"))
                        .Concat(new[] { "simpleButtonOk", "simpleButtonCancel" }.Where(b =>
                            !ConsoleHost.Find<Control>(f, "panelControl1").Bounds.Contains(ConsoleHost.Find<Control>(f, b).Bounds))).ToArray();
                    ConsoleHost.Click(f, "Cancel");
                });
                // DisplayOptions opens the OptionsForm that the handler above answers.
                console.Run(() => ((ObtaTia.UserLockAdmin.MainForm)console.Form).DisplayOptions());
                Assert.Empty(hidden);
            }
        }

        [Fact]
        public void TaskName_HasOkAndCancelInside()
        {
            using (var console = new ConsoleHost())
            {
                string[] hidden = null;
                console.Answer<TaskNameForm>(f =>
                {
                    hidden = Hidden(f, "textEditValue", "simpleButtonOk", "simpleButtonCancel");
                    ConsoleHost.Click(f, "Cancel");
                });
                console.Run(() =>
                {
                    // The scheduler node is selected by the configuration type's full name rather
                    // than by a server child name.
                    ConsoleHost.Select(typeof(UserLockSchedulerConfig).FullName);
                    ConsoleHost.Click(ConfigForm.CurrentControl, "Add task");
                });
                Assert.Empty(hidden);
            }
        }

        [Fact]
        public void AgentDistributionProperties_ShowAllTheirSettings()
        {
            using (var console = new ConsoleHost())
                Assert.Empty(console.Run(() =>
                {
                    Open("AgentDistribution");
                    ConsoleHost.Action("Properties");
                    // Both pages come from the same open sheet. Page expands each in turn before
                    // its controls are measured.
                    return Hidden(Page(console, "GeneralSection"),
                    "textEditRebootTimeOut", "checkEditCloseApplicationsUnsaved", "checkEditForceReboot", "comboBoxEditDistribution",
                    "checkEditCheckPreviousInstallAgent", "checkEditExcluseServersDeployment", "checkEditEnableRemoteRegistry")
                    .Concat(Hidden(Page(console, "AgentConfigurationSection"),
                    "checkEditScreenSaverAsLock", "checkEditDisableRefusedConnections", "checkEditNotDisplayErrors", "comboBoxEditJoinMode",
                    "labelControlTryJoin", "checkEditCheckNotProtectConsole")).ToArray();
                }));
        }

        [Fact]
        public void BlockUser_OfATemporaryAccountShowsEveryOption()
        {
            using (var console = new ConsoleHost())
            {
                // A user protected only by a running temporary account: the dialog adds the
                // pre-ticked Permanent row.
                DateTime start = DateTime.Today.AddDays(-1), end = DateTime.Today.AddDays(1);
                // A temporary account running from yesterday to tomorrow, so it is active today.
                // The test stops at once if it cannot be added.
                Assert.True(console.Checker.AddTemporaryProtectedAccount("asmith", start, end, ProtectedAccountType.User));
                try
                {
                    string[] hidden = null;
                    console.Answer<BlockUserActionForm>(f =>
                    {
                        hidden = Hidden(f, "memoEditMessage", "checkEditCloseAllSessions", "labelControlCloseAllSessions",
                            "checkEditWaitingSignout", "labelControlWaitingSignout", "checkBoxPermanent", "labelControlPermanent");
                        ConsoleHost.Click(f, "Cancel");
                    });
                    console.Run(() =>
                    {
                        // Selecting asmith's row makes the "Block the user" action open the
                        // BlockUserActionForm answered above.
                        ProtectedAccountsTests.SelectRow(ProtectedAccountsTests.OpenAccounts(), a => a.AccountName == "asmith");
                        ConsoleHost.Action("Block the user");
                    });
                    Assert.Empty(hidden);
                }
                finally
                {
                    // Deleted with the same name and period it was added with.
                    console.Checker.DeleteTemporaryProtectedAccount("asmith", start, end);
                }
            }
        }

        /// <summary>jdoe's consumed time, displayed from the user sessions.</summary>
        static Form ConsumedTime(ConsoleHost console)
        {
            var sessions = Open("UserSessions");
            var view = (GridView)ConsoleHost.Find<GridControl>(sessions, "gridControlUserSessions").MainView;
            // Visible indexes 0 to RowCount-1 are mapped to row handles, and the first row showing
            // jdoe is focused. First throws if jdoe has no row.
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Select(view.GetVisibleRowHandle).First(h => view.GetRowCellDisplayText(h, "UserName") == "jdoe");
            ConsoleHost.Pump(300);
            ConsoleHost.Action("Display the consumed time");
            // The longer pump waits for the consumed time document that the action opens before it
            // is fetched.
            ConsoleHost.Pump(1000);
            return console.Document<ObtaTia.UserLockLibrary.DocumentForms.TimeQuotasStatusForm>();
        }

        [Fact]
        public void ConsumedTime_NarrowerThanItsColumnsShowsNoHorizontalScrollBar()
        {
            using (var console = new ConsoleHost())
            {
                var shown = console.Run(() =>
                {
                    var grid = ConsoleHost.All<DataGridView>(ConsoleHost.Find<GridControl>(ConsumedTime(console), "gridControlUserQuotas")).First();
                    // The width below which the visible columns can no longer all keep their
                    // minimum size.
                    int columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.MinimumWidth);
                    // The console narrowed until the auto-width columns no longer fit.
                    console.Form.WindowState = FormWindowState.Normal;
                    // The console is shrunk 100 pixels at a time until the grid is narrower than
                    // its columns, or until the form is 300 pixels wide or less. With columns at
                    // 700, a grid 760 wide is shrunk once more.
                    while (grid.ClientSize.Width >= columns && console.Form.Width > 300)
                    {
                        console.Form.Width -= 100;
                        ConsoleHost.Pump(200);
                    }
                    // DataGridView's HorizontalScrollBar property is protected, so it is read
                    // through reflection with NonPublic and Instance flags.
                    var scroll = (ScrollBar)typeof(DataGridView).GetProperty("HorizontalScrollBar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(grid);
                    return new { Narrow = grid.ClientSize.Width < columns, Scroll = scroll.Visible };
                });
                // Narrow must hold, so the missing scroll bar is only checked once the columns no
                // longer fit.
                Assert.True(shown.Narrow);
                Assert.False(shown.Scroll);
            }
        }

        [Fact]
        public void ConsumedTime_GridsFillTheirPanesUnderTheirCaptions()
        {
            using (var console = new ConsoleHost())
            {
                var shown = console.Run(() =>
                {
                    var document = ConsumedTime(console);
                    var quotas = ConsoleHost.Find<GridControl>(document, "gridControlUserQuotas");
                    var grids = new[] { quotas, ConsoleHost.Find<GridControl>(document, "gridControlEffectiveUser") };
                    // For each HeaderControl beside a grid, the top of the grid's inner
                    // DataGridView plus the grid's own top must reach the header's bottom.
                    return new
                    {
                        // Each grid fills its pane, its rows shown under the pane's title band.
                        Fill = grids.All(g => g.Size == g.Parent.ClientSize && g.Parent.Controls.Cast<Control>().All(h => h == g || !(h is HeaderControl)
                            || ConsoleHost.All<DataGridView>(g).First().Top + g.Top >= h.Bottom)),
                        Captions = ((GridView)quotas.MainView).Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Where(c => c.Visible).Select(c => c.GetTextCaption()).ToArray(),
                    };
                });
                Assert.True(shown.Fill);
                // The visible columns must carry these captions in this order.
                Assert.Equal(new[] { ObtaTia.UserLockLibrary.Properties.Resources.Sessions, ObtaTia.UserLockLibrary.Properties.Resources.Day,
                    ObtaTia.UserLockLibrary.Properties.Resources.Week, ObtaTia.UserLockLibrary.Properties.Resources.Month, ObtaTia.UserLockLibrary.Properties.Resources.Quarter,
                    ObtaTia.UserLockLibrary.Properties.Resources.Semester, ObtaTia.UserLockLibrary.Properties.Resources.Year }, shown.Captions);
            }
        }

        [Fact]
        public void ServiceImpersonation_CredentialsAreTypedAndTested()
        {
            using (var console = new ConsoleHost())
            {
                var shown = console.Run(() =>
                {
                    var page = GeneralPage(console, "AdminAccountSection");
                    var hidden = Hidden(page, "labelControlAdminDomain", "textEditAdminDomain", "labelControlAdminAccount", "textEditAdminAccount",
                        "labelControlPassword", "textEditAdminPassword", "buttonTestAccount");
                    // Typed in this order: a new domain or account empties the password.
                    ConsoleHost.Find<Control>(page, "textEditAdminDomain").Text = ".";
                    ConsoleHost.Find<Control>(page, "textEditAdminAccount").Text = Environment.UserName;
                    ConsoleHost.Find<Control>(page, "textEditAdminPassword").Text = "secret";
                    // The result label's text after Test must be the resource for valid
                    // credentials.
                    ConsoleHost.Click(page, "Test");
                    return new { Hidden = hidden, Result = ConsoleHost.Find<Control>(page, "labelControlResultTest").Text };
                });
                Assert.Empty(shown.Hidden);
                Assert.Equal(ObtaTia.UserLockLibrary.Properties.Resources.AdminCredentialsValid, shown.Result);
            }
        }

        [Fact]
        public void ServerSecurity_EachRightsBoxesSitInItsRowUnderTheirHeaders()
        {
            using (var console = new ConsoleHost())
            {
                var misplaced = console.Run(() =>
                {
                    var page = GeneralPage(console, "ServerPropertiesSecuritySection");
                    // Screen rectangles let the controls be compared even though they sit in
                    // different containers.
                    Func<string, Rectangle> screen = name =>
                    {
                        var c = ConsoleHost.Find<Control>(page, name);
                        return c.RectangleToScreen(c.ClientRectangle);
                    };
                    var headers = new Dictionary<string, string> { { "Allow", "labelControlAllow" }, { "Deny", "labelControlDeny" }, { "AllowRO", "labelControl8" }, { "DenyRO", "labelControl7" } };
                    // Keys are the parts of the check box names. The values name each row's label,
                    // so CustomMessages is matched with labelControlMessages.
                    var rows = new Dictionary<string, string> { { "Permissions", "Permissions" }, { "ServerProperties", "ServerProperties" }, { "AgentDistribution", "AgentDistribution" },
                        { "UserSessions", "UserSessions" }, { "CustomMessages", "Messages" }, { "ProtectedAccount", "ProtectedAccount" } };
                    // Six rights by four columns give 24 names, for example
                    // checkEditPermissionsAllow.
                    var boxes = rows.Keys.SelectMany(right => headers.Keys.Select(column => "checkEdit" + right + column)).ToArray();
                    // Hidden names come first, then a right and column pair, such as
                    // PermissionsDeny, for each box out of place.
                    return Hidden(page, boxes).Concat(rows.SelectMany(row => headers.Where(header =>
                    {
                        Rectangle box = screen("checkEdit" + row.Key + header.Key), label = screen("labelControl" + row.Value), title = screen(header.Value);
                        // A box with top 100 and height 14 has its middle at 107. That point must
                        // lie within its row label's top and bottom, and its horizontal centre
                        // must lie within its column header's left and right.
                        int middle = box.Top + box.Height / 2, centre = box.Left + box.Width / 2;
                        return middle < label.Top || middle > label.Bottom || centre < title.Left || centre > title.Right;
                    }).Select(header => row.Key + header.Key))).ToArray();
                });
                Assert.Empty(misplaced);
            }
        }

        [Fact]
        public void AccountProperties_ShowNoSeveralAccountsNoticeForOneAccount_AndWordsForTheSessionLength()
        {
            using (var console = new ConsoleHost())
            {
                var shown = console.Run(() =>
                {
                    ProtectedAccountsTests.SelectRow(ProtectedAccountsTests.OpenAccounts(), "jdoe");
                    ConsoleHost.Action("Properties");
                    ConsoleHost.Pump(500);
                    // The general section is found among all controls of the sheet, and for a
                    // single account its several-accounts notice must stay hidden.
                    var page = ConsoleHost.All<Control>(console.Document<PropertyForm>()).First(c => c.Name == "ProtectedAccountGeneralSection");
                    var combo = ConsoleHost.Find<ComboBoxEdit>(console.Document<PropertyForm>(), "comboBoxEditMaxSessionLength");
                    return new { Page = page.Visible, Notice = ConsoleHost.Find<Control>(page, "labelControlInformation").Visible,
                        Choices = combo.Properties.Items.Cast<object>().Select(i => i.ToString()).ToArray() };
                });
                Assert.True(shown.Page);
                Assert.False(shown.Notice);
                Assert.Contains(ObtaTia.DocumentLibrary.Properties.Resources.AllowedSessions_Unlimited, shown.Choices);
                // A brace left in any choice would mean a format placeholder shown unfilled
                // instead of words for the length.
                Assert.DoesNotContain(shown.Choices, c => c.Contains("{"));
            }
        }

        [Fact]
        public void Options_TitleBandNamesTheWindow()
        {
            using (var console = new ConsoleHost())
            {
                string title = null, caption = null;
                console.Answer<OptionsForm>(f =>
                {
                    title = ConsoleHost.Find<Control>(f, "labelConfigTitle").Text;
                    caption = f.Text;
                    ConsoleHost.Click(f, "Cancel");
                });
                console.Run(() => ((ObtaTia.UserLockAdmin.MainForm)console.Form).DisplayOptions());
                // The title band's label must read exactly as the window caption.
                Assert.Equal(caption, title);
            }
        }
    }
}
