using System;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary.ConfigurationControls;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
  /// <summary>
  /// Email setting general section
  /// </summary>
  public partial class EmailSettingGeneralSection : PropertySection
  {
    // Hold reference to the section control
    private ServerProperties serverProperties = null;

    /// <summary>
    /// Construtor
    /// </summary>
    public EmailSettingGeneralSection()
    {
      InitializeComponent();
      
      labelControlResult.Text = string.Empty;
    }

    /// <summary>
    /// Load properties
    /// </summary>
    /// <param name="propertyObject">Property object</param>
    public override void LoadProperties(object propertyObject)
    {
      // The properties object is kept so the test button can write into it and reuse it later.
      serverProperties = (ServerProperties)propertyObject;
      textEditFrom.Text = serverProperties.SmtpFrom;
      textEditSMTPServer.Text = serverProperties.SmtpServer;
      textEditPort.Text = serverProperties.SmtpPort.ToString();
      textEditUserName.Text = serverProperties.SmtpAccount;
      textEditPassword.Text = serverProperties.SmtpPassword;
      // The combo index is the enum value cast to int, so each enum value must map to an item in
      // the same position.
      comboBoxEditAuthentication.SelectedIndex = (int)serverProperties.SmtpAuthentication;
      checkEditUseSSL.Checked = serverProperties.SmtpUseSSL;

      UpdateSection();

      // A connection that holds admin-modify rights but lacks full server-modify rights sees these
      // settings read-only.
      if (serverProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerPropertiesRO)
        && !serverProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerProperties))
      {
        DisabledControls();
      }
    }

    private void ApplyProperties()
    {
      serverProperties.SmtpFrom = textEditFrom.Text;
      serverProperties.SmtpServer = textEditSMTPServer.Text;
      // Port text that is not a whole number, such as an empty port field, is not applied and the
      // stored port is kept.
      int port;
      if (int.TryParse(textEditPort.Text, out port))
      {
        serverProperties.SmtpPort = port;
      }
      serverProperties.SmtpAccount = textEditUserName.Text;
      serverProperties.SmtpPassword = textEditPassword.Text;
      serverProperties.SmtpAuthentication = (SmtpAuthentication)comboBoxEditAuthentication.SelectedIndex;
      serverProperties.SmtpUseSSL = checkEditUseSSL.Checked;
    }

    /// <summary>
    /// Apply properties
    /// </summary>
    /// <param name="propertyObject">Property object</param>
    public override void ApplyProperties(object propertyObject)
    {
      serverProperties = (ServerProperties)propertyObject;

      ApplyProperties();
    }

    /// <summary>
    /// Value changed - make section dirty
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void textEdit_EditValueChanged(object sender, EventArgs e)
    {
      IsModified = true;
    }

    /// <summary>
    /// Value changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonEditTest_EditValueChanged(object sender, EventArgs e)
    {
      // The test button is only enabled once the typed address is non-empty and contains an "@",
      // and the old result is cleared whenever it is not.
      if (!String.IsNullOrEmpty(buttonEditTest.Text) && buttonEditTest.Text.Contains("@"))
      {
        buttonEditTest.Properties.Buttons[0].Enabled = true;
      }
      else
      {
        buttonEditTest.Properties.Buttons[0].Enabled = false;
        labelControlResult.Text = string.Empty;
      }
    }

    /// <summary>
    /// Button click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonEditTest_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      labelControlResult.Text = string.Empty;
      // Pumps pending messages so the cleared result label repaints before the blocking SMTP test
      // call starts.
      Application.DoEvents();

      // The test is sent with what is on screen, so the shared properties object is overwritten
      // with unsaved edits before the test runs.
      ApplyProperties();
      bool isPass;
      string result = serverProperties.GetSmtpTest(buttonEditTest.Text, out isPass);

      labelControlResult.ForeColor = isPass ? System.Drawing.Color.Green : System.Drawing.Color.Red;
      labelControlResult.Text = result;
    }

    /// <summary>
    /// Update sectionn
    /// </summary>
    private void UpdateSection()
    {
      // Index 2 is the entry that needs an account, so the combo item order must stay in step with
      // the SmtpAuthentication enum values.
      bool isAuthentication = comboBoxEditAuthentication.SelectedIndex == 2;
      textEditUserName.Enabled = isAuthentication;
      textEditPassword.Enabled = isAuthentication;
    }

    /// <summary>
    /// Selected idex changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void comboBoxEditAuthentication_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateSection();
      IsModified = true;
    }

    /// <summary>
    /// Check value changed
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event Ars</param>
    private void checkEditUseSSL_CheckedChanged(object sender, EventArgs e)
    {
      IsModified = true;
    }
  }
}
