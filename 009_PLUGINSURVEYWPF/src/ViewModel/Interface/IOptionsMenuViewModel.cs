/*
 * Options menu view model: a settable anonymous-feedback flag and icon, plus read-only text for
 * five menu entries.
 */
using System.Windows.Media.Imaging;

namespace PLUGIN_SURVEY_WPF.ViewModel.Interface
{
    interface IOptionsMenuViewModel
    {
        bool SendAnonymousFeedback { get; set; }
        BitmapImage Icon { get; set; }

        string Menu1Text { get; }
        string Menu2Text { get; }
        string Menu3Text { get; }
        string Menu4Text { get; }
        string Menu5Text { get; }
    }
}
