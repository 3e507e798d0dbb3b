/*
 * Adds a session-type mask and a name taken from ToString to listed items.
 */
using System;
using System.Security.Permissions;

namespace ObtaTia.UserLockLibrary
    {
    [Serializable]
    public abstract class ProtectedItem : BaseListedItem
    {
        /// <summary>
        /// Accepts values 1 to 31 only; 0 and anything from 32 up are rejected.
        /// </summary>
        public static bool IsValidSessionType (SessionType sessionType)
            {
            return ((int)sessionType > 0) && !((int)sessionType > 31);
            }

        private SessionType _SessionTypes = SessionType.Interactive;

        public SessionType SessionTypes { get { return   _SessionTypes; } set { _SessionTypes = value; } }

        public string Name { get { return ToString (); } }
        }

    }
