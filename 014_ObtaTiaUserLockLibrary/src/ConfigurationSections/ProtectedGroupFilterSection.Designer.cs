namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    partial class ProtectedGroupFilterSection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProtectedGroupFilterSection));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings4 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings6 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.tableLayoutPanelOu = new System.Windows.Forms.TableLayoutPanel();
            this.simpleButtonBrowseOU = new DevExpress.XtraEditors.SimpleButton();
            this.SelectedOU = new ObtaTia.ConfigurationItems.CheckValueConfig();
            this.tableLayoutPanelGroup = new System.Windows.Forms.TableLayoutPanel();
            this.SelectedGroup = new ObtaTia.ConfigurationItems.CheckValueConfig();
            this.simpleButtonBrowseGroup = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanelProtected = new System.Windows.Forms.TableLayoutPanel();
            this.GroupProtectedEx = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ServerName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.GroupFilterMode = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.pictureEditNote = new DevExpress.XtraEditors.PictureEdit();
            this.memoEditNote = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            this.tableLayoutPanelOu.SuspendLayout();
            this.tableLayoutPanelGroup.SuspendLayout();
            this.tableLayoutPanelProtected.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupProtectedEx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupFilterMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNote.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelOu
            // 
            resources.ApplyResources(this.tableLayoutPanelOu, "tableLayoutPanelOu");
            this.tableLayoutPanelOu.Controls.Add(this.simpleButtonBrowseOU, 1, 0);
            this.tableLayoutPanelOu.Controls.Add(this.SelectedOU, 0, 0);
            this.tableLayoutPanelOu.Name = "tableLayoutPanelOu";
            // 
            // simpleButtonBrowseOU
            // 
            resources.ApplyResources(this.simpleButtonBrowseOU, "simpleButtonBrowseOU");
            this.simpleButtonBrowseOU.Name = "simpleButtonBrowseOU";
            this.simpleButtonBrowseOU.Click += new System.EventHandler(this.simpleButtonBrowseOU_Click);
            // 
            // SelectedOU
            // 
            resources.ApplyResources(this.SelectedOU, "SelectedOU");
            this.SelectedOU.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SelectedOU.Appearance.BackColor")));
            this.SelectedOU.Appearance.Options.UseBackColor = true;
            this.SelectedOU.BrowseButton = false;
            this.SelectedOU.CheckBox = false;
            this.SelectedOU.Checked = true;
            this.SelectedOU.ComboBox = true;
            this.SelectedOU.MultiLine = false;
            this.SelectedOU.Name = "SelectedOU";
            this.SelectedOU.ParentDisplayName = null;
            this.SelectedOU.ReceiveNotifications = false;
            this.SelectedOU.SendNotifications = false;
            this.SelectedOU.TextValue = "";
            this.SelectedOU.UseInternalValue = false;
            this.SelectedOU.ValueType = System.TypeCode.String;
            this.SelectedOU.Load += new System.EventHandler(this.checkValueConfig1_Load);
            // 
            // tableLayoutPanelGroup
            // 
            resources.ApplyResources(this.tableLayoutPanelGroup, "tableLayoutPanelGroup");
            this.tableLayoutPanelGroup.Controls.Add(this.SelectedGroup, 0, 0);
            this.tableLayoutPanelGroup.Controls.Add(this.simpleButtonBrowseGroup, 1, 0);
            this.tableLayoutPanelGroup.Name = "tableLayoutPanelGroup";
            // 
            // SelectedGroup
            // 
            resources.ApplyResources(this.SelectedGroup, "SelectedGroup");
            this.SelectedGroup.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SelectedGroup.Appearance.BackColor")));
            this.SelectedGroup.Appearance.Options.UseBackColor = true;
            this.SelectedGroup.BrowseButton = false;
            this.SelectedGroup.CheckBox = false;
            this.SelectedGroup.Checked = true;
            this.SelectedGroup.ComboBox = true;
            this.SelectedGroup.MultiLine = false;
            this.SelectedGroup.Name = "SelectedGroup";
            this.SelectedGroup.ParentDisplayName = null;
            this.SelectedGroup.ReceiveNotifications = false;
            this.SelectedGroup.SendNotifications = false;
            this.SelectedGroup.TextValue = "";
            this.SelectedGroup.UseInternalValue = false;
            this.SelectedGroup.ValueType = System.TypeCode.String;
            // 
            // simpleButtonBrowseGroup
            // 
            resources.ApplyResources(this.simpleButtonBrowseGroup, "simpleButtonBrowseGroup");
            this.simpleButtonBrowseGroup.Name = "simpleButtonBrowseGroup";
            this.simpleButtonBrowseGroup.Click += new System.EventHandler(this.simpleButtonBrowseGroup_Click);
            // 
            // tableLayoutPanelProtected
            // 
            resources.ApplyResources(this.tableLayoutPanelProtected, "tableLayoutPanelProtected");
            this.tableLayoutPanelProtected.Controls.Add(this.GroupProtectedEx, 0, 0);
            this.tableLayoutPanelProtected.Controls.Add(this.ServerName, 1, 0);
            this.tableLayoutPanelProtected.Name = "tableLayoutPanelProtected";
            // 
            // GroupProtectedEx
            // 
            resources.ApplyResources(this.GroupProtectedEx, "GroupProtectedEx");
            this.GroupProtectedEx.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("GroupProtectedEx.Appearance.BackColor")));
            this.GroupProtectedEx.Appearance.Options.UseBackColor = true;
            this.GroupProtectedEx.CheckBox = false;
            this.GroupProtectedEx.Checked = true;
            this.GroupProtectedEx.ComboBox = true;
            this.GroupProtectedEx.ComboBoxItemsSorted = false;
            this.GroupProtectedEx.ComboBoxSubstringChar = "\\";
            this.GroupProtectedEx.ComboBoxSubstringItems = false;
            this.GroupProtectedEx.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.GroupProtectedEx.DatabaseConfiguration = databaseConnectionSettings1;
            this.GroupProtectedEx.DisplayMember = null;
            this.GroupProtectedEx.IdValue = null;
            this.GroupProtectedEx.Name = "GroupProtectedEx";
            this.GroupProtectedEx.ParentDisplayName = null;
            this.GroupProtectedEx.Query = null;
            this.GroupProtectedEx.ReceiveNotifications = true;
            this.GroupProtectedEx.SelectedIndex = -1;
            this.GroupProtectedEx.SelectedText = "";
            this.GroupProtectedEx.SendNotifications = true;
            this.GroupProtectedEx.TextEditDisabled = true;
            this.GroupProtectedEx.UseInternalValue = false;
            this.GroupProtectedEx.OnChanged += new System.EventHandler(this.GroupProtected_OnChanged);
            // 
            // ServerName
            // 
            resources.ApplyResources(this.ServerName, "ServerName");
            this.ServerName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerName.Appearance.BackColor")));
            this.ServerName.Appearance.Options.UseBackColor = true;
            this.ServerName.CheckBox = false;
            this.ServerName.Checked = true;
            this.ServerName.ComboBox = true;
            this.ServerName.ComboBoxItemsSorted = false;
            this.ServerName.ComboBoxSubstringChar = "\\";
            this.ServerName.ComboBoxSubstringItems = false;
            this.ServerName.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings4.ConnectionString = null;
            databaseConnectionSettings4.DatabaseProvider = null;
            this.ServerName.DatabaseConfiguration = databaseConnectionSettings4;
            this.ServerName.DisplayMember = null;
            this.ServerName.IdValue = null;
            this.ServerName.Name = "ServerName";
            this.ServerName.ParentDisplayName = null;
            this.ServerName.Query = null;
            this.ServerName.ReceiveNotifications = true;
            this.ServerName.SelectedIndex = -1;
            this.ServerName.SelectedText = "";
            this.ServerName.SendNotifications = true;
            this.ServerName.TextEditDisabled = true;
            this.ServerName.UseInternalValue = false;
            this.ServerName.OnChanged += new System.EventHandler(this.ServerName_OnChanged);
            // 
            // GroupFilterMode
            // 
            this.GroupFilterMode.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("GroupFilterMode.Appearance.BackColor")));
            this.GroupFilterMode.Appearance.Options.UseBackColor = true;
            this.GroupFilterMode.CheckBox = false;
            resources.ApplyResources(this.GroupFilterMode, "GroupFilterMode");
            this.GroupFilterMode.Checked = true;
            this.GroupFilterMode.ComboBox = true;
            this.GroupFilterMode.ComboBoxItems.AddRange(new object[] {
            resources.GetString("GroupFilterMode.ComboBoxItems"),
            resources.GetString("GroupFilterMode.ComboBoxItems1"),
            resources.GetString("GroupFilterMode.ComboBoxItems2"),
            resources.GetString("GroupFilterMode.ComboBoxItems3"),
            resources.GetString("GroupFilterMode.ComboBoxItems4")});
            this.GroupFilterMode.ComboBoxItemsSorted = false;
            this.GroupFilterMode.ComboBoxSubstringChar = "\\";
            this.GroupFilterMode.ComboBoxSubstringItems = false;
            this.GroupFilterMode.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings6.ConnectionString = null;
            databaseConnectionSettings6.DatabaseProvider = null;
            this.GroupFilterMode.DatabaseConfiguration = databaseConnectionSettings6;
            this.GroupFilterMode.DisplayMember = null;
            this.GroupFilterMode.IdValue = null;
            this.GroupFilterMode.Name = "GroupFilterMode";
            this.GroupFilterMode.ParentDisplayName = null;
            this.GroupFilterMode.Query = null;
            this.GroupFilterMode.ReceiveNotifications = false;
            this.GroupFilterMode.SelectedIndex = 0;
            this.GroupFilterMode.SelectedText = "None";
            this.GroupFilterMode.SendNotifications = false;
            this.GroupFilterMode.TextEditDisabled = true;
            this.GroupFilterMode.UseInternalValue = false;
            this.GroupFilterMode.OnChanged += new System.EventHandler(this.GroupFilterMode_OnChanged);
            // 
            // pictureEditNote
            // 
            resources.ApplyResources(this.pictureEditNote, "pictureEditNote");
            this.pictureEditNote.Name = "pictureEditNote";
            this.pictureEditNote.Properties.AllowFocused = false;
            this.pictureEditNote.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditNote.Properties.Appearance.BackColor")));
            this.pictureEditNote.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditNote.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditNote.Properties.ReadOnly = true;
            // 
            // memoEditNote
            // 
            resources.ApplyResources(this.memoEditNote, "memoEditNote");
            this.memoEditNote.Name = "memoEditNote";
            this.memoEditNote.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEditNote.Properties.Appearance.BackColor")));
            this.memoEditNote.Properties.Appearance.Options.UseBackColor = true;
            this.memoEditNote.Properties.AppearanceReadOnly.Font = ((System.Drawing.Font)(resources.GetObject("memoEditNote.Properties.AppearanceReadOnly.Font")));
            this.memoEditNote.Properties.AppearanceReadOnly.ForeColor = ((System.Drawing.Color)(resources.GetObject("memoEditNote.Properties.AppearanceReadOnly.ForeColor")));
            this.memoEditNote.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.memoEditNote.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.memoEditNote.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoEditNote.Properties.ReadOnly = true;
            this.memoEditNote.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEditNote.TabStop = false;
            this.memoEditNote.UseOptimizedRendering = true;
            // 
            // ProtectedGroupFilterSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ProtectedGroupFilterSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelOu);
            this.Controls.Add(this.tableLayoutPanelGroup);
            this.Controls.Add(this.tableLayoutPanelProtected);
            this.Controls.Add(this.GroupFilterMode);
            this.Controls.Add(this.pictureEditNote);
            this.Controls.Add(this.memoEditNote);
            this.Name = "ProtectedGroupFilterSection";
            this.ReceiveNotifications = true;
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.tableLayoutPanelOu.ResumeLayout(false);
            this.tableLayoutPanelGroup.ResumeLayout(false);
            this.tableLayoutPanelProtected.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupProtectedEx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupFilterMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNote.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ObtaTia.ConfigurationItems.CheckComboConfig ServerName;
        private ObtaTia.ConfigurationItems.CheckComboConfig GroupProtectedEx;
        private DevExpress.XtraEditors.PictureEdit pictureEditNote;
        private DevExpress.XtraEditors.MemoEdit memoEditNote;
        private ObtaTia.ConfigurationItems.CheckValueConfig SelectedGroup;
        private ObtaTia.ConfigurationItems.CheckValueConfig SelectedOU;
        private ObtaTia.ConfigurationItems.CheckComboConfig GroupFilterMode;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBrowseGroup;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBrowseOU;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProtected;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOu;
    }
}
