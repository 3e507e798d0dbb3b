/*
 * Lists the scheduled tasks whose application is this executable, taking candidate task names from
 * the file names in the tasks folder, and lets the user create, delete, rename, edit the schedule
 * of and run them. Each task is paired with a `folder\name.xml` configuration file, passed to it
 * as a quoted parameter, and with a document-tree node keyed "Scheduler_" plus the name; create,
 * delete and rename keep the scheduler entry, the file and both tree nodes in step. Each grid
 * row's Tag holds the task name as last saved. Selection changes rebuild the selection actions,
 * which the popup menu reuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using ObtaTia.DocumentLibrary.Forms;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using DevExpress.XtraEditors;
using TaskScheduler;
using DevExpress.XtraNavBar;
using System.Xml;
using System.Drawing;

namespace ObtaTia.DocumentLibrary.Controls
{
	/// <summary>
	/// Grid of this application's scheduled tasks, mirrored by child nodes of the base class's
	/// document-tree node.
	/// </summary>
	[ToolboxItem(false)]
	public class SchedulerControl: NodeControlBase
	{
		private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAddTask;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnNextRunTime;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnLastRunTime;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnStatus;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnLastResult;
		/// <summary>
		/// Scheduler handle shared by every method here; created in the constructor and disposed
		/// and nulled in Dispose.
		/// </summary>
		private ScheduledTasks _st;
		private string _tasksFolder;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSchedule;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// True only while DoEditTaskName calls ShowEditor, so the ShowingEditor handler cancels
		/// every other attempt to open a cell editor.
		/// </summary>
		private bool _allowEdit;
		/// <summary>
		/// Holds the "New task" action, rebuilt in PrepareActionItems and also added to the popup
		/// menu.
		/// </summary>
		private List<ActionMenuItem> _DocumentActions;
		/// <summary>
		/// Actions for the current grid selection, cleared and refilled on every selection change.
		/// </summary>
		private List<ActionMenuItem> _ControlActions;
		private IContainer components;
		private DevExpress.XtraTreeList.TreeList treeListScheduledtasks;
		private DevExpress.XtraEditors.LabelControl labelControlItems;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnError;
		private DevExpress.XtraEditors.SimpleButton simpleButtonRename;
		protected PopupMenu popupMenuList;
		
		/// <summary>
		/// A null or empty folder leaves the grid empty, because Load returns before reading
		/// anything.
		/// </summary>
		public SchedulerControl(string tasksFolder)
		{
			InitializeComponent();
			_st = new ScheduledTasks();
			_DocumentActions = new List<ActionMenuItem>();
			_ControlActions = new List<ActionMenuItem>();
			_tasksFolder = tasksFolder;

			// The popup menu is bound to the shared bar manager so it can be shown.
			popupMenuList.Manager = BarManagerHelper.BarManager;
		}

		/// <summary>
		/// The scheduler handle is released when the control is disposed, not with the window
		/// handle, so a recreated window handle keeps using it.
		/// </summary>
		protected override void DestroyHandle()
		{
			base.DestroyHandle();
		}
		/// <summary>
		/// A zero DateTime stands for "no time", which shows as a blank cell; any other value uses
		/// the current culture's general date and long time format.
		/// </summary>
		private static string GetTime(DateTime dt)
		{
			if (dt != new DateTime(0))
				return dt.ToString("G");
			return string.Empty;
		}
		private void SchedulerControl_Load(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(_tasksFolder))
				return;
			try
			{
				Global.LaunchPluginSurvey("UL_SCHEDULER_DISPLAY");
				// Every file in the folder is tried regardless of extension, and its name without
				// extension is taken as a task name.
				string[] files = Directory.GetFiles(_tasksFolder);
				foreach (string file in files)
				{
					string fname = Path.GetFileNameWithoutExtension(file);
					// OpenTask may return null for a name with no task, and such names are skipped
					// like tasks of other programs.
					Task tsk = _st.OpenTask(fname);
					//we only show tasks that have the same exe name as ours
					if (tsk == null || Path.GetFileName(tsk.ApplicationName).ToUpper() != Path.GetFileName(Application.ExecutablePath).ToUpper())
						continue;
					// Values follow column order: Name, NextRunTime, LastRunTime, Status,
					// LastResult and StartError.
					TreeListNode node = treeListScheduledtasks.AppendNode(new object[] { fname, 
						 GetTime(tsk.NextRunTime),
						 GetTime(tsk.MostRecentRunTime), 
						 TaskStatusTranslater.Translate(tsk.Status),
						 tsk.ExitCode,
						 tsk.StartError}, -1);
					// The Tag keeps the saved name so the rename handler can tell whether an edit
					// changed it.
					node.Tag = fname;

				}
				labelControlPath.Text = NodeControlBase.GetDisplayText((string)_TreeViewNode.GetValue("Path"));
				// The count shown is the number of child nodes of the document-tree node, not of
				// grid rows.
				labelControlItems.Text = String.Format("{0} {1}", _TreeViewNode.Nodes.Count, Properties.Resources.Items);
				headerControl.LabelTotalCountVisible = true;
				headerControl.LabelTotalCount = labelControlItems.Text;
				PrepareActionItems();
			}
			catch (Exception ex)
			{
				// A failure stops loading, but rows added before it stay in the grid.
				Global.DisplayException(ex);
			}
		}

		/// <summary>
		/// For task "A" in folder "F" this creates `F\A.xml` holding an empty Configuration
		/// element, overwriting any existing file. It points the new task at this executable with
		/// `"F\A.xml"` as its only argument, quoted so a path with spaces arrives as one argument.
		/// The task is saved before its edit dialog is shown. A document-tree node keyed
		/// `Scheduler_A` is then appended with the image index 28 passed as is.
		/// </summary>
		public static Task GetCreateTask(string taskName, TreeListNode treeViewNode, ScheduledTasks taskScheduler, string tasksFolder)
		{
			string configFileName = string.Format("{0}\\{1}.xml", tasksFolder,taskName);
			Task tsk = taskScheduler.CreateTask(taskName);
			tsk.ApplicationName = Application.ExecutablePath;
			tsk.Parameters = string.Format("\"{0}\"", configFileName);
			XmlDocument document = new XmlDocument();
			XmlNode element = document.CreateElement("Configuration");
			document.AppendChild(element);
			document.Save(configFileName);
			tsk.Save();
			tsk.DisplayForEdit();
			DocumentTreeHelper.AppendNode(treeViewNode, taskName, string.Format("Scheduler_{0}", taskName), taskName, 28,
				new TaskConfigInfo(configFileName));
			return tsk;
		}
		private void CreateTask(string taskName)
		{
			Task tsk = GetCreateTask(taskName, _TreeViewNode, _st, _tasksFolder);
			// The row's Tag is set to the name, as in Load, so a later rename compares against it.
			TreeListNode node = treeListScheduledtasks.AppendNode(new object[] { taskName, 
						 GetTime(tsk.NextRunTime),
						 GetTime(tsk.MostRecentRunTime), 
						 tsk.Status, 
						 tsk.ExitCode }, -1);
			node.Tag = taskName;
		}

		private void simpleButtonAddTask_Click(object sender, EventArgs e)
		{
			TaskNameForm frmName = new TaskNameForm();
			// Cancelling the name dialog creates nothing.
			if (frmName.ShowDialog() == DialogResult.OK)
			{
				try
				{
					CreateTask(frmName.Value);
				}
				catch (Exception ex)
				{
					Global.DisplayException(ex);
				}
			}
		}

		/// <summary>
		/// Must build the same path as GetCreateTask, since delete and rename find the
		/// configuration file through it.
		/// </summary>
		string GetTaskFileName(string taskName)
		{
			return string.Format("{0}\\{1}.xml", _tasksFolder, taskName);
		}

		private void DeleteScheduledTask()
		{
			DialogResult rslt = XtraMessageBox.Show(Properties.Resources.RemoveTask,Global.ApplicationName,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if (rslt == DialogResult.Yes)
			{
				// The selection is copied first because removing grid nodes changes the Selection
				// collection being enumerated.
				List<TreeListNode> lstNodes = new List<TreeListNode>();
				foreach (TreeListNode node in treeListScheduledtasks.Selection)
				{
					lstNodes.Add(node);
				}
				foreach (TreeListNode node in lstNodes)
				{
					string name = (string)node.GetValue("Name");
					// Each task is removed from the scheduler, then its configuration file, grid
					// row and document-tree node.
					_st.DeleteTask(name);
					File.Delete(GetTaskFileName(name));
					treeListScheduledtasks.Nodes.Remove(node);
					this._TreeViewNode.Nodes.Remove(this._TreeViewNode.TreeList.FindNodeByFieldValue("Key", string.Format("Scheduler_{0}", name)));
				}
			}	
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			DeleteScheduledTask();
		}

		private void simpleButtonSchedule_Click(object sender, EventArgs e)
		{
			// Runs only with exactly one row selected; `using` releases the task handle
			// afterwards.
			if (treeListScheduledtasks.Selection.Count == 1)
			{
				TreeListNode node = treeListScheduledtasks.Selection[0];
				string name = (string)node.GetValue("Name");
				using (Task tsk = _st.OpenTask(name))
				{
					tsk.Run();
				}
			}
		}

		private void simpleButtonReschedule_Click(object sender, EventArgs e)
		{
			// Queues RenameSchedule on the UI thread so it runs after this click or menu handler
			// has returned.
			BeginInvoke(new EventHandler(RenameSchedule),new object[]{sender,e});
		}

		/// <summary>
		/// Opens the schedule editor for the single selected task and copies the updated run times,
		/// status and exit code back into its row.
		/// </summary>
		void RenameSchedule(object sender, EventArgs e)
		{
			if (treeListScheduledtasks.Selection.Count == 1)
			{
				TreeListNode node = treeListScheduledtasks.Selection[0];
				string name = (string)node.GetValue("Name");
				using (Task tsk = _st.OpenTask(name))
				{
					tsk.DisplayForEdit();
					node.SetValue("NextRunTime", GetTime(tsk.NextRunTime));
					node.SetValue("LastRunTime", GetTime(tsk.MostRecentRunTime));
					node.SetValue("Status", TaskStatusTranslater.Translate(tsk.Status));
					node.SetValue("ExitCode", tsk.ExitCode);
				}
			}
		}

		/// <summary>
		/// Selects the document-tree node whose key is "Scheduler_" plus the row's name; a null row
		/// does nothing.
		/// </summary>
		private void SelectOnTreeView(TreeListNode updatenode)
		{
			if (updatenode != null)
			{
				string name = (string)updatenode.GetValue("Name");
				DocumentTreeHelper.SelectListNode(_TreeViewNode.TreeList, string.Format("Scheduler_{0}", name), null);
			}
		}

		private void treeListScheduledtasks_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			TreeListHitInfo hitInfo = treeListScheduledtasks.CalcHitInfo(e.Location);
			TreeListNode updatenode = hitInfo.Node;
			SelectOnTreeView(updatenode);
		}

		/// <summary>
		/// Renaming "A" to "B" moves `A.xml` to `B.xml`, saves the task as "B" with argument
		/// `"folder\B.xml"`, and then deletes task "A". If File.Move throws, nothing has been
		/// renamed yet. The document-tree node keyed `Scheduler_A` is then renamed and re-keyed,
		/// and the configuration path stored on it, its action children and their sub-action
		/// children is updated to the new file.
		/// </summary>
		private void RenameSchedulerTask(string sourceName, string newName)
		{
			string newFileName = GetTaskFileName(newName);
			File.Move(GetTaskFileName(sourceName), newFileName);
			using (Task tsk = _st.OpenTask(sourceName))
			{
				tsk.Parameters = string.Format("\"{0}\"", newFileName);
				tsk.Save(newName);
			}

			_st.DeleteTask(sourceName);
			TreeListNode rename = DocumentTreeHelper.FindNode(string.Format("Scheduler_{0}", sourceName));
			if (rename != null)
			{
				rename.SetValue("Name", newName);
				rename.SetValue("Key", string.Format("Scheduler_{0}", newName));
				NodeControlBase.UpdateNodePath(rename);
				TaskConfigInfo schedulerConfigInfo = rename.Tag as TaskConfigInfo;
				if (schedulerConfigInfo != null)
					schedulerConfigInfo.TaskConfigurationFile = newFileName;
				List<TreeListNode> lstWT = new List<TreeListNode>();
				foreach (TreeListNode actionNode in rename.Nodes)
				{
					lstWT.Add(actionNode);
				}
				foreach (TreeListNode actionNode in lstWT)
				{
					ActionConfigInfo actionConfigInfo = actionNode.Tag as ActionConfigInfo;
					if (actionConfigInfo != null)
						actionConfigInfo.TaskConfigurationFile = newFileName;
					NodeControlBase.UpdateNodePath(actionNode);

					List<TreeListNode> lstActionNodes = new List<TreeListNode>();
					foreach (TreeListNode docNode in actionNode.Nodes)
					{
						lstActionNodes.Add(docNode);
					}

					foreach (TreeListNode subActionNode in lstActionNodes)
					{
						SubActionConfigInfo docConfigInfo = subActionNode.Tag as SubActionConfigInfo;
						if (docConfigInfo != null)
							docConfigInfo.ConfigurationFile = newFileName;
						NodeControlBase.UpdateNodePath(subActionNode);
					}
				}
			}
		}

		private void treeListScheduledtasks_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// The Tag holds the name before the edit, so an unchanged value needs no rename.
			string sourceName = (string)e.Node.Tag;
			if ((string)e.Value == sourceName)
				return;
			try
			{
				RenameSchedulerTask(sourceName, (string)e.Value);
				// The Tag is advanced only after a successful rename.
				e.Node.Tag = (string)e.Value;
			}
			catch (Exception ex)
			{
				// On failure the cell goes back to the old name, so the grid keeps showing the
				// name the scheduler knows.
				e.Node.SetValue(e.Column, sourceName);
				Global.DisplayException(ex);
			}
		}

		private void simpleButtonRenameTask_Click(object sender, EventArgs e)
		{
			RenameTaskName();
		}

		void DoEditTaskName(TreeListNode node)
		{
			// The flag is raised only around ShowEditor, so this is the one path that opens the
			// name editor.
			_allowEdit = true;
			treeListScheduledtasks.FocusedNode = node;
			treeListScheduledtasks.FocusedColumn = treeListColumnName;
			treeListScheduledtasks.ShowEditor();
			_allowEdit = false;
		}
		void RenameTaskName()
		{
			// Assumes a selection exists; the panel and popup offer Rename only when exactly one
			// row is selected.
			TreeListNode selectedNode = treeListScheduledtasks.Selection[0];
			DoEditTaskName(selectedNode);
		}

		private void treeListScheduledtasks_ShowingEditor(object sender, CancelEventArgs e)
		{
			e.Cancel = !_allowEdit;
		}

		protected NavBarGroup AddNavBarGroupSelected()
		{
			string title = string.Empty;
			// The group is titled with the task name for a single selection and with a generic
			// caption otherwise.
			if (treeListScheduledtasks.Selection.Count == 1)
			{
				title = (string)treeListScheduledtasks.Selection[0].GetValue("Name");
			}
			else
			{
				title = Properties.Resources.SelectedTasks;
			}
			NavBarGroup actionGroup = ActionPanelHelper.AddActionGroup(title);
			return actionGroup;
		}

		void PrepareActionSelected()
		{
			// Group 0 is the Scheduler group from PrepareActionItems, and any group 1 is the
			// previous selection group, which is removed before rebuilding.
			if (ActionPanelHelper.NavBarControl.Groups.Count >= 2)
				ActionPanelHelper.NavBarControl.Groups.Remove(ActionPanelHelper.NavBarControl.Groups[1]);

			_ControlActions.Clear();
			// With no selection no second group is added; Delete appears for any selection, while
			// Rename, EditSchedule and RunTask appear only for exactly one row.
			if (treeListScheduledtasks.Selection.Count > 0)
			{
				_ControlActions.Add(new ActionMenuItem("Delete", Properties.Resources.Delete, new ItemClickEventHandler(deleteButton_Click), new NavBarLinkEventHandler(deleteButton_Click)));
				if (treeListScheduledtasks.Selection.Count == 1)
				{
					_ControlActions.Add(new ActionMenuItem("Rename", Properties.Resources.Rename, new ItemClickEventHandler(simpleButtonRenameTask_Click), new NavBarLinkEventHandler(simpleButtonRenameTask_Click)));
					_ControlActions.Add(new ActionMenuItem("EditSchedule", Properties.Resources.EditSchedule, new ItemClickEventHandler(simpleButtonReschedule_Click), new NavBarLinkEventHandler(simpleButtonReschedule_Click)));
					//RunTask
					_ControlActions.Add(new ActionMenuItem("RunTask", Properties.Resources.RunTask, new ItemClickEventHandler(simpleButtonSchedule_Click), new NavBarLinkEventHandler(simpleButtonSchedule_Click)));
				}
				NavBarGroup group = AddNavBarGroupSelected();
				ActionPanelHelper.PrepareConfigActions(group, _ControlActions);
			}
		}
		public override void PrepareActionItems()
		{
			// Rebuilds the whole panel: the Scheduler group with "New task" first, then the
			// selection group.
			ActionPanelHelper.Clear();
			NavBarGroup actionGroup = ActionPanelHelper.AddActionGroup(Properties.Resources.Scheduler);
			_DocumentActions.Clear();

			_DocumentActions.Add(new ActionMenuItem("NewTask", Properties.Resources.NewTask, new ItemClickEventHandler(simpleButtonAddTask_Click), new NavBarLinkEventHandler(simpleButtonAddTask_Click)));

			ActionPanelHelper.PrepareConfigActions(actionGroup, _DocumentActions);
			PrepareActionSelected();
		}

		private void treeListScheduledtasks_SelectionChanged(object sender, EventArgs e)
		{
			PrepareActionSelected();
		}

		void treeListScheduledtasks_ShowSchedulerPopup(TreeListNode node, Point showPoint)
		{
			// The menu is refilled on every show from both action lists.
			BarManagerHelper.ClearPopupMenu(popupMenuList);
			AddSchedulerPopupMenuItems(node);
			popupMenuList.ShowPopup(showPoint);
		}

		private void treeListScheduledtasks_MouseUp(object sender, MouseEventArgs e)
		{
			// Wired to MouseClick. The row under the pointer is focused, and a click on empty
			// space gives a null node.
			TreeList tree = sender as TreeList;
			TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
			TreeListNode updatenode = hitInfo.Node;
			tree.SetFocusedNode(updatenode);
			Point showPoint = Control.MousePosition;
			if (e.Button == MouseButtons.Right)
				treeListScheduledtasks_ShowSchedulerPopup(updatenode, showPoint);
		}

		void AddSchedulerPopupMenuItems(TreeListNode node)
		{
			// Right-clicking an unselected row makes it the only selection so the menu acts on it;
			// right-clicking inside a multi-selection keeps the whole selection.
			if (node != null && !treeListScheduledtasks.Selection.Contains(node))
			{
				treeListScheduledtasks.Selection.Clear();
				treeListScheduledtasks.Selection.Add(node);
			}

			BarManagerHelper.AddPopupMenuItems(popupMenuList, _DocumentActions);
			BarManagerHelper.AddPopupMenuItems(popupMenuList, _ControlActions);
		}


		private void treeListScheduledtasks_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete asks for confirmation and removes every selected task.
			if (e.KeyCode == Keys.Delete)
			{
				DeleteScheduledTask();
				return;
			}
			if (e.KeyCode == Keys.Return)
			{
				// Enter selects the matching document-tree node, using the single selected row or
				// otherwise the focused row.
				SelectOnTreeView(treeListScheduledtasks.Selection.Count == 1 ? treeListScheduledtasks.Selection[0] : treeListScheduledtasks.FocusedNode);
			}
		}

		private void treeListScheduledtasks_KeyUp(object sender, KeyEventArgs e)
		{
			// The context-menu key opens the popup just below the first cell of the focused row;
			// with no row info for that row, no menu appears.
			if (e.KeyCode == Keys.Apps)
			{
				DevExpress.XtraTreeList.ViewInfo.RowInfo rowInfo = this.treeListScheduledtasks.ViewInfo.RowsInfo[this.treeListScheduledtasks.FocusedNode];
				Point location = Point.Empty;
				if (rowInfo != null)
				{
				Rectangle rect = rowInfo.Cells[0].Bounds;
				location = new Point(rect.Left + 3, rect.Bottom + 1);
				location = treeListScheduledtasks.PointToScreen(location);
				treeListScheduledtasks_ShowSchedulerPopup(treeListScheduledtasks.FocusedNode, location);
				}
			}
		}

		#region Windows Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// The scheduler handle is disposed here, with the control, and nulled so a second
			// Dispose skips it.
			if( disposing && (_st != null) )
			{
				_st.Dispose();
				_st = null;
			}
			base.Dispose( disposing );
		}
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulerControl));
			this.treeListScheduledtasks = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnNextRunTime = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnLastRunTime = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnLastResult = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnError = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonAddTask = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonSchedule = new DevExpress.XtraEditors.SimpleButton();
			this.labelControlItems = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonRename = new DevExpress.XtraEditors.SimpleButton();
			this.popupMenuList = new DevExpress.XtraBars.PopupMenu();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeListScheduledtasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuList)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControlName
			// 
			this.labelControlName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlName.Appearance.Font")));
			// 
			// headerControl
			// 
			this.headerControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("headerControl.Appearance.BackColor")));
			this.headerControl.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.headerControl, "headerControl");
			// 
			// treeListScheduledtasks
			// 
			resources.ApplyResources(this.treeListScheduledtasks, "treeListScheduledtasks");
			this.treeListScheduledtasks.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnName,
            this.treeListColumnNextRunTime,
            this.treeListColumnLastRunTime,
            this.treeListColumnStatus,
            this.treeListColumnLastResult,
            this.treeListColumnError});
			this.treeListScheduledtasks.Name = "treeListScheduledtasks";
			this.treeListScheduledtasks.OptionsBehavior.ImmediateEditor = false;
			this.treeListScheduledtasks.OptionsBehavior.KeepSelectedOnClick = false;
			this.treeListScheduledtasks.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListScheduledtasks.OptionsSelection.MultiSelect = true;
			this.treeListScheduledtasks.OptionsView.ShowHorzLines = false;
			this.treeListScheduledtasks.OptionsView.ShowIndicator = false;
			this.treeListScheduledtasks.OptionsView.ShowRoot = false;
			this.treeListScheduledtasks.OptionsView.ShowVertLines = false;
			this.treeListScheduledtasks.SelectionChanged += new System.EventHandler(this.treeListScheduledtasks_SelectionChanged);
			this.treeListScheduledtasks.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeListScheduledtasks_CellValueChanged);
			this.treeListScheduledtasks.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeListScheduledtasks_ShowingEditor);
			this.treeListScheduledtasks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListScheduledtasks_KeyDown);
			this.treeListScheduledtasks.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeListScheduledtasks_KeyUp);
			this.treeListScheduledtasks.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeListScheduledtasks_MouseUp);
			this.treeListScheduledtasks.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeListScheduledtasks_MouseDoubleClick);
			// 
			// treeListColumnName
			// 
			resources.ApplyResources(this.treeListColumnName, "treeListColumnName");
			this.treeListColumnName.FieldName = "Name";
			this.treeListColumnName.Name = "treeListColumnName";
			// 
			// treeListColumnNextRunTime
			// 
			resources.ApplyResources(this.treeListColumnNextRunTime, "treeListColumnNextRunTime");
			this.treeListColumnNextRunTime.FieldName = "NextRunTime";
			this.treeListColumnNextRunTime.Name = "treeListColumnNextRunTime";
			this.treeListColumnNextRunTime.OptionsColumn.AllowEdit = false;
			this.treeListColumnNextRunTime.OptionsColumn.ReadOnly = true;
			// 
			// treeListColumnLastRunTime
			// 
			resources.ApplyResources(this.treeListColumnLastRunTime, "treeListColumnLastRunTime");
			this.treeListColumnLastRunTime.FieldName = "LastRunTime";
			this.treeListColumnLastRunTime.Name = "treeListColumnLastRunTime";
			this.treeListColumnLastRunTime.OptionsColumn.AllowEdit = false;
			this.treeListColumnLastRunTime.OptionsColumn.ReadOnly = true;
			// 
			// treeListColumnStatus
			// 
			resources.ApplyResources(this.treeListColumnStatus, "treeListColumnStatus");
			this.treeListColumnStatus.FieldName = "Status";
			this.treeListColumnStatus.Name = "treeListColumnStatus";
			this.treeListColumnStatus.OptionsColumn.AllowEdit = false;
			this.treeListColumnStatus.OptionsColumn.ReadOnly = true;
			// 
			// treeListColumnLastResult
			// 
			resources.ApplyResources(this.treeListColumnLastResult, "treeListColumnLastResult");
			this.treeListColumnLastResult.FieldName = "LastResult";
			this.treeListColumnLastResult.Name = "treeListColumnLastResult";
			this.treeListColumnLastResult.OptionsColumn.AllowEdit = false;
			this.treeListColumnLastResult.OptionsColumn.ReadOnly = true;
			// 
			// treeListColumnError
			// 
			resources.ApplyResources(this.treeListColumnError, "treeListColumnError");
			this.treeListColumnError.FieldName = "StartError";
			this.treeListColumnError.Name = "treeListColumnError";
			this.treeListColumnError.OptionsColumn.AllowEdit = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "taches planifiees.ico");
			// 
			// simpleButtonDelete
			// 
			resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
			this.simpleButtonDelete.Name = "simpleButtonDelete";
			this.simpleButtonDelete.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// simpleButtonAddTask
			// 
			resources.ApplyResources(this.simpleButtonAddTask, "simpleButtonAddTask");
			this.simpleButtonAddTask.Name = "simpleButtonAddTask";
			this.simpleButtonAddTask.Click += new System.EventHandler(this.simpleButtonAddTask_Click);
			// 
			// simpleButtonSchedule
			// 
			resources.ApplyResources(this.simpleButtonSchedule, "simpleButtonSchedule");
			this.simpleButtonSchedule.Name = "simpleButtonSchedule";
			this.simpleButtonSchedule.Click += new System.EventHandler(this.RenameSchedule);
			// 
			// labelControlItems
			// 
			resources.ApplyResources(this.labelControlItems, "labelControlItems");
			this.labelControlItems.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			this.labelControlItems.Name = "labelControlItems";
			// 
			// simpleButtonRename
			// 
			resources.ApplyResources(this.simpleButtonRename, "simpleButtonRename");
			this.simpleButtonRename.Name = "simpleButtonRename";
			this.simpleButtonRename.Click += new System.EventHandler(this.simpleButtonRenameTask_Click);
			// 
			// popupMenuList
			// 
			this.popupMenuList.Name = "popupMenuList";
			// 
			// SchedulerControl
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SchedulerControl.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.simpleButtonRename);
			this.Controls.Add(this.labelControlItems);
			this.Controls.Add(this.simpleButtonSchedule);
			this.Controls.Add(this.simpleButtonAddTask);
			this.Controls.Add(this.simpleButtonDelete);
			this.Controls.Add(this.treeListScheduledtasks);
			this.Name = "SchedulerControl";
			this.Load += new System.EventHandler(this.SchedulerControl_Load);
			this.Controls.SetChildIndex(this.treeListScheduledtasks, 0);
			this.Controls.SetChildIndex(this.simpleButtonDelete, 0);
			this.Controls.SetChildIndex(this.simpleButtonAddTask, 0);
			this.Controls.SetChildIndex(this.simpleButtonSchedule, 0);
			this.Controls.SetChildIndex(this.labelControlItems, 0);
			this.Controls.SetChildIndex(this.simpleButtonRename, 0);
			this.Controls.SetChildIndex(this.labelControlName, 0);
			this.Controls.SetChildIndex(this.labelControlPath, 0);
			this.Controls.SetChildIndex(this.headerControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeListScheduledtasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
