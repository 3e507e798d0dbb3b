/*
 * Wraps the answer options of a choice-style question and turns the ones marked selected into
 * feedback records, one per selected answer, keyed by answer ID.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.Model.Classes;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System.Collections.Generic;
using System.Linq;

namespace PLUGIN_SURVEY_WPF.ViewModel.AnswerType
{
    class ListAnswerViewModel : ObservableObject, IAnswerViewModel, IListAnswerViewModel
    {
        private List<Answer> answers;
        public List<Answer> Answers
        {
            get { return answers; }
            set
            {
                answers = value;
                OnPropertyChanged("ListAnswers");
            }
        }

        public ListAnswerViewModel(List<Answer> listAnswers)
        {
            answers = listAnswers;
        }

        /// <summary>
        /// Selection lives on each Answer's IsSelected flag, which the bound view toggles. For
        /// example, options 3, 5 and 8 with only 5 selected yield one Feedback with IDAnswer 5, and
        /// no selection yields an empty list.
        /// </summary>
        public List<Feedback> GetCustomerAnswer()
        {
            List<Feedback> customerAnswers = new List<Feedback>();

            foreach(Answer answer in answers.Where((Answer answer) => { return answer.IsSelected ; }).ToList())
            {
                customerAnswers.Add(new Feedback() { IDAnswer = answer.ID});
            }

            return customerAnswers;
        }
    }
}
