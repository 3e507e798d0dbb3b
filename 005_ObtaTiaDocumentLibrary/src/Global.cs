using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using NativeLibrary;
using ObtaTia.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Localization;
using DevExpress.XtraBars.Docking;
using ObtaTia.DocumentLibrary.CheckNewVersionService;

namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// <para>Provides a global access point to the common methods used by an application:
    /// registry keys, data folders, event log, log file, error display, help, version check
    /// and main form side panels.</para>
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// Default online help address.
        /// </summary>
        private const string HelpUrl = "http://www.obtatia.example/products/userlock/help/";

        /// <summary>
        /// <para>Specifies the application name. This is typically used as the caption of all message boxes, error messages,
        /// and to build registry keys and data folders.</para>
        /// </summary>
        public static string ApplicationName;

        /// <summary>
        /// <para>Specifies the application icon used by the forms.</para>
        /// </summary>
        public static string ApplicationIcon;

        /// <summary>
        /// <para>Specifies the application head icon used by the forms.</para>
        /// </summary>
        public static string ApplicationRootIcon;

        /// <summary>
        /// Stores a reference to the root XML element containing application specific information for the current
        /// user.
        /// </summary>
        public static XmlNode UserConfigNode;

        /// <summary>
        /// <para>References the main form of the application.</para>
        /// </summary>
        public static Form MainForm;

        /// <summary>
        /// <para>References the configuration form.</para>
        /// </summary>
        public static DocumentForms.ConfigForm ConfigForm = null;

        /// <summary>
        /// <para>Stores a reference to the root XML element containing application specific
        /// information that is common to all users.</para>
        /// </summary>
        public static XmlNode GlobalUserConfigNode;

        /// <summary>
        /// <para>Machine configuration XML element.</para>
        /// </summary>
        public static XmlNode MachineConfigNode;

        /// <summary>
        /// <para>Global machine configuration XML element.</para>
        /// </summary>
        public static XmlNode GlobalMachineConfigNode;

        /// <summary>
        /// <para>Event Log source.</para>
        /// </summary>
        public static String EventSource;

        /// <summary>
        /// <para>Event log used to write application events.</para>
        /// </summary>
        public static EventLog EventLog;

        /// <summary>
        /// <para>References the application key in the system registry for machine level access.</para>
        /// </summary>
        /// <seealso cref="Microsoft.Win32.Registry"/>
        public static RegistryKey MachineApplicationKey;

        /// <summary>
        /// <para>References the application key in the system registry for user level access.</para>
        /// </summary>
        /// <seealso cref="Microsoft.Win32.Registry"/>
        public static RegistryKey UserApplicationKey;
        /// <summary>
        /// Culture name read from the registry, later used to pick the version service language.
        /// </summary>
        static string _strCulture;

        /// <summary>
        /// <para>References the culture used by the application. It is read from the machine
        /// registry key if set, otherwise the current UI culture is used.</para>
        /// </summary>
        public static CultureInfo Culture = null;

        /// <summary>
        /// <para>References the application folder in the user application data folder.</para>
        /// </summary>
        public static String ApplicationDataFolder = string.Empty;

        /// <summary>
        /// <para>References the company folder in the user application data folder.</para>
        /// </summary>
        public static String CompanyDataFolder = string.Empty;

        /// <summary>
        /// <para>References the application folder in the common application data folder.</para>
        /// </summary>
        public static String CommonApplicationDataFolder = string.Empty;

        /// <summary>
        /// <para>References the company folder in the common application data folder.</para>
        /// </summary>
        public static String CommonCompanyDataFolder = string.Empty;

        /// <summary>
        /// <para>References the default database file of the application.</para>
        /// </summary>
        /// <seealso cref="Global.CommonApplicationDataFolder"/>
        public static String DefaultDatabase = string.Empty;
        /// <summary>
        /// Cached drive-to-share map; null until first read.
        /// </summary>
        static SortedList<String, String> _networkDrives = null;

        /// <summary>
        /// <para>Image used in the report headers.</para>
        /// </summary>
        public static String ReportHeaderImage;
        /// <summary>
        /// Hidden owner window for the offline help, created on first use.
        /// </summary>
        private static Form _formEmptyMenu = null;

        /// <summary>
        /// Defines a routine without parameters.
        /// </summary>
        public delegate void SimpleRoutine();
        /// <summary>
        /// <para>Specifies the routine to call to start the shell.</para>
        /// </summary>
        public static SimpleRoutine StartShell;
        static IPluginSurvey _pluginSurvey;
        static DockVisibility _DefaultQuickAccessVisibility;

        /// <summary>
        /// User access privileges.
        /// </summary>
        enum elevations
        {
            /// <summary>
            /// Ordered from most to least privileged; only userElevatedAdmin and userGeneral are
            /// compared directly.
            /// </summary>
            userElevatedAdmin = 0,
            userElevatedGeneral = 1,
            userGeneral = 2
        }

        /// <summary>
        /// <para>Initializes the application event log with the specified source.</para>
        /// </summary>
        /// <param name="eventSource">Source of the events.</param>
        public static void InitEvenLog(string eventSource)
        {
            EventSource = eventSource;
            // Events go to the Application log on the local machine under the given source.
            EventLog = new EventLog("Application", ".", EventSource);
        }


        /// <summary>
        /// <para>Sets the application keys, Software\ObtaTia\[ApplicationName], for the current user and the local machine.</para>
        /// </summary>
        /// <seealso cref="Registry"/>
        /// <seealso cref="RegistryKey"/>
        public static void InitRegistryKeys()
        {
            // The current-user hive is writable by the user, so no fallback is attempted here.
            UserApplicationKey = Registry.CurrentUser.CreateSubKey(String.Format("Software\\ObtaTia\\{0}", ApplicationName));

            //Read data from machine registry.
            try
            {
                // Creating a key under HKLM needs write access. Without it, a read-only open is
                // attempted instead, and MachineApplicationKey may stay null, which every caller
                // checks for.
                MachineApplicationKey = Registry.LocalMachine.CreateSubKey(String.Format("Software\\ObtaTia\\{0}", ApplicationName));
            }
            catch
            {
                try
                {
                    MachineApplicationKey = Registry.LocalMachine.OpenSubKey(String.Format("Software\\ObtaTia\\{0}", ApplicationName), false);
                }
                catch
                {
                    //Do nothing, the application cannot read/write to the machines registry.
                }
            }
        }


        /// <summary>
        /// <para>Sets the application culture from the machine registry key, or from the current UI culture.</para>
        /// </summary>
        public static void InitCulture()
        {
            // GetValue returns null when the value is absent. A non-string value, such as a DWORD,
            // makes this cast throw.
            _strCulture = MachineApplicationKey != null ? (string)MachineApplicationKey.GetValue("Culture") : string.Empty;

            if (!string.IsNullOrEmpty(_strCulture))
            {
                // An unknown culture name throws CultureNotFoundException here.
                Culture = new CultureInfo(_strCulture, true);
                System.Threading.Thread.CurrentThread.CurrentUICulture = Culture;
            }
            else
                Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // Runs after Culture has been chosen, so the "en-US" fallback only affects the
            // language code sent to the version service, not the UI culture.
            if (string.IsNullOrWhiteSpace(_strCulture))
            {
                _strCulture = "en-US";
            }

        }

        /// <summary>
        /// Activates the custom print preview localizer for the Japanese culture.
        /// </summary>
        public static void InitCustomDevExpressLocalizer()
        {
            try
            {
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "ja-JP")
                {
                    PreviewLocalizer.Active = new CustomDevExpressLocalizer(PreviewLocalizer.CreateDefaultLocalizer());
                }

            }
            catch
            {
            }
        }


        /// <summary>
        /// Translates an event ID to an event type, using the two bits above the lower 30 bits.
        /// </summary>
        /// <param name="eventId">The event ID to get information from</param>
        /// <returns>EventLogEntryType indicating the type of event</returns>
        static EventLogEntryType EventIdType(long eventId)
        {
            // The top two bits of a 32-bit event id select the type. For example 0xC0000001 >> 30
            // = 3 gives Error, and 0x40000064 >> 30 = 1 gives Information. Ids with bits set above
            // bit 31, or negative ids, fall to the default.
            long sev = eventId >> 30;
            long type = sev;
            switch (type)
            {
                case 0:
                    return EventLogEntryType.SuccessAudit;
                case 1:
                    return EventLogEntryType.Information;
                case 2:
                    return EventLogEntryType.Warning;
                case 3:
                    return EventLogEntryType.Error;
                default:
                    return EventLogEntryType.SuccessAudit;
            }
        }


        /// <summary>
        /// Writes an event to the event log; the event type is inferred from the event id.
        /// </summary>
        /// <param name="eventId">Id of the event to write.</param>
        /// <param name="values">Event parameters.</param>
        public static void WriteEvent(long eventId, params Object[] values)
        {
            WriteEvent(eventId, EventIdType(eventId), values);
        }


        /// <summary>
        /// Writes an event of the specified type to the event log.
        /// </summary>
        /// <param name="eventId">Id of the event to write.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="values">Event parameters.</param>
        public static void WriteEvent(long eventId, EventLogEntryType eventType, params Object[] values)
        {
            WriteEvent(eventId, 0, eventType, values);
        }


        /// <summary>
        /// Writes an event of the specified category and type to the event log.
        /// </summary>
        /// <param name="eventId">Id of the event to write.</param>
        /// <param name="eventCategory">Category of the event.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="values">Event parameters.</param>
        public static void WriteEvent(long eventId, int eventCategory, EventLogEntryType eventType, params Object[] values)
        {
            EventInstance myEvent = new EventInstance(eventId, eventCategory, eventType);

            // Requires InitEvenLog to have run first; until then EventLog is null and this call
            // throws.
            EventLog.WriteEvent(myEvent, values);
        }


        /// <summary>
        /// Shows an error message with an error icon.
        /// </summary>
        /// <param name="message">Message to display.</param>
        public static void DisplayError(string message)
        {
            DisplayError(null, message);
        }


        /// <summary>
        /// Closes the splash screen and shows an error message with an error icon.
        /// </summary>
        /// <param name="owner">Owner window.</param>
        /// <param name="message">Message to display.</param>
        public static void DisplayError(System.Windows.Forms.IWin32Window owner, string message)
        {
            Splasher.Close();
            DevExpress.XtraEditors.XtraMessageBox.Show(owner, message, ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Traces and displays an exception.
        /// </summary>
        /// <param name="ex">Instance of system.exception thrown.</param>
        public static void DisplayException(Exception ex)
        {
            DisplayException(null, ex);
        }


        /// <summary>
        /// Traces the exception and displays its message with an error icon.
        /// </summary>
        /// <param name="owner">Owner window.</param>
        /// <param name="ex">An instance of thrown system.exception</param>
        public static void DisplayException(System.Windows.Forms.IWin32Window owner, Exception ex)
        {
            // The ErrorOccured resource receives the message plus the type name as {0} and the
            // stack trace as {1}.
            String s = String.Format(ObtaTia.DocumentLibrary.Properties.Resources.ErrorOccured, ex.Message + "\n" + ex.GetType().Name + "\n", ex.StackTrace);
            if (ex is DbException)
            {
                DbException dbEx = (DbException)ex;
                s = string.Format(ObtaTia.DocumentLibrary.Properties.Resources.GenericDatabaseError, dbEx.Message);
            }

            if (ex is InvalidOperationException) // General connection exceptions are wrapped in this instance.
            {
                InvalidOperationException dbEx = (InvalidOperationException)ex;
                // -2146233079 is 0x80131509, the standard HRESULT of InvalidOperationException.
                // Subclasses that set their own HRESULT keep the generic error text built above.
                if (Marshal.GetHRForException(dbEx) == -2146233079)
                    s = string.Format(ObtaTia.DocumentLibrary.Properties.Resources.GenericDatabaseError, dbEx.Message);
            }
            // This check runs last, so a user or fault message replaces any database text chosen
            // above. Only the message is traced for these exceptions, not the stack.
            if (ex is UserException || ex is System.ServiceModel.FaultException) // Custom message to users - for proper localization.
            {
                s = ex.Message;
                TraceLog.TraceError(s);
            }
            else
                TraceLog.TraceError(ex.ToString());

            DisplayError(owner, s);
        }


        /// <summary>
        /// Creates the company and application folders in the user application data folder.
        /// </summary>
        public static void InitApplicationDataFolder()
        {
            // Builds the roaming profile folder ApplicationData\ObtaTia\[ApplicationName].
            // ApplicationName must be set before this call.
            String appSharedFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\ObtaTia";
            if (!System.IO.Directory.Exists(appSharedFolder))
                System.IO.Directory.CreateDirectory(appSharedFolder);
            Global.CompanyDataFolder = appSharedFolder;

            appSharedFolder = String.Format("{0}\\{1}", appSharedFolder, ApplicationName);
            if (!System.IO.Directory.Exists(appSharedFolder))
                System.IO.Directory.CreateDirectory(appSharedFolder);
            ApplicationDataFolder = appSharedFolder;
        }


        /// <summary>
        /// Gets the Default Connection String to a Microsoft Jet OLE DB 4.0
        /// Access Database.
        /// </summary>
        public static string DefaultConnectionString
        {
            get
            {
                return String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;Data Source={0};", DefaultDatabase);
            }
        }


        /// <summary>
        /// Gets the Default Connection's ADO.NET Provider name.
        /// </summary>
        public static string DefaultDatabaseProvider
        {
            get
            {
                return "System.Data.OleDb";
            }
        }

        /// <summary>
        /// Sets, and creates if requested, the company and application folders in the common
        /// application data folder, and sets the default database path.
        /// </summary>
        public static void InitCommonApplicationDataFolder(bool create)
        {
            // With create false, only the paths are computed; nothing is created on disk.
            String appSharedFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\ObtaTia";
            if (create && !System.IO.Directory.Exists(appSharedFolder))
                System.IO.Directory.CreateDirectory(appSharedFolder);
            Global.CommonCompanyDataFolder = appSharedFolder;

            appSharedFolder = String.Format("{0}\\{1}", appSharedFolder, ApplicationName);
            if (create && !System.IO.Directory.Exists(appSharedFolder))
                System.IO.Directory.CreateDirectory(appSharedFolder);
            Global.CommonApplicationDataFolder = appSharedFolder;

            // Example: ...\ObtaTia\App\Database\App.mdb. When that file is absent, App.mdb in the
            // startup folder is used without checking that it exists.
            Global.DefaultDatabase = String.Format("{0}\\Database\\{1}.mdb", CommonApplicationDataFolder, Global.ApplicationName);
            if (!System.IO.File.Exists(Global.DefaultDatabase))
                Global.DefaultDatabase = String.Format("{0}\\{1}.mdb", System.Windows.Forms.Application.StartupPath, Global.ApplicationName);
        }


        /// <summary>
        /// Adds a trace listener writing to a log file.
        /// </summary>
        /// <param name="machine">Write the log file in the common application folder (true)
        /// or in the user application folder (false).</param>
        /// <param name="fileName">Log file name without extension.</param>
        /// <param name="clearPrevious">Delete the previous log file.</param>
        /// <remarks>The log file is deleted when larger than 1 MB.</remarks>
        public static void InitLogFile(bool machine = false, string fileName = "Log", bool clearPrevious = false)
        {
            // The folder init methods must run first; with an empty folder the path becomes
            // "\Log.txt" at the root of the current drive.
            string full = string.Format("{0}\\{1}.txt", machine ? CommonApplicationDataFolder : ApplicationDataFolder, fileName);
            try
            {
                // 1048576 bytes is 1 MB. A failed delete is ignored, and the listener then appends
                // to the existing file.
                if (clearPrevious || (File.Exists(full) && new FileInfo(full).Length > 1048576))
                    File.Delete(full);
            }
            catch (Exception) { }

            try
            {
                // A value that is not a DWORD makes the cast throw; the catch leaves verbose
                // logging off.
                if (MachineApplicationKey != null && (int)MachineApplicationKey.GetValue("VerboseConsoleLog", 0) == 1)
                    TraceLog.VerboseLog = true;
            }
            catch { }

            System.Diagnostics.TextWriterTraceListener txwlog = new System.Diagnostics.TextWriterTraceListener(full);
            txwlog.TraceOutputOptions = System.Diagnostics.TraceOptions.DateTime;
            // AutoFlush makes every trace line reach the file immediately, so entries survive a
            // crash.
            Trace.AutoFlush = true;
            Trace.Listeners.Add(txwlog);
        }


        /// <summary>
        /// <para>Returns the currently mapped network drives of the machine.</para>
        /// </summary>
        public static SortedList<String, String> NetworkDrives
        {
            get
            {
                // Drives are read once and cached for the process lifetime, so drives mapped later
                // are not seen.
                if (_networkDrives == null)
                    SystemRoutines.GetNetworkDrives(out _networkDrives);

                return _networkDrives;
            }
        }

        /// <summary>
        /// Translates a path on a mapped drive to the network share equivalent.
        /// </summary>
        /// <param name="path">The path to translate.</param>
        /// <returns>True if the path has been translated.</returns>
        public static bool DriveToShare(ref String path)
        {
            // UNC paths and strings shorter than "X:\" cannot be translated.
            if (path.StartsWith("\\\\") || path.Length < 3)
                return false;

            if (path[1] != Path.VolumeSeparatorChar || path[2] != Path.DirectorySeparatorChar)
                return false;

            string drive = path.Substring(0, 2);
            string share;

            if (NetworkDrives.TryGetValue(drive, out share))
            {
                // Example: "Z:\data\f.txt" with Z: mapped to \\srv\share becomes
                // \\srv\share\data\f.txt.
                path = Path.Combine(share, path.Substring(3));
                return true;
            }

            return false;
        }


        /// <summary>
        /// Display HelpFile with empty url which means default landing page.
        /// </summary>
        public static void DisplayHelpFile()
        {
            string pagePath = string.Empty;
            DisplayHelpFile(pagePath);
        }


        /// <summary>
        /// Display the specified help page online, or in the offline help file
        /// when offline help is configured or the online help cannot be shown.
        /// </summary>
        /// <param name="pagePath">Page path that should be shown in help file. 
        /// Empty path mean 'home', landing page.</param>
        public static void DisplayHelpFile(string pagePath)
        {
            string strDefPageURL = HelpUrl;//link for default landing page
            bool bHelpOff = false;
            string defPageURL = string.Empty;
            string strCurDefRegBrow = string.Empty;
            RegistryKey hostKey = null;
            elevations escape = elevations.userGeneral;
            string HKU_strTrustedDomainsKeyPath = string.Empty;
            string applicationname = string.Empty;
            string executable = string.Empty;
            using (HourGlass h = new HourGlass())
            {
                // Only the built-in default address is localized; a HelpUrl registry value read
                // below replaces it for every culture.
                if (System.Globalization.CultureInfo.CurrentUICulture.Name == "fr-FR")
                    strDefPageURL = strDefPageURL.Replace(".example/products/userlock/help/", "-fr.example/logiciels/userlock/aide/");

                if (MachineApplicationKey != null)
                {
                    strDefPageURL = (MachineApplicationKey.GetValue("HelpUrl") != null && !string.IsNullOrWhiteSpace(MachineApplicationKey.GetValue("HelpUrl").ToString())) ? MachineApplicationKey.GetValue("HelpUrl").ToString() : strDefPageURL;
                    // Any UseHelpOffline value equal to "true", in any letter case, forces the
                    // offline .chm help.
                    bHelpOff = MachineApplicationKey.GetValue("UseHelpOffline") != null ? string.Compare(MachineApplicationKey.GetValue("UseHelpOffline").ToString(), "true", true) == 0 : false;
                }

                if (!bHelpOff)
                {
                    if (InternetAvailability.IsInternetAvailable())//check for internet connection.
                    {
                        //get user privileges
                        strCurDefRegBrow = GetDefaultBrowserName();//get user default browser
                        GetEscape(out escape, out HKU_strTrustedDomainsKeyPath);

                        // Trusted-site handling only runs when the default browser command
                        // contains "iexplore" and the Active Setup entry reports it installed.
                        if (!string.IsNullOrWhiteSpace(strCurDefRegBrow) && strCurDefRegBrow.ToLower().Contains("iexplore") && IsIE8Installed(escape))
                        {
                            //check if site is in trusted domains
                            Uri hostURL = new Uri(strDefPageURL);
                            if (hostURL != null && hostURL.Host.Contains("."))
                            {
                                if (hostURL.Host.Split('.').Length > 1)
                                    executable = hostURL.Host.Substring(0, hostURL.Host.IndexOf("."));
                                applicationname = hostURL.Host.Substring(hostURL.Host.IndexOf(".") + 1);
                            }
                            // A domain containing "obtatia" is checked at domain level; other
                            // domains are checked at their host subkey.
                            if (applicationname.ToLower().Contains("obtatia"))
                                hostKey = Registry.Users.OpenSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}", HKU_strTrustedDomainsKeyPath, applicationname));
                            else
                                hostKey = Registry.Users.OpenSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}\\{2}", HKU_strTrustedDomainsKeyPath, applicationname, executable));

                            if (hostKey == null)
                            {
                                if (DevExpress.XtraEditors.XtraMessageBox.Show(MainForm, ObtaTia.DocumentLibrary.Properties.Resources.AddTrustedSitesConfirmation, ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // RID 500 accounts, and users whose token owner is not the
                                    // Administrators group, write only their own hive. Otherwise
                                    // every loaded S-1-5-21 profile except RID 500 is written. Any
                                    // failure inside BuildSubDomainPath_Registry is swallowed.
                                    if (escape == elevations.userElevatedAdmin || !WindowsIdentity.GetCurrent().Owner.IsWellKnown(WellKnownSidType.BuiltinAdministratorsSid))
                                        BuildSubDomainPath_Registry(HKU_strTrustedDomainsKeyPath, applicationname, executable);
                                    else
                                    {
                                        RegistryKey userProfileList = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\ProfileList");
                                        try
                                        {
                                            foreach (string userKeyPath in userProfileList.GetSubKeyNames())
                                            {
                                                if (userKeyPath.StartsWith("S-1-5-21-") && !userKeyPath.EndsWith("-500"))
                                                    BuildSubDomainPath_Registry(userKeyPath, applicationname, executable);
                                            }

                                        }
                                        finally
                                        {
                                            if (userProfileList != null)
                                                userProfileList.Dispose();
                                        }
                                    }
                                }
                                else
                                {
                                    // Declining to add the trusted site falls back to the offline
                                    // help.
                                    bHelpOff = true;
                                }
                            }
                        }

                        if (!bHelpOff)
                        {
                            //check for page path value
                            if (string.IsNullOrWhiteSpace(pagePath))
                                defPageURL = strDefPageURL;
                            else//set page path if it is specified
                                defPageURL = string.Format("{0}{1}{2}", strDefPageURL, strDefPageURL.EndsWith("/") ? string.Empty : "/", pagePath);

                            //launch
                            if (!Method_Call(defPageURL, escape))
                                bHelpOff = true;
                        }
                    }
                    else
                        bHelpOff = true;
                }

                if (bHelpOff)
                {
                    // A hidden form is kept and reused as the owner for the HTML Help window;
                    // CreateControl gives it a window handle.
                    if (_formEmptyMenu == null)
                        _formEmptyMenu = new Form();
                    _formEmptyMenu.CreateControl();
                    if (!string.IsNullOrEmpty(pagePath))
                        Help.ShowHelp(_formEmptyMenu, Application.StartupPath + string.Format("\\{0}.chm", ApplicationName), string.Format("{0}{1}", System.Globalization.CultureInfo.CurrentUICulture.Name == "fr-FR" ? "/French/" : "/English/", pagePath));
                    else
                        Help.ShowHelp(_formEmptyMenu, Application.StartupPath + string.Format("\\{0}.chm", ApplicationName));
                }
            }
            // The survey is launched whether help was shown online, offline or not at all.
            LaunchPluginSurvey("UL_HELP_LAUNCH");
        }


        /// <summary>
        /// Launch help url in the browser, through an internet shortcut for elevated administrators.
        /// </summary>
        /// <param name="url">URL that should be shown in help.</param>
        /// <param name="escAccess">Gets values for user access.</param>
        /// <returns>True if success, otherwise false.</returns>
        static bool Method_Call(string url, elevations escAccess)
        {
            bool bResult = true;
            try
            {
                // Only a RID 500 account starts the URL directly. Other users whose token owner is
                // the Administrators group open it through explorer and a .url shortcut. Everyone
                // else starts the URL directly.
                if (escAccess == elevations.userElevatedAdmin)
                {
                    ProcessStartInfo procstartinfo = new ProcessStartInfo(url);
                    Process.Start(procstartinfo);
                }
                else if (WindowsIdentity.GetCurrent().Owner.IsWellKnown(WellKnownSidType.BuiltinAdministratorsSid))
                {
                    string strWindowsDir = Environment.GetFolderPath(Environment.SpecialFolder.System);
                    // The parent of the System folder is the Windows folder, where explorer.exe is
                    // expected.
                    String executePath = System.IO.Path.Combine(Directory.GetParent(strWindowsDir).FullName, "explorer.exe");
                    if (!File.Exists(executePath))
                        bResult = false;
                    else
                    {
                        String directory = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ObtaTia", ApplicationName, "Temp");
                        if (!Directory.Exists(directory))
                            Directory.CreateDirectory(directory);
                        // The shortcut file has a fixed name and is overwritten on every call.
                        C_URL_FileWrite(url, strBrowPath: String.Format("{0}\\{1}", directory, "Mylink.url"));
                        Process.Start(executePath, String.Format("{0}\\{1}", directory, "Mylink.url"));
                    }
                }
                else
                {
                    ProcessStartInfo procstartinfo = new ProcessStartInfo(url);
                    Process.Start(procstartinfo);
                }
            }
            catch (Exception)
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Determine if IE8+ is installed.
        /// </summary>
        /// <param name="escAccess">User access privileges.</param>
        /// <returns>True if IE8+ is installed, otherwise false.</returns>
        static bool IsIE8Installed(elevations escAccess)
        {
            RegistryKey hostKey = null;
            bool bResult = false;
            try
            {
                // Which Active Setup entry is checked depends on the access level.
                if (escAccess != elevations.userGeneral)
                {
                    hostKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Active Setup\\Installed Components\\{A509B1A7-37EF-4b3f-8CFC-4F3A74704073}", false);
                    if (hostKey != null)
                        bResult = (hostKey.GetValue("IsInstalled") != null && (int)hostKey.GetValue("IsInstalled") == 1);
                    else
                    {
                        // Falls back to the 64-bit registry view, which matters for a 32-bit
                        // process on 64-bit Windows.
                        hostKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                        hostKey = hostKey.OpenSubKey("SOFTWARE\\Microsoft\\Active Setup\\Installed Components\\{A509B1A7-37EF-4b3f-8CFC-4F3A74704073}", false);
                        if (hostKey != null)
                            bResult = (hostKey.GetValue("IsInstalled") != null && (int)hostKey.GetValue("IsInstalled") == 1);
                    }
                }
                else
                {
                    hostKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Active Setup\\Installed Components\\{A509B1A8-37EF-4b3f-8CFC-4F3A74704073}", false);
                    if (hostKey != null)
                        bResult = (hostKey.GetValue("IsInstalled") != null && (int)hostKey.GetValue("IsInstalled") == 1);
                    else
                    {
                        hostKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                        hostKey = hostKey.OpenSubKey("SOFTWARE\\Microsoft\\Active Setup\\Installed Components\\{A509B1A8-37EF-4b3f-8CFC-4F3A74704073}", false);
                        if (hostKey != null)
                            bResult = (hostKey.GetValue("IsInstalled") != null && (int)hostKey.GetValue("IsInstalled") == 1);
                    }
                }
            }
            catch { }
            return bResult;
        }

        /// <summary>
        /// Write URL content in file.
        /// </summary>
        /// <param name="url">URL that should be written in file.</param>
        /// <param name="strBrowPath">File path, where URL should be written.</param>
        static void C_URL_FileWrite(string url, string strBrowPath)
        {
            using (StreamWriter writer = new StreamWriter(strBrowPath))
            {
                writer.WriteLine("[InternetShortcut]");
                writer.WriteLine("URL=" + url);
                writer.Flush();
            }
        }

        /// <summary>
        /// Get user/elevated access. If user privileges is more than 'User' its elevated, otherwise general.
        /// </summary>
        /// <param name="escAccess">User access am account privileges.</param>
        /// <param name="checkValue">Key path for a specific user.</param>
        static void GetEscape(out elevations escAccess, out string checkValue)
        {
            escAccess = elevations.userGeneral;
            checkValue = string.Empty;
            string[] arrSID;
            WindowsIdentity currentIdentity = null;
            WindowsPrincipal currentPrincipal = null;
            try
            {
                currentIdentity = WindowsIdentity.GetCurrent();
                if (currentIdentity != null)
                {
                    if (currentIdentity.User != null)
                    {
                        checkValue = currentIdentity.User.ToString();
                        arrSID = currentIdentity.User.Value.Split('-');
                        // The last SID part is the relative id; 500 identifies the built-in
                        // Administrator account.
                        if (arrSID[arrSID.Length - 1] == "500")
                            escAccess = elevations.userElevatedAdmin;
                        else
                        {
                            currentPrincipal = new WindowsPrincipal(currentIdentity);

                            if (currentPrincipal != null)
                                escAccess = currentPrincipal.IsInRole(WindowsBuiltInRole.Administrator) ? elevations.userElevatedGeneral : elevations.userGeneral;
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException) // user does not have elevated rights?
            {
                escAccess = elevations.userGeneral;
            }
            catch (Exception)
            {
                escAccess = elevations.userGeneral;// for all other cases user is still not elevated
            }
            finally
            {
                if (currentIdentity != null)
                    currentIdentity.Dispose();
            }
        }

        /// <summary>
        /// <para>Gets the default browser executable path from the system registry.</para>
        /// </summary>
        /// <returns>The lower case path of the default browser, or an empty string.</returns>
        static string GetDefaultBrowserName()
        {
            string strRegBrowserPath = string.Empty;
            RegistryKey hostKey = null;
            try
            {
                hostKey = Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command", false);
                // A missing key makes this throw; the catch returns an empty string. Double quotes
                // are removed and arguments after ".exe" are cut off. For example
                // "\"c:\...\iexplore.exe\" -nohome" becomes c:\...\iexplore.exe.
                strRegBrowserPath = hostKey.GetValue(null).ToString().ToLower().Replace("" + (char)34, "");
                if (!strRegBrowserPath.EndsWith("exe"))
                    strRegBrowserPath = strRegBrowserPath.Substring(0, strRegBrowserPath.LastIndexOf(".exe") + 4);
            }
            catch (Exception)
            {
                strRegBrowserPath = string.Empty;
            }
            finally
            {
                if (hostKey != null)
                    hostKey.Close();
            }
            return strRegBrowserPath;
        }

        /// <summary>
        /// Add specified domain as trusted.
        /// </summary>
        /// <param name="sidVal">User sid.</param>
        /// <param name="appVal">Domain name.</param>
        /// <param name="exeVal">Executable name.</param>
        static void BuildSubDomainPath_Registry(string sidVal, string appVal, string exeVal)
        {
            RegistryKey hostKey = null;
            try
            {
                // Writes under HKEY_USERS\[sid]. A DWORD of 2 for a scheme places the host in the
                // Trusted sites zone.
                hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}", sidVal, appVal), RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (hostKey != null)
                {
                    if (appVal.ToLower().Contains("obtatia"))
                    {
                        // A "obtatia" domain is trusted for every host through the "*" subkey.
                        hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}\\{2}", sidVal, appVal, "*"), RegistryKeyPermissionCheck.ReadWriteSubTree);
                        if (hostKey != null)
                        {
                            hostKey.SetValue("http", 2, RegistryValueKind.DWord);
                            hostKey.SetValue("https", 2, RegistryValueKind.DWord);
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(exeVal))
                    {
                        hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}\\{2}", sidVal, appVal, exeVal), RegistryKeyPermissionCheck.ReadWriteSubTree);
                        if (hostKey != null)
                        {
                            hostKey.SetValue("http", 2, RegistryValueKind.DWord);
                            hostKey.SetValue("https", 2, RegistryValueKind.DWord);
                        }
                    }
                }

                // The domains below are trusted for the listed hosts and schemes on every call.
                hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}", sidVal, "googletagmanager.com"), RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (hostKey != null)
                {
                    hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}\\{2}", sidVal, "googletagmanager.com", "www"), RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (hostKey != null)
                    {
                        hostKey.SetValue("http", 2, RegistryValueKind.DWord);
                    }
                }

                hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}", sidVal, "google.com"), RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (hostKey != null)
                {
                    hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}\\{2}", sidVal, "google.com", "cse"), RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (hostKey != null)
                    {
                        hostKey.SetValue("http", 2, RegistryValueKind.DWord);
                    }
                    hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}\\{2}", sidVal, "google.com", "www"), RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (hostKey != null)
                    {
                        hostKey.SetValue("http", 2, RegistryValueKind.DWord);
                    }
                }

                hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}", sidVal, "google-analytics.com"), RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (hostKey != null)
                {
                    hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}\\{2}", sidVal, "google-analytics.com", "www"), RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (hostKey != null)
                    {
                        hostKey.SetValue("http", 2, RegistryValueKind.DWord);
                    }
                    hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}\\{2}", sidVal, "google-analytics.com", "ssl"), RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (hostKey != null)
                    {
                        hostKey.SetValue("https", 2, RegistryValueKind.DWord);
                    }

                }

                hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}", sidVal, "googleadservices.com"), RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (hostKey != null)
                {
                    hostKey = Registry.Users.CreateSubKey(String.Format("{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\EscDomains\\{1}\\{2}", sidVal, "googleadservices.com", "www"), RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (hostKey != null)
                    {
                        hostKey.SetValue("http", 2, RegistryValueKind.DWord);
                    }
                }
            }
            catch { }

        }


        /// <summary>
        /// <para> Returns the localized string for the field name from the resources of the specified type</para>
        /// </summary>
        /// <param name="fieldName">In Resource file string tag</param>
        /// <param name="winFormControlType">Type owning the resources</param>
        /// <returns>Returns localized string</returns>
        public static string GetString(string fieldName, Type winFormControlType)
        {
            // A new ResourceManager is built on each call. It resolves with the current UI culture
            // and returns null when the name is missing.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(winFormControlType);
            return rm.GetString(fieldName);
        }

        /// <summary>
        /// Get sub control from parent control.
        /// </summary>
        /// <param name="control">control identifier</param>
        /// <param name="typeList">filter controls by list of type</param>
        /// <param name="list">list return object for sub control</param>
        /// <param name="isExceptType">flag for control type</param>
        /// <returns>return list of sub control</returns>
        static List<System.Windows.Forms.Control> GetAllControls(object control, System.Type[] typeList, List<System.Windows.Forms.Control> list, bool isExceptType)
        {
            // control must be a Control; anything else leaves cont null and throws. The search is
            // depth-first and matches exact types only, not subclasses.
            System.Windows.Forms.Control cont = control as System.Windows.Forms.Control;
            bool isExpt;
            foreach (System.Windows.Forms.Control cotT in cont.Controls)
            {
                isExpt = false;
                foreach (Type ciT in typeList)
                {
                    if (cotT.GetType() == ciT)
                    {
                        if (isExceptType)
                        {
                            isExpt = true;
                            break;
                        }
                        else
                            list.Add(cotT);
                    }
                }

                // In except mode, only the matching control itself is skipped; its children are
                // still searched.
                if (!isExpt)
                {
                    if (isExceptType)
                        list.Add(cotT);
                }

                if (cotT.Controls.Count > 0)
                {
                    list = GetAllControls(cotT, typeList, list, isExceptType);
                }
            }
            return list;
        }

        /// <summary>
        /// <para> Returns child control of type </para>
        /// </summary>
        /// <param name="control">control identifier</param>
        /// <param name="type">type of sub control</param>
        /// <returns>return list of sub control</returns>
        public static List<System.Windows.Forms.Control> GetAllControls(this object control, Type type)
        {
            return GetAllControls(control, new Type[] { type }, new List<System.Windows.Forms.Control>(), false);
        }

        /// <summary>
        /// <para> Returns child controls not of the excepted types </para>
        /// </summary>
        /// <param name="control">control identifier</param>
        /// <param name="exceptType">excepted types</param>
        /// <returns>return list of sub control</returns>
        public static List<System.Windows.Forms.Control> GetAllControls(object control, System.Type[] exceptType)
        {
            return GetAllControls(control, exceptType, new List<System.Windows.Forms.Control>(), true);
        }

        /// <summary>
        /// <para> Returns child control of exeption type or matching type</para>
        /// </summary>
        /// <param name="control">control identifier</param>
        /// <param name="typeList">filter controls by list of type</param>
        /// <param name="isExceptType">type exception flag </param>
        /// <returns>return list of sub control</returns>
        public static List<System.Windows.Forms.Control> GetAllControls(object control, Type[] typeList, bool isExceptType)
        {
            return GetAllControls(control, typeList, new List<System.Windows.Forms.Control>(), isExceptType);
        }

        /// <summary>
        /// Registry value name holding the grid view layouts.
        /// </summary>
        public static string GridViewLayoutsKey
        {
            get
            {
                // Changing this name abandons layouts already saved under the previous name.
                return "GridViewLayouts9";
            }
        }

        /// <summary>
        /// <para>Converts a file version to a decimal number.</para>
        /// </summary>
        public static decimal FileVersionToDecimal(FileVersionInfo fileVersion)
        {
            // Force to decimal in order to avoid int conversion
            return (decimal)fileVersion.FileMajorPart + (decimal)fileVersion.FileMinorPart * 0.1m + (decimal)fileVersion.FileBuildPart * 0.01m + (decimal)fileVersion.FilePrivatePart * 0.00001m;
        }

        /// <summary>
        /// Gets the version of the running executable as a decimal number.
        /// </summary>
        public static decimal GetInstalledVersion()
        {
            // Create a FileVersionInfo object using the file's path.
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            return Global.FileVersionToDecimal(myFileVersionInfo) ;
        }


        /// <summary>
        /// <para>Checks to see if a new version is available. Test values may override the installed
        /// version and the maintenance expiration from the machine registry key.</para>
        /// </summary>
        /// <param name="maintenanceExpiration">Client license expiration date.</param>
        /// <param name="licenseKey">License key.</param>
        public static NewVersionStatus CheckForNewVersion(DateTime maintenanceExpiration, string licenseKey)
        {
            decimal installedVersion = 0;

            if (MachineApplicationKey != null)
            {
                string instVersion = MachineApplicationKey.GetValue("TestVersion") as string;
                // If the value is missing or does not parse, installedVersion stays 0, so the
                // executable's own version is used below.
                Decimal.TryParse(instVersion, System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out installedVersion);

                string maint = MachineApplicationKey.GetValue("TestMaintenanceExpiration") as string;
                DateTime parsed;
                // Parsed with the current culture, so the test date must be written in the
                // machine's date format.
                if (DateTime.TryParse(maint, out parsed))
                    maintenanceExpiration = parsed;
            }

            if (installedVersion == 0)
                installedVersion = Global.GetInstalledVersion();

            return CheckForNewVersion(installedVersion, maintenanceExpiration, licenseKey);
        }

        internal static CheckNewVersionSoapClient GetCheckNewVersionClient()
        {
            // Registry value TestVersionUrl, when not blank, replaces the service address.
            string url = "http://www.obtatia.example/CheckNewVersion.asmx";
            if (MachineApplicationKey != null)
            {
                string instVersionURL = MachineApplicationKey.GetValue("TestVersionUrl") as string;
                if (!string.IsNullOrWhiteSpace(instVersionURL))
                    url = instVersionURL;
            }
            BasicHttpBinding binding = new BasicHttpBinding();
            CheckNewVersionSoapClient proxy = new CheckNewVersionSoapClient(binding, new EndpointAddress(url));
            return proxy;

        }

        static string GetUserSelectedCulture()
        {
            // _strCulture is only set by InitCulture; before that it is null and the switch falls
            // to "EN". Any culture not listed, such as "de-DE", is also sent as "EN".
            switch (_strCulture) // Web service only supports some languages, not complete cultures.
            {
                case "en-US":
                    return "EN";
                case "fr-FR":
                    return "FR";
                case "zh-CN":
                    return "CN";
                default:
                    return "EN";
            }
        }
        /// <summary>
        /// Asks the version web service whether a newer version exists.
        /// </summary>
        /// <param name="installedVersion">Installed version.</param>
        /// <param name="maintenanceExpiration">Client license expiration date.</param>
        /// <param name="licenseKey">License key.</param>
        public static NewVersionStatus CheckForNewVersion(decimal installedVersion, DateTime maintenanceExpiration, string licenseKey)
        {
            NewVersion newVersion;
            try
            {
                CheckNewVersionSoapClient proxy = GetCheckNewVersionClient();
                // The decimal version is sent as a float, so the service sees the nearest float
                // value, not the exact decimal.
                newVersion = proxy.CheckIfNewVersionExists(ApplicationName, (float)installedVersion, maintenanceExpiration, GetUserSelectedCulture());
            }
            catch (Exception e)
            {
                // Failures are returned inside the status object rather than thrown, so callers
                // inspect NewVersionStatus.Error.
                return new NewVersionStatus(e);
            }
            return new NewVersionStatus(maintenanceExpiration, newVersion, licenseKey, installedVersion);
        }

        /// <summary>
        /// <para>Displays the result of a new version check.</para>
        /// </summary>
        /// <param name="parentForm">Owner form of the displayed messages.</param>
        /// <param name="newVersion">Result of the version check.</param>
        public static void DisplayNewVersion(System.Windows.Forms.Form parentForm, NewVersionStatus newVersion)
        {
            if (newVersion.Error != null)
            {
                // An unreachable endpoint is reported with the no-internet message instead of the
                // exception text.
                if (newVersion.Error is System.ServiceModel.EndpointNotFoundException)
                    DisplayError(parentForm, ObtaTia.DocumentLibrary.Properties.Resources.CheckNewVersionErrorInternet);
                else
                    DisplayError(parentForm, newVersion.Error.Message);
            }
            else if (newVersion.IsNewVersionExisting)
            {
                ObtaTia.DocumentLibrary.Forms.NewVersionForm ScreenForm = new ObtaTia.DocumentLibrary.Forms.NewVersionForm(newVersion);
                ScreenForm.ShowDialog(parentForm);
            }
            else
                MessageBox.Show(parentForm, ObtaTia.DocumentLibrary.Properties.Resources.NewVersionNoAvailable, ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            LaunchPluginSurvey("UL_CHECK_UPDATE");

        }

        /// <summary>
        /// When null, LaunchPluginSurvey does nothing.
        /// </summary>
        public static IPluginSurvey PluginSurvey
        {
            get
            {
                return _pluginSurvey; 
            }
            set
            {
                _pluginSurvey = value;
            }
        }

        /// <summary>
        /// Does nothing when no survey plugin has been assigned.
        /// </summary>
        public static void LaunchPluginSurvey(string eventKey)
        {
            if (PluginSurvey != null)
            {
                PluginSurvey.LaunchPluginSurvey(eventKey);
            }
        }

        public static void DisplayQuickAccess(bool bDisplay)
        {
            try
            {
                ((ObtaTia.DocumentLibrary.Forms.MainFormBase)MainForm)._InternalActionPanelState = true;

                if (bDisplay)
                {
                    ((ObtaTia.DocumentLibrary.Forms.MainFormBase)MainForm).DockPanelQuickAccess.Show();
                    // The panel is widened to at least 185 pixels when shown.
                    if (((ObtaTia.DocumentLibrary.Forms.MainFormBase)MainForm).DockPanelQuickAccess.Width < 185)
                    {
                        ((ObtaTia.DocumentLibrary.Forms.MainFormBase)MainForm).DockPanelQuickAccess.SuspendLayout();
                        ((ObtaTia.DocumentLibrary.Forms.MainFormBase)MainForm).DockPanelQuickAccess.Size = new System.Drawing.Size(185, ((ObtaTia.DocumentLibrary.Forms.MainFormBase)MainForm).DockPanelQuickAccess.Height);
                        ((ObtaTia.DocumentLibrary.Forms.MainFormBase)MainForm).DockPanelQuickAccess.ResumeLayout(true);
                    }
                }
                else
                {
                    ((ObtaTia.DocumentLibrary.Forms.MainFormBase)MainForm).DockPanelQuickAccess.Hide();
                }

                ((ObtaTia.DocumentLibrary.Forms.MainFormBase)MainForm)._InternalActionPanelState = false;
            }
            catch (Exception ex)
            {
                DisplayException(ex);
            }
        }

        public static DockVisibility DefaultQuickAccessVisibility
        {
            get { return _DefaultQuickAccessVisibility; }
            set { _DefaultQuickAccessVisibility = value; }
        }
        public static DockVisibility QuickAccessVisibility
        {
            get
            {
                // Throws if MainForm is not a MainFormBase or is not yet set.
                return ((ObtaTia.DocumentLibrary.Forms.MainFormBase)MainForm).DockPanelQuickAccess.Visibility;
            }
            set
            {
                // Any visibility other than Visible hides the panel.
                DisplayQuickAccess(value == DockVisibility.Visible ? true : false);
            }
        }

        public static void DisplayQuickHelp(bool bDisplay)
        {
            DisplayQuickHelp(bDisplay, null);
        }

        public static void DisplayQuickHelp(bool bDisplay, System.Windows.Forms.Control userControl)
        {
            try
            {
                var sidePanel = ((ObtaTia.DocumentLibrary.Forms.MainFormBase)MainForm).DockPanelQuickHelp;
                if (userControl != null)
                {
                    // Clear removes the previous control without disposing it.
                    sidePanel.ControlContainer.Controls.Clear();
                    sidePanel.ControlContainer.Controls.Add(userControl);
                    userControl.Dock = System.Windows.Forms.DockStyle.Fill;
                }

                if (bDisplay)
                {
                    sidePanel.Show();

                }
                else
                    sidePanel.Hide();
            }
            catch (Exception ex)
            {
                DisplayException(ex);
            }
        }
    }
}
