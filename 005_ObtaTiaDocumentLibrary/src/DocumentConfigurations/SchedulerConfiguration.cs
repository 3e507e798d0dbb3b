using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary.Controls;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// The scheduler node: one XML file per scheduled task in the tasks folder, each holding the
    /// actions (documents) the task runs in order. Its children are the tasks ("Scheduler_" plus
    /// the task name), their actions (keyed by the action element name) and the sub-actions kept
    /// in each action's MultipleActionsSection.
    /// </summary>
    public class SchedulerConfiguration : ContainerConfiguration
    {
        /// <summary>
        /// Tree image of a task node, the one SchedulerControl gives new tasks.
        /// </summary>
        private const int TaskImageIndex = 28;
        /// <summary>
        /// Tree image of an e-mail notification action, the one TaskControl gives them.
        /// </summary>
        private const int NotificationImageIndex = 30;
        private const string NotificationType = "ObtaTia.DocumentConfigurations.DocumentConfigurations.EmailNotificationConfiguration";

        protected string _TasksFolder;

        public SchedulerConfiguration()
        {
        }

        /// <summary>
        /// The folder is created when it does not exist yet.
        /// </summary>
        public SchedulerConfiguration(string tasksFolder)
        {
            _TasksFolder = tasksFolder;
            if (!string.IsNullOrEmpty(_TasksFolder) && !Directory.Exists(_TasksFolder))
                Directory.CreateDirectory(_TasksFolder);
        }

        /// <summary>
        /// The task names, from the task files of the folder, in name order.
        /// </summary>
        public List<string> Tasks
        {
            get
            {
                List<string> tasks = new List<string>();
                if (string.IsNullOrEmpty(_TasksFolder) || !Directory.Exists(_TasksFolder))
                    return tasks;

                foreach (string file in Directory.GetFiles(_TasksFolder, "*.xml"))
                    tasks.Add(Path.GetFileNameWithoutExtension(file));
                tasks.Sort(StringComparer.CurrentCultureIgnoreCase);
                return tasks;
            }
        }

        public override void AppendChildNodes(TreeListNode treeNode)
        {
            base.AppendChildNodes(treeNode);

            foreach (string taskName in Tasks)
            {
                string taskFile = Path.Combine(_TasksFolder, taskName + ".xml");
                TreeListNode taskNode = DocumentTreeHelper.AppendNode(treeNode, taskName, string.Format("Scheduler_{0}", taskName), taskName, TaskImageIndex, new TaskConfigInfo(taskFile));

                XmlNode configurationNode;
                try
                {
                    XmlDocument taskDocument = new XmlDocument();
                    taskDocument.Load(taskFile);
                    configurationNode = XmlDataHelper.GetConfigurationNode(taskDocument);
                }
                catch (Exception ex)
                {
                    // A damaged task file keeps its task node but shows no actions.
                    System.Diagnostics.Trace.TraceError(ex.Message);
                    continue;
                }
                if (configurationNode == null)
                    continue;

                foreach (XmlNode actionNode in configurationNode.ChildNodes)
                {
                    if (actionNode.NodeType != XmlNodeType.Element)
                        continue;

                    string displayName = XmlDataHelper.ReadString(actionNode, "DisplayName", actionNode.Name);
                    string selectedDocument = XmlDataHelper.ReadString(actionNode, "SelectedDocument", null);
                    TreeListNode actionTreeNode = DocumentTreeHelper.AppendNode(taskNode, displayName, actionNode.Name, actionNode.Name,
                        GetDocumentImageIndex(treeNode, selectedDocument), new ActionConfigInfo(taskFile, actionNode.Name));

                    XmlNode subActionsNode = actionNode.SelectSingleNode("MultipleActionsSection");
                    if (subActionsNode == null)
                        continue;

                    string subActionsPath = string.Format("Configuration/{0}/MultipleActionsSection", actionNode.Name);
                    foreach (XmlNode subActionNode in subActionsNode.ChildNodes)
                    {
                        if (subActionNode.NodeType != XmlNodeType.Element || XmlDataHelper.ReadString(subActionNode, "SelectedDocument", null) == null)
                            continue;

                        string subDisplayName = XmlDataHelper.ReadString(subActionNode, "DisplayName", subActionNode.Name);
                        DocumentTreeHelper.AppendNode(actionTreeNode, subDisplayName, subActionNode.Name, subActionNode.Name,
                            GetDocumentImageIndex(treeNode, XmlDataHelper.ReadString(subActionNode, "SelectedDocument", null)),
                            new SubActionConfigInfo(taskFile, subActionsPath, subActionNode.Name));
                    }
                }
            }
        }

        /// <summary>
        /// The image of the tree node of the document type, or the notification image.
        /// </summary>
        private static int GetDocumentImageIndex(TreeListNode treeNode, string selectedDocument)
        {
            if (selectedDocument == NotificationType)
                return NotificationImageIndex;

            TreeListNode documentNode = null;
            if (selectedDocument != null && treeNode.TreeList.Nodes.Count > 0)
                DocumentTreeHelper.FindListNode(treeNode.TreeList.Nodes.FirstNode, selectedDocument, ref documentNode);
            return documentNode != null ? documentNode.ImageIndex : TaskImageIndex;
        }

        /// <summary>
        /// Removes the task node with the key "Scheduler_" plus name.
        /// </summary>
        public override void DeleteNode(string name)
        {
            DocumentTreeHelper.RemoveNode(string.Format("Scheduler_{0}", name));
        }

        public override NodeControl GetControl()
        {
            return new SchedulerControl(_TasksFolder);
        }
    }
}
