/*
 * Holds the survey message: its text, an icon image and optional social and external link strings.
 * ServiceMessage fills the icon from server bytes or an embedded image.
 */
using System.Windows.Media.Imaging;

namespace PLUGIN_SURVEY_WPF.Model.Classes
{
      class Message
      {
            #region PROPERTIES
            public string Text { get; set; }
            public BitmapImage Icon { get; set; }
            public string Facebook { get; set; }
            public string Twitter { get; set; }
            public string Linkedin { get; set; }
            public string ExternalLink { get; set; }
            #endregion
      }
}
