/*
 * Holds the localised prompt and yes/no captions for the launch view, plus the yes and no
 * commands, which the caller assigns after construction. The texts are read once in the
 * constructor from the project's string resources and cannot change afterwards.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Input;

namespace PLUGIN_SURVEY_WPF.ViewModel
{
    class LaunchViewModel : ILaunchViewModel
    {
        /// <summary>
        /// The command setters raise no change notification.
        /// </summary>
        ICommand buttonYes;
        public ICommand ButtonYes
        {
            get { return buttonYes; }
            set { buttonYes = value; }
        }

        ICommand buttonNo;
        public ICommand ButtonNo
        {
            get { return buttonNo; }
            set { buttonNo = value; }
        }

        string launchText;
        public string LaunchText
        {
            get { return launchText; }
        }

        string buttonYesText;
        public string ButtonYesText
        {
            get { return buttonYesText; }
        }

        string buttonNoText;
        public string ButtonNoText
        {
            get { return buttonNoText; }
        }

        /// <summary>
        /// Only "fr", compared without regard to case, selects fr-FR. Any other value, including
        /// null, falls back to en-US: "FR" picks fr-FR, while "fr-CA" picks en-US.
        /// </summary>
        public LaunchViewModel(string language)
        {
            CultureInfo culture = new CultureInfo("en-US");
            if (String.Compare(language, "fr", true) == 0)
            {
                culture = new CultureInfo("fr-FR");
            }
            
            //get translate text from resources
            launchText = PLUGIN_SURVEY_WPF.Properties.Resources.ResourceManager.GetString("LaunchViewText", culture);
            buttonYesText = PLUGIN_SURVEY_WPF.Properties.Resources.ResourceManager.GetString("LaunchViewYes", culture);
            buttonNoText = PLUGIN_SURVEY_WPF.Properties.Resources.ResourceManager.GetString("LaunchViewNo", culture);
        }
    }
}
