/*
 * Feeds the main survey window fixed values for the designer: an empty Survey, no content or
 * options-menu controls, and English texts for the send, close, decline, title and required-answer
 * prompts.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.Model.Classes;
using PLUGIN_SURVEY_WPF.View;
using PLUGIN_SURVEY_WPF.View.AnswerType;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.ViewModel.Design
{
    class DesignMainViewModel : IMainViewModel
    {
        public Survey Survey
        {
            get 
            {
                // A new empty Survey is created on every read, so nothing set on it survives to
                // the next read.
                return new Survey();
            }
        }

        public UserControl ContentControl
        {
            get
            {
               return null;
            }
        }

        public UserControl OptionsMenu
        {
            get
            {
                return null;
            }
        }

        public string ButtonSendText
        {
            get { return "Send"; }
        }
        public string ButtonCloseText
        {
            get { return "Close"; }
        }
        public string DontWantRespondText
        {
            get { return "I don't want to respond"; }
        }
        public string SurveyTitleText
        {
            get { return "Userlock survey"; }
        }
        public string RequiredAnswerText
        {
            get { return "Please select an answer to continue."; }
        }
    }
}
