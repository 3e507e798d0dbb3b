using System.IO;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Tag of the tree node of a scheduled task; the task file is named after the task.
    /// </summary>
    public class TaskConfigInfo : DocumentConfigInfo
    {
        private string _TaskConfigurationFile;

        public TaskConfigInfo(string taskConfigurationFile)
        {
            _TaskConfigurationFile = taskConfigurationFile;
        }

        /// <summary>
        /// Changed when the task is renamed.
        /// </summary>
        public string TaskConfigurationFile
        {
            get { return _TaskConfigurationFile; }
            set { _TaskConfigurationFile = value; }
        }

        public override string ConfigTypeName
        {
            get { return typeof(TaskConfiguration).FullName; }
        }

        public override string DisplayName
        {
            get { return Path.GetFileNameWithoutExtension(_TaskConfigurationFile); }
        }

        public override DocumentConfiguration GetDocumentConfiguration()
        {
            return new TaskConfiguration(_TaskConfigurationFile);
        }
    }
}
