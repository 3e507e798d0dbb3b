/*
 * Code-behind for the main view. On construction it loads its XAML and installs a DialogManager,
 * bound to this control and its dispatcher, as the shared MainViewModel.DialogManager. It also
 * fades the main content in whenever that content becomes visible.
 */
using PLUGIN_SURVEY_WPF.DialogManagement;
using PLUGIN_SURVEY_WPF.Model.Classes;
using PLUGIN_SURVEY_WPF.ViewModel;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using PLUGIN_SURVEY_WPF.WebService;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace PLUGIN_SURVEY_WPF.View
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : UserControl
    {
        public MainView()
        {
            // InitializeComponent must run first so that named elements such as MainContentControl
            // exist before anything uses them.
            InitializeComponent();

            // Definir el DiaglogManager para todo el software
            MainViewModel.DialogManager = new DialogManager(this, Dispatcher);
        }

        /// <summary>
        /// Fires on every IsVisible change of MainContentControl, but animates only when its
        /// Visibility is Visible; hiding does nothing.
        /// </summary>
        private void MainContentControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (MainContentControl.Visibility == System.Windows.Visibility.Visible)
            {
                System.Windows.Media.Animation.Storyboard _OpenStoryboard = new System.Windows.Media.Animation.Storyboard();
                // Opacity goes from 0 to 1 over one second, and a new storyboard is built each
                // time the content is shown.
                DoubleAnimation da = new DoubleAnimation(0, 1, new Duration(TimeSpan.FromSeconds(1)));
                _OpenStoryboard.Children.Add(da);
                Storyboard.SetTargetProperty(da, new PropertyPath(ContentControl.OpacityProperty));
                Storyboard.SetTarget(da, MainContentControl);
                _OpenStoryboard.Begin();
            }
        }
    }
}
