using System;
using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// InteractiveSession implementation
    /// </summary>
    class InteractiveSessionImpl : InteractiveSession
    {
        /// <summary>
        /// Constructor for InteractiveSession
        /// </summary>
        /// <param name="userLockServer">userLockServer object to access userlock server</param>
        /// <param name="line">line from session inventory from server, login field is user name</param>
        public InteractiveSessionImpl(UserLockServer userLockServer, string line)
        {
            InitSession(userLockServer, line.Split(';'));
        }

        /// <summary>
        /// Field 0 equal to 2 marks a terminal session.
        /// </summary>
        protected override void InitSession(UserLockServer userLockServer, string[] fields)
        {
            base.InitSession(userLockServer, fields);

            _IsTerminal = (int.Parse(fields[0]) == 2);

            // Servers with a command-set major version above 8 send two extra fields, so the
            // sub-session id moves from index 11 to index 13 and at least 14 fields are needed
            // instead of 12.
            int fieldsRequired = 12;
            int fielditeration = 0;     // Added to support backward compability with ulserver 8.4.7
            if (userLockServer.ServerCommandSetVersion.Major > 8)
            {   // ulserver version 9.x or later
                fieldsRequired = 14;
                fielditeration = 2;
            }
            // A short line is rejected here; InteractiveSessions logs the exception and skips that
            // line.
            if( fields.Length < fieldsRequired )
            {   // Validate the session data is complete
                throw new Exception("Missing field in session");
            }
            _SubSessionId = int.Parse(fields[11 + fielditeration]);
        }        

        /// <summary>
        /// Both names return the text SID held by the base class.
        /// </summary>
        public override string UserName
        {
            get
            {
                return _TextSid;
            }
        }

        public override string UserDisplayName
        {
            get
            {
                return _TextSid;
            }
        }        
    }

    // Can not be just a generic list since InteractiveSession cannot be constructed
    // in a generic way
    public class InteractiveSessions : List<InteractiveSession>
    {
        /// <summary>
        /// One session per non-blank line; a line that fails to parse is traced as a warning and
        /// left out, so the list may be shorter than the report.
        /// </summary>
        public InteractiveSessions(UserLockServer userLockServer, string reportSessions)
        {
            string[] splitResults = reportSessions.Split('\n');
            if (splitResults != null)
            {
                foreach (string line in splitResults)
                {
                    if (!String.IsNullOrWhiteSpace(line))
                    {
                        try
                        {
                            Add(new InteractiveSessionImpl(userLockServer, line));
                        }
                        catch(Exception ex)
                        {
                            ObtaTia.Base.TraceLog.TraceWarning(ex.Message);
                        }
                    }
                }
            }
        }
    }
}
