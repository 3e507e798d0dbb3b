namespace ObtaTia.DocumentLibrary.DocumentForms
{
	partial class ConfigForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barButtonItemDisplay = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenuAction = new DevExpress.XtraBars.PopupMenu(this.components);
			this.barButtonItemLaunch = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemLaunchNewTab = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barButtonMenuItemSave = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemSaveGroup = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenuSave = new DevExpress.XtraBars.PopupMenu(this.components);
			this.barSubItemTools = new DevExpress.XtraBars.BarSubItem();
			this.barButtonMenuItemSchedule = new DevExpress.XtraBars.BarButtonItem();
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.statusItemDocumentName = new DevExpress.XtraBars.BarStaticItem();
			this.statusItemMode = new DevExpress.XtraBars.BarStaticItem();
			this.statusItemStats = new DevExpress.XtraBars.BarStaticItem();
			this.images = new DevExpress.Utils.ImageCollection(this.components);
			this.barSubItemAction = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItemPrevious = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemNext = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemHistory = new DevExpress.XtraBars.BarButtonItem();
			this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
			this.barButtonItemMenuSchedule = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.saveConfigDialog = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControlDoc)).BeginInit();
			this.splitContainerControlDoc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBig)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitleLight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuAction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainerControlDoc
			// 
			this.splitContainerControlDoc.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.splitContainerControlDoc.LookAndFeel.UseDefaultLookAndFeel = false;
			this.splitContainerControlDoc.Panel1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("splitContainerControlDoc.Panel1.Appearance.BackColor")));
			this.splitContainerControlDoc.Panel1.Appearance.Options.UseBackColor = true;
			this.splitContainerControlDoc.Panel2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("splitContainerControlDoc.Panel2.Appearance.BackColor")));
			this.splitContainerControlDoc.Panel2.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.splitContainerControlDoc, "splitContainerControlDoc");
			this.splitContainerControlDoc.SplitterPosition = 84;
			// 
			// barManager
			// 
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar1,
			this.bar2,
			this.bar3});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Images = this.images;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barButtonItemDisplay,
			this.statusItemDocumentName,
			this.barButtonItemSave,
			this.barSubItem1,
			this.barButtonMenuItemSave,
			this.barSubItemAction,
			this.barButtonItemLaunch,
			this.barButtonItemLaunchNewTab,
			this.barButtonItem1,
			this.barButtonMenuItemSchedule,
			this.barButtonItemSaveGroup,
			this.statusItemMode,
			this.statusItemStats,
			this.barButtonItemPrevious,
			this.barButtonItemNext,
			this.barButtonItemHistory,
			this.barStaticItem1,
			this.barSubItemTools,
			this.barButtonItemMenuSchedule});
			this.barManager.MainMenu = this.bar2;
			this.barManager.MaxItemId = 27;
			this.barManager.StatusBar = this.bar3;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 1;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDisplay, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSave),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
			this.bar1.Offset = 103;
			resources.ApplyResources(this.bar1, "bar1");
			this.bar1.Visible = false;
			// 
			// barButtonItemDisplay
			// 
			this.barButtonItemDisplay.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			resources.ApplyResources(this.barButtonItemDisplay, "barButtonItemDisplay");
			this.barButtonItemDisplay.DropDownControl = this.popupMenuAction;
			this.barButtonItemDisplay.Id = 0;
			this.barButtonItemDisplay.ImageIndex = 8;
			this.barButtonItemDisplay.Name = "barButtonItemDisplay";
			this.barButtonItemDisplay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDisplay_ItemClick);
			// 
			// popupMenuAction
			// 
			this.popupMenuAction.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLaunch),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLaunchNewTab)});
			this.popupMenuAction.Manager = this.barManager;
			this.popupMenuAction.Name = "popupMenuAction";
			// 
			// barButtonItemLaunch
			// 
			resources.ApplyResources(this.barButtonItemLaunch, "barButtonItemLaunch");
			this.barButtonItemLaunch.Id = 6;
			this.barButtonItemLaunch.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
			this.barButtonItemLaunch.Name = "barButtonItemLaunch";
			this.barButtonItemLaunch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDisplay_ItemClick);
			// 
			// barButtonItemLaunchNewTab
			// 
			resources.ApplyResources(this.barButtonItemLaunchNewTab, "barButtonItemLaunchNewTab");
			this.barButtonItemLaunchNewTab.Id = 7;
			this.barButtonItemLaunchNewTab.MergeOrder = 1;
			this.barButtonItemLaunchNewTab.Name = "barButtonItemLaunchNewTab";
			this.barButtonItemLaunchNewTab.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDisplayNew_ItemClick);
			// 
			// barButtonItemSave
			// 
			this.barButtonItemSave.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			resources.ApplyResources(this.barButtonItemSave, "barButtonItemSave");
			this.barButtonItemSave.Id = 2;
			this.barButtonItemSave.ImageIndex = 0;
			this.barButtonItemSave.MergeOrder = 5;
			this.barButtonItemSave.Name = "barButtonItemSave";
			this.barButtonItemSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// barButtonItem1
			// 
			resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
			this.barButtonItem1.Enabled = false;
			this.barButtonItem1.Id = 10;
			this.barButtonItem1.ImageIndex = 24;
			this.barButtonItem1.MergeOrder = 7;
			this.barButtonItem1.Name = "barButtonItem1";
			// 
			// bar2
			// 
			this.bar2.BarName = "Main menu";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
			new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemTools)});
			this.bar2.OptionsBar.MultiLine = true;
			resources.ApplyResources(this.bar2, "bar2");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 3;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLaunch),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLaunchNewTab),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonMenuItemSave, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSaveGroup)});
			this.barSubItem1.MergeType = DevExpress.XtraBars.BarMenuMerge.MergeItems;
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barButtonMenuItemSave
			// 
			resources.ApplyResources(this.barButtonMenuItemSave, "barButtonMenuItemSave");
			this.barButtonMenuItemSave.Id = 4;
			this.barButtonMenuItemSave.MergeOrder = 5;
			this.barButtonMenuItemSave.Name = "barButtonMenuItemSave";
			this.barButtonMenuItemSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonMenuItemSave_ItemClick);
			// 
			// barButtonItemSaveGroup
			// 
			this.barButtonItemSaveGroup.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			resources.ApplyResources(this.barButtonItemSaveGroup, "barButtonItemSaveGroup");
			this.barButtonItemSaveGroup.DropDownControl = this.popupMenuSave;
			this.barButtonItemSaveGroup.Id = 14;
			this.barButtonItemSaveGroup.MergeOrder = 6;
			this.barButtonItemSaveGroup.Name = "barButtonItemSaveGroup";
			// 
			// popupMenuSave
			// 
			this.popupMenuSave.Manager = this.barManager;
			this.popupMenuSave.Name = "popupMenuSave";
			// 
			// barSubItemTools
			// 
			resources.ApplyResources(this.barSubItemTools, "barSubItemTools");
			this.barSubItemTools.Id = 26;
			this.barSubItemTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonMenuItemSchedule)});
			this.barSubItemTools.MergeType = DevExpress.XtraBars.BarMenuMerge.MergeItems;
			this.barSubItemTools.Name = "barSubItemTools";
			// 
			// barButtonMenuItemSchedule
			// 
			resources.ApplyResources(this.barButtonMenuItemSchedule, "barButtonMenuItemSchedule");
			this.barButtonMenuItemSchedule.Id = 13;
			this.barButtonMenuItemSchedule.MergeOrder = 2;
			this.barButtonMenuItemSchedule.Name = "barButtonMenuItemSchedule";
			this.barButtonMenuItemSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonMenuItemSchedule_ItemClick);
			// 
			// bar3
			// 
			this.bar3.BarName = "Status bar";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.statusItemDocumentName),
			new DevExpress.XtraBars.LinkPersistInfo(this.statusItemMode, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.statusItemStats)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar3, "bar3");
			this.bar3.Visible = false;
			// 
			// statusItemDocumentName
			// 
			resources.ApplyResources(this.statusItemDocumentName, "barStaticItemDocumentName");
			this.statusItemDocumentName.Id = 1;
			this.statusItemDocumentName.Name = "barStaticItemDocumentName";
			this.statusItemDocumentName.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// statusItemMode
			// 
			this.statusItemMode.Id = 15;
			this.statusItemMode.Name = "barStaticItemMode";
			this.statusItemMode.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// statusItemStats
			// 
			this.statusItemStats.Id = 16;
			this.statusItemStats.Name = "barStaticItemStats";
			this.statusItemStats.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// images
			// 
			this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("images.ImageStream")));
			// 
			// barSubItemAction
			// 
			resources.ApplyResources(this.barSubItemAction, "barSubItemAction");
			this.barSubItemAction.Id = 5;
			this.barSubItemAction.MergeOrder = 1;
			this.barSubItemAction.Name = "barSubItemAction";
			// 
			// barButtonItemPrevious
			// 
			this.barButtonItemPrevious.Id = 24;
			this.barButtonItemPrevious.Name = "barButtonItemPrevious";
			// 
			// barButtonItemNext
			// 
			this.barButtonItemNext.Id = 25;
			this.barButtonItemNext.Name = "barButtonItemNext";
			// 
			// barButtonItemHistory
			// 
			this.barButtonItemHistory.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this.barButtonItemHistory.Id = 19;
			this.barButtonItemHistory.Name = "barButtonItemHistory";
			// 
			// barStaticItem1
			// 
			this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
			this.barStaticItem1.Id = 20;
			this.barStaticItem1.Name = "barStaticItem1";
			this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// barButtonItemMenuSchedule
			// 
			this.barButtonItemMenuSchedule.Id = 26;
			this.barButtonItemMenuSchedule.Name = "barButtonItemMenuSchedule";
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// saveConfigDialog
			// 
			this.saveConfigDialog.DefaultExt = "xml";
			resources.ApplyResources(this.saveConfigDialog, "saveConfigDialog");
			// 
			// ConfigForm
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ConfigForm";
			this.SplitterPosition = 84;
			this.SplitterPositionBackup = 84;
			this.Load += new System.EventHandler(this.ConfigForm_Load);
			this.Controls.SetChildIndex(this.barDockControlTop, 0);
			this.Controls.SetChildIndex(this.barDockControlBottom, 0);
			this.Controls.SetChildIndex(this.barDockControlRight, 0);
			this.Controls.SetChildIndex(this.barDockControlLeft, 0);
			this.Controls.SetChildIndex(this.splitContainerControlDoc, 0);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControlDoc)).EndInit();
			this.splitContainerControlDoc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBig)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitleLight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuAction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDisplay;
		private DevExpress.XtraBars.BarButtonItem barButtonItemSave;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonMenuItemSave;
		private DevExpress.XtraBars.BarSubItem barSubItemAction;
		private DevExpress.XtraBars.BarButtonItem barButtonItemLaunch;
		private DevExpress.XtraBars.BarButtonItem barButtonItemLaunchNewTab;
		private DevExpress.XtraBars.BarStaticItem statusItemDocumentName;
		private DevExpress.Utils.ImageCollection images;
		private System.Windows.Forms.SaveFileDialog saveConfigDialog;
		private DevExpress.XtraBars.PopupMenu popupMenuAction;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonMenuItemSchedule;
		private DevExpress.XtraBars.PopupMenu popupMenuSave;
		private DevExpress.XtraBars.BarButtonItem barButtonItemSaveGroup;
		private DevExpress.XtraBars.BarStaticItem statusItemMode;
		private DevExpress.XtraBars.BarStaticItem statusItemStats;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPrevious;
		private DevExpress.XtraBars.BarButtonItem barButtonItemNext;
		private DevExpress.XtraBars.BarButtonItem barButtonItemHistory;
		private DevExpress.XtraBars.BarStaticItem barStaticItem1;
		private DevExpress.XtraBars.BarSubItem barSubItemTools;
		private DevExpress.XtraBars.BarButtonItem barButtonItemMenuSchedule;
	}
}
