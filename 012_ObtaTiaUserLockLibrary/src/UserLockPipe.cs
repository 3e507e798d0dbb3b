/*
 * Wraps a named-pipe connection to the admin pipe of a server and sends it text commands. Connect
 * opens the pipe and, for any server but ".", negotiates encryption before recording the server
 * name. Execute sends one command and returns the reply. Close, Dispose and the finalizer release
 * the pipe. The encryption setup is created once per process, and if it failed, the error is
 * rethrown only when a remote connection is made.
 */
using System;
using NativeLibrary;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockAPI.Properties;
using System.Threading;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// UserLockPipe
    ///  non thread safe, use critical sections...
    /// </summary>
    public class UserLockPipe : IDisposable
    {
        NamedPipe _NamedPipe;

        public static InitPipeCrypt InitPipeCrypt;
        static Exception InitCryptException = null;
        /// <summary>
        /// Errors are kept rather than thrown here, so local connections keep working.
        /// </summary>
        static UserLockPipe()
        {
            try
            {
                InitPipeCrypt = new InitPipeCrypt();
            }
            catch (Exception ex)
            {
                InitCryptException = ex;
            }
        }

        ~UserLockPipe()
        {
            Close();
        }

        public virtual void Close()
        {
            // Close can be called more than once; later calls do nothing.
            if (_NamedPipe == null)
                return;
            _NamedPipe.Dispose();
            _NamedPipe = null;
        }

        public virtual string ServerName { get; private set; }

        public virtual void Connect(string szServerName, string szUserName, string szDomain, string szPassword)
        {
            try
            {
                _NamedPipe = new NamedPipe(szServerName, @"userlock\admin", NativeLibrary.OpenMode.ColorizeReadWrite);
                // Only "." skips the encryption step; any other name takes it.
                if (szServerName != ".")
                {
                    if (InitCryptException != null)
                        throw InitCryptException;

                    Exception ex = null;
                    // The negotiation runs on a new thread while the caller waits; any exception
                    // it raises is captured and rethrown here on the caller's thread.
                    Thread thread = new Thread(() =>
                        {
                            try
                            {
                                _NamedPipe.NegotiateClientEncryption();
                            }
                            catch (Exception exThd)
                            {
                                ex = exThd;
                            }
                        });
                    thread.Start();
                    thread.Join();
                    if (ex != null)
                        throw ex;
                }
                // Set only when every step has succeeded.
                ServerName=szServerName;
            }
            catch (ConnectionException ex)
            {
                // Windows error 2 while opening means no pipe with that name exists on the server;
                // the message shows the machine name in place of ".". Exceptions that are not
                // ConnectionException pass through unchanged.
                if (ex.ExceptionReason == NativeLibrary.ConnectionException.Reason.OpenPipe && ex.ErrorCode == 2)
                    throw new UserException(
                        string.Format(
                        Resources.UserlockServiceNotStarted,
                        szServerName == @"." ? System.Environment.MachineName : szServerName));

                throw new UserException(
                    string.Format(
                    Resources.FailedConnectUserLockServer,
                    szServerName, ex.Message));
            }
        }

        /// <summary>
        /// Needs a successful Connect first; each call is one request and reply exchange on the
        /// pipe.
        /// </summary>
        public virtual string Execute(string szCommand)
        {
            return _NamedPipe.TransactNamedPipe(szCommand);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Close();
            // The pipe is already closed, so the finalizer no longer needs to run.
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
