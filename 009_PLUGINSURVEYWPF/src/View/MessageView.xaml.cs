using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace PLUGIN_SURVEY_WPF.View
{
    /// <summary>
    /// Interaction logic for MessageView.xaml
    /// </summary>
    public partial class MessageView : UserControl
    {
        public MessageView()
        {
            InitializeComponent();
        }

        // The survey is hosted in a form, not a navigation window, so the links open in the browser.
        private void Link_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(e.Uri.AbsoluteUri);
            e.Handled = true;
        }
    }
}
