using System.ComponentModel;

namespace PLUGIN_SURVEY_WPF.Helpers
{
      /// <summary>
      /// Base of the view models: raises PropertyChanged for the property name it is given.
      /// </summary>
      public class ObservableObject : INotifyPropertyChanged
      {
            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged(string propertyName)
            {
                  PropertyChangedEventHandler handler = PropertyChanged;
                  if(handler != null)
                        handler(this, new PropertyChangedEventArgs(propertyName));
            }
      }
}
