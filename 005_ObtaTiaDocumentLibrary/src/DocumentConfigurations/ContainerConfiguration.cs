using DevExpress.XtraTreeList.Nodes;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// A document whose tree node holds child nodes built at load time (servers, scheduled
    /// tasks...). DocumentTreeHelper collects containers while it builds the tree, and the main
    /// form then calls AppendChildNodes with each container's node.
    /// </summary>
    public abstract class ContainerConfiguration : DocumentConfiguration, IContainerConfiguration
    {
        /// <summary>
        /// Fills the children of treeNode; the base keeps the node and adds nothing.
        /// </summary>
        public virtual void AppendChildNodes(TreeListNode treeNode)
        {
            TreeViewNode = treeNode;
        }

        /// <summary>
        /// Removes the child node whose key is name.
        /// </summary>
        public virtual void DeleteNode(string name)
        {
            DocumentTreeHelper.RemoveNode(name);
        }
    }
}
