/*
 * A property page that copies a ServerProperties object's logging and database settings into
 * editors in LoadProperties and writes them back in ApplyProperties. The two database passwords
 * never appear in an editor: they live in two fields, filled from the properties at load and
 * replaced only when the user confirms the database wizard. Each check box and connection-string
 * editor marks the page modified on any value change. The create-tables button writes the current
 * database choice straight into the held properties before creating tables, so LoadProperties must
 * run first to set _ServerProperties.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DatabaseHelper;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server {
  using Properties = ObtaTia.UserLockLibrary.Properties;

  public partial class ServerPropertiesLogsSection : PropertySection {
    /// <summary>
    /// Set by LoadProperties and again by ApplyProperties; the create-tables handler uses it
    /// directly.
    /// </summary>
    private ServerProperties _ServerProperties;
    /// <summary>
    /// Connection passwords kept between wizard runs and written back by ApplyProperties in place
    /// of any editor value.
    /// </summary>
    private string _Password;
    private string _ReadonlyPassword;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components;

    public ServerPropertiesLogsSection() {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    #region PropertySection Members

    public override void LoadProperties(object propertyObject) {
      _ServerProperties = (ServerProperties) propertyObject;

      checkEditLogLogonLogoff.Checked = _ServerProperties.Logs;
      checkEditDefaultDB.Checked = _ServerProperties.DefaultDatabase;
      // The default and other database options are kept as opposites; the CheckedChanged handlers
      // below keep that rule and enable the other-database editor.
      checkEditOtherDB.Checked = !_ServerProperties.DefaultDatabase;
      buttonEditOtherDB.Text = _ServerProperties.ConnectionString;
      _Password = _ServerProperties.GetDatabasePassword();
      _ReadonlyPassword = _ServerProperties.GetDatabaseReadonlyPassword();
      checkEditGreenwich.Checked = _ServerProperties.LogsGmt;

      // A null or empty read-only connection string means the option is off; ApplyProperties
      // stores string.Empty when it is unchecked, so the round trip holds.
      bool isReadOnlyNotNull = !string.IsNullOrEmpty(_ServerProperties.ReadOnlyConnectionString);

      checkEditReadOnlyConnectionString.Checked = isReadOnlyNotNull;
      buttonEditReadOnlyConnectionString.Enabled = isReadOnlyNotNull;
      buttonEditReadOnlyConnectionString.Text = _ServerProperties.ReadOnlyConnectionString;

      // A connection allowed ServerPropertiesRO but not ServerProperties gets the page with its
      // controls disabled.
      if (_ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerPropertiesRO)
          && !_ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerProperties)) {
        DisabledControls();
      }
    }

    public override void ApplyProperties(object propertyObject) {
      _ServerProperties = (ServerProperties) propertyObject;

      _ServerProperties.Logs = checkEditLogLogonLogoff.Checked;
      _ServerProperties.DefaultDatabase = checkEditDefaultDB.Checked;
      _ServerProperties.ConnectionString = buttonEditOtherDB.Text;
      _ServerProperties.DatabasePassword = _Password;
      _ServerProperties.DatabaseReadOnlyPassword = _ReadonlyPassword;
      _ServerProperties.LogsGmt = checkEditGreenwich.Checked;
      _ServerProperties.ReadOnlyConnectionString = checkEditReadOnlyConnectionString.Checked
                                                     ? buttonEditReadOnlyConnectionString.Text
                                                     : string.Empty;
    }

    #endregion

    /// <summary>
    /// Setting the other box raises its CheckedChanged, which writes this box's current value back,
    /// so the pair settles on opposite values.
    /// </summary>
    private void checkEditDefaultDB_CheckedChanged(object sender, EventArgs e) {
      checkEditOtherDB.Checked = !checkEditDefaultDB.Checked;
      buttonEditOtherDB.Enabled = !checkEditDefaultDB.Checked;
    }

    private void checkEditOtherDB_CheckedChanged(object sender, EventArgs e) {
      checkEditDefaultDB.Checked = !checkEditOtherDB.Checked;
      buttonEditOtherDB.Enabled = checkEditOtherDB.Checked;
    }

    /// <summary>
    /// Wired to buttonEditOtherDB and works on the sender's text; the wizard starts from the
    /// current connection string and password.
    /// </summary>
    private void buttonEditDB_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
      ButtonEdit target = sender as ButtonEdit;
      DatabaseWizard wizard =
        new DatabaseWizard(DatabaseWizard.PersonalizedModeEnum.SelectServer);

      wizard.Password = _Password;
    	wizard.ConnectionString = target.Text;
      // Anything but OK leaves both the connection string and the stored password unchanged.
      if (wizard.Open(target.Text, "System.Data.Odbc") != DialogResult.OK) return;
      target.Text = wizard.ConnectionString;
      _Password = wizard.Password;
    }
    
    private void buttonEditReadOnlyConnectionString_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      ButtonEdit target = sender as ButtonEdit;
      var wizard =
        new DatabaseWizard(DatabaseWizard.PersonalizedModeEnum.SelectServer);

      wizard.Password = _ReadonlyPassword;
    	wizard.ConnectionString = target.Text;
      // Same flow as the other-database wizard, but it only touches the read-only password field.
      if (wizard.Open(target.Text, "System.Data.Odbc") != DialogResult.OK) return;
      target.Text = wizard.ConnectionString;
			_ReadonlyPassword = wizard.Password;
    }

    private void checkEdit_EditValueChanged(object sender, EventArgs e) {
      IsModified = true;
    }

    private void simpleButtonCreateTables_Click(object sender, EventArgs e) {
      var result = XtraMessageBox.Show(string.Format("{0} \r\n {1}",Properties.Resources.CreateDatabaseTable1,Properties.Resources.CreateDatabaseTable2), Global.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

      // On Yes, the unapplied database choice, connection string and password are pushed into the
      // properties before CreateTable, and the connection's last message is shown in the read-only
      // text box.
      if(result == DialogResult.Yes)
      {
        _ServerProperties.DefaultDatabase = checkEditDefaultDB.Checked;
        _ServerProperties.ConnectionString = buttonEditOtherDB.Text;
        _ServerProperties.DatabasePassword = _Password;
        _ServerProperties.CreateTable();
        textEditCreateTable.Text = _ServerProperties.UserLockServer.Connection.LastMessage;
      }
    }

    /// <summary>
    /// The read-only connection editor is usable only while its option is checked.
    /// </summary>
    private void checkEditReadOnlyConnectionString_CheckedChanged(object sender, EventArgs e) {
      buttonEditReadOnlyConnectionString.Enabled = checkEditReadOnlyConnectionString.Checked;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
