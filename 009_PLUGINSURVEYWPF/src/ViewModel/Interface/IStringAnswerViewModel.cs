/*
 * Holds one settable Feedback string for an answer.
 */
namespace PLUGIN_SURVEY_WPF.ViewModel.Interface
{
    interface IStringAnswerViewModel
    {
        string Feedback { get; set; }
    }
}
