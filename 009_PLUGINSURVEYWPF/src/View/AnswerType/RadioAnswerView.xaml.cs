using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.View.AnswerType
{
    /// <summary>
    /// Interaction logic for RadioAnswerView.xaml
    /// </summary>
    public partial class RadioAnswerView : UserControl
    {
        public RadioAnswerView()
        {
            InitializeComponent();
        }
    }
}
