// Stands in for the Windows native module (Module1 of the C++/CLI NativeLibrary): its account
// lookups (LookupAccountName / LookupAccountSid). The accounts are this computer's own: users from
// /etc/passwd and groups from /etc/group, named under this computer's name. Their security
// identifiers are those of the Unix Users and Unix Groups authorities: S-1-22-1-<uid> for a user,
// S-1-22-2-<gid> for a group. The well-known Windows identifiers (S-1-5-32-544, S-1-1-0, ...) resolve
// to their Windows names (BUILTIN\Administrators, Everyone, ...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;

namespace NativeLibrary
{
    public static partial class Module1
    {
        /// <summary>SID_NAME_USE of a user</summary>
        public const int SidTypeUser = 1;
        /// <summary>SID_NAME_USE of a group</summary>
        public const int SidTypeGroup = 2;
        /// <summary>SID_NAME_USE of a local group (BUILTIN\Administrators)</summary>
        public const int SidTypeAlias = 4;
        /// <summary>SID_NAME_USE of a well-known group (Everyone)</summary>
        public const int SidTypeWellKnownGroup = 5;

        const string UnixUsersSid = "S-1-22-1-";
        const string UnixGroupsSid = "S-1-22-2-";

        /// <summary>
        /// True for the names of this computer: none, ".", localhost, its name or its host name.
        /// </summary>
        public static bool IsLocalSystem(string systemName)
        {
            if (string.IsNullOrEmpty(systemName) || systemName == "." ||
                string.Equals(systemName, "localhost", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(systemName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return true;
            return string.Equals(systemName, LocalHostName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Finds an account ("name" or "DOMAIN\name", DOMAIN being this computer) on the given
        /// system; users are searched before groups.
        /// </summary>
        public static bool LookupAccountName(string systemName, string accountName, out string sid, out string domainName, out int sidNameUse)
        {
            sid = null;
            domainName = null;
            sidNameUse = 0;
            if (!IsLocalSystem(systemName) || string.IsNullOrEmpty(accountName))
                return false;

            string name = accountName;
            int separator = accountName.IndexOf('\\');
            if (separator >= 0)
            {
                if (!IsLocalSystem(accountName.Substring(0, separator)))
                    return false;
                name = accountName.Substring(separator + 1);
            }

            foreach (string[] user in ReadAccountFile("/etc/passwd"))
            {
                if (string.Equals(user[0], name, StringComparison.OrdinalIgnoreCase))
                {
                    sid = UnixUsersSid + user[2];
                    domainName = Environment.MachineName;
                    sidNameUse = SidTypeUser;
                    return true;
                }
            }
            foreach (string[] group in ReadAccountFile("/etc/group"))
            {
                if (string.Equals(group[0], name, StringComparison.OrdinalIgnoreCase))
                {
                    sid = UnixGroupsSid + group[2];
                    domainName = Environment.MachineName;
                    sidNameUse = SidTypeGroup;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the account of a security identifier ("S-1-22-1-uid", "S-1-22-2-gid" or a well-known
        /// Windows one) on the given system.
        /// </summary>
        public static bool LookupAccountSid(string systemName, string sid, out string accountName, out string domainName, out int sidNameUse)
        {
            accountName = null;
            domainName = null;
            sidNameUse = 0;
            if (!IsLocalSystem(systemName) || sid == null)
                return false;

            string file;
            int use;
            if (sid.StartsWith(UnixUsersSid, StringComparison.Ordinal))
            {
                file = "/etc/passwd";
                use = SidTypeUser;
            }
            else if (sid.StartsWith(UnixGroupsSid, StringComparison.Ordinal))
            {
                file = "/etc/group";
                use = SidTypeGroup;
            }
            else
            {
                try
                {
                    string[] name = ((NTAccount)new SecurityIdentifier(sid).Translate(typeof(NTAccount))).Value.Split('\\');
                    accountName = name[name.Length - 1];
                    domainName = name.Length > 1 ? name[0] : "";
                    sidNameUse = domainName == "BUILTIN" ? SidTypeAlias : SidTypeWellKnownGroup;
                    return true;
                }
                catch (SystemException)
                {
                    return false;
                }
            }

            string id = sid.Substring(UnixUsersSid.Length);
            foreach (string[] entry in ReadAccountFile(file))
            {
                if (entry[2] == id)
                {
                    accountName = entry[0];
                    domainName = Environment.MachineName;
                    sidNameUse = use;
                    return true;
                }
            }
            return false;
        }

        /// <summary>Names of this computer's users</summary>
        public static List<string> GetLocalUsers()
        {
            var names = new List<string>();
            foreach (string[] user in ReadAccountFile("/etc/passwd"))
                names.Add(user[0]);
            return names;
        }

        /// <summary>Names of this computer's groups</summary>
        public static List<string> GetLocalGroups()
        {
            var names = new List<string>();
            foreach (string[] group in ReadAccountFile("/etc/group"))
                names.Add(group[0]);
            return names;
        }

        /// <summary>
        /// The entries of a colon-separated account file (name:password:id:...), comments and
        /// short lines left out.
        /// </summary>
        static List<string[]> ReadAccountFile(string path)
        {
            var entries = new List<string[]>();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.StartsWith("#"))
                    continue;
                string[] fields = line.Split(':');
                if (fields.Length >= 3)
                    entries.Add(fields);
            }
            return entries;
        }
    }
}
