using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.View
{
    /// <summary>
    /// Interaction logic for OptionsMenuView.xaml
    /// </summary>
    public partial class OptionsMenuView : UserControl
    {
        public OptionsMenuView()
        {
            InitializeComponent();
        }
    }
}
