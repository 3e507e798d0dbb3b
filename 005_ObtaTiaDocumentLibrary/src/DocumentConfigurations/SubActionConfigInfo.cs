using System;
using System.Xml;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Tag of the tree node of a sub-action: a document kept in the MultipleActionsSection of an
    /// action (of a task or of a favourite), at ParentPath/ActionName in ConfigurationFile.
    /// </summary>
    public class SubActionConfigInfo : DocumentConfigInfo
    {
        private string _ConfigurationFile;
        private readonly string _ParentPath;
        private readonly string _ActionName;

        /// <param name="configurationFile">The file holding the sub-action.</param>
        /// <param name="parentPath">XPath of the node holding the sub-actions, from the document,
        /// for example "Configuration/Action-1/MultipleActionsSection".</param>
        /// <param name="actionName">Element name of the sub-action.</param>
        public SubActionConfigInfo(string configurationFile, string parentPath, string actionName)
        {
            _ConfigurationFile = configurationFile;
            _ParentPath = parentPath;
            _ActionName = actionName;
        }

        /// <summary>
        /// Changed when the task or favourite file is renamed.
        /// </summary>
        public string ConfigurationFile
        {
            get { return _ConfigurationFile; }
            set { _ConfigurationFile = value; }
        }

        public string ActionName
        {
            get { return _ActionName; }
        }

        private string NodePath
        {
            get { return string.Format("{0}/{1}", _ParentPath, _ActionName); }
        }

        private XmlNode GetActionNode()
        {
            XmlDocument document = new XmlDocument();
            document.Load(_ConfigurationFile);
            return document.SelectSingleNode(NodePath);
        }

        public override string ConfigTypeName
        {
            get { return XmlDataHelper.ReadString(GetActionNode(), "SelectedDocument", null); }
        }

        public override string DisplayName
        {
            get { return XmlDataHelper.ReadString(GetActionNode(), "DisplayName", _ActionName); }
        }

        public override DocumentConfiguration GetDocumentConfiguration()
        {
            XmlNode actionNode = GetActionNode();
            DocumentConfiguration documentConfiguration = DocumentTreeHelper.BuildDocumentConfig(XmlDataHelper.ReadString(actionNode, "SelectedDocument", null));
            if (documentConfiguration != null)
            {
                documentConfiguration.ConfigurationFile = _ConfigurationFile;
                // The form's path is taken below the Configuration node.
                string path = NodePath;
                documentConfiguration.ConfigurationPath = path.StartsWith("Configuration/") ? path.Substring("Configuration/".Length) : path;
                documentConfiguration.DisplayName = XmlDataHelper.ReadString(actionNode, "DisplayName", _ActionName);
            }
            return documentConfiguration;
        }

        /// <summary>
        /// Copies the sub-action into targetNode, the node at targetPath in targetFile (the caller
        /// saves that document), and returns the information of the copy. With newName the copy
        /// gets a new "Action-" name and Id, so the same sub-action can be copied twice.
        /// </summary>
        public SubActionConfigInfo TransferConfig(string targetFile, string targetPath, XmlNode targetNode, bool newName)
        {
            XmlNode sourceNode = GetActionNode();
            string targetName = newName ? string.Format("Action-{0}", Guid.NewGuid()) : _ActionName;

            XmlDocument targetDocument = targetNode.OwnerDocument ?? (XmlDocument)targetNode;
            XmlNode copyNode = targetDocument.CreateElement(targetName);
            if (sourceNode != null)
            {
                foreach (XmlNode childNode in sourceNode.ChildNodes)
                    copyNode.AppendChild(targetDocument.ImportNode(childNode, true));
            }
            if (newName)
                XmlDataHelper.WriteString(copyNode, "Id", Guid.NewGuid().ToString());
            targetNode.AppendChild(copyNode);

            return new SubActionConfigInfo(targetFile, targetPath, targetName);
        }
    }
}
