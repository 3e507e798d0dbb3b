/*
 * Gives text-answer views an empty feedback string for designer preview and ignores any text
 * assigned.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;

namespace PLUGIN_SURVEY_WPF.ViewModel.Design
{
    class DesignStringAnswerViewModel : IStringAnswerViewModel
    {
        public string Feedback
        {
            get 
            {
                return "";
            }
            set{ }
        }
    }
}
