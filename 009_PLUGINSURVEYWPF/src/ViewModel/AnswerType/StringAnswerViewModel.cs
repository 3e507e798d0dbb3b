/*
 * Holds free text typed for a single-answer question and reports it as at most one feedback
 * record, tied to the answer ID given at construction.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.Model.Classes;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System;
using System.Collections.Generic;

namespace PLUGIN_SURVEY_WPF.ViewModel.AnswerType
{
    class StringAnswerViewModel : ObservableObject, IAnswerViewModel, IStringAnswerViewModel
    {
        private int IDAnswer;

        private string feedback;
        public string Feedback
        {
            get { return feedback;}
            set
            {
                feedback = value;
                OnPropertyChanged("Feedback");
            }
        }

        public StringAnswerViewModel(int idAnswer)
        {
            IDAnswer = idAnswer;
        }

        /// <summary>
        /// Returns an empty list when the text is null or empty, so a blank field counts as no
        /// answer. Text made only of spaces is not empty and is sent unchanged.
        /// </summary>
        public List<Feedback> GetCustomerAnswer()
        {
            List<Feedback> customerAnswer = new List<Feedback>();

            if (!String.IsNullOrEmpty(feedback))
            {
                customerAnswer.Add(new Feedback(){IDAnswer = IDAnswer, CustomerAnswer = feedback});
            }

            return customerAnswer;
        }
    }
}
