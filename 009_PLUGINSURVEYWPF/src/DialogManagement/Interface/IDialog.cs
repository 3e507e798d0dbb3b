/*
 * A dialog contract: owner content to wrap, Ok and Cancel callbacks, and Show.
 */
namespace PLUGIN_SURVEY_WPF.DialogManagement.Interface
{
    interface IDialog
    {
        void SetOwnersContent(System.Windows.FrameworkElement content);
        System.Action Ok { get; set; }
        System.Action Cancel { get; set; }
        void Show();
    }
}
