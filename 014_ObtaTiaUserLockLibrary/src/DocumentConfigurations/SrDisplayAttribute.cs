/*
 * Display attribute whose name and description getters look the stored value up as a key in this
 * assembly's resources on every read, while the setters store the key itself.
 */
using System.Resources;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    /// <summary>
    /// Display attribute whose display name and description are keys of this library's resources
    /// </summary>
    partial class SrDisplayAttribute : DisplayAttribute
    {
        /// <summary>
        /// Same as the four-argument form with an empty description.
        /// </summary>
        public SrDisplayAttribute(string displayName, string path, int sortIndex)
            : this(displayName, path, sortIndex, string.Empty)
        {
        }

        public SrDisplayAttribute(string displayName, string path, int sortIndex, string description)
            : base(displayName, path, sortIndex, description)
        {
        }

        public override string DisplayName
        {
            // ResourceManager.GetString returns null for a name it cannot find, so an unknown key
            // gives a null display name.
            get { return _ResourceManager.GetString(base.DisplayName); }
            set { base.DisplayName = value; }
        }

        public override string Description
        {
            get { return _ResourceManager.GetString(base.Description); }
            set { base.Description = value; }
        }

        /// <summary>
        /// One resource manager is shared by all instances and bound to the Properties.Resources of
        /// this assembly.
        /// </summary>
        private static ResourceManager _ResourceManager = new ResourceManager("ObtaTia.UserLockLibrary.Properties.Resources", typeof(SrDisplayAttribute).Assembly);
    }
}
