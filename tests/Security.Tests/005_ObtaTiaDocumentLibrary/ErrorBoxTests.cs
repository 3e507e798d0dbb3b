/*
 * Shown starts a WinForms timer and then calls Global.DisplayException, which blocks while its
 * modal box is open. The timer's Tick runs inside that modal loop: it finds the modal form, reads
 * its message text by reflection and closes it, which lets the call return. The test uses this to
 * check that both a plain exception and a DbException subclass show their message.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary;
using Xunit;

namespace Security.Tests.DocumentLibraryTests
{
    /// <summary>The error box Global.DisplayException shows, read and closed as it opens.</summary>
    public class ErrorBoxTests
    {
        /// <summary>
        /// DbException's message constructor is protected, so the test derives its own type to get
        /// one.
        /// </summary>
        class DatabaseFault : DbException
        {
            public DatabaseFault(string message) : base(message) { }
        }

        static string Shown(Exception ex)
        {
            string text = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Ticks that fire before the box has opened find no modal form and simply wait for
                // the next tick.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null)
                    return;
                // msgbox_text is a non-public field of the box's own type, and text stays null if
                // no box was ever found.
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            };
            timer.Start();
            Global.DisplayException(ex);
            timer.Dispose();
            return text;
        }

        [Fact]
        public void DisplayException_ShowsTheErrorsMessage()
        {
            Global.ApplicationName = "UserLock";
            Assert.Contains("The disk is full", Shown(new InvalidCastException("The disk is full")));
            Assert.Contains("Table 'Events' is missing", Shown(new DatabaseFault("Table 'Events' is missing")));
        }
    }
}
