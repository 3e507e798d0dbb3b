using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentForms;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Root of every document type shown in the configuration tree. It keeps the XML document it
    /// was loaded from (so derived types can read and write by "Configuration/..." paths), the
    /// configuration pages its form shows, and the form, control and actions of the document.
    /// </summary>
    public abstract class DocumentConfiguration : ConfigurationBase
    {
        #region Nested types

        /// <summary>
        /// When DocumentForm.GridViewBestFitColumns sizes the grid columns to their content.
        /// </summary>
        public enum BestFitColumnsMode
        {
            Never,
            Init,
            Always
        }

        /// <summary>
        /// One entry of the save menu of the configuration form.
        /// </summary>
        public class MenuItem
        {
            public string DisplayName;
            public ItemClickEventHandler MenuItemActionRoutine;

            public MenuItem(string displayName, ItemClickEventHandler menuItemActionRoutine)
            {
                DisplayName = displayName;
                MenuItemActionRoutine = menuItemActionRoutine;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The document the configuration was last loaded from or saved to; the "Configuration/..."
        /// paths of ReadString, WriteString and GetSection are evaluated in it.
        /// </summary>
        protected XmlDocument m_Configuration;
        /// <summary>
        /// Set by types whose settings live in the common Default.xml instead of their own file.
        /// </summary>
        protected bool _CommonConfig;
        protected BestFitColumnsMode _BestFitColumns = BestFitColumnsMode.Init;
        /// <summary>
        /// Number of document executions whose grid columns are best-fitted in Init mode.
        /// </summary>
        protected int _GridViewNumberToInit = 1;
        protected string _ConfigurationFile = string.Empty;
        protected string _ConfigurationPath = string.Empty;

        private TreeListNode _TreeViewNode;
        private List<ConfigurationPageDefinition> _ConfigurationPagesList;
        private SortedList<string, ConfigurationPageDefinition> _ConfigurationPagesKeyList;
        private ConfigurationPageDefinition.ExpandMode _ExpandedMode = ConfigurationPageDefinition.ExpandMode.Default;

        #endregion

        #region Constructors

        /// <summary>
        /// Properties marked with SerializeProperty or DefaultValue start at their defaults, so
        /// TypeBool properties are never null before a load.
        /// </summary>
        protected DocumentConfiguration()
        {
            InitProperties();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set in command-line (batch) runs: no UI is shown and silent sections are included.
        /// </summary>
        public bool SilentMode { get; set; }

        public virtual TreeListNode TreeViewNode
        {
            get { return _TreeViewNode; }
            set { _TreeViewNode = value; }
        }

        /// <summary>
        /// File holding the settings of this document; empty when they live in the user
        /// configuration.
        /// </summary>
        public string ConfigurationFile
        {
            get { return _ConfigurationFile; }
            set { _ConfigurationFile = value; }
        }

        /// <summary>
        /// Path of the settings node below "Configuration" in ConfigurationFile, for example the
        /// action node of a scheduled task.
        /// </summary>
        public string ConfigurationPath
        {
            get { return _ConfigurationPath; }
            set { _ConfigurationPath = value; }
        }

        /// <summary>
        /// A settings node given to the configuration form instead of a file.
        /// </summary>
        public XmlNode ConfigurationNode { get; set; }

        public bool CommonConfig
        {
            get { return _CommonConfig; }
        }

        public BestFitColumnsMode BestFitColumns
        {
            get { return _BestFitColumns; }
        }

        public int GridViewNumberToInit
        {
            get { return _GridViewNumberToInit; }
        }

        /// <summary>
        /// How many pages CollapseSections leaves expanded.
        /// </summary>
        public ConfigurationPageDefinition.ExpandMode ExpandedMode
        {
            get { return _ExpandedMode; }
            set { _ExpandedMode = value; }
        }

        /// <summary>
        /// The display name given to this document, or else the display name of its type.
        /// </summary>
        public virtual string Title
        {
            get { return string.IsNullOrEmpty(DisplayName) ? GetTitle(GetType()) : DisplayName; }
        }

        /// <summary>
        /// Index of the type's icon in the tree image list, -1 when it has none.
        /// </summary>
        public virtual int IconIndex
        {
            get { return DocumentTreeHelper.GetIconIndex(GetType()); }
        }

        public virtual Image Icon
        {
            get
            {
                int iconIndex = IconIndex;
                if (iconIndex < 0 || DocumentTreeHelper.TreeImageList == null || iconIndex >= DocumentTreeHelper.TreeImageList.Images.Count)
                    return null;
                return DocumentTreeHelper.TreeImageList.Images[iconIndex];
            }
        }

        /// <summary>
        /// A document is executable unless its type throws from GetDocumentFormType; a null form
        /// type (property sheets shown in a PropertyForm) still applies its pages.
        /// </summary>
        public virtual bool IsExecutable
        {
            get
            {
                try
                {
                    GetDocumentFormType();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public virtual string Description
        {
            get { return string.Empty; }
        }

        public virtual string DescriptionReportFooter
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Name of the settings profile the sections of this document read and write.
        /// </summary>
        public virtual string Profile
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The object a property sheet edits; null for documents.
        /// </summary>
        public virtual object PropertyObject
        {
            get { return null; }
        }

        #endregion

        #region Title

        /// <summary>
        /// The display name of a document type: its localized name, the name of its Display
        /// attribute, or the type name.
        /// </summary>
        public static string GetTitle(Type documentConfigType)
        {
            if (documentConfigType == null)
                return string.Empty;

            object[] displayAttributes = documentConfigType.GetCustomAttributes(typeof(DisplayAttribute), true);
            DisplayAttribute attribute = displayAttributes.Length > 0 ? (DisplayAttribute)displayAttributes[0] : null;

            string title = DocumentTreeHelper.LoadDisplayName(documentConfigType, attribute);
            return string.IsNullOrEmpty(title) ? documentConfigType.Name : title;
        }

        #endregion

        #region Configuration pages

        /// <summary>
        /// The pages of the document, built on first use by AddPages, HideSections and
        /// CollapseSections.
        /// </summary>
        public List<ConfigurationPageDefinition> ConfigurationPagesList
        {
            get
            {
                BuildPages();
                return _ConfigurationPagesList;
            }
        }

        public SortedList<string, ConfigurationPageDefinition> ConfigurationPagesKeyList
        {
            get
            {
                BuildPages();
                return _ConfigurationPagesKeyList;
            }
        }

        private void BuildPages()
        {
            if (_ConfigurationPagesList != null)
                return;

            _ConfigurationPagesList = new List<ConfigurationPageDefinition>();
            _ConfigurationPagesKeyList = new SortedList<string, ConfigurationPageDefinition>();
            AddPages();
            HideSections();
            CollapseSections();
        }

        /// <summary>
        /// Adds the pages of the document with AddPage.
        /// </summary>
        protected virtual void AddPages()
        {
        }

        /// <summary>
        /// Removes the pages that do not apply, with RemovePage.
        /// </summary>
        public virtual void HideSections()
        {
        }

        /// <summary>
        /// Collapses the pages that start closed, with CollapsePage.
        /// </summary>
        public virtual void CollapseSections()
        {
        }

        public void AddPage(string internalName, string displayName, Type configurationPageType)
        {
            AddPage(new ConfigurationPageDefinition(internalName, displayName, configurationPageType, false, null, null));
        }

        public void AddPage(string internalName, string displayName, string description, Type configurationPageType)
        {
            ConfigurationPageDefinition pageDefinition = new ConfigurationPageDefinition(internalName, displayName, configurationPageType, false, null, null);
            pageDefinition.Description = description;
            AddPage(pageDefinition);
        }

        /// <summary>
        /// A silent section is shown only in silent mode, such as the document generation page of
        /// a scheduled report.
        /// </summary>
        public void AddPage(string internalName, string displayName, Type configurationPageType, bool silentSection)
        {
            AddPage(new ConfigurationPageDefinition(internalName, displayName, configurationPageType, silentSection, null, null));
        }

        public void AddPage(string internalName, string displayName, Type configurationPageType, bool silentSection, object param1)
        {
            AddPage(new ConfigurationPageDefinition(internalName, displayName, configurationPageType, silentSection, param1, null));
        }

        /// <summary>
        /// The parameters (at most two) are passed to the constructor of the page.
        /// </summary>
        public void AddPage(string internalName, string displayName, Type configurationPageType, params object[] parameters)
        {
            object param1 = (parameters != null && parameters.Length > 0) ? parameters[0] : null;
            object param2 = (parameters != null && parameters.Length > 1) ? parameters[1] : null;
            AddPage(new ConfigurationPageDefinition(internalName, displayName, configurationPageType, false, param1, param2));
        }

        private void AddPage(ConfigurationPageDefinition pageDefinition)
        {
            // Called from AddPages, which BuildPages runs with both lists already created.
            BuildPages();
            // A page added twice replaces the first one.
            ConfigurationPageDefinition existing;
            if (_ConfigurationPagesKeyList.TryGetValue(pageDefinition.InternalName, out existing))
                _ConfigurationPagesList.Remove(existing);

            _ConfigurationPagesList.Add(pageDefinition);
            _ConfigurationPagesKeyList[pageDefinition.InternalName] = pageDefinition;
        }

        /// <summary>
        /// Removing a page that is not there does nothing.
        /// </summary>
        public void RemovePage(string internalName)
        {
            BuildPages();
            ConfigurationPageDefinition pageDefinition;
            if (_ConfigurationPagesKeyList.TryGetValue(internalName, out pageDefinition))
            {
                _ConfigurationPagesList.Remove(pageDefinition);
                _ConfigurationPagesKeyList.Remove(internalName);
            }
        }

        public void CollapsePage(string internalName)
        {
            BuildPages();
            ConfigurationPageDefinition pageDefinition;
            if (_ConfigurationPagesKeyList.TryGetValue(internalName, out pageDefinition))
                pageDefinition.Expanded = false;
        }

        #endregion

        #region Loading and saving

        /// <summary>
        /// Keeps the document, then loads the properties from its Configuration node.
        /// </summary>
        public override void Load(XmlDocument xmlConfiguration)
        {
            m_Configuration = xmlConfiguration;
            XmlNode configurationNode = XmlDataHelper.GetConfigurationNode(xmlConfiguration);
            if (configurationNode != null)
                base.Load(configurationNode);
        }

        /// <summary>
        /// A node from a batch or task file: its content is copied under the Configuration node of
        /// a document of its own, so the document overloads of derived types read it by the same
        /// paths as a whole file.
        /// </summary>
        public override void Load(XmlNode xmlConfigNode)
        {
            XmlDocument document = xmlConfigNode as XmlDocument;
            if (document == null)
            {
                document = new XmlDocument();
                XmlNode configurationNode = XmlDataHelper.GetCreateConfigurationNode(document);
                if (xmlConfigNode != null)
                {
                    foreach (XmlNode childNode in xmlConfigNode.ChildNodes)
                        configurationNode.AppendChild(document.ImportNode(childNode, true));
                }
            }

            Load(document);

            if (string.IsNullOrEmpty(_InternalName) && xmlConfigNode != null && !(xmlConfigNode is XmlDocument) && xmlConfigNode.Name != "Configuration")
                _InternalName = xmlConfigNode.Name;
        }

        /// <summary>
        /// A document is saved into its Configuration node, created when missing.
        /// </summary>
        public override void Save(XmlNode xmlConfigurationNode)
        {
            XmlDocument document = xmlConfigurationNode as XmlDocument;
            if (document != null)
                xmlConfigurationNode = XmlDataHelper.GetCreateConfigurationNode(document);

            m_Configuration = xmlConfigurationNode.OwnerDocument;
            base.Save(xmlConfigurationNode);
        }

        public string ReadString(string path, string defaultValue)
        {
            return XmlDataHelper.ReadString(m_Configuration, path, defaultValue);
        }

        public bool ReadBool(string path, bool defaultValue)
        {
            return XmlDataHelper.ReadBool(m_Configuration, path, defaultValue);
        }

        public int ReadInt(string path, int defaultValue)
        {
            return XmlDataHelper.ReadInt(m_Configuration, path, defaultValue);
        }

        public string[] ReadStringList(string path, char separator)
        {
            return XmlDataHelper.ReadStringList(m_Configuration, path, separator);
        }

        /// <summary>
        /// The nodes of the path are created when missing.
        /// </summary>
        public void WriteString(string path, string value)
        {
            if (m_Configuration == null)
                m_Configuration = new XmlDocument();

            int lastSeparator = path.LastIndexOf('/');
            XmlNode parentNode = lastSeparator < 0 ? m_Configuration : GetCreatePath(path.Substring(0, lastSeparator));
            XmlDataHelper.WriteString(parentNode, path.Substring(lastSeparator + 1), value);
        }

        /// <summary>
        /// The section at the path; its node is null when the path does not exist, and then every
        /// read gives the default.
        /// </summary>
        public XmlSection GetSection(string path)
        {
            if (m_Configuration == null)
                return new XmlSection(null);
            return XmlDataHelper.GetSection(m_Configuration, path);
        }

        private XmlNode GetCreatePath(string path)
        {
            XmlNode node = m_Configuration;
            foreach (string nodeName in path.Split('/'))
                node = XmlDataHelper.GetCreateNode(node, nodeName);
            return node;
        }

        #endregion

        #region Document

        /// <summary>
        /// The document itself: a report, a table or a data set.
        /// </summary>
        public virtual object GetDocument()
        {
            return null;
        }

        /// <summary>
        /// The document as the data grid forms show it.
        /// </summary>
        public virtual object GetGenericDocument()
        {
            return GetDocument();
        }

        /// <summary>
        /// Writes the document's files in batch runs and adds their paths to files; files holds
        /// what the earlier entries of the run produced.
        /// </summary>
        public virtual void GenerateDocuments(ref List<string> files)
        {
        }

        public virtual Type GetDocumentFormType()
        {
            return null;
        }

        /// <summary>
        /// A new form of the document's form type, null when it has none.
        /// </summary>
        public virtual DocumentForm GetDocumentForm()
        {
            Type documentFormType = GetDocumentFormType();
            if (documentFormType == null)
                return null;
            return (DocumentForm)Activator.CreateInstance(documentFormType);
        }

        /// <summary>
        /// The panel shown above the pages when the node is selected; null gives the plain node
        /// header.
        /// </summary>
        public virtual NodeControl GetControl()
        {
            return null;
        }

        /// <summary>
        /// Asked before the document is shown; false cancels the display.
        /// </summary>
        public virtual bool DisplayWarning()
        {
            return true;
        }

        /// <summary>
        /// Opens the help topic of the type's Help attribute, or the help home page.
        /// </summary>
        public virtual void DisplayContextHelp()
        {
            object[] helpAttributes = GetType().GetCustomAttributes(typeof(HelpAttribute), true);
            if (helpAttributes.Length > 0)
                Global.DisplayHelpFile(((HelpAttribute)helpAttributes[0]).Topic);
            else
                Global.DisplayHelpFile();
        }

        /// <summary>
        /// Applies the property sheet to PropertyObject.
        /// </summary>
        public virtual void SaveProperties()
        {
        }

        /// <summary>
        /// Shows the configuration in its own form (a property sheet for property documents).
        /// </summary>
        public void DisplayPropertySheet()
        {
            DocumentForm documentForm = GetDocumentForm();
            documentForm.DocumentConfig = this;
            documentForm.ShowDocument();
        }

        public static void DisplayPropertySheet(DocumentConfiguration documentConfiguration)
        {
            documentConfiguration.DisplayPropertySheet();
        }

        /// <summary>
        /// Shows the document in a new tab of the main window.
        /// </summary>
        public void DisplayDataGridSheet()
        {
            DocumentForm documentForm = GetDocumentForm();
            documentForm.DocumentConfig = this;
            documentForm.MdiParent = Global.MainForm;
            documentForm.FormViewMode = DocumentForm.ViewMode.DocOnly;
            documentForm.Show();
            documentForm.ShowDocument();
        }

        #endregion

        #region Menus and actions

        /// <summary>
        /// Items of the save menu of the configuration form; null for none.
        /// </summary>
        public virtual MenuItem[] GetMenuItems()
        {
            return null;
        }

        /// <summary>
        /// Actions of the document, shown in the tree's popup menu and the action panel.
        /// </summary>
        public virtual List<ActionMenuItem> GetActionMenuItems()
        {
            return new List<ActionMenuItem>();
        }

        public virtual void PrepareConfigActions(NavBarGroup navBarGroup)
        {
            List<ActionMenuItem> actionMenuItems = GetActionMenuItems();
            if (actionMenuItems != null)
                PrepareConfigActions(navBarGroup, actionMenuItems);
        }

        public static void PrepareConfigActions(NavBarGroup navBarGroup, List<ActionMenuItem> actionMenuItems)
        {
            ActionPanelHelper.PrepareConfigActions(navBarGroup, actionMenuItems);
        }

        #endregion
    }
}
