namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    partial class SrDisplayAttribute
    {
        /// <summary>
        /// A node placed by its configuration rather than in a folder: no path, no sort index.
        /// </summary>
        public SrDisplayAttribute(string displayName)
            : this(displayName, string.Empty, -1)
        {
        }

        /// <summary>
        /// No sort index, as for DisplayAttribute(displayName, path).
        /// </summary>
        public SrDisplayAttribute(string displayName, string path)
            : this(displayName, path, -1)
        {
        }
    }
}
