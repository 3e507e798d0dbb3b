/*
 * Presents a sample required French question for the designer and shows its answers through the
 * radio view, bound to the sample option list.
 */
using PLUGIN_SURVEY_WPF.Model.Classes;
using PLUGIN_SURVEY_WPF.View.AnswerType;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.ViewModel.Design
{
    class DesignQuestionViewModel : IQuestionViewModel
    {
        public string Name
        {
            get { return "Comment avez-vous découvert Userlock ?"; }
        }

        public string Description
        {
            get { return "Une seule réponse possible"; }
        }

        public bool RequiredAnswer
        {
            get { return true; }
        }

        public bool DontWantToRespondThis
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public UserControl Answers
        {
            get
            {
                // Creates a new radio view and sample list view model on every read, so the
                // preview always shows the four sample options.
                UserControl uc = new RadioAnswerView() { DataContext = new DesignListAnswerViewModel() };
                return uc;
            }
        }
    }
}
