using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.View.AnswerType
{
    /// <summary>
    /// Interaction logic for TextAnswerView.xaml
    /// </summary>
    public partial class TextAnswerView : UserControl
    {
        public TextAnswerView()
        {
            InitializeComponent();
        }
    }
}
