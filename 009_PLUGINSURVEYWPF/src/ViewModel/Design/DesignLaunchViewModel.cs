/*
 * Supplies fixed English prompt and button captions so the launch view can be previewed in the
 * designer, with no commands or localisation.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;

namespace PLUGIN_SURVEY_WPF.ViewModel.Design
{
    class DesignLaunchViewModel : ILaunchViewModel
    {
        public string LaunchText
        {
            get { return "Do you have time to answer some questions?"; }
        }

        public string ButtonYesText
        {
            get { return "yes"; }
        }
        public string ButtonNoText
        {
            get { return "no"; }
        }
    }
}
