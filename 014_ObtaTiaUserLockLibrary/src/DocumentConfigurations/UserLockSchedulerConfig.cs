/*
 * Scheduler configuration listed under the UserLock path; its tasks folder comes from
 * TaskSchedulerHelper.GetFolder at construction.
 */
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    [Icon(7)]
    [SrDisplay("Scheduler", "UserLock", 3)]
    public class UserLockSchedulerConfig : SchedulerConfiguration
    {
        public UserLockSchedulerConfig()
        {
            _TasksFolder = TaskSchedulerHelper.GetFolder();
        }
    }
}
