using System.Xml;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Tag of the tree node of one action of a scheduled task: the element ActionName below
    /// Configuration in the task file, holding the SelectedDocument type and the settings of the
    /// document the task runs.
    /// </summary>
    public class ActionConfigInfo : DocumentConfigInfo
    {
        private string _TaskConfigurationFile;
        private readonly string _ActionName;

        public ActionConfigInfo(string taskConfigurationFile, string actionName)
        {
            _TaskConfigurationFile = taskConfigurationFile;
            _ActionName = actionName;
        }

        /// <summary>
        /// Changed when the task is renamed, since the file takes the task's name.
        /// </summary>
        public string TaskConfigurationFile
        {
            get { return _TaskConfigurationFile; }
            set { _TaskConfigurationFile = value; }
        }

        public string ActionName
        {
            get { return _ActionName; }
        }

        private XmlNode GetActionNode()
        {
            XmlDocument taskDocument = new XmlDocument();
            taskDocument.Load(_TaskConfigurationFile);
            return taskDocument.SelectSingleNode(string.Format("Configuration/{0}", _ActionName));
        }

        public override string ConfigTypeName
        {
            get { return XmlDataHelper.ReadString(GetActionNode(), "SelectedDocument", null); }
        }

        public override string DisplayName
        {
            get { return XmlDataHelper.ReadString(GetActionNode(), "DisplayName", _ActionName); }
        }

        /// <summary>
        /// The configuration reads and writes its settings in the action's node of the task file.
        /// </summary>
        public override DocumentConfiguration GetDocumentConfiguration()
        {
            XmlNode actionNode = GetActionNode();
            DocumentConfiguration documentConfiguration = DocumentTreeHelper.BuildDocumentConfig(XmlDataHelper.ReadString(actionNode, "SelectedDocument", null));
            if (documentConfiguration != null)
            {
                documentConfiguration.ConfigurationFile = _TaskConfigurationFile;
                documentConfiguration.ConfigurationPath = _ActionName;
                documentConfiguration.DisplayName = XmlDataHelper.ReadString(actionNode, "DisplayName", _ActionName);
            }
            return documentConfiguration;
        }
    }
}
