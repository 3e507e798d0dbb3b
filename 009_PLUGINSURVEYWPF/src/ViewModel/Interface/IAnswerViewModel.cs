/*
 * A view model that yields the customer's answers as Feedback.
 */
using System.Collections.Generic;
using PLUGIN_SURVEY_WPF.Model.Classes;

namespace PLUGIN_SURVEY_WPF.ViewModel.Interface
{
    interface IAnswerViewModel
    {
        List<Feedback> GetCustomerAnswer();
    }
}
