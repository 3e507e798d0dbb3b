// Stand-in for the Task class of the Task Scheduler wrapper library, which edits and runs a task
// of the Windows Task Scheduler. Here a task is an XML file (see ScheduledTasks) holding the
// program, its parameters, one schedule (start time, repeated once, daily or weekly) and the
// outcome of the last run. Run starts the program at once; nothing in this stand-in starts tasks
// at their scheduled time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;

namespace TaskScheduler
{
    /// <summary>
    /// How the schedule of a task repeats.
    /// </summary>
    public enum TaskRepeat
    {
        Once,
        Daily,
        Weekly
    }

    public class Task : IDisposable
    {
        /// <summary>
        /// Processes started by Run, kept until they exit so their exit code can be recorded.
        /// </summary>
        private static readonly List<Process> s_RunningProcesses = new List<Process>();

        private string _Name;

        internal Task(string name)
        {
            _Name = name;
            ApplicationName = string.Empty;
            Parameters = string.Empty;
            Enabled = true;
        }

        public string Name
        {
            get { return _Name; }
        }

        /// <summary>
        /// The program the task starts.
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// The command line arguments of the program.
        /// </summary>
        public string Parameters { get; set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// Whether the task has a schedule (StartTime and Repeat).
        /// </summary>
        public bool HasSchedule { get; set; }

        public DateTime StartTime { get; set; }

        public TaskRepeat Repeat { get; set; }

        /// <summary>
        /// When the task last ran; DateTime(0) when it never ran.
        /// </summary>
        public DateTime MostRecentRunTime { get; private set; }

        /// <summary>
        /// Exit code of the last run that ended.
        /// </summary>
        public int ExitCode { get; private set; }

        /// <summary>
        /// Why the last run could not start; empty when it started.
        /// </summary>
        public string StartError { get; private set; }

        private int ProcessId { get; set; }

        /// <summary>
        /// The next time of the schedule from now; DateTime(0) when there is none.
        /// </summary>
        public DateTime NextRunTime
        {
            get
            {
                if (!Enabled || !HasSchedule)
                    return new DateTime(0);

                DateTime now = DateTime.Now;
                if (StartTime >= now)
                    return StartTime;

                int periodDays;
                switch (Repeat)
                {
                    case TaskRepeat.Daily:
                        periodDays = 1;
                        break;
                    case TaskRepeat.Weekly:
                        periodDays = 7;
                        break;
                    default:
                        return new DateTime(0);
                }

                long periods = (long)Math.Ceiling((now - StartTime).TotalDays / periodDays);
                return StartTime.AddDays(periods * periodDays);
            }
        }

        public TaskStatus Status
        {
            get
            {
                if (IsRunning())
                    return TaskStatus.Running;
                if (!Enabled)
                    return TaskStatus.Disabled;
                if (!HasSchedule)
                    return TaskStatus.NoTriggers;
                if (NextRunTime == new DateTime(0))
                    return MostRecentRunTime == new DateTime(0) ? TaskStatus.NotScheduled : TaskStatus.NoMoreRuns;
                if (MostRecentRunTime == new DateTime(0))
                    return TaskStatus.NeverRun;
                return TaskStatus.Ready;
            }
        }

        private bool IsRunning()
        {
            if (ProcessId == 0)
                return false;
            try
            {
                return !Process.GetProcessById(ProcessId).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>
        /// Starts the program now. A failure to start is kept in StartError.
        /// </summary>
        public void Run()
        {
            Process process = new Process();
            process.StartInfo = CreateStartInfo();
            process.EnableRaisingEvents = true;
            process.Exited += Process_Exited;

            MostRecentRunTime = DateTime.Now;
            try
            {
                process.Start();
                StartError = string.Empty;
                ProcessId = process.Id;
                lock (s_RunningProcesses)
                    s_RunningProcesses.Add(process);
            }
            catch (Exception ex)
            {
                StartError = ex.Message;
                ProcessId = 0;
                process.Dispose();
            }
            Save();
        }

        /// <summary>
        /// A .exe program is started through the Mono runtime on systems that do not run it
        /// themselves.
        /// </summary>
        private ProcessStartInfo CreateStartInfo()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(ApplicationName, Parameters ?? string.Empty);
            startInfo.UseShellExecute = false;
            string folder = Path.GetDirectoryName(ApplicationName);
            if (!string.IsNullOrEmpty(folder))
                startInfo.WorkingDirectory = folder;

            bool unix = Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX;
            if (unix && string.Equals(Path.GetExtension(ApplicationName), ".exe", StringComparison.OrdinalIgnoreCase))
            {
                startInfo.FileName = "mono";
                startInfo.Arguments = string.Format("\"{0}\" {1}", ApplicationName, Parameters ?? string.Empty);
            }
            return startInfo;
        }

        private void Process_Exited(object sender, EventArgs e)
        {
            Process process = (Process)sender;
            lock (s_RunningProcesses)
                s_RunningProcesses.Remove(process);
            try
            {
                // The file is read again, since the task may have been edited while it ran.
                string file = ScheduledTasks.GetTaskFile(_Name);
                Task current = File.Exists(file) ? Load(_Name, file) : this;
                current.ExitCode = process.ExitCode;
                current.ProcessId = 0;
                current.Save();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
            finally
            {
                process.Dispose();
            }
        }

        /// <summary>
        /// Shows the settings of the task; OK saves them. False when the dialog was cancelled.
        /// </summary>
        public bool DisplayForEdit()
        {
            using (TaskEditForm form = new TaskEditForm(this))
            {
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;
            }
            Save();
            return true;
        }

        public void Save()
        {
            Save(_Name);
        }

        /// <summary>
        /// Saves the task under another name, which becomes its name; the file of the old name
        /// stays until the task is deleted.
        /// </summary>
        public void Save(string name)
        {
            string file = ScheduledTasks.GetTaskFile(name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));

            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("Task");
            document.AppendChild(root);
            Write(root, "ApplicationName", ApplicationName);
            Write(root, "Parameters", Parameters);
            Write(root, "Enabled", Enabled.ToString());
            Write(root, "HasSchedule", HasSchedule.ToString());
            Write(root, "StartTime", StartTime.ToString("o", CultureInfo.InvariantCulture));
            Write(root, "Repeat", Repeat.ToString());
            Write(root, "MostRecentRunTime", MostRecentRunTime.ToString("o", CultureInfo.InvariantCulture));
            Write(root, "ExitCode", ExitCode.ToString(CultureInfo.InvariantCulture));
            Write(root, "StartError", StartError);
            Write(root, "ProcessId", ProcessId.ToString(CultureInfo.InvariantCulture));
            document.Save(file);
            _Name = name;
        }

        internal static Task Load(string name, string file)
        {
            XmlDocument document = new XmlDocument();
            document.Load(file);
            XmlNode root = document.DocumentElement;

            Task task = new Task(name);
            task.ApplicationName = Read(root, "ApplicationName", string.Empty);
            task.Parameters = Read(root, "Parameters", string.Empty);
            task.Enabled = bool.Parse(Read(root, "Enabled", "True"));
            task.HasSchedule = bool.Parse(Read(root, "HasSchedule", "False"));
            task.StartTime = DateTime.Parse(Read(root, "StartTime", new DateTime(0).ToString("o", CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            task.Repeat = (TaskRepeat)Enum.Parse(typeof(TaskRepeat), Read(root, "Repeat", "Once"));
            task.MostRecentRunTime = DateTime.Parse(Read(root, "MostRecentRunTime", new DateTime(0).ToString("o", CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            task.ExitCode = int.Parse(Read(root, "ExitCode", "0"), CultureInfo.InvariantCulture);
            task.StartError = Read(root, "StartError", string.Empty);
            task.ProcessId = int.Parse(Read(root, "ProcessId", "0"), CultureInfo.InvariantCulture);
            return task;
        }

        private static void Write(XmlElement parent, string name, string value)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            element.InnerText = value ?? string.Empty;
            parent.AppendChild(element);
        }

        private static string Read(XmlNode parent, string name, string defaultValue)
        {
            XmlNode node = parent == null ? null : parent.SelectSingleNode(name);
            return node == null ? defaultValue : node.InnerText;
        }

        public void Dispose()
        {
        }
    }
}
