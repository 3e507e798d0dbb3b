using System;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ObtaTia.Base
{
    /// <summary>
    /// A simple log message helper for centralized messages
    /// </summary>
    public static class TraceLog
    {
        /// <summary>
        /// If this is true, messages written with the level TraceEventType.Verbose will be printed
        /// </summary>
        public static bool VerboseLog { get; set; }

        /// <summary>
        /// Write a message to the trace
        /// </summary>
        public static void WriteLine(string message)
        {
            // Unlike the level overloads, this line is never filtered and uses the default
            // DateTime format, without milliseconds or a level.
            Trace.WriteLine(string.Format("{0}   {1}", DateTime.Now, message));
        }

        /// <summary>
        /// Write a message with a specific trace event type
        /// </summary>
        public static void WriteLine(TraceEventType level, string message)
        {
            // Verbose messages are dropped unless VerboseLog is on; every other level is always
            // written.
            if (!VerboseLog && level == TraceEventType.Verbose) return;

            string output = string.Format("{0}  {1}   {2}", DateTime.Now.ToString(FullTimeFormat), level, message);
            System.Diagnostics.Trace.WriteLine(output);
        }

        /// <summary>
        /// Write a format like printf with args
        /// </summary>
        public static void WriteLine(string format, params object[] args)
        {
            // Arguments are formatted before the call; braces in format that do not match args
            // throw FormatException here.
            WriteLine(string.Format(format, args));
        }

        /// <summary>
        /// Write a trace evet type with a format like printf with args
        /// </summary>
        public static void WriteLine(TraceEventType level, string format, params object[] args)
        {
            WriteLine(level, string.Format(format, args));
        }
        /// <summary>
        /// Trace an exception
        /// </summary>
        /// <param name="ex">Exception to trace</param>
        public static void TraceException(Exception ex)
        {
            // ex.ToString() includes the stack trace and inner exceptions, so one entry holds the
            // whole chain.
            WriteLine(TraceEventType.Error, ex.ToString());
        }

        /// <summary>
        /// Write a trace error message
        /// </summary>
        /// <param name="message">Message to trace</param>
        public static void TraceError(string message)
        {
            WriteLine(TraceEventType.Error, message);
        }

        /// <summary>
        /// Write a format like printf with args
        /// </summary>
        public static void TraceError(string format, params object[] args)
        {
            WriteLine(TraceEventType.Error, format, args);
        }

        /// <summary>
        /// Write an information trace message
        /// </summary>
        /// <param name="message">Message to trace</param>
        public static void TraceInformation(string message)
        {
            WriteLine(TraceEventType.Information, message);
        }

        /// <summary>
        /// Write a format like printf with args
        /// </summary>
        public static void TraceInformation(string format, params object[] args)
        {
            WriteLine(TraceEventType.Information, format, args);
        }

        /// <summary>
        /// Trace a warning message
        /// </summary>
        /// <param name="message">Message to trace</param>
        public static void TraceWarning(string message)
        {
            WriteLine(TraceEventType.Warning, message);
        }

        /// <summary>
        /// Write a format like printf with args
        /// </summary>
        public static void TraceWarning(string format, params object[] args)
        {
            WriteLine(TraceEventType.Warning, format, args);
        }

        /// <summary>
        /// Cached after the first read, so a later change to the current culture does not change
        /// the log format.
        /// </summary>
        static string _FullTimeFormat;

        /// <summary>
        /// The full time format for logging
        /// </summary>
        public static string FullTimeFormat
        {
            get
            {
                if (_FullTimeFormat == null)
                {
                    // Takes the first general date and long time pattern of the current culture,
                    // for example "M/d/yyyy h:mm:ss tt".
                    _FullTimeFormat = DateTimeFormatInfo.CurrentInfo.GetAllDateTimePatterns('G')[0];
                    // Adds milliseconds after the seconds, so "h:mm:ss tt" becomes "h:mm:ss.fff
                    // tt". A pattern with no seconds field is left unchanged.
                    _FullTimeFormat = Regex.Replace(_FullTimeFormat, "(:ss|:s)", "$1.fff");
                }
                return _FullTimeFormat;
            }
        }
    }
}
