/*
 * Declares a dialog that carries a message and a factory that creates one from a message,
 * optionally with a language.
 */
namespace PLUGIN_SURVEY_WPF.DialogManagement.Interface 
{
    interface IMessageDialog : IDialog
    {
        string Message { get; set; }
    }

    interface IDialogManager
    {
        IMessageDialog CreateMessageDialog(string language, string message);

        IMessageDialog CreateMessageDialog(string message);
    }
}
