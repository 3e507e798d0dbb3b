/*
 * Fills the closing message view for the designer with a fixed French thank-you text, an icon
 * loaded from the application's image resources, and fixed social and external link targets.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.View;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System.Windows.Media.Imaging;

namespace PLUGIN_SURVEY_WPF.ViewModel.Design
{
    class DesignMessageViewModel: IMessageViewModel
    {
        public string MessageText
        {
            get { return "Merci pour votre participation."; }
        }

        public BitmapImage Icon
        {
            get 
            {
                // The bitmap is loaded again from resources on each read rather than cached.
                return ResourceHelper.LoadBitmapFromResource(@"Images/THANKS.png");
            }
        }

        public string Facebook
        {
            get { return "https://www.facebook.com/SurveyVendor"; }
        }

        public string Twitter
        {
            get { return "https://twitter.com/survey_vendor/"; }
        }

        public string Linkedin
        {
            get { return "https://www.linkedin.com/company/survey-vendor"; }
        }

        public string ExternalLink
        {
            get { return "http://www.survey-vendor.example"; }
        }

        public string ExternalLinkText
        {
            get { return "www.survey-vendor.example"; }
        }
    }
}
