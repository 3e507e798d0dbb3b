/*
 * Receives the cleaner's progress notifications and writes each one to the trace output.
 */
using System;
using System.Diagnostics;
using System.Security.Policy;
using ObtaTia.DocumentLibrary.DocumentForms;

namespace ObtaTia.DocumentConfigurations.DatabaseManager
{
    public class EventCleanerTrace : ObtaTia.DocumentLibrary.DocumentForms.IProgress
    {
        public void NotifyProgress(int message, object sender, object data)
        {
            // The message is the numeric progress code, and data is the error text or null.
            Trace.TraceInformation("Logon cleaner {0} {1}", message, data);
        }
    }
}
