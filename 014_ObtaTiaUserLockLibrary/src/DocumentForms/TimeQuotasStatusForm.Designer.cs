namespace ObtaTia.UserLockLibrary.DocumentForms
{
    partial class TimeQuotasStatusForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeQuotasStatusForm));
            this.gridControlUserQuotas = new ObtaTia.DocumentLibrary.Controls.CustomGridControl();
            this.contextMenuStripConsumedTime = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDecreaseConsumedTime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemResetCell = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResetRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResetColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResetAllValues = new System.Windows.Forms.ToolStripMenuItem();
            this.gridViewUserQuotas = new ObtaTia.DocumentLibrary.Controls.CustomGridView();
            this.repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridControlEffectiveUser = new ObtaTia.DocumentLibrary.Controls.CustomGridControl();
            this.gridViewEffectiveUser = new ObtaTia.DocumentLibrary.Controls.CustomGridView();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.popupMenuExport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemUserQuotasExportXls = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEffectiveUserExportXls = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemUserQuotasExportCsv = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEffectiveUserExportCsv = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemUserQuotasExportText = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEffectiveUserExportText = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemUserQuotasExportPdf = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEffectiveUserExportPdf = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemUserQuotasExportRtf = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEffectiveUserExportRtf = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemUserQuotasExportHtml = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEffectiveUserExportHtml = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem7 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemUserQuotasExportMht = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEffectiveUserExportMht = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItemLaunch = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSchedule = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemToolbarPrint = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuPrint = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemUserQuotas = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEffectiveQuotas = new DevExpress.XtraBars.BarButtonItem();
            this._MenuBar = new DevExpress.XtraBars.Bar();
            this._StatusBar = new DevExpress.XtraBars.Bar();
            this.barStaticItemRows = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItemProgress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.images = new DevExpress.Utils.ImageCollection(this.components);
            this.barButtonItemPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFind = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportXls = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportCsv = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportPdf = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportText = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportRtf = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportHtml = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportMht = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonMenuItemRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFilter = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFirst = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPreviousPage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrevious = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNext = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNextPage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLast = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemRecord = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemDeleteRow = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.headerControlConsumedTime = new ObtaTia.DocumentLibrary.Controls.HeaderControl();
            this.headerControlEffectiveTimeQuotas = new ObtaTia.DocumentLibrary.Controls.HeaderControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlDoc)).BeginInit();
            this.splitContainerControlDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitleLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUserQuotas)).BeginInit();
            this.contextMenuStripConsumedTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUserQuotas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEffectiveUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEffectiveUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControlDoc
            // 
            this.splitContainerControlDoc.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.splitContainerControlDoc.LookAndFeel.UseDefaultLookAndFeel = false;
            this.splitContainerControlDoc.Panel1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("splitContainerControlDoc.Panel1.Appearance.BackColor")));
            this.splitContainerControlDoc.Panel1.Appearance.Options.UseBackColor = true;
            this.splitContainerControlDoc.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainerControlDoc.Panel2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("splitContainerControlDoc.Panel2.Appearance.BackColor")));
            this.splitContainerControlDoc.Panel2.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.splitContainerControlDoc, "splitContainerControlDoc");
            this.splitContainerControlDoc.SplitterPosition = 335;
            // 
            // gridControlUserQuotas
            // 
            resources.ApplyResources(this.gridControlUserQuotas, "gridControlUserQuotas");
            this.gridControlUserQuotas.ContextMenuStrip = this.contextMenuStripConsumedTime;
            this.gridControlUserQuotas.MainView = this.gridViewUserQuotas;
            this.gridControlUserQuotas.Name = "gridControlUserQuotas";
            this.gridControlUserQuotas.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox});
            this.gridControlUserQuotas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUserQuotas});
            this.gridControlUserQuotas.Enter += new System.EventHandler(this.gridControl_Enter);
            // 
            // contextMenuStripConsumedTime
            // 
            this.contextMenuStripConsumedTime.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDecreaseConsumedTime,
            this.toolStripSeparator1,
            this.toolStripMenuItemResetCell,
            this.toolStripMenuItemResetRow,
            this.toolStripMenuItemResetColumn,
            this.toolStripMenuItemResetAllValues});
            this.contextMenuStripConsumedTime.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStripConsumedTime, "contextMenuStripConsumedTime");
            // 
            // toolStripMenuItemDecreaseConsumedTime
            // 
            this.toolStripMenuItemDecreaseConsumedTime.Name = "toolStripMenuItemDecreaseConsumedTime";
            resources.ApplyResources(this.toolStripMenuItemDecreaseConsumedTime, "toolStripMenuItemDecreaseConsumedTime");
            this.toolStripMenuItemDecreaseConsumedTime.Click += new System.EventHandler(this.toolStripMenuItemDecrease_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripMenuItemResetCell
            // 
            this.toolStripMenuItemResetCell.Name = "toolStripMenuItemResetCell";
            resources.ApplyResources(this.toolStripMenuItemResetCell, "toolStripMenuItemResetCell");
            this.toolStripMenuItemResetCell.Click += new System.EventHandler(this.toolStripMenuItemReset_Click);
            // 
            // toolStripMenuItemResetRow
            // 
            this.toolStripMenuItemResetRow.Name = "toolStripMenuItemResetRow";
            resources.ApplyResources(this.toolStripMenuItemResetRow, "toolStripMenuItemResetRow");
            this.toolStripMenuItemResetRow.Click += new System.EventHandler(this.toolStripMenuItemReset_Click);
            // 
            // toolStripMenuItemResetColumn
            // 
            this.toolStripMenuItemResetColumn.Name = "toolStripMenuItemResetColumn";
            resources.ApplyResources(this.toolStripMenuItemResetColumn, "toolStripMenuItemResetColumn");
            this.toolStripMenuItemResetColumn.Click += new System.EventHandler(this.toolStripMenuItemReset_Click);
            // 
            // toolStripMenuItemResetAllValues
            // 
            this.toolStripMenuItemResetAllValues.Name = "toolStripMenuItemResetAllValues";
            resources.ApplyResources(this.toolStripMenuItemResetAllValues, "toolStripMenuItemResetAllValues");
            this.toolStripMenuItemResetAllValues.Click += new System.EventHandler(this.toolStripMenuItemReset_Click);
            // 
            // gridViewUserQuotas
            // 
            this.gridViewUserQuotas.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewUserQuotas.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewUserQuotas.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewUserQuotas.GridControl = this.gridControlUserQuotas;
            this.gridViewUserQuotas.Name = "gridViewUserQuotas";
            this.gridViewUserQuotas.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewUserQuotas.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewUserQuotas.OptionsBehavior.Editable = false;
            this.gridViewUserQuotas.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gridViewUserQuotas.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewUserQuotas.OptionsCustomization.AllowFilter = false;
            this.gridViewUserQuotas.OptionsCustomization.AllowGroup = false;
            this.gridViewUserQuotas.OptionsCustomization.AllowSort = false;
            this.gridViewUserQuotas.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridViewUserQuotas.OptionsFind.AlwaysVisible = true;
            this.gridViewUserQuotas.OptionsFind.ShowCloseButton = false;
            this.gridViewUserQuotas.OptionsView.ColumnAutoWidth = false;
            this.gridViewUserQuotas.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.gridViewUserQuotas.OptionsView.ShowDetailButtons = false;
            this.gridViewUserQuotas.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewUserQuotas.OptionsView.ShowGroupPanel = false;
            this.gridViewUserQuotas.OptionsView.ShowIndicator = false;
            this.gridViewUserQuotas.RowHeight = 24;
            this.gridViewUserQuotas.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewUserQuotas_FocusedRowChanged);
            this.gridViewUserQuotas.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewUserQuotas_FocusedColumnChanged);
            this.gridViewUserQuotas.RowCountChanged += new System.EventHandler(this.gridViewUserQuotas_RowCountChanged);
            // 
            // repositoryItemComboBox
            // 
            resources.ApplyResources(this.repositoryItemComboBox, "repositoryItemComboBox");
            this.repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox.Buttons"))))});
            this.repositoryItemComboBox.Name = "repositoryItemComboBox";
            this.repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // gridControlEffectiveUser
            // 
            resources.ApplyResources(this.gridControlEffectiveUser, "gridControlEffectiveUser");
            this.gridControlEffectiveUser.MainView = this.gridViewEffectiveUser;
            this.gridControlEffectiveUser.Name = "gridControlEffectiveUser";
            this.gridControlEffectiveUser.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit1});
            this.gridControlEffectiveUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEffectiveUser});
            // 
            // gridViewEffectiveUser
            // 
            this.gridViewEffectiveUser.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewEffectiveUser.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewEffectiveUser.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewEffectiveUser.GridControl = this.gridControlEffectiveUser;
            this.gridViewEffectiveUser.Name = "gridViewEffectiveUser";
            this.gridViewEffectiveUser.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewEffectiveUser.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridViewEffectiveUser.RowHeight = 24;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            resources.ApplyResources(this.repositoryItemHyperLinkEdit1, "repositoryItemHyperLinkEdit1");
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // popupMenuExport
            // 
            this.popupMenuExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem7)});
            this.popupMenuExport.Manager = this.barManager1;
            this.popupMenuExport.Name = "popupMenuExport";
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 37;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUserQuotasExportXls),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEffectiveUserExportXls)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItemUserQuotasExportXls
            // 
            resources.ApplyResources(this.barButtonItemUserQuotasExportXls, "barButtonItemUserQuotasExportXls");
            this.barButtonItemUserQuotasExportXls.Id = 38;
            this.barButtonItemUserQuotasExportXls.Name = "barButtonItemUserQuotasExportXls";
            this.barButtonItemUserQuotasExportXls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemEffectiveUserExportXls
            // 
            resources.ApplyResources(this.barButtonItemEffectiveUserExportXls, "barButtonItemEffectiveUserExportXls");
            this.barButtonItemEffectiveUserExportXls.Id = 39;
            this.barButtonItemEffectiveUserExportXls.Name = "barButtonItemEffectiveUserExportXls";
            this.barButtonItemEffectiveUserExportXls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 40;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUserQuotasExportCsv),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEffectiveUserExportCsv)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItemUserQuotasExportCsv
            // 
            resources.ApplyResources(this.barButtonItemUserQuotasExportCsv, "barButtonItemUserQuotasExportCsv");
            this.barButtonItemUserQuotasExportCsv.Id = 46;
            this.barButtonItemUserQuotasExportCsv.Name = "barButtonItemUserQuotasExportCsv";
            this.barButtonItemUserQuotasExportCsv.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemEffectiveUserExportCsv
            // 
            resources.ApplyResources(this.barButtonItemEffectiveUserExportCsv, "barButtonItemEffectiveUserExportCsv");
            this.barButtonItemEffectiveUserExportCsv.Id = 52;
            this.barButtonItemEffectiveUserExportCsv.Name = "barButtonItemEffectiveUserExportCsv";
            this.barButtonItemEffectiveUserExportCsv.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 41;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUserQuotasExportText),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEffectiveUserExportText)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItemUserQuotasExportText
            // 
            resources.ApplyResources(this.barButtonItemUserQuotasExportText, "barButtonItemUserQuotasExportText");
            this.barButtonItemUserQuotasExportText.Id = 47;
            this.barButtonItemUserQuotasExportText.Name = "barButtonItemUserQuotasExportText";
            this.barButtonItemUserQuotasExportText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemEffectiveUserExportText
            // 
            resources.ApplyResources(this.barButtonItemEffectiveUserExportText, "barButtonItemEffectiveUserExportText");
            this.barButtonItemEffectiveUserExportText.Id = 53;
            this.barButtonItemEffectiveUserExportText.Name = "barButtonItemEffectiveUserExportText";
            this.barButtonItemEffectiveUserExportText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 42;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUserQuotasExportPdf),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEffectiveUserExportPdf)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barButtonItemUserQuotasExportPdf
            // 
            resources.ApplyResources(this.barButtonItemUserQuotasExportPdf, "barButtonItemUserQuotasExportPdf");
            this.barButtonItemUserQuotasExportPdf.Id = 48;
            this.barButtonItemUserQuotasExportPdf.Name = "barButtonItemUserQuotasExportPdf";
            this.barButtonItemUserQuotasExportPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemEffectiveUserExportPdf
            // 
            resources.ApplyResources(this.barButtonItemEffectiveUserExportPdf, "barButtonItemEffectiveUserExportPdf");
            this.barButtonItemEffectiveUserExportPdf.Id = 54;
            this.barButtonItemEffectiveUserExportPdf.Name = "barButtonItemEffectiveUserExportPdf";
            this.barButtonItemEffectiveUserExportPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barSubItem5
            // 
            resources.ApplyResources(this.barSubItem5, "barSubItem5");
            this.barSubItem5.Id = 43;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUserQuotasExportRtf),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEffectiveUserExportRtf)});
            this.barSubItem5.Name = "barSubItem5";
            // 
            // barButtonItemUserQuotasExportRtf
            // 
            resources.ApplyResources(this.barButtonItemUserQuotasExportRtf, "barButtonItemUserQuotasExportRtf");
            this.barButtonItemUserQuotasExportRtf.Id = 49;
            this.barButtonItemUserQuotasExportRtf.Name = "barButtonItemUserQuotasExportRtf";
            this.barButtonItemUserQuotasExportRtf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemEffectiveUserExportRtf
            // 
            resources.ApplyResources(this.barButtonItemEffectiveUserExportRtf, "barButtonItemEffectiveUserExportRtf");
            this.barButtonItemEffectiveUserExportRtf.Id = 55;
            this.barButtonItemEffectiveUserExportRtf.Name = "barButtonItemEffectiveUserExportRtf";
            this.barButtonItemEffectiveUserExportRtf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barSubItem6
            // 
            resources.ApplyResources(this.barSubItem6, "barSubItem6");
            this.barSubItem6.Id = 44;
            this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUserQuotasExportHtml),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEffectiveUserExportHtml)});
            this.barSubItem6.Name = "barSubItem6";
            // 
            // barButtonItemUserQuotasExportHtml
            // 
            resources.ApplyResources(this.barButtonItemUserQuotasExportHtml, "barButtonItemUserQuotasExportHtml");
            this.barButtonItemUserQuotasExportHtml.Id = 50;
            this.barButtonItemUserQuotasExportHtml.Name = "barButtonItemUserQuotasExportHtml";
            this.barButtonItemUserQuotasExportHtml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemEffectiveUserExportHtml
            // 
            resources.ApplyResources(this.barButtonItemEffectiveUserExportHtml, "barButtonItemEffectiveUserExportHtml");
            this.barButtonItemEffectiveUserExportHtml.Id = 56;
            this.barButtonItemEffectiveUserExportHtml.Name = "barButtonItemEffectiveUserExportHtml";
            this.barButtonItemEffectiveUserExportHtml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barSubItem7
            // 
            resources.ApplyResources(this.barSubItem7, "barSubItem7");
            this.barSubItem7.Id = 45;
            this.barSubItem7.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUserQuotasExportMht),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEffectiveUserExportMht)});
            this.barSubItem7.Name = "barSubItem7";
            // 
            // barButtonItemUserQuotasExportMht
            // 
            resources.ApplyResources(this.barButtonItemUserQuotasExportMht, "barButtonItemUserQuotasExportMht");
            this.barButtonItemUserQuotasExportMht.Id = 51;
            this.barButtonItemUserQuotasExportMht.Name = "barButtonItemUserQuotasExportMht";
            this.barButtonItemUserQuotasExportMht.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemEffectiveUserExportMht
            // 
            resources.ApplyResources(this.barButtonItemEffectiveUserExportMht, "barButtonItemEffectiveUserExportMht");
            this.barButtonItemEffectiveUserExportMht.Id = 58;
            this.barButtonItemEffectiveUserExportMht.Name = "barButtonItemEffectiveUserExportMht";
            this.barButtonItemEffectiveUserExportMht.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this._MenuBar,
            this._StatusBar});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.images;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemToolbarPrint,
            this.barButtonItemExport,
            this.barStaticItemRows,
            this.barButtonItemPrint,
            this.barButtonItem5,
            this.barButtonItemFind,
            this.barButtonItemExportXls,
            this.barButtonItemExportCsv,
            this.barButtonItemExportPdf,
            this.barButtonItemExportText,
            this.barButtonItemExportRtf,
            this.barButtonItemExportHtml,
            this.barButtonItemExportMht,
            this.barButtonItemLaunch,
            this.barButtonItemSchedule,
            this.barButtonMenuItemRefresh,
            this.barButtonItemFilter,
            this.barButtonItemFirst,
            this.barButtonItemPreviousPage,
            this.barButtonItemPrevious,
            this.barButtonItemNext,
            this.barButtonItemNextPage,
            this.barButtonItemLast,
            this.barStaticItemRecord,
            this.barButtonItemDeleteRow,
            this.barStaticItem1,
            this.barStaticItem2,
            this.barButtonItemUserQuotas,
            this.barButtonItemEffectiveQuotas,
            this.barSubItem1,
            this.barButtonItemUserQuotasExportXls,
            this.barButtonItemEffectiveUserExportXls,
            this.barSubItem2,
            this.barSubItem3,
            this.barSubItem4,
            this.barSubItem5,
            this.barSubItem6,
            this.barSubItem7,
            this.barButtonItemUserQuotasExportCsv,
            this.barButtonItemUserQuotasExportText,
            this.barButtonItemUserQuotasExportPdf,
            this.barButtonItemUserQuotasExportRtf,
            this.barButtonItemUserQuotasExportHtml,
            this.barButtonItemUserQuotasExportMht,
            this.barButtonItemEffectiveUserExportCsv,
            this.barButtonItemEffectiveUserExportText,
            this.barButtonItemEffectiveUserExportPdf,
            this.barButtonItemEffectiveUserExportRtf,
            this.barButtonItemEffectiveUserExportHtml,
            this.barStaticItem3,
            this.barButtonItemEffectiveUserExportMht,
            this.barEditItemProgress});
            this.barManager1.MainMenu = this._MenuBar;
            this.barManager1.MaxItemId = 59;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1});
            this.barManager1.StatusBar = this._StatusBar;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 1;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLaunch, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSchedule),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemToolbarPrint)});
            this.bar1.Offset = 68;
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.Visible = false;
            // 
            // barButtonItemLaunch
            // 
            this.barButtonItemLaunch.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barButtonItemLaunch.Enabled = false;
            this.barButtonItemLaunch.Id = 18;
            this.barButtonItemLaunch.ImageIndex = 23;
            this.barButtonItemLaunch.Name = "barButtonItemLaunch";
            // 
            // barButtonItemSchedule
            // 
            this.barButtonItemSchedule.Id = 19;
            this.barButtonItemSchedule.ImageIndex = 24;
            this.barButtonItemSchedule.Name = "barButtonItemSchedule";
            this.barButtonItemSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExport
            // 
            this.barButtonItemExport.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barButtonItemExport.DropDownControl = this.popupMenuExport;
            this.barButtonItemExport.Id = 1;
            this.barButtonItemExport.ImageIndex = 25;
            this.barButtonItemExport.MergeOrder = 5;
            this.barButtonItemExport.Name = "barButtonItemExport";
            this.barButtonItemExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemToolbarPrint
            // 
            this.barButtonItemToolbarPrint.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barButtonItemToolbarPrint.DropDownControl = this.popupMenuPrint;
            this.barButtonItemToolbarPrint.Id = 0;
            this.barButtonItemToolbarPrint.ImageIndex = 2;
            this.barButtonItemToolbarPrint.MergeOrder = 6;
            this.barButtonItemToolbarPrint.Name = "barButtonItemToolbarPrint";
            this.barButtonItemToolbarPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrint_ItemClick);
            // 
            // popupMenuPrint
            // 
            this.popupMenuPrint.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUserQuotas),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEffectiveQuotas)});
            this.popupMenuPrint.Manager = this.barManager1;
            this.popupMenuPrint.Name = "popupMenuPrint";
            // 
            // barButtonItemUserQuotas
            // 
            resources.ApplyResources(this.barButtonItemUserQuotas, "barButtonItemUserQuotas");
            this.barButtonItemUserQuotas.Id = 33;
            this.barButtonItemUserQuotas.Name = "barButtonItemUserQuotas";
            this.barButtonItemUserQuotas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemUserQuotas_ItemClick);
            // 
            // barButtonItemEffectiveQuotas
            // 
            resources.ApplyResources(this.barButtonItemEffectiveQuotas, "barButtonItemEffectiveQuotas");
            this.barButtonItemEffectiveQuotas.Id = 34;
            this.barButtonItemEffectiveQuotas.Name = "barButtonItemEffectiveQuotas";
            this.barButtonItemEffectiveQuotas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEffectiveQuotas_ItemClick);
            // 
            // _MenuBar
            // 
            this._MenuBar.BarName = "Main menu";
            this._MenuBar.DockCol = 0;
            this._MenuBar.DockRow = 0;
            this._MenuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this._MenuBar.OptionsBar.MultiLine = true;
            resources.ApplyResources(this._MenuBar, "_MenuBar");
            // 
            // _StatusBar
            // 
            this._StatusBar.BarName = "Status bar";
            this._StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this._StatusBar.DockCol = 0;
            this._StatusBar.DockRow = 0;
            this._StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this._StatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemRows),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItemProgress, "", false, true, true, 143)});
            this._StatusBar.OptionsBar.AllowQuickCustomization = false;
            this._StatusBar.OptionsBar.DrawDragBorder = false;
            this._StatusBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this._StatusBar, "_StatusBar");
            this._StatusBar.Visible = false;
            // 
            // barStaticItemRows
            // 
            this.barStaticItemRows.Id = 2;
            this.barStaticItemRows.Name = "barStaticItemRows";
            this.barStaticItemRows.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItemProgress
            // 
            this.barEditItemProgress.Edit = this.repositoryItemProgressBar1;
            this.barEditItemProgress.Id = 16;
            this.barEditItemProgress.Name = "barEditItemProgress";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // images
            // 
            this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("images.ImageStream")));
            // 
            // barButtonItemPrint
            // 
            this.barButtonItemPrint.Id = 5;
            this.barButtonItemPrint.ImageIndex = 2;
            this.barButtonItemPrint.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
            this.barButtonItemPrint.Name = "barButtonItemPrint";
            this.barButtonItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrint_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barButtonItem5.DropDownControl = this.popupMenuExport;
            this.barButtonItem5.Id = 6;
            this.barButtonItem5.ImageIndex = 25;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItemFind
            // 
            this.barButtonItemFind.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemFind.Id = 8;
            this.barButtonItemFind.ImageIndex = 18;
            this.barButtonItemFind.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.barButtonItemFind.Name = "barButtonItemFind";
            // 
            // barButtonItemExportXls
            // 
            resources.ApplyResources(this.barButtonItemExportXls, "barButtonItemExportXls");
            this.barButtonItemExportXls.Id = 9;
            this.barButtonItemExportXls.Name = "barButtonItemExportXls";
            this.barButtonItemExportXls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportCsv
            // 
            resources.ApplyResources(this.barButtonItemExportCsv, "barButtonItemExportCsv");
            this.barButtonItemExportCsv.Id = 10;
            this.barButtonItemExportCsv.Name = "barButtonItemExportCsv";
            this.barButtonItemExportCsv.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportPdf
            // 
            resources.ApplyResources(this.barButtonItemExportPdf, "barButtonItemExportPdf");
            this.barButtonItemExportPdf.Id = 11;
            this.barButtonItemExportPdf.Name = "barButtonItemExportPdf";
            this.barButtonItemExportPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportText
            // 
            resources.ApplyResources(this.barButtonItemExportText, "barButtonItemExportText");
            this.barButtonItemExportText.Id = 12;
            this.barButtonItemExportText.Name = "barButtonItemExportText";
            this.barButtonItemExportText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportRtf
            // 
            resources.ApplyResources(this.barButtonItemExportRtf, "barButtonItemExportRtf");
            this.barButtonItemExportRtf.Id = 13;
            this.barButtonItemExportRtf.Name = "barButtonItemExportRtf";
            this.barButtonItemExportRtf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportHtml
            // 
            resources.ApplyResources(this.barButtonItemExportHtml, "barButtonItemExportHtml");
            this.barButtonItemExportHtml.Id = 14;
            this.barButtonItemExportHtml.Name = "barButtonItemExportHtml";
            this.barButtonItemExportHtml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportMht
            // 
            resources.ApplyResources(this.barButtonItemExportMht, "barButtonItemExportMht");
            this.barButtonItemExportMht.Id = 15;
            this.barButtonItemExportMht.Name = "barButtonItemExportMht";
            this.barButtonItemExportMht.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonMenuItemRefresh
            // 
            this.barButtonMenuItemRefresh.Enabled = false;
            this.barButtonMenuItemRefresh.Id = 21;
            this.barButtonMenuItemRefresh.ImageIndex = 23;
            this.barButtonMenuItemRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.barButtonMenuItemRefresh.Name = "barButtonMenuItemRefresh";
            // 
            // barButtonItemFilter
            // 
            this.barButtonItemFilter.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemFilter.Id = 22;
            this.barButtonItemFilter.ImageIndex = 6;
            this.barButtonItemFilter.Name = "barButtonItemFilter";
            // 
            // barButtonItemFirst
            // 
            this.barButtonItemFirst.Id = 23;
            this.barButtonItemFirst.Name = "barButtonItemFirst";
            // 
            // barButtonItemPreviousPage
            // 
            this.barButtonItemPreviousPage.Id = 24;
            this.barButtonItemPreviousPage.Name = "barButtonItemPreviousPage";
            // 
            // barButtonItemPrevious
            // 
            this.barButtonItemPrevious.Id = 25;
            this.barButtonItemPrevious.Name = "barButtonItemPrevious";
            // 
            // barButtonItemNext
            // 
            this.barButtonItemNext.Id = 26;
            this.barButtonItemNext.Name = "barButtonItemNext";
            // 
            // barButtonItemNextPage
            // 
            this.barButtonItemNextPage.Id = 27;
            this.barButtonItemNextPage.Name = "barButtonItemNextPage";
            // 
            // barButtonItemLast
            // 
            this.barButtonItemLast.Id = 28;
            this.barButtonItemLast.Name = "barButtonItemLast";
            // 
            // barStaticItemRecord
            // 
            this.barStaticItemRecord.Id = 29;
            this.barStaticItemRecord.Name = "barStaticItemRecord";
            this.barStaticItemRecord.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItemDeleteRow
            // 
            this.barButtonItemDeleteRow.Id = 30;
            this.barButtonItemDeleteRow.Name = "barButtonItemDeleteRow";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Id = 35;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Id = 36;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem3
            // 
            resources.ApplyResources(this.barStaticItem3, "barStaticItem3");
            this.barStaticItem3.Id = 57;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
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
            // bar4
            // 
            this.bar4.DockCol = 0;
            // 
            // popupMenuActions
            // 
            this.popupMenuActions.Name = "popupMenuActions";
            // 
            // saveFileDialogExport
            // 
            this.saveFileDialogExport.DefaultExt = "xls";
            resources.ApplyResources(this.saveFileDialogExport, "saveFileDialogExport");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.headerControlConsumedTime);
            this.splitContainer1.Panel1.Controls.Add(this.gridControlUserQuotas);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.headerControlEffectiveTimeQuotas);
            this.splitContainer1.Panel2.Controls.Add(this.gridControlEffectiveUser);
            // 
            // headerControlConsumedTime
            // 
            this.headerControlConsumedTime.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("headerControlConsumedTime.Appearance.BackColor")));
            this.headerControlConsumedTime.Appearance.Options.UseBackColor = true;
            this.headerControlConsumedTime.ImagePicture = null;
            this.headerControlConsumedTime.LabelControlName = "LABELCONTROLNAME";
            this.headerControlConsumedTime.LabelServerName = "LABELSERVERNAME";
            this.headerControlConsumedTime.LabelServerNameVisible = true;
            this.headerControlConsumedTime.LabelTotalCount = "All | 0 total";
            this.headerControlConsumedTime.LabelTotalCountAllowHtml = false;
            this.headerControlConsumedTime.LabelTotalCountVisible = true;
            resources.ApplyResources(this.headerControlConsumedTime, "headerControlConsumedTime");
            this.headerControlConsumedTime.Name = "headerControlConsumedTime";
            // 
            // headerControlEffectiveTimeQuotas
            // 
            this.headerControlEffectiveTimeQuotas.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("headerControlEffectiveTimeQuotas.Appearance.BackColor")));
            this.headerControlEffectiveTimeQuotas.Appearance.Options.UseBackColor = true;
            this.headerControlEffectiveTimeQuotas.ImagePicture = null;
            this.headerControlEffectiveTimeQuotas.LabelControlName = "LABELCONTROLNAME";
            this.headerControlEffectiveTimeQuotas.LabelServerName = "LABELSERVERNAME";
            this.headerControlEffectiveTimeQuotas.LabelServerNameVisible = true;
            this.headerControlEffectiveTimeQuotas.LabelTotalCount = "All | 0 total";
            this.headerControlEffectiveTimeQuotas.LabelTotalCountAllowHtml = false;
            this.headerControlEffectiveTimeQuotas.LabelTotalCountVisible = true;
            resources.ApplyResources(this.headerControlEffectiveTimeQuotas, "headerControlEffectiveTimeQuotas");
            this.headerControlEffectiveTimeQuotas.Name = "headerControlEffectiveTimeQuotas";
            // 
            // TimeQuotasStatusForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TimeQuotasStatusForm";
            this.SplitterPosition = 335;
            this.SplitterPositionBackup = 335;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimeQuotasStatusForm_FormClosing);
            this.Load += new System.EventHandler(this.TimeQuotasStatusForm_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUserQuotas)).EndInit();
            this.contextMenuStripConsumedTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUserQuotas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEffectiveUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEffectiveUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.PopupMenu popupMenuExport;
        private DevExpress.XtraBars.PopupMenu popupMenuActions;
        private ObtaTia.DocumentLibrary.Controls.CustomGridControl gridControlUserQuotas;
        protected ObtaTia.DocumentLibrary.Controls.CustomGridView gridViewUserQuotas;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLaunch;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSchedule;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExport;
        private DevExpress.XtraBars.BarButtonItem barButtonItemToolbarPrint;
        private DevExpress.XtraBars.Bar _MenuBar;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrint;
        private DevExpress.XtraBars.BarButtonItem barButtonMenuItemRefresh;
        private DevExpress.XtraBars.Bar _StatusBar;
        private DevExpress.XtraBars.BarStaticItem barStaticItemRows;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFind;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFilter;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFirst;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPreviousPage;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrevious;
        private DevExpress.XtraBars.BarStaticItem barStaticItemRecord;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNext;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNextPage;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLast;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDeleteRow;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection images;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportXls;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportCsv;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportPdf;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportText;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportRtf;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportHtml;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportMht;
        private DevExpress.XtraBars.PopupMenu popupMenuPrint;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUserQuotas;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEffectiveQuotas;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUserQuotasExportXls;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEffectiveUserExportXls;
        private System.Windows.Forms.SaveFileDialog saveFileDialogExport;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarSubItem barSubItem6;
        private DevExpress.XtraBars.BarSubItem barSubItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUserQuotasExportCsv;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUserQuotasExportText;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUserQuotasExportPdf;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUserQuotasExportRtf;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUserQuotasExportHtml;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUserQuotasExportMht;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEffectiveUserExportCsv;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEffectiveUserExportText;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEffectiveUserExportPdf;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEffectiveUserExportRtf;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEffectiveUserExportHtml;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEffectiveUserExportMht;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripConsumedTime;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDecreaseConsumedTime;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetCell;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetRow;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetColumn;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetAllValues;
        private DevExpress.XtraBars.BarEditItem barEditItemProgress;
        private ObtaTia.DocumentLibrary.Controls.CustomGridControl gridControlEffectiveUser;
        protected ObtaTia.DocumentLibrary.Controls.CustomGridView gridViewEffectiveUser;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ObtaTia.DocumentLibrary.Controls.HeaderControl headerControlConsumedTime;
        private ObtaTia.DocumentLibrary.Controls.HeaderControl headerControlEffectiveTimeQuotas;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
    }
}
