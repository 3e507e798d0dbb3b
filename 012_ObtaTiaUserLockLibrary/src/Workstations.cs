/*
 * Parses, compares and writes back lists of workstation entries, each a computer name with its
 * allowed session types. A Workstation reads one "name:types" line and writes the same form with
 * Serialize. Workstations builds a list from server lines and joins entries back with line breaks
 * or a chosen separator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Text;

using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLockLibrary
    {
    [Serializable]
    public class Workstation : ProtectedItem
        {
        private string _WorkstationName = string.Empty;

        public Workstation()
            { }

        /// <summary>
        /// With exactly two colon-separated parts, the second is read as an integer session-type
        /// mask; otherwise Interactive|Terminal is used. A non-numeric second part makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public Workstation(string line)
            {
            string[] Split = line.Split (':');
            Init (
                    Split[0],
                    (Split.Length == 2) ? (SessionType)Convert.ToInt32 (Split[1]) : (SessionType.Interactive | SessionType.Terminal)
                );
            }

        /// <summary>
        /// An empty name or a mask outside 1 to 31 leaves both fields at their initial values: an
        /// empty name and Interactive.
        /// </summary>
        private void Init (string workstation, SessionType sessionTypes)
            {
            if (ValidateParameters (workstation, sessionTypes))
                {
                _WorkstationName = workstation;
                SessionTypes = sessionTypes;
                }
            }

        static bool ValidateParameters (string workstation, SessionType sessionTypes)
            {
            return (workstation.Length > 0) &&
                    ProtectedItem.IsValidSessionType (sessionTypes);
            }

        public override void SetToUserLockServer(UlConnection ulCnx, bool add, string protectedAccountName)
            {
            }


        /// <summary>
        /// Equal means the same name (ordinal, case-sensitive) and the same session-type mask. The
        /// argument is cast to Workstation, so any other item type throws InvalidCastException.
        /// </summary>
        public override bool IsEqual (BaseListedItem baselisteditem)
            {
            Workstation workstation = (Workstation) baselisteditem;
            return ((workstation.ComputerName == ComputerName) && (workstation.SessionTypes == SessionTypes));
            }

        public string ComputerName {
            get { return _WorkstationName;  }
            set { _WorkstationName = value; }
            }

        public override string ToString()
            {
            return _WorkstationName;
            }

        /// <summary>
        /// Produces the form the line constructor reads back, such as "PC1:3".
        /// </summary>
        public string Serialize ()
            {
            return string.Format ("{0}:{1}", _WorkstationName, (int)SessionTypes);
            }
        }

    [Serializable]
    public class Workstations : List<Workstation>
        {
        /// <summary>
        /// A null input gives an empty list. The first empty line stops reading, and any later
        /// lines are dropped.
        /// </summary>
        public Workstations (IList<string> lines)
            {
            if (lines == null)
                return;

            foreach (string line in lines)
                {
                if (string.IsNullOrEmpty (line)) // sResult ends with a "\n"
                    break;

                Add (new Workstation (line));
                }
            }

        /// <summary>
        /// AppendLine ends every entry, the last included, with Environment.NewLine.
        /// </summary>
        public string Serialize()
            {
            StringBuilder readableList = new System.Text.StringBuilder ();

            foreach (Workstation workstation in this)
                readableList.AppendLine (workstation.Serialize ());

            return readableList.ToString ();
            }

        /// <summary>
        /// Example: entries PC1:1 and PC2:3 with ',' and true give "PC1:1,PC2:3,". An empty list
        /// with true gives just ",".
        /// </summary>
        public string ToString(char SEP, bool bAddFinalSep)
            {
            string s = "";

            bool bFirst = true;
            foreach (Workstation workstation in this)
                {
                if (bFirst)
                    bFirst = false;
                else
                    s += SEP;

                s += workstation.Serialize();
                }

            if (bAddFinalSep)
                s += SEP;

            return s;
            }
        }
    }
