/*
 * Contract for a progress window: set its title, report progress for a connection item at a level,
 * and record errors.
 */
namespace ObtaTia.DocumentLibrary.DocumentForms
{
    public interface IProgressForm
    {
        void SetProgressTitle(string title);

        void ProgressNotification(ConnectionItem connectionItem, PooledWorkerThread.NotifyLevel notifyLevel);

        void InsertProgressError(string item, string step, string message);
    }
}
