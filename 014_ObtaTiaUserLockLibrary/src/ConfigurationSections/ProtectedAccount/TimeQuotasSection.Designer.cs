namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    partial class TimeQuotasSection
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControlTimeQuotaRestrictions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEnabledTimeQuotas;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraGrid.GridControl gridControlTimeQuotas;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewQuotas;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPeriodText;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnQuota;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionTypeTextQuota;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionTypeQuota;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPeriod;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClearAllQuotas;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEditQuotas;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDeleteQuotas;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddQuotas;
        private DevExpress.XtraEditors.LabelControl memoEditNote;
        private DevExpress.XtraEditors.LabelControl labelControlInformation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNote;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.PanelControl panelGridView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeQuotasSection));
            labelControlTimeQuotaRestrictions = new DevExpress.XtraEditors.LabelControl();
            comboBoxEditEnabledTimeQuotas = new DevExpress.XtraEditors.ComboBoxEdit();
            pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            gridControlTimeQuotas = new DevExpress.XtraGrid.GridControl();
            gridViewQuotas = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumnPeriodText = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnQuota = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnSessionTypeTextQuota = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnSessionTypeQuota = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            simpleButtonClearAllQuotas = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonEditQuotas = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonDeleteQuotas = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonAddQuotas = new DevExpress.XtraEditors.SimpleButton();
            memoEditNote = new DevExpress.XtraEditors.LabelControl();
            labelControlInformation = new DevExpress.XtraEditors.LabelControl();
            tableLayoutPanelNote = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            panelGridView = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)styleControllerSection).BeginInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerMedium).BeginInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerNormal).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditEnabledTimeQuotas.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControlTimeQuotas).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewQuotas).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView4).BeginInit();
            tableLayoutPanelNote.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelGridView).BeginInit();
            panelGridView.SuspendLayout();
            SuspendLayout();
            // 
            // labelControlTimeQuotaRestrictions
            // 
            resources.ApplyResources(labelControlTimeQuotaRestrictions, "labelControlTimeQuotaRestrictions");
            labelControlTimeQuotaRestrictions.Name = "labelControlTimeQuotaRestrictions";
            // 
            // comboBoxEditEnabledTimeQuotas
            // 
            resources.ApplyResources(comboBoxEditEnabledTimeQuotas, "comboBoxEditEnabledTimeQuotas");
            comboBoxEditEnabledTimeQuotas.Name = "comboBoxEditEnabledTimeQuotas";
            comboBoxEditEnabledTimeQuotas.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditEnabledTimeQuotas.Properties.Buttons"))))});
            comboBoxEditEnabledTimeQuotas.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditEnabledTimeQuotas.Properties.Items"),
            resources.GetString("comboBoxEditEnabledTimeQuotas.Properties.Items1"),
            resources.GetString("comboBoxEditEnabledTimeQuotas.Properties.Items2")});
            comboBoxEditEnabledTimeQuotas.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            comboBoxEditEnabledTimeQuotas.SelectedIndexChanged += new System.EventHandler(OnChanged);
            // 
            // pictureEdit1
            // 
            resources.ApplyResources(pictureEdit1, "pictureEdit1");
            pictureEdit1.EditValue = Properties.Resources.info_24x24;
            pictureEdit1.Name = "pictureEdit1";
            pictureEdit1.Properties.AllowFocused = false;
            pictureEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit1.Properties.Appearance.BackColor")));
            pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEdit1.Properties.ReadOnly = true;
            // 
            // gridControlTimeQuotas
            // 
            resources.ApplyResources(gridControlTimeQuotas, "gridControlTimeQuotas");
            gridControlTimeQuotas.MainView = gridViewQuotas;
            gridControlTimeQuotas.Name = "gridControlTimeQuotas";
            gridControlTimeQuotas.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemCheckEdit2});
            gridControlTimeQuotas.TabStop = false;
            gridControlTimeQuotas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridViewQuotas,
            gridView4});
            gridControlTimeQuotas.DoubleClick += new System.EventHandler(simpleButtonEditQuotas_Click);
            gridControlTimeQuotas.KeyUp += new System.Windows.Forms.KeyEventHandler(gridControlTimeQuotas_KeyUp);
            // 
            // gridViewQuotas
            // 
            gridViewQuotas.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            gridViewQuotas.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            gridColumnPeriodText,
            gridColumnQuota,
            gridColumnSessionTypeTextQuota,
            gridColumnSessionTypeQuota,
            gridColumnPeriod});
            gridViewQuotas.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            gridViewQuotas.GridControl = gridControlTimeQuotas;
            gridViewQuotas.Name = "gridViewQuotas";
            gridViewQuotas.OptionsBehavior.Editable = false;
            gridViewQuotas.OptionsCustomization.AllowColumnMoving = false;
            gridViewQuotas.OptionsCustomization.AllowFilter = false;
            gridViewQuotas.OptionsCustomization.AllowGroup = false;
            gridViewQuotas.OptionsCustomization.AllowSort = false;
            gridViewQuotas.OptionsDetail.ShowDetailTabs = false;
            gridViewQuotas.OptionsLayout.Columns.AddNewColumns = false;
            gridViewQuotas.OptionsMenu.EnableGroupPanelMenu = false;
            gridViewQuotas.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewQuotas.OptionsSelection.MultiSelect = true;
            gridViewQuotas.OptionsSelection.UseIndicatorForSelection = false;
            gridViewQuotas.OptionsView.ColumnAutoWidth = false;
            gridViewQuotas.OptionsView.ShowDetailButtons = false;
            gridViewQuotas.OptionsView.ShowGroupPanel = false;
            gridViewQuotas.OptionsView.ShowIndicator = false;
            gridViewQuotas.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(gridViewQuotas_SelectionChanged);
            gridViewQuotas.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(gridView_CustomDrawEmptyForeground);
            // 
            // gridColumnPeriodText
            // 
            resources.ApplyResources(gridColumnPeriodText, "gridColumnPeriodText");
            gridColumnPeriodText.FieldName = "PeriodText";
            gridColumnPeriodText.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            gridColumnPeriodText.Name = "gridColumnPeriodText";
            // 
            // gridColumnQuota
            // 
            resources.ApplyResources(gridColumnQuota, "gridColumnQuota");
            gridColumnQuota.FieldName = "Quota";
            gridColumnQuota.Name = "gridColumnQuota";
            // 
            // gridColumnSessionTypeTextQuota
            // 
            resources.ApplyResources(gridColumnSessionTypeTextQuota, "gridColumnSessionTypeTextQuota");
            gridColumnSessionTypeTextQuota.FieldName = "SessionTypeText";
            gridColumnSessionTypeTextQuota.Name = "gridColumnSessionTypeTextQuota";
            // 
            // gridColumnSessionTypeQuota
            // 
            gridColumnSessionTypeQuota.FieldName = "SessionType";
            gridColumnSessionTypeQuota.Name = "gridColumnSessionTypeQuota";
            // 
            // gridColumnPeriod
            // 
            gridColumnPeriod.FieldName = "Period";
            gridColumnPeriod.Name = "gridColumnPeriod";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            // 
            // gridView4
            // 
            gridView4.GridControl = gridControlTimeQuotas;
            gridView4.Name = "gridView4";
            // 
            // simpleButtonClearAllQuotas
            // 
            resources.ApplyResources(simpleButtonClearAllQuotas, "simpleButtonClearAllQuotas");
            simpleButtonClearAllQuotas.Name = "simpleButtonClearAllQuotas";
            simpleButtonClearAllQuotas.Click += new System.EventHandler(simpleButtonClearAllQuotas_Click);
            // 
            // simpleButtonEditQuotas
            // 
            resources.ApplyResources(simpleButtonEditQuotas, "simpleButtonEditQuotas");
            simpleButtonEditQuotas.Name = "simpleButtonEditQuotas";
            simpleButtonEditQuotas.Click += new System.EventHandler(simpleButtonEditQuotas_Click);
            // 
            // simpleButtonDeleteQuotas
            // 
            resources.ApplyResources(simpleButtonDeleteQuotas, "simpleButtonDeleteQuotas");
            simpleButtonDeleteQuotas.Name = "simpleButtonDeleteQuotas";
            simpleButtonDeleteQuotas.Click += new System.EventHandler(simpleButtonDeleteQuotas_Click);
            // 
            // simpleButtonAddQuotas
            // 
            resources.ApplyResources(simpleButtonAddQuotas, "simpleButtonAddQuotas");
            simpleButtonAddQuotas.Name = "simpleButtonAddQuotas";
            simpleButtonAddQuotas.Click += new System.EventHandler(simpleButtonAddQuotas_Click);
            // 
            // memoEditNote
            // 
            memoEditNote.AllowHtmlString = true;
            resources.ApplyResources(memoEditNote, "memoEditNote");
            memoEditNote.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("memoEditNote.Appearance.ForeColor")));
            memoEditNote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            memoEditNote.Cursor = System.Windows.Forms.Cursors.Hand;
            memoEditNote.Name = "memoEditNote";
            memoEditNote.Click += new System.EventHandler(memoEditNote_Click);
            // 
            // labelControlInformation
            // 
            labelControlInformation.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlInformation.Appearance.Font")));
            resources.ApplyResources(labelControlInformation, "labelControlInformation");
            labelControlInformation.Name = "labelControlInformation";
            // 
            // tableLayoutPanelNote
            // 
            resources.ApplyResources(tableLayoutPanelNote, "tableLayoutPanelNote");
            tableLayoutPanelNote.Controls.Add(pictureEdit1, 0, 0);
            tableLayoutPanelNote.Controls.Add(memoEditNote, 1, 0);
            tableLayoutPanelNote.Name = "tableLayoutPanelNote";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(labelControlTimeQuotaRestrictions, 0, 0);
            tableLayoutPanel1.Controls.Add(comboBoxEditEnabledTimeQuotas, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gridView1
            // 
            gridView1.Name = "gridView1";
            // 
            // panelGridView
            // 
            resources.ApplyResources(panelGridView, "panelGridView");
            panelGridView.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("panelGridView.Appearance.BorderColor")));
            panelGridView.Appearance.Options.UseBorderColor = true;
            panelGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelGridView.Controls.Add(gridControlTimeQuotas);
            panelGridView.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            panelGridView.LookAndFeel.UseDefaultLookAndFeel = false;
            panelGridView.Name = "panelGridView";
            // 
            // TimeQuotasSection
            // 
            Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("TimeQuotasSection.Appearance.BackColor")));
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelGridView);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(tableLayoutPanelNote);
            Controls.Add(labelControlInformation);
            Controls.Add(simpleButtonClearAllQuotas);
            Controls.Add(simpleButtonEditQuotas);
            Controls.Add(simpleButtonDeleteQuotas);
            Controls.Add(simpleButtonAddQuotas);
            Name = "TimeQuotasSection";
            ((System.ComponentModel.ISupportInitialize)styleControllerSection).EndInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerMedium).EndInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerNormal).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditEnabledTimeQuotas.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControlTimeQuotas).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewQuotas).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView4).EndInit();
            tableLayoutPanelNote.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelGridView).EndInit();
            panelGridView.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
