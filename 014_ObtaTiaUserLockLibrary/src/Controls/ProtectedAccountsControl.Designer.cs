namespace ObtaTia.UserLockLibrary.Controls
{
    partial class ProtectedAccountsControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProtectedAccountsControl));
            this.verifyIfUnlimited = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.formatBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridControl1 = new ObtaTia.DocumentLibrary.Controls.CustomGridControl();
            this.protectedAccountsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new ObtaTia.DocumentLibrary.Controls.CustomGridView();
            this.colAccountName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCanonicalName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNbConcurrentInitialAccessPoints = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNbConcurrentWorkstations = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNbConcurrentTerminals = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNbConcurrentLogins = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRasNbConcurrent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTypeAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxAccountType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollectionAccountType = new DevExpress.Utils.ImageCollection(this.components);
            this.colDisplayWelcomeMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllowClosePrevious = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPopupNotification = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailNotification = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExceptWorkstations = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComputerCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIpRangeCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExceptTimeFrames = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxSessionLength = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpirationAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeCountdown = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIisNbConcurrent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIisApplyWsRestrictions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIisApplyHoursRestrictions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNbConcurrentGroupLogins = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNbConcurrentGroupWorkstations = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNbConcurrentGroupTerminals = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubAuthApplyWsRestrictions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubAuthDenyLogonFromAnother = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubAuthDenyLogonToAnother = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubAuthZoneRestriction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColFullAccountName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelNoProtectedAccount = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelNoPaText = new DevExpress.XtraEditors.LabelControl();
            this.labelNoPaTitle = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAddAccount = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeViewNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain2)).BeginInit();
            this.splitContainerMain2.Panel1.SuspendLayout();
            this.splitContainerMain2.Panel2.SuspendLayout();
            this.splitContainerMain2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain1)).BeginInit();
            this.splitContainerMain1.Panel2.SuspendLayout();
            this.splitContainerMain1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verifyIfUnlimited)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatBoolean)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.protectedAccountsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxAccountType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionAccountType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
            this.panelNoProtectedAccount.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageCollectionTreeViewNew
            // 
            this.imageCollectionTreeViewNew.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeViewNew.ImageStream")));
            // 
            // imageCollectionTreeView
            // 
            this.imageCollectionTreeView.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeView.ImageStream")));
            // 
            // splitContainerMain2
            // 
            this.splitContainerMain2.Panel2.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.splitContainerMain2, "splitContainerMain2");
            // 
            // splitContainerMain1
            // 
            resources.ApplyResources(this.splitContainerMain1, "splitContainerMain1");
            this.splitContainerMain1.Panel1Collapsed = true;
            // 
            // headerControl1
            // 
            this.headerControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("headerControl1.Appearance.BackColor")));
            this.headerControl1.Appearance.Options.UseBackColor = true;
            // 
            // verifyIfUnlimited
            // 
            resources.ApplyResources(this.verifyIfUnlimited, "verifyIfUnlimited");
            this.verifyIfUnlimited.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("verifyIfUnlimited.Buttons"))))});
            this.verifyIfUnlimited.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("verifyIfUnlimited.Items"), resources.GetObject("verifyIfUnlimited.Items1"), ((int)(resources.GetObject("verifyIfUnlimited.Items2"))))});
            this.verifyIfUnlimited.Name = "verifyIfUnlimited";
            // 
            // formatBoolean
            // 
            resources.ApplyResources(this.formatBoolean, "formatBoolean");
            this.formatBoolean.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("formatBoolean.Buttons"))))});
            this.formatBoolean.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("formatBoolean.Items"), resources.GetObject("formatBoolean.Items1"), ((int)(resources.GetObject("formatBoolean.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("formatBoolean.Items3"), resources.GetObject("formatBoolean.Items4"), ((int)(resources.GetObject("formatBoolean.Items5"))))});
            this.formatBoolean.Name = "formatBoolean";
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.protectedAccountsBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1,
            this.formatBoolean,
            this.repositoryItemButtonEdit1,
            this.repositoryItemMemoEdit1,
            this.repositoryItemImageComboBoxAccountType});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyUp);
            this.gridControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseClick);
            // 
            // protectedAccountsBindingSource
            // 
            this.protectedAccountsBindingSource.DataSource = typeof(ProtectedAccounts);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView1.ColumnPanelRowHeight = 45;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccountName,
            this.colFullName,
            this.colCanonicalName,
            this.colNbConcurrentInitialAccessPoints,
            this.colNbConcurrentWorkstations,
            this.colNbConcurrentTerminals,
            this.colNbConcurrentLogins,
            this.colRasNbConcurrent,
            this.gridColumnTypeAccount,
            this.colDisplayWelcomeMessage,
            this.colAllowClosePrevious,
            this.colPopupNotification,
            this.colEmailNotification,
            this.colExceptWorkstations,
            this.colComputerCount,
            this.colIpRangeCount,
            this.colExceptTimeFrames,
            this.colMaxSessionLength,
            this.colExpirationAction,
            this.colTimeCountdown,
            this.colIisNbConcurrent,
            this.colIisApplyWsRestrictions,
            this.colIisApplyHoursRestrictions,
            this.colNbConcurrentGroupLogins,
            this.colNbConcurrentGroupWorkstations,
            this.colNbConcurrentGroupTerminals,
            this.colSubAuthApplyWsRestrictions,
            this.colSubAuthDenyLogonFromAnother,
            this.colSubAuthDenyLogonToAnother,
            this.colSubAuthZoneRestriction,
            this.ColFullAccountName,
            this.colSid});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsDetail.EnableMasterViewMode = false;
            this.gridView1.OptionsFind.AlwaysVisible = true;
            this.gridView1.OptionsFind.ShowCloseButton = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.RowHeight = 24;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAccountName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
            this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
            this.gridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseUp);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colAccountName
            // 
            this.colAccountName.AppearanceCell.Options.UseTextOptions = true;
            this.colAccountName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colAccountName, "colAccountName");
            this.colAccountName.FieldName = "DisplayAccountName";
            this.colAccountName.Name = "colAccountName";
            this.colAccountName.OptionsColumn.AllowEdit = false;
            this.colAccountName.OptionsColumn.ReadOnly = true;
            // 
            // colFullName
            // 
            this.colFullName.AppearanceCell.Options.UseTextOptions = true;
            this.colFullName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colFullName, "colFullName");
            this.colFullName.FieldName = "FullName";
            this.colFullName.Name = "colFullName";
            this.colFullName.OptionsColumn.AllowEdit = false;
            this.colFullName.OptionsColumn.ReadOnly = true;
            // 
            // colCanonicalName
            // 
            this.colCanonicalName.AppearanceCell.Options.UseTextOptions = true;
            this.colCanonicalName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colCanonicalName, "colCanonicalName");
            this.colCanonicalName.FieldName = "CanonicalName";
            this.colCanonicalName.Name = "colCanonicalName";
            this.colCanonicalName.OptionsColumn.AllowEdit = false;
            this.colCanonicalName.OptionsColumn.ReadOnly = true;
            // 
            // colNbConcurrentInitialAccessPoints
            // 
            this.colNbConcurrentInitialAccessPoints.AppearanceCell.Options.UseTextOptions = true;
            this.colNbConcurrentInitialAccessPoints.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colNbConcurrentInitialAccessPoints, "colNbConcurrentInitialAccessPoints");
            this.colNbConcurrentInitialAccessPoints.FieldName = "NbConcurrentInitialAccessPoints";
            this.colNbConcurrentInitialAccessPoints.Name = "colNbConcurrentInitialAccessPoints";
            this.colNbConcurrentInitialAccessPoints.OptionsColumn.AllowEdit = false;
            // 
            // colNbConcurrentWorkstations
            // 
            this.colNbConcurrentWorkstations.AppearanceCell.Options.UseTextOptions = true;
            this.colNbConcurrentWorkstations.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colNbConcurrentWorkstations, "colNbConcurrentWorkstations");
            this.colNbConcurrentWorkstations.FieldName = "NbConcurrentWorkstations";
            this.colNbConcurrentWorkstations.Name = "colNbConcurrentWorkstations";
            this.colNbConcurrentWorkstations.OptionsColumn.AllowEdit = false;
            // 
            // colNbConcurrentTerminals
            // 
            this.colNbConcurrentTerminals.AppearanceCell.Options.UseTextOptions = true;
            this.colNbConcurrentTerminals.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colNbConcurrentTerminals, "colNbConcurrentTerminals");
            this.colNbConcurrentTerminals.FieldName = "NbConcurrentTerminals";
            this.colNbConcurrentTerminals.Name = "colNbConcurrentTerminals";
            this.colNbConcurrentTerminals.OptionsColumn.AllowEdit = false;
            // 
            // colNbConcurrentLogins
            // 
            this.colNbConcurrentLogins.AppearanceCell.Options.UseTextOptions = true;
            this.colNbConcurrentLogins.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colNbConcurrentLogins, "colNbConcurrentLogins");
            this.colNbConcurrentLogins.FieldName = "NbConcurrentLogins";
            this.colNbConcurrentLogins.Name = "colNbConcurrentLogins";
            this.colNbConcurrentLogins.OptionsColumn.AllowEdit = false;
            // 
            // colRasNbConcurrent
            // 
            this.colRasNbConcurrent.AppearanceCell.Options.UseTextOptions = true;
            this.colRasNbConcurrent.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colRasNbConcurrent, "colRasNbConcurrent");
            this.colRasNbConcurrent.FieldName = "RasNbConcurrent";
            this.colRasNbConcurrent.Name = "colRasNbConcurrent";
            this.colRasNbConcurrent.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnTypeAccount
            // 
            resources.ApplyResources(this.gridColumnTypeAccount, "gridColumnTypeAccount");
            this.gridColumnTypeAccount.ColumnEdit = this.repositoryItemImageComboBoxAccountType;
            this.gridColumnTypeAccount.FieldName = "gridColumnTypeAccount";
            this.gridColumnTypeAccount.Name = "gridColumnTypeAccount";
            this.gridColumnTypeAccount.OptionsColumn.AllowEdit = false;
            this.gridColumnTypeAccount.OptionsColumn.ReadOnly = true;
            this.gridColumnTypeAccount.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnTypeAccount.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // repositoryItemImageComboBoxAccountType
            // 
            resources.ApplyResources(this.repositoryItemImageComboBoxAccountType, "repositoryItemImageComboBoxAccountType");
            this.repositoryItemImageComboBoxAccountType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBoxAccountType.Buttons"))))});
            this.repositoryItemImageComboBoxAccountType.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxAccountType.Items"), resources.GetObject("repositoryItemImageComboBoxAccountType.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBoxAccountType.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxAccountType.Items3"), resources.GetObject("repositoryItemImageComboBoxAccountType.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBoxAccountType.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxAccountType.Items6"), resources.GetObject("repositoryItemImageComboBoxAccountType.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBoxAccountType.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxAccountType.Items9"), resources.GetObject("repositoryItemImageComboBoxAccountType.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBoxAccountType.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxAccountType.Items12"), resources.GetObject("repositoryItemImageComboBoxAccountType.Items13"), ((int)(resources.GetObject("repositoryItemImageComboBoxAccountType.Items14")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxAccountType.Items15"), resources.GetObject("repositoryItemImageComboBoxAccountType.Items16"), ((int)(resources.GetObject("repositoryItemImageComboBoxAccountType.Items17")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxAccountType.Items18"), resources.GetObject("repositoryItemImageComboBoxAccountType.Items19"), ((int)(resources.GetObject("repositoryItemImageComboBoxAccountType.Items20"))))});
            this.repositoryItemImageComboBoxAccountType.Name = "repositoryItemImageComboBoxAccountType";
            this.repositoryItemImageComboBoxAccountType.SmallImages = this.imageCollectionAccountType;
            // 
            // imageCollectionAccountType
            // 
            this.imageCollectionAccountType.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionAccountType.ImageStream")));
            this.imageCollectionAccountType.Images.SetKeyName(0, "Permanent.png");
            this.imageCollectionAccountType.Images.SetKeyName(1, "InactivePermanent.png");
            this.imageCollectionAccountType.Images.SetKeyName(2, "LockPermanent.png");
            this.imageCollectionAccountType.Images.SetKeyName(3, "ActivePermanent.png");
            this.imageCollectionAccountType.Images.SetKeyName(4, "FutureTempo.png");
            this.imageCollectionAccountType.Images.SetKeyName(5, "UserBlocked.png");
            // 
            // colDisplayWelcomeMessage
            // 
            this.colDisplayWelcomeMessage.AppearanceCell.Options.UseTextOptions = true;
            this.colDisplayWelcomeMessage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colDisplayWelcomeMessage, "colDisplayWelcomeMessage");
            this.colDisplayWelcomeMessage.FieldName = "DisplayWelcomeMessageNew";
            this.colDisplayWelcomeMessage.Name = "colDisplayWelcomeMessage";
            this.colDisplayWelcomeMessage.OptionsColumn.AllowEdit = false;
            // 
            // colAllowClosePrevious
            // 
            this.colAllowClosePrevious.AppearanceCell.Options.UseTextOptions = true;
            this.colAllowClosePrevious.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colAllowClosePrevious, "colAllowClosePrevious");
            this.colAllowClosePrevious.FieldName = "AllowClosePreviousNew";
            this.colAllowClosePrevious.Name = "colAllowClosePrevious";
            this.colAllowClosePrevious.OptionsColumn.AllowEdit = false;
            // 
            // colPopupNotification
            // 
            this.colPopupNotification.AppearanceCell.Options.UseTextOptions = true;
            this.colPopupNotification.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colPopupNotification, "colPopupNotification");
            this.colPopupNotification.FieldName = "EnabledPopupNotifs";
            this.colPopupNotification.Name = "colPopupNotification";
            this.colPopupNotification.OptionsColumn.AllowEdit = false;
            // 
            // colEmailNotification
            // 
            this.colEmailNotification.AppearanceCell.Options.UseTextOptions = true;
            this.colEmailNotification.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colEmailNotification, "colEmailNotification");
            this.colEmailNotification.FieldName = "EnabledEmailNotifs";
            this.colEmailNotification.Name = "colEmailNotification";
            this.colEmailNotification.OptionsColumn.AllowEdit = false;
            // 
            // colExceptWorkstations
            // 
            this.colExceptWorkstations.AppearanceCell.Options.UseTextOptions = true;
            this.colExceptWorkstations.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colExceptWorkstations, "colExceptWorkstations");
            this.colExceptWorkstations.FieldName = "ExceptWorkstations";
            this.colExceptWorkstations.Name = "colExceptWorkstations";
            this.colExceptWorkstations.OptionsColumn.AllowEdit = false;
            // 
            // colComputerCount
            // 
            this.colComputerCount.AppearanceCell.Options.UseTextOptions = true;
            this.colComputerCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colComputerCount, "colComputerCount");
            this.colComputerCount.FieldName = "ComputerCount";
            this.colComputerCount.Name = "colComputerCount";
            this.colComputerCount.OptionsColumn.AllowEdit = false;
            this.colComputerCount.OptionsColumn.ReadOnly = true;
            // 
            // colIpRangeCount
            // 
            this.colIpRangeCount.AppearanceCell.Options.UseTextOptions = true;
            this.colIpRangeCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colIpRangeCount, "colIpRangeCount");
            this.colIpRangeCount.FieldName = "IpRangeCount";
            this.colIpRangeCount.Name = "colIpRangeCount";
            this.colIpRangeCount.OptionsColumn.AllowEdit = false;
            this.colIpRangeCount.OptionsColumn.ReadOnly = true;
            // 
            // colExceptTimeFrames
            // 
            this.colExceptTimeFrames.AppearanceCell.Options.UseTextOptions = true;
            this.colExceptTimeFrames.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colExceptTimeFrames, "colExceptTimeFrames");
            this.colExceptTimeFrames.FieldName = "ExceptTimeFrames";
            this.colExceptTimeFrames.Name = "colExceptTimeFrames";
            this.colExceptTimeFrames.OptionsColumn.AllowEdit = false;
            // 
            // colMaxSessionLength
            // 
            this.colMaxSessionLength.AppearanceCell.Options.UseTextOptions = true;
            this.colMaxSessionLength.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colMaxSessionLength, "colMaxSessionLength");
            this.colMaxSessionLength.FieldName = "MaxSessionLength";
            this.colMaxSessionLength.Name = "colMaxSessionLength";
            this.colMaxSessionLength.OptionsColumn.AllowEdit = false;
            // 
            // colExpirationAction
            // 
            this.colExpirationAction.AppearanceCell.Options.UseTextOptions = true;
            this.colExpirationAction.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colExpirationAction, "colExpirationAction");
            this.colExpirationAction.FieldName = "ExpirationAction";
            this.colExpirationAction.Name = "colExpirationAction";
            this.colExpirationAction.OptionsColumn.AllowEdit = false;
            // 
            // colTimeCountdown
            // 
            this.colTimeCountdown.AppearanceCell.Options.UseTextOptions = true;
            this.colTimeCountdown.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colTimeCountdown, "colTimeCountdown");
            this.colTimeCountdown.FieldName = "TimeCountdown";
            this.colTimeCountdown.Name = "colTimeCountdown";
            this.colTimeCountdown.OptionsColumn.AllowEdit = false;
            // 
            // colIisNbConcurrent
            // 
            this.colIisNbConcurrent.AppearanceCell.Options.UseTextOptions = true;
            this.colIisNbConcurrent.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colIisNbConcurrent, "colIisNbConcurrent");
            this.colIisNbConcurrent.FieldName = "IisNbConcurrentMax";
            this.colIisNbConcurrent.Name = "colIisNbConcurrent";
            this.colIisNbConcurrent.OptionsColumn.AllowEdit = false;
            // 
            // colIisApplyWsRestrictions
            // 
            this.colIisApplyWsRestrictions.AppearanceCell.Options.UseTextOptions = true;
            this.colIisApplyWsRestrictions.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colIisApplyWsRestrictions, "colIisApplyWsRestrictions");
            this.colIisApplyWsRestrictions.ColumnEdit = this.formatBoolean;
            this.colIisApplyWsRestrictions.FieldName = "IisApplyWsRestrictions";
            this.colIisApplyWsRestrictions.Name = "colIisApplyWsRestrictions";
            this.colIisApplyWsRestrictions.OptionsColumn.AllowEdit = false;
            this.colIisApplyWsRestrictions.OptionsColumn.AllowShowHide = false;
            this.colIisApplyWsRestrictions.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // colIisApplyHoursRestrictions
            // 
            this.colIisApplyHoursRestrictions.AppearanceCell.Options.UseTextOptions = true;
            this.colIisApplyHoursRestrictions.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colIisApplyHoursRestrictions, "colIisApplyHoursRestrictions");
            this.colIisApplyHoursRestrictions.ColumnEdit = this.formatBoolean;
            this.colIisApplyHoursRestrictions.FieldName = "IisApplyHoursRestrictions";
            this.colIisApplyHoursRestrictions.Name = "colIisApplyHoursRestrictions";
            this.colIisApplyHoursRestrictions.OptionsColumn.AllowEdit = false;
            this.colIisApplyHoursRestrictions.OptionsColumn.AllowShowHide = false;
            this.colIisApplyHoursRestrictions.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // colNbConcurrentGroupLogins
            // 
            this.colNbConcurrentGroupLogins.AppearanceCell.Options.UseTextOptions = true;
            this.colNbConcurrentGroupLogins.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colNbConcurrentGroupLogins, "colNbConcurrentGroupLogins");
            this.colNbConcurrentGroupLogins.FieldName = "NbConcurrentGroupLogins";
            this.colNbConcurrentGroupLogins.Name = "colNbConcurrentGroupLogins";
            this.colNbConcurrentGroupLogins.OptionsColumn.AllowEdit = false;
            this.colNbConcurrentGroupLogins.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colNbConcurrentGroupWorkstations
            // 
            this.colNbConcurrentGroupWorkstations.AppearanceCell.Options.UseTextOptions = true;
            this.colNbConcurrentGroupWorkstations.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colNbConcurrentGroupWorkstations, "colNbConcurrentGroupWorkstations");
            this.colNbConcurrentGroupWorkstations.FieldName = "NbConcurrentGroupWorkstations";
            this.colNbConcurrentGroupWorkstations.Name = "colNbConcurrentGroupWorkstations";
            this.colNbConcurrentGroupWorkstations.OptionsColumn.AllowEdit = false;
            this.colNbConcurrentGroupWorkstations.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colNbConcurrentGroupTerminals
            // 
            this.colNbConcurrentGroupTerminals.AppearanceCell.Options.UseTextOptions = true;
            this.colNbConcurrentGroupTerminals.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colNbConcurrentGroupTerminals, "colNbConcurrentGroupTerminals");
            this.colNbConcurrentGroupTerminals.FieldName = "NbConcurrentGroupTerminals";
            this.colNbConcurrentGroupTerminals.Name = "colNbConcurrentGroupTerminals";
            this.colNbConcurrentGroupTerminals.OptionsColumn.AllowEdit = false;
            this.colNbConcurrentGroupTerminals.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colSubAuthApplyWsRestrictions
            // 
            this.colSubAuthApplyWsRestrictions.AppearanceCell.Options.UseTextOptions = true;
            this.colSubAuthApplyWsRestrictions.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colSubAuthApplyWsRestrictions, "colSubAuthApplyWsRestrictions");
            this.colSubAuthApplyWsRestrictions.ColumnEdit = this.formatBoolean;
            this.colSubAuthApplyWsRestrictions.FieldName = "SubAuthApplyWsRestrictions";
            this.colSubAuthApplyWsRestrictions.Name = "colSubAuthApplyWsRestrictions";
            this.colSubAuthApplyWsRestrictions.OptionsColumn.AllowEdit = false;
            this.colSubAuthApplyWsRestrictions.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colSubAuthDenyLogonFromAnother
            // 
            this.colSubAuthDenyLogonFromAnother.AppearanceCell.Options.UseTextOptions = true;
            this.colSubAuthDenyLogonFromAnother.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colSubAuthDenyLogonFromAnother, "colSubAuthDenyLogonFromAnother");
            this.colSubAuthDenyLogonFromAnother.ColumnEdit = this.formatBoolean;
            this.colSubAuthDenyLogonFromAnother.FieldName = "SubAuthDenyLogonFromAnother";
            this.colSubAuthDenyLogonFromAnother.Name = "colSubAuthDenyLogonFromAnother";
            this.colSubAuthDenyLogonFromAnother.OptionsColumn.AllowEdit = false;
            this.colSubAuthDenyLogonFromAnother.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colSubAuthDenyLogonToAnother
            // 
            this.colSubAuthDenyLogonToAnother.AppearanceCell.Options.UseTextOptions = true;
            this.colSubAuthDenyLogonToAnother.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colSubAuthDenyLogonToAnother, "colSubAuthDenyLogonToAnother");
            this.colSubAuthDenyLogonToAnother.ColumnEdit = this.formatBoolean;
            this.colSubAuthDenyLogonToAnother.FieldName = "SubAuthDenyLogonToAnother";
            this.colSubAuthDenyLogonToAnother.Name = "colSubAuthDenyLogonToAnother";
            this.colSubAuthDenyLogonToAnother.OptionsColumn.AllowEdit = false;
            this.colSubAuthDenyLogonToAnother.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colSubAuthZoneRestriction
            // 
            this.colSubAuthZoneRestriction.AppearanceCell.Options.UseTextOptions = true;
            this.colSubAuthZoneRestriction.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colSubAuthZoneRestriction, "colSubAuthZoneRestriction");
            this.colSubAuthZoneRestriction.FieldName = "SubAuthZoneRestriction";
            this.colSubAuthZoneRestriction.Name = "colSubAuthZoneRestriction";
            this.colSubAuthZoneRestriction.OptionsColumn.AllowEdit = false;
            this.colSubAuthZoneRestriction.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // ColFullAccountName
            // 
            this.ColFullAccountName.AppearanceCell.Options.UseTextOptions = true;
            this.ColFullAccountName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.ColFullAccountName, "ColFullAccountName");
            this.ColFullAccountName.FieldName = "FullAccountName";
            this.ColFullAccountName.Name = "ColFullAccountName";
            // 
            // colSid
            // 
            this.colSid.AppearanceCell.Options.UseTextOptions = true;
            this.colSid.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colSid, "colSid");
            this.colSid.FieldName = "Sid";
            this.colSid.Name = "colSid";
            this.colSid.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetString("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items3"), resources.GetString("repositoryItemImageComboBox1.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items6"), resources.GetString("repositoryItemImageComboBox1.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items8"))))});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.imageCollection1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemButtonEdit1.Appearance.Options.UseTextOptions = true;
            this.repositoryItemButtonEdit1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.repositoryItemButtonEdit1.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.AllowFocused = false;
            this.repositoryItemMemoEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // popupMenuActions
            // 
            this.popupMenuActions.Name = "popupMenuActions";
            // 
            // panelNoProtectedAccount
            // 
            this.panelNoProtectedAccount.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panelNoProtectedAccount, "panelNoProtectedAccount");
            this.panelNoProtectedAccount.Name = "panelNoProtectedAccount";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelNoPaText, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelNoPaTitle, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelNoPaText
            // 
            this.labelNoPaText.AllowHtmlString = true;
            this.labelNoPaText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelNoPaText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelNoPaText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelNoPaText, "labelNoPaText");
            this.labelNoPaText.Name = "labelNoPaText";
            // 
            // labelNoPaTitle
            // 
            this.labelNoPaTitle.AllowHtmlString = true;
            resources.ApplyResources(this.labelNoPaTitle, "labelNoPaTitle");
            this.labelNoPaTitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelNoPaTitle.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelNoPaTitle.Name = "labelNoPaTitle";
            this.labelNoPaTitle.StyleController = this.styleControllerBold;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.buttonAddAccount, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // buttonAddAccount
            // 
            this.buttonAddAccount.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.buttonAddAccount.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("buttonAddAccount.Appearance.BackColor")));
            this.buttonAddAccount.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("buttonAddAccount.Appearance.BackColor2")));
            this.buttonAddAccount.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("buttonAddAccount.Appearance.BorderColor")));
            this.buttonAddAccount.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("buttonAddAccount.Appearance.Font")));
            this.buttonAddAccount.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("buttonAddAccount.Appearance.ForeColor")));
            this.buttonAddAccount.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("buttonAddAccount.Appearance.GradientMode")));
            this.buttonAddAccount.Appearance.Options.UseBackColor = true;
            this.buttonAddAccount.Appearance.Options.UseBorderColor = true;
            this.buttonAddAccount.Appearance.Options.UseFont = true;
            this.buttonAddAccount.Appearance.Options.UseForeColor = true;
            this.buttonAddAccount.Appearance.Options.UseTextOptions = true;
            this.buttonAddAccount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.buttonAddAccount.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.buttonAddAccount.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.buttonAddAccount.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.buttonAddAccount.Image = global::ObtaTia.UserLockLibrary.Properties.Resources.shield;
            this.buttonAddAccount.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            resources.ApplyResources(this.buttonAddAccount, "buttonAddAccount");
            this.buttonAddAccount.Name = "buttonAddAccount";
            this.buttonAddAccount.Click += new System.EventHandler(this.buttonAddAccount_Click);
            this.buttonAddAccount.Paint += new System.Windows.Forms.PaintEventHandler(this.buttonAddAccount_Paint);
            // 
            // ProtectedAccountsControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ProtectedAccountsControl.Appearance.BackColor")));
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ProtectedAccountsControl.Appearance.Font")));
            this.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ProtectedAccountsControl.Appearance.ForeColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelNoProtectedAccount);
            this.Name = "ProtectedAccountsControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ProtectedAccountsControl_Load);
            this.Controls.SetChildIndex(this.splitContainerMain1, 0);
            this.Controls.SetChildIndex(this.panelNoProtectedAccount, 0);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeViewNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeView)).EndInit();
            this.splitContainerMain2.Panel1.ResumeLayout(false);
            this.splitContainerMain2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain2)).EndInit();
            this.splitContainerMain2.ResumeLayout(false);
            this.splitContainerMain1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain1)).EndInit();
            this.splitContainerMain1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.verifyIfUnlimited)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatBoolean)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.protectedAccountsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxAccountType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionAccountType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            this.panelNoProtectedAccount.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private ObtaTia.DocumentLibrary.Controls.CustomGridControl gridControl1;
        private ObtaTia.DocumentLibrary.Controls.CustomGridView gridView1;
        private System.Windows.Forms.BindingSource protectedAccountsBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountName;
        private DevExpress.XtraGrid.Columns.GridColumn colFullName;
        private DevExpress.XtraGrid.Columns.GridColumn colCanonicalName;
        private DevExpress.XtraGrid.Columns.GridColumn colNbConcurrentLogins;
        private DevExpress.XtraGrid.Columns.GridColumn colNbConcurrentWorkstations;
        private DevExpress.XtraGrid.Columns.GridColumn colNbConcurrentTerminals;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayWelcomeMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colAllowClosePrevious;
        private DevExpress.XtraGrid.Columns.GridColumn colPopupNotification;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailNotification;
        private DevExpress.XtraGrid.Columns.GridColumn colExceptWorkstations;
        private DevExpress.XtraGrid.Columns.GridColumn colComputerCount;
        private DevExpress.XtraGrid.Columns.GridColumn colIpRangeCount;
        private DevExpress.XtraGrid.Columns.GridColumn colExceptTimeFrames;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxSessionLength;
        private DevExpress.XtraGrid.Columns.GridColumn colExpirationAction;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeCountdown;
        private DevExpress.XtraGrid.Columns.GridColumn colIisNbConcurrent;
        private DevExpress.XtraGrid.Columns.GridColumn colIisApplyWsRestrictions;
        private DevExpress.XtraGrid.Columns.GridColumn colIisApplyHoursRestrictions;
        private DevExpress.XtraGrid.Columns.GridColumn colNbConcurrentGroupLogins;
        private DevExpress.XtraGrid.Columns.GridColumn colNbConcurrentGroupWorkstations;
        private DevExpress.XtraGrid.Columns.GridColumn colNbConcurrentGroupTerminals;
        private DevExpress.XtraGrid.Columns.GridColumn colSubAuthApplyWsRestrictions;
        private DevExpress.XtraGrid.Columns.GridColumn colSubAuthDenyLogonFromAnother;
        private DevExpress.XtraGrid.Columns.GridColumn colSubAuthDenyLogonToAnother;
        private DevExpress.XtraGrid.Columns.GridColumn colSubAuthZoneRestriction;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox verifyIfUnlimited;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox formatBoolean;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraBars.PopupMenu popupMenuActions;
        private DevExpress.XtraGrid.Columns.GridColumn colRasNbConcurrent;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraGrid.Columns.GridColumn ColFullAccountName;
        private DevExpress.XtraGrid.Columns.GridColumn colSid;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTypeAccount;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxAccountType;
        private DevExpress.Utils.ImageCollection imageCollectionAccountType;
        private DevExpress.XtraGrid.Columns.GridColumn colNbConcurrentInitialAccessPoints;
        private System.Windows.Forms.Panel panelNoProtectedAccount;
        private DevExpress.XtraEditors.LabelControl labelNoPaTitle;
        private DevExpress.XtraEditors.LabelControl labelNoPaText;
        private DevExpress.XtraEditors.SimpleButton buttonAddAccount;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
