/*
 * Whole-table report over UserLogonEvents, listed under UserLockAdvanced with sort index 1. All
 * query and display work comes from UserLockTableConfiguration.
 */
using ObtaTia.RemoteAccessLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    /// <summary>
    /// This <see cref="ObtaTia.UserLockLibrary.DocumentConfigurations.DatabaseReport">DataBaseReport</see> queries "UserLogonEvents" table
    /// </summary>
    [Icon(6)]
    [SrDisplay("UserLogonEvents_Title", "UserLockAdvanced", 1)]
    public class UserLogonEventsConfig : UserLockTableConfiguration
    {
        public override string TableName
        {
            get { return "UserLogonEvents"; }
        }
    }
}
