/*
 * A question's name, description, required flag, answers control, and a settable flag for
 * declining to respond.
 */
using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.ViewModel.Interface
{
    interface IQuestionViewModel
    {
        string Name { get; }
        string Description { get; }
        bool RequiredAnswer { get; }
        UserControl Answers { get; }
        bool DontWantToRespondThis { get; set; }
    }
}
