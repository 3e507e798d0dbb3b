/*
 * Exception carrying a Windows error code, which is passed to the base exception. Message adds the
 * code and its system text, looked up from HResult, to the base message.
 */
using System;
using ObtaTia.Base;

namespace NativeLibrary
{
    public class WinException : BaseException
    {
        public WinException(string message, int winError) : base(message, winError)
        {
        }

        public string WindowsErrorMessage
        {
            get { return SystemRoutines.ErrorLookup(HResult); }
        }

        public override string Message
        {
            get
            {
                // The result has three lines: the base message, "Error code: N" and "Error
                // message: text".
                return String.Format("{0}\nError code: {1}\nError message: {2}",
                                     base.Message, HResult, WindowsErrorMessage);
            }
        }
    }
}
