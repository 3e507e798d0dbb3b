using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// One of the customizable texts the server shows to users (logon refused, warnings...).
    /// </summary>
    public class Message
    {
        private UserLockServer _UserLockServer;
        private String _MessageId;
        private String _Value;

        public Message(UserLockServer userLockServer, String messageId, String value)
        {
            _UserLockServer = userLockServer;
            _MessageId = messageId;
            _Value = value;
        }

        [DisplayName("Message")]
        public String MessageId
        {
            get { return _MessageId; }
        }

        [DisplayName("Text")]
        public String Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Writes the text to the server: MESSAGE SET id "text".
        /// </summary>
        public bool SetInfo()
        {
            return _UserLockServer.Connection.SetString("MESSAGE SET " + _MessageId, _Value);
        }

        public override String ToString()
        {
            return _MessageId;
        }
    }

    /// <summary>
    /// The customizable messages of the server: MESSAGE LIST gives their ids, one per line, and
    /// MESSAGE GET id the text of each (may hold several lines).
    /// </summary>
    public class Messages : List<Message>
    {
        protected UserLockServer _UserLockServer;

        public UserLockServer UserLockServer
        {
            get { return _UserLockServer; }
        }

        public Messages(UserLockServer userLockServer)
        {
            _UserLockServer = userLockServer;
            List<String> ids = userLockServer.Connection.GetStringList("MESSAGE LIST");
            if (ids == null) return;
            foreach (String id in ids)
                Add(new Message(userLockServer, id, userLockServer.Connection.GetString("MESSAGE GET " + id)));
        }
    }
}
