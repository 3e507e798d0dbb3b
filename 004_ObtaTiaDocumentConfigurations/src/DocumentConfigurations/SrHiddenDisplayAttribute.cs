#region using directives

using System.Resources;
using ObtaTia.DocumentConfigurations.Properties;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

#endregion

namespace ObtaTia.DocumentConfigurations.DocumentConfigurations
{
    /// <summary>
    /// Hidden display attribute whose display name and description are looked up in the assembly resources.
    /// </summary>
    internal class SrHiddenDisplayAttribute : HiddenDisplayAttribute
    {
        /// <summary>
        /// One resource manager shared by all instances, reading the assembly's Resources.
        /// </summary>
        private static ResourceManager m_resourceManager = new ResourceManager(typeof(Resources));

        public SrHiddenDisplayAttribute(string displayName, string path, int sortIndex, string description)
            : base(displayName, path, sortIndex, description)
        {
        }
        public SrHiddenDisplayAttribute(string displayName)
            : base(displayName)
        {
        }

        public override string DisplayName
        {
            // The stored display name is a resource key; the getter returns the localized text,
            // and null if the key is missing.
            get { return m_resourceManager.GetString(base.DisplayName); }
            set { base.DisplayName = value; }
        }
        public override string Description
        {
            // Description is also treated as a resource key, while the setter stores the key
            // unchanged. The one-argument constructor leaves it null, which gives null.
            get { return base.Description == null ? null : m_resourceManager.GetString(base.Description); }
            set { base.Description = value; }
        }
    }
}
