using System;
using System.IO;
using System.Xml;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Tag of the tree node of a favourite: a saved document configuration file, holding the
    /// SelectedDocument type and the settings below its Configuration node.
    /// </summary>
    public class FavoriteConfigInfo : DocumentConfigInfo
    {
        private string _FavoriteConfigurationFile;

        public FavoriteConfigInfo(string favoriteConfigurationFile)
        {
            _FavoriteConfigurationFile = favoriteConfigurationFile;
        }

        /// <summary>
        /// Changed when the favourite is renamed, since the file takes its name.
        /// </summary>
        public string FavoriteConfigurationFile
        {
            get { return _FavoriteConfigurationFile; }
            set { _FavoriteConfigurationFile = value; }
        }

        private XmlNode GetConfigurationNode()
        {
            XmlDocument document = new XmlDocument();
            document.Load(_FavoriteConfigurationFile);
            return XmlDataHelper.GetConfigurationNode(document);
        }

        public override string ConfigTypeName
        {
            get { return XmlDataHelper.ReadString(GetConfigurationNode(), "SelectedDocument", null); }
        }

        /// <summary>
        /// The document type, null when it is not loaded.
        /// </summary>
        public Type ConfigurationType
        {
            get
            {
                string configTypeName = ConfigTypeName;
                return configTypeName == null ? null : DocumentTreeHelper.GetConfigType(configTypeName);
            }
        }

        /// <summary>
        /// The favourite is named after its file.
        /// </summary>
        public override string DisplayName
        {
            get { return Path.GetFileNameWithoutExtension(_FavoriteConfigurationFile); }
        }

        /// <summary>
        /// The configuration reads and writes its settings in the favourite file.
        /// </summary>
        public override DocumentConfiguration GetDocumentConfiguration()
        {
            DocumentConfiguration documentConfiguration = DocumentTreeHelper.BuildDocumentConfig(ConfigTypeName);
            if (documentConfiguration != null)
            {
                documentConfiguration.ConfigurationFile = _FavoriteConfigurationFile;
                documentConfiguration.DisplayName = DisplayName;
            }
            return documentConfiguration;
        }
    }
}
