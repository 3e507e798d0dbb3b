using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.View.AnswerType
{
    /// <summary>
    /// Interaction logic for ScoreAnswerView.xaml
    /// </summary>
    public partial class ScoreAnswerView : UserControl
    {
        public ScoreAnswerView()
        {
            InitializeComponent();
        }
    }
}
