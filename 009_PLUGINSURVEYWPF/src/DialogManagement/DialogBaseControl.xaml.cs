using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.DialogManagement
{
    /// <summary>
    /// Interaction logic for DialogBaseControl.xaml: the overlay a dialog shows, its content above
    /// the OK and Cancel buttons.
    /// </summary>
    public partial class DialogBaseControl : UserControl
    {
        public DialogBaseControl()
        {
            InitializeComponent();
        }
    }
}
