/*
 * Whole-table report over UserStatus, listed under UserLockAdvanced with sort index 2. The query,
 * grid form and settings all come from UserLockTableConfiguration.
 */
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    /// <summary>
    /// This <see cref="ObtaTia.UserLockLibrary.DocumentConfigurations.DatabaseReport">DataBaseReport</see> queries "UserStatus" table
    /// </summary>
    [Icon(6)]
    [SrDisplay("UserStatus_Title", "UserLockAdvanced", 2)]
    public class UserStatusConfig : UserLockTableConfiguration
    {
        public override string TableName
        {
            get { return "UserStatus"; }
        }
    }
}
