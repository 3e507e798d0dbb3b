using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.View.AnswerType
{
    /// <summary>
    /// Interaction logic for CheckAnswerView.xaml
    /// </summary>
    public partial class CheckAnswerView : UserControl
    {
        public CheckAnswerView()
        {
            InitializeComponent();
        }
    }
}
