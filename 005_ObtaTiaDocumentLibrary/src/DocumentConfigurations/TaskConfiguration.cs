using System.IO;
using ObtaTia.DocumentLibrary.Controls;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// The document of a scheduled task node: its panel lists the actions of the task file.
    /// </summary>
    internal class TaskConfiguration : DocumentConfiguration
    {
        private readonly string _TaskConfigurationFile;

        public TaskConfiguration(string taskConfigurationFile)
        {
            _TaskConfigurationFile = taskConfigurationFile;
            DisplayName = Path.GetFileNameWithoutExtension(taskConfigurationFile);
        }

        public override string Description
        {
            get { return Properties.Resources.TaskConfiguration_Title; }
        }

        public override NodeControl GetControl()
        {
            return new TaskControl(_TaskConfigurationFile);
        }
    }
}
