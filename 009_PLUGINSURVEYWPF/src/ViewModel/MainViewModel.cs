/*
 * Runs the survey window. The constructor picks English or French and loads the labels. It shows
 * the first question and builds the options menu. Each press of Next asks the current
 * QuestionViewModel for its feedbacks. It stamps them with the customer and survey ids, sends them
 * one by one, and then asks the question service for the next question using the last answer id.
 * When a null question comes back, the content switches to the survey message, and the Close
 * button replaces Next.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Input;
using PLUGIN_SURVEY_WPF.DialogManagement.Interface;
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.Model.Classes;
using PLUGIN_SURVEY_WPF.Model.Services;
using PLUGIN_SURVEY_WPF.View;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System.Windows.Controls;
using PLUGIN_SURVEY_WPF.Properties;

namespace PLUGIN_SURVEY_WPF.ViewModel
{
    class MainViewModel : ObservableObject, IMainViewModel
    {
        private UserControl contentControl;
        /// <summary>
        /// The setter is private, so only ShowQuestion swaps the view, and it raises a change
        /// notice so the bound area redraws.
        /// </summary>
        public UserControl ContentControl
        {
            get { return contentControl; }
            private set
            {
                contentControl = value;
                OnPropertyChanged("ContentControl");
            }
        }
        private UserControl optionsMenu;
        public UserControl OptionsMenu
        {
            get { return optionsMenu; }
            private set
            {
                optionsMenu = value;
                OnPropertyChanged("OptionsMenu");
            }
        }
        /// <summary>
        /// Replaced only when ShowQuestion gets a non-null question; NextQuestion reads it, so it
        /// must hold the question currently on screen.
        /// </summary>
        public QuestionViewModel vmQuestion;
        /// <summary>
        /// Copied onto every feedback before it is sent.
        /// </summary>
        private string CustomerHash;
        private string customerKey;
        public string CustomerKey
        {
            set
            {
                customerKey = value;
                OnPropertyChanged("CustomerKey");
            }
            get { return customerKey; }
        }
        /// <summary>
        /// Kept only to pass to MessageViewModel when the closing message is shown.
        /// </summary>
        private string LanguageSurvey;
        private Survey survey { get; set; }
        public Survey Survey
        {
            get { return survey; }
        }
        private string software;
        public string Software
        {
            get { return software; }
        }
        private string softwareVersion;
        public string SoftwareVersion
        {
            get { return softwareVersion; }
        }
        /// <summary>
        /// ShowQuestion always sets this and ShowButtonClose to opposite values.
        /// </summary>
        private bool showButtonNext;
        public bool ShowButtonNext
        {
            get { return showButtonNext; }
            set { showButtonNext = value; OnPropertyChanged("ShowButtonNext"); }
        }

        private bool showButtonClose;
        public bool ShowButtonClose
        {
            get { return showButtonClose; }
            set { showButtonClose = value; OnPropertyChanged("ShowButtonClose"); }
        }

        private bool showControl;
        public bool ShowControl
        {
            get { return showControl; }
            set { showControl = value; OnPropertyChanged("ShowControl"); }
        }


        private ICommand buttonNextCommand { get; set; }
        public ICommand ButtonNextCommand
        {
            get { return buttonNextCommand; }
            set { buttonNextCommand = value; }
        }

        private ICommand buttonCloseCommand { get; set; }
        public ICommand ButtonCloseCommand
        {
            get { return buttonCloseCommand; }
            set { buttonCloseCommand = value; }
        }

        private ICommand buttonDWTRCommand { get; set; }
        public ICommand ButtonDWTRCommand
        {
            get { return buttonDWTRCommand; }
            set { buttonDWTRCommand = value; }
        }

        public static IDialogManager DialogManager { get; set; }

        //View Can read this Variable to close this view
        public bool IsMinimized { get; set; }
        /// <summary>
        /// Public field next to the property; writing the field directly skips the change notice.
        /// </summary>
        public bool btnNextIsEnabled;
        public bool BtnNextIsEnabled
        {
            get { return btnNextIsEnabled; }
            set
            {
                btnNextIsEnabled = value;
                OnPropertyChanged("BtnNextIsEnabled");
            }
        }
        /// <summary>
        /// The label texts are set once in the constructor and have no setter or change notice.
        /// </summary>
        private string buttonSendText;
        public string ButtonSendText
        {
            get { return buttonSendText; }
        }
        private string buttonCloseText;
        public string ButtonCloseText
        {
            get { return buttonCloseText; }
        }
        private string surveyTitleText;
        public string SurveyTitleText
        {
            get { return surveyTitleText; }
        }
        private string dontWantRespondText;
        public string DontWantRespondText
        {
            get { return dontWantRespondText; }
        }
        private string requiredAnswerText;
        public string RequiredAnswerText
        {
            get { return requiredAnswerText; }
        }

        public MainViewModel(Survey survey, string customerHash, string customerKey, string language, string softName, string softVersion)
        {
            this.CustomerHash = customerHash;
            this.customerKey = customerKey;
            this.survey = survey;
            LanguageSurvey = language;
            software = softName;
            softwareVersion = softVersion;
            // Set through the field rather than the property, so no change notice is raised here.
            btnNextIsEnabled = true;
            ShowControl = true;

            // The match is case-insensitive, so "fr" or "FR" gives fr-FR. Any other value,
            // including null, leaves en-US.
            CultureInfo culture = new CultureInfo("en-US");
            if (String.Compare(language, "fr", true) == 0)
                culture = new CultureInfo("fr-FR");

            // The resource text is used as a format string with the software name as its argument:
            // a text "{0} survey" with software "Foo" gives "Foo survey".
            surveyTitleText = String.Format(Resources.ResourceManager.GetString("MainViewTitle", culture), software);
            buttonSendText = Resources.ResourceManager.GetString("MainViewButton", culture);
            buttonCloseText = Resources.ResourceManager.GetString("MainViewClose", culture);
            dontWantRespondText = Resources.ResourceManager.GetString("MainViewDontRespond", culture);
            requiredAnswerText = Resources.ResourceManager.GetString("MainViewRequiredAnswer", culture);

            // The command must exist before the first question is shown. If FirstQuestion is null,
            // the message view appears at once.
            ButtonNextCommand = new RelayCommand(NextQuestion);
            ShowQuestion(this.survey.FirstQuestion);

            // Assigned through the field, so no change notice is raised; the DataContext is set
            // right after, through the property.
            optionsMenu = new OptionsMenuView();
            OptionsMenuViewModel vmOptionsMenu = new OptionsMenuViewModel(language);
            OptionsMenu.DataContext = vmOptionsMenu;
        }

        /// <summary>
        /// A null question means the survey is over: the message view replaces the question and
        /// only Close stays visible.
        /// </summary>
        public void ShowQuestion(Question question)
        {
            //if question != null I show the Question
            if (question != null)
            {
                ContentControl = new QuestionView();
                vmQuestion = new QuestionViewModel(question);
                ContentControl.DataContext = vmQuestion;
                ShowButtonNext = true;
                ShowButtonClose = false;
            }
            //if question is null I show the message
            else
            {
                ContentControl = new MessageView();
                ContentControl.DataContext = new MessageViewModel(Survey.Message, LanguageSurvey);
                ShowButtonNext = false;
                ShowButtonClose = true;
            }
        }

        /// <summary>
        /// A new ServiceQuestion is made on each call. The result is passed as-is to ShowQuestion,
        /// where null ends the survey.
        /// </summary>
        public Question GetNextQuestion(int idAnswer)
        {
            ServiceQuestion serQuest = new ServiceQuestion();
            Question nextQuest = serQuest.GetNextQuestion(software, survey.ID, idAnswer);

            return nextQuest;
        }

        /// <summary>
        /// A null list leaves the question on screen and disables Next, so nothing is sent and the
        /// survey does not advance.
        /// </summary>
        public void NextQuestion(object obj)
        {
            List<Feedback> lsmFeedback = vmQuestion.GetFeedbacks();
            if (lsmFeedback != null)
            {
                // This sets the property, so a change notice is raised and a button disabled
                // earlier is re-enabled in the view by this line.
                if (!btnNextIsEnabled)
                    BtnNextIsEnabled = true;
                // Starts from the first answer id, so an empty list still gives an id to branch
                // on.
                int IDAnswer = vmQuestion.IDFirstAnswer;

                //Envoi les Feedbacks
                foreach (var Feedback in lsmFeedback)
                {
                    // A new service instance is made for each feedback sent.
                    ServiceFeedback serFeed = new ServiceFeedback();

                    Feedback.CustomerHash = CustomerHash;
                    Feedback.CustomerKey = customerKey;
                    Feedback.IDSurvey = survey.ID;
                    serFeed.SendFeedback(software, Feedback);

                    // Overwritten on every pass, so the last feedback decides the branch: answers
                    // 12 then 15 give 15.
                    IDAnswer = Feedback.IDAnswer;
                }
                // Advancing happens only after every feedback in the list has been sent.
                ShowQuestion(GetNextQuestion(IDAnswer));
            }
            else
                BtnNextIsEnabled = false;
        }
    }
}
