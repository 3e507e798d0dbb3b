/*
 * Holds a group-filter mode together with the selected server, protected group, group and OU as
 * plain settable values, and has no logic of its own.
 */
namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    /// <summary>
    /// Settings of the filter by group or OU
    /// </summary>
    public class GroupFilterSettings
    {
        /// <summary>
        /// Copies each argument into its property as given; nothing is checked, so null or empty
        /// strings are stored unchanged.
        /// </summary>
        public GroupFilterSettings(GroupFilterMode groupFilterMode, string serverNameSelected, string groupProtectedSelected, string selectedGroup, string selectedOU)
        {
            this.GroupFilterMode = groupFilterMode;
            this.ServerNameSelected = serverNameSelected;
            this.GroupProtectedSelected = groupProtectedSelected;
            this.SelectedGroup = selectedGroup;
            this.SelectedOU = selectedOU;
        }

        public GroupFilterMode GroupFilterMode { get; set; }

        public string ServerNameSelected { get; set; }

        public string GroupProtectedSelected { get; set; }

        public string SelectedGroup { get; set; }

        public string SelectedOU { get; set; }
    }
}
