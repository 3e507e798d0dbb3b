using System;

namespace NativeLibrary
{
    /// <summary>
    /// A named pipe could not be opened or used. ErrorCode is the Windows error code (2: the pipe
    /// does not exist).
    /// </summary>
    public class ConnectionException : Exception
    {
        /// <summary>
        /// Step of the pipe connection that failed.
        /// </summary>
        public enum Reason
        {
            OpenPipe,
            WritePipe,
            ReadPipe
        }

        private Reason _reason;
        private int _errorCode;

        public ConnectionException(Reason reason, int errorCode, string pipePath)
            : base(String.Format("{0} failed on {1}: {2}", reason, pipePath, SystemRoutines.ErrorLookup(errorCode)))
        {
            _reason = reason;
            _errorCode = errorCode;
        }

        public Reason ExceptionReason
        {
            get { return _reason; }
        }

        public int ErrorCode
        {
            get { return _errorCode; }
        }
    }
}
