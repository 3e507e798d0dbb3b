/*
 * Exposes the Survey and the texts for its title, send and close buttons, opt-out and
 * required-answer labels.
 */
using PLUGIN_SURVEY_WPF.Model.Classes;

namespace PLUGIN_SURVEY_WPF.ViewModel.Interface
{
    interface IMainViewModel
    {
        Survey Survey { get; }
        string SurveyTitleText { get; }
        string ButtonSendText { get; }
        string ButtonCloseText { get; }
        string DontWantRespondText { get; }
        string RequiredAnswerText { get; }
    }
}
