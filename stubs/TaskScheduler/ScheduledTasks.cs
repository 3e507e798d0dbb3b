// Stand-in for the ScheduledTasks class of the Task Scheduler wrapper library, which opens the
// scheduled tasks of the Windows Task Scheduler. Here a task is an XML file in the folder
// TaskScheduler/Tasks of the common application data folder (one file per task, named after it).
using System;
using System.IO;

namespace TaskScheduler
{
    /// <summary>
    /// The scheduled tasks of this machine.
    /// </summary>
    public class ScheduledTasks : IDisposable
    {
        private bool _Disposed;

        /// <summary>
        /// Folder of the task files.
        /// </summary>
        public static string TasksFolder
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TaskScheduler"), "Tasks");
            }
        }

        internal static string GetTaskFile(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                throw new ArgumentException("Invalid task name: " + name, "name");
            return Path.Combine(TasksFolder, name + ".job.xml");
        }

        /// <summary>
        /// A new task, saved under name by Task.Save; an existing task of that name is an error.
        /// </summary>
        public Task CreateTask(string name)
        {
            CheckDisposed();
            if (File.Exists(GetTaskFile(name)))
                throw new ArgumentException("A task named " + name + " already exists.", "name");
            return new Task(name);
        }

        /// <summary>
        /// The task of that name, null when there is none.
        /// </summary>
        public Task OpenTask(string name)
        {
            CheckDisposed();
            string file = GetTaskFile(name);
            if (!File.Exists(file))
                return null;
            return Task.Load(name, file);
        }

        /// <summary>
        /// True when the task existed.
        /// </summary>
        public bool DeleteTask(string name)
        {
            CheckDisposed();
            string file = GetTaskFile(name);
            if (!File.Exists(file))
                return false;
            File.Delete(file);
            return true;
        }

        private void CheckDisposed()
        {
            if (_Disposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        public void Dispose()
        {
            _Disposed = true;
        }
    }
}
