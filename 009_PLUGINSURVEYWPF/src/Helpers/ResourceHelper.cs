/*
 * Loads an image embedded as a WPF resource into a BitmapImage, addressed by a pack URI built from
 * the assembly name, ";component/" and the given path.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;

namespace PLUGIN_SURVEY_WPF.Helpers
{
      public class ResourceHelper
      {
            public static BitmapImage LoadBitmapFromResource(string pathInApplication, Assembly assembly = null)
            {
                  // Constructing an Application registers the pack scheme with UriParser, which
                  // the Uri below needs when no WPF application exists yet.
                  if(!UriParser.IsKnownScheme("pack"))
                        new Application();

                  if(assembly == null)
                        assembly = Assembly.GetCallingAssembly();

                  // Expects a non-empty path. A leading slash is dropped so that "/Images/a.png"
                  // and "Images/a.png" give the same URI.
                  if(pathInApplication[0] == '/')
                        pathInApplication = pathInApplication.Substring(1);

                  BitmapImage oImage = new BitmapImage();
                  oImage.BeginInit();
                  oImage.UriSource = new Uri(@"pack://application:,,,/" + assembly.GetName().Name
                        + ";component/"
                        + pathInApplication, UriKind.Absolute);

                  oImage.EndInit();
                  return oImage;
            } 
      }
}
