/*
 * Shows read-only server details: server type, protected zones and service version. LoadProperties
 * fills three labels from a ServerProperties object, turning the ServerMode into localized text
 * and joining the protected zones. When the section loads, it clears its parent's padding and
 * hooks the caption drawing of the NavBarControl three parents up. For the group named
 * "Information", that hook removes the button, image and caption text, so the caption area covers
 * the whole group.
 */
using System;
using System.Dynamic;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.UserLockLibrary.Properties;
using System.Drawing;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
  /// <summary>
  /// Server info section
  /// </summary>
  public partial class InformationSection : PropertySection
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public InformationSection()
    {
      InitializeComponent();

      Load += InformationSection_Load;
    }

    /// <summary>
    /// Runs on Load rather than in the constructor, because a newly built control has no Parent
    /// chain yet.
    /// </summary>
    void InformationSection_Load(object sender, EventArgs e)
    {
      // Get parent NavBarControl for callback to change appearance of caption
      var navbar = Parent.Parent.Parent as NavBarControl;

      Parent.Padding = new System.Windows.Forms.Padding(0);
      navbar.CustomDrawGroupCaption += navbar_CustomDrawGroupCaption;
    }

    /// <summary>
    /// The navbar raises this for every group caption it draws, so only the matching group is
    /// altered.
    /// </summary>
    void navbar_CustomDrawGroupCaption(object sender, CustomDrawNavBarElementEventArgs e)
    {
      var info = e.ObjectInfo as NavGroupInfoArgs;
      if (info.Group.Name == "Information")
      {
        // reset size and location       
        info.ButtonBounds = Rectangle.Empty;
        info.ImageBounds = Rectangle.Empty;
        e.Caption = string.Empty;

        // Caption takes the whole group bounds
        Rectangle bounds = info.Bounds;
        info.CaptionClientBounds = bounds;
      }
    }

    /// <summary>
    /// Load properties
    /// </summary>
    /// <param name="propertyObject">Property object</param>
    public override void LoadProperties(object propertyObject)
    {
      ServerProperties serverProperties = (ServerProperties)propertyObject;

      // Any ServerMode other than Backup, Primary or StandaloneTS falls to the default case and
      // shows Resources.Invalid.
      labelServerTypeText.Text = GetServerTypeText(serverProperties.ServerType);
      labelProtectedZoneText.Text = GetProtectedZoneText(serverProperties.ProtectedZone);
      labelServiceVersionText.Text = serverProperties.ServiceVersion;
    }

    private string GetServerTypeText(ServerMode serverMode)
    {
      switch (serverMode)
      {
        case ServerMode.Backup:
          return Resources.Backup;
        case ServerMode.Primary:
          return Resources.Primary;
        case ServerMode.StandaloneTS:
          return Resources.StandaloneTS;
        default:
          return Resources.Invalid;
      }
    }

    private string GetProtectedZoneText(string value)
    {
      string result = string.Empty;
      // The zones arrive as one newline-separated string. For example, "(All)\nZoneA" splits into
      // two parts. Each part is merged into result through MergeWithSeparator with " - ".
      var separated = value.Split('\n');
      for (int i = 0; i < separated.Length; i++)
      {
        // Replace (All) with its localized text
        SqlGenerator.MergeWithSeparator(ref result, separated[i].Equals("(All)") ? Resources.All : separated[i], " - ");
      }

      return result;
    }
  }
}
