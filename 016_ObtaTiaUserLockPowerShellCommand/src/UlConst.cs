/*
 * Holds the error messages and matching error IDs that the cmdlets put into ErrorRecord objects,
 * plus two name strings. Each message constant pairs with an _ID constant: the message becomes the
 * exception text and the ID becomes the record's error identifier. The block, unblock and
 * effective-account cmdlets use FAILED_PERMISSION and P_A_MODIF_DENY_ON_BACKUP this way.
 */
using System;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    public class UlConst
    {
        public const string NOT_MANAGED_PARAMETERSETNAME_ID = "UnmanagedParameterSetName";
        public const string NOT_MANAGED_PARAMETERSETNAME = "That parameter set is not managed.";

        /// <summary>
        /// Plain name strings rather than messages; they have no _ID pair.
        /// </summary>
        public const string USERLOCK_SERVER = "UserLockServer";
        public const string USERLOCK_SERVER_NAME = "UserLockServerName";

        public const string EMPTY_UL_SRV_NAME_ID = "EmptyUserLockServerName";
        public const string EMPTY_UL_SRV_NAME = "You must type the name of the UserLock server.";

        public const string EMPTY_USR_NAME_ID = "EmptyUserName";
        public const string EMPTY_USR_NAME = "You must type at least one user name.";

        public const string FAILED_CONNECT_UL_SRV_ID = "FailedToConnectToTheUserLockServer";
        public const string FAILED_CONNECT_UL_SRV = "Failed to connect to the UserLock server.";

        /// <summary>
        /// Raised as a terminating error by the block, unblock and effective-account cmdlets when a
        /// UserLock rights check fails.
        /// </summary>
        public const string FAILED_PERMISSION_ID = "FailedUserLockPermissionNotEnough";
        public const string FAILED_PERMISSION = "Failed because your account does not have UserLock permissions enough.";

        public const string INVALID_ACCOUNT_TYPE_ID = "InvalidAccountType";
        public const string INVALID_ACCOUNT_TYPE = "Type parameter must be User, Group or Ou or a combination of them.";

        /// <summary>
        /// Used when the target server reports itself as ServerMode.Backup.
        /// </summary>
        public const string P_A_MODIF_DENY_ON_BACKUP = "It is not possible to add, modify or delete a protected account on the backup UserLock server.";
        /// <summary>
        /// Error ID used together with the backup-server message above.
        /// </summary>
        public const string P_A_MODIF_DENY_ON_BACKUP_ID = "ProtectedAccountModifDeniedOnBackup";

        public const string INVALID_PROPERTY_NAME_ID = "InvalidPropertyName";
        public const string INVALID_PROPERTY_NAME = "Invalid property name, please specify a valid one.";

        public const string FAILED_GET_PROTECTED_ACCOUNT_ID = "FailedGetProtectedAccount";
        /// <summary>
        /// Format string: {0} takes the quoted account name and {1} the reason.
        /// </summary>
        public const string FAILED_GET_PROTECTED_ACCOUNT_01 = "Failed to get the \"{0}\" protected account, reason: {1}.";
        /// <summary>
        /// Takes three arguments; the middle one sits between the quoted name and the words
        /// "protected account".
        /// </summary>
        public const string FAILED_GET_PROTECTED_ACCOUNT_012 = "Failed to get the \"{0}\" {1} protected account, reason: {2}.";

        public const string FAILED_GET_MESSAGE_ID = "FailedToGetMessage";
        public const string FAILED_SET_MESSAGE_ID = "FailedToSetMessage";
        /// <summary>
        /// One-argument text filled with the reason; the _02 text below takes no arguments and
        /// pairs with FAILED_SET_MESSAGE_ID_02.
        /// </summary>
        public const string FAILED_SET_MESSAGE_01 = "No message ID was specified, reason: \"{0}\".";
        public const string FAILED_SET_MESSAGE_ID_02 = "FailedToSetMessage02";
        public const string FAILED_SET_MESSAGE_02 = "You must type message ID and value to set the message.";
    }
}
