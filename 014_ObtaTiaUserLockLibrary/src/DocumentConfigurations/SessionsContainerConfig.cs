/*
 * Tree container for one UserLock server that adds two child nodes to the navigation tree, one for
 * interactive sessions and one for RAS sessions. Each child gets a key prefixed with the server
 * name, a Path value extended from its parent's, and a UserLockServerConfigInfo tag naming the
 * server and the component.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using DevExpress.XtraTreeList.Nodes;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    class SessionsContainerConfig : ContainerConfiguration
    {
        /// <summary>
        /// Set by the constructor; it supplies the server name for child keys and the server for
        /// child tags.
        /// </summary>
        protected UserLockServer _UserLockServer;

        public SessionsContainerConfig(UserLockServer userLockServer)
        {
            _UserLockServer = userLockServer;
        }

        public UserLockServer UserLockServer
        {
            get { return _UserLockServer; }
        }

        #region IDocumentConfiguration Membres

        // Return the control corresponding to the container
        public override NodeControl GetControl()
        {
            // Returns a new control on each call.
            return new SessionsContainerControl();
        }

        protected override void AddPages()
        {
        }

        private void AppendChildNode(TreeListNode treeNode, string childNodeInternalName, string childNodeDisplayName, int iconId, DocumentConfigInfo documentConfigInfo)
        {
            // The node values are the display name and a key of the form server_internal, so
            // children of different servers get different keys, e.g. SRV1_RasSessions. The parent
            // id places the node under treeNode, iconId serves as both image and selected image,
            // and -1 is passed as the state image.
            TreeListNode newTreeListNode = treeNode.TreeList.AppendNode(new object[] {
                                                         childNodeDisplayName,
                                                         String.Format("{0}_{1}",  _UserLockServer.ServerName, childNodeInternalName)}, treeNode.Id, iconId, iconId, -1);
            // Path extends the parent's Path with a slash and the display name, so a parent path
            // A/B gives A/B/name.
            newTreeListNode.SetValue("Path", string.Format("{0}/{1}", treeNode.GetValue("Path"), childNodeDisplayName));
            // The tag carries the configuration info for this child.
            newTreeListNode.Tag = documentConfigInfo;
        }

        public override void AppendChildNodes(TreeListNode treeNode)
        {
            // Stores the parent node, then adds the two children in a fixed order, interactive
            // sessions first, both with icon 0.
            this.TreeViewNode = treeNode;

            AppendChildNode(treeNode, "DesktopSessions", Resources.InteractiveSessions, 0, new UserLockServerConfigInfo(_UserLockServer, ServerComponentConfigEnum.UserSessions));
            AppendChildNode(treeNode, "RasSessions", Resources.RasSessions, 0, new UserLockServerConfigInfo(_UserLockServer, ServerComponentConfigEnum.RasSessions));
        }

        #endregion IDocumentConfiguration Membres

        #region DesignerContainer Members

        public override void DeleteNode(string name)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion DesignerContainer Members

        #region IDocumentConfiguration Membres

        public override object GetDocument()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region Méthodes publiques

        public override void GenerateDocuments(ref List<string> files)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override DocumentForm GetDocumentForm()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Type GetDocumentFormType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion Méthodes publiques

        public override string Description
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override string DescriptionReportFooter
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
        #endregion IDocumentConfiguration Membres
    }
}
