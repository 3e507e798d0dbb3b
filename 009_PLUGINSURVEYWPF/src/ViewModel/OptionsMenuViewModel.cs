/*
 * Backs the survey's options menu: a settings icon, a send-anonymously flag, localised captions
 * for five menu entries, and the commands that those entries and the menu button run. The commands
 * are assigned from outside through public setters. The icon and the flag raise change
 * notifications, so bound views follow later updates. Captions are resolved once in the
 * constructor from string resources and cannot be changed afterwards.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace PLUGIN_SURVEY_WPF.ViewModel
{
    class OptionsMenuViewModel : ObservableObject, IOptionsMenuViewModel
    {
        /// <summary>
        /// Each command is kept in a private auto-property behind its public wrapper. No change
        /// notification is raised for any command, so a view sees only the command that is present
        /// when it reads it.
        /// </summary>
        ICommand buttonOptionsCommand { get; set; }
        public ICommand ButtonOptionsCommand
        {
            get { return buttonOptionsCommand; }
            set { buttonOptionsCommand = value; }
        }

        ICommand menu1Command { get; set; }
        public ICommand Menu1Command
        {
            get { return menu1Command; }
            set { menu1Command = value; }
        }

        ICommand menu2Command { get; set; }
        public ICommand Menu2Command
        {
            get { return menu2Command; }
            set { menu2Command = value; }
        }

        ICommand menu3Command { get; set; }
        public ICommand Menu3Command
        {
            get { return menu3Command; }
                set { menu3Command = value; }
        }

        ICommand menu4Command { get; set; }
        public ICommand Menu4Command
        {
            get { return menu4Command; }
            set { menu4Command = value; }
        }

        ICommand menu5Command { get; set; }
        public ICommand Menu5Command
        {
            get { return menu5Command; }
            set { menu5Command = value; }
        }

        BitmapImage icon;
        public BitmapImage Icon
        {
            get { return icon; }
            set 
            {
                icon = value;
                OnPropertyChanged("Icon");
            }
        }

        /// <summary>
        /// Set to false in the constructor; each later set raises a SendAnonymousFeedback
        /// notification so bindings refresh.
        /// </summary>
        bool sendAnonymousFeedback;
        public bool SendAnonymousFeedback
        {
            get
            {
                return sendAnonymousFeedback;
            }
            set 
            {
                sendAnonymousFeedback = value;
                OnPropertyChanged("SendAnonymousFeedback");
            }
        }

        string menu1Text;
        public string Menu1Text
        {
            get { return menu1Text; }
        }

        string menu2Text;
        public string Menu2Text
        {
            get { return menu2Text; }
        }

        string menu3Text;
        public string Menu3Text
        {
            get { return menu3Text; }
        }

        string menu4Text;
        public string Menu4Text
        {
            get { return menu4Text; }
        }

        string menu5Text;
        public string Menu5Text
        {
            get { return menu5Text; }
        }

        public OptionsMenuViewModel(string language)
        {
            // Going through the Icon setter raises a change notification, but nothing can be bound
            // yet while the object is still being constructed.
            Icon = ResourceHelper.LoadBitmapFromResource(@"Images/SETTINGS.png");
            SendAnonymousFeedback = false;

            //get translate text from resources
            CultureInfo culture = new CultureInfo("en-US");
            // Same rule as the launch view: only "fr", without regard to case, selects fr-FR. Null
            // or any other code, such as "de", stays en-US.
            if (String.Compare(language, "fr", true) == 0)
            {
                culture = new CultureInfo("fr-FR");
            }

            // Keys MainViewMenu1 to MainViewMenu5 map to entries one to five in order. A key
            // missing from the resources leaves that caption null.
            menu1Text = PLUGIN_SURVEY_WPF.Properties.Resources.ResourceManager.GetString("MainViewMenu1", culture);
            menu2Text = PLUGIN_SURVEY_WPF.Properties.Resources.ResourceManager.GetString("MainViewMenu2", culture);
            menu3Text = PLUGIN_SURVEY_WPF.Properties.Resources.ResourceManager.GetString("MainViewMenu3", culture);
            menu4Text = PLUGIN_SURVEY_WPF.Properties.Resources.ResourceManager.GetString("MainViewMenu4", culture);
            menu5Text = PLUGIN_SURVEY_WPF.Properties.Resources.ResourceManager.GetString("MainViewMenu5", culture);
        }
    }
}
