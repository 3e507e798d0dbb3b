/*
 * Text for a launch prompt and its yes and no buttons.
 */
namespace PLUGIN_SURVEY_WPF.ViewModel.Interface
{
    interface ILaunchViewModel
    {
        string LaunchText { get; }
        string ButtonYesText { get; }
        string ButtonNoText { get; }
    }
}
