/*
 * Builds a dialog panel with localized OK and Cancel buttons on the dispatcher thread and lets
 * subclasses place their content in it. Show asks the host for its current content, disables it
 * and hands the panel to the host. A button click goes through Close, which hides the panel,
 * re-enables the owner and then calls Ok or Cancel. All UI work goes through the dispatcher given
 * at construction.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Threading;

namespace PLUGIN_SURVEY_WPF.DialogManagement
{
    /// <summary>
    /// Base of the dialogs shown over the survey by an IDialogHost. OK or Cancel hides the dialog,
    /// then runs the matching action.
    /// </summary>
    abstract class DialogBase : Interface.IDialog
    {
        readonly Interface.IDialogHost _dialogHost;
        readonly Dispatcher _dispatcher;
        DialogBaseControl _dialogControl;
        FrameworkElement _ownersContent;
        DialogResultState _result;

        public Action Ok { get; set; }
        public Action Cancel { get; set; }

        protected DialogBase(Interface.IDialogHost dialogHost, Dispatcher dispatcher, string language)
        {
            _dialogHost = dialogHost;
            _dispatcher = dispatcher;

            // Only "fr", in any letter case, selects French; every other value keeps en-US.
            CultureInfo culture = new CultureInfo("en-US");
            if (String.Compare(language, "fr", true) == 0)
                culture = new CultureInfo("fr-FR");

            // Dispatcher.Invoke is synchronous, so the buttons exist by the time the constructor
            // returns.
            InvokeUICall(() =>
            {
                _dialogControl = new DialogBaseControl();
                _dialogControl.btnOk.Content = Properties.Resources.ResourceManager.GetString("DialogOKBtn", culture);
                _dialogControl.btnCancel.Content = Properties.Resources.ResourceManager.GetString("DialogCancelBtn", culture);
                _dialogControl.btnOk.Click += (s, e) => Close(DialogResultState.Ok);
                _dialogControl.btnCancel.Click += (s, e) => Close(DialogResultState.Cancel);
            });
        }

        /// <summary>
        /// The owner's content is disabled while the dialog covers it.
        /// </summary>
        public void SetOwnersContent(FrameworkElement content)
        {
            _ownersContent = content;
            if (_ownersContent != null)
                _ownersContent.IsEnabled = false;
        }

        public void Show()
        {
            InvokeUICall(() =>
            {
                SetOwnersContent(_dialogHost.GetCurrentContent());
                _dialogHost.ShowDialog(_dialogControl);
            });
        }

        protected void SetContent(UIElement content)
        {
            // Touches the control directly, so call it on the dispatcher thread, for example
            // inside InvokeUICall.
            _dialogControl.DialogContent.Content = content;
        }

        protected void InvokeUICall(Action del)
        {
            _dispatcher.Invoke(del);
        }

        void Close(DialogResultState result)
        {
            _result = result;
            _dialogHost.HideDialog();
            if (_ownersContent != null)
                _ownersContent.IsEnabled = true;

            // The action runs after the dialog is hidden and the owner re-enabled, so it may show
            // another dialog. A null action is skipped.
            Action action = _result == DialogResultState.Ok ? Ok : Cancel;
            if (action != null)
                action();
        }
    }
}
