/*
 * Turns one Question model into what the question view shows: its name, description, required
 * flag, and an answer control chosen by question type and bound to a matching answer view model.
 * Radio, check and help questions use ListAnswerViewModel over the question's answer list. Text,
 * date and score questions use StringAnswerViewModel, keyed to the first answer's ID. GetFeedbacks
 * later collects the user's input from that answer view model and applies the required-answer
 * rule.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.Model.Classes;
using PLUGIN_SURVEY_WPF.View.AnswerType;
using PLUGIN_SURVEY_WPF.ViewModel.AnswerType;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.ViewModel
{
    class QuestionViewModel : ObservableObject, IQuestionViewModel
    {
        /// <summary>
        /// Created together with the answer control in the constructor and set as that control's
        /// DataContext. It is the only source GetFeedbacks reads from.
        /// </summary>
        private IAnswerViewModel vmAnswers;

        private string name;
        public string Name
        {
            get { return name; }
        }

        private string description;
        public string Description
        {
            get { return description; }
        }

        private bool requiredAnswer;
        public bool RequiredAnswer
        {
            get { return requiredAnswer; }
        }

        public bool DontWantToRespondThis
        { get; set; }

        /// <summary>
        /// ID of the first answer in the question's list; free-text answers are also recorded under
        /// this ID.
        /// </summary>
        private int idFirstAnswer;
        public int IDFirstAnswer
        {
            get { return idFirstAnswer; }
        }

        private UserControl answers;
        public UserControl Answers
        {
            get { return answers; }
        }
        private QuestionType type;

        public QuestionViewModel(Question question)
        {
            // A null question, a null answer list or an empty one leaves every field at its
            // default. Answers and the answer view model then stay null, and GetFeedbacks returns
            // an empty list because requiredAnswer stays false.
            if (question != null)
            {
                if (question.Answers != null)
                {
                    if (question.Answers.Count > 0)
                    {
                        name = question.Name;
                        description = question.Description;
                        requiredAnswer = question.RequiredAnswer;
                        type = question.Type;
                        idFirstAnswer = question.Answers.First().ID;

                        switch (type)
                        {
                            case QuestionType.RADIO:
                                answers = new RadioAnswerView();
                                vmAnswers = new ListAnswerViewModel(question.Answers);
                                break;
                            case QuestionType.CHECK:
                                answers = new CheckAnswerView();
                                vmAnswers = new ListAnswerViewModel(question.Answers);
                                break;
                            case QuestionType.HELP:
                                answers = new HelpAnswerView();
                                vmAnswers = new ListAnswerViewModel(question.Answers);
                                break;
                            case QuestionType.TEXT:
                                answers = new TextAnswerView();
                                vmAnswers = new StringAnswerViewModel(question.Answers.First().ID);
                                break;
                            case QuestionType.DATE:
                                answers = new DateAnswerView();
                                vmAnswers = new StringAnswerViewModel(question.Answers.First().ID);
                                break;
                            case QuestionType.SCORE:
                                answers = new ScoreAnswerView();
                                vmAnswers = new StringAnswerViewModel(question.Answers.First().ID);
                                break;
                        }

                        answers.DataContext = this.vmAnswers;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null to signal that a required question got no answer; otherwise returns the
        /// collected feedbacks, which may be empty. For example, a required radio question with
        /// nothing selected returns null. The same question with DontWantToRespondThis set returns
        /// an empty list, because opting out skips both the collection and the required check.
        /// </summary>
        public List<Feedback> GetFeedbacks()
        {
            List<Feedback> customerAnswers = new List<Feedback>();

            if (!DontWantToRespondThis && vmAnswers != null)
            {
                customerAnswers = vmAnswers.GetCustomerAnswer();
            }

            if (!DontWantToRespondThis && customerAnswers.Count() == 0 && requiredAnswer)
            {
                return null;
            }
            else
            {
                return customerAnswers;
            }
        }
    }
}
