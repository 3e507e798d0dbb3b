using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    /// <summary>
    /// Provides folders used by <see cref="ObtaTia.DocumentLibrary.DocumentConfigurations.ConfigurationItemAttribute">ConfigurationItemAttribute</see>.
    /// </summary>
    public class UserLockFolderEnumeration : FolderEnumeration
    {
        /// <summary>
        /// Gets a value indicating the collection of <see cref="ObtaTia.DocumentLibrary.DocumentConfigurations.FolderDefinition">FolderDefinition</see>.
        /// </summary>
        public override FolderDefinition[] Folders
        {
            get { return m_Folders; }
        }

        /// <summary>
        /// "UserLockReportsServer" nests under "UserLockReportsDatabase" by its parent key; the
        /// other two are top-level folders.
        /// </summary>
        private FolderDefinition[] m_Folders = {
			new FolderDefinition("UserLockReportsDatabase", Resources.Reports, null,3, 2),
			new FolderDefinition("UserLockReportsServer", Resources.Server, "UserLockReportsDatabase",  4,0),
			new FolderDefinition("UserLockAdvanced", Resources.Advanced, null, 21,4)
		};
    }
}
