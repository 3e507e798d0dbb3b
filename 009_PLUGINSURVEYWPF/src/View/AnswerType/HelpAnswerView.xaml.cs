using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.View.AnswerType
{
    /// <summary>
    /// Interaction logic for HelpAnswerView.xaml
    /// </summary>
    public partial class HelpAnswerView : UserControl
    {
        public HelpAnswerView()
        {
            InitializeComponent();
        }
    }
}
