/*
 * Provides the options menu with a settings icon, an anonymous-feedback flag that always reads
 * false, and fixed English captions for its five entries, so it can be previewed in the designer.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System.Windows.Media.Imaging;

namespace PLUGIN_SURVEY_WPF.ViewModel.Design
{
    class DesignOptionsMenuViewModel : IOptionsMenuViewModel
    {
        public BitmapImage Icon
        {
            get 
            {
                return ResourceHelper.LoadBitmapFromResource(@"Images/SETTINGS.png");
            }
            // Assigning to value only changes the setter's local parameter, so the getter keeps
            // returning a newly loaded icon.
            set { value = ResourceHelper.LoadBitmapFromResource(@"Images/SETTINGS.png");}
        }

        public bool SendAnonymousFeedback
        {
            get
            {
                return false;
            }
            // For the same reason the flag cannot be changed, and reads stay false.
            set { value = false; }
        }

        public string Menu1Text
        {
            get { return "Don't respond this"; }
        }

        public string Menu2Text
        {
            get { return "Don't respond anymore"; }
        }

        public string Menu3Text
        {
            get { return "Send anonymous responses"; }
        }

        public string Menu4Text
        {
            get { return "Reduce the survey"; }
        }

        public string Menu5Text
        {
            get { return "Close the survey"; }
        }
    }
}
