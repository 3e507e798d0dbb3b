/*
 * Shows saved favorites as an editable list in which each *.xml file in the favorites folder
 * becomes a row. A row's key is "Favorite_" plus the file's full path, and its Tag points to the
 * node with the same key in the main document tree. Renaming a row moves the file, rewrites its
 * DisplayName and re-keys the main-tree node and its children. Deleting removes the file, the
 * main-tree node and the row. Selection changes rebuild the Delete/Rename actions, which both the
 * side panel and the context menu use. File paths are rebuilt from a row's display name, so file
 * name and display name must match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.Properties;

namespace ObtaTia.DocumentLibrary.Controls
{
    [ToolboxItem(false)]
    public class FavoritesControl : NodeContainerControl
    {
        private string _favoritesFolder = null;
        private string _favoritesName = null;
        /// <summary>
        /// Gate for the in-place editor: treeListNodes_ShowingEditor cancels editing unless this is
        /// true, and only SetItemForEdit turns it on, around its ShowEditor call.
        /// </summary>
        private bool _editNameOn = false;
        /// <summary>
        /// Actions for the current selection, rebuilt by PrepareActionConfigurationsMenu and added
        /// to the context menu by PreparePopupMenu.
        /// </summary>
        List<ActionMenuItem> _configActionsMenuItems = new List<ActionMenuItem>();
        List<ActionMenuItem> _configActionsButtons = new List<ActionMenuItem>();
        private IContainer components = null;
        #region Constructors

        public FavoritesControl(string favoritesName, string favoritesFolder)
        {
            _favoritesName = favoritesName;
            _favoritesFolder = favoritesFolder;

            InitializeComponent();
            // Editing is enabled on the grid but still blocked by _editNameOn, so a cell opens
            // only through SetItemForEdit.
            treeListNodes.OptionsBehavior.Editable = true;
            treeListNodes.OptionsSelection.MultiSelect = true;
            treeListNodes.OptionsView.ShowFocusedFrame = true;
        }

        #endregion

        #region Properties

        public string FavoritesFolder
        {
            get { return _favoritesFolder; }
            set { _favoritesFolder = value; }
        }

        public string FavoritesName
        {
            get { return _favoritesName; }
        }

        #endregion

        #region Base Class Attributes

        public override void RefreshItems()
        {

            // Rows are cleared before the folder check, so a missing folder leaves an empty list
            // rather than stale rows.
            treeListNodes.Nodes.Clear();
            if (!Directory.Exists( _favoritesFolder ))
                return;

            var files = Directory.GetFiles( _favoritesFolder, "*.xml" );

            foreach (var file in files)
            {
                // Each file is loaded in its own try, so one unreadable favorite is reported and
                // the rest still load.
                try
                {
                    LoadFavorite(file);
                }
                catch (Exception ex)
                {
                    Global.DisplayException(ex);
                }
            }
        }

        private DevExpress.XtraTreeList.Nodes.TreeListNode LoadFavorite(string favoritePath)
        {
            var favInfo = new FavoriteConfigInfo(favoritePath);
            // The key embeds the full file path, e.g. "Favorite_Favs\Daily.xml", and must equal
            // the main-tree key of the same favorite for CreateActionNode to link them.
            var item = CreateActionNode(favInfo.DisplayName, string.Format("Favorite_{0}", favoritePath), favInfo.ConfigTypeName, DocumentConfiguration.GetTitle(favInfo.ConfigurationType));
            return item;
        }

        public void NewItemAdded(string favoritePath)
        {
            var treeNode = LoadFavorite(favoritePath);
            SetItemForEdit(treeNode);
        }

        private DevExpress.XtraTreeList.Nodes.TreeListNode CreateActionNode(string name, string key, string typeName, string typeTitle)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode cNode = null;
            // Searches the main tree from its first node for a node with this key; cNode stays
            // null if none matches.
            DocumentTreeHelper.FindListNode(TreeviewNode.Nodes.FirstNode, key, ref cNode);

            var node = treeListNodes.AppendNode(new object[] { name, typeTitle, key }, null);

            // Without a match the row gets no Tag, and renaming it later does nothing because
            // treeListNodes_CellValueChanged needs the Tag.
            if (cNode != null)
            {
                node.SelectImageIndex = cNode.SelectImageIndex;
                node.ImageIndex = cNode.ImageIndex;
                node.Tag = cNode;
            }

            return node;
        }

        private string GetFavoriteFilePath(string name)
        {
            // Example: folder "Favs" and name "Daily" give "Favs\Daily.xml"; the name is used as
            // the file name as it stands.
            var favoritePath = string.Format( "{0}\\{1}.xml", this._favoritesFolder, name );
            return favoritePath;
        }

        private static string GetFavoriteKey(string name)
        {
            // Callers pass the full file path here, not the display name, so the result matches
            // the key built in LoadFavorite.
            return string.Format( "Favorite_{0}", name );
        }

        private static void UpdateFavoriteConfigFile(string newDisplayName, string oldPath, string newPath)
        {
            // The file is moved before it is edited; File.Move throws if the target already
            // exists, and then nothing has changed.
            File.Move(oldPath, newPath);
            var favoriteDoc = new XmlDocument();
            favoriteDoc.Load(newPath);
            var favoriteNode = favoriteDoc.SelectSingleNode("Configuration");
            // If the root "Configuration" element is missing, the file keeps its new name but its
            // DisplayName stays the same.
            if (favoriteNode != null)
            {
                XmlDataHelper.WriteString(favoriteNode, "DisplayName", newDisplayName);
                favoriteDoc.Save(newPath);
            }
        }

        private void ChangeFavoriteItemName(string oldName, string newName, DevExpress.XtraTreeList.Nodes.TreeListNode sourceNode)
        {
            var oldFavPath = GetFavoriteFilePath(oldName);
            var newFavPath = GetFavoriteFilePath(newName);
            UpdateFavoriteConfigFile(newName, oldFavPath, newFavPath);

            // The old key is rebuilt from the old path; if no main-tree node carries it, only the
            // file has been renamed.
            var matchTreeNode = DocumentTreeHelper.FindNode(string.Format("Favorite_{0}", oldFavPath));

            if (matchTreeNode == null)
                return;

            // The main-tree node and the list row get the same new key, so later lookups by path
            // find both.
            matchTreeNode.SetValue("Name", newName);
            var newKey = GetFavoriteKey(newFavPath);
            matchTreeNode.SetValue("Key", newKey);
            sourceNode.SetValue("Key", newKey);
            NodeControlBase.UpdateNodePath(matchTreeNode);

            var favInfo = matchTreeNode.Tag as FavoriteConfigInfo;
            if (favInfo != null) 
                favInfo.FavoriteConfigurationFile = newFavPath;

            // Children are copied to a list first, so the update loop does not enumerate the live
            // Nodes collection while their paths change.
            var childrenNodes = new List<DevExpress.XtraTreeList.Nodes.TreeListNode>();
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in matchTreeNode.Nodes)
            {
                childrenNodes.Add(childNode);
            }
            foreach (var childNode in childrenNodes)
            {
                var subActionConfigInfo = childNode.Tag as SubActionConfigInfo;
                if(subActionConfigInfo!=null)
                {
                    // Sub-actions hold their parent favorite's file path, so each one is pointed
                    // at the renamed file.
                    subActionConfigInfo.ConfigurationFile = newFavPath;
                }
                NodeControlBase.UpdateNodePath(childNode);
            }

        }

        protected override void treeListNodes_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = !_editNameOn;
        }

        protected override void treeListNodes_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == this.NameColumn)
            {
                // Tag holds the main-tree node set by CreateActionNode; its Name text is still the
                // old name here, since only the list cell has changed.
                var sourceNode = e.Node.Tag as DevExpress.XtraTreeList.Nodes.TreeListNode;
                if (sourceNode != null)
                {
                    var oldName = sourceNode.GetDisplayText("Name");
                    var newName = e.Value.ToString();
                    if (newName == oldName)
                        return;
                    try
                    {
                        ChangeFavoriteItemName(oldName, newName, e.Node);
                    }
                    catch (Exception ex)
                    {
                        Global.DisplayException(ex);
                        // On failure the cell goes back to the old name, so it keeps matching the
                        // file on disk.
                        e.Node.SetValue("Name", oldName);
                    }
                }
            }
        }

        #endregion

        private void SetItemForEdit(DevExpress.XtraTreeList.Nodes.TreeListNode item)
        {
            _editNameOn = true;
            treeListNodes.FocusedNode = item;
            treeListNodes.FocusedColumn = NameColumn;
            treeListNodes.ShowEditor();
            // ShowingEditor runs inside ShowEditor while the flag is set; clearing it afterwards
            // blocks edits started by clicking.
            _editNameOn = false;
        }

        private void EditItem()
        {
            // Needs a non-empty selection; Rename, the only caller, is offered only when exactly
            // one row is selected.
            var item = treeListNodes.Selection[0];
            SetItemForEdit(item);
        }


        private void MenuItemEdit_Click(Object sender, EventArgs e)
        {
            EditItem();
        }

        private void MenuItemDelete_Click(Object sender, EventArgs e)
        {
            DeleteSelectedItems();
        }

        private void DeleteConfigItems(DevExpress.XtraTreeList.Nodes.TreeListNode[] nodesLookup)
        {
            foreach (var item in nodesLookup)
            {
                var displayName = item.GetDisplayText("Name");
                // The path comes from the row's display name; e.g. row "Daily" deletes "Daily.xml"
                // in the favorites folder.
                var configPath = GetFavoriteFilePath(displayName);
                File.Delete(configPath);
                // If an item throws, earlier items stay deleted and later ones are left as they
                // were.
                DocumentTreeHelper.RemoveNode(GetFavoriteKey(configPath));
                treeListNodes.Nodes.Remove(item);
            }

        }

        private void PrepareActionConfigurationsMenu()
        {
            // Group index 1 holds the previous selection's actions, so it is dropped before a new
            // group is added; with no selection none is added back.
            if (ActionPanelHelper.NavBarControl.Groups.Count >= 2)
                ActionPanelHelper.NavBarControl.Groups.Remove(ActionPanelHelper.NavBarControl.Groups[1]);
            _configActionsMenuItems.Clear();
            if (treeListNodes.Selection.Count > 0)
            {
                _configActionsMenuItems.Add(
                    new ActionMenuItem("Delete", Resources.Delete,
                                       MenuItemDelete_Click, MenuItemDelete_Click));
                if (treeListNodes.Selection.Count == 1)
                {
                    _configActionsMenuItems.Add(
                        new ActionMenuItem("Rename", Resources.Rename,
                                           MenuItemEdit_Click, MenuItemEdit_Click));
                }

                var group = AddNavBarGroupSelected();
                ActionPanelHelper.PrepareConfigActions(group, _configActionsMenuItems);

            }
        }

        public override void PrepareActionItems()
        {
            var config = Global.ConfigForm.DocumentConfig;
            if (config != null)
            {
                var group = ActionPanelHelper.GetAddActionGroup(config.Title);
                config.PrepareConfigActions(group);
            }
            PrepareActionConfigurationsMenu();
        }

        protected override void treeListNodes_SelectionChanged(object sender, EventArgs e)
        {
            PrepareActionConfigurationsMenu();
        }

        private void FavoritesControl_Load(object sender, EventArgs e)
        {
        }

        protected override void treeListNodes_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
        }

        protected override void PreparePopupMenu(DevExpress.XtraTreeList.Nodes.TreeListNode item)
        {
            base.PreparePopupMenu(item);
            // Uses the list from the last PrepareActionConfigurationsMenu call, so it reflects the
            // selection at that time.
            BarManagerHelper.AddPopupMenuItems(popupMenuList, this._configActionsMenuItems);
        }

        protected override void DeleteSelectedItems()
        {
            // The selection is copied first because DeleteConfigItems removes rows, which can
            // change Selection while it is being read.
            var itemsToDelete = new DevExpress.XtraTreeList.Nodes.TreeListNode[this.treeListNodes.Selection.Count];
            for (var i = 0; i < this.treeListNodes.Selection.Count; i += 1)
            {
                itemsToDelete[i] = this.treeListNodes.Selection[i];
            }
            this.DeleteConfigItems( itemsToDelete );
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NameColumn
            // 
            this.NameColumn.OptionsColumn.FixedWidth = true;
            // 
            // labelControlName
            // 
            this.labelControlName.Appearance.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelControlName.Appearance.Options.UseFont = true;
            // 
            // FavoritesControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FavoritesControl";
            this.Load += new EventHandler(this.FavoritesControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
