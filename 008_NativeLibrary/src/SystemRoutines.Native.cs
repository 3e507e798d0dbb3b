using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;

namespace NativeLibrary
{
    public partial class SystemRoutines
    {
        /// <summary>
        /// Looks the account up on the given server (null: this computer). On success sidNameUse
        /// receives the SidNameUse of the account; an account not found gives null and leaves
        /// sidNameUse as it was.
        /// </summary>
        public static SecurityIdentifier GetAccountSid(string userName, ref Enum sidNameUse, string serverName)
        {
            string sid, domainName;
            int use;
            if (!Module1.LookupAccountName(serverName, userName, out sid, out domainName, out use))
                return null;
            sidNameUse = (SidNameUse)use;
            return new SecurityIdentifier(sid);
        }

        /// <summary>
        /// Resolves the identifier to DOMAIN\name on the given server (null: this computer). On
        /// success sidNameUse receives the SidNameUse of the account; an unknown identifier gives
        /// null and leaves sidNameUse as it was.
        /// </summary>
        public static string GetAccountName(SecurityIdentifier securityIdentifier, ref Enum sidNameUse, string serverName)
        {
            string accountName, domainName;
            int use;
            if (!Module1.LookupAccountSid(serverName, securityIdentifier.Value, out accountName, out domainName, out use))
                return null;
            sidNameUse = (SidNameUse)use;
            return domainName + "\\" + accountName;
        }

        /// <summary>
        /// System text of a Windows error code.
        /// </summary>
        public static string ErrorLookup(int errorCode)
        {
            return new Win32Exception(errorCode).Message;
        }

        /// <summary>
        /// Mapped network drives: drive to share.
        /// </summary>
        public static void GetNetworkDrives(out SortedList<String, String> networkDrives)
        {
            networkDrives = Module1.GetNetworkDrives();
        }

        /// <summary>
        /// Bounds of the form in its normal state, also while it is maximized or minimized; empty
        /// when they cannot be read.
        /// </summary>
        public static Rectangle GetNormalFormPlacement(Form form)
        {
            unsafe
            {
                return Module1.GetNormalWindowPlacement(form.Handle.ToPointer());
            }
        }

        /// <summary>
        /// Shows the data link dialog; the connection string built, or null when cancelled.
        /// </summary>
        public static string GetOLEDBWizard(IntPtr windowHandle)
        {
            unsafe
            {
                return Module1.PromptDataSource(windowHandle.ToPointer());
            }
        }

        /// <summary>
        /// Gives the console of a started process its title (legacyConsole: the console of
        /// Windows 7 and older).
        /// </summary>
        public static void ChangeConsole(int processId, string title, bool legacyConsole)
        {
            Module1.ChangeConsole(processId, title, legacyConsole);
        }
    }
}
