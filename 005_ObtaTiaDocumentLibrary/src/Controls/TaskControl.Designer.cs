namespace ObtaTia.DocumentLibrary.Controls
{
	partial class TaskControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskControl));
			this.treeListActions = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonUp = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonDown = new DevExpress.XtraEditors.SimpleButton();
			this.labelControlItems = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonAddNotification = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonRename = new DevExpress.XtraEditors.SimpleButton();
			this.popupMenuList = new DevExpress.XtraBars.PopupMenu();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeListActions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuList)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControlPath
			// 
			resources.ApplyResources(this.labelControlPath, "labelControlPath");
			// 
			// labelControlName
			// 
			this.labelControlName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlName.Appearance.Font")));
			resources.ApplyResources(this.labelControlName, "labelControlName");
			// 
			// headerControl
			// 
			this.headerControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("headerControl.Appearance.BackColor")));
			this.headerControl.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.headerControl, "headerControl");
			// 
			// treeListActions
			// 
			resources.ApplyResources(this.treeListActions, "treeListActions");
			this.treeListActions.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.treeListColumnName,
			this.treeListColumnKey,
			this.treeListColumnType,
			this.treeListColumnDescription});
			this.treeListActions.Name = "treeListActions";
			this.treeListActions.OptionsBehavior.DragNodes = true;
			this.treeListActions.OptionsBehavior.ImmediateEditor = false;
			this.treeListActions.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListActions.OptionsSelection.MultiSelect = true;
			this.treeListActions.OptionsView.ShowFocusedFrame = false;
			this.treeListActions.OptionsView.ShowHorzLines = false;
			this.treeListActions.OptionsView.ShowIndicator = false;
			this.treeListActions.OptionsView.ShowRoot = false;
			this.treeListActions.OptionsView.ShowVertLines = false;
			this.treeListActions.SelectionChanged += new System.EventHandler(this.treeListActions_SelectionChanged);
			this.treeListActions.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.treeListActions_CalcNodeDragImageIndex);
			this.treeListActions.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeListActions_CellValueChanged);
			this.treeListActions.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeListActions_ShowingEditor);
			this.treeListActions.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeListActions_DragDrop);
			this.treeListActions.DragOver += new System.Windows.Forms.DragEventHandler(this.treeListActions_DragOver);
			this.treeListActions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListActions_KeyDown);
			this.treeListActions.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeListActions_KeyUp);
			this.treeListActions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeListActions_MouseClick);
			this.treeListActions.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeListActions_MouseDoubleClick);
			// 
			// treeListColumnName
			// 
			resources.ApplyResources(this.treeListColumnName, "treeListColumnName");
			this.treeListColumnName.FieldName = "Name";
			this.treeListColumnName.Name = "treeListColumnName";
			// 
			// treeListColumnKey
			// 
			resources.ApplyResources(this.treeListColumnKey, "treeListColumnKey");
			this.treeListColumnKey.FieldName = "Key";
			this.treeListColumnKey.Name = "treeListColumnKey";
			this.treeListColumnKey.OptionsColumn.AllowEdit = false;
			// 
			// treeListColumnType
			// 
			resources.ApplyResources(this.treeListColumnType, "treeListColumnType");
			this.treeListColumnType.FieldName = "Type";
			this.treeListColumnType.Name = "treeListColumnType";
			this.treeListColumnType.OptionsColumn.AllowEdit = false;
			// 
			// treeListColumnDescription
			// 
			resources.ApplyResources(this.treeListColumnDescription, "treeListColumnDescription");
			this.treeListColumnDescription.FieldName = "Description";
			this.treeListColumnDescription.Name = "treeListColumnDescription";
			this.treeListColumnDescription.OptionsColumn.AllowEdit = false;
			// 
			// simpleButtonDelete
			// 
			resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
			this.simpleButtonDelete.Name = "simpleButtonDelete";
			this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
			// 
			// simpleButtonEdit
			// 
			resources.ApplyResources(this.simpleButtonEdit, "simpleButtonEdit");
			this.simpleButtonEdit.Name = "simpleButtonEdit";
			this.simpleButtonEdit.Click += new System.EventHandler(this.simpleButtonEdit_Click);
			// 
			// simpleButtonUp
			// 
			resources.ApplyResources(this.simpleButtonUp, "simpleButtonUp");
			this.simpleButtonUp.Name = "simpleButtonUp";
			this.simpleButtonUp.Click += new System.EventHandler(this.simpleButtonUp_Click);
			// 
			// simpleButtonDown
			// 
			resources.ApplyResources(this.simpleButtonDown, "simpleButtonDown");
			this.simpleButtonDown.Name = "simpleButtonDown";
			this.simpleButtonDown.Click += new System.EventHandler(this.simpleButtonDown_Click);
			// 
			// labelControlItems
			// 
			resources.ApplyResources(this.labelControlItems, "labelControlItems");
			this.labelControlItems.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			this.labelControlItems.Name = "labelControlItems";
			// 
			// simpleButtonAddNotification
			// 
			resources.ApplyResources(this.simpleButtonAddNotification, "simpleButtonAddNotification");
			this.simpleButtonAddNotification.Name = "simpleButtonAddNotification";
			this.simpleButtonAddNotification.Click += new System.EventHandler(this.SimpleButtonAddAction_Click);
			// 
			// simpleButtonRename
			// 
			resources.ApplyResources(this.simpleButtonRename, "simpleButtonRename");
			this.simpleButtonRename.Name = "simpleButtonRename";
			this.simpleButtonRename.Click += new System.EventHandler(this.RenameTask);
			// 
			// popupMenuList
			// 
			this.popupMenuList.Name = "popupMenuList";
			// 
			// TaskControl
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("TaskControl.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.simpleButtonRename);
			this.Controls.Add(this.simpleButtonAddNotification);
			this.Controls.Add(this.labelControlItems);
			this.Controls.Add(this.simpleButtonDown);
			this.Controls.Add(this.simpleButtonUp);
			this.Controls.Add(this.simpleButtonEdit);
			this.Controls.Add(this.simpleButtonDelete);
			this.Controls.Add(this.treeListActions);
			this.Name = "TaskControl";
			this.Load += new System.EventHandler(this.TaskControl_Load);
			this.Controls.SetChildIndex(this.treeListActions, 0);
			this.Controls.SetChildIndex(this.simpleButtonDelete, 0);
			this.Controls.SetChildIndex(this.simpleButtonEdit, 0);
			this.Controls.SetChildIndex(this.simpleButtonUp, 0);
			this.Controls.SetChildIndex(this.simpleButtonDown, 0);
			this.Controls.SetChildIndex(this.labelControlItems, 0);
			this.Controls.SetChildIndex(this.simpleButtonAddNotification, 0);
			this.Controls.SetChildIndex(this.simpleButtonRename, 0);
			this.Controls.SetChildIndex(this.labelControlName, 0);
			this.Controls.SetChildIndex(this.labelControlPath, 0);
			this.Controls.SetChildIndex(this.headerControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeListActions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraTreeList.TreeList treeListActions;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
		private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnType;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDescription;
		private DevExpress.XtraEditors.SimpleButton simpleButtonUp;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDown;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnKey;
		private DevExpress.XtraEditors.LabelControl labelControlItems;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAddNotification;
		private DevExpress.XtraEditors.SimpleButton simpleButtonRename;
		protected DevExpress.XtraBars.PopupMenu popupMenuList;
	}
}
