using System;
using System.ComponentModel;
using System.Xml;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.DocumentLibrary.ConfigurationControls
{
    /// <summary>
    /// One setting of a configuration section. The section loads and saves every item it holds
    /// through LoadItem and SaveItem, either in the XML settings or in a document configuration.
    /// </summary>
    [ToolboxItem(false)]
    public class ConfigurationItem : ConfigurationControl
    {
        private string _ParentDisplayName;
        private EventHandler _OnChanged;

        /// <summary>
        /// Display name of the section holding the item, set by the section.
        /// </summary>
        [DefaultValue(null)]
        public virtual string ParentDisplayName
        {
            get { return _ParentDisplayName; }
            set { _ParentDisplayName = value; }
        }

        /// <summary>
        /// Raised when the value of the item changes; items attach it to their editors.
        /// </summary>
        public virtual event EventHandler OnChanged
        {
            add { _OnChanged += value; }
            remove { _OnChanged -= value; }
        }

        public virtual void LoadItem(XmlNode xmlConfiguration)
        {
            LoadConfig(xmlConfiguration);
        }

        public virtual void LoadItem(DocumentConfiguration configuration)
        {
            LoadConfig(configuration);
        }

        public virtual void SaveItem(XmlNode xmlConfiguration)
        {
            SaveConfig(xmlConfiguration);
        }

        public virtual void SaveItem(DocumentConfiguration configuration)
        {
            SaveConfig(configuration);
        }
    }
}
