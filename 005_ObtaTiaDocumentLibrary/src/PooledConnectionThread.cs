namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// Worker of a ConnectionThreadPool: it takes ConnectionItems (one computer each) from the pool
    /// and reports their State through a Notification.
    /// </summary>
    public abstract class PooledConnectionThread : PooledWorkerThread
    {
        /// <summary>
        /// Steps of the work on one computer; FieldConverter.Translate gives their display texts.
        /// </summary>
        public enum State
        {
            NotStarted,
            Initializing,
            Preparing,
            Filtering,
            NotFiltered,
            Waiting,
            Connecting,
            WaitingCopy,
            Copying,
            Starting,
            Executing,
            Ready,
            Done,
            RebootNeeded,
            Custom,
            Avoided,
            Canceled,
            Aborted
        }

        /// <summary>
        /// Reports a change of a computer's state, at the given level.
        /// </summary>
        public delegate void Notification(ConnectionItem connectionItem, NotifyLevel notifyLevel);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected PooledConnectionThread(ConnectionThreadPool threadPool)
            : base(threadPool)
        {
        }
    }
}
