using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;

namespace PLUGIN_SURVEY_WPF.DialogManagement
{
    class MessageDialog : DialogBase, Interface.IMessageDialog
    {
        TextBlock _messageTextBlock;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MessageDialog class.
        /// </summary>
        /// <param name="dialogHost">The host that shows the dialog.</param>
        /// <param name="language">The language of the dialog.</param>
        /// <param name="message">The message to display.</param>
        /// <param name="dispatcher">The dispatcher of the control to use.</param>
        public MessageDialog(Interface.IDialogHost dialogHost, string language, string message, Dispatcher dispatcher)
            : base(dialogHost, dispatcher, language)
        {
            InvokeUICall(() =>
            {
                // The fixed width sets the wrap width, so long messages wrap at 200
                // device-independent units instead of widening the dialog.
                this._messageTextBlock = new TextBlock()
                {
                    Text = message,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextWrapping = TextWrapping.Wrap,
                    Width = 200d
                };

                this.SetContent(this._messageTextBlock);
            });
        }

        #endregion

        #region Public Interface

        public string Message
        {
            get
            {
                string message = string.Empty;
                // The text is only read if InvokeUICall has run the lambda before returning.
                // Otherwise string.Empty is returned.
                InvokeUICall(() => { message = this._messageTextBlock.Text; });
                return message;
            }
            set
            {
                // The text is set through InvokeUICall because the TextBlock belongs to the
                // dialog's thread.
                InvokeUICall(() => { this._messageTextBlock.Text = value; });
            }
        }
        #endregion
    }
}
