/*
 * Convenience overloads for looking up account SIDs and names. Each overload fills in its omitted
 * arguments and forwards, directly or through another overload, to the three-argument
 * GetAccountSid or GetAccountName. A missing server name becomes null and a missing sidNameUse
 * becomes a local null that is then discarded. CloseHandle passes an IntPtr to the native close as
 * a raw pointer.
 */
using System;
using System.Security.Principal;

namespace NativeLibrary
{
    public partial class SystemRoutines
    {
        /// <summary>
        /// The account-type result written to the local sidNameUse is dropped; only the SID is
        /// returned.
        /// </summary>
        public static SecurityIdentifier GetAccountSid(string userName, string serverName)
        {
            Enum sidNameUse = null;
            return GetAccountSid(userName, ref sidNameUse, serverName);
        }

        /// <summary>
        /// Passes null as the server name and returns the account type through the caller's
        /// reference.
        /// </summary>
        public static SecurityIdentifier GetAccountSid(string userName, ref Enum sidNameUse)
        {
            return GetAccountSid(userName, ref sidNameUse, null);
        }

        /// <summary>
        /// Chains through the two-argument overload, so the server name ends up null.
        /// </summary>
        public static SecurityIdentifier GetAccountSid(string userName)
        {
            Enum sidNameUse = null;
            return GetAccountSid(userName, ref sidNameUse);
        }

        public static string GetAccountName(SecurityIdentifier securityIdentifier, string serverName)
        {
            Enum sidNameUse = null;
            return GetAccountName(securityIdentifier, ref sidNameUse, serverName);
        }

        /// <summary>
        /// Passes null as the server name, with the same reference behaviour as the SID overloads.
        /// </summary>
        public static string GetAccountName(SecurityIdentifier securityIdentifier, ref Enum sidNameUse)
        {
            return GetAccountName(securityIdentifier, ref sidNameUse, null);
        }

        public static string GetAccountName(SecurityIdentifier securityIdentifier)
        {
            Enum sidNameUse = null;
            return GetAccountName(securityIdentifier, ref sidNameUse);
        }

        /// <summary>
        /// Converts the IntPtr to a raw pointer for the native close; the IntPtr itself is not
        /// changed.
        /// </summary>
        public static void CloseHandle(IntPtr p)
        {
            unsafe
            {
                Module1.CloseHandle(p.ToPointer());
            }
        }
    }
}
