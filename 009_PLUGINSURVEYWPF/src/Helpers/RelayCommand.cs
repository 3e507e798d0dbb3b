using System;
using System.Windows.Input;

namespace PLUGIN_SURVEY_WPF.Helpers
{
      /// <summary>
      /// Command that passes its parameter to the action it was built with. It can always execute.
      /// </summary>
      public class RelayCommand : ICommand
      {
            readonly Action<object> _execute;

            public RelayCommand(Action<object> execute)
            {
                  _execute = execute;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter)
            {
                  return true;
            }

            public void Execute(object parameter)
            {
                  _execute(parameter);
            }
      }
}
