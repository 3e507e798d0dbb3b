using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Configuration bound to a DevExpress tree node. AppendChildNodes fills children under the
    /// given node, and DeleteNode removes an entry by name.
    /// </summary>
    public interface IContainerConfiguration
    {
        /// <summary>
        /// Appends the child nodes.
        /// </summary>
        /// <param name="treeNode">The tree node.</param>
        void AppendChildNodes(TreeListNode treeNode);

        /// <summary>
        /// Gets or sets the tree view node.
        /// </summary>
        /// <value>The tree view node.</value>
        TreeListNode TreeViewNode { get; set; }

        /// <summary>
        /// Deletes the node.
        /// </summary>
        /// <param name="name">The name.</param>
        void DeleteNode(string name);
    }
}
