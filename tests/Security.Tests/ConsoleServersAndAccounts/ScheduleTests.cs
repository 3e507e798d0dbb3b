/*
 * Checks that the Schedule dialog of the session-history report opens on the Existing choice when
 * a scheduled task is present, and that checking Add new enables the task name box and, once a
 * name is typed, the OK button. First a uniquely named XML task file is written into the task
 * helper's folder so the dialog has a task to offer. The finally block always deletes that file.
 */
using System;
using System.IO;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.Forms;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using Xunit;

namespace Security.Tests.ConsoleServersAndAccounts
{
    /// <summary>The Schedule dialog of a report, with a scheduled task in the tasks folder (removed again).</summary>
    public class ScheduleTests
    {
        [Fact]
        public void Existing_IsOfferedAndAddNewTakesAName_WhenATaskExists()
        {
            using (var console = new ConsoleHost())
            {
                // The GUID suffix gives the task a unique name, so it cannot clash with a file
                // from another run, and the delete removes only this test's file.
                string task = string.Format("{0}\\{1}.xml", TaskSchedulerHelper.GetFolder(), "Console_A " + Guid.NewGuid().ToString("N"));
                try
                {
                    File.WriteAllText(task, "<Configuration />");
                    bool existingOffered = false, nameEnabled = false, okEnabled = false;
                    // The handler is registered before Run because the dialog is modal and only
                    // the handler can act while it is open. It records the states in the captured
                    // flags and ends with Cancel, so nothing is scheduled.
                    console.Answer<ScheduleActionForm>(f =>
                    {
                        // With a task, the dialog opens on Existing: its list on, the name off.
                        existingOffered = ConsoleHost.Find<ComboBoxEdit>(f, "comboBoxEditExistingTask").Enabled
                            && !ConsoleHost.Find<TextEdit>(f, "textEditTaskName").Enabled
                            && ConsoleHost.Find<SimpleButton>(f, "simpleButtonOk").Enabled;
                        ConsoleHost.Find<CheckEdit>(f, "checkEditAddNew").Checked = true;
                        var name = ConsoleHost.Find<TextEdit>(f, "textEditTaskName");
                        // This is read after Add new is checked but before any text is typed, so
                        // it shows that the option alone unlocks the name box.
                        nameEnabled = name.Enabled;
                        name.Text = "Nightly";
                        okEnabled = ConsoleHost.Find<SimpleButton>(f, "simpleButtonOk").Enabled;
                        Assert.True(ConsoleHost.Click(f, "Cancel"));
                    });
                    console.Run(() =>
                    {
                        ConsoleHost.Select(typeof(SessionHistoryConfig).FullName);
                        ConsoleHost.Action("Schedule");
                    });
                    // The flags are asserted only after Run has returned and the dialog has been
                    // cancelled.
                    Assert.True(existingOffered);
                    Assert.True(nameEnabled);
                    Assert.True(okEnabled);
                }
                finally
                {
                    File.Delete(task);
                }
            }
        }
    }
}
