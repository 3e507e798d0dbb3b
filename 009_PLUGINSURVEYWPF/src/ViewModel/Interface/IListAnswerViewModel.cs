/*
 * A view model exposing a settable list of Answer items.
 */
using System.Collections.Generic;
using PLUGIN_SURVEY_WPF.Model.Classes;

namespace PLUGIN_SURVEY_WPF.ViewModel.Interface
{
    interface IListAnswerViewModel
    {
        List<Answer> Answers { get; set; }
    }
}
