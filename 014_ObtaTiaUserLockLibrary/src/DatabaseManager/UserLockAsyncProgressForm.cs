using ObtaTia.DocumentLibrary.DocumentForms;

namespace ObtaTia.UserLockLibrary.DatabaseManager
{
    /// <summary>
    /// Same list as UserLockProgressForm for an operation the server runs asynchronously
    /// (UserLockAsyncProgressConfig): targets are listed when sent, and their results arrive as
    /// the server reports them.
    /// </summary>
    public class UserLockAsyncProgressForm : UserLockProgressForm
    {
        protected override void Execute()
        {
            var engine = (UserLockAsyncProgressEngine)m_DocConfig.GetDocument();
            engine.StartOperation(this);
        }
    }
}
