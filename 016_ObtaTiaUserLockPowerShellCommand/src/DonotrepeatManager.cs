/*
 * Holds a fixed table of message texts in a static dictionary that is filled once, when the class
 * is first used, and never changed afterwards. Callers fetch a text by key and pass it to
 * string.Format with the arguments its placeholders expect. Several entries take their text from
 * UlConst, so both sources give the same wording.
 */
using System;
using System.Collections.Generic;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Message texts shared by the cmdlets, looked up by key so that each text is written once.
    /// The protected account texts take {0} account name, {1} type, {2} the temporary suffix
    /// ("temporaryfromto"); the customizable message texts take {0} message ID.
    /// </summary>
    public static class DonotrepeatManager
    {
        /// <summary>
        /// Keys must be unique: a repeated key makes this initializer throw, and the class then
        /// fails on every use with TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<string, string> _messages = new Dictionary<string, string>
        {
            { "YourNotAllowed", UlConst.FAILED_PERMISSION },
            { "TypeProtectedAccountTypeMustBeUserGroupOUAcombinationofthem", UlConst.INVALID_ACCOUNT_TYPE },
            { "ProtectedAccountTypeTypemustbeUserGroupOUacombinationofthem", UlConst.INVALID_ACCOUNT_TYPE },
            { "ItIsNotPossibleTonotAddModifyOrOeleteProtectedAccountOnTheBackupUserLockServer", UlConst.P_A_MODIF_DENY_ON_BACKUP },
            { "MustTypeAtLeastOneProtectedaccountname", "You must type at least one protected account name." },
            { "temporaryfromto", " temporary (from {0} to {1})" },
            { "Gettingawithprotectedaccount", "Getting the \"{0}\" {1}{2} protected account." },
            { "Acquiredawithprotectedaccount", "Acquired the \"{0}\" {1}{2} protected account." },
            { "SucesssfullyawithrotectedaccountwasGot", "The \"{0}\" property of the \"{1}\" {2}{3} protected account was successfully got." },
            { "SucesssfullyawithprotectedaccountwasGot", "The \"{0}\" {1}{2} protected account was successfully got." },
            { "TheProtectedAccount", "\"{0}\" {1}{2} protected account" },
            { "CreateProtectedAccount", "Create the \"{0}\" {1}{2} protected account." },
            { "AttemptingToCreateProtectedAccount", "Attempting to create the \"{0}\" {1}{2} protected account." },
            { "FailedToCreateProtectedaccountReason", "Failed to create the \"{0}\" {1}{2} protected account, reason: \"{3}\"." },
            { "Sucessfullycreatedtheprotectedaccount", "The \"{0}\" {1}{2} protected account was successfully created." },
            { "Sucessfullyreturnedtheprotectedaccount", "The \"{0}\" {1}{2} protected account was successfully returned." },
            { "NullprotectedaccountReason", "Null protected account, the last UserLock message is (see next line):\n{0}." },
            { "TypeMessageID_Text", UlConst.FAILED_SET_MESSAGE_02 },
            { "YouMustTypeMessageID", "No message ID was specified," },
            { "Attemptingtoretrievethecustomizablemessage", "Getting message \"{0}\"." },
            { "Acquiredmessagename", "Acquired message \"{0}\"." },
            { "The_Customizable_Message", "\"{0}\" customizable message" },
            { "PerformsetMessage", "Set the \"{0}\" customizable message." },
            { "Attemptingtosetthecustomizablemessage", "Attempting to set the \"{0}\" customizable message." },
            { "Sucessfullysetthecustomizablemessage", "The \"{0}\" customizable message was successfully set." },
        };

        /// <summary>
        /// Returns the text stored under the key.
        /// </summary>
        public static string GetMessage(string key)
        {
            // Lookup is exact and case-sensitive, and an unknown key throws KeyNotFoundException.
            // For example, build the suffix with string.Format(GetMessage("temporaryfromto"),
            // start, end), then format "Gettingawithprotectedaccount" with name, type and that
            // suffix. The result is Getting the "name" type temporary (from start to end)
            // protected account, and an empty suffix drops the temporary part. The
            // "SucesssfullyawithrotectedaccountwasGot" text takes the property name as {0}, which
            // moves name, type and suffix to {1} through {3}.
            return _messages[key];
        }
    }
}
