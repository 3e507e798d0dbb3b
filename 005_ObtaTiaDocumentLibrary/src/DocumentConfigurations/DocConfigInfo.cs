using System;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Tag of the tree node of a document type.
    /// </summary>
    public class DocConfigInfo : DocumentConfigInfo
    {
        private readonly Type _DocumentConfigType;

        public DocConfigInfo(Type documentConfigType)
        {
            _DocumentConfigType = documentConfigType;
        }

        public override string ConfigTypeName
        {
            get { return _DocumentConfigType.FullName; }
        }

        public override string DisplayName
        {
            get { return DocumentConfiguration.GetTitle(_DocumentConfigType); }
        }

        /// <summary>
        /// Created through the loaded document types when the type is registered there.
        /// </summary>
        public override DocumentConfiguration GetDocumentConfiguration()
        {
            DocumentConfiguration documentConfiguration = DocumentTreeHelper.BuildDocumentConfig(_DocumentConfigType.FullName);
            if (documentConfiguration == null)
                documentConfiguration = (DocumentConfiguration)Activator.CreateInstance(_DocumentConfigType);
            return documentConfiguration;
        }
    }
}
