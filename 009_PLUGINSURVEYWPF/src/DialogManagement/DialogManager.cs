using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace PLUGIN_SURVEY_WPF.DialogManagement
{

    /// <summary>
    /// Responsible for instance the dialogs for the form.
    /// 
    /// To Show a dialog:
    ///    1. Create the dialog using one of the "create" functions provided, and call dialog.show()
    /// </summary>
    class DialogManager : Interface.IDialogManager
    {
        readonly Dispatcher _dispatcher;
        readonly DialogManagement.Interface.IDialogHost _dialogHost;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DialogManager class.
        /// </summary>
        /// <param name="parent">The control that hosts the dialogs.</param>
        /// <param name="dispatcher">The dispatcher of the control to use.</param>
        public DialogManager(ContentControl parent, Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
            _dialogHost = new DialogLayeringHelper(parent);
        }

        #endregion

        #region Public Interface

        #region Create Dialogs
        /// <summary>
        /// The dialog is built on the dispatcher's thread because it creates WPF controls, and
        /// those belong to the thread that made them.
        /// </summary>
        public Interface.IMessageDialog CreateMessageDialog(string language, string message)
        {
            Interface.IMessageDialog dialog = null;
            // Dispatcher.Invoke is synchronous, so dialog is assigned before the return below.
            // When this is called from the UI thread, the lambda runs directly.
            this.InvokeInUIThread(() => { dialog = new MessageDialog(this._dialogHost, language, message, this._dispatcher); });
            return dialog;
        }

        public Interface.IMessageDialog CreateMessageDialog(string message)
        {
            Interface.IMessageDialog dialog = null;
            // This works like the overload above, with the language fixed to "EN".
            this.InvokeInUIThread(() => { dialog = new MessageDialog(this._dialogHost, "EN", message, this._dispatcher); });
            return dialog;
        }
        #endregion

        #region Access to dispatcher
        void InvokeInUIThread(Action del)
        {
            this._dispatcher.Invoke(del);
        }
        #endregion
        #endregion

      
    }
}
