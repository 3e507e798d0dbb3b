using ObtaTia.DocumentLibrary.DatabaseHelper;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server {
  using Properties = ObtaTia.UserLockLibrary.Properties;

  public partial class ServerPropertiesLogsSection {
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof (ServerPropertiesLogsSection));
      this.checkEditLogLogonLogoff = new DevExpress.XtraEditors.CheckEdit();
      this.groupControlDatabaseConfiguration = new DevExpress.XtraEditors.GroupControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.textEditCreateTable = new DevExpress.XtraEditors.TextEdit();
      this.simpleButtonCreateTables = new DevExpress.XtraEditors.SimpleButton();
      this.checkEditReadOnlyConnectionString = new DevExpress.XtraEditors.CheckEdit();
      this.checkEditGreenwich = new DevExpress.XtraEditors.CheckEdit();
      this.buttonEditReadOnlyConnectionString = new DevExpress.XtraEditors.ButtonEdit();
      this.buttonEditOtherDB = new DevExpress.XtraEditors.ButtonEdit();
      this.checkEditOtherDB = new DevExpress.XtraEditors.CheckEdit();
      this.checkEditDefaultDB = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize) (this.styleControllerSection)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.styleControllerMedium)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.styleControllerTitle)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.styleControllerNormal)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.checkEditLogLogonLogoff.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.groupControlDatabaseConfiguration)).BeginInit();
      this.groupControlDatabaseConfiguration.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) (this.textEditCreateTable.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.checkEditReadOnlyConnectionString.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.checkEditGreenwich.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.buttonEditReadOnlyConnectionString.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.buttonEditOtherDB.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.checkEditOtherDB.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.checkEditDefaultDB.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // checkEditLogLogonLogoff
      // 
      resources.ApplyResources(this.checkEditLogLogonLogoff, "checkEditLogLogonLogoff");
      this.checkEditLogLogonLogoff.Name = "checkEditLogLogonLogoff";
      this.checkEditLogLogonLogoff.Properties.Caption = resources.GetString("checkEditLogLogonLogoff.Properties.Caption");
      this.checkEditLogLogonLogoff.EditValueChanged += new System.EventHandler(this.checkEdit_EditValueChanged);
      // 
      // groupControlDatabaseConfiguration
      // 
      resources.ApplyResources(this.groupControlDatabaseConfiguration, "groupControlDatabaseConfiguration");
      this.groupControlDatabaseConfiguration.Controls.Add(this.labelControl1);
      this.groupControlDatabaseConfiguration.Controls.Add(this.textEditCreateTable);
      this.groupControlDatabaseConfiguration.Controls.Add(this.simpleButtonCreateTables);
      this.groupControlDatabaseConfiguration.Controls.Add(this.checkEditReadOnlyConnectionString);
      this.groupControlDatabaseConfiguration.Controls.Add(this.checkEditGreenwich);
      this.groupControlDatabaseConfiguration.Controls.Add(this.buttonEditReadOnlyConnectionString);
      this.groupControlDatabaseConfiguration.Controls.Add(this.buttonEditOtherDB);
      this.groupControlDatabaseConfiguration.Controls.Add(this.checkEditOtherDB);
      this.groupControlDatabaseConfiguration.Controls.Add(this.checkEditDefaultDB);
      this.groupControlDatabaseConfiguration.Name = "groupControlDatabaseConfiguration";
      // 
      // labelControl1
      // 
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("labelControl1.Appearance.Font")));
      this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.labelControl1.Name = "labelControl1";
      // 
      // textEditCreateTable
      // 
      resources.ApplyResources(this.textEditCreateTable, "textEditCreateTable");
      this.textEditCreateTable.Name = "textEditCreateTable";
      this.textEditCreateTable.Properties.ReadOnly = true;
      this.textEditCreateTable.TabStop = false;
      // 
      // simpleButtonCreateTables
      // 
      resources.ApplyResources(this.simpleButtonCreateTables, "simpleButtonCreateTables");
      this.simpleButtonCreateTables.Name = "simpleButtonCreateTables";
      this.simpleButtonCreateTables.Click += new System.EventHandler(this.simpleButtonCreateTables_Click);
      // 
      // checkEditReadOnlyConnectionString
      // 
      resources.ApplyResources(this.checkEditReadOnlyConnectionString, "checkEditReadOnlyConnectionString");
      this.checkEditReadOnlyConnectionString.Name = "checkEditReadOnlyConnectionString";
      this.checkEditReadOnlyConnectionString.Properties.Caption = resources.GetString("checkEditReadOnlyConnectionString.Properties.Caption");
      this.checkEditReadOnlyConnectionString.CheckedChanged += new System.EventHandler(this.checkEditReadOnlyConnectionString_CheckedChanged);
      this.checkEditReadOnlyConnectionString.EditValueChanged += new System.EventHandler(this.checkEdit_EditValueChanged);
      // 
      // checkEditGreenwich
      // 
      resources.ApplyResources(this.checkEditGreenwich, "checkEditGreenwich");
      this.checkEditGreenwich.Name = "checkEditGreenwich";
      this.checkEditGreenwich.Properties.Caption = resources.GetString("checkEditGreenwich.Properties.Caption");
      this.checkEditGreenwich.EditValueChanged += new System.EventHandler(this.checkEdit_EditValueChanged);
      // 
      // buttonEditReadOnlyConnectionString
      // 
      resources.ApplyResources(this.buttonEditReadOnlyConnectionString, "buttonEditReadOnlyConnectionString");
      this.buttonEditReadOnlyConnectionString.Name = "buttonEditReadOnlyConnectionString";
      this.buttonEditReadOnlyConnectionString.Properties.Buttons.AddRange(new[] {
																				   new DevExpress.XtraEditors.Controls.EditorButton()
																				 });
      this.buttonEditReadOnlyConnectionString.ButtonClick +=
        new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditReadOnlyConnectionString_ButtonClick);
      this.buttonEditReadOnlyConnectionString.EditValueChanged += new System.EventHandler(this.checkEdit_EditValueChanged);
      // 
      // buttonEditOtherDB
      // 
      resources.ApplyResources(this.buttonEditOtherDB, "buttonEditOtherDB");
      this.buttonEditOtherDB.Name = "buttonEditOtherDB";
      this.buttonEditOtherDB.Properties.Buttons.AddRange(new[] {
																 new DevExpress.XtraEditors.Controls.EditorButton()
															   });
      this.buttonEditOtherDB.ButtonClick +=
        new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditDB_ButtonClick);
      this.buttonEditOtherDB.EditValueChanged += new System.EventHandler(this.checkEdit_EditValueChanged);
      // 
      // checkEditOtherDB
      // 
      resources.ApplyResources(this.checkEditOtherDB, "checkEditOtherDB");
      this.checkEditOtherDB.Name = "checkEditOtherDB";
      this.checkEditOtherDB.Properties.Caption = resources.GetString("checkEditOtherDB.Properties.Caption");
      this.checkEditOtherDB.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.checkEditOtherDB.Properties.RadioGroupIndex = 1;
      this.checkEditOtherDB.TabStop = false;
      this.checkEditOtherDB.CheckedChanged += new System.EventHandler(this.checkEditOtherDB_CheckedChanged);
      this.checkEditOtherDB.EditValueChanged += new System.EventHandler(this.checkEdit_EditValueChanged);
      // 
      // checkEditDefaultDB
      // 
      resources.ApplyResources(this.checkEditDefaultDB, "checkEditDefaultDB");
      this.checkEditDefaultDB.Name = "checkEditDefaultDB";
      this.checkEditDefaultDB.Properties.Caption = resources.GetString("checkEditDefaultDB.Properties.Caption");
      this.checkEditDefaultDB.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.checkEditDefaultDB.Properties.RadioGroupIndex = 0;
      this.checkEditDefaultDB.CheckedChanged += new System.EventHandler(this.checkEditDefaultDB_CheckedChanged);
      this.checkEditDefaultDB.EditValueChanged += new System.EventHandler(this.checkEdit_EditValueChanged);
      // 
      // ServerPropertiesLogsSection
      // 
      this.Appearance.BackColor = ((System.Drawing.Color) (resources.GetObject("ServerPropertiesLogsSection.Appearance.BackColor")));
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupControlDatabaseConfiguration);
      this.Controls.Add(this.checkEditLogLogonLogoff);
      this.Name = "ServerPropertiesLogsSection";
      ((System.ComponentModel.ISupportInitialize) (this.styleControllerSection)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.styleControllerMedium)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.styleControllerTitle)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.styleControllerNormal)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.checkEditLogLogonLogoff.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.groupControlDatabaseConfiguration)).EndInit();
      this.groupControlDatabaseConfiguration.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) (this.textEditCreateTable.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.checkEditReadOnlyConnectionString.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.checkEditGreenwich.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.buttonEditReadOnlyConnectionString.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.buttonEditOtherDB.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.checkEditOtherDB.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.checkEditDefaultDB.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #region Fields

    private DevExpress.XtraEditors.CheckEdit checkEditLogLogonLogoff;
    private DevExpress.XtraEditors.GroupControl groupControlDatabaseConfiguration;
    private DevExpress.XtraEditors.CheckEdit checkEditDefaultDB;
    private DevExpress.XtraEditors.CheckEdit checkEditOtherDB;
    private DevExpress.XtraEditors.ButtonEdit buttonEditOtherDB;
    private DevExpress.XtraEditors.CheckEdit checkEditGreenwich;

    private DevExpress.XtraEditors.SimpleButton simpleButtonCreateTables;
    private DevExpress.XtraEditors.TextEdit textEditCreateTable;
    private DevExpress.XtraEditors.CheckEdit checkEditReadOnlyConnectionString;
    private DevExpress.XtraEditors.ButtonEdit buttonEditReadOnlyConnectionString;
    private DevExpress.XtraEditors.LabelControl labelControl1;

    #endregion
  }
}
