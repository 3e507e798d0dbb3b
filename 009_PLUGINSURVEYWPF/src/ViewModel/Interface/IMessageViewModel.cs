/*
 * Message view model: text, icon, Facebook, Twitter and Linkedin strings, plus an external link
 * and its label.
 */
using System.Windows.Media.Imaging;

namespace PLUGIN_SURVEY_WPF.ViewModel.Interface
{
    interface IMessageViewModel
    {
        string MessageText { get; }
        BitmapImage Icon { get; }
        string Facebook { get; }
        string Twitter { get; }
        string Linkedin { get; }
        string ExternalLink { get; }
        string ExternalLinkText { get; }
    }
}
