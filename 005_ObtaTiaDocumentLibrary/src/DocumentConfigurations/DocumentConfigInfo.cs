using DevExpress.XtraTreeList.Nodes;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Tag of a configuration tree node: it creates the document configuration the node stands
    /// for.
    /// </summary>
    public abstract class DocumentConfigInfo
    {
        private TreeListNode _TreeViewNode;

        /// <summary>
        /// The tree node this information is the tag of.
        /// </summary>
        public TreeListNode TreeViewNode
        {
            get { return _TreeViewNode; }
            set { _TreeViewNode = value; }
        }

        /// <summary>
        /// Full name of the document configuration type.
        /// </summary>
        public abstract string ConfigTypeName { get; }

        public abstract string DisplayName { get; }

        /// <summary>
        /// A new configuration on every call.
        /// </summary>
        public abstract DocumentConfiguration GetDocumentConfiguration();
    }
}
