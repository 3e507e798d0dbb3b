/*
 * Dispose pattern in which every path calls the native RevertToSelf. The boolean argument only
 * chooses between two private helpers that make the same call. The public RevertToSelf lets
 * callers revert without disposing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeLibrary
{
    public class ImpersonateEngine : IDisposable
    {
        private void RevertOnDispose()
        {
            unsafe
            {
                Module1.RevertToSelf();
            }
        }

        private void RevertOnFinalize()
        {
            unsafe
            {
                Module1.RevertToSelf();
            }
        }

        public void RevertToSelf()
        {
            unsafe
            {
                Module1.RevertToSelf();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // True means an explicit Dispose call. False goes to the finalize-path helper, which
            // makes the same native revert.
            if (p)
            {
                RevertOnDispose();
            }
            else
            {
                RevertOnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit dispose stops the runtime from finalizing
            // this object later.
            GC.SuppressFinalize(this);
        }
    }
}
