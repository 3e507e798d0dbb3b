/*
 * Shows the actions of one scheduled-task XML configuration file as rows in a tree list, and keeps
 * three copies in step: the list rows, the matching child nodes of the main document tree, and the
 * file on disk. Load turns each child element of the Configuration root into a row. Delete,
 * reorder, rename and add each reload the file, change it, save it, and change the main tree to
 * match. The action panel and context menu are built from two item lists: task-level items that
 * never change, and selection items that UpdateConfigItems rebuilds whenever the selection
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using System.Xml;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace ObtaTia.DocumentLibrary.Controls
{
	[ToolboxItem(false)]
	public partial class TaskControl : NodeControlBase
	{
		/// <summary>
		/// Each element under the file's Configuration root is one action, keyed by its element
		/// name. The file name without extension doubles as the Task Scheduler task name.
		/// </summary>
		protected string _TasksConfigurationFile;
		/// <summary>
		/// Read by ShowingEditor to allow or cancel in-place editing. It is true only inside
		/// ShowEditorItem, so clicking a cell never opens an editor; only a rename does.
		/// </summary>
		private bool _AllowEdit = false;
		/// <summary>
		/// These are kept as fields so the context menu can reuse the same items the action panel
		/// shows.
		/// </summary>
		private List<ActionMenuItem> _ConfigurationItems = new List<ActionMenuItem>();
		private List<ActionMenuItem> _NotificationItems = new List<ActionMenuItem>();

		/// <summary>
		/// For a file named Backup.xml this yields "Backup". That name is used to open the
		/// scheduled task and to find the main-tree node keyed "Scheduler_Backup".
		/// </summary>
		private string TaskName
		{
			get
			{
				return Path.GetFileNameWithoutExtension(_TasksConfigurationFile);
			}
		}

		/// <summary>
		/// Returns the key unchanged. Every lookup from a list row into the main tree goes through
		/// here, so a main-tree Key equals the XML element name.
		/// </summary>
		private string FindListNodeKey(string key)
		{
			return key;
		}

		/// <summary>
		/// Chaining to this() runs InitializeComponent and the popup setup before the path is
		/// stored. Load needs the path, and only this constructor sets it.
		/// </summary>
		public TaskControl(string tasksConfigurationFile)
			: this()
		{
			_TasksConfigurationFile = tasksConfigurationFile;
		}

		public TaskControl()
		{
			InitializeComponent();
			// The popup menu needs a BarManager before it can be shown, so the shared manager is
			// attached here.
			popupMenuList.Manager = BarManagerHelper.BarManager;
		}

		private void TaskControl_Load(object sender, EventArgs e)
		{
			// Sharing the main tree's image list means image indexes copied from main-tree nodes
			// show the same pictures in this list.
			treeListActions.SelectImageList = _TreeViewNode.TreeList.SelectImageList;

			XmlDocument doc = new XmlDocument();
			doc.Load(_TasksConfigurationFile);
			XmlNode confignode = doc.SelectSingleNode("Configuration");
			foreach(XmlNode child in confignode.ChildNodes)
			{
				// DisplayName falls back to the element name when the element has no DisplayName
				// value.
				string displayname = XmlDataHelper.ReadString(child, "DisplayName", child.Name);
				string selectedDocument = XmlDataHelper.ReadString(child, "SelectedDocument", null);
				TreeListNode findNode = null;
				// The search starts at the main tree's first root node and leaves findNode null
				// when nothing matches, in which case no icon is copied.
				DocumentTreeHelper.FindListNode(_TreeViewNode.TreeList.Nodes.FirstNode, selectedDocument, ref findNode);
				// Values fill the columns in order, Name then Key; the Type and Description cells
				// stay empty.
				TreeListNode newNode = treeListActions.AppendNode(new object[] { displayname, child.Name }, null);
				if(findNode != null)
				{
					newNode.SelectImageIndex = findNode.SelectImageIndex;
					newNode.ImageIndex = findNode.ImageIndex;
				}
				else if(selectedDocument == "ObtaTia.DocumentConfigurations.DocumentConfigurations.EmailNotificationConfiguration")
				{
					newNode.SelectImageIndex = 30;
					newNode.ImageIndex = 30;
				}
			}
			labelControlName.Text = GetDisplayText(_TreeViewNode.GetDisplayText("Name")) + " ";
			headerControl.LabelControlName = labelControlName.Text;
			labelControlPath.Text = GetDisplayText((string)_TreeViewNode.GetValue("Path"));
			// The count comes from the main tree node's children, not from the rows in this list.
			labelControlItems.Text = String.Format("{0} {1}", _TreeViewNode.Nodes.Count, Properties.Resources.Items);
			headerControl.LabelTotalCountVisible = true;
			headerControl.LabelTotalCount = labelControlItems.Text;
			// The panel is built after the rows exist, so UpdateConfigItems sees the list's
			// current selection.
			PrepareActionItems();
		}
		// removeing task
		private void RemoveTask()
		{
			DialogResult result = XtraMessageBox.Show(Properties.Resources.RemoveTask, Global.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(result == DialogResult.Yes)
			{
				// The selection is copied into an array first, because removing nodes inside the
				// loop would change the live Selection collection.
				TreeListNode[] selections = new TreeListNode[treeListActions.Selection.Count];
				for(int i = 0; i < treeListActions.Selection.Count; i++)
				{
					selections[i] = treeListActions.Selection[i];
				}
				new SchedulerConfiguration(TaskSchedulerHelper.GetFolder());
				foreach(TreeListNode select in selections)
				{
					string key = select.GetDisplayText("Key");

					// The main-tree node is found by the same key, so the tree and the list lose
					// the same action.
					TreeviewNode.Nodes.Remove(TreeviewNode.TreeList.FindNodeByFieldValue("Key", FindListNodeKey(key)));
					treeListActions.Nodes.Remove(select);
					// remove from files
					XmlDocument doc = new XmlDocument();
					// The file is loaded and saved once for each removed action, so every removal
					// is written to disk on its own.
					doc.Load(_TasksConfigurationFile);
					XmlNode conf = doc.SelectSingleNode("Configuration");
					// The key is used as an XPath child name; this works because keys are element
					// names.
					XmlNode configNode = conf.SelectSingleNode(key);
					conf.RemoveChild(configNode);
					doc.Save(_TasksConfigurationFile);
				}
			}
		}

		private void simpleButtonDelete_Click(object sender, EventArgs e)
		{
			RemoveTask();
		}
		// edit task
		private void EditTask()
		{
			if(treeListActions.Selection.Count == 0)
			{
				return;
			}
			// With several rows selected, only the first is used. Focusing the matching main-tree
			// node navigates to that action.
			TreeListNode nodeToEdit = treeListActions.Selection[0];
			string key = nodeToEdit.GetDisplayText("Key");
			TreeviewNode.TreeList.SetFocusedNode(TreeviewNode.TreeList.FindNodeByFieldValue("Key", FindListNodeKey(key)));

		}

		private void simpleButtonEdit_Click(object sender, EventArgs e)
		{
			EditTask();
		}

		private void SelectTriggerNode(TreeListNode node)
		{
			if(node != null)
			{
				string key = (string)node.GetValue("Key");
				DocumentTreeHelper.SelectListNode(_TreeViewNode.TreeList, FindListNodeKey(key), null);
			}
		}

		private void treeListActions_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			TreeListHitInfo hitInfo = treeListActions.CalcHitInfo(e.Location);

			TreeListNode hitNode = hitInfo.Node;
			SelectTriggerNode(hitNode);
		}

		private void simpleButtonUp_Click(object sender, EventArgs e)
		{
			if(treeListActions.Selection.Count == 0)
			{
				return;
			}
			// At the top row PrevNode is null, so MoveUpData returns without doing anything.
			MoveUpData(treeListActions.Selection[0], treeListActions.Selection[0].PrevNode);
		}
		// move first node to the position of second node
		private void MoveUpData(TreeListNode selectTriggerNode, TreeListNode lastNode)
		{
			if(selectTriggerNode == null || lastNode == null)
			{
				return;
			}
			string key = selectTriggerNode.GetDisplayText("Key");
			string keylast = lastNode.GetDisplayText("Key");

			int lastIndex = treeListActions.GetNodeIndex(lastNode);
			treeListActions.SetNodeIndex(selectTriggerNode, lastIndex);
			int nexIndex = treeListActions.GetNodeIndex(lastNode);
			TreeListNode stn = _TreeViewNode.TreeList.FindNodeByFieldValue("Key", FindListNodeKey(key));
			TreeListNode lastStn = _TreeViewNode.TreeList.FindNodeByFieldValue("Key", FindListNodeKey(keylast));
			// When the other action has no main-tree node, the method returns before the main tree
			// and the file are touched; the list row stays where it was moved.
			if(lastStn == null)
			{
				return;
			}

			_TreeViewNode.TreeList.SetNodeIndex(stn, _TreeViewNode.TreeList.GetNodeIndex(lastStn));
			XmlDocument doc = new XmlDocument();
			doc.Load(_TasksConfigurationFile);
			XmlNode conf = doc.SelectSingleNode("Configuration");
			XmlNode node = conf.SelectSingleNode(key);
			XmlNode lastXmlNode = conf.SelectSingleNode(keylast);
			if(lastIndex > nexIndex)
			{
				conf.InsertAfter(node, lastXmlNode);
			}
			else
			{
				conf.InsertBefore(node, lastXmlNode);
			}
			doc.Save(_TasksConfigurationFile);
		}

		/// <summary>
		/// At the last row NextNode is null, so MoveUpData returns without doing anything.
		/// </summary>
		private void simpleButtonDown_Click(object sender, EventArgs e)
		{
			if(treeListActions.Selection.Count == 0)
			{
				return;
			}
			MoveUpData(treeListActions.Selection[0], treeListActions.Selection[0].NextNode);
		}

		private void simpleButtonEditSchedule_Click(object sender, EventArgs e)
		{
			// BeginInvoke opens the schedule dialog only after the current click handling has
			// finished.
			BeginInvoke(new EventHandler(ScheduleAdd), new object[] { sender, e });
		}

		private void ScheduleAdd(object o, EventArgs e)
		{
			using(TaskScheduler.ScheduledTasks st = new TaskScheduler.ScheduledTasks())
			{
				// The task is opened by the configuration file's name without extension.
				using(TaskScheduler.Task nSchedule = st.OpenTask(Path.GetFileNameWithoutExtension(_TasksConfigurationFile)))
				{
					nSchedule.DisplayForEdit();
				}
			}
		}

		private void RunTask_ItemClick(object sender, EventArgs e)
		{
			using(TaskScheduler.ScheduledTasks st = new TaskScheduler.ScheduledTasks())
			{
				using(TaskScheduler.Task nSchedule = st.OpenTask(Path.GetFileNameWithoutExtension(_TasksConfigurationFile)))
				{
					nSchedule.Run();
				}
			}
		}

		private void SimpleButtonAddAction_Click(object sender, EventArgs e)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(_TasksConfigurationFile);
			// "Action-" plus a new GUID gives a unique element name. The same string becomes the
			// Key in the main tree and in the list.
			string nodeName = String.Format("Action-{0}", Guid.NewGuid().ToString());
			XmlNode confignode = doc.SelectSingleNode("Configuration");
			XmlNode newChild = doc.CreateElement(nodeName);
			confignode.AppendChild(newChild);
			XmlDataHelper.WriteString(newChild, "SelectedDocument", "ObtaTia.DocumentConfigurations.DocumentConfigurations.EmailNotificationConfiguration");
			string displayName = Properties.Resources.Notification;
			XmlDataHelper.WriteString(newChild, "DisplayName", displayName);

			doc.Save(_TasksConfigurationFile);

			TreeListNode findNode = null;
			if(_TreeViewNode != null)
			{
				TreeList tree = _TreeViewNode.TreeList;
				// The parent node is the main-tree node keyed "Scheduler_" plus the task name. The
				// new node's Path is the parent's Path, a slash, then the display name.
				DocumentTreeHelper.FindListNode(tree.Nodes.FirstNode, String.Format("Scheduler_{0}", TaskName), ref findNode);

				TreeListNode newNode = tree.AppendNode(new object[] { displayName, nodeName }, findNode);
				// The Tag links the main-tree node back to this file and its element.
				newNode.Tag = new ActionConfigInfo(_TasksConfigurationFile, nodeName);
				newNode.SetValue("Path", String.Format("{0}/{1}", findNode.GetValue("Path"), displayName));
				newNode.SelectImageIndex = 30;
				newNode.ImageIndex = 30;
			}
			// This overload appends a root row with image index 30 for both the normal and the
			// selected image.
			treeListActions.AppendNode(new object[] { displayName, nodeName }, -1, 30, 30, -1);
		}
		// rename action
		private void RenameKey(string key, string newName)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(_TasksConfigurationFile);
			// The XPath "Configuration/key" selects the action element directly under the root.
			XmlNode child = doc.SelectSingleNode(String.Format("Configuration/{0}", key));
			DocumentTreeHelper.RenameNode(FindListNodeKey(key), newName);
			XmlDataHelper.WriteString(child, "DisplayName", newName);
			doc.Save(_TasksConfigurationFile);
		}

		private void RenameTask(object sender, EventArgs e)
		{
			RenameTask();
		}

		private void treeListActions_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels every editor request except one made by ShowEditorItem during a rename.
			e.Cancel = !this._AllowEdit;
		}

		/// <summary>
		/// This fires after an in-place edit is committed. The new name is written to the main tree
		/// and saved as DisplayName in the file.
		/// </summary>
		private void treeListActions_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			string key = e.Node.GetDisplayText("Key");
			RenameKey(key, (string)e.Value);
		}
		// start editing the node name
		private void ShowEditorItem(TreeListNode node)
		{
			this._AllowEdit = true;
			treeListActions.FocusedNode = node;
			treeListActions.FocusedColumn = treeListColumnName;
			treeListActions.ShowEditor();
			this._AllowEdit = false;
		}

		private void RenameTask()
		{
			if(treeListActions.Selection.Count == 0)
			{
				return;
			}
			TreeListNode nodeToEdit = treeListActions.Selection[0];
			ShowEditorItem(nodeToEdit);
		}
		// actions panel
		protected NavBarGroup AddNavBarGroupSelected()
		{
			// A single selection titles the group with the row's Name; two or more rows give a
			// generic title.
			string groupName = String.Empty;
			if(treeListActions.Selection.Count == 1)
			{
				groupName = (string)treeListActions.Selection[0].GetValue("Name");
			}
			else
			{
				groupName = "Selected actions";
			}
			NavBarGroup group = ActionPanelHelper.AddActionGroup(groupName);
			return group;
		}

		private void UpdateConfigItems()
		{
			// Group 0 is the task group made by PrepareActionItems. Index 1 holds the previous
			// selection group, which is removed before a new one is built.
			if(ActionPanelHelper.NavBarControl.Groups.Count >= 2)
			{
				ActionPanelHelper.NavBarControl.Groups.Remove(ActionPanelHelper.NavBarControl.Groups[1]);
			}
			_ConfigurationItems.Clear();
			// Delete is offered for any selection. Rename and the move items are offered only when
			// exactly one row is selected.
			if(treeListActions.Selection.Count > 0)
			{
				_ConfigurationItems.Add(new ActionMenuItem("Delete", Properties.Resources.Delete, new ItemClickEventHandler(simpleButtonDelete_Click), new NavBarLinkEventHandler(simpleButtonDelete_Click)));
				if(treeListActions.Selection.Count == 1)
				{
					_ConfigurationItems.Add(new ActionMenuItem("Rename", Properties.Resources.Rename, new ItemClickEventHandler(RenameTask), new NavBarLinkEventHandler(RenameTask)));
					_ConfigurationItems.Add(new ActionMenuItem("ActionUp", Properties.Resources.MoveUp, new ItemClickEventHandler(simpleButtonUp_Click), new NavBarLinkEventHandler(simpleButtonUp_Click)));
					_ConfigurationItems.Add(new ActionMenuItem("ActionDown", Properties.Resources.MoveDown, new ItemClickEventHandler(simpleButtonDown_Click), new NavBarLinkEventHandler(simpleButtonDown_Click)));
				}
				NavBarGroup group = AddNavBarGroupSelected();
				ActionPanelHelper.PrepareConfigActions(group, _ConfigurationItems);
			}
		}

		public override void PrepareActionItems()
		{
			// Clearing the panel and then adding the task group first puts it at index 0, which
			// UpdateConfigItems relies on.
			ActionPanelHelper.Clear();

			NavBarGroup root = ActionPanelHelper.AddActionGroup(Properties.Resources.ScheduledTask);
			_NotificationItems.Clear();
			_NotificationItems.Add(new ActionMenuItem("RunTask", Properties.Resources.RunTask, new ItemClickEventHandler(RunTask_ItemClick), new NavBarLinkEventHandler(RunTask_ItemClick)));
			_NotificationItems.Add(new ActionMenuItem("EditSchedule", Properties.Resources.EditSchedule, new ItemClickEventHandler(simpleButtonEditSchedule_Click), new NavBarLinkEventHandler(simpleButtonEditSchedule_Click)));
			_NotificationItems.Add(new ActionMenuItem("AddNotification", Properties.Resources.AddNotification, new ItemClickEventHandler(SimpleButtonAddAction_Click), new NavBarLinkEventHandler(SimpleButtonAddAction_Click)));
			ActionPanelHelper.PrepareConfigActions(root, _NotificationItems);
			UpdateConfigItems();
		}

		private void treeListActions_SelectionChanged(object sender, EventArgs e)
		{
			UpdateConfigItems();
		}

		private DragDropEffects treeListActions_QueryDragAction(TreeList tl, TreeListNode dragNode)
		{
			// The drop target is taken from the current mouse position, not from event
			// coordinates.
			Point localpoint = tl.PointToClient(Control.MousePosition);
			TreeListNode dropNode;
			dropNode = tl.CalcHitInfo(localpoint).Node;
			// A move is allowed only onto a different node under the same parent.
			if(dragNode != null && dropNode != null && dragNode != dropNode && dragNode.ParentNode == dropNode.ParentNode)
			{
				return DragDropEffects.Move;
			}
			else
			{
				return DragDropEffects.None;
			}
		}

		private void treeListActions_DragDrop(object sender, DragEventArgs e)
		{
			TreeList tree = sender as TreeList;
			Point localpoint = tree.PointToClient(new Point(e.X, e.Y));
			TreeListNode dragNode, dropNode;
			dragNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
			dropNode = tree.CalcHitInfo(localpoint).Node;
			// Setting the effect to None keeps the list from applying its own move. MoveUpData
			// does the reorder instead, so the main tree and the file follow.
			e.Effect = System.Windows.Forms.DragDropEffects.None;

			MoveUpData(dragNode, dropNode);
		}

		private void treeListActions_DragOver(object sender, DragEventArgs e)
		{
			TreeList tree = sender as TreeList;
			TreeListNode dragNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
			e.Effect = treeListActions_QueryDragAction(tree, dragNode);
		}

		private void treeListActions_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
		{
			TreeList tree = sender as TreeList;
			// The focused node is treated as the dragged node. An image index of -1 hides the drag
			// image, and 1 shows it.
			if(treeListActions_QueryDragAction(tree, tree.FocusedNode) == DragDropEffects.None)
			{
				e.ImageIndex = -1;
			}
			else
			{
				e.ImageIndex = 1;
			}
		}

		private void TreeListContextMenu(TreeListNode node, Point p)
		{
			BarManagerHelper.ClearPopupMenu(popupMenuList);
			AddMenuItemsTreeList(node);
			popupMenuList.ShowPopup(p);
		}

		private void treeListActions_MouseClick(object sender, MouseEventArgs e)
		{
			TreeList tree = sender as TreeList;
			TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
			TreeListNode hitNode = hitInfo.Node;
			// The clicked row is focused for any mouse button; only a right click also opens the
			// menu at the cursor's screen position.
			tree.SetFocusedNode(hitNode);
			Point p = Control.MousePosition;

			if(e.Button == MouseButtons.Right)
			{
				TreeListContextMenu(hitNode, p);
			}
		}

		private void AddMenuItemsTreeList(TreeListNode node)
		{
			if(node != null)
			{
				// Right-clicking a row outside the current selection makes it the only selected
				// row, so the menu acts on it. Right-clicking inside the selection keeps the
				// multi-selection.
				bool contains = treeListActions.Selection.Contains(node);
				if(!contains)
				{
					treeListActions.Selection.Clear();
					treeListActions.Selection.Add(node);
				}
			}

			// Menu order is the main node's configuration items, then the task items, then the
			// selection items.
			DocumentConfiguration config = GetMainNodeConfig();
			if(config != null)
			{
				BarManagerHelper.AddPopupMenuItems(popupMenuList, config.GetActionMenuItems());
			}
			BarManagerHelper.AddPopupMenuItems(popupMenuList, _NotificationItems);
			BarManagerHelper.AddPopupMenuItems(popupMenuList, _ConfigurationItems);
		}

		private void treeListActions_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				RemoveTask();
			}
			else if(e.KeyCode == Keys.Return)
			{
				// Return opens the one selected row when exactly one is selected, and otherwise
				// the focused row.
				TreeListNode foc = treeListActions.Selection.Count == 1 ? treeListActions.Selection[0] : treeListActions.FocusedNode;
				SelectTriggerNode(foc);
			}
		}

		private void treeListActions_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Apps)    // context menu key
			{
				// The context-menu key places the menu just below the first cell of the focused
				// row, converted to screen coordinates. No menu is shown when that row has no row
				// info.
				RowInfo ri = treeListActions.ViewInfo.RowsInfo[treeListActions.FocusedNode];
				Point screenp = Point.Empty;
				if(ri != null)
				{
					Rectangle dr = ri.Cells[0].Bounds;
					screenp = new Point(dr.Left + 3, dr.Bottom + 1);

					screenp = treeListActions.PointToScreen(screenp);

					TreeListContextMenu(treeListActions.FocusedNode, screenp);
				}
			}
		}
	}
}
