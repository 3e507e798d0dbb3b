using System.Windows;

namespace PLUGIN_SURVEY_WPF.DialogManagement.Interface
{
    /// <summary>
    ///   Host, which allows displaying various dialogs, angain the current view
    /// </summary>
    interface IDialogHost
    {
        void ShowDialog(DialogBaseControl dialog);
        /// <summary>
        /// It takes no argument, so it hides whichever dialog the host is currently showing.
        /// </summary>
        void HideDialog();
        FrameworkElement GetCurrentContent();
    }
}
