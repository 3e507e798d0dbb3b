/*
 * Lets the user edit header and footer logo file paths and a header text, and stores all three as
 * strings under this section's XML node. If the XML gives an empty value, the value is read from
 * fixed registry entries instead. The browse buttons open a file dialog, and each check box
 * disables its matching editor while it is checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentConfigurations.Properties;

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
  [ToolboxItem(false)]
  public partial class CustomizeLogoReportsSection : ConfigurationSection
  {
    public CustomizeLogoReportsSection()
    {
      InitializeComponent();
    }

    void PathHeaderLogo_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      PathHeaderLogo.Text = ChooseLogo(PathHeaderLogo.Text);
    }

    void PathFooterLogo_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      PathFooterLogo.Text = ChooseLogo(PathFooterLogo.Text);
    }

    /// <summary>
    /// Returns the chosen file path, or the current text unchanged if the dialog is cancelled, so
    /// cancelling never clears an existing path. The dialog accepts only a file and folder that
    /// exist.
    /// </summary>
    string ChooseLogo(string current)
    {
      OpenFileDialog ofdMain = new OpenFileDialog();
      ofdMain.Title = Resources.ChooseAPicture;
      ofdMain.Filter = Resources.CustomizeLogoFilter;
      ofdMain.CheckPathExists = true;
      ofdMain.CheckFileExists = true;
      if (ofdMain.ShowDialog() == DialogResult.OK)
        return ofdMain.FileName;
      else
        return current;
    }

    public override void LoadConfig(XmlNode xmlConfiguration)
    {
      base.LoadConfig(xmlConfiguration);
      XmlNode xmlMyNode = base.GetMyNode(xmlConfiguration);
      PathHeaderLogo.Text = XmlDataHelper.ReadString(xmlMyNode, "PathHeaderLogo", string.Empty);
      PathFooterLogo.Text = XmlDataHelper.ReadString(xmlMyNode, "PathFooterLogo", string.Empty);
      PathHeaderText.Text = XmlDataHelper.ReadString(xmlMyNode, "PathHeaderText", string.Empty);

      //Take care of the legacy style
      if (string.IsNullOrEmpty(PathHeaderLogo.Text))
        PathHeaderLogo.Text = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\VB and VBA Program Settings\EventReport\ParamLogo", "GrandLogo", "");
      
      // A non-empty XML value always takes priority over the registry. Registry.GetValue returns
      // null when the key itself is missing.
      if (string.IsNullOrEmpty(PathFooterLogo.Text))
        PathFooterLogo.Text = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\VB and VBA Program Settings\EventReport\ParamLogo", "PetitLogo", "");

      if (string.IsNullOrEmpty(PathHeaderText.Text))
        PathHeaderText.Text = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\VB and VBA Program Settings\EventReport\ParamLogo", "Slogan", "");
    }

    public override void SaveConfig(XmlNode xmlConfiguration)
    {
      base.SaveConfig(xmlConfiguration);
      XmlNode xmlMyNode = base.GetCreateMyNode(xmlConfiguration);
      // This writes whatever is in the editors, including any registry values filled in at load.
      // After one save, the XML holds those values on its own.
      XmlDataHelper.WriteString(xmlMyNode, "PathHeaderLogo", PathHeaderLogo.Text);
      XmlDataHelper.WriteString(xmlMyNode, "PathFooterLogo", PathFooterLogo.Text);
      XmlDataHelper.WriteString(xmlMyNode, "PathHeaderText", PathHeaderText.Text);
    }

    void m_NoHeaderLogo_OnChanged(object sender, EventArgs e)
    {
      // Checking the box only disables the editor. The path text stays and is still saved.
      PathHeaderLogo.Enabled = !NoHeaderLogo.Checked;
    }

    void m_NoFooterLogo_OnChanged(object sender, EventArgs e)
    {
      PathFooterLogo.Enabled = !NoFooterLogo.Checked;
    }
    void m_NoHeaderText_OnChanged(object sender, EventArgs e)
    {
      PathHeaderText.Enabled = !NoHeaderText.Checked;
    }

    void CustomizeLogoReportsSection_Load(object sender, EventArgs e)
    {
      // The handlers run only when a box changes, so Load calls each one once to match the editors
      // to the starting check states.
      m_NoHeaderLogo_OnChanged(sender, e);
      m_NoFooterLogo_OnChanged(sender, e);
      m_NoHeaderText_OnChanged(sender, e);
    }
  }
}
