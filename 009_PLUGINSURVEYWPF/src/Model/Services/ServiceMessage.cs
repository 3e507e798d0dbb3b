/*
 * Builds the model Message from a DTO_Message by copying its text and links. The icon bytes become
 * a frozen BitmapImage, and when no bytes are sent the embedded THANKS.png image is used instead.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.WebService;
using System.IO;
using System.Windows.Media.Imaging;

namespace PLUGIN_SURVEY_WPF.Model.Services
{
      class ServiceMessage
      {
            public Classes.Message BuildMessage(DTO_Message oMessage)
            {
                  // A null DTO or an ID below 1 gives null, so a Survey built from it carries no
                  // message.
                  if(oMessage == null || oMessage.ID < 1) return null;

                  Classes.Message oNewMessage = new Classes.Message
                  {
                        Text = oMessage.Text,
                        Facebook = oMessage.Facebook,
                        Twitter = oMessage.Twitter,
                        Linkedin = oMessage.Linkedin,
                        ExternalLink = oMessage.ExternalLink

                  };

                  if(oMessage.Icon != null)
                  {
                        oNewMessage.Icon = new BitmapImage();
                        oNewMessage.Icon.BeginInit();
                        // The byte array is decoded through a MemoryStream. Freeze makes the image
                        // read-only, so threads other than the one that built it can use it.
                        oNewMessage.Icon.StreamSource = new MemoryStream(oMessage.Icon);
                        oNewMessage.Icon.EndInit();
                        oNewMessage.Icon.Freeze();
                  }
                  else
                  {
                        // No assembly is passed, so ResourceHelper resolves the image in its
                        // calling assembly, which is this one.
                        oNewMessage.Icon = ResourceHelper.LoadBitmapFromResource("Images/THANKS.png");
                        oNewMessage.Icon.Freeze();
                  }

                  return oNewMessage;
            }
      }
}
