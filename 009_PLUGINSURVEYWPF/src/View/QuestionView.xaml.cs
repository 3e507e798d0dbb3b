using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.View
{
    /// <summary>
    /// Interaction logic for QuestionView.xaml
    /// </summary>
    public partial class QuestionView : UserControl
    {
        public QuestionView()
        {
            InitializeComponent();
        }
    }
}
