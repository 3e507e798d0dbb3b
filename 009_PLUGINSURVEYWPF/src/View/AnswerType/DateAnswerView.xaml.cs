using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.View.AnswerType
{
    /// <summary>
    /// Interaction logic for DateAnswerView.xaml
    /// </summary>
    public partial class DateAnswerView : UserControl
    {
        public DateAnswerView()
        {
            InitializeComponent();
        }
    }
}
